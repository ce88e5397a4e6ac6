/*
 * Runs a bulk text-message dialog. Receivers are added to a grid by the constructors, typed entry
 * and an import dialog, and can be deduplicated, removed or cleared; the message comes from typing
 * or a template dialog. Start checks the text against a lazily loaded sensitive-word list and
 * length limits, then a 7-second timer takes one waiting row per tick and rewrites its status
 * cell. The status column holds the shared state: a row is pending while it shows the waiting
 * text. The progress bar value is reported as the sent count, and every action that changes the
 * rows calls RefreshProgressView afterwards to keep the label and bar range in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using WelreNor.Misc;
using WelreNor.ResMgr;

namespace WelreNor.UI.Controls.Sms
{
    internal class FormSms : Form_Base
    {
        private string _invalidWordFileLocalPath = Application.StartupPath + @"\InvalidWord20111009.dll";
        private string _invalidWordFileUrl = (Ctl_Sms.ASaleUrlHeader ?? "http://updates.example/aSale") + "/InvalidWord20111009.dll";
        /// <summary>
        /// A single WebClient used only for the synchronous word-list download in MyInitControls.
        /// </summary>
        private WebClient _wc = new WebClient();
        /// <summary>
        /// Stays null until a Start click finds the local word file, so it is read from disk at
        /// most once per form.
        /// </summary>
        private List<string> _invalidWords;
        /// <summary>
        /// Holds the previous message text so _tbSms_TextChanged can tell when the length first
        /// goes past 300.
        /// </summary>
        private string _tbSmsTextOld = "";

        private IContainer components;
        private Label _lblText;
        private TextBox _tbSms;
        private Button _bnStartSend;
        private ProgressBar _progressBar;
        private System.Windows.Forms.Timer _timerSend;
        private Button _bnStopSend;
        private TextBox _tbNameAppend;
        private TextBox _tbMobileAppend;
        private Button _bnAppend;
        private Label label2;
        private Label 手机号;
        private Button _bnClose;
        private Label _lblCharCount;
        private Label label3;
        private DataGridView _lvReceiver;
        private DataGridViewTextBoxColumn ReceiverName;
        private DataGridViewTextBoxColumn ReceiverMobile;
        private DataGridViewTextBoxColumn SendingStatus;
        private GroupBox groupBox1;
        private Label _lblReceiverCount;
        private GroupBox groupBox2;
        private Button _bnSmsTemplate;
        private Button _bnClear;
        private Button _bnRemove;
        private Button _bnFilterSame;
        private Button _bnImport;

        public FormSms(List<string> contactsId)
        {
            InitializeComponent();
            BackgroundImage = Res.GetImage("DBG.png");
            MyInitControls();
        }
        public FormSms(string contactId)
        {
            InitializeComponent();
            MyInitControls();
        }
        /// <summary>
        /// The row is added before MyInitControls so the count label and the progress maximum
        /// include it; an invalid number leaves the grid empty.
        /// </summary>
        public FormSms(string contactName, string mobile)
        {
            InitializeComponent();
            if (StringCheck.IsMobile(mobile))
                _lvReceiver.Rows.Add(new string[] { contactName, mobile, "等待发送" });
            MyInitControls();
        }

        /// <summary>
        /// Must run after the rows are set up, because it sizes the progress bar from the row count
        /// (0 when empty). The word file is fetched only if it is absent; a WebException is
        /// swallowed so the form still opens offline, and then no words are checked.
        /// </summary>
        private void MyInitControls()
        {
            _lblReceiverCount.Text = string.Format("共{0}人", _lvReceiver.Rows.Count.ToString());
            _progressBar.Minimum = 0;
            _progressBar.Maximum = _lvReceiver.Rows.Count;
            _progressBar.Value = 0;
            if (File.Exists(_invalidWordFileLocalPath) == false)
            {
                try
                {
                    _wc.DownloadFile(_invalidWordFileUrl, _invalidWordFileLocalPath);
                }
                catch (WebException)
                {
                }
            }
        }

        private void RefreshProgressView()
        {
            // The sent count shown is the progress bar value, not a count of status cells.
            _lblReceiverCount.Text = string.Format("共{0}人，已成功发送{1}人", _lvReceiver.Rows.Count.ToString(), _progressBar.Value);
            _progressBar.Minimum = 0;
            _progressBar.Maximum = _lvReceiver.Rows.Count;
            // A zero range is replaced with 100 so the empty bar shows as empty rather than full.
            if (_progressBar.Maximum == 0) _progressBar.Maximum = 100;
        }

        /// <summary>
        /// Checks run in order: sensitive words, empty receiver list, over 300 characters, empty
        /// text, then a confirmation under 10 characters. A missing word file skips the first check
        /// and is looked for again on the next click.
        /// </summary>
        private void _bnStartSend_Click(object sender, EventArgs e)
        {
            if (_invalidWords == null && File.Exists(_invalidWordFileLocalPath))
                _invalidWords = new List<string>(File.ReadAllLines(_invalidWordFileLocalPath));
            foreach (string invalid in _invalidWords ?? new List<string>())
            {
                if (_tbSms.Text.Contains(invalid))
                {
                    MessageBox.Show(this, "短信内容不能包含敏感词汇“" + invalid + "”，请修改！", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Highlights the first occurrence of the matched word so the user can see what
                    // to change.
                    _tbSms.Select(_tbSms.Text.IndexOf(invalid), invalid.Length);
                    return;
                }
            }
            if (_lvReceiver.Rows.Count == 0)
            {
                MessageBox.Show(this, "客户列表为空，请先添加客户！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int maxLength = 300;
            if (_tbSms.Text.Length > maxLength)
            {
                MessageBox.Show(this, "消息太长，不能超过" + maxLength.ToString() + "字，请精简之后再发送！", "提示");
                return;
            }
            if (_tbSms.Text.Length == 0)
            {
                MessageBox.Show(this, "请先填写短信内容，再点击发送！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (_tbSms.Text.Length < 10)
                if (MessageBox.Show(this, "短信内容很短！您确定要发送吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            _bnStartSend.Enabled = false;
            _bnStopSend.Enabled = true;
            _timerSend.Start();
            // Calls the handler once directly so the first row is handled immediately instead of
            // after the 7000 ms interval.
            _timerSend_Tick(_timerSend, null);
        }

        private void _bnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void _timerSend_Tick(object sender, EventArgs e)
        {
            //获取一批准备发送的人
            List<DataGridViewRow> rowsToSend = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in _lvReceiver.Rows)
            {
                if (row.Cells[2].Value.ToString() == "等待发送")
                {
                    rowsToSend.Add(row);
                    // Batch size is one: the loop stops at the first waiting row, so rows are
                    // handled from the top of the grid down.
                    if (rowsToSend.Count >= 1) break;
                }
            }
            if (rowsToSend.Count == 0) //所有的都发送完了
            {
                // When no waiting rows remain, clicking Stop halts the timer and turns Start back
                // on.
                _bnStopSend.PerformClick();
                return;
            }
            StringBuilder mobiles = new StringBuilder();  //合并这批人的电话
            foreach (DataGridViewRow row in rowsToSend)
            { mobiles.Append(row.Cells[1].Value.ToString() + ","); }
            // Drops the trailing comma; the early return above guarantees at least one number, so
            // Length is at least 1 here.
            mobiles.Remove(mobiles.Length - 1, 1);
            foreach (DataGridViewRow row in rowsToSend)
            {
                row.Cells[2].Value = "发送成功";
                row.DefaultCellStyle.ForeColor = Color.Green;
                // Capping at Maximum avoids the ArgumentOutOfRangeException that ProgressBar
                // throws when Value exceeds Maximum.
                if (_progressBar.Value != _progressBar.Maximum)
                    _progressBar.Value++;
            }
            foreach (DataGridViewRow row in rowsToSend)
            {
                row.Cells[2].Value = "发送失败";
                row.DefaultCellStyle.ForeColor = Color.Red;
            }
            RefreshProgressView();
        }

        private void _bnStopSend_Click(object sender, EventArgs e)
        {
            _timerSend.Stop();
            _bnStopSend.Enabled = false;
            _bnStartSend.Enabled = true;
        }

        private void _lvReceiver_SelectedIndexChanged(object sender, EventArgs e)
        {
            _bnRemove.Enabled = (_lvReceiver.SelectedRows.Count != 0);
        }

        private void _bnAppend_Click(object sender, EventArgs e)
        {
            _tbMobileAppend.Text = _tbMobileAppend.Text.Replace(" ", "");
            if (!StringCheck.IsMobile(_tbMobileAppend.Text))
            {
                MessageBox.Show(this, "手机号码不对，请重新输入！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _lvReceiver.Rows.Insert(0, new string[]{_tbNameAppend.Text,_tbMobileAppend.Text,"等待发送"});
            _tbNameAppend.Clear();
            _tbMobileAppend.Clear();
            RefreshProgressView();
        }

        /// <summary>
        /// Enter triggers Append, and marking it handled stops the key from reaching the box. Other
        /// keys pass only if they are digits or control characters such as backspace. Pasted text
        /// is not filtered here, so _bnAppend_Click strips spaces and validates again.
        /// </summary>
        private void _tbMobileAppend_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar=='\r')
            {
                _bnAppend.PerformClick();
                e.Handled = true;
                return;
            }
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
                return;
            else
                e.Handled = true;
        }

        private void _bnClose_Click(object sender, EventArgs e)
        {
            _bnStopSend.PerformClick();
            Close();
        }

        private void _tbSms_TextChanged(object sender, EventArgs e)
        {
            _lblCharCount.Text=string.Format("( {0} / 300 )",_tbSms.Text.Length);
            // Warns only on the change from at most 300 to over 300. For example, 300→301 shows
            // the box, but 301→302 does not, and dropping back to 300 allows the warning again.
            if (_tbSmsTextOld.Length <= 300 && _tbSms.Text.Length > 300)
                MessageBox.Show(this, "短信内容超过了300字，请精简一下", "提示");
            
            _tbSmsTextOld = _tbSms.Text;
        }

        private void _bnSmsTemplate_Click(object sender, EventArgs e)
        {
            FormSmsMgr form = new FormSmsMgr();
            if (form.ShowDialog() == DialogResult.OK)
            {
                _tbSms.Text = form._smsToUse;
            }
        }

        private void _bnImport_Click(object sender, EventArgs e)
        {
            FormSmsImportMobile form=new FormSmsImportMobile();
            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (KeyValuePair<string,string> pair in form._mobiles)
                {
                    // Import keys are mobile numbers and values are names; invalid numbers are
                    // dropped without notice.
                    if (StringCheck.IsMobile(pair.Key))
                        _lvReceiver.Rows.Add(new string[] { pair.Value, pair.Key, "等待发送" });
                }
                RefreshProgressView();
            }
        }

        /// <summary>
        /// Keeps the first row for each mobile number and removes later duplicates. After
        /// RemoveAt(j), j-- revisits the same index, which now holds the next row. For example,
        /// mobiles A,B,A,A: with i=0, index 2 is removed, j steps back, and the new index 2 (the
        /// last A) is removed too, leaving A,B.
        /// </summary>
        private void _bnFilterSame_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _lvReceiver.Rows.Count; i++)
            {
                for (int j = i + 1; j < _lvReceiver.Rows.Count; j++)
                {
                    if (_lvReceiver.Rows[j].Cells[1].Value.ToString() == _lvReceiver.Rows[i].Cells[1].Value.ToString())
                    {
                        _lvReceiver.Rows.RemoveAt(j);
                        j--;
                    }
                }
            }
            RefreshProgressView();
        }

        private void _bnRemove_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in _lvReceiver.SelectedRows)
            {
                _lvReceiver.Rows.Remove(row);
            }
            RefreshProgressView();
        }

        private void _bnClear_Click(object sender, EventArgs e)
        {
            _lvReceiver.Rows.Clear();
            RefreshProgressView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowUserToAddRows is false, so Rows.Count counts only real receivers and every row has
        /// a status cell value. The column order Name, Mobile, Status matches the Cells[0],
        /// Cells[1] and Cells[2] indexes used above. The timer interval sets one row per 7 seconds,
        /// and Stop starts disabled until sending begins.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSms));
            this._lblText = new Label();
            this._tbSms = new TextBox();
            this._bnStartSend = new Button();
            this._progressBar = new ProgressBar();
            this._timerSend = new System.Windows.Forms.Timer(this.components);
            this._bnStopSend = new Button();
            this._tbNameAppend = new TextBox();
            this._tbMobileAppend = new TextBox();
            this._bnAppend = new Button();
            this.label2 = new Label();
            this.手机号 = new Label();
            this._bnClose = new Button();
            this._lblCharCount = new Label();
            this.label3 = new Label();
            this._lvReceiver = new DataGridView();
            this.ReceiverName = new DataGridViewTextBoxColumn();
            this.ReceiverMobile = new DataGridViewTextBoxColumn();
            this.SendingStatus = new DataGridViewTextBoxColumn();
            this.groupBox1 = new GroupBox();
            this._bnClear = new Button();
            this._bnRemove = new Button();
            this._bnFilterSame = new Button();
            this._bnImport = new Button();
            this._lblReceiverCount = new Label();
            this.groupBox2 = new GroupBox();
            this._bnSmsTemplate = new Button();
            ((ISupportInitialize)this._lvReceiver).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.Location = new Point(726, 1);
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.Location = new Point(746, 1);
            // 
            // _sysbnClose
            // 
            this._sysbnClose.Location = new Point(766, 1);
            // 
            // _lblText
            // 
            this._lblText.AutoSize = true;
            this._lblText.ForeColor = Color.Gray;
            this._lblText.Location = new Point(17, 236);
            this._lblText.Name = "_lblText";
            this._lblText.Size = new Size(197, 12);
            this._lblText.TabIndex = 0;
            this._lblText.Text = "最长300字，每67 字消耗一条短信！";
            // 
            // _tbSms
            // 
            this._tbSms.Location = new Point(15, 53);
            this._tbSms.Multiline = true;
            this._tbSms.Name = "_tbSms";
            this._tbSms.Size = new Size(340, 178);
            this._tbSms.TabIndex = 1;
            this._tbSms.TextChanged += new EventHandler(this._tbSms_TextChanged);
            // 
            // _bnStartSend
            // 
            this._bnStartSend.Location = new Point(10, 23);
            this._bnStartSend.Name = "_bnStartSend";
            this._bnStartSend.Size = new Size(85, 26);
            this._bnStartSend.TabIndex = 1;
            this._bnStartSend.Text = "开始发送";
            this._bnStartSend.UseVisualStyleBackColor = true;
            this._bnStartSend.Click += new EventHandler(this._bnStartSend_Click);
            // 
            // _progressBar
            // 
            this._progressBar.Location = new Point(19, 354);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new Size(330, 18);
            this._progressBar.TabIndex = 8;
            // 
            // _timerSend
            // 
            this._timerSend.Interval = 7000;
            this._timerSend.Tick += new EventHandler(this._timerSend_Tick);
            // 
            // _bnStopSend
            // 
            this._bnStopSend.Enabled = false;
            this._bnStopSend.ForeColor = Color.Black;
            this._bnStopSend.Location = new Point(101, 23);
            this._bnStopSend.Name = "_bnStopSend";
            this._bnStopSend.Size = new Size(85, 26);
            this._bnStopSend.TabIndex = 23;
            this._bnStopSend.Text = "停止发送";
            this._bnStopSend.UseVisualStyleBackColor = true;
            this._bnStopSend.Click += new EventHandler(this._bnStopSend_Click);
            // 
            // _tbNameAppend
            // 
            this._tbNameAppend.Location = new Point(50, 49);
            this._tbNameAppend.Name = "_tbNameAppend";
            this._tbNameAppend.Size = new Size(79, 21);
            this._tbNameAppend.TabIndex = 4;
            // 
            // _tbMobileAppend
            // 
            this._tbMobileAppend.Location = new Point(169, 49);
            this._tbMobileAppend.Name = "_tbMobileAppend";
            this._tbMobileAppend.Size = new Size(101, 21);
            this._tbMobileAppend.TabIndex = 5;
            this._tbMobileAppend.KeyPress += new KeyPressEventHandler(this._tbMobileAppend_KeyPress);
            // 
            // _bnAppend
            // 
            this._bnAppend.Location = new Point(273, 48);
            this._bnAppend.Name = "_bnAppend";
            this._bnAppend.Size = new Size(77, 21);
            this._bnAppend.TabIndex = 6;
            this._bnAppend.Text = "回车输入";
            this._bnAppend.UseVisualStyleBackColor = true;
            this._bnAppend.Click += new EventHandler(this._bnAppend_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(21, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 12);
            this.label2.TabIndex = 31;
            this.label2.Text = "姓名";
            // 
            // 手机号
            // 
            this.手机号.AutoSize = true;
            this.手机号.Location = new Point(128, 53);
            this.手机号.Name = "手机号";
            this.手机号.Size = new Size(41, 12);
            this.手机号.TabIndex = 32;
            this.手机号.Text = "手机号";
            // 
            // _bnClose
            // 
            this._bnClose.ForeColor = Color.Black;
            this._bnClose.Location = new Point(196, 23);
            this._bnClose.Name = "_bnClose";
            this._bnClose.Size = new Size(85, 26);
            this._bnClose.TabIndex = 2;
            this._bnClose.Text = "关闭";
            this._bnClose.UseVisualStyleBackColor = true;
            this._bnClose.Click += new EventHandler(this._bnClose_Click);
            // 
            // _lblCharCount
            // 
            this._lblCharCount.AutoSize = true;
            this._lblCharCount.Location = new Point(287, 236);
            this._lblCharCount.Name = "_lblCharCount";
            this._lblCharCount.Size = new Size(71, 12);
            this._lblCharCount.TabIndex = 40;
            this._lblCharCount.Text = "( 0 / 300 )";
            // 
            // label3
            // 
            this.label3.Location = new Point(15, 253);
            this.label3.Name = "label3";
            this.label3.Size = new Size(343, 64);
            this.label3.TabIndex = 41;
            this.label3.Text = "禁止发送 : 非法的,骚扰性的,中伤他人的,辱骂性的,恐吓性的,伤害性的,庸俗性的,淫秽的信息;教唆他人构成犯罪行为的信息;危害国家安全的信息;及任何不符合国家法律,国际惯例,地方法律规定的信息,如发现有此类信息我公司有权对短信发送者进行诉讼同时保留其起诉权.";
            // 
            // _lvReceiver
            // 
            this._lvReceiver.AllowUserToAddRows = false;
            this._lvReceiver.AllowUserToDeleteRows = false;
            this._lvReceiver.AllowUserToResizeRows = false;
            this._lvReceiver.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._lvReceiver.Columns.AddRange(new DataGridViewColumn[] { this.ReceiverName, this.ReceiverMobile, this.SendingStatus });
            this._lvReceiver.Location = new Point(20, 79);
            this._lvReceiver.Name = "_lvReceiver";
            this._lvReceiver.RowHeadersVisible = false;
            this._lvReceiver.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._lvReceiver.Size = new Size(329, 251);
            this._lvReceiver.TabIndex = 7;
            // 
            // ReceiverName
            // 
            this.ReceiverName.HeaderText = "姓名";
            this.ReceiverName.Name = "ReceiverName";
            // 
            // ReceiverMobile
            // 
            this.ReceiverMobile.HeaderText = "手机";
            this.ReceiverMobile.Name = "ReceiverMobile";
            // 
            // SendingStatus
            // 
            this.SendingStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.SendingStatus.HeaderText = "状态";
            this.SendingStatus.Name = "SendingStatus";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.GhostWhite;
            this.groupBox1.Controls.Add(this._bnClear);
            this.groupBox1.Controls.Add(this._bnRemove);
            this.groupBox1.Controls.Add(this._bnFilterSame);
            this.groupBox1.Controls.Add(this._bnImport);
            this.groupBox1.Controls.Add(this._tbNameAppend);
            this.groupBox1.Controls.Add(this._tbMobileAppend);
            this.groupBox1.Controls.Add(this._lvReceiver);
            this.groupBox1.Controls.Add(this._bnAppend);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._progressBar);
            this.groupBox1.Controls.Add(this.手机号);
            this.groupBox1.Controls.Add(this._lblReceiverCount);
            this.groupBox1.Location = new Point(11, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(364, 380);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "客户手机号码";
            // 
            // _bnClear
            // 
            this._bnClear.Location = new Point(261, 21);
            this._bnClear.Name = "_bnClear";
            this._bnClear.Size = new Size(89, 21);
            this._bnClear.TabIndex = 3;
            this._bnClear.Text = "清空号码";
            this._bnClear.UseVisualStyleBackColor = true;
            this._bnClear.Click += new EventHandler(this._bnClear_Click);
            // 
            // _bnRemove
            // 
            this._bnRemove.Location = new Point(171, 21);
            this._bnRemove.Name = "_bnRemove";
            this._bnRemove.Size = new Size(89, 21);
            this._bnRemove.TabIndex = 2;
            this._bnRemove.Text = "删除选中号码";
            this._bnRemove.UseVisualStyleBackColor = true;
            this._bnRemove.Click += new EventHandler(this._bnRemove_Click);
            // 
            // _bnFilterSame
            // 
            this._bnFilterSame.Location = new Point(95, 21);
            this._bnFilterSame.Name = "_bnFilterSame";
            this._bnFilterSame.Size = new Size(75, 21);
            this._bnFilterSame.TabIndex = 1;
            this._bnFilterSame.Text = "过滤重号";
            this._bnFilterSame.UseVisualStyleBackColor = true;
            this._bnFilterSame.Click += new EventHandler(this._bnFilterSame_Click);
            // 
            // _bnImport
            // 
            this._bnImport.Location = new Point(19, 21);
            this._bnImport.Name = "_bnImport";
            this._bnImport.Size = new Size(75, 21);
            this._bnImport.TabIndex = 0;
            this._bnImport.Text = "导入号码";
            this._bnImport.UseVisualStyleBackColor = true;
            this._bnImport.Click += new EventHandler(this._bnImport_Click);
            // 
            // _lblReceiverCount
            // 
            this._lblReceiverCount.AutoSize = true;
            this._lblReceiverCount.Location = new Point(17, 337);
            this._lblReceiverCount.Name = "_lblReceiverCount";
            this._lblReceiverCount.Size = new Size(53, 12);
            this._lblReceiverCount.TabIndex = 5;
            this._lblReceiverCount.Text = "客户总数";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.GhostWhite;
            this.groupBox2.Controls.Add(this._bnSmsTemplate);
            this.groupBox2.Controls.Add(this._lblText);
            this.groupBox2.Controls.Add(this._lblCharCount);
            this.groupBox2.Controls.Add(this._tbSms);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new Point(400, 55);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(373, 380);
            this.groupBox2.TabIndex = 47;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "短信内容";
            // 
            // _bnSmsTemplate
            // 
            this._bnSmsTemplate.Location = new Point(15, 26);
            this._bnSmsTemplate.Name = "_bnSmsTemplate";
            this._bnSmsTemplate.Size = new Size(75, 21);
            this._bnSmsTemplate.TabIndex = 0;
            this._bnSmsTemplate.Text = "短信模版";
            this._bnSmsTemplate.UseVisualStyleBackColor = true;
            this._bnSmsTemplate.Click += new EventHandler(this._bnSmsTemplate_Click);
            // 
            // FormSms
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(790, 447);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._bnClose);
            this.Controls.Add(this._bnStopSend);
            this.Controls.Add(this._bnStartSend);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimumSize = new Size(226, 94);
            this.Name = "FormSms";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "发送短信";
            this.Controls.SetChildIndex(this._bnStartSend, 0);
            this.Controls.SetChildIndex(this._bnStopSend, 0);
            this.Controls.SetChildIndex(this._bnClose, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            this.Controls.SetChildIndex(this._sysbnColorSetting, 0);
            ((ISupportInitialize)this._lvReceiver).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
   }
}
