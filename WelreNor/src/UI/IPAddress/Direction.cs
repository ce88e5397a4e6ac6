/*
 * Internal two-way direction; Forward is zero and so the default.
 */
namespace WelreNor.UI.IPAddress
{
    enum Direction
    {
        Forward,
        Reverse
    }
}
