namespace WelreNor.UI.Forms
{
	partial class Form_SystemBroadcast
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._bnSend = new WelreNor.UI.Controls.Ctl_Button();
			this._img = new System.Windows.Forms.PictureBox();
			this._text = new WelreNor.UI.Controls.Ctl_TextBox();
			this._tbURL = new WelreNor.UI.Controls.Ctl_TextBox();
			this._cbURL = new System.Windows.Forms.CheckBox();
			this._bnOK = new WelreNor.UI.Controls.Ctl_Button();
			((System.ComponentModel.ISupportInitialize)(this._img)).BeginInit();
			this.SuspendLayout();
			// 
			// _sysbnMinnimize
			// 
			this._sysbnMinnimize.Location = new System.Drawing.Point(224, 1);
			// 
			// _sysbnMaximize
			// 
			this._sysbnMaximize.Location = new System.Drawing.Point(244, 1);
			this._sysbnMaximize.Visible = false;
			// 
			// _sysbnClose
			// 
			this._sysbnClose.Location = new System.Drawing.Point(264, 1);
			// 
			// _bnSend
			// 
			this._bnSend.BackColor = System.Drawing.Color.Transparent;
			this._bnSend.Color_ButtonBG_Bottom_Disabled = System.Drawing.Color.FromArgb(40, 176, 230, 84);
			this._bnSend.Color_ButtonBG_Bottom_Hover = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnSend.Color_ButtonBG_Bottom_Normal = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnSend.Color_ButtonBG_Bottom_Pushed = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnSend.Color_ButtonBG_Top_Disabled = System.Drawing.Color.FromArgb(40, 104, 255, 111);
			this._bnSend.Color_ButtonBG_Top_Hover = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnSend.Color_ButtonBG_Top_Normal = System.Drawing.Color.FromArgb(192, 192, 255);
			this._bnSend.Color_ButtonBG_Top_Pushed = System.Drawing.Color.FromArgb(192, 192, 255);
			this._bnSend.Color_ButtonText_Disabled = System.Drawing.Color.FromArgb(150, 0, 0, 0);
			this._bnSend.Color_ButtonText_Hover = System.Drawing.Color.FromArgb(0, 0, 0);
			this._bnSend.Color_ButtonText_Normal = System.Drawing.Color.FromArgb(0, 0, 0);
			this._bnSend.Color_ButtonText_Pushed = System.Drawing.Color.FromArgb(0, 0, 0);
			this._bnSend.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnSend.Location = new System.Drawing.Point(203, 171);
			this._bnSend.Name = "_bnSend";
			this._bnSend.Size = new System.Drawing.Size(75, 23);
			this._bnSend.TabIndex = 5;
			this._bnSend.Text = "发送通知";
			this._bnSend.Click += new System.EventHandler(this._bnSend_Click);
			// 
			// _img
			// 
			this._img.BackColor = System.Drawing.Color.White;
			this._img.Cursor = System.Windows.Forms.Cursors.Hand;
			this._img.Location = new System.Drawing.Point(12, 33);
			this._img.Name = "_img";
			this._img.Size = new System.Drawing.Size(106, 133);
			this._img.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this._img.TabIndex = 4;
			this._img.TabStop = false;
			this._img.Click += new System.EventHandler(this._img_Click);
			// 
			// _text
			// 
			this._text.Location = new System.Drawing.Point(124, 33);
			this._text.Multiline = true;
			this._text.Name = "_text";
			this._text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._text.Size = new System.Drawing.Size(154, 133);
			this._text.TabIndex = 0;
			this._text.Text = "请在这里输入你想发送通知的内容……";
			this._text.MouseDown += new System.Windows.Forms.MouseEventHandler(this._text_MouseDown);
			// 
			// _tbURL
			// 
			this._tbURL.Location = new System.Drawing.Point(14, 200);
			this._tbURL.Multiline = true;
			this._tbURL.Name = "_tbURL";
			this._tbURL.Size = new System.Drawing.Size(266, 87);
			this._tbURL.TabIndex = 3;
			this._tbURL.Text = "http://";
			// 
			// _cbURL
			// 
			this._cbURL.AutoSize = true;
			this._cbURL.BackColor = System.Drawing.Color.Transparent;
			this._cbURL.Location = new System.Drawing.Point(14, 175);
			this._cbURL.Name = "_cbURL";
			this._cbURL.Size = new System.Drawing.Size(48, 16);
			this._cbURL.TabIndex = 1;
			this._cbURL.Text = "网址";
			this._cbURL.UseVisualStyleBackColor = false;
			this._cbURL.CheckedChanged += new System.EventHandler(this._cbURL_CheckedChanged);
			// 
			// _bnOK
			// 
			this._bnOK.BackColor = System.Drawing.Color.Transparent;
			this._bnOK.Color_ButtonBG_Bottom_Disabled = System.Drawing.Color.FromArgb(40, 176, 230, 84);
			this._bnOK.Color_ButtonBG_Bottom_Hover = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnOK.Color_ButtonBG_Bottom_Normal = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnOK.Color_ButtonBG_Bottom_Pushed = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnOK.Color_ButtonBG_Top_Disabled = System.Drawing.Color.FromArgb(40, 104, 255, 111);
			this._bnOK.Color_ButtonBG_Top_Hover = System.Drawing.Color.FromArgb(192, 255, 255);
			this._bnOK.Color_ButtonBG_Top_Normal = System.Drawing.Color.FromArgb(192, 192, 255);
			this._bnOK.Color_ButtonBG_Top_Pushed = System.Drawing.Color.FromArgb(192, 192, 255);
			this._bnOK.Color_ButtonText_Disabled = System.Drawing.Color.FromArgb(150, 0, 0, 0);
			this._bnOK.Color_ButtonText_Hover = System.Drawing.Color.FromArgb(0, 0, 0);
			this._bnOK.Color_ButtonText_Normal = System.Drawing.Color.FromArgb(0, 0, 0);
			this._bnOK.Color_ButtonText_Pushed = System.Drawing.Color.FromArgb(0, 0, 0);
			this._bnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this._bnOK.Location = new System.Drawing.Point(203, 171);
			this._bnOK.Name = "_bnOK";
			this._bnOK.Size = new System.Drawing.Size(75, 23);
			this._bnOK.TabIndex = 2;
			this._bnOK.Text = "确定";
			this._bnOK.Click += new System.EventHandler(this._bnOK_Click);
			// 
			// Form_SystemBroadcast
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(293, 299);
			this.Controls.Add(this._bnOK);
			this.Controls.Add(this._cbURL);
			this.Controls.Add(this._tbURL);
			this.Controls.Add(this._text);
			this.Controls.Add(this._bnSend);
			this.Controls.Add(this._img);
			this.Name = "Form_SystemBroadcast";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "通知";
			this.TopMost = true;
			this.Controls.SetChildIndex(this._sysbnColorSetting, 0);
			this.Controls.SetChildIndex(this._img, 0);
			this.Controls.SetChildIndex(this._bnSend, 0);
			this.Controls.SetChildIndex(this._text, 0);
			this.Controls.SetChildIndex(this._tbURL, 0);
			this.Controls.SetChildIndex(this._cbURL, 0);
			this.Controls.SetChildIndex(this._bnOK, 0);
			this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
			this.Controls.SetChildIndex(this._sysbnMaximize, 0);
			this.Controls.SetChildIndex(this._sysbnClose, 0);
			((System.ComponentModel.ISupportInitialize)(this._img)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private WelreNor.UI.Controls.Ctl_Button _bnSend;
		private System.Windows.Forms.PictureBox _img;
		private WelreNor.UI.Controls.Ctl_TextBox _text;
		private WelreNor.UI.Controls.Ctl_TextBox _tbURL;
		private System.Windows.Forms.CheckBox _cbURL;
		private WelreNor.UI.Controls.Ctl_Button _bnOK;
	}
}
