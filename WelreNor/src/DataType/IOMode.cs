/*
 * Two-way direction flag; WriteIntoData is zero, so it is the default.
 */
namespace WelreNor.DataType
{
    public enum IOMode
    { WriteIntoData, ReadFromData };
}
