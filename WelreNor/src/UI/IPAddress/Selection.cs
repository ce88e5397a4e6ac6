/*
 * Internal selection choice, None or All; None is the default.
 */
namespace WelreNor.UI.IPAddress
{
    enum Selection
    {
        None,
        All
    }
}
