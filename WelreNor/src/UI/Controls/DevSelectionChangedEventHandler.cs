/*
 * Callback receiving a collection of selected DataGridView rows.
 */
using System.Windows.Forms;

namespace WelreNor.UI.Controls {
    public delegate void DevSelectionChangedEventHandler(DataGridViewSelectedRowCollection selectedRows);
}
