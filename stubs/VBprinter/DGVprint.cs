// Stand-in for VBprinter.DGVprint, an outside DataGridView print component that no registry serves.
// Written from its callers (Ctl_Search, Form_DGVPrint): it keeps the settings their designers make and
// prints the grid's visible columns and rows through PrintDocument, in a PrintPreviewDialog or straight
// to the printer: main title and subtitle, page header/footer texts ([页码] page, [总页数] pages), grid
// lines, cell back colours, zero suppression, column widths fitted to the paper, paging by row height,
// and a watermark. Settings no caller relies on are kept and not used.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VBprinter
{
    public class DGVprint : Component
    {
        public enum mytype { Normal, TwoColumns }
        public enum SubTitleStyleEnum { HeadLeft, HeadMiddle, HeadRight }
        public enum TitleTextStyleEnum { Normal, Shadow }

        public DGVprint() { }
        public DGVprint(IContainer container) { if (container != null) container.Add(this); }

        // settings set by the designers
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public bool AutoFormat { get; set; }
        public bool AutoResizeRowHeight { get; set; }
        public string Border { get; set; } = "1111";
        public bool CanEditPrintSettings { get; set; } = true;
        public int Columns { get; set; }
        public float ColumnSpace { get; set; }
        public Color DefaultColor { get; set; } = Color.Black;
        public string DocuMentName { get; set; }
        public int FixedCols { get; set; }
        public Color GridColor { get; set; } = Color.Black;
        public string GroupColumn { get; set; }
        public bool GroupNewPage { get; set; }
        public bool IsAddRowID { get; set; }
        public bool IsAutoAddEmptyRow { get; set; }
        public bool IsDGVCellValignmentCenter { get; set; } = true;
        public bool IsDrawmargin { get; set; }
        public bool IsDrawPageFooterLine { get; set; }
        public bool IsDrawPageHeaderLine { get; set; }
        public bool IsGroupNewRowID { get; set; }
        public bool IsImmediatePrint { get; set; }
        public bool IsImmediatePrintShowPrintDialog { get; set; } = true;
        public bool IsPrintRowHeaderColumn { get; set; }
        public bool IsShowAboutPage { get; set; }
        public bool IsShowUnvisibleColum { get; set; }
        public bool IsUseAPIprintDialog { get; set; }
        public bool LastPageMode { get; set; }
        public float LineSpace { get; set; }
        public string MainTitle { get; set; }
        public Font MainTitleFont { get; set; }
        public float MinFontSize { get; set; }
        public Color PageFooterColor { get; set; } = Color.Black;
        public Font PageFooterFont { get; set; }
        public string PageFooterLeft { get; set; }
        public string PageFooterMiddle { get; set; }
        public string PageFooterRight { get; set; }
        public Color PageHeaderColor { get; set; } = Color.Black;
        public Font PageHeaderFont { get; set; }
        public string PageHeaderLeft { get; set; }
        public string PageHeaderMiddle { get; set; }
        public string PageHeaderRight { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool PaperLandscape { get; set; }
        public Margins PaperMargins { get; set; } = new Margins(100, 100, 100, 100);
        public string PaperName { get; set; }
        public bool PrintBackColor { get; set; } = true;
        public string PrinterName { get; set; }
        public bool PrintTitlePerPage { get; set; } = true;
        public mytype PrintType { get; set; }
        public bool PrintZero { get; set; } = true;
        public int ShapeDepth { get; set; }
        public string SortColumn { get; set; }
        public ListSortDirection SortMode { get; set; }
        public string SubTitle { get; set; }
        public Font SubTitleFont { get; set; }
        public SubTitleStyleEnum SubTitleStyle { get; set; }
        public Color SumBackColor { get; set; }
        public string SumColumns { get; set; }
        public Font SumFont { get; set; }
        public Color SumForeColor { get; set; }
        public StringAlignment SumNumberAlign { get; set; }
        public StringAlignment TableBottomLeftTitleAlign { get; set; }
        public StringAlignment TableBottomMiddleTitleAlign { get; set; }
        public StringAlignment TableBottomRightTitleAlign { get; set; }
        public Font TableFooterFont { get; set; }
        public string TableFooterLeft { get; set; }
        public string TableFooterMiddle { get; set; }
        public string TableFooterRight { get; set; }
        public Font TableHeaderFont { get; set; }
        public string TableHeaderLeft { get; set; }
        public string TableHeaderMiddle { get; set; }
        public string TableHeaderRight { get; set; }
        public StringAlignment TableTopLeftTitleAlign { get; set; }
        public StringAlignment TableTopMiddleTitleAlign { get; set; }
        public StringAlignment TableTopRightTitleAlign { get; set; }
        public TitleTextStyleEnum TitleTextStyle { get; set; }
        public Color WaterMarkColor { get; set; } = Color.Red;
        public Font WaterMarkFont { get; set; }
        public bool WaterMarkLandscape { get; set; }
        public byte WaterMarkOpacity { get; set; } = 128;
        public string WaterMarkText { get; set; }
        public string WindowTitle { get; set; }
        public bool ZoomToPaperWidth { get; set; } = true;

        // state of one print run
        private DataGridView _dgv;
        private List<DataGridViewColumn> _cols;
        private List<DataGridViewRow> _rows;
        private List<int> _pageFirstRows;
        private int _page;
        private bool _preview;

        /// <summary>
        /// Previews the grid (or prints it at once when IsImmediatePrint is set).
        /// </summary>
        public void Print(DataGridView dgv)
        {
            _dgv = dgv;
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = string.IsNullOrEmpty(DocuMentName) ? MainTitle : DocuMentName;
            if (!string.IsNullOrEmpty(PrinterName))
                doc.PrinterSettings.PrinterName = PrinterName;
            doc.DefaultPageSettings.Landscape = PaperLandscape;
            doc.DefaultPageSettings.Margins = PaperMargins;
            foreach (PaperSize size in doc.PrinterSettings.PaperSizes)
            {
                if (size.Kind == PaperKind)
                {
                    doc.DefaultPageSettings.PaperSize = size;
                    break;
                }
            }
            doc.BeginPrint += new PrintEventHandler(doc_BeginPrint);
            doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);

            if (IsImmediatePrint)
            {
                if (IsImmediatePrintShowPrintDialog)
                {
                    PrintDialog dlg = new PrintDialog() { Document = doc };
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return;
                }
                doc.Print();
                return;
            }
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = doc;
                preview.Text = WindowTitle;
                preview.WindowState = FormWindowState.Maximized;
                preview.ShowDialog();
            }
        }

        private Font CellFont { get { return _dgv.DefaultCellStyle.Font ?? _dgv.Font; } }

        /// <summary>Row height in hundredths of an inch: the grid's pixels at 96 dpi, at least the font's line.</summary>
        private float RowHeight(DataGridViewRow row)
        {
            float h = row == null ? _dgv.ColumnHeadersHeight : row.Height;
            return Math.Max(h * 100f / 96f, CellFont.GetHeight(100f) + 6f);
        }

        private float TitleHeight(bool firstPage)
        {
            float h = 0;
            if (firstPage || PrintTitlePerPage)
            {
                if (!string.IsNullOrEmpty(MainTitle) && MainTitleFont != null)
                    h += MainTitleFont.GetHeight(100f) + 10f;
                if (!string.IsNullOrEmpty(SubTitle) && SubTitleFont != null)
                    h += SubTitleFont.GetHeight(100f) + 10f;
            }
            return h;
        }

        /// <summary>
        /// Takes the visible columns (in display order) and rows of the grid for this print run.
        /// </summary>
        private void doc_BeginPrint(object sender, PrintEventArgs e)
        {
            _cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn col in _dgv.Columns)
            {
                if (col.Visible)
                    _cols.Add(col);
            }
            _cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            _rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in _dgv.Rows)
            {
                if (row.Visible && !row.IsNewRow)
                    _rows.Add(row);
            }

            _pageFirstRows = null;
            _page = 0;
            _preview = ((PrintDocument)sender).PrintController.IsPreview;
        }

        /// <summary>
        /// Splits the rows into pages by the printable height, so that the page count is known
        /// before the first page is drawn ([总页数]). Each page holds at least one row.
        /// </summary>
        private void Paginate(Rectangle bounds)
        {
            _pageFirstRows = new List<int>();
            int i = 0;
            do
            {
                _pageFirstRows.Add(i);
                float y = bounds.Top + TitleHeight(_pageFirstRows.Count == 1) + RowHeight(null);
                int first = i;
                while (i < _rows.Count && (i == first || y + RowHeight(_rows[i]) <= bounds.Bottom))
                {
                    y += RowHeight(_rows[i]);
                    i++;
                }
            } while (i < _rows.Count);
        }

        private string PageText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return text.Replace("[页码]", (_page + 1).ToString()).Replace("[总页数]", _pageFirstRows.Count.ToString());
        }

        /// <summary>
        /// Draws a text in its box (hundredths of an inch). On the printer the page unit is points for it:
        /// Mono's printer Graphics places texts in points whatever the page unit, and clips them to the box.
        /// </summary>
        private void DrawText(Graphics g, string text, Font font, Brush brush, RectangleF rc, StringFormat sf)
        {
            if (_preview)
            {
                g.DrawString(text, font, brush, rc, sf);
                return;
            }
            GraphicsUnit unit = g.PageUnit;
            g.PageUnit = GraphicsUnit.Point;
            g.DrawString(text, font, brush, new RectangleF(rc.X * 0.72f, rc.Y * 0.72f, rc.Width * 0.72f, rc.Height * 0.72f), sf);
            g.PageUnit = unit;
        }

        private void DrawThreeTexts(Graphics g, RectangleF rc, Font font, Color color, string left, string middle, string right)
        {
            font = font ?? CellFont;
            using (Brush brush = new SolidBrush(color))
            {
                string[] texts = { PageText(left), PageText(middle), PageText(right) };
                StringAlignment[] aligns = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
                for (int i = 0; i < 3; i++)
                {
                    if (string.IsNullOrEmpty(texts[i]))
                        continue;
                    using (StringFormat sf = new StringFormat() { Alignment = aligns[i], LineAlignment = StringAlignment.Center })
                        DrawText(g, texts[i], font, brush, rc, sf);
                }
            }
        }

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = e.MarginBounds;
            float y = bounds.Top;
            if (_pageFirstRows == null)
                Paginate(bounds);

            // page header, in the top margin
            Font headerFont = PageHeaderFont ?? CellFont;
            RectangleF rcHeader = new RectangleF(bounds.Left, bounds.Top - headerFont.GetHeight(100f) - 6f, bounds.Width, headerFont.GetHeight(100f) + 4f);
            DrawThreeTexts(g, rcHeader, headerFont, PageHeaderColor, PageHeaderLeft, PageHeaderMiddle, PageHeaderRight);
            if (IsDrawPageHeaderLine)
                g.DrawLine(Pens.Black, bounds.Left, bounds.Top - 2, bounds.Right, bounds.Top - 2);

            // titles
            if (_page == 0 || PrintTitlePerPage)
            {
                if (!string.IsNullOrEmpty(MainTitle) && MainTitleFont != null)
                {
                    float h = MainTitleFont.GetHeight(100f) + 10f;
                    using (StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center })
                    using (Brush brush = new SolidBrush(DefaultColor))
                        DrawText(g, MainTitle, MainTitleFont, brush, new RectangleF(bounds.Left, y, bounds.Width, h), sf);
                    y += h;
                }
                if (!string.IsNullOrEmpty(SubTitle) && SubTitleFont != null)
                {
                    float h = SubTitleFont.GetHeight(100f) + 10f;
                    StringAlignment align = SubTitleStyle == SubTitleStyleEnum.HeadMiddle ? StringAlignment.Center
                        : SubTitleStyle == SubTitleStyleEnum.HeadRight ? StringAlignment.Far : StringAlignment.Near;
                    using (StringFormat sf = new StringFormat() { Alignment = align })
                    using (Brush brush = new SolidBrush(DefaultColor))
                        DrawText(g, SubTitle, SubTitleFont, brush, new RectangleF(bounds.Left, y, bounds.Width, h), sf);
                    y += h;
                }
            }

            // column widths: the grid's pixels at 96 dpi, fitted to the paper width
            float total = 0;
            foreach (DataGridViewColumn col in _cols)
                total += col.Width * 100f / 96f;
            float scale = (ZoomToPaperWidth || total > bounds.Width) && total > 0 ? bounds.Width / total : 1f;

            Font font = CellFont;
            using (Pen pen = new Pen(GridColor))
            using (Brush textBrush = new SolidBrush(DefaultColor))
            using (StringFormat sf = new StringFormat() { Alignment = Alignment, LineAlignment = IsDGVCellValignmentCenter ? StringAlignment.Center : StringAlignment.Near, Trimming = StringTrimming.EllipsisCharacter })
            {
                // column headers
                float h = RowHeight(null);
                float x = bounds.Left;
                foreach (DataGridViewColumn col in _cols)
                {
                    float w = col.Width * 100f / 96f * scale;
                    RectangleF rc = new RectangleF(x, y, w, h);
                    g.FillRectangle(Brushes.Gainsboro, rc);
                    DrawText(g, col.HeaderText, font, textBrush, rc, sf);
                    g.DrawRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height);
                    x += w;
                }
                y += h;

                // rows of this page
                int first = _pageFirstRows[_page];
                int end = _page + 1 < _pageFirstRows.Count ? _pageFirstRows[_page + 1] : _rows.Count;
                for (int r = first; r < end; r++)
                {
                    DataGridViewRow row = _rows[r];
                    h = RowHeight(row);
                    x = bounds.Left;
                    foreach (DataGridViewColumn col in _cols)
                    {
                        float w = col.Width * 100f / 96f * scale;
                        RectangleF rc = new RectangleF(x, y, w, h);
                        DataGridViewCell cell = row.Cells[col.Index];
                        if (PrintBackColor)
                        {
                            Color back = cell.InheritedStyle.BackColor;
                            if (!back.IsEmpty && back != Color.White)
                                using (Brush b = new SolidBrush(back))
                                    g.FillRectangle(b, rc);
                        }
                        string text = Convert.ToString(cell.FormattedValue);
                        if (!PrintZero && text == "0")
                            text = null;
                        if (!string.IsNullOrEmpty(text))
                            DrawText(g, text, font, textBrush, rc, sf);
                        g.DrawRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height);
                        x += w;
                    }
                    y += h;
                }
            }

            // watermark
            if (!string.IsNullOrEmpty(WaterMarkText) && WaterMarkFont != null)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(WaterMarkOpacity, WaterMarkColor)))
                using (StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    DrawText(g, WaterMarkText, WaterMarkFont, brush, bounds, sf);
            }

            // page footer, in the bottom margin
            Font footerFont = PageFooterFont ?? CellFont;
            RectangleF rcFooter = new RectangleF(bounds.Left, bounds.Bottom + 2f, bounds.Width, footerFont.GetHeight(100f) + 4f);
            if (IsDrawPageFooterLine)
                g.DrawLine(Pens.Black, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
            DrawThreeTexts(g, rcFooter, footerFont, PageFooterColor, PageFooterLeft, PageFooterMiddle, PageFooterRight);

            _page++;
            e.HasMorePages = _page < _pageFirstRows.Count;
        }
    }
}
