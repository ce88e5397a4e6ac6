/*
 * Three button visual states; Normal is zero and the default.
 */
namespace WelreNor.UI.Controls
{
    public enum RichButtonState
    {
        Normal, Hover, Pushed
    }
}
