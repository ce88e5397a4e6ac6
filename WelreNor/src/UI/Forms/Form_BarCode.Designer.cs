namespace WelreNor.UI.Forms
{
    partial class Form_BarCode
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
            this.label1 = new System.Windows.Forms.Label();
            this._tbContent = new System.Windows.Forms.TextBox();
            this._bnGen = new System.Windows.Forms.Button();
            this._bnPrint = new System.Windows.Forms.Button();
            this._pic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pic)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "内容";
            // 
            // _tbContent
            // 
            this._tbContent.Location = new System.Drawing.Point(50, 16);
            this._tbContent.Multiline = true;
            this._tbContent.Name = "_tbContent";
            this._tbContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbContent.Size = new System.Drawing.Size(422, 52);
            this._tbContent.TabIndex = 1;
            this._tbContent.Text = "CHN2014.32736506";
            // 
            // _bnGen
            // 
            this._bnGen.Location = new System.Drawing.Point(478, 16);
            this._bnGen.Name = "_bnGen";
            this._bnGen.Size = new System.Drawing.Size(75, 23);
            this._bnGen.TabIndex = 2;
            this._bnGen.Text = "生成";
            this._bnGen.UseVisualStyleBackColor = true;
            this._bnGen.Click += new System.EventHandler(this._bnGen_Click);
            // 
            // _bnPrint
            // 
            this._bnPrint.Location = new System.Drawing.Point(478, 45);
            this._bnPrint.Name = "_bnPrint";
            this._bnPrint.Size = new System.Drawing.Size(75, 23);
            this._bnPrint.TabIndex = 2;
            this._bnPrint.Text = "打印";
            this._bnPrint.UseVisualStyleBackColor = true;
            this._bnPrint.Click += new System.EventHandler(this._bnPrint_Click);
            // 
            // _pic
            // 
            this._pic.Location = new System.Drawing.Point(50, 74);
            this._pic.Name = "_pic";
            this._pic.Size = new System.Drawing.Size(503, 274);
            this._pic.TabIndex = 3;
            this._pic.TabStop = false;
            // 
            // Form_BarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 360);
            this.Controls.Add(this._pic);
            this.Controls.Add(this._bnPrint);
            this.Controls.Add(this._bnGen);
            this.Controls.Add(this._tbContent);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "Form_BarCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编码生成器";
            ((System.ComponentModel.ISupportInitialize)(this._pic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _tbContent;
        private System.Windows.Forms.Button _bnGen;
        private System.Windows.Forms.Button _bnPrint;
        private System.Windows.Forms.PictureBox _pic;
    }
}
