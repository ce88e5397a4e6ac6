namespace WelreNor.UI
{
	partial class Form_Fontbox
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
			this._fontbox = new WelreNor.UI.Controls.Ctl_Fontbox();
			this.SuspendLayout();
			// 
			// _fontbox
			// 
			this._fontbox.AutoSize = true;
			this._fontbox.BackColor = System.Drawing.Color.WhiteSmoke;
			this._fontbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._fontbox.Location = new System.Drawing.Point(0, 0);
			this._fontbox.MaximumSize = new System.Drawing.Size(127, 91);
			this._fontbox.MinimumSize = new System.Drawing.Size(127, 91);
			this._fontbox.Name = "_fontbox";
			this._fontbox.SelectedFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this._fontbox.Size = new System.Drawing.Size(127, 91);
			this._fontbox.TabIndex = 0;
			// 
			// Form_Fontbox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(127, 91);
			this.Controls.Add(this._fontbox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_Fontbox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form_Fontbox";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Controls.Ctl_Fontbox _fontbox;
	}
}
