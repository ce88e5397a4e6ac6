namespace WelreNor.UI.Forms
{
    partial class Form_DateTimePicker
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
            this._dtp = new System.Windows.Forms.DateTimePicker();
            this._bnOK = new System.Windows.Forms.Button();
            this._bnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _dtp
            // 
            this._dtp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._dtp.Location = new System.Drawing.Point(3, 4);
            this._dtp.Name = "_dtp";
            this._dtp.Size = new System.Drawing.Size(135, 21);
            this._dtp.TabIndex = 0;
            // 
            // _bnOK
            // 
            this._bnOK.Location = new System.Drawing.Point(8, 31);
            this._bnOK.Name = "_bnOK";
            this._bnOK.Size = new System.Drawing.Size(60, 23);
            this._bnOK.TabIndex = 1;
            this._bnOK.Text = "确 定";
            this._bnOK.UseVisualStyleBackColor = true;
            this._bnOK.Click += new System.EventHandler(this._bnOK_Click);
            // 
            // _bnCancel
            // 
            this._bnCancel.Location = new System.Drawing.Point(78, 31);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(60, 23);
            this._bnCancel.TabIndex = 2;
            this._bnCancel.Text = "取 消";
            this._bnCancel.UseVisualStyleBackColor = true;
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // Form_DateTimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(142, 58);
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._bnOK);
            this.Controls.Add(this._dtp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_DateTimePicker";
            this.Text = "选择日期时间";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker _dtp;
        private System.Windows.Forms.Button _bnOK;
        private System.Windows.Forms.Button _bnCancel;

    }
}
