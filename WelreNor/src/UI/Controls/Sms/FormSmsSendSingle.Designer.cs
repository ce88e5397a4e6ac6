using System.Drawing;
using WelreNor.ResMgr;

namespace WelreNor.UI.Controls.Sms
{
    partial class FormSmsSendSingle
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._lblCharCount = new System.Windows.Forms.Label();
            this._bnSmsTemplate = new System.Windows.Forms.Button();
            this._tbSms = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._bnCancel = new System.Windows.Forms.Button();
            this._bnSend = new System.Windows.Forms.Button();
            this._lblName = new System.Windows.Forms.Label();
            this._lblMobile = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this._lblCharCount);
            this.groupBox2.Controls.Add(this._bnSmsTemplate);
            this.groupBox2.Controls.Add(this._tbSms);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(21, 63);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(463, 236);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "短信内容";
            // 
            // _lblCharCount
            // 
            this._lblCharCount.AutoSize = true;
            this._lblCharCount.BackColor = System.Drawing.Color.Transparent;
            this._lblCharCount.ForeColor = System.Drawing.Color.Gray;
            this._lblCharCount.Location = new System.Drawing.Point(105, 33);
            this._lblCharCount.Name = "_lblCharCount";
            this._lblCharCount.Size = new System.Drawing.Size(206, 13);
            this._lblCharCount.TabIndex = 44;
            this._lblCharCount.Text = "共{0}字, 消耗{1}条短信 ( 可支持300字 )";
            // 
            // _bnSmsTemplate
            // 
            this._bnSmsTemplate.Location = new System.Drawing.Point(15, 28);
            this._bnSmsTemplate.Name = "_bnSmsTemplate";
            this._bnSmsTemplate.Size = new System.Drawing.Size(75, 23);
            this._bnSmsTemplate.TabIndex = 0;
            this._bnSmsTemplate.Text = "短信模版";
            this._bnSmsTemplate.UseVisualStyleBackColor = true;
            this._bnSmsTemplate.Click += new System.EventHandler(this._bnSmsTemplate_Click);
            // 
            // _tbSms
            // 
            this._tbSms.Location = new System.Drawing.Point(15, 57);
            this._tbSms.Multiline = true;
            this._tbSms.Name = "_tbSms";
            this._tbSms.Size = new System.Drawing.Size(424, 91);
            this._tbSms.TabIndex = 1;
            this._tbSms.TextChanged += new System.EventHandler(this._tbSms_TextChanged);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(12, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(427, 61);
            this.label3.TabIndex = 41;
            this.label3.Text = "禁止发送 : 非法的,骚扰性的,中伤他人的,辱骂性的,恐吓性的,伤害性的,庸俗性的,淫秽的信息"
                               + ";教唆他人构成犯罪行为的信息;危害国家安全的信息;及任何不符合国家法律,国际惯例,地方法律规定的信息,如发"
                               + "现有此类信息我公司有权对短信发送者进行诉讼同时保留其起诉权.";
            // 
            // _bnCancel
            // 
            this._bnCancel.Location = new System.Drawing.Point(392, 15);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(92, 34);
            this._bnCancel.TabIndex = 43;
            this._bnCancel.Text = "取消";
            this._bnCancel.UseVisualStyleBackColor = true;
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // _bnSend
            // 
            this._bnSend.Location = new System.Drawing.Point(294, 15);
            this._bnSend.Name = "_bnSend";
            this._bnSend.Size = new System.Drawing.Size(92, 34);
            this._bnSend.TabIndex = 42;
            this._bnSend.Text = "发送";
            this._bnSend.UseVisualStyleBackColor = true;
            this._bnSend.Click += new System.EventHandler(this._bnSend_Click);
            // 
            // _lblName
            // 
            this._lblName.AutoSize = true;
            this._lblName.BackColor = System.Drawing.Color.Transparent;
            this._lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this._lblName.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (64)))), ((int) (((byte) (0)))),
                                                                    ((int) (((byte) (0)))));
            this._lblName.Location = new System.Drawing.Point(18, 15);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(45, 15);
            this._lblName.TabIndex = 49;
            this._lblName.Text = "Name";
            // 
            // _lblMobile
            // 
            this._lblMobile.AutoSize = true;
            this._lblMobile.BackColor = System.Drawing.Color.Transparent;
            this._lblMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this._lblMobile.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (0)))),
                                                                      ((int) (((byte) (0)))));
            this._lblMobile.Location = new System.Drawing.Point(18, 34);
            this._lblMobile.Name = "_lblMobile";
            this._lblMobile.Size = new System.Drawing.Size(51, 15);
            this._lblMobile.TabIndex = 50;
            this._lblMobile.Text = "Mobile";
            // 
            // FormSmsSendSingle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(500, 311);
            this.Controls.Add(this._lblMobile);
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._bnSend);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormSmsSendSingle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "发送短信";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button _bnSmsTemplate;
        private System.Windows.Forms.TextBox _tbSms;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label _lblName;
        private System.Windows.Forms.Label _lblMobile;
        private System.Windows.Forms.Button _bnCancel;
        private System.Windows.Forms.Button _bnSend;
        private System.Windows.Forms.Label _lblCharCount;
    }
}
