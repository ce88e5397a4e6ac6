/*
 * Internal three-position splitter state; Min is zero, hence the default.
 */
namespace WelreNor.UI
{
    enum Ctl_SplitterStatus
    {
        Min, Mid, Max
    }
}
