/*
 * Encodes the text box content into an image and prints it. The generate button puts the result of
 * QRCode.Encode into _pic, and the print button opens a print dialog. After OK, the page handler
 * draws whatever image _pic currently holds. If generate was never run, the page comes out blank.
 * Barcode hands back that same shown image to callers.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using WelreNor.Misc;

namespace WelreNor.UI.Forms
{
    public partial class Form_BarCode : Form
    {
        public Form_BarCode()
        {
            InitializeComponent();
        }

        public string Content
        {
            get { return _tbContent.Text; }
            set { _tbContent.Text = value; }
        }

        public Bitmap Barcode
        {
            // The as cast returns null when no image has been generated or when the image is not a
            // Bitmap.
            get { return _pic.Image as Bitmap; }
        }

        private void _bnGen_Click(object sender, EventArgs e)
        {
            string text = _tbContent.Text;

            // Empty text shows a message and leaves any earlier image in place, so Barcode still
            // returns the old result.
            if (string.IsNullOrEmpty(text))
            {
                MessageBox.Show(this, "内容不能为空");
                return;
            }

            _pic.Image = QRCode.Encode(_tbContent.Text, 2, 1);
        }

        private void _bnPrint_Click(object sender, EventArgs e)
        {
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);
            doc.DocumentName = "1";
            PrintDialog dlg = new PrintDialog();
            dlg.Document = doc;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                doc.Print();
            }
        }

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // With no generated image, nothing is drawn and the printed page stays blank.
            if (_pic.Image == null)
            {
                return;
            }
            e.Graphics.DrawImage(_pic.Image, new PointF(50,50));
        }
    }
}
