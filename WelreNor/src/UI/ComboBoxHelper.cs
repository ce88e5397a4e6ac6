/*
 * Selects the first combo box item whose text starts with the given text.
 */
using System.Windows.Forms;

namespace WelreNor.UI
{
    public class ComboBoxHelper
    {
        public static void SelectItem(ComboBox cbb, string itemText)
        {
            // No match gives -1, which clears the selection.
            var index = cbb.FindString(itemText);
            cbb.SelectedIndex = index;
        }
    }
}
