using System.Windows.Forms;

namespace WelreNor.UI.Forms
{
	partial class Form_CoupleChat
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CoupleChat));
            this._tabcontrol = new System.Windows.Forms.TabControl();
            this._tabpageChat = new System.Windows.Forms.TabPage();
            this._chatboard = new WelreNor.UI.Controls.Ctl_Chatboard();
            this._tabPageShare = new System.Windows.Forms.TabPage();
            this._shareSettingCtl = new WelreNor.UI.Controls.Ctl_ShareSetting();
            this._tabcontrol.SuspendLayout();
            this._tabpageChat.SuspendLayout();
            this._tabPageShare.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.AccessibleDescription = null;
            this._sysbnMinnimize.AccessibleName = null;
            resources.ApplyResources(this._sysbnMinnimize, "_sysbnMinnimize");
            this._sysbnMinnimize.BackgroundImage = null;
            this._sysbnMinnimize.Font = null;
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.AccessibleDescription = null;
            this._sysbnMaximize.AccessibleName = null;
            resources.ApplyResources(this._sysbnMaximize, "_sysbnMaximize");
            this._sysbnMaximize.BackgroundImage = null;
            this._sysbnMaximize.Font = null;
            // 
            // _sysbnClose
            // 
            this._sysbnClose.AccessibleDescription = null;
            this._sysbnClose.AccessibleName = null;
            resources.ApplyResources(this._sysbnClose, "_sysbnClose");
            this._sysbnClose.BackgroundImage = null;
            this._sysbnClose.Font = null;
            // 
            // _tabcontrol
            // 
            this._tabcontrol.AccessibleDescription = null;
            this._tabcontrol.AccessibleName = null;
            resources.ApplyResources(this._tabcontrol, "_tabcontrol");
            this._tabcontrol.BackgroundImage = null;
            this._tabcontrol.Controls.Add(this._tabpageChat);
            this._tabcontrol.Controls.Add(this._tabPageShare);
            this._tabcontrol.Font = null;
            this._tabcontrol.Name = "_tabcontrol";
            this._tabcontrol.SelectedIndex = 0;
            // 
            // _tabpageChat
            // 
            this._tabpageChat.AccessibleDescription = null;
            this._tabpageChat.AccessibleName = null;
            resources.ApplyResources(this._tabpageChat, "_tabpageChat");
            this._tabpageChat.BackColor = System.Drawing.Color.White;
            this._tabpageChat.BackgroundImage = null;
            this._tabpageChat.Controls.Add(this._chatboard);
            this._tabpageChat.Font = null;
            this._tabpageChat.Name = "_tabpageChat";
            // 
            // _chatboard
            // 
            this._chatboard.AccessibleDescription = null;
            this._chatboard.AccessibleName = null;
            resources.ApplyResources(this._chatboard, "_chatboard");
            this._chatboard.BackColor = System.Drawing.Color.Transparent;
            this._chatboard.BackgroundImage = null;
            this._chatboard.CurrTextColor = System.Drawing.Color.Black;
            this._chatboard.CurrTextFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._chatboard.Font = null;
            this._chatboard.Name = "_chatboard";
            this._chatboard.VoiceChatEnableChanged += new WelreNor.UI.Controls.Ctl_Chatboard.VoiceChatEnableChangedEventHandler(this._chatboard_VoiceChatEnableChanged);
            this._chatboard.OnSendMsg += new WelreNor.UI.Controls.Ctl_Chatboard.SendEventHandler(this._chatboard_OnSendMsg);
            // 
            // _tabPageShare
            // 
            this._tabPageShare.AccessibleDescription = null;
            this._tabPageShare.AccessibleName = null;
            resources.ApplyResources(this._tabPageShare, "_tabPageShare");
            this._tabPageShare.BackColor = System.Drawing.Color.White;
            this._tabPageShare.BackgroundImage = null;
            this._tabPageShare.Controls.Add(this._shareSettingCtl);
            this._tabPageShare.Font = null;
            this._tabPageShare.Name = "_tabPageShare";
            // 
            // _shareSettingCtl
            // 
            this._shareSettingCtl.AccessibleDescription = null;
            this._shareSettingCtl.AccessibleName = null;
            resources.ApplyResources(this._shareSettingCtl, "_shareSettingCtl");
            this._shareSettingCtl.BackColor = System.Drawing.Color.Transparent;
            this._shareSettingCtl.BackgroundImage = null;
            this._shareSettingCtl.Font = null;
            this._shareSettingCtl.MaterOfSharedFiles = ((long)(0));
            this._shareSettingCtl.Name = "_shareSettingCtl";
            // 
            // Form_CoupleChat
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this._tabcontrol);
            this.Font = null;
            this.Name = "Form_CoupleChat";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Chat_FormClosed);
            this.Activated += new System.EventHandler(this.Form_Chat_Activated);
            this.Controls.SetChildIndex(this._tabcontrol, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            this._tabcontrol.ResumeLayout(false);
            this._tabpageChat.ResumeLayout(false);
            this._tabPageShare.ResumeLayout(false);
            this.ResumeLayout(false);
		
		}

		#endregion

		private Controls.Ctl_Chatboard _chatboard;
		private TabControl _tabcontrol;
		private TabPage _tabpageChat;
		private TabPage _tabPageShare;
		private Controls.Ctl_ShareSetting _shareSettingCtl;
	}
}
