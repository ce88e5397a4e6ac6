/*
 * A dialog for keeping a list of SMS templates in a two-column grid and saving them as a
 * BinaryFormatter stream in the account folder. The constructor loads the list from that file, and
 * both the save button and form closing write the whole grid back. The download button fetches a
 * text file and merges its lines into the grid, skipping duplicates. Selecting one row copies its
 * text into the edit box, and every selection or text change re-evaluates which buttons are
 * enabled. The confirm button stores the chosen text in _smsToUse and closes with DialogResult.OK.
 */
using WelreNor.DataMgr;
using WelreNor.Misc;
using WelreNor.ResMgr;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace WelreNor.UI.Controls.Sms
{
    /// <summary>
    /// Builds on Form_Base, whose minimize, maximize, close and color-setting buttons are
    /// repositioned and brought to front in InitializeComponent.
    /// </summary>
    public class FormSmsMgr : Form_Base
    {
        /// <summary>
        /// Set only by _bnUse_Click to the selected row's text; it stays null after Cancel or a
        /// plain close.
        /// </summary>
        public string _smsToUse;

        /// <summary>
        /// Owns the image buttons, which are constructed with it, so Dispose releases them with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataGridView _view;
        private Ctl_ImageTextButton _bnSave;
        private Ctl_ImageTextButton _bnUse;
        private Ctl_ImageTextButton _bnCancel;
        private Ctl_ImageTextButton _bnDownloadNewSms;
        private Ctl_ImageTextButton _bnNew;
        private Ctl_ImageTextButton _bnShare;
        private Ctl_ImageTextButton _bnRemove;
        private System.Windows.Forms.TextBox _tbSms;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Never holds a value; the row numbers shown in it are painted by _view_RowPostPaint.
        /// </summary>
        private DataGridViewTextBoxColumn Index;
        /// <summary>
        /// Column 1, the only column read and written by SmsMsgs and the handlers.
        /// </summary>
        private DataGridViewTextBoxColumn SmsList;
        private Label _lblCharCount;

        /// <summary>
        /// Reads column 1 of every row, skipping null cells, and builds a fresh list on each get,
        /// so callers get a snapshot and edits to it do not reach the grid. Setting replaces all
        /// rows; null leaves the grid empty.
        /// </summary>
        List<string> SmsMsgs
        {
            // Snapshot of column 1 with null cells skipped, rebuilt on each read.
            get
            {
                List<string> smsmsgs = new List<string>();
                // Iterates grid rows in display order, so the saved list keeps the on-screen
                // order.
                foreach (DataGridViewRow row in _view.Rows)
                {
                    if (row.Cells[1].Value != null)
                    {
                        smsmsgs.Add(row.Cells[1].Value.ToString());
                    }
                }
                return smsmsgs;
            }
            set
            {
                // Clears the grid first, so assigning always replaces the rows rather than
                // appending.
                _view.Rows.Clear();
                if (value != null)
                {
                    for (int i = 0; i < value.Count; i++)
                    {
                        // The first cell is null because the Index column stays empty and only
                        // displays painted numbers.
                        _view.Rows.Add(null, value[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Allow-list binder for the saved template file: only the three types a List&lt;string&gt;
        /// graph needs can be bound.
        /// </summary>
        private sealed class SmsMsgsBinder : SerializationBinder
        {
            /// <summary>
            /// Matches on the full type name only; assemblyName is not checked.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(List<string>).FullName)
                    return typeof(List<string>);
                if (typeName == typeof(string).FullName)
                    return typeof(string);
                if (typeName == typeof(string[]).FullName)
                    return typeof(string[]);
                throw new SerializationException("Unexpected type: " + typeName);
            }
        }

        /// <summary>
        /// The file holds a BinaryFormatter stream despite its extension; the constructor, the save
        /// button and form closing all read or write this one path.
        /// </summary>
        string _smsMsgFilePath = AccountMgr.MeFolder + "\\SmsMsgs.dll";
        public FormSmsMgr()
        {
            InitializeComponent();
            // Background comes from the Res image store, which is set after InitializeComponent
            // builds the controls.
            this.BackgroundImage = Res.GetImage("DBG.png");


            // With no saved file, the grid starts empty and nothing is reported.
            if (File.Exists(_smsMsgFilePath))
            {
                BinaryFormatter binFormat = new BinaryFormatter();
                binFormat.Binder = new SmsMsgsBinder();
                List<string> msgs;
                using (Stream fStream = new FileStream(_smsMsgFilePath, FileMode.Open))
                {
                    // The binder restricts deserialization to List<string>, string and string[];
                    // any other type name in the file throws SerializationException out of the
                    // constructor. A non-list payload yields null, which SmsMsgs turns into an
                    // empty grid.
                    msgs = binFormat.Deserialize(fStream) as List<string>;
                }
                SmsMsgs = msgs;
            }

        }

        /// <summary>
        /// Skips a template already in the grid, so repeated downloads do not add duplicates. Each
        /// call rebuilds SmsMsgs, making a large download quadratic in row count.
        /// </summary>
        void AppendSmsMsg(string smsMsg)
        {
            // List<string>.Contains compares exact strings, so "Hi" and "Hi " count as different
            // templates.
            if (!SmsMsgs.Contains(smsMsg))
            {
                int rowIndex = _view.Rows.Add(null, smsMsg);
            }
        }
        private void _bnDownloadNewSms_Click(object sender, EventArgs e)
        {
            // Fixed temp path in the app data folder, so each download overwrites the last one.
            string tempFileName = PathHelper.AppDataFolder() + "\\SmsMsgs.txt";
            // Uses a fixed base when Ctl_Sms.ASaleUrlHeader is null; OnDownloadSmsComplete is
            // passed to the download dialog as its completion callback.
            Form_DownloadFile.Show((Ctl_Sms.ASaleUrlHeader ?? "http://downloads.example/aSale") + "/SmsMsgs.txt",
                tempFileName,
                OnDownloadSmsComplete);

        }
        void OnDownloadSmsComplete(string localFileName)
        {
            // A missing local file, such as after a failed download, is ignored.
            if (File.Exists(localFileName))
            {
                // Every line, including blank ones, goes through AppendSmsMsg; the temp file is
                // removed after import so the next download starts fresh.
                foreach (var msg in File.ReadAllLines(localFileName, Encoding.Default))
                {
                    // Lines are read with Encoding.Default, the system code page, so the text file
                    // must match it or the characters come out garbled.
                    AppendSmsMsg(msg);
                }
                File.Delete(localFileName);
            }
        }
        private void _bnNew_Click(object sender, EventArgs e)
        {
            // Rejects an empty box with a message before the duplicate check runs.
            if (_tbSms.Text.Length == 0)
            {
                MessageBox.Show(this, "不能添加空的短信！");
                return;
            }
            // The button is already disabled for duplicates by RefreshButtonEnabled; this check
            // also covers calls made while it was enabled.
            if (SmsMsgs.Contains(_tbSms.Text))
            {
                MessageBox.Show(this, "短信已存在！");
                return;
            }

            // Selection is moved to the new row alone, which raises SelectionChanged and refills
            // the text box with the new text before it is cleared.
            int rowIndex = _view.Rows.Add(null, _tbSms.Text);
            foreach (DataGridViewRow item in _view.SelectedRows)
            {
                item.Selected = false;
            }
            _view.Rows[rowIndex].Selected = true;
            // Clearing raises TextChanged, which resets the character count and re-evaluates the
            // buttons while the new row stays selected.
            _tbSms.Clear();

        }

        private void _bnSave_Click(object sender, EventArgs e)
        {
            // Writing the cell changes the grid but not the file until the lines below run.
            if (_view.SelectedRows.Count == 1 && _tbSms.Text.Length > 0)
            {
                // Edits the selected row in place only when exactly one row is selected and the
                // text is non-empty; the file is written either way.
                _view.SelectedRows[0].Cells[1].Value = _tbSms.Text;
                MessageBox.Show("修改成功!", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // The file is deleted first because FileMode.CreateNew throws if it already exists.
            // File.Delete does nothing when the file is absent, so a first save works.
            File.Delete(_smsMsgFilePath);
            BinaryFormatter binFormat = new BinaryFormatter();
            using (Stream fStream = new FileStream(_smsMsgFilePath, FileMode.CreateNew))
            {
                // Serializes the fresh list from SmsMsgs, so rows removed or edited since loading
                // are written as they now stand.
                binFormat.Serialize(fStream, SmsMsgs);
            }
        }

        private void _bnShare_Click(object sender, EventArgs e)
        {

        }

        private void _bnUse_Click(object sender, EventArgs e)
        {
            // With zero or several rows selected the click does nothing and the dialog stays open.
            if (_view.SelectedRows.Count == 1)
            {
                // Requires exactly one selected row; the caller reads _smsToUse after
                // DialogResult.OK.
                _smsToUse = _view.SelectedRows[0].Cells[1].Value.ToString();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }

        }

        /// <summary>
        /// Closing still raises FormClosing, so the list is saved on Cancel too.
        /// </summary>
        private void _bnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void _bnRemove_Click(object sender, EventArgs e)
        {
            // Removing from Rows also drops the row from SelectedRows, which the loop is
            // enumerating.
            foreach (DataGridViewRow item in _view.SelectedRows)
            {
                _view.Rows.Remove(item);
            }
        }

        /// <summary>
        /// Keeps the edit box in step with a single selected row; selecting none or several clears
        /// it.
        /// </summary>
        private void _view_SelectionChanged(object sender, EventArgs e)
        {
            if (_view.SelectedRows.Count == 1)
            {
                // A row with an empty cell leaves the box unchanged.
                if (_view.SelectedRows[0].Cells[1].Value != null)
                {
                    // Setting Text raises TextChanged, which also calls RefreshButtonEnabled
                    // before the call below.
                    _tbSms.Text = _view.SelectedRows[0].Cells[1].Value.ToString();
                }
            }
            else
            {
                _tbSms.Clear();
            }
            RefreshButtonEnabled();
        }

        /// <summary>
        /// Double-clicking a row acts like the confirm button, including its one-selected-row
        /// check.
        /// </summary>
        private void _view_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ignores which cell was clicked; the confirm button reads the current selection.
            _bnUse.PerformClick();
        }

        /// <summary>
        /// Raised for the confirm, cancel and system close paths alike.
        /// </summary>
        private void FormSmsMgr_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same delete-then-CreateNew sequence as the save button, so the list is written out
            // however the dialog closes.
            File.Delete(_smsMsgFilePath);
            BinaryFormatter binFormat = new BinaryFormatter();
            using (Stream fStream = new FileStream(_smsMsgFilePath, FileMode.CreateNew))
            {
                binFormat.Serialize(fStream, SmsMsgs);
            }
        }
        /// <summary>
        /// Holds the text from the previous change; starting empty means pasting 350 characters
        /// into a blank box goes 0 to 350 and warns once.
        /// </summary>
        string _tbSmsTextOld = "";
        private void _tbSms_TextChanged(object sender, EventArgs e)
        {
            // For 12 characters the label reads "( 12 / 300 )".
            _lblCharCount.Text = string.Format("( {0} / 300 )", _tbSms.Text.Length);
            // Warns only when the length crosses from 300 or less to over 300, e.g. 300 to 301,
            // not on every further keystroke; going 310 to 305 stays silent until it drops to 300
            // or below and rises again.
            if (_tbSmsTextOld.Length <= 300 && _tbSms.Text.Length > 300)
            {
                // Only a warning; the text over 300 is kept and can still be added or saved.
                MessageBox.Show(this, "短信内容超过了300字，请精简一下", "提示");
            }
            _tbSmsTextOld = _tbSms.Text;
            RefreshButtonEnabled();
        }

        /// <summary>
        /// Called after every selection and text change, so button states track both.
        /// </summary>
        private void RefreshButtonEnabled()
        {
            // Confirm needs exactly one selected row, matching the check in _bnUse_Click.
            _bnUse.Enabled = (_view.SelectedRows.Count == 1);

            List<string> msgs = SmsMsgs;
            // Add and Save are disabled while the text box text matches an existing template,
            // keeping the list free of duplicates.
            _bnNew.Enabled = !msgs.Contains(_tbSms.Text);
            // Selecting row "A" fills the box with "A", which is already a template, so Save stays
            // disabled until the text is edited to something new.
            _bnSave.Enabled = !msgs.Contains(_tbSms.Text) && _view.SelectedRows.Count == 1;
        }

        /// <summary>
        /// Runs after each row is painted and draws over the empty Index column.
        /// </summary>
        private void _view_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The brush takes the row header fore color even though row headers are hidden.
            using (SolidBrush b = new SolidBrush(_view.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Draws a 1-based number at the row's left edge, e.g. row index 0 shows "1"; the
                // Index column holds no values of its own.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentCulture), _view.DefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            }
        }

        /// <summary>
        /// Disposing components releases the image buttons created against it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSmsMgr));
            this._view = new System.Windows.Forms.DataGridView();
            this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SmsList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bnSave = new Ctl_ImageTextButton(this.components);
            this._bnUse = new Ctl_ImageTextButton(this.components);
            this._bnCancel = new Ctl_ImageTextButton(this.components);
            this._bnDownloadNewSms = new Ctl_ImageTextButton(this.components);
            this._bnNew = new Ctl_ImageTextButton(this.components);
            this._bnShare = new Ctl_ImageTextButton(this.components);
            this._bnRemove = new Ctl_ImageTextButton(this.components);
            this._tbSms = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._lblCharCount = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this._view)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.Location = new System.Drawing.Point(702, 1);
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.Location = new System.Drawing.Point(722, 1);
            // 
            // _sysbnClose
            // 
            this._sysbnClose.Location = new System.Drawing.Point(742, 1);
            // 
            // _view
            // 
            this._view.AllowUserToAddRows = false;
            this._view.AllowUserToDeleteRows = false;
            this._view.AllowUserToResizeColumns = false;
            this._view.AllowUserToResizeRows = false;
            this._view.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._view.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._view.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Index,
            this.SmsList});
            this._view.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._view.Location = new System.Drawing.Point(16, 57);
            this._view.Name = "_view";
            this._view.RowHeadersVisible = false;
            this._view.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._view.Size = new System.Drawing.Size(694, 189);
            this._view.TabIndex = 3;
            this._view.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this._view_CellMouseDoubleClick);
            this._view.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this._view_RowPostPaint);
            this._view.SelectionChanged += new System.EventHandler(this._view_SelectionChanged);
            // 
            // Index
            // 
            this.Index.HeaderText = "编号";
            this.Index.Name = "Index";
            this.Index.Width = 60;
            // 
            // SmsList
            // 
            this.SmsList.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SmsList.HeaderText = "短信内容";
            this.SmsList.Name = "SmsList";
            // 
            // _bnSave
            // 
            this._bnSave.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnSave.AnimateStateChanging = false;
            this._bnSave.AutoChangeCheckStateOnClick = false;
            this._bnSave.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnSave.BackColorHover = System.Drawing.Color.Coral;
            this._bnSave.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnSave.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnSave.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnSave.Column1Width = 3;
            this._bnSave.Column3Width = 3;
            this._bnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnSave.ImgDisabled = null;
            this._bnSave.ImgFocus = null;
            this._bnSave.ImgHover = null;
            this._bnSave.ImgNormal = null;
            this._bnSave.ImgPush = null;
            this._bnSave.IsChecked = false;
            this._bnSave.Line1Height = 3;
            this._bnSave.Line3Height = 3;
            this._bnSave.Location = new System.Drawing.Point(111, 84);
            this._bnSave.Name = "_bnSave";
            this._bnSave.Size = new System.Drawing.Size(81, 29);
            this._bnSave.TabIndex = 2;
            this._bnSave.Text = "修改";
            this._bnSave.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnSave.TextMargin = 0;
            this._bnSave.TooltipCaption = null;
            this._bnSave.Click += new System.EventHandler(this._bnSave_Click);
            // 
            // _bnUse
            // 
            this._bnUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._bnUse.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnUse.AnimateStateChanging = false;
            this._bnUse.AutoChangeCheckStateOnClick = false;
            this._bnUse.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnUse.BackColorHover = System.Drawing.Color.Coral;
            this._bnUse.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnUse.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnUse.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnUse.Column1Width = 3;
            this._bnUse.Column3Width = 3;
            this._bnUse.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnUse.ImgDisabled = null;
            this._bnUse.ImgFocus = null;
            this._bnUse.ImgHover = null;
            this._bnUse.ImgNormal = null;
            this._bnUse.ImgPush = null;
            this._bnUse.IsChecked = false;
            this._bnUse.Line1Height = 3;
            this._bnUse.Line3Height = 3;
            this._bnUse.Location = new System.Drawing.Point(542, 84);
            this._bnUse.Name = "_bnUse";
            this._bnUse.Size = new System.Drawing.Size(81, 29);
            this._bnUse.TabIndex = 3;
            this._bnUse.Text = "确定";
            this._bnUse.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnUse.TextMargin = 0;
            this._bnUse.TooltipCaption = null;
            this._bnUse.Click += new System.EventHandler(this._bnUse_Click);
            // 
            // _bnCancel
            // 
            this._bnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._bnCancel.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnCancel.AnimateStateChanging = false;
            this._bnCancel.AutoChangeCheckStateOnClick = false;
            this._bnCancel.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnCancel.BackColorHover = System.Drawing.Color.Coral;
            this._bnCancel.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnCancel.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnCancel.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnCancel.Column1Width = 3;
            this._bnCancel.Column3Width = 3;
            this._bnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnCancel.ImgDisabled = null;
            this._bnCancel.ImgFocus = null;
            this._bnCancel.ImgHover = null;
            this._bnCancel.ImgNormal = null;
            this._bnCancel.ImgPush = null;
            this._bnCancel.IsChecked = false;
            this._bnCancel.Line1Height = 3;
            this._bnCancel.Line3Height = 3;
            this._bnCancel.Location = new System.Drawing.Point(629, 84);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(81, 29);
            this._bnCancel.TabIndex = 4;
            this._bnCancel.Text = "取消";
            this._bnCancel.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnCancel.TextMargin = 0;
            this._bnCancel.TooltipCaption = null;
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // _bnDownloadNewSms
            // 
            this._bnDownloadNewSms.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnDownloadNewSms.AnimateStateChanging = false;
            this._bnDownloadNewSms.AutoChangeCheckStateOnClick = false;
            this._bnDownloadNewSms.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnDownloadNewSms.BackColorHover = System.Drawing.Color.Coral;
            this._bnDownloadNewSms.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnDownloadNewSms.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnDownloadNewSms.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnDownloadNewSms.Column1Width = 3;
            this._bnDownloadNewSms.Column3Width = 3;
            this._bnDownloadNewSms.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnDownloadNewSms.ImgDisabled = null;
            this._bnDownloadNewSms.ImgFocus = null;
            this._bnDownloadNewSms.ImgHover = null;
            this._bnDownloadNewSms.ImgNormal = null;
            this._bnDownloadNewSms.ImgPush = null;
            this._bnDownloadNewSms.IsChecked = false;
            this._bnDownloadNewSms.Line1Height = 3;
            this._bnDownloadNewSms.Line3Height = 3;
            this._bnDownloadNewSms.Location = new System.Drawing.Point(16, 29);
            this._bnDownloadNewSms.Name = "_bnDownloadNewSms";
            this._bnDownloadNewSms.Size = new System.Drawing.Size(103, 25);
            this._bnDownloadNewSms.TabIndex = 0;
            this._bnDownloadNewSms.Text = "下载最新短信";
            this._bnDownloadNewSms.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnDownloadNewSms.TextMargin = 0;
            this._bnDownloadNewSms.TooltipCaption = null;
            this._bnDownloadNewSms.Click += new System.EventHandler(this._bnDownloadNewSms_Click);
            // 
            // _bnNew
            // 
            this._bnNew.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnNew.AnimateStateChanging = false;
            this._bnNew.AutoChangeCheckStateOnClick = false;
            this._bnNew.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnNew.BackColorHover = System.Drawing.Color.Coral;
            this._bnNew.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnNew.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnNew.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnNew.Column1Width = 3;
            this._bnNew.Column3Width = 3;
            this._bnNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnNew.ImgDisabled = null;
            this._bnNew.ImgFocus = null;
            this._bnNew.ImgHover = null;
            this._bnNew.ImgNormal = null;
            this._bnNew.ImgPush = null;
            this._bnNew.IsChecked = false;
            this._bnNew.Line1Height = 3;
            this._bnNew.Line3Height = 3;
            this._bnNew.Location = new System.Drawing.Point(24, 84);
            this._bnNew.Name = "_bnNew";
            this._bnNew.Size = new System.Drawing.Size(81, 29);
            this._bnNew.TabIndex = 1;
            this._bnNew.Text = "添加";
            this._bnNew.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnNew.TextMargin = 0;
            this._bnNew.TooltipCaption = null;
            this._bnNew.Click += new System.EventHandler(this._bnNew_Click);
            // 
            // _bnShare
            // 
            this._bnShare.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnShare.AnimateStateChanging = false;
            this._bnShare.AutoChangeCheckStateOnClick = false;
            this._bnShare.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnShare.BackColorHover = System.Drawing.Color.Coral;
            this._bnShare.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnShare.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnShare.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnShare.Column1Width = 3;
            this._bnShare.Column3Width = 3;
            this._bnShare.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnShare.ImgDisabled = null;
            this._bnShare.ImgFocus = null;
            this._bnShare.ImgHover = null;
            this._bnShare.ImgNormal = null;
            this._bnShare.ImgPush = null;
            this._bnShare.IsChecked = false;
            this._bnShare.Line1Height = 3;
            this._bnShare.Line3Height = 3;
            this._bnShare.Location = new System.Drawing.Point(607, 29);
            this._bnShare.Name = "_bnShare";
            this._bnShare.Size = new System.Drawing.Size(103, 25);
            this._bnShare.TabIndex = 2;
            this._bnShare.Text = "分享选中的短信";
            this._bnShare.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnShare.TextMargin = 0;
            this._bnShare.TooltipCaption = null;
            this._bnShare.Visible = false;
            this._bnShare.Click += new System.EventHandler(this._bnShare_Click);
            // 
            // _bnRemove
            // 
            this._bnRemove.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnRemove.AnimateStateChanging = false;
            this._bnRemove.AutoChangeCheckStateOnClick = false;
            this._bnRemove.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnRemove.BackColorHover = System.Drawing.Color.Coral;
            this._bnRemove.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnRemove.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnRemove.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnRemove.Column1Width = 3;
            this._bnRemove.Column3Width = 3;
            this._bnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnRemove.ImgDisabled = null;
            this._bnRemove.ImgFocus = null;
            this._bnRemove.ImgHover = null;
            this._bnRemove.ImgNormal = null;
            this._bnRemove.ImgPush = null;
            this._bnRemove.IsChecked = false;
            this._bnRemove.Line1Height = 3;
            this._bnRemove.Line3Height = 3;
            this._bnRemove.Location = new System.Drawing.Point(125, 29);
            this._bnRemove.Name = "_bnRemove";
            this._bnRemove.Size = new System.Drawing.Size(103, 25);
            this._bnRemove.TabIndex = 1;
            this._bnRemove.Text = "删除选中的短信";
            this._bnRemove.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnRemove.TextMargin = 0;
            this._bnRemove.TooltipCaption = null;
            this._bnRemove.Click += new System.EventHandler(this._bnRemove_Click);
            // 
            // _tbSms
            // 
            this._tbSms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbSms.Location = new System.Drawing.Point(13, 30);
            this._tbSms.Multiline = true;
            this._tbSms.Name = "_tbSms";
            this._tbSms.Size = new System.Drawing.Size(697, 49);
            this._tbSms.TabIndex = 0;
            this._tbSms.TextChanged += new System.EventHandler(this._tbSms_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this._lblCharCount);
            this.groupBox1.Controls.Add(this._tbSms);
            this.groupBox1.Controls.Add(this._bnSave);
            this.groupBox1.Controls.Add(this._bnNew);
            this.groupBox1.Controls.Add(this._bnUse);
            this.groupBox1.Controls.Add(this._bnCancel);
            this.groupBox1.Location = new System.Drawing.Point(16, 315);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(726, 126);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "短信内容";
            // 
            // _lblCharCount
            // 
            this._lblCharCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblCharCount.AutoSize = true;
            this._lblCharCount.Location = new System.Drawing.Point(662, 15);
            this._lblCharCount.Name = "_lblCharCount";
            this._lblCharCount.Size = new System.Drawing.Size(59, 12);
            this._lblCharCount.TabIndex = 7;
            this._lblCharCount.Text = "( 0/300 )";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this._view);
            this.groupBox2.Controls.Add(this._bnDownloadNewSms);
            this.groupBox2.Controls.Add(this._bnRemove);
            this.groupBox2.Controls.Add(this._bnShare);
            this.groupBox2.Location = new System.Drawing.Point(16, 37);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(726, 252);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "短信列表";
            // 
            // FormSmsMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(766, 463);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSmsMgr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "短信模版";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSmsMgr_FormClosing);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            this.Controls.SetChildIndex(this._sysbnColorSetting, 0);
            ((System.ComponentModel.ISupportInitialize)(this._view)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
