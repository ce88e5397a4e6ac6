using WelreNor.DataType;
using WelreNor.DataType.ERP.User;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Catalog request; it has no payload beyond the base message.
    /// </summary>
    public class Msgs_GetCatalog : Msg
    {
        public Msgs_GetCatalog()
            : base((int)MsgNames.Common_GetCatalog, PeerNames.Server)
        {
        }

        public Msgs_GetCatalog(Data data)
            : base(data)
        {
        }
    }

    public class Msgs_GetCatalogResult:Msg
    {
        public Catalog Catalog;
        public Msgs_GetCatalogResult(Catalog catalog,string to)
            : base((int)MsgNames.Common_GetCatalogResult, to)
        {
            this.Catalog = catalog;
        }

        public Msgs_GetCatalogResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            // Reading needs a fresh Catalog for Catalog.DataIO to fill; writing requires Catalog
            // to be set already.
            if (io == IOMode.ReadFromData)
            {
                Catalog = new Catalog();
            }
            Catalog.DataIO(data, io);
            return data;
        }
    }
}
