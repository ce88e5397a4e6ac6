/*
 * Double-click callback receiving the Ctl_ImageTextButton and the mouse event data.
 */
using System.Windows.Forms;

namespace WelreNor.UI.Controls {
    public delegate void DoubleClickRichButtonEventHandler(Ctl_ImageTextButton sender, MouseEventArgs e);
}
