/*
 * Callback receiving the DataGridViewRow that was double-clicked.
 */
using System.Windows.Forms;

namespace WelreNor.UI.Controls {
    public delegate void DgvRowDoubleClickedEventHandler(DataGridViewRow dgvDbClieckedRow);
}
