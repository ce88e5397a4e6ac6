namespace WelreNor.ClientAutoUpdate
{
    partial class Form_AutoUpdate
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._lblExePath = new System.Windows.Forms.Label();
            this._lblCurrVersion = new System.Windows.Forms.Label();
            this._bnCancel = new WelreNor.UI.Controls.Ctl_Button();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._lblProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.Location = new System.Drawing.Point(506, 1);
            this._sysbnMinnimize.Visible = false;
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.Location = new System.Drawing.Point(526, 1);
            this._sysbnMaximize.Visible = false;
            // 
            // _sysbnClose
            // 
            this._sysbnClose.Location = new System.Drawing.Point(546, 1);
            this._sysbnClose.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("LiSu", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(52, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(274, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "正在获取最新版本信息……";
            // 
            // _lblExePath
            // 
            this._lblExePath.AutoSize = true;
            this._lblExePath.BackColor = System.Drawing.Color.Transparent;
            this._lblExePath.Location = new System.Drawing.Point(54, 96);
            this._lblExePath.Name = "_lblExePath";
            this._lblExePath.Size = new System.Drawing.Size(41, 12);
            this._lblExePath.TabIndex = 1;
            this._lblExePath.Text = "文件：";
            this._lblExePath.Visible = false;
            // 
            // _lblCurrVersion
            // 
            this._lblCurrVersion.AutoSize = true;
            this._lblCurrVersion.BackColor = System.Drawing.Color.Transparent;
            this._lblCurrVersion.Location = new System.Drawing.Point(54, 172);
            this._lblCurrVersion.Name = "_lblCurrVersion";
            this._lblCurrVersion.Size = new System.Drawing.Size(65, 12);
            this._lblCurrVersion.TabIndex = 2;
            this._lblCurrVersion.Text = "当前版本：";
            // 
            // _bnCancel
            // 
            this._bnCancel.BackColor = System.Drawing.Color.Transparent;
            this._bnCancel.Location = new System.Drawing.Point(434, 172);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(92, 26);
            this._bnCancel.TabIndex = 3;
            this._bnCancel.Text = "取消";
            this._bnCancel.Visible = false;
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(121, 127);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(405, 12);
            this._progressBar.TabIndex = 4;
            this._progressBar.Visible = false;
            // 
            // _lblProgress
            // 
            this._lblProgress.AutoSize = true;
            this._lblProgress.BackColor = System.Drawing.Color.Transparent;
            this._lblProgress.Location = new System.Drawing.Point(54, 127);
            this._lblProgress.Name = "_lblProgress";
            this._lblProgress.Size = new System.Drawing.Size(41, 12);
            this._lblProgress.TabIndex = 5;
            this._lblProgress.Text = "进度：";
            this._lblProgress.Visible = false;
            // 
            // Form_AutoUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(575, 219);
            this.ControlBox = false;
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._lblProgress);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._lblExePath);
            this.Controls.Add(this._lblCurrVersion);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "Form_AutoUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "自动更新";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._lblCurrVersion, 0);
            this.Controls.SetChildIndex(this._lblExePath, 0);
            this.Controls.SetChildIndex(this._progressBar, 0);
            this.Controls.SetChildIndex(this._lblProgress, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            this.Controls.SetChildIndex(this._bnCancel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _lblExePath;
        private System.Windows.Forms.Label _lblCurrVersion;
        private WelreNor.UI.Controls.Ctl_Button _bnCancel;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.Label _lblProgress;
    }
}
