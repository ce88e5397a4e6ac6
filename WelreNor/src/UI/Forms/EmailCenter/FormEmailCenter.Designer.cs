namespace WelreNor.UI.Forms.EmailCenter
{
    partial class FormEmailCenter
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmailCenter));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._tsbReceive = new System.Windows.Forms.ToolStripButton();
            this._tsbWriteEmail = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this._lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this._pbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.ctl_SplitContainer1 = new WelreNor.UI.Controls.Ctl_SplitContainer();
            this._ctlEmailList = new WelreNor.UI.Controls.Ctl_RichList(this.components);
            this._colReceiveBox = new System.Windows.Forms.ColumnHeader();
            this._cbbDecode = new System.Windows.Forms.ComboBox();
            this._wbBody = new System.Windows.Forms.WebBrowser();
            this._lblSize = new System.Windows.Forms.Label();
            this._lblSubject = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._lblTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._lblFrom = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.ctl_SplitContainer1.Panel1.SuspendLayout();
            this.ctl_SplitContainer1.Panel2.SuspendLayout();
            this.ctl_SplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbReceive,
            this._tsbWriteEmail});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(651, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _tsbReceive
            // 
            this._tsbReceive.Image = ((System.Drawing.Image)(resources.GetObject("_tsbReceive.Image")));
            this._tsbReceive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbReceive.Name = "_tsbReceive";
            this._tsbReceive.Size = new System.Drawing.Size(52, 22);
            this._tsbReceive.Text = "收信";
            this._tsbReceive.Click += new System.EventHandler(this._tsbReceive_Click);
            // 
            // _tsbWriteEmail
            // 
            this._tsbWriteEmail.Image = ((System.Drawing.Image)(resources.GetObject("_tsbWriteEmail.Image")));
            this._tsbWriteEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbWriteEmail.Name = "_tsbWriteEmail";
            this._tsbWriteEmail.Size = new System.Drawing.Size(52, 22);
            this._tsbWriteEmail.Text = "写信";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._lblStatus,
            this._pbProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 362);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(651, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // _lblStatus
            // 
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(32, 17);
            this._lblStatus.Text = "状态";
            // 
            // _pbProgress
            // 
            this._pbProgress.Name = "_pbProgress";
            this._pbProgress.Size = new System.Drawing.Size(100, 16);
            // 
            // ctl_SplitContainer1
            // 
            this.ctl_SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_SplitContainer1.Location = new System.Drawing.Point(0, 25);
            this.ctl_SplitContainer1.Name = "ctl_SplitContainer1";
            // 
            // ctl_SplitContainer1.Panel1
            // 
            this.ctl_SplitContainer1.Panel1.Controls.Add(this._ctlEmailList);
            // 
            // ctl_SplitContainer1.Panel2
            // 
            this.ctl_SplitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ctl_SplitContainer1.Panel2.Controls.Add(this._cbbDecode);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this._wbBody);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this._lblSize);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this._lblSubject);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this.label4);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this.label5);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this._lblTime);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this.label2);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this.label3);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this._lblFrom);
            this.ctl_SplitContainer1.Panel2.Controls.Add(this.label1);
            this.ctl_SplitContainer1.Size = new System.Drawing.Size(651, 337);
            this.ctl_SplitContainer1.SplitterDistance = 199;
            this.ctl_SplitContainer1.SplitterWidth = 10;
            this.ctl_SplitContainer1.TabIndex = 3;
            // 
            // _ctlEmailList
            // 
            this._ctlEmailList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colReceiveBox});
            this._ctlEmailList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ctlEmailList.Font = new System.Drawing.Font("SimSun", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._ctlEmailList.FullRowSelect = true;
            this._ctlEmailList.GridLines = true;
            this._ctlEmailList.HideSelection = false;
            this._ctlEmailList.Location = new System.Drawing.Point(0, 0);
            this._ctlEmailList.MultiSelect = false;
            this._ctlEmailList.Name = "_ctlEmailList";
            this._ctlEmailList.ShowItemToolTips = true;
            this._ctlEmailList.Size = new System.Drawing.Size(199, 337);
            this._ctlEmailList.TabIndex = 1;
            this._ctlEmailList.UseCompatibleStateImageBehavior = false;
            this._ctlEmailList.View = System.Windows.Forms.View.Details;
            this._ctlEmailList.SelectedIndexChanged += new System.EventHandler(this._ctlEmailList_SelectedIndexChanged);
            this._ctlEmailList.SizeChanged += new System.EventHandler(this._ctlEmailList_SizeChanged);
            this._ctlEmailList.MouseEnter += new System.EventHandler(this._ctlEmailList_MouseEnter);
            this._ctlEmailList.MouseLeave += new System.EventHandler(this._ctlEmailList_MouseLeave);
            // 
            // _colReceiveBox
            // 
            this._colReceiveBox.Text = "收件箱";
            this._colReceiveBox.Width = 200;
            // 
            // _cbbDecode
            // 
            this._cbbDecode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbbDecode.FormattingEnabled = true;
            this._cbbDecode.Items.AddRange(new object[] {
            "GB2312",
            "UTF-8",
            "GB18030",
            "GBK"});
            this._cbbDecode.Location = new System.Drawing.Point(179, 59);
            this._cbbDecode.Name = "_cbbDecode";
            this._cbbDecode.Size = new System.Drawing.Size(121, 20);
            this._cbbDecode.TabIndex = 4;
            this._cbbDecode.SelectedIndexChanged += new System.EventHandler(this._cbbDecode_SelectedIndexChanged);
            // 
            // _wbBody
            // 
            this._wbBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._wbBody.Location = new System.Drawing.Point(3, 84);
            this._wbBody.MinimumSize = new System.Drawing.Size(20, 20);
            this._wbBody.Name = "_wbBody";
            this._wbBody.Size = new System.Drawing.Size(432, 250);
            this._wbBody.TabIndex = 3;
            // 
            // _lblSize
            // 
            this._lblSize.AutoSize = true;
            this._lblSize.Location = new System.Drawing.Point(64, 63);
            this._lblSize.Name = "_lblSize";
            this._lblSize.Size = new System.Drawing.Size(17, 12);
            this._lblSize.TabIndex = 2;
            this._lblSize.Text = "7K";
            // 
            // _lblSubject
            // 
            this._lblSubject.AutoSize = true;
            this._lblSubject.Location = new System.Drawing.Point(64, 25);
            this._lblSubject.Name = "_lblSubject";
            this._lblSubject.Size = new System.Drawing.Size(77, 12);
            this._lblSubject.TabIndex = 2;
            this._lblSubject.Text = "今天天气不错";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(134, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "编码：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "大小：";
            // 
            // _lblTime
            // 
            this._lblTime.AutoSize = true;
            this._lblTime.Location = new System.Drawing.Point(64, 44);
            this._lblTime.Name = "_lblTime";
            this._lblTime.Size = new System.Drawing.Size(137, 12);
            this._lblTime.TabIndex = 1;
            this._lblTime.Text = "2013-09-12(周日) 12:00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "主题：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "时间：";
            // 
            // _lblFrom
            // 
            this._lblFrom.AutoSize = true;
            this._lblFrom.Location = new System.Drawing.Point(64, 7);
            this._lblFrom.Name = "_lblFrom";
            this._lblFrom.Size = new System.Drawing.Size(125, 12);
            this._lblFrom.TabIndex = 1;
            this._lblFrom.Text = "示例用户 (sender@mail.example)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "发件人：";
            // 
            // FormEmailCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 384);
            this.Controls.Add(this.ctl_SplitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormEmailCenter";
            this.Text = "邮件中心";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ctl_SplitContainer1.Panel1.ResumeLayout(false);
            this.ctl_SplitContainer1.Panel2.ResumeLayout(false);
            this.ctl_SplitContainer1.Panel2.PerformLayout();
            this.ctl_SplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private WelreNor.UI.Controls.Ctl_RichList _ctlEmailList;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel _lblStatus;
        private System.Windows.Forms.ToolStripProgressBar _pbProgress;
        private WelreNor.UI.Controls.Ctl_SplitContainer ctl_SplitContainer1;
        private System.Windows.Forms.ToolStripButton _tsbReceive;
        private System.Windows.Forms.ToolStripButton _tsbWriteEmail;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _lblSubject;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _lblFrom;
        private System.Windows.Forms.Label _lblSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label _lblTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.WebBrowser _wbBody;
        private System.Windows.Forms.ComboBox _cbbDecode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ColumnHeader _colReceiveBox;
    }
}
