namespace WelreNor.UI.Controls
{
    partial class Ctl_Search
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ctl_Search));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this._lblTitle = new System.Windows.Forms.Label();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._tslblSearch = new System.Windows.Forms.ToolStripLabel();
            this._tscbbKeyword = new System.Windows.Forms.ToolStripComboBox();
            this._tsbnSearch = new System.Windows.Forms.ToolStripButton();
            this._tsbnAdd = new System.Windows.Forms.ToolStripButton();
            this._tsbnDelete = new System.Windows.Forms.ToolStripButton();
            this._tsbnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._bnSelectAll = new System.Windows.Forms.ToolStripButton();
            this._bnSelectNone = new System.Windows.Forms.ToolStripButton();
            this._bnSelectRevert = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._tsbnPrint = new System.Windows.Forms.ToolStripButton();
            this._tsbnExportExcel = new System.Windows.Forms.ToolStripButton();
            this._tsddbColumnVisibleSetting = new System.Windows.Forms.ToolStripDropDownButton();
            this._menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this._lblResultCount = new System.Windows.Forms.Label();
            this._dgvPrinter = new VBprinter.DGVprint(this.components);
            this._dgv = new Ctl_DataGridView();
            this._datePeriodPicker = new Ctl_DatePeriodPicker();
            this._toolStrip.SuspendLayout();
            this._menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("宋体", 10F);
            this._lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblTitle.Location = new System.Drawing.Point(4, 8);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(35, 14);
            this._lblTitle.TabIndex = 436;
            this._lblTitle.Text = "标题";
            // 
            // _toolStrip
            // 
            this._toolStrip.BackColor = System.Drawing.Color.Transparent;
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tslblSearch,
            this._tscbbKeyword,
            this._tsbnSearch,
            this._tsbnAdd,
            this._tsbnDelete,
            this._tsbnOpen,
            this.toolStripSeparator2,
            this._bnSelectAll,
            this._bnSelectNone,
            this._bnSelectRevert,
            this.toolStripSeparator1,
            this._tsbnPrint,
            this._tsbnExportExcel,
            this._tsddbColumnVisibleSetting});
            this._toolStrip.Location = new System.Drawing.Point(7, 57);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(837, 28);
            this._toolStrip.TabIndex = 439;
            this._toolStrip.Text = "toolStrip2";
            this._toolStrip.Layout += new System.Windows.Forms.LayoutEventHandler(this._toolStrip_Layout);
            // 
            // _tslblSearch
            // 
            this._tslblSearch.Name = "_tslblSearch";
            this._tslblSearch.Size = new System.Drawing.Size(32, 25);
            this._tslblSearch.Text = "搜索";
            // 
            // _tscbbKeyword
            // 
            this._tscbbKeyword.Name = "_tscbbKeyword";
            this._tscbbKeyword.Size = new System.Drawing.Size(150, 28);
            this._tscbbKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tscbbKeyword_KeyPress);
            // 
            // _tsbnSearch
            // 
            this._tsbnSearch.Image = ((System.Drawing.Image)(resources.GetObject("_tsbnSearch.Image")));
            this._tsbnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbnSearch.Name = "_tsbnSearch";
            this._tsbnSearch.Size = new System.Drawing.Size(52, 25);
            this._tsbnSearch.Text = "搜索";
            this._tsbnSearch.Click += new System.EventHandler(this._tsbnSearch_Click);
            // 
            // _tsbnAdd
            // 
            this._tsbnAdd.Image = ((System.Drawing.Image)(resources.GetObject("_tsbnAdd.Image")));
            this._tsbnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbnAdd.Name = "_tsbnAdd";
            this._tsbnAdd.Size = new System.Drawing.Size(52, 25);
            this._tsbnAdd.Text = "添加";
            this._tsbnAdd.Click += new System.EventHandler(this._tsbnAdd_Click);
            // 
            // _tsbnDelete
            // 
            this._tsbnDelete.Image = ((System.Drawing.Image)(resources.GetObject("_tsbnDelete.Image")));
            this._tsbnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbnDelete.Name = "_tsbnDelete";
            this._tsbnDelete.Size = new System.Drawing.Size(52, 25);
            this._tsbnDelete.Text = "删除";
            this._tsbnDelete.ToolTipText = "删除下面勾选的内容";
            this._tsbnDelete.Click += new System.EventHandler(this._tsbnDelete_Click);
            // 
            // _tsbnOpen
            // 
            this._tsbnOpen.Image = ((System.Drawing.Image)(resources.GetObject("_tsbnOpen.Image")));
            this._tsbnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbnOpen.Name = "_tsbnOpen";
            this._tsbnOpen.Size = new System.Drawing.Size(52, 25);
            this._tsbnOpen.Text = "打开";
            this._tsbnOpen.ToolTipText = "打开下面勾选的内容";
            this._tsbnOpen.Click += new System.EventHandler(this._tsbnOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(20, 28);
            // 
            // _bnSelectAll
            // 
            this._bnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("_bnSelectAll.Image")));
            this._bnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._bnSelectAll.Name = "_bnSelectAll";
            this._bnSelectAll.Size = new System.Drawing.Size(52, 25);
            this._bnSelectAll.Text = "全选";
            this._bnSelectAll.Click += new System.EventHandler(this._bnSelectAll_Click);
            // 
            // _bnSelectNone
            // 
            this._bnSelectNone.Image = ((System.Drawing.Image)(resources.GetObject("_bnSelectNone.Image")));
            this._bnSelectNone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._bnSelectNone.Name = "_bnSelectNone";
            this._bnSelectNone.Size = new System.Drawing.Size(52, 25);
            this._bnSelectNone.Text = "不选";
            this._bnSelectNone.Click += new System.EventHandler(this._bnSelectNone_Click);
            // 
            // _bnSelectRevert
            // 
            this._bnSelectRevert.Image = ((System.Drawing.Image)(resources.GetObject("_bnSelectRevert.Image")));
            this._bnSelectRevert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._bnSelectRevert.Name = "_bnSelectRevert";
            this._bnSelectRevert.Size = new System.Drawing.Size(52, 25);
            this._bnSelectRevert.Text = "反选";
            this._bnSelectRevert.Click += new System.EventHandler(this._bnSelectRevert_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(20, 28);
            // 
            // _tsbnPrint
            // 
            this._tsbnPrint.Image = ((System.Drawing.Image)(resources.GetObject("_tsbnPrint.Image")));
            this._tsbnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbnPrint.Name = "_tsbnPrint";
            this._tsbnPrint.Size = new System.Drawing.Size(52, 25);
            this._tsbnPrint.Text = "打印";
            this._tsbnPrint.ToolTipText = "打印下面的列表";
            this._tsbnPrint.Click += new System.EventHandler(this._tsbnPrint_Click);
            // 
            // _tsbnExportExcel
            // 
            this._tsbnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("_tsbnExportExcel.Image")));
            this._tsbnExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbnExportExcel.Name = "_tsbnExportExcel";
            this._tsbnExportExcel.Size = new System.Drawing.Size(81, 25);
            this._tsbnExportExcel.Text = "导出Excel";
            this._tsbnExportExcel.Click += new System.EventHandler(this._tsbnExportExcel_Click);
            // 
            // _tsddbColumnVisibleSetting
            // 
            this._tsddbColumnVisibleSetting.Image = ((System.Drawing.Image)(resources.GetObject("_tsddbColumnVisibleSetting.Image")));
            this._tsddbColumnVisibleSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsddbColumnVisibleSetting.Name = "_tsddbColumnVisibleSetting";
            this._tsddbColumnVisibleSetting.Size = new System.Drawing.Size(73, 25);
            this._tsddbColumnVisibleSetting.Text = "显示列";
            // 
            // _menu
            // 
            this._menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsmiDelete});
            this._menu.Name = "_menu";
            this._menu.Size = new System.Drawing.Size(149, 26);
            this._menu.Opening += new System.ComponentModel.CancelEventHandler(this._menu_Opening);
            // 
            // _tsmiDelete
            // 
            this._tsmiDelete.Name = "_tsmiDelete";
            this._tsmiDelete.Size = new System.Drawing.Size(148, 22);
            this._tsmiDelete.Text = "删除勾选的项";
            this._tsmiDelete.Click += new System.EventHandler(this._tsmiDelete_Click);
            // 
            // _lblResultCount
            // 
            this._lblResultCount.AutoSize = true;
            this._lblResultCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblResultCount.Location = new System.Drawing.Point(10, 90);
            this._lblResultCount.Name = "_lblResultCount";
            this._lblResultCount.Size = new System.Drawing.Size(47, 12);
            this._lblResultCount.TabIndex = 7;
            this._lblResultCount.Text = "共 0 项";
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
            this._dgvPrinter.MainTitleFont = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Bold);
            this._dgvPrinter.MinFontSize = 6F;
            this._dgvPrinter.PageFooterColor = System.Drawing.Color.Black;
            this._dgvPrinter.PageFooterFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this._dgvPrinter.PageFooterLeft = null;
            this._dgvPrinter.PageFooterMiddle = "共[总页数]页 第[页码]页";
            this._dgvPrinter.PageFooterRight = null;
            this._dgvPrinter.PageHeaderColor = System.Drawing.Color.Black;
            this._dgvPrinter.PageHeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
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
            this._dgvPrinter.PrintType = (VBprinter.DGVprint.mytype)1;
            this._dgvPrinter.PrintZero = false;
            this._dgvPrinter.ShapeDepth = 18;
            this._dgvPrinter.SortColumn = "";
            this._dgvPrinter.SortMode = System.ComponentModel.ListSortDirection.Ascending;
            this._dgvPrinter.SubTitle = "";
            this._dgvPrinter.SubTitleFont = new System.Drawing.Font("宋体", 12F);
            this._dgvPrinter.SubTitleStyle = 0;
            this._dgvPrinter.SumBackColor = System.Drawing.Color.Empty;
            this._dgvPrinter.SumColumns = "";
            this._dgvPrinter.SumFont = null;
            this._dgvPrinter.SumForeColor = System.Drawing.Color.Empty;
            this._dgvPrinter.SumNumberAlign = System.Drawing.StringAlignment.Center;
            this._dgvPrinter.TableBottomLeftTitleAlign = System.Drawing.StringAlignment.Near;
            this._dgvPrinter.TableBottomMiddleTitleAlign = System.Drawing.StringAlignment.Center;
            this._dgvPrinter.TableBottomRightTitleAlign = System.Drawing.StringAlignment.Far;
            this._dgvPrinter.TableFooterFont = new System.Drawing.Font("宋体", 10F);
            this._dgvPrinter.TableFooterLeft = null;
            this._dgvPrinter.TableFooterMiddle = null;
            this._dgvPrinter.TableFooterRight = null;
            this._dgvPrinter.TableHeaderFont = new System.Drawing.Font("宋体", 10F);
            this._dgvPrinter.TableHeaderLeft = null;
            this._dgvPrinter.TableHeaderMiddle = null;
            this._dgvPrinter.TableHeaderRight = null;
            this._dgvPrinter.TableTopLeftTitleAlign = System.Drawing.StringAlignment.Near;
            this._dgvPrinter.TableTopMiddleTitleAlign = System.Drawing.StringAlignment.Center;
            this._dgvPrinter.TableTopRightTitleAlign = System.Drawing.StringAlignment.Far;
            this._dgvPrinter.TitleTextStyle = 0;
            this._dgvPrinter.WaterMarkColor = System.Drawing.Color.Red;
            this._dgvPrinter.WaterMarkFont = new System.Drawing.Font("Microsoft Sans Serif", 80F, System.Drawing.FontStyle.Bold);
            this._dgvPrinter.WaterMarkLandscape = true;
            this._dgvPrinter.WaterMarkOpacity = ((byte)(128));
            this._dgvPrinter.WaterMarkText = "";
            this._dgvPrinter.WindowTitle = "DataGridView打印预览窗口";
            this._dgvPrinter.ZoomToPaperWidth = true;
            // 
            // _dgv
            // 
            this._dgv.AllowUserToAddRows = false;
            this._dgv.AllowUserToDeleteRows = false;
            this._dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._dgv.BackgroundColor = System.Drawing.Color.White;
            this._dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(2, 4, 2, 4);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgv.DefaultCellStyle = dataGridViewCellStyle1;
            this._dgv.GroupBackColorA = System.Drawing.Color.LightYellow;
            this._dgv.GroupBackColorB = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(255)))), ((int)(((byte)(240)))));
            this._dgv.GroupColumnName = "编号";
            this._dgv.Location = new System.Drawing.Point(10, 105);
            this._dgv.MultiSelect = false;
            this._dgv.Name = "_dgv";
            this._dgv.RowHeadersVisible = false;
            this._dgv.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this._dgv.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this._dgv.RowTemplate.Height = 23;
            this._dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgv.Size = new System.Drawing.Size(1074, 361);
            this._dgv.TabIndex = 3;
            this._dgv.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this._dgv_CellMouseClick);
            this._dgv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this._dgv_CellMouseDoubleClick);
            this._dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this._dgv_CellValueChanged);
            this._dgv.CurrentCellDirtyStateChanged += new System.EventHandler(this._dgv_CurrentCellDirtyStateChanged);
            this._dgv.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this._dgv_RowsAdded);
            this._dgv.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this._dgv_RowsRemoved);
            this._dgv.SelectionChanged += new System.EventHandler(this._dgv_SelectionChanged);
            this._dgv.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this._dgv_SortCompare);
            // 
            // _datePeriodPicker
            // 
            this._datePeriodPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._datePeriodPicker.DateBegin = new System.DateTime(2013, 4, 3, 0, 0, 0, 0);
            this._datePeriodPicker.DateEnd = new System.DateTime(2013, 4, 3, 23, 59, 59, 0);
            this._datePeriodPicker.Location = new System.Drawing.Point(9, 30);
            this._datePeriodPicker.Margin = new System.Windows.Forms.Padding(4);
            this._datePeriodPicker.Name = "_datePeriodPicker";
            this._datePeriodPicker.Size = new System.Drawing.Size(1085, 23);
            this._datePeriodPicker.TabIndex = 0;
            // 
            // Ctl_Search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblResultCount);
            this.Controls.Add(this._dgv);
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._datePeriodPicker);
            this.Name = "Ctl_Search";
            this.Size = new System.Drawing.Size(1098, 474);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._menu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ctl_DataGridView _dgv;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ContextMenuStrip _menu;
        private System.Windows.Forms.ToolStripMenuItem _tsmiDelete;
        private Ctl_DatePeriodPicker _datePeriodPicker;
        private System.Windows.Forms.Label _lblResultCount;
        protected System.Windows.Forms.Label _lblTitle;
        private System.Windows.Forms.ToolStripLabel _tslblSearch;
        private System.Windows.Forms.ToolStripComboBox _tscbbKeyword;
        private System.Windows.Forms.ToolStripButton _tsbnSearch;
        private System.Windows.Forms.ToolStripButton _tsbnAdd;
        private System.Windows.Forms.ToolStripButton _tsbnDelete;
        private System.Windows.Forms.ToolStripButton _tsbnOpen;
        private System.Windows.Forms.ToolStripButton _tsbnPrint;
        private VBprinter.DGVprint _dgvPrinter;
        private System.Windows.Forms.ToolStripButton _tsbnExportExcel;
        private System.Windows.Forms.ToolStripButton _bnSelectAll;
        private System.Windows.Forms.ToolStripButton _bnSelectNone;
        private System.Windows.Forms.ToolStripButton _bnSelectRevert;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton _tsddbColumnVisibleSetting;
    }
}
