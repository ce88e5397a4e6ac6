using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using WelreNor.Misc;
using WelreNor.UI.Controls;
using WelreNor.UI.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stand-alone dialogs and controls of UI: date picker, bar code, grid print, and the
    /// rules they rest on.
    /// </summary>
    public class UiControlsTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void DateTimePicker_ReturnsPickedDate_AndMinValueOnCancel()
        {
            using (var form = new Form_DateTimePicker())
            {
                form.Show();
                Field<DateTimePicker>(form, "_dtp").Value = new DateTime(2021, 5, 6, 7, 8, 9);
                Field<Button>(form, "_bnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), form.DateTime);
            }
            using (var form = new Form_DateTimePicker())
            {
                form.Show();
                Field<Button>(form, "_bnCancel").PerformClick();
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
                Assert.Equal(DateTime.MinValue, form.DateTime);
            }
        }

        [Fact]
        public void BarCode_GeneratesQrCodeOfContent()
        {
            using (var form = new Form_BarCode())
            {
                form.Show();
                form.Content = "http://127.0.0.1/a";
                Field<Button>(form, "_bnGen").PerformClick();
                Bitmap bmp = form.Barcode;
                Assert.NotNull(bmp);
                Assert.Equal(bmp.Width, bmp.Height);
                // the finder pattern's corner module is dark, the quiet zone light
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(4 * 2 + 1, 4 * 2 + 1).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(1, 1).ToArgb());

                form.Content = "http://127.0.0.1/a-longer-content-gives-a-bigger-code-0123456789";
                Field<Button>(form, "_bnGen").PerformClick();
                Assert.True(form.Barcode.Width > bmp.Width);
            }
        }

        /// <summary>Counts the pages a document prints, drawing them on bitmaps.</summary>
        class PageCounter : PrintController
        {
            public int Pages;
            Bitmap _bmp;
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Pages++;
                _bmp = new Bitmap(e.PageBounds.Width, e.PageBounds.Height);
                return Graphics.FromImage(_bmp);
            }
        }

        /// <summary>Clicks Form_DGVPrint's print button and counts the pages of the preview it opens.</summary>
        static int PreviewPages(int rows)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("编号");
            dt.Columns.Add("名称");
            for (int i = 0; i < rows; i++)
                dt.Rows.Add("A" + i, "物品 " + i);
            int pages = -1;
            using (var form = new Form_DGVPrint(dt))
            {
                form.Show();
                var timer = new Timer() { Interval = 500 };
                timer.Tick += delegate
                {
                    foreach (Form f in new ArrayList(Application.OpenForms))
                    {
                        PrintPreviewDialog preview = f as PrintPreviewDialog;
                        if (preview == null)
                            continue;
                        timer.Stop();
                        var counter = new PageCounter();
                        preview.Document.PrintController = counter;
                        preview.Document.Print();
                        pages = counter.Pages;
                        preview.Close();
                    }
                };
                timer.Start();
                Field<ToolStripButton>(form, "_tsbPrint").PerformClick();
                timer.Dispose();
            }
            return pages;
        }

        [Fact]
        public void DGVPrint_PreviewsGrid_PagedByRows()
        {
            int one = PreviewPages(1);
            int many = PreviewPages(200);
            Assert.Equal(1, one);
            Assert.True(many > 1);
            // rows fill pages: twice the rows take about twice the pages
            int twice = PreviewPages(400);
            Assert.InRange(twice, 2 * many - 1, 2 * many + 1);
            // an empty grid still prints its header on one page
            Assert.Equal(1, PreviewPages(0));
        }

        [Fact]
        public void DataGridView_ShadesRowsByGroup()
        {
            Color a = Color.LightYellow, b = Color.Honeydew;
            using (var dgv = new Ctl_DataGridView() { GroupBackColorA = a, GroupBackColorB = b, GroupColumnName = "编号", AllowUserToAddRows = false })
            {
                dgv.Columns.Add("编号", "编号");
                dgv.Columns.Add("名称", "名称");
                foreach (string g in new[] { "1", "1", "2", "2", "2", "1" })
                    dgv.Rows.Add(g, "x");
                Func<string> colors = () =>
                {
                    string s = "";
                    foreach (DataGridViewRow row in dgv.Rows)
                        s += row.DefaultCellStyle.BackColor == a ? "A" : row.DefaultCellStyle.BackColor == b ? "B" : "?";
                    return s;
                };
                Assert.Equal("AABBBA", colors());

                // removing the middle group joins the 1s into one group
                dgv.Rows.RemoveAt(2); dgv.Rows.RemoveAt(2); dgv.Rows.RemoveAt(2);
                Assert.Equal("AAA", colors());

                // a changed group value recolours the rows from there on
                dgv.Rows[1].Cells[0].Value = "9";
                Assert.Equal("ABA", colors());
            }
        }

        [Fact]
        public void PhoneNumberExtractor_FindsMobileNumbersOnce()
        {
            string[] tels = PhoneNumberExtractor.ExtractPhoneNumbers("13812345678;+8613912345678;电话8615012345678；13812345678;12345678901;138123456789;0571-88888888");
            Assert.Equal(new[] { "13812345678", "13912345678", "15012345678" }, tels);
            Assert.Empty(PhoneNumberExtractor.ExtractPhoneNumbers(""));
        }

        [Fact]
        public void DatePeriodPicker_Latest90Days_CoversWholeDays()
        {
            using (var picker = new Ctl_DatePeriodPicker())
            {
                picker.DateBegin = new DateTime(2013, 4, 3, 12, 0, 0);
                picker.DateEnd = new DateTime(2013, 4, 3, 12, 0, 0);
                Assert.Equal(new DateTime(2013, 4, 3), picker.DateBegin);
                Assert.Equal(new DateTime(2013, 4, 3, 23, 59, 59), picker.DateEnd);

                Field<ToolStripMenuItem>(picker, "_tsmiLatest90Days").PerformClick();
                Assert.Equal(DateTime.Today.AddDays(-90), picker.DateBegin);
                Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(-1), picker.DateEnd);
            }
        }

        [Fact]
        public void Colorbox_PicksPixelColourUnderMouse()
        {
            Bitmap table = new Bitmap(20, 10);
            using (Graphics g = Graphics.FromImage(table))
            {
                g.Clear(Color.Red);
                g.FillRectangle(Brushes.Blue, 10, 0, 10, 10);
            }
            using (var box = new Ctl_Colorbox() { ImgColorTable = table })
            {
                Color picked = Color.Empty;
                box.OnColorSelected += c => picked = c;
                MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                down.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 15, 5, 0) });
                Assert.Equal(Color.Blue.ToArgb(), picked.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), box.SelectedColor.ToArgb());

                // outside the palette nothing is picked
                picked = Color.Empty;
                down.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, 50, 0) });
                Assert.Equal(Color.Empty, picked);
            }
        }

        [Fact]
        public void DownloadFile_SavesFileAndCallsBack()
        {
            var listener = new System.Net.HttpListener();
            int port = new Random().Next(20000, 30000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(ar =>
            {
                var ctx = listener.EndGetContext(ar);
                byte[] body = System.Text.Encoding.UTF8.GetBytes("短信模板1\r\n短信模板2\r\n");
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }, null);

            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"), "SmsMsgs.txt");
            string done = null;
            // Called from a UI thread, as the program does: the completion comes back through its message loop.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            WelreNor.UI.Form_DownloadFile.Show("http://127.0.0.1:" + port + "/aSale/SmsMsgs.txt", path, f => done = f);
            DateTime until = DateTime.Now.AddSeconds(10);
            while (done == null && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            listener.Stop();
            Assert.Equal(path, done);
            Assert.Equal(new[] { "短信模板1", "短信模板2" }, System.IO.File.ReadAllLines(path));
        }

        [Fact]
        public void Trackbar_ShowsAndReportsTheSlidersValue()
        {
            using (var bar = new Ctl_Trackbar())
            {
                int reported = 0;
                bar.ValueChanged += w => reported = w;
                bar.ValueName = "字号";
                bar.LineWidth = 7;
                Assert.Equal(7, reported);
                Assert.Equal("7", Field<Label>(bar, "_lblValue").Text);
                Assert.Equal("字号", bar.ValueName); // the name stays in its own label
            }
        }

        [Fact]
        public void AutoStart_RegistersAndRemovesRunEntry()
        {
            string name = "WelreNorTest" + Guid.NewGuid().ToString("N");
            AutoStart.SetAutoStart(true, name, "/tmp/a.exe");
            Assert.True(AutoStart.IsAutoStart(name, "/tmp/a.exe"));
            Assert.False(AutoStart.IsAutoStart(name, "/tmp/b.exe"));
            AutoStart.SetAutoStart(false, name, "/tmp/a.exe");
            Assert.False(AutoStart.IsAutoStart(name, "/tmp/a.exe"));
        }
    }
}
