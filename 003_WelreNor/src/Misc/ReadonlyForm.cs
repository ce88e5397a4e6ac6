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
            foreach (Control control in parent.Controls)
            {
                w_OnControl(control, param);
                Walk(control, param);
            }
        }

        /// <summary>
        /// TextBoxes become read-only, so their text can still be selected and copied. Date pickers
        /// and combo boxes have no read-only state and are disabled instead.
        /// </summary>
        private static void w_OnControl(Control control, object param)
        {
            bool readonly_ = (bool)param;

            if (control is TextBox)
            {
                TextBox tb = control as TextBox;
                tb.ReadOnly = readonly_;
            }
            else if (control is RichTextBox)
            {
                RichTextBox rb = control as RichTextBox;
                rb.ReadOnly = readonly_;
            }
            else if ((control is DateTimePicker) || (control is ComboBox))
            {
                control.Enabled = !readonly_;
            }
        }
    }
}
