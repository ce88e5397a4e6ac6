namespace WelreNor.UI.Controls.EDM
{
    partial class FormEmail
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmail));
            this._bnStopSend = new System.Windows.Forms.Button();
            this._bnStartSend = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this._tbBody = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this._tbSubject = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._tbAttachment = new System.Windows.Forms.TextBox();
            this._lnkClearAttachment = new System.Windows.Forms.LinkLabel();
            this._lnkAddAttachment = new System.Windows.Forms.LinkLabel();
            this._tbClearBody = new System.Windows.Forms.LinkLabel();
            this._lnkClearSubject = new System.Windows.Forms.LinkLabel();
            this._timerSend = new System.Windows.Forms.Timer(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this._colName = new System.Windows.Forms.ColumnHeader();
            this._colEmail = new System.Windows.Forms.ColumnHeader();
            this._colState = new System.Windows.Forms.ColumnHeader();
            this._lvReceiver = new System.Windows.Forms.ListView();
            this._cbAppendNewlySearchedContact = new System.Windows.Forms.CheckBox();
            this._tbEmailAppend = new System.Windows.Forms.TextBox();
            this._bnAppend = new System.Windows.Forms.Button();
            this.手机号 = new System.Windows.Forms.Label();
            this._lnkClear = new System.Windows.Forms.LinkLabel();
            this._lnkRemove = new System.Windows.Forms.LinkLabel();
            this._lblReceiverCount = new System.Windows.Forms.Label();
            this._lnkImportAll = new System.Windows.Forms.LinkLabel();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._bnOpenTask = new System.Windows.Forms.Button();
            this._bnSaveTask = new System.Windows.Forms.Button();
            this._bnNewTask = new System.Windows.Forms.Button();
            this._cbHtml = new System.Windows.Forms.CheckBox();
            this._bnMyEmailAccounts = new System.Windows.Forms.Button();
            this._lblTimeLeftToSendNext = new System.Windows.Forms.Label();
            this._lblTimeLastToSendNext1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._panelTimeLastToSendNext = new System.Windows.Forms.Panel();
            this._bnClose = new System.Windows.Forms.Button();
            this._panelTimeLastToSendNext.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.Location = new System.Drawing.Point(785, 1);
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.Location = new System.Drawing.Point(805, 1);
            // 
            // _sysbnClose
            // 
            this._sysbnClose.Location = new System.Drawing.Point(825, 1);
            // 
            // _bnStopSend
            // 
            this._bnStopSend.Enabled = false;
            this._bnStopSend.ForeColor = System.Drawing.Color.Black;
            this._bnStopSend.Location = new System.Drawing.Point(475, 39);
            this._bnStopSend.Name = "_bnStopSend";
            this._bnStopSend.Size = new System.Drawing.Size(68, 26);
            this._bnStopSend.TabIndex = 12;
            this._bnStopSend.Text = "停止发送";
            this._bnStopSend.UseVisualStyleBackColor = true;
            this._bnStopSend.Click += new System.EventHandler(this._bnStopSend_Click);
            // 
            // _bnStartSend
            // 
            this._bnStartSend.Location = new System.Drawing.Point(401, 39);
            this._bnStartSend.Name = "_bnStartSend";
            this._bnStartSend.Size = new System.Drawing.Size(68, 26);
            this._bnStartSend.TabIndex = 11;
            this._bnStartSend.Text = "开始发送";
            this._bnStartSend.UseVisualStyleBackColor = true;
            this._bnStartSend.Click += new System.EventHandler(this._bnSend_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.label9.Location = new System.Drawing.Point(395, 137);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(179, 20);
            this.label9.TabIndex = 12;
            this.label9.Text = "邮件正文（必须填写）";
            // 
            // _tbBody
            // 
            this._tbBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbBody.Location = new System.Drawing.Point(402, 162);
            this._tbBody.Multiline = true;
            this._tbBody.Name = "_tbBody";
            this._tbBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbBody.Size = new System.Drawing.Size(441, 142);
            this._tbBody.TabIndex = 16;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.label10.Location = new System.Drawing.Point(396, 83);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(179, 20);
            this.label10.TabIndex = 0;
            this.label10.Text = "邮件标题（必须填写）";
            // 
            // _tbSubject
            // 
            this._tbSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbSubject.Location = new System.Drawing.Point(402, 108);
            this._tbSubject.Name = "_tbSubject";
            this._tbSubject.Size = new System.Drawing.Size(441, 21);
            this._tbSubject.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.label4.Location = new System.Drawing.Point(396, 313);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 20);
            this.label4.TabIndex = 14;
            this.label4.Text = "附件";
            // 
            // _tbAttachment
            // 
            this._tbAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbAttachment.Location = new System.Drawing.Point(402, 336);
            this._tbAttachment.Multiline = true;
            this._tbAttachment.Name = "_tbAttachment";
            this._tbAttachment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbAttachment.Size = new System.Drawing.Size(439, 61);
            this._tbAttachment.TabIndex = 19;
            // 
            // _lnkClearAttachment
            // 
            this._lnkClearAttachment.ActiveLinkColor = System.Drawing.Color.Maroon;
            this._lnkClearAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lnkClearAttachment.AutoSize = true;
            this._lnkClearAttachment.BackColor = System.Drawing.Color.Transparent;
            this._lnkClearAttachment.ForeColor = System.Drawing.Color.Maroon;
            this._lnkClearAttachment.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkClearAttachment.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this._lnkClearAttachment.Location = new System.Drawing.Point(457, 317);
            this._lnkClearAttachment.Name = "_lnkClearAttachment";
            this._lnkClearAttachment.Size = new System.Drawing.Size(29, 12);
            this._lnkClearAttachment.TabIndex = 20;
            this._lnkClearAttachment.TabStop = true;
            this._lnkClearAttachment.Text = "清空";
            this._lnkClearAttachment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkClearAttachment_LinkClicked);
            // 
            // _lnkAddAttachment
            // 
            this._lnkAddAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lnkAddAttachment.AutoSize = true;
            this._lnkAddAttachment.BackColor = System.Drawing.Color.Transparent;
            this._lnkAddAttachment.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkAddAttachment.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this._lnkAddAttachment.Location = new System.Drawing.Point(500, 317);
            this._lnkAddAttachment.Name = "_lnkAddAttachment";
            this._lnkAddAttachment.Size = new System.Drawing.Size(29, 12);
            this._lnkAddAttachment.TabIndex = 21;
            this._lnkAddAttachment.TabStop = true;
            this._lnkAddAttachment.Text = "添加";
            this._lnkAddAttachment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkAddAttachment_LinkClicked);
            // 
            // _tbClearBody
            // 
            this._tbClearBody.ActiveLinkColor = System.Drawing.Color.Maroon;
            this._tbClearBody.AutoSize = true;
            this._tbClearBody.BackColor = System.Drawing.Color.Transparent;
            this._tbClearBody.ForeColor = System.Drawing.Color.Maroon;
            this._tbClearBody.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._tbClearBody.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this._tbClearBody.Location = new System.Drawing.Point(578, 141);
            this._tbClearBody.Name = "_tbClearBody";
            this._tbClearBody.Size = new System.Drawing.Size(29, 12);
            this._tbClearBody.TabIndex = 17;
            this._tbClearBody.TabStop = true;
            this._tbClearBody.Text = "清空";
            this._tbClearBody.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._tbClearBody_LinkClicked);
            // 
            // _lnkClearSubject
            // 
            this._lnkClearSubject.ActiveLinkColor = System.Drawing.Color.Maroon;
            this._lnkClearSubject.AutoSize = true;
            this._lnkClearSubject.BackColor = System.Drawing.Color.Transparent;
            this._lnkClearSubject.ForeColor = System.Drawing.Color.Maroon;
            this._lnkClearSubject.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkClearSubject.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this._lnkClearSubject.Location = new System.Drawing.Point(580, 87);
            this._lnkClearSubject.Name = "_lnkClearSubject";
            this._lnkClearSubject.Size = new System.Drawing.Size(29, 12);
            this._lnkClearSubject.TabIndex = 15;
            this._lnkClearSubject.TabStop = true;
            this._lnkClearSubject.Text = "清空";
            this._lnkClearSubject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkClearSubject_LinkClicked);
            // 
            // _timerSend
            // 
            this._timerSend.Interval = 1000;
            this._timerSend.Tick += new System.EventHandler(this._timerSend_Tick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.label7.Location = new System.Drawing.Point(11, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 20);
            this.label7.TabIndex = 10;
            this.label7.Text = "收件人";
            // 
            // _colName
            // 
            this._colName.Text = "姓名";
            this._colName.Width = 100;
            // 
            // _colEmail
            // 
            this._colEmail.Text = "邮箱";
            this._colEmail.Width = 160;
            // 
            // _colState
            // 
            this._colState.Text = "状态";
            this._colState.Width = 80;
            // 
            // _lvReceiver
            // 
            this._lvReceiver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._lvReceiver.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colName,
            this._colEmail,
            this._colState});
            this._lvReceiver.FullRowSelect = true;
            this._lvReceiver.GridLines = true;
            this._lvReceiver.Location = new System.Drawing.Point(15, 145);
            this._lvReceiver.MultiSelect = false;
            this._lvReceiver.Name = "_lvReceiver";
            this._lvReceiver.Size = new System.Drawing.Size(342, 252);
            this._lvReceiver.TabIndex = 10;
            this._lvReceiver.UseCompatibleStateImageBehavior = false;
            this._lvReceiver.View = System.Windows.Forms.View.Details;
            this._lvReceiver.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._lvReceiver_MouseDoubleClick);
            // 
            // _cbAppendNewlySearchedContact
            // 
            this._cbAppendNewlySearchedContact.AutoSize = true;
            this._cbAppendNewlySearchedContact.BackColor = System.Drawing.Color.Transparent;
            this._cbAppendNewlySearchedContact.Location = new System.Drawing.Point(241, 81);
            this._cbAppendNewlySearchedContact.Name = "_cbAppendNewlySearchedContact";
            this._cbAppendNewlySearchedContact.Size = new System.Drawing.Size(120, 16);
            this._cbAppendNewlySearchedContact.TabIndex = 7;
            this._cbAppendNewlySearchedContact.Text = "自动追加新搜客户";
            this._cbAppendNewlySearchedContact.UseVisualStyleBackColor = false;
            this._cbAppendNewlySearchedContact.CheckedChanged += new System.EventHandler(this._cbAppendNewlySearchedContact_CheckedChanged);
            // 
            // _tbEmailAppend
            // 
            this._tbEmailAppend.Location = new System.Drawing.Point(50, 118);
            this._tbEmailAppend.Name = "_tbEmailAppend";
            this._tbEmailAppend.Size = new System.Drawing.Size(227, 21);
            this._tbEmailAppend.TabIndex = 8;
            this._tbEmailAppend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbEmailAppend_KeyPress);
            // 
            // _bnAppend
            // 
            this._bnAppend.Location = new System.Drawing.Point(283, 117);
            this._bnAppend.Name = "_bnAppend";
            this._bnAppend.Size = new System.Drawing.Size(74, 21);
            this._bnAppend.TabIndex = 9;
            this._bnAppend.Text = "回车添加";
            this._bnAppend.UseVisualStyleBackColor = true;
            this._bnAppend.Click += new System.EventHandler(this._bnAppend_Click);
            // 
            // 手机号
            // 
            this.手机号.AutoSize = true;
            this.手机号.BackColor = System.Drawing.Color.Transparent;
            this.手机号.Location = new System.Drawing.Point(13, 121);
            this.手机号.Name = "手机号";
            this.手机号.Size = new System.Drawing.Size(29, 12);
            this.手机号.TabIndex = 37;
            this.手机号.Text = "邮箱";
            // 
            // _lnkClear
            // 
            this._lnkClear.AutoSize = true;
            this._lnkClear.BackColor = System.Drawing.Color.Transparent;
            this._lnkClear.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkClear.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this._lnkClear.Location = new System.Drawing.Point(120, 82);
            this._lnkClear.Name = "_lnkClear";
            this._lnkClear.Size = new System.Drawing.Size(29, 12);
            this._lnkClear.TabIndex = 5;
            this._lnkClear.TabStop = true;
            this._lnkClear.Text = "清空";
            this._lnkClear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkClear_LinkClicked);
            // 
            // _lnkRemove
            // 
            this._lnkRemove.AutoSize = true;
            this._lnkRemove.BackColor = System.Drawing.Color.Transparent;
            this._lnkRemove.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkRemove.LinkColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this._lnkRemove.Location = new System.Drawing.Point(86, 82);
            this._lnkRemove.Name = "_lnkRemove";
            this._lnkRemove.Size = new System.Drawing.Size(29, 12);
            this._lnkRemove.TabIndex = 4;
            this._lnkRemove.TabStop = true;
            this._lnkRemove.Text = "删除";
            this._lnkRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkRemove_LinkClicked);
            // 
            // _lblReceiverCount
            // 
            this._lblReceiverCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblReceiverCount.AutoSize = true;
            this._lblReceiverCount.BackColor = System.Drawing.Color.Transparent;
            this._lblReceiverCount.Location = new System.Drawing.Point(12, 407);
            this._lblReceiverCount.Name = "_lblReceiverCount";
            this._lblReceiverCount.Size = new System.Drawing.Size(53, 12);
            this._lblReceiverCount.TabIndex = 17;
            this._lblReceiverCount.Text = "客户人数";
            // 
            // _lnkImportAll
            // 
            this._lnkImportAll.AutoSize = true;
            this._lnkImportAll.BackColor = System.Drawing.Color.Transparent;
            this._lnkImportAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkImportAll.Location = new System.Drawing.Point(156, 82);
            this._lnkImportAll.Name = "_lnkImportAll";
            this._lnkImportAll.Size = new System.Drawing.Size(77, 12);
            this._lnkImportAll.TabIndex = 6;
            this._lnkImportAll.TabStop = true;
            this._lnkImportAll.Text = "导入所有客户";
            this._lnkImportAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkImportAll_LinkClicked);
            // 
            // _progressBar
            // 
            this._progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._progressBar.Location = new System.Drawing.Point(11, 425);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(825, 19);
            this._progressBar.TabIndex = 42;
            // 
            // _bnOpenTask
            // 
            this._bnOpenTask.Location = new System.Drawing.Point(178, 39);
            this._bnOpenTask.Name = "_bnOpenTask";
            this._bnOpenTask.Size = new System.Drawing.Size(68, 26);
            this._bnOpenTask.TabIndex = 2;
            this._bnOpenTask.Text = "打开任务";
            this._bnOpenTask.UseVisualStyleBackColor = true;
            this._bnOpenTask.Click += new System.EventHandler(this._bnOpenTask_Click);
            // 
            // _bnSaveTask
            // 
            this._bnSaveTask.Location = new System.Drawing.Point(252, 39);
            this._bnSaveTask.Name = "_bnSaveTask";
            this._bnSaveTask.Size = new System.Drawing.Size(68, 26);
            this._bnSaveTask.TabIndex = 3;
            this._bnSaveTask.Text = "保存任务";
            this._bnSaveTask.UseVisualStyleBackColor = true;
            this._bnSaveTask.Click += new System.EventHandler(this._bnSaveTask_Click);
            // 
            // _bnNewTask
            // 
            this._bnNewTask.Location = new System.Drawing.Point(104, 39);
            this._bnNewTask.Name = "_bnNewTask";
            this._bnNewTask.Size = new System.Drawing.Size(68, 26);
            this._bnNewTask.TabIndex = 1;
            this._bnNewTask.Text = "新建任务";
            this._bnNewTask.UseVisualStyleBackColor = true;
            this._bnNewTask.Click += new System.EventHandler(this._bnNewTask_Click);
            // 
            // _cbHtml
            // 
            this._cbHtml.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._cbHtml.AutoSize = true;
            this._cbHtml.BackColor = System.Drawing.Color.Transparent;
            this._cbHtml.Checked = true;
            this._cbHtml.CheckState = System.Windows.Forms.CheckState.Checked;
            this._cbHtml.Location = new System.Drawing.Point(722, 140);
            this._cbHtml.Name = "_cbHtml";
            this._cbHtml.Size = new System.Drawing.Size(102, 16);
            this._cbHtml.TabIndex = 18;
            this._cbHtml.Text = "HTML 邮件正文";
            this._cbHtml.UseVisualStyleBackColor = false;
            // 
            // _bnMyEmailAccounts
            // 
            this._bnMyEmailAccounts.Location = new System.Drawing.Point(14, 39);
            this._bnMyEmailAccounts.Name = "_bnMyEmailAccounts";
            this._bnMyEmailAccounts.Size = new System.Drawing.Size(68, 26);
            this._bnMyEmailAccounts.TabIndex = 0;
            this._bnMyEmailAccounts.Text = "我的邮箱";
            this._bnMyEmailAccounts.UseVisualStyleBackColor = true;
            this._bnMyEmailAccounts.Click += new System.EventHandler(this._bnMyEmailAccounts_Click);
            // 
            // _lblTimeLeftToSendNext
            // 
            this._lblTimeLeftToSendNext.AutoSize = true;
            this._lblTimeLeftToSendNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._lblTimeLeftToSendNext.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this._lblTimeLeftToSendNext.Location = new System.Drawing.Point(123, 2);
            this._lblTimeLeftToSendNext.Name = "_lblTimeLeftToSendNext";
            this._lblTimeLeftToSendNext.Size = new System.Drawing.Size(19, 20);
            this._lblTimeLeftToSendNext.TabIndex = 45;
            this._lblTimeLeftToSendNext.Text = "0";
            // 
            // _lblTimeLastToSendNext1
            // 
            this._lblTimeLastToSendNext1.AutoSize = true;
            this._lblTimeLastToSendNext1.Location = new System.Drawing.Point(8, 6);
            this._lblTimeLastToSendNext1.Name = "_lblTimeLastToSendNext1";
            this._lblTimeLastToSendNext1.Size = new System.Drawing.Size(113, 12);
            this._lblTimeLastToSendNext1.TabIndex = 46;
            this._lblTimeLastToSendNext1.Text = "距离下次发送还有：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(153, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 47;
            this.label3.Text = "秒";
            // 
            // _panelTimeLastToSendNext
            // 
            this._panelTimeLastToSendNext.Controls.Add(this._lblTimeLastToSendNext1);
            this._panelTimeLastToSendNext.Controls.Add(this.label3);
            this._panelTimeLastToSendNext.Controls.Add(this._lblTimeLeftToSendNext);
            this._panelTimeLastToSendNext.Location = new System.Drawing.Point(651, 41);
            this._panelTimeLastToSendNext.Name = "_panelTimeLastToSendNext";
            this._panelTimeLastToSendNext.Size = new System.Drawing.Size(186, 23);
            this._panelTimeLastToSendNext.TabIndex = 48;
            this._panelTimeLastToSendNext.Visible = false;
            // 
            // _bnClose
            // 
            this._bnClose.ForeColor = System.Drawing.Color.Black;
            this._bnClose.Location = new System.Drawing.Point(549, 39);
            this._bnClose.Name = "_bnClose";
            this._bnClose.Size = new System.Drawing.Size(68, 26);
            this._bnClose.TabIndex = 13;
            this._bnClose.Text = "关闭";
            this._bnClose.UseVisualStyleBackColor = true;
            this._bnClose.Click += new System.EventHandler(this._bnClose_Click);
            // 
            // FormEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(230, 230, 255);
            this.ClientSize = new System.Drawing.Size(849, 448);
            this.Controls.Add(this._panelTimeLastToSendNext);
            this.Controls.Add(this._bnMyEmailAccounts);
            this.Controls.Add(this._cbHtml);
            this.Controls.Add(this._lvReceiver);
            this.Controls.Add(this._bnNewTask);
            this.Controls.Add(this.手机号);
            this.Controls.Add(this._bnSaveTask);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._bnAppend);
            this.Controls.Add(this._bnOpenTask);
            this.Controls.Add(this._lnkClearAttachment);
            this.Controls.Add(this._bnClose);
            this.Controls.Add(this._bnStopSend);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._tbEmailAppend);
            this.Controls.Add(this._lnkAddAttachment);
            this.Controls.Add(this._bnStartSend);
            this.Controls.Add(this._tbClearBody);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._lnkImportAll);
            this.Controls.Add(this.label9);
            this.Controls.Add(this._lnkClearSubject);
            this.Controls.Add(this._tbBody);
            this.Controls.Add(this._cbAppendNewlySearchedContact);
            this.Controls.Add(this._lblReceiverCount);
            this.Controls.Add(this.label10);
            this.Controls.Add(this._tbAttachment);
            this.Controls.Add(this._lnkClear);
            this.Controls.Add(this._lnkRemove);
            this.Controls.Add(this._tbSubject);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发送邮件";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormEmail_FormClosed);
            this.Load += new System.EventHandler(this.FormEmail_Load);
            this.Controls.SetChildIndex(this._tbSubject, 0);
            this.Controls.SetChildIndex(this._lnkRemove, 0);
            this.Controls.SetChildIndex(this._lnkClear, 0);
            this.Controls.SetChildIndex(this._tbAttachment, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this._lblReceiverCount, 0);
            this.Controls.SetChildIndex(this._cbAppendNewlySearchedContact, 0);
            this.Controls.SetChildIndex(this._tbBody, 0);
            this.Controls.SetChildIndex(this._lnkClearSubject, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this._lnkImportAll, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this._tbClearBody, 0);
            this.Controls.SetChildIndex(this._bnStartSend, 0);
            this.Controls.SetChildIndex(this._lnkAddAttachment, 0);
            this.Controls.SetChildIndex(this._tbEmailAppend, 0);
            this.Controls.SetChildIndex(this._progressBar, 0);
            this.Controls.SetChildIndex(this._bnStopSend, 0);
            this.Controls.SetChildIndex(this._bnClose, 0);
            this.Controls.SetChildIndex(this._lnkClearAttachment, 0);
            this.Controls.SetChildIndex(this._bnOpenTask, 0);
            this.Controls.SetChildIndex(this._bnAppend, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this._bnSaveTask, 0);
            this.Controls.SetChildIndex(this.手机号, 0);
            this.Controls.SetChildIndex(this._bnNewTask, 0);
            this.Controls.SetChildIndex(this._lvReceiver, 0);
            this.Controls.SetChildIndex(this._cbHtml, 0);
            this.Controls.SetChildIndex(this._bnMyEmailAccounts, 0);
            this.Controls.SetChildIndex(this._panelTimeLastToSendNext, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            this.Controls.SetChildIndex(this._sysbnColorSetting, 0);
            this._panelTimeLastToSendNext.ResumeLayout(false);
            this._panelTimeLastToSendNext.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox _tbBody;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox _tbSubject;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox _tbAttachment;
        private System.Windows.Forms.Button _bnStartSend;
        private System.Windows.Forms.LinkLabel _lnkClearAttachment;
        private System.Windows.Forms.LinkLabel _lnkAddAttachment;
        private System.Windows.Forms.LinkLabel _tbClearBody;
        private System.Windows.Forms.LinkLabel _lnkClearSubject;
        private System.Windows.Forms.Timer _timerSend;
        private System.Windows.Forms.Button _bnStopSend;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ColumnHeader _colName;
        private System.Windows.Forms.ColumnHeader _colEmail;
        private System.Windows.Forms.ColumnHeader _colState;
        private System.Windows.Forms.ListView _lvReceiver;
        private System.Windows.Forms.CheckBox _cbAppendNewlySearchedContact;
        private System.Windows.Forms.TextBox _tbEmailAppend;
        private System.Windows.Forms.Button _bnAppend;
        private System.Windows.Forms.Label 手机号;
        private System.Windows.Forms.LinkLabel _lnkClear;
        private System.Windows.Forms.LinkLabel _lnkRemove;
        private System.Windows.Forms.Label _lblReceiverCount;
        private System.Windows.Forms.LinkLabel _lnkImportAll;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.Button _bnOpenTask;
        private System.Windows.Forms.Button _bnSaveTask;
        private System.Windows.Forms.Button _bnNewTask;
        private System.Windows.Forms.CheckBox _cbHtml;
        private System.Windows.Forms.Button _bnMyEmailAccounts;
        private System.Windows.Forms.Label _lblTimeLeftToSendNext;
        private System.Windows.Forms.Label _lblTimeLastToSendNext1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel _panelTimeLastToSendNext;
        private System.Windows.Forms.Button _bnClose;
    }
}
