/*
 * Two layout styles; V is zero and so the default value.
 */
namespace WelreNor.UI.Controls
{
    public enum RichButtonListItemLayoutStyle
    {
        V,
        H
    }
}
