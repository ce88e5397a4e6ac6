/*
 * Two states; Logout is zero, so a default value reads Logout.
 */
namespace WelreNor.DataType.NetEdu
{
    public enum OnlineStatus
    {
        Logout,
        Login
    }
}
