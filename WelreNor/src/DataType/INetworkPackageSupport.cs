/*
 * Paired methods that write to, and read from, a Data package.
 */
namespace WelreNor.DataType
{
    public interface INetworkPackageSupport
    {
        void WriteToNetworkPackage(Data package);
        void ReadFromNetworkPackage(Data package);
    }
}
