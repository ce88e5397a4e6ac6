/*
 * Callback that takes one ToolStripButton and returns nothing.
 */
using System.Windows.Forms;

namespace WelreNor.UI {
    public delegate void Delegate_PerformClick(ToolStripButton tsb);
}
