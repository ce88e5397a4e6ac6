namespace WelreNor.UI.Controls
{
    partial class Ctl_Chatboard
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ctl_Chatboard));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._rtbChatContent = new Ctl_RichTextBoxEx(this.components);
            this._rtbMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this._tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._tsbVoiceChat = new System.Windows.Forms.ToolStripButton();
            this._tsmiColor = new System.Windows.Forms.ToolStripButton();
            this._tsbFont = new System.Windows.Forms.ToolStripButton();
            this._tsbImage = new System.Windows.Forms.ToolStripButton();
            this._tsbCaptureScreen = new System.Windows.Forms.ToolStripButton();
            this._tsbSend = new System.Windows.Forms.ToolStripSplitButton();
            this._tsmiSendByCtrlEnter = new System.Windows.Forms.ToolStripMenuItem();
            this._tsmiSendByEnter = new System.Windows.Forms.ToolStripMenuItem();
            this._tsbShowChatHistory = new System.Windows.Forms.ToolStripButton();
            this._inputBox = new Ctl_RichTextBoxEx(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this._rtbMenu.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(2, 2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this._rtbChatContent);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel2.Controls.Add(this._toolStrip);
            this.splitContainer1.Panel2.Controls.Add(this._inputBox);
            this.splitContainer1.Size = new System.Drawing.Size(248, 280);
            this.splitContainer1.SplitterDistance = 224;
            this.splitContainer1.TabIndex = 2;
            // 
            // _rtbChatContent
            // 
            this._rtbChatContent.AllowDrop = true;
            this._rtbChatContent.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._rtbChatContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._rtbChatContent.ContextMenuStrip = this._rtbMenu;
            this._rtbChatContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rtbChatContent.Font = new System.Drawing.Font("Comic Sans MS", 9F);
            this._rtbChatContent.ForeColor = System.Drawing.Color.Black;
            this._rtbChatContent.HideSelection = false;
            this._rtbChatContent.Location = new System.Drawing.Point(0, 0);
            this._rtbChatContent.Name = "_rtbChatContent";
            this._rtbChatContent.ReadOnly = true;
            this._rtbChatContent.Size = new System.Drawing.Size(248, 224);
            this._rtbChatContent.TabIndex = 0;
            this._rtbChatContent.Text = "";
            this._rtbChatContent.TextChanged += new System.EventHandler(this._rtbChatContent_TextChanged);
            // 
            // _rtbMenu
            // 
            this._rtbMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsmiCopy,
            this._tsmiPaste});
            this._rtbMenu.Name = "_rtbMenu";
            this._rtbMenu.Size = new System.Drawing.Size(95, 48);
            // 
            // _tsmiCopy
            // 
            this._tsmiCopy.Name = "_tsmiCopy";
            this._tsmiCopy.Size = new System.Drawing.Size(94, 22);
            this._tsmiCopy.Text = "复制";
            this._tsmiCopy.Click += new System.EventHandler(this._tsmiCopy_Click);
            // 
            // _tsmiPaste
            // 
            this._tsmiPaste.Name = "_tsmiPaste";
            this._tsmiPaste.Size = new System.Drawing.Size(94, 22);
            this._tsmiPaste.Text = "粘贴";
            this._tsmiPaste.Click += new System.EventHandler(this._tsmiPaste_Click);
            // 
            // _toolStrip
            // 
            this._toolStrip.AutoSize = false;
            this._toolStrip.BackColor = System.Drawing.Color.Transparent;
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.Right;
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbVoiceChat,
            this._tsmiColor,
            this._tsbFont,
            this._tsbImage,
            this._tsbCaptureScreen,
            this._tsbSend,
            this._tsbShowChatHistory});
            this._toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this._toolStrip.Location = new System.Drawing.Point(130, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(118, 52);
            this._toolStrip.TabIndex = 1;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _tsbVoiceChat
            // 
            this._tsbVoiceChat.CheckOnClick = true;
            this._tsbVoiceChat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbVoiceChat.Image = ((System.Drawing.Image)(resources.GetObject("_tsbVoiceChat.Image")));
            this._tsbVoiceChat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbVoiceChat.Name = "_tsbVoiceChat";
            this._tsbVoiceChat.Size = new System.Drawing.Size(23, 20);
            this._tsbVoiceChat.Text = "语音";
            this._tsbVoiceChat.Visible = false;
            this._tsbVoiceChat.CheckedChanged += new System.EventHandler(this._tsbVoiceChat_CheckedChanged);
            // 
            // _tsmiColor
            // 
            this._tsmiColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsmiColor.Image = ((System.Drawing.Image)(resources.GetObject("_tsmiColor.Image")));
            this._tsmiColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsmiColor.Name = "_tsmiColor";
            this._tsmiColor.Size = new System.Drawing.Size(23, 20);
            this._tsmiColor.Text = "文字颜色";
            this._tsmiColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this._tsmiColor_MouseDown);
            // 
            // _tsbFont
            // 
            this._tsbFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbFont.Image = WelreNor.ResMgr.Res.GetImage("VG_ToolStrip_Text.png");
            this._tsbFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbFont.Name = "_tsbFont";
            this._tsbFont.Size = new System.Drawing.Size(23, 20);
            this._tsbFont.Text = "文字字体";
            this._tsbFont.MouseDown += new System.Windows.Forms.MouseEventHandler(this._tsbFont_MouseDown);
            // 
            // _tsbImage
            // 
            this._tsbImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbImage.Image = WelreNor.ResMgr.Res.GetImage("Image.png");
            this._tsbImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbImage.Name = "_tsbImage";
            this._tsbImage.Size = new System.Drawing.Size(23, 20);
            this._tsbImage.Text = "发送图片";
            this._tsbImage.Click += new System.EventHandler(this._tsbImage_Click);
            // 
            // _tsbCaptureScreen
            // 
            this._tsbCaptureScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbCaptureScreen.Image = WelreNor.ResMgr.Res.GetImage("cutScreen.png");
            this._tsbCaptureScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbCaptureScreen.Name = "_tsbCaptureScreen";
            this._tsbCaptureScreen.Size = new System.Drawing.Size(23, 20);
            this._tsbCaptureScreen.Text = "发送截屏";
            this._tsbCaptureScreen.Click += new System.EventHandler(this._tsbCaptureScreen_Click);
            // 
            // _tsbSend
            // 
            this._tsbSend.AutoSize = false;
            this._tsbSend.AutoToolTip = false;
            this._tsbSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this._tsbSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsmiSendByCtrlEnter,
            this._tsmiSendByEnter});
            this._tsbSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbSend.Name = "_tsbSend";
            this._tsbSend.Size = new System.Drawing.Size(90, 32);
            this._tsbSend.Text = "发送";
            this._tsbSend.ButtonClick += new System.EventHandler(this._tsbSend_Click);
            // 
            // _tsmiSendByCtrlEnter
            // 
            this._tsmiSendByCtrlEnter.Name = "_tsmiSendByCtrlEnter";
            this._tsmiSendByCtrlEnter.Size = new System.Drawing.Size(154, 22);
            this._tsmiSendByCtrlEnter.Text = "Ctrl+Enter发送";
            this._tsmiSendByCtrlEnter.Click += new System.EventHandler(this._tsmiSendMode_Click);
            // 
            // _tsmiSendByEnter
            // 
            this._tsmiSendByEnter.Checked = true;
            this._tsmiSendByEnter.CheckState = System.Windows.Forms.CheckState.Checked;
            this._tsmiSendByEnter.Name = "_tsmiSendByEnter";
            this._tsmiSendByEnter.Size = new System.Drawing.Size(154, 22);
            this._tsmiSendByEnter.Text = "Enter发送";
            this._tsmiSendByEnter.Click += new System.EventHandler(this._tsmiSendMode_Click);
            // 
            // _tsbShowChatHistory
            // 
            this._tsbShowChatHistory.CheckOnClick = true;
            this._tsbShowChatHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbShowChatHistory.Image = ((System.Drawing.Image)(resources.GetObject("_tsbShowChatHistory.Image")));
            this._tsbShowChatHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbShowChatHistory.Name = "_tsbShowChatHistory";
            this._tsbShowChatHistory.Size = new System.Drawing.Size(23, 20);
            this._tsbShowChatHistory.Text = "toolStripButton1";
            this._tsbShowChatHistory.ToolTipText = "聊天记录";
            this._tsbShowChatHistory.CheckedChanged += new System.EventHandler(this._tsbShowChatHistory_CheckedChanged);
            // 
            // _inputBox
            // 
            this._inputBox.AllowDrop = true;
            this._inputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._inputBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._inputBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._inputBox.ContextMenuStrip = this._rtbMenu;
            this._inputBox.Font = new System.Drawing.Font("Comic Sans MS", 9F);
            this._inputBox.ForeColor = System.Drawing.Color.Black;
            this._inputBox.Location = new System.Drawing.Point(0, 0);
            this._inputBox.MaxLength = 1300;
            this._inputBox.Name = "_inputBox";
            this._inputBox.Size = new System.Drawing.Size(127, 52);
            this._inputBox.TabIndex = 0;
            this._inputBox.Text = "";
            this._inputBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._inputBox_KeyPress);
            // 
            // Ctl_Chatboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.Name = "Ctl_Chatboard";
            this.Size = new System.Drawing.Size(252, 284);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this._rtbMenu.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private Ctl_RichTextBoxEx _rtbChatContent;
        private Ctl_RichTextBoxEx _inputBox;
        private System.Windows.Forms.ToolStripButton _tsbVoiceChat;
        private System.Windows.Forms.ToolStripButton _tsbImage;
        private System.Windows.Forms.ToolStripButton _tsbCaptureScreen;
        private System.Windows.Forms.ToolStripSplitButton _tsbSend;
        private System.Windows.Forms.ToolStripMenuItem _tsmiSendByCtrlEnter;
        private System.Windows.Forms.ToolStripMenuItem _tsmiSendByEnter;
        private System.Windows.Forms.ToolStripButton _tsmiColor;
        private System.Windows.Forms.ToolStripButton _tsbFont;
        private System.Windows.Forms.ContextMenuStrip _rtbMenu;
        private System.Windows.Forms.ToolStripMenuItem _tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem _tsmiPaste;
        private System.Windows.Forms.ToolStripButton _tsbShowChatHistory;
    }
}
