/*
 * Six action kinds numbered 0 to 5 by position; Unknown is the default.
 */
namespace WelreNor.DataType.VG
{
    public enum VGActionType
    {
        Unknown,
        Add,
        Replace,
        Remove,
        Clear,
        DocGotoPage
    }
}
