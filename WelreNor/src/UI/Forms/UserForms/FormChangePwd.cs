/*
 * Dialog for changing the password: the user enters the old password and the new one twice. The OK
 * handler checks the two new entries locally, then hands both passwords to the requirement object
 * given to the constructor. That object's boolean reply decides which message is shown and which
 * DialogResult is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelreNor;
using WelreNor.ResMgr;
using WelreNor.UI.Controls;

namespace WelreNor.UI.Forms.UserForms
{
	public class FormChangePwd : Form_Base
	{
		/// <summary>
		/// Performs the actual password change; kept for the form's lifetime and used only by the
		/// OK handler.
		/// </summary>
		private IFormChangePwdRequirement _iRequirement;

		private IContainer components;

		private Label label1;

		private TextBox _tbPwdOld;

		private TextBox _tbPwdNew;

		private Label label2;

		private TextBox _tbPwdNew2;

		private Label label3;

		private Ctl_ImageTextButton _bnOK;

		private Ctl_ImageTextButton _bnCancel;

		public FormChangePwd(IFormChangePwdRequirement iRequirement)
		{
			_iRequirement = iRequirement;
			InitializeComponent();
			BackgroundImage = Res.GetImage("DBG.png");
		}

		protected virtual void _bnOK_Click(object sender, EventArgs e)
		{
			// Runs before the empty check, so two blank new-password boxes pass here and are
			// caught by the next check.
			if (_tbPwdNew.Text != _tbPwdNew2.Text)
			{
				MessageBox.Show(this, "两次输入的新密码不一致，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (string.IsNullOrEmpty(_tbPwdNew.Text))
			{
				MessageBox.Show(this, "新密码不能为空", "提示");
				return;
			}
			// The old password is not checked locally; it is passed as typed.
			if (_iRequirement.ServerChangePwd(_tbPwdOld.Text, _tbPwdNew.Text))
			{
				MessageBox.Show(this, "成功，请牢记新密码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				Close();
				DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(this, "修改失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				DialogResult = DialogResult.Cancel;
			}
		}

		private void _bnCancel_Click(object sender, EventArgs e)
		{
			Close();
			DialogResult = DialogResult.Cancel;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormChangePwd));
			label1 = new Label();
			_tbPwdOld = new TextBox();
			_tbPwdNew = new TextBox();
			label2 = new Label();
			_tbPwdNew2 = new TextBox();
			label3 = new Label();
			_bnOK = new Ctl_ImageTextButton(components);
			_bnCancel = new Ctl_ImageTextButton(components);
			SuspendLayout();
			resources.ApplyResources(_sysbnMinnimize, "_sysbnMinnimize");
			resources.ApplyResources(_sysbnMaximize, "_sysbnMaximize");
			resources.ApplyResources(_sysbnClose, "_sysbnClose");
			resources.ApplyResources(_sysbnColorSetting, "_sysbnColorSetting");
			resources.ApplyResources(label1, "label1");
			label1.BackColor = Color.Transparent;
			label1.Name = "label1";
			resources.ApplyResources(_tbPwdOld, "_tbPwdOld");
			_tbPwdOld.Name = "_tbPwdOld";
			resources.ApplyResources(_tbPwdNew, "_tbPwdNew");
			_tbPwdNew.Name = "_tbPwdNew";
			resources.ApplyResources(label2, "label2");
			label2.BackColor = Color.Transparent;
			label2.Name = "label2";
			resources.ApplyResources(_tbPwdNew2, "_tbPwdNew2");
			_tbPwdNew2.Name = "_tbPwdNew2";
			resources.ApplyResources(label3, "label3");
			label3.BackColor = Color.Transparent;
			label3.Name = "label3";
			resources.ApplyResources(_bnOK, "_bnOK");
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
			_bnOK.ImgFocus = null;
			_bnOK.ImgHover = null;
			_bnOK.ImgNormal = null;
			_bnOK.ImgPush = null;
			_bnOK.IsChecked = false;
			_bnOK.Line1Height = 3;
			_bnOK.Line3Height = 3;
			_bnOK.Name = "_bnOK";
			_bnOK.TextAnchor = AnchorStyles.None;
			_bnOK.TextMargin = 0;
			_bnOK.TooltipCaption = null;
			_bnOK.Click += new EventHandler(_bnOK_Click);
			resources.ApplyResources(_bnCancel, "_bnCancel");
			_bnCancel.AnimatenStateChangingSize = new Point(1, 1);
			_bnCancel.AnimateStateChanging = false;
			_bnCancel.AutoChangeCheckStateOnClick = false;
			_bnCancel.BackColorBR = Color.WhiteSmoke;
			_bnCancel.BackColorHover = Color.Coral;
			_bnCancel.BackColorPushed = Color.DarkGreen;
			_bnCancel.BackColorTL = Color.LightCoral;
			_bnCancel.ButtonState = RichButtonState.Normal;
			_bnCancel.Column1Width = 3;
			_bnCancel.Column3Width = 3;
			_bnCancel.Cursor = Cursors.Hand;
			_bnCancel.ImgDisabled = null;
			_bnCancel.ImgFocus = null;
			_bnCancel.ImgHover = null;
			_bnCancel.ImgNormal = null;
			_bnCancel.ImgPush = null;
			_bnCancel.IsChecked = false;
			_bnCancel.Line1Height = 3;
			_bnCancel.Line3Height = 3;
			_bnCancel.Name = "_bnCancel";
			_bnCancel.TextAnchor = AnchorStyles.None;
			_bnCancel.TextMargin = 0;
			_bnCancel.TooltipCaption = null;
			_bnCancel.Click += new EventHandler(_bnCancel_Click);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_bnCancel);
			Controls.Add(_bnOK);
			Controls.Add(_tbPwdNew2);
			Controls.Add(label3);
			Controls.Add(_tbPwdNew);
			Controls.Add(label2);
			Controls.Add(_tbPwdOld);
			Controls.Add(label1);
			MaximizeBox = false;
			Name = "FormChangePwd";
			Controls.SetChildIndex(label1, 0);
			Controls.SetChildIndex(_tbPwdOld, 0);
			Controls.SetChildIndex(label2, 0);
			Controls.SetChildIndex(_tbPwdNew, 0);
			Controls.SetChildIndex(label3, 0);
			Controls.SetChildIndex(_tbPwdNew2, 0);
			Controls.SetChildIndex(_bnOK, 0);
			Controls.SetChildIndex(_bnCancel, 0);
			Controls.SetChildIndex(_sysbnMinnimize, 0);
			Controls.SetChildIndex(_sysbnMaximize, 0);
			Controls.SetChildIndex(_sysbnClose, 0);
			Controls.SetChildIndex(_sysbnColorSetting, 0);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
