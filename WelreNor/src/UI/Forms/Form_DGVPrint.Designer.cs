namespace WelreNor.UI.Forms
{
    partial class Form_DGVPrint
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DGVPrint));
            this._dgvPrinter = new VBprinter.DGVprint(this.components);
            this._dgv = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._tsbPrint = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _dgvPrinter
            // 
            this._dgvPrinter.Alignment = System.Drawing.StringAlignment.Center;
            this._dgvPrinter.AutoFormat = false;
            this._dgvPrinter.AutoResizeRowHeight = false;
            this._dgvPrinter.Border = "1111";
            this._dgvPrinter.CanEditPrintSettings = true;
            this._dgvPrinter.Columns = 2;
            this._dgvPrinter.ColumnSpace = 50F;
            this._dgvPrinter.DefaultColor = System.Drawing.Color.Black;
            this._dgvPrinter.DocuMentName = "DataGridView打印控件";
            this._dgvPrinter.FixedCols = 1;
            this._dgvPrinter.GridColor = System.Drawing.Color.Black;
            this._dgvPrinter.GroupColumn = "";
            this._dgvPrinter.GroupNewPage = false;
            this._dgvPrinter.IsAddRowID = false;
            this._dgvPrinter.IsAutoAddEmptyRow = false;
            this._dgvPrinter.IsDGVCellValignmentCenter = true;
            this._dgvPrinter.IsDrawmargin = true;
            this._dgvPrinter.IsDrawPageFooterLine = false;
            this._dgvPrinter.IsDrawPageHeaderLine = false;
            this._dgvPrinter.IsGroupNewRowID = false;
            this._dgvPrinter.IsImmediatePrint = false;
            this._dgvPrinter.IsImmediatePrintShowPrintDialog = true;
            this._dgvPrinter.IsPrintRowHeaderColumn = false;
            this._dgvPrinter.IsShowAboutPage = true;
            this._dgvPrinter.IsShowUnvisibleColum = true;
            this._dgvPrinter.IsUseAPIprintDialog = false;
            this._dgvPrinter.LastPageMode = true;
            this._dgvPrinter.LineSpace = 50F;
            this._dgvPrinter.MainTitle = "表格主标题";
            this._dgvPrinter.MainTitleFont = new System.Drawing.Font("SimHei", 16F, System.Drawing.FontStyle.Bold);
            this._dgvPrinter.MinFontSize = 6F;
            this._dgvPrinter.PageFooterColor = System.Drawing.Color.Black;
            this._dgvPrinter.PageFooterFont = new System.Drawing.Font("STXingkai", 9F);
            this._dgvPrinter.PageFooterLeft = null;
            this._dgvPrinter.PageFooterMiddle = "共[总页数]页 第[页码]页";
            this._dgvPrinter.PageFooterRight = null;
            this._dgvPrinter.PageHeaderColor = System.Drawing.Color.Black;
            this._dgvPrinter.PageHeaderFont = new System.Drawing.Font("STXingkai", 9F);
            this._dgvPrinter.PageHeaderLeft = null;
            this._dgvPrinter.PageHeaderMiddle = null;
            this._dgvPrinter.PageHeaderRight = null;
            this._dgvPrinter.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this._dgvPrinter.PaperLandscape = false;
            this._dgvPrinter.PaperMargins = new System.Drawing.Printing.Margins(254, 254, 254, 254);
            this._dgvPrinter.PaperName = "";
            this._dgvPrinter.PrintBackColor = true;
            this._dgvPrinter.PrinterName = "";
            this._dgvPrinter.PrintTitlePerPage = true;
            this._dgvPrinter.PrintType = VBprinter.DGVprint.mytype.TwoColumns;
            this._dgvPrinter.PrintZero = false;
            this._dgvPrinter.ShapeDepth = 18;
            this._dgvPrinter.SortColumn = "";
            this._dgvPrinter.SortMode = System.ComponentModel.ListSortDirection.Ascending;
            this._dgvPrinter.SubTitle = "";
            this._dgvPrinter.SubTitleFont = new System.Drawing.Font("SimSun", 12F);
            this._dgvPrinter.SubTitleStyle = VBprinter.DGVprint.SubTitleStyleEnum.HeadLeft;
            this._dgvPrinter.SumBackColor = System.Drawing.Color.Empty;
            this._dgvPrinter.SumColumns = "";
            this._dgvPrinter.SumFont = null;
            this._dgvPrinter.SumForeColor = System.Drawing.Color.Empty;
            this._dgvPrinter.SumNumberAlign = System.Drawing.StringAlignment.Center;
            this._dgvPrinter.TableBottomLeftTitleAlign = System.Drawing.StringAlignment.Near;
            this._dgvPrinter.TableBottomMiddleTitleAlign = System.Drawing.StringAlignment.Center;
            this._dgvPrinter.TableBottomRightTitleAlign = System.Drawing.StringAlignment.Far;
            this._dgvPrinter.TableFooterFont = new System.Drawing.Font("SimSun", 10F);
            this._dgvPrinter.TableFooterLeft = null;
            this._dgvPrinter.TableFooterMiddle = null;
            this._dgvPrinter.TableFooterRight = null;
            this._dgvPrinter.TableHeaderFont = new System.Drawing.Font("SimSun", 10F);
            this._dgvPrinter.TableHeaderLeft = null;
            this._dgvPrinter.TableHeaderMiddle = null;
            this._dgvPrinter.TableHeaderRight = null;
            this._dgvPrinter.TableTopLeftTitleAlign = System.Drawing.StringAlignment.Near;
            this._dgvPrinter.TableTopMiddleTitleAlign = System.Drawing.StringAlignment.Center;
            this._dgvPrinter.TableTopRightTitleAlign = System.Drawing.StringAlignment.Far;
            this._dgvPrinter.TitleTextStyle = VBprinter.DGVprint.TitleTextStyleEnum.Normal;
            this._dgvPrinter.WaterMarkColor = System.Drawing.Color.Red;
            this._dgvPrinter.WaterMarkFont = new System.Drawing.Font("STXingkai", 80F, System.Drawing.FontStyle.Bold);
            this._dgvPrinter.WaterMarkLandscape = true;
            this._dgvPrinter.WaterMarkOpacity = ((byte)(128));
            this._dgvPrinter.WaterMarkText = "";
            this._dgvPrinter.WindowTitle = "DataGridView打印预览窗口";
            this._dgvPrinter.ZoomToPaperWidth = true;
            // 
            // _dgv
            // 
            this._dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dgv.Location = new System.Drawing.Point(0, 0);
            this._dgv.Name = "_dgv";
            this._dgv.RowTemplate.Height = 23;
            this._dgv.Size = new System.Drawing.Size(540, 205);
            this._dgv.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbPrint});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(540, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _tsbPrint
            // 
            this._tsbPrint.Image = ((System.Drawing.Image)(resources.GetObject("_tsbPrint.Image")));
            this._tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbPrint.Name = "_tsbPrint";
            this._tsbPrint.Size = new System.Drawing.Size(52, 22);
            this._tsbPrint.Text = "打印";
            this._tsbPrint.Click += new System.EventHandler(this._tsbPrint_Click);
            // 
            // Form_DGVPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 205);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._dgv);
            this.Name = "Form_DGVPrint";
            this.Text = "打印";
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private VBprinter.DGVprint _dgvPrinter;
        private System.Windows.Forms.DataGridView _dgv;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton _tsbPrint;
    }
}
