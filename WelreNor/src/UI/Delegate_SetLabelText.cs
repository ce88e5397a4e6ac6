/*
 * Callback that takes a Label and the text intended for it.
 */
using System.Windows.Forms;

namespace WelreNor.UI {
    public delegate void Delegate_SetLabelText(Label label, string text);
}
