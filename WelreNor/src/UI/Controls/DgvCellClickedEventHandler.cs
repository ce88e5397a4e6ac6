/*
 * Callback receiving the single DataGridViewCell that was clicked.
 */
using System.Windows.Forms;

namespace WelreNor.UI.Controls {
    public delegate void DgvCellClickedEventHandler(DataGridViewCell dgvClickedCell);
}
