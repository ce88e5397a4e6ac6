namespace GatewayServer_EXE
{
    partial class Form_SelectMac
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
            this._clbMacs = new System.Windows.Forms.CheckedListBox();
            this._bnOK = new System.Windows.Forms.Button();
            this._bnCancel = new System.Windows.Forms.Button();
            this._rbAll = new System.Windows.Forms.RadioButton();
            this._rbPartial = new System.Windows.Forms.RadioButton();
            this._bnClearSelection = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _clbMacs
            // 
            this._clbMacs.CheckOnClick = true;
            this._clbMacs.FormattingEnabled = true;
            this._clbMacs.Location = new System.Drawing.Point(31, 104);
            this._clbMacs.Name = "_clbMacs";
            this._clbMacs.Size = new System.Drawing.Size(293, 244);
            this._clbMacs.TabIndex = 2;
            // 
            // _bnOK
            // 
            this._bnOK.Location = new System.Drawing.Point(81, 373);
            this._bnOK.Name = "_bnOK";
            this._bnOK.Size = new System.Drawing.Size(93, 35);
            this._bnOK.TabIndex = 3;
            this._bnOK.Text = "OK";
            this._bnOK.UseVisualStyleBackColor = true;
            this._bnOK.Click += new System.EventHandler(this._bnOK_Click);
            // 
            // _bnCancel
            // 
            this._bnCancel.Location = new System.Drawing.Point(212, 373);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(93, 35);
            this._bnCancel.TabIndex = 4;
            this._bnCancel.Text = "Cancel";
            this._bnCancel.UseVisualStyleBackColor = true;
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // _rbAll
            // 
            this._rbAll.AutoSize = true;
            this._rbAll.Location = new System.Drawing.Point(31, 31);
            this._rbAll.Name = "_rbAll";
            this._rbAll.Size = new System.Drawing.Size(71, 16);
            this._rbAll.TabIndex = 5;
            this._rbAll.TabStop = true;
            this._rbAll.Text = "全部设备";
            this._rbAll.UseVisualStyleBackColor = true;
            // 
            // _rbPartial
            // 
            this._rbPartial.AutoSize = true;
            this._rbPartial.Location = new System.Drawing.Point(31, 63);
            this._rbPartial.Name = "_rbPartial";
            this._rbPartial.Size = new System.Drawing.Size(179, 16);
            this._rbPartial.TabIndex = 6;
            this._rbPartial.TabStop = true;
            this._rbPartial.Text = "部分设备（请至少勾选一个）";
            this._rbPartial.UseVisualStyleBackColor = true;
            this._rbPartial.CheckedChanged += new System.EventHandler(this._rbPartial_CheckedChanged);
            // 
            // _bnClearSelection
            // 
            this._bnClearSelection.Location = new System.Drawing.Point(254, 62);
            this._bnClearSelection.Name = "_bnClearSelection";
            this._bnClearSelection.Size = new System.Drawing.Size(66, 28);
            this._bnClearSelection.TabIndex = 3;
            this._bnClearSelection.Text = "清空选择";
            this._bnClearSelection.UseVisualStyleBackColor = true;
            this._bnClearSelection.Click += new System.EventHandler(this._bnClearSelection_Click);
            // 
            // Form_SelectMac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 444);
            this.Controls.Add(this._rbPartial);
            this.Controls.Add(this._rbAll);
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._bnClearSelection);
            this.Controls.Add(this._bnOK);
            this.Controls.Add(this._clbMacs);
            this.Name = "Form_SelectMac";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择设备";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.CheckedListBox _clbMacs;
        private System.Windows.Forms.Button _bnOK;
        private System.Windows.Forms.Button _bnCancel;
        private System.Windows.Forms.RadioButton _rbAll;
        private System.Windows.Forms.RadioButton _rbPartial;
        private System.Windows.Forms.Button _bnClearSelection;
    }
}
