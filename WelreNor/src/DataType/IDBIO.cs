/*
 * Contract for objects that fill themselves from one System.Data.DataRow.
 */
namespace WelreNor.DataType
{
    public interface IDBIO
    {
        void LoadFrom(System.Data.DataRow row);
    }
}
