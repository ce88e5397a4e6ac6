/*
 * Connection states; None is zero, distinct from Disconnected, and the default.
 */
namespace WelreNor.Net.Email
{
    public enum Pop3ConnectionStateEnum
    {
        None,
        Disconnected,
        Authorization,
        Connected,
        Closed
    }
}
