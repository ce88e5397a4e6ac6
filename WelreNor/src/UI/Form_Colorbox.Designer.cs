namespace WelreNor.UI
{
	partial class Form_Colorbox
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
			this._colorbox = new WelreNor.UI.Controls.Ctl_Colorbox();
			this.SuspendLayout();
			// 
			// _colorbox
			// 
			this._colorbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._colorbox.ImgColorTable = WelreNor.ResMgr.Res.GetImage("colorbox.bmp");
			this._colorbox.Location = new System.Drawing.Point(0, 0);
			this._colorbox.Name = "_colorbox";
			this._colorbox.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._colorbox.Size = new System.Drawing.Size(345, 266);
			this._colorbox.TabIndex = 0;
			this._colorbox.OnColorSelected += new WelreNor.UI.Controls.Ctl_Colorbox.SelectColorEventHandler(this._colorbox_OnColorSelected);
			this._colorbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this._colorbox_MouseUp);
			// 
			// Form_Colorbox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(345, 266);
			this.Controls.Add(this._colorbox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_Colorbox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form_Colorbox";
			this.Deactivate += new System.EventHandler(this.Form_Colorbox_Deactivate);
			this.ResumeLayout(false);

		}

		#endregion

		private Controls.Ctl_Colorbox _colorbox;
	}
}
