/*
 * Dialog for recovering a password by account, where the account is a mobile number. The
 * constructor pre-fills the box. The fetch button accepts the entry only if it passes the
 * mobile-number check and stores it in the public _accId field. The close button just closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelreNor;
using WelreNor.Misc;
using WelreNor.ResMgr;
using WelreNor.UI.Controls;

namespace WelreNor.UI.Forms.UserForms
{
	public class FormFecthPwd : Form_Base
	{
		public string _accId;

		private IContainer components;

		private TextBox _tbAccount;

		private Label label1;

		private Ctl_ImageTextButton _bnFetchPwd;

		private Ctl_ImageTextButton _bnOK;

		public FormFecthPwd(string accId)
		{
			InitializeComponent();
			BackgroundImage = Res.GetImage("FetchPwdBG.png");
			// Only the text box is filled here; _accId stays unset until a valid fetch click.
			_tbAccount.Text = accId;
		}

		protected virtual void _bnFetchPwd_Click(object sender, EventArgs e)
		{
			// On invalid input _accId keeps its previous value, null if never set.
			if (!StringCheck.IsMobile(_tbAccount.Text))
			{
				MessageBox.Show(this, "请输入正确的手机号！", "提示");
				_tbAccount.Focus();
			}
			else
			{
				_accId = _tbAccount.Text;
			}
		}

		private void _bnOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormFecthPwd));
			_tbAccount = new TextBox();
			label1 = new Label();
			_bnFetchPwd = new Ctl_ImageTextButton(components);
			_bnOK = new Ctl_ImageTextButton(components);
			SuspendLayout();
			_tbAccount.Location = new Point(163, 153);
			_tbAccount.Name = "_tbAccount";
			_tbAccount.Size = new Size(147, 20);
			_tbAccount.TabIndex = 0;
			label1.AutoSize = true;
			label1.BackColor = Color.Transparent;
			label1.Location = new Point(46, 157);
			label1.Name = "label1";
			label1.Size = new Size(100, 13);
			label1.TabIndex = 2;
			label1.Text = "帐号 (您的手机号)";
			_bnFetchPwd.AnimatenStateChangingSize = new Point(1, 1);
			_bnFetchPwd.AnimateStateChanging = false;
			_bnFetchPwd.AutoChangeCheckStateOnClick = false;
			_bnFetchPwd.BackColorBR = Color.WhiteSmoke;
			_bnFetchPwd.BackColorHover = Color.Coral;
			_bnFetchPwd.BackColorPushed = Color.DarkGreen;
			_bnFetchPwd.BackColorTL = Color.LightCoral;
			_bnFetchPwd.ButtonState = RichButtonState.Normal;
			_bnFetchPwd.Column1Width = 3;
			_bnFetchPwd.Column3Width = 3;
			_bnFetchPwd.Cursor = Cursors.Hand;
			_bnFetchPwd.ImgDisabled = null;
			_bnFetchPwd.ImgHover = null;
			_bnFetchPwd.ImgNormal = null;
			_bnFetchPwd.ImgPush = null;
			_bnFetchPwd.IsChecked = false;
			_bnFetchPwd.Line1Height = 3;
			_bnFetchPwd.Line3Height = 3;
			_bnFetchPwd.Location = new Point(325, 153);
			_bnFetchPwd.Name = "_bnFetchPwd";
			_bnFetchPwd.Size = new Size(75, 23);
			_bnFetchPwd.TabIndex = 1;
			_bnFetchPwd.Text = "获取密码";
			_bnFetchPwd.TextAnchor = AnchorStyles.None;
			_bnFetchPwd.TextMargin = 0;
			_bnFetchPwd.TooltipCaption = null;
			_bnFetchPwd.Click += new EventHandler(_bnFetchPwd_Click);
			_bnOK.AnimatenStateChangingSize = new Point(1, 1);
			_bnOK.AnimateStateChanging = false;
			_bnOK.AutoChangeCheckStateOnClick = false;
			_bnOK.BackColorBR = Color.WhiteSmoke;
			_bnOK.BackColorHover = Color.Coral;
			_bnOK.BackColorPushed = Color.DarkGreen;
			_bnOK.BackColorTL = Color.LightCoral;
			_bnOK.ButtonState = RichButtonState.Normal;
			_bnOK.Column1Width = 3;
			_bnOK.Column3Width = 3;
			_bnOK.Cursor = Cursors.Hand;
			_bnOK.ImgDisabled = null;
			_bnOK.ImgHover = null;
			_bnOK.ImgNormal = null;
			_bnOK.ImgPush = null;
			_bnOK.IsChecked = false;
			_bnOK.Line1Height = 3;
			_bnOK.Line3Height = 3;
			_bnOK.Location = new Point(416, 153);
			_bnOK.Name = "_bnOK";
			_bnOK.Size = new Size(75, 23);
			_bnOK.TabIndex = 3;
			_bnOK.Text = "关闭";
			_bnOK.TextAnchor = AnchorStyles.None;
			_bnOK.TextMargin = 0;
			_bnOK.TooltipCaption = null;
			_bnOK.Click += new EventHandler(_bnOK_Click);
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImageLayout = ImageLayout.None;
			CanDragClient = true;
			ClientSize = new Size(550, 218);
			Controls.Add(_bnOK);
			Controls.Add(_bnFetchPwd);
			Controls.Add(_tbAccount);
			Controls.Add(label1);
			FormBorderStyle = FormBorderStyle.None;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			Name = "FormFecthPwd";
			StartPosition = FormStartPosition.CenterParent;
			Text = "找回密码";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
