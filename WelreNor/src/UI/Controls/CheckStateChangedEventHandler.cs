/*
 * Callback receiving the image button and its new checked state.
 */
namespace WelreNor.UI.Controls
{
    public delegate void CheckStateChangedEventHandler(Ctl_ImageButton sender, bool newCheckedState);
}
