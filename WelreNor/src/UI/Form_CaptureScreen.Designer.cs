namespace WelreNor.UI
{
	partial class Form_CaptureScreen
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
			this.SuspendLayout();
			// 
			// Form_CaptureScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_CaptureScreen";
			this.Opacity = 0.99;
			this.ShowInTaskbar = false;
			this.Text = "Form_CaptureScreen";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Form_CaptureScreen_MouseDoubleClick);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form_CaptureScreen_MouseClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_CaptureScreen_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_CaptureScreen_MouseMove);
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Form_CaptureScreen_PreviewKeyDown);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
