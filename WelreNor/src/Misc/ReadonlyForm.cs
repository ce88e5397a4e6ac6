/*
 * Switches a WinForms form between editable and read-only by visiting its controls depth first. It
 * changes only text boxes, rich text boxes, date pickers and combo boxes.
 */
using System.Windows.Forms;

namespace WelreNor.Misc
{
    public static class ReadonlyForm
    {
        /// <summary>
        /// Walks every control of the form, nested ones included.
        /// </summary>
        public static void MakeReadly(Form form, bool makeReadonly)
        {
            Walk(form, makeReadonly);
        }

        private static void Walk(Control parent, object param)
        {
            // Each control is changed before its own children are visited.
            foreach (Control control in parent.Controls)
            {
                ApplyReadonly(control, param);
                Walk(control, param);
            }
        }

        /// <summary>
        /// TextBox and RichTextBox toggle ReadOnly and keep Enabled as it was. DateTimePicker and
        /// ComboBox have no ReadOnly property, so they are disabled instead. Passing false enables
        /// them whatever their earlier state was. param must hold a bool, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private static void ApplyReadonly(Control control, object param)
        {
            bool makeReadonly = (bool)param;

            if (control is TextBox)
            {
                TextBox tb = control as TextBox;
                tb.ReadOnly = makeReadonly;
            }
            else if (control is RichTextBox)
            {
                RichTextBox rb = control as RichTextBox;
                rb.ReadOnly = makeReadonly;
            }
            else if ((control is DateTimePicker) || (control is ComboBox))
            {
                control.Enabled = !makeReadonly;
            }
        }
    }
}
