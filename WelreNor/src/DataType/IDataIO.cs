/*
 * One method takes a Data and an IOMode and returns a Data.
 */
namespace WelreNor.DataType
{
    public interface IDataIO
    {
        Data DataIO(Data data, IOMode io);
    }
}
