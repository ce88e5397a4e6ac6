/*
 * Two-member selector; Max is zero, so a default value means Max.
 */
namespace WelreNor.DataType
{
    public enum MaxMin
    {
        Max,
        Min
    }
}
