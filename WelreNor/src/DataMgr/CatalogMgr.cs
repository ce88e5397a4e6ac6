using WelreNor.DataType;

namespace WelreNor.DataMgr
{
    /// <summary>
    /// The catalog the server last sent; null until it has been fetched.
    /// </summary>
    public static class CatalogMgr
    {
        public static Catalog Catalog;
    }
}
