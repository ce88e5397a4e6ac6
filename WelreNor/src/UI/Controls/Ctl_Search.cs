/*
 * Hosts a search panel: a date range, a keyword box and a toolbar over a result grid that callers
 * fill through events. A search click raises OnSearch with the picked dates and space-split
 * keywords, and the returned DataTable is loaded through DataTableObject. That load rebuilds every
 * grid column with a "Check" checkbox column at index 0, so data column i sits at grid index i +
 * 1. The load then reapplies stored header texts, column widths and colour rules, and rebuilds the
 * column-visibility dropdown. Delete, open, select-all, select-none and invert all act on rows
 * whose Check cell is true, and delete removes only the rows a subscriber marks as deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WelreNor.Misc;
using WelreNor.ResMgr;

namespace WelreNor.UI.Controls
{
    public partial class Ctl_Search : UserControl
    {
        private const int _layoutGap = 6;

        public string Title { get { return _lblTitle.Text; } set { _lblTitle.Text = value; } }
        public int KeywordTextboxWidth { get { return _tscbbKeyword.Width; } set { _tscbbKeyword.Width = value; } }

        #region 搜索
        /// <summary>
        /// Subscribers get the picker's begin and end and the keyword text split on spaces;
        /// _tsbnSearch_Click keeps only the table returned by the last subscriber in the invocation
        /// list.
        /// </summary>
        public delegate DataTable SearchEventHandler(DateTime tmBegin, DateTime tmEnd, string[] keywords);
        public event SearchEventHandler OnSearch;
        #endregion

        #region 新增
        public delegate void AddNewEventHanlder();
        public event AddNewEventHanlder OnAddNew;
        #endregion

        /// <summary>
        /// These events are raised by walking GetInvocationList, so every subscriber is called in
        /// turn; the click, double-click, delete and open ones use DynamicInvoke.
        /// </summary>
        public event DgvCellClickedEventHandler OnResultClicked;
        public event DevSelectionChangedEventHandler OnSelectionChanged;
        public event DgvRowDoubleClickedEventHandler OnResultDoubleClicked;
        public event DgvRowDeletingEventHanlder OnRowDeleting;
        public event DgvRowsOpenEventHandler OnRowsOpen;
        /// <summary>
        /// Kept so a later DataTableObject load can reapply the same header texts to the rebuilt
        /// columns.
        /// </summary>
        private string[] _columnHeaderTexts;
        /// <summary>
        /// Texts map to grid columns shifted by one to skip the Check column: with columns Check,
        /// ID, Name, passing ("A", "B") renames ID to "A" and Name to "B". Texts beyond the last
        /// column are ignored, and null leaves the headers unchanged.
        /// </summary>
        public void SetColumnHeaderText(params string[] dgvColumnHeaderTexts)
        {
            _columnHeaderTexts = dgvColumnHeaderTexts;
            if (_columnHeaderTexts != null)
            {
                for (int i = 0; i < dgvColumnHeaderTexts.Length; i++)
                {
                    if (i + 1 < _dgv.Columns.Count)
                        _dgv.Columns[i + 1].HeaderText = dgvColumnHeaderTexts[i];
                }
            }
        }
        /// <summary>
        /// The Check column's empty header comes first, so the array is one longer than the list
        /// SetColumnHeaderText takes for the same columns.
        /// </summary>
        public string[] GetColumnHeaderTextArray()
        {
            List<string> list = new List<string>();
            foreach (DataGridViewColumn col in _dgv.Columns)
            {
                list.Add(col.HeaderText);
            }
            return list.ToArray();
        }
        /// <summary>
        /// PerformLayout runs so the toolbar layout handler sees the change at once.
        /// </summary>
        public bool ShowDatePicker { get { return _datePeriodPicker.Visible; } set { _datePeriodPicker.Visible = value; PerformLayout(); } }
        public bool ShowDGVColumnHeader { get { return _dgv.ColumnHeadersVisible; } set { _dgv.ColumnHeadersVisible = value; } }



        //按键设定
        public bool EnableButtonAdd { get { return _tsbnAdd.Visible; } set { _tsbnAdd.Visible = value; } }
        public bool EnableButtonDelete { get { return _tsbnDelete.Visible; } set { _tsbnDelete.Visible = value; } }
        public bool EnableButtonOpen { get { return _tsbnOpen.Visible; } set { _tsbnOpen.Visible = value; } }
        public bool EnableButtonPrint { get { return _tsbnPrint.Visible; } set { _tsbnPrint.Visible = value; } }
        public bool EnableButtonExportExcel { get { return _tsbnExportExcel.Visible; } set { _tsbnExportExcel.Visible = value; } }

        /// <summary>
        /// The getter casts every item to string; the setter replaces all items.
        /// </summary>
        public String[] SuggestKeywords
        {
            get
            {
                List<string> list = new List<string>();
                foreach (string item in _tscbbKeyword.Items)
                {
                    list.Add(item);
                }
                return list.ToArray();
            }
            set
            {
                _tscbbKeyword.Items.Clear();
                _tscbbKeyword.Items.AddRange(value);
            }
        }

        public DataGridViewSelectedRowCollection SelectedRows { get { return _dgv.SelectedRows; } }
        public ContextMenuStrip Menu { get { return _menu; } }

        #region 多选框显示功能
        /// <summary>
        /// Both flags start with single-column behaviour off: checking is multi-select, and the
        /// Check column and its select buttons are hidden.
        /// </summary>
        bool _multiCheck = true;
        bool _showCheckColumn = false;
        /// <summary>
        /// The setter also reaches a Check column that already exists; for later loads
        /// DataTableObject reads this flag when it creates the column.
        /// </summary>
        public bool ShowCheckColumn
        {
            get
            {
                return _showCheckColumn;
            }
            set
            {
                _showCheckColumn = value;
                if (_dgv.Columns.Contains("Check"))
                    _dgv.Columns["Check"].Visible = value;

                _bnSelectAll.Visible = value && MultiCheck;
                _bnSelectNone.Visible = value && MultiCheck;
                _bnSelectRevert.Visible = value && MultiCheck;
            }
        }

        /// <summary>
        /// Only the select-all/none/invert buttons react here; checked rows already in the grid
        /// keep their state.
        /// </summary>
        public bool MultiCheck
        {
            get
            {
                return _multiCheck;
            }
            set
            {
                _multiCheck = value;
                this.RefreshSelectLabelVisible();
            }
        }

        /// <summary>
        /// Scans every grid row on each access, so callers that read it several times get a fresh
        /// list each time. Every row must have a "Check" cell, which DataTableObject provides.
        /// </summary>
        public DataGridViewRow[] CheckedRows
        {
            get
            {
                List<DataGridViewRow> list = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in _dgv.Rows)
                {
                    if (row.Cells["Check"].Value.ToBool(false))
                    {
                        list.Add(row);
                    }
                }
                return list.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Write-only: each assignment throws away all columns and rows and rebuilds them from the
        /// table; null leaves an empty grid with no columns.
        /// </summary>
        public DataTable DataTableObject
        {
            set
            {
                DataTable dt = (DataTable)value;
                _dgv.Rows.Clear();
                _dgv.Columns.Clear();

                if (dt != null)
                {
                    // ReadOnly blocks direct edits by the user; _dgv_CellMouseClick flips the
                    // value in code instead.
                    DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn()
                    {
                        Name = "Check",
                        HeaderText = "",
                        ReadOnly = true,
                        ValueType = typeof(bool),
                        Frozen = false,
                        Visible = ShowCheckColumn
                    };
                    _dgv.Columns.Add(col);

                    //生成多个列
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // Each grid column takes the DataTable column name as both its Name and
                        // its header, so lookups such as "ID" or "Name" in
                        // AdjustColumnWidthByCellValue depend on the source column names.
                        int index = _dgv.Columns.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                        _dgv.Columns[index].ReadOnly = true;
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each grid row is false for the Check cell followed by the source row's
                        // values in column order; each Rows.Add fires RowsAdded, so the count
                        // label updates row by row.
                        List<object> rowCells = new List<object>();
                        //添加一行空白的checkbox
                        rowCells.Add(false);
                        rowCells.AddRange(dt.Rows[i].ItemArray);
                        _dgv.Rows.Add(rowCells.ToArray());
                    }
                }
                // Order matters: headers must be set before the dropdown is built, since the
                // dropdown items copy HeaderText.
                this.SetColumnHeaderText(_columnHeaderTexts);
                AdjustColumnWidthByCellValue();
                InvalidateCellColorIfCellValue();
                RefrehColumnHeaderTextDropdownList();
            }
        }

        /// <summary>
        /// Recreated on every load with all items checked, so column visibility chosen earlier is
        /// reset to all visible. Each item's Tag holds the column Name used to find the column
        /// again.
        /// </summary>
        private void RefrehColumnHeaderTextDropdownList()
        {
            _tsddbColumnVisibleSetting.DropDownItems.Clear();
            foreach (DataGridViewColumn col in _dgv.Columns)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(col.HeaderText);
                item.Tag = col.Name;
                item.Checked = true;
                item.CheckOnClick = true;
                item.CheckedChanged += new EventHandler(item_CheckedChanged);
                _tsddbColumnVisibleSetting.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Toggling an item shows or hides the grid column whose Name is in the item's Tag.
        /// </summary>
        void item_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                string colName = item.Tag as string;
                if (colName != null)
                {
                    _dgv.Columns[colName].Visible = item.Checked;
                }
            }
        }

        /// <summary>
        /// The per-column AutoSizeMode set here overrides the grid-wide AllCells mode from the
        /// designer.
        /// </summary>
        public void AdjustColumnWidthByCellValue()
        {
            foreach (DataGridViewColumn col in _dgv.Columns)
            {
                // The checkbox column is pinned at 40 px; the ID, UserId and Name columns size to
                // their displayed cells, and every other column keeps its width and wraps text.
                if (col.Name == "Check")
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.MinimumWidth = 40;
                    col.Width = 40;
                }
                else if (col.Name == "ID")
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
                else if (col.Name == "UserId")
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
                else if (col.Name == "Name")
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                }
                else
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.CellTemplate.Style.WrapMode = DataGridViewTriState.True;
                }
            }
        }

        /// <summary>
        /// Rules are stored by SetCellColorIfCellValue and stay across loads, so each new table is
        /// recoloured here. cellColumnIndex counts grid columns, so index 0 is the Check column.
        /// </summary>
        public void InvalidateCellColorIfCellValue()
        {
            foreach (CellColorIfCellValue data in _cellColorIfCellValueList)
            {
                foreach (DataGridViewRow row in _dgv.Rows)
                {
                    DataGridViewCell cell = row.Cells[data.cellColumnIndex];
                    object cellValue = cell.Value;
                    // A rule matches when both values are null, when Equals holds, or when the
                    // string forms agree: a rule value "1" matches an int cell holding 1 through
                    // the ToString test.
                    if (cellValue == null && data.cellValue == null
                        || cellValue != null && data.cellValue != null && cellValue.Equals(data.cellValue)
                        || cellValue != null && data.cellValue != null && cellValue.ToString() == data.cellValue.ToString())
                    {
                        // Selection colours are set too, so a selected row still shows the rule
                        // colours instead of the grid's highlight.
                        cell.Style.BackColor = data.bgColor;
                        cell.Style.ForeColor = data.foreColor;
                        cell.Style.SelectionBackColor = data.bgColor;
                        cell.Style.SelectionForeColor = data.foreColor;
                    }
                }
            }
        }
        /// <summary>
        /// One colouring rule: cells in column cellColumnIndex whose value matches cellValue get
        /// these colours.
        /// </summary>
        class CellColorIfCellValue
        {
            public Color bgColor, foreColor;
            public int cellColumnIndex;
            public object cellValue;
        }
        List<CellColorIfCellValue> _cellColorIfCellValueList = new List<CellColorIfCellValue>();
        /// <summary>
        /// Adds a rule or updates an existing one; rules take effect at the next
        /// InvalidateCellColorIfCellValue call, which each DataTableObject load makes.
        /// </summary>
        public void SetCellColorIfCellValue(Color bgColor, Color foreColor, int cellColumnIndex, string cellValue)
        {
            CellColorIfCellValue item = null;
            foreach (CellColorIfCellValue chk in _cellColorIfCellValueList)
            {
                // An existing rule is reused only when the column index is equal and the stored
                // value is the same object reference as cellValue; otherwise a new rule is
                // appended.
                if (chk.cellColumnIndex == cellColumnIndex && chk.cellValue == (object)cellValue)
                {
                    item = chk;
                    break;
                }
            }
            if (item == null)
            {
                item = new CellColorIfCellValue();
                _cellColorIfCellValueList.Add(item);
            }
            item.bgColor = bgColor;
            item.foreColor = foreColor;
            item.cellColumnIndex = cellColumnIndex;
            item.cellValue = cellValue;
        }

        /// <summary>
        /// Returns the values flattened row by row: two checked rows with columns ("ID", "Name")
        /// give [id1, name1, id2, name2].
        /// </summary>
        public object[] CheckedRowsCells(params string[] columnNames)
        {
            List<object> list = new List<object>();
            foreach (DataGridViewRow row in CheckedRows)
            {
                foreach (string columnName in columnNames)
                {
                    list.Add(row.Cells[columnName].Value);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// The images from Res replace those loaded by InitializeComponent, so this has to run
        /// after it.
        /// </summary>
        public Ctl_Search()
        {
            InitializeComponent();

            _tsbnSearch.Image = Res.GetImage("Search");
            _tsbnAdd.Image = Res.GetImage("Import");
            _tsbnDelete.Image = Res.GetImage("Remove");
            _tsbnOpen.Image = Res.GetImage("Open");
            _tsbnPrint.Image = Res.GetImage("Printer");
            _tsbnExportExcel.Image = Res.GetImage("Excel");

            // Clicking the picker's 90-day menu item sets the default search period.
            _datePeriodPicker._tsmiLatest90Days.PerformClick();
            _tsmiDelete.Image = Res.GetImage("Delete");
            // The open button starts hidden; callers can show it through EnableButtonOpen.
            this.EnableButtonOpen = false;
            this.RefreshSelectLabelVisible();
        }

        /// <summary>
        /// The three select buttons are shown only when both the Check column is shown and
        /// multi-check is on.
        /// </summary>
        private void RefreshSelectLabelVisible()
        {
            this._bnSelectAll.Visible = this.ShowCheckColumn && this.MultiCheck;
            this._bnSelectNone.Visible = this.ShowCheckColumn && this.MultiCheck;
            this._bnSelectRevert.Visible = this.ShowCheckColumn && this.MultiCheck;
        }

        /// <summary>
        /// Puts the keywords into the combo box text through ConvertEx.ToString with a space
        /// separator, then runs the normal search click, which splits that text on spaces again.
        /// </summary>
        public void PerformSearch(DateTime tmBegin, DateTime tmEnd, string[] keywords)
        {
            this._datePeriodPicker.DateBegin = tmBegin;
            this._datePeriodPicker.DateEnd = tmEnd;
            this._tscbbKeyword.Text = ConvertEx.ToString(keywords, " ");
            _tsbnSearch.PerformClick();
        }
        public void PerformSearch()
        {
            _tsbnSearch.PerformClick();
        }

        /// <summary>
        /// Matches on grid column 1, the first data column, converted with ToLong; only the first
        /// matching row is removed, and false is returned when none matches.
        /// </summary>
        public bool RemoveResultRow(long id)
        {
            for (int i = 0; i < _dgv.Rows.Count; i++)
            {
                if (_dgv.Rows[i].Cells[1].Value.ToLong() == id)
                {
                    _dgv.Rows.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        public void RemoveResultRow(DataGridViewRow row)
        {
            this._dgv.Rows.Remove(row);
        }

        /// <summary>
        /// Columns are kept; only the rows go.
        /// </summary>
        public void ClearResult()
        {
            _dgv.DataSource = null;
            _dgv.Rows.Clear();
        }

        #region 事件
        #region 关键词建议
        private void _tsddbHotWord_Click(object sender, EventArgs e)
        {
            _tscbbKeyword.Text = (sender as ToolStripButton).Text;
        }
        #endregion

        #region 结果列表事件
        /// <summary>
        /// Left click on the Check cell toggles it and raises OnResultClicked with the clicked
        /// cell; right click opens the context menu near the cursor.
        /// </summary>
        private void _dgv_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks arrive with row index -1 and are dropped here.
            if (e.RowIndex < 0 || e.RowIndex >= _dgv.Rows.Count)
                return;

            _dgv.Rows[e.RowIndex].Selected = true;

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Because the column is ReadOnly, this toggle is how a click checks or unchecks a
                // row; the change fires CellValueChanged, which enforces single-check mode.
                if (_dgv.Columns[e.ColumnIndex].Name == "Check")
                {
                    bool check = _dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToBool(false);
                    _dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !check;
                }

                if (OnResultClicked != null)
                {
                    foreach (DgvCellClickedEventHandler subscriber in OnResultClicked.GetInvocationList())
                    {
                        subscriber.DynamicInvoke(_dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    }
                }
            }
            else if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                // The menu opens 5 px to the right of the cursor, in screen coordinates.
                Point pt = Cursor.Position;
                pt.Offset(5, 0);
                _menu.Show(pt);
            }
        }

        /// <summary>
        /// The Check marking runs for any mouse button, but OnResultDoubleClicked is raised only
        /// for the left one, with the whole row.
        /// </summary>
        private void _dgv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _dgv.Rows.Count)
                return;

            //检出所有CheckBox
            if (!MultiCheck)
            {
                // In single-check mode the double-clicked row becomes the only checked row.
                foreach (DataGridViewRow row in _dgv.Rows)
                {
                    row.Cells["Check"].Value = (row.Index == e.RowIndex);
                }
            }
            else
            {
                _dgv.Rows[e.RowIndex].Cells["Check"].Value = true;
            }

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (OnResultDoubleClicked != null)
                {
                    foreach (DgvRowDoubleClickedEventHandler subscriber in OnResultDoubleClicked.GetInvocationList())
                    {
                        subscriber.DynamicInvoke(_dgv.Rows[e.RowIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// The menu item reuses the toolbar delete path, with its confirmation and OnRowDeleting
        /// handling.
        /// </summary>
        private void _tsmiDelete_Click(object sender, EventArgs e)
        {
            _tsbnDelete.PerformClick();
        }
        #endregion

        /// <summary>
        /// In single-check mode, checking a row unchecks all others. Those assignments re-enter
        /// this handler with false values, so the recursion stops after one level.
        /// </summary>
        private void _dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_dgv.Columns[e.ColumnIndex].Name == "Check")
            {
                if (!this.MultiCheck)
                {
                    if (_dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToBool(false))
                    {
                        foreach (DataGridViewRow row in _dgv.Rows)
                        {
                            if (row.Index != e.RowIndex)
                            {
                                row.Cells["Check"].Value = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commits a pending edit at once so CellValueChanged fires as the cell changes, not only
        /// when the current cell is left.
        /// </summary>
        private void _dgv_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (_dgv.IsCurrentCellDirty)
            {
                _dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// The delete item appears only when rows can be checked and some handler will act on
        /// OnRowDeleting.
        /// </summary>
        private void _menu_Opening(object sender, CancelEventArgs e)
        {
            _tsmiDelete.Visible = ShowCheckColumn && OnRowDeleting != null;
        }

        private void _dgv_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            RefreshRowCountLabel();
        }

        private void _dgv_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            RefreshRowCountLabel();
        }

        /// <summary>
        /// Application.DoEvents lets the label repaint while rows are still being added in a loop.
        /// </summary>
        private void RefreshRowCountLabel()
        {
            _lblResultCount.Text = string.Format("共 {0} 项", _dgv.Rows.Count);
            Application.DoEvents();
        }

        /// <summary>
        /// Every column sorts by the string form of its values with culture-aware string.Compare,
        /// so numbers sort as text: "10" comes before "9".
        /// </summary>
        private void _dgv_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            string s1 = e.CellValue1.ToString();
            string s2 = e.CellValue2.ToString();
            e.SortResult = string.Compare(s1, s2);
            e.Handled = true;
        }
        #endregion

        #region 工具栏事件
        #region 搜索
        /// <summary>
        /// When ConvertEx.Valid is false the search throws before doing anything.
        /// </summary>
        private void _tsbnSearch_Click(object sender, EventArgs e)
        {
            if (!ConvertEx.Valid)
                throw new Exception();

            _lblResultCount.Text = null;
            Application.DoEvents();
            DataTable dt = null;
            string keyword = this._tscbbKeyword.Text;
            // With no OnSearch subscriber dt stays null, and the grid is emptied below. The wait
            // form stays up until the using block disposes it.
            if (OnSearch != null)
            {
                using (Form_Wait.ShowWaitForm("正在搜索，请稍候"))
                {
                    string[] keys = keyword.ToStringList(" ").ToArray();
                    foreach (SearchEventHandler subscriber in OnSearch.GetInvocationList())
                    {
                        dt = subscriber(_datePeriodPicker.DateBegin, _datePeriodPicker.DateEnd, keys) as DataTable;
                    }
                }
            }
            // Loading the table triggers header, width, colour and dropdown refresh in the
            // DataTableObject setter.
            DataTableObject = dt;
            // The grid is resized to the control: at 1098 x 474 with the grid at (10, 105), it
            // becomes 1078 wide and 359 high.
            _dgv.Width = this.Width - _dgv.Left * 2;
            _dgv.Height = this.Height - _dgv.Top - 10;
        }
        #endregion

        #region 新增
        private void _tsbnAdd_Click(object sender, EventArgs e)
        {
            if (OnAddNew != null)
            {
                foreach (AddNewEventHanlder subscriber in OnAddNew.GetInvocationList())
                {
                    subscriber();
                }
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// Confirms, hands all checked rows to OnRowDeleting with Deleted false, then removes from
        /// the grid only the rows some subscriber flagged. With no subscriber nothing is removed
        /// after confirming.
        /// </summary>
        private void _tsbnDelete_Click(object sender, EventArgs e)
        {
            if (CheckedRows.Length == 0)
            {
                MessageBox.Show(this, "没有勾选的项");
                return;
            }

            string strMsg = "删除勾选的 {0} 项？";
            if (MessageBox.Show(this, string.Format(strMsg, CheckedRows.Length), "请问", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.No)
            {
                return;
            }

            if (OnRowDeleting != null)
            {
                using (Form_Wait.ShowWaitForm("正在删除。。。"))
                {
                    // Handlers share this one argument object, so a later subscriber sees flags
                    // set by an earlier one.
                    DgvRowDeletingEventArg arg = new DgvRowDeletingEventArg();
                    foreach (DataGridViewRow row in CheckedRows)
                    {
                        arg.Items.Add(new DgvRowDeleting(row, false));
                    }
                    foreach (DgvRowDeletingEventHanlder subscriber in OnRowDeleting.GetInvocationList())
                    {
                        subscriber.DynamicInvoke(arg);
                    }
                    // Removal happens after every subscriber has run, so handlers see the grid
                    // unchanged while they work.
                    foreach (DgvRowDeleting item in arg.Items)
                    {
                        if (item.Deleted)
                        {
                            _dgv.Rows.Remove(item.DgvRow);
                        }
                    }
                }
            }
        }
        #endregion

        #region 打开项目
        /// <summary>
        /// Same check and confirmation as delete, but the rows are only passed to OnRowsOpen; the
        /// grid is left unchanged.
        /// </summary>
        private void _tsbnOpen_Click(object sender, EventArgs e)
        {
            if (CheckedRows.Length == 0)
            {
                MessageBox.Show(this, "没有勾选的项");
                return;
            }

            string strMsg = "打开勾选的项？ 共 {0} 项";
            if (MessageBox.Show(this, string.Format(strMsg, CheckedRows.Length), "请问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            if (OnRowsOpen != null)
            {
                DgvRowsOpenEventArg arg = new DgvRowsOpenEventArg();
                foreach (DataGridViewRow row in CheckedRows)
                {
                    arg.Items.Add(row);
                }
                foreach (DgvRowsOpenEventHandler subscriber in OnRowsOpen.GetInvocationList())
                {
                    subscriber.DynamicInvoke(arg);
                }
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Uses the title label as main title and the keyword with the date range as subtitle,
        /// printed landscape with 150 margins in hundredths of an inch. Cell padding is narrowed
        /// for printing and set to zero afterwards.
        /// </summary>
        private void _tsbnPrint_Click(object sender, EventArgs e)
        {
            _dgv.DefaultCellStyle.Padding = new Padding(2, 0, 0, 0);
            this._dgvPrinter.MainTitle = this._lblTitle.Text;
            this._dgvPrinter.SubTitle = string.Format("{0} ( 从 {1} 到 {2} )", _tscbbKeyword.Text, _datePeriodPicker.DateBegin.ToString("yyyy-MM-dd"), _datePeriodPicker.DateEnd.ToString("yyyy-MM-dd"));
            this._dgvPrinter.PaperLandscape = true;
            this._dgvPrinter.PaperMargins = new System.Drawing.Printing.Margins(150, 150, 150, 150);
            this._dgvPrinter.Print(_dgv);
            _dgv.DefaultCellStyle.Padding = new Padding(0, 0, 0, 0);
        }
        #endregion

        #region 关键词输入事件
        /// <summary>
        /// Key char 13 is Enter, which runs the search; focus goes back to the keyword box so
        /// another search can be typed.
        /// </summary>
        private void _tscbbKeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                _tsbnSearch.PerformClick();
                _tscbbKeyword.Focus();
            }
        }

        #endregion

        #region 导出Excel

        /// <summary>
        /// Writes the grid as tab-separated text in GB2312 encoding to a file the user picks, with
        /// .xls offered as the extension. It writes one header line of visible column headers, then
        /// one line per row with the visible cells' string values.
        /// </summary>
        private void ExportExcel()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel files (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = "导出Excel文件到";
            DateTime now = DateTime.Now;
            saveFileDialog.FileName = now.Year.ToString().PadLeft(2) + now.Month.ToString().PadLeft(2, '0') + now.Day.ToString().PadLeft(2, '0') + "-" + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.Stream myStream;
                myStream = saveFileDialog.OpenFile();
                // Any exception while writing is shown in a message box instead of being raised.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(myStream, Encoding.GetEncoding("gb2312"));
                string str = "";
                try
                {
                    //写标题
                    for (int i = 0; i < _dgv.ColumnCount; i++)
                    {
                        if (_dgv.Columns[i].Visible)
                        {
                            if (i > 0)
                            {
                                str += "\t";
                            }
                            str += _dgv.Columns[i].HeaderText;
                        }
                    }
                    sw.WriteLine(str);
                    //写内容
                    for (int j = 0; j < _dgv.Rows.Count; j++)
                    {
                        string tempStr = "";
                        for (int k = 0; k < _dgv.Columns.Count; k++)
                        {
                            if (_dgv.Columns[k].Visible)
                            {
                                if (k > 0)
                                {
                                    tempStr += "\t";
                                }
                                tempStr += _dgv.Rows[j].Cells[k].Value.ToString();
                            }
                        }
                        sw.WriteLine(tempStr);
                    }
                    sw.Close();
                    myStream.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
                finally
                {
                    sw.Close();
                    myStream.Close();
                }
            }
        }

        private void _tsbnExportExcel_Click(object sender, EventArgs e)
        {
            ExportExcel();
        }
        #endregion

        #region 全选 不选 反选
        /// <summary>
        /// These three act on every row regardless of MultiCheck; the buttons are simply hidden
        /// when multi-check is off.
        /// </summary>
        private void _bnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in _dgv.Rows)
            {
                row.Cells["Check"].Value = true;
            }
        }

        private void _bnSelectNone_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in _dgv.Rows)
            {
                row.Cells["Check"].Value = false;
            }
        }

        private void _bnSelectRevert_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in _dgv.Rows)
            {
                bool check = row.Cells["Check"].Value.ToBool(false);
                row.Cells["Check"].Value = !check;
            }
        }
        #endregion
        #endregion

        #region Control事件
        /// <summary>
        /// Forwards the grid's selected rows to each OnSelectionChanged subscriber; row selection
        /// is full-row and single, as set in the designer.
        /// </summary>
        private void _dgv_SelectionChanged(object sender, EventArgs e)
        {
            if (OnSelectionChanged != null)
            {
                foreach (DevSelectionChangedEventHandler subscriber in OnSelectionChanged.GetInvocationList())
                {
                    subscriber(this._dgv.SelectedRows);
                }
            }
        }

        /// <summary>
        /// Runs on every toolbar layout and overrides any width set through KeywordTextboxWidth: at
        /// a control width of 1098 the limit is 998, so the box is set to 300.
        /// </summary>
        private void _toolStrip_Layout(object sender, LayoutEventArgs e)
        {
            if (_tscbbKeyword.Width > this.Width - 100)
                _tscbbKeyword.Width = this.Width - 100;
            else
                _tscbbKeyword.Width = 300;
        }
        #endregion
    }
}
