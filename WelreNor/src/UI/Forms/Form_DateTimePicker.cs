/*
 * Borderless dialog that returns a chosen date and time through DateTime and DialogResult. OK
 * copies the picker's value, while Cancel stores DateTime.MinValue. Callers should check
 * DialogResult before reading DateTime.
 */
using System;
using System.Windows.Forms;

namespace WelreNor.UI.Forms
{
    public partial class Form_DateTimePicker : Form
    {
        public Form_DateTimePicker()
        {
            InitializeComponent();
        }

        private DateTime _dateTime;
        public DateTime DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }

        private void _bnOK_Click(object sender, EventArgs e)
        {
            _dateTime = _dtp.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void _bnCancel_Click(object sender, EventArgs e)
        {
            // MinValue marks a cancelled choice, so a caller that ignores DialogResult gets that
            // value instead of an earlier one.
            _dateTime = DateTime.MinValue;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
