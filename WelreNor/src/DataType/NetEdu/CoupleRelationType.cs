/*
 * Two relation kinds; None is zero and thus the default value.
 */
namespace WelreNor.DataType.NetEdu
{
    public enum CoupleRelationType
    {
        None,
        Friend
    }
}
