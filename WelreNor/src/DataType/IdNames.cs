/*
 * Holds a list of id/name pairs and serializes it through Data as a count followed by each pair in
 * list order, so reading rebuilds the pairs in the same order.
 */
using System.Collections.Generic;

namespace WelreNor.DataType
{
    public class IdNames : IDataIO
    {
        #region Private Fields

        private List<IdName> _items = new List<IdName>();

        #endregion

        #region Public Properties

        public List<IdName> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        #endregion

        #region Public Methods

        public void Add(long id, string name)
        {
            IdName newOne = new IdName();
            newOne.ID = id;
            newOne.Name = name;
            Items.Add(newOne);
        }

        #endregion

        #region Interface Implementation

        public Data DataIO(Data data, IOMode io)
        {
            int count = Items.Count;
            // On write this sends the current count; on read the ref lets it be replaced by the
            // stored count that drives the loop below.
            data.IO(ref count, io);

            if (io == IOMode.WriteIntoData)
            {
                for (int i = 0; i < count; i++)
                    Items[i].DataIO(data, IOMode.WriteIntoData);
            }

            else if (io == IOMode.ReadFromData)
            {
                // Read items are appended to whatever Items already holds rather than replacing
                // it.
                for (int i = 0; i < count; i++)
                {
                    IdName item = new IdName();
                    item.DataIO(data, IOMode.ReadFromData);
                    Items.Add(item);
                }
            }
            return data;
        }
        #endregion
    }
}
