/*
 * Internal states Normal, Hover and Pushed, like RichButtonState; Normal is the default.
 */
namespace WelreNor.UI
{
    enum MouseUIItemState
    {
        Normal, Hover, Pushed
    }
}
