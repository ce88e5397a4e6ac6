/*
 * A catalog node with an id, a name and child catalogs keyed by id, forming a tree that DataIO
 * reads and writes recursively.
 */
using WelreNor.Misc;
using System;
using System.Collections.Generic;

namespace WelreNor.DataType
{
    [Serializable]
    public class Catalog : IDataIO
    {
        public Int64 CatalogID;
        public string CatalogName;
        public Dictionary<Int64, Catalog> Children = new Dictionary<Int64, Catalog>();

        public Catalog()
        {
        }
        public Catalog(Int64 catalogID, string catalogName)
        {
            CatalogID = catalogID;
            CatalogName = catalogName;
        }

        public override string ToString()
        {
            return CatalogName;
        }

        public virtual Data DataIO(Data data, IOMode io)
        {
            data.IO(ref CatalogID, io);
            data.IO(ref CatalogName, io);
            // After the node's own id and name come the child count and then, for each child, its
            // key followed by its full record, depth first. Example: a root with child 7 that has
            // no children writes id, name, 1, 7, 7's id, 7's name, 0.
            if (io == IOMode.ReadFromData)
            {
                Int32 childCount = 0;
                data.IO(ref childCount, IOMode.ReadFromData);
                for (int i = 0; i < childCount; i++)
                {
                    Int64 childID = 0;
                    Catalog child = new Catalog();
                    data.IO(ref childID, IOMode.ReadFromData);
                    child.DataIO(data, IOMode.ReadFromData);
                    // Reading adds to the existing dictionary, so children already present stay
                    // and a repeated key overwrites. The key comes from the stream, not from the
                    // child's CatalogID.
                    Children[childID] = child;
                }
            }
            else if (io == IOMode.WriteIntoData)
            {
                Int32 childCount = Children.Count;
                data.IO(ref childCount, IOMode.WriteIntoData);
                foreach (var child in Children)
                {
                    Int64 childID = child.Key;
                    Catalog catalog = child.Value;
                    data.IO(ref childID, IOMode.WriteIntoData);
                    catalog.DataIO(data, IOMode.WriteIntoData);
                }
            }
            return data;
        }
    }
}
