/*
 * Shows a DataTable in a grid and prints that grid through the DGVprint component set up in the
 * designer.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace WelreNor.UI.Forms
{
    public partial class Form_DGVPrint : Form
    {
        public Form_DGVPrint(DataTable dt)
        {
            InitializeComponent();
            _dgv.DataSource = dt;
        }

        private void _tsbPrint_Click(object sender, EventArgs e)
        {
            // These assignments run before each print and override the designer's title,
            // orientation and margins, so changes made there have no effect on these four
            // settings.
            _dgvPrinter.MainTitle = "制造单";
            _dgvPrinter.SubTitle = null;
            _dgvPrinter.PaperLandscape = true;
            _dgvPrinter.PaperMargins = new System.Drawing.Printing.Margins(150, 150, 150, 150);

            _dgvPrinter.Print(_dgv);
        }
    }
}
