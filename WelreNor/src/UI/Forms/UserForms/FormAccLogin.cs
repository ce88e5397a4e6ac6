/*
 * Runs a borderless sign-in dialog. It fills the account box from a text file of remembered
 * accounts and hands the typed account and password to Apps.F_Account.LoginAccount, with its
 * inputs locked during that call. The register and forgot-password links hide this form, open a
 * modal child, and show this form again after the child closes. Cancel and the hidden try-use
 * button both only close the form.
 */
using WelreNor.App;
using WelreNor.Misc;
using WelreNor.UI.Controls;
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using WelreNor.ResMgr;
using System.Drawing;

namespace WelreNor.UI.Forms.UserForms
{
    /// <summary>
    /// Borderless sign-in dialog, fixed at 350x266, with rounded corners, kept above other windows.
    /// </summary>
    public class FormAccLogin : Form_Base
    {
        /// <summary>
        /// Owns the three image buttons built in InitializeComponent, so Dispose releases them
        /// along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Ctl_ImageTextButton _bnTryUse;
        private Ctl_ImageTextButton _bnLogin;
        private LinkLabel _lnkFetchPwd;
        private Label label2;
        private LinkLabel _lnkRegister;
        private ComboBox _cbbAccount;
        private Ctl_ImageTextButton _bnCancel;
        private TextBox _tbPwd;
        private Label label1;

        /// <summary>
        /// One account per line; the file order becomes the list order, and the first line is
        /// preselected.
        /// </summary>
        public static readonly string AccountsFilePath = $@"{PathHelper.AppDataFolder()}\Accounts.txt";

        /// <summary>
        /// True locks every input and action control during sign-in; Cancel stays enabled.
        /// </summary>
        private bool Logining
        {
            // The property has only a setter, so the lock state cannot be read back; assigning
            // false enables all six controls again.
            set
            {
                // disable input controls
                _cbbAccount.Enabled = !value;
                _tbPwd.Enabled = !value;
                _lnkFetchPwd.Enabled = !value;
                _lnkRegister.Enabled = !value;
                _bnLogin.Enabled = !value;
                _bnTryUse.Enabled = !value;
            }
        }

        public FormAccLogin()
        {
            InitializeComponent();

            // resize form
            this.BackgroundImage = Res.GetImage("LoginBG.png");
            // Region is built from ClientRectangle, so the size must be final first; resizing
            // afterwards would clip the form to the old shape.
            this.Height = 266;
            this.Region = new Region(GraphicsPathHelper.CalcRoundRectPath(this.ClientRectangle, 17));

            // read recently used accounts, and fill into account combobox
            if (File.Exists(AccountsFilePath))
            {
                // ReadAllLines keeps blank lines, so each blank line becomes an empty item, and a
                // blank first line leaves the preselected text empty.
                _cbbAccount.Items.AddRange(File.ReadAllLines(AccountsFilePath));
                // An empty file adds no items, and setting SelectedIndex to 0 on an empty list
                // would throw.
                if (_cbbAccount.Items.Count > 0)
                    _cbbAccount.SelectedIndex = 0;
            }
        }

        #region event handlers
        private void _lnkRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This form stays hidden while the modal child is open and reappears once it closes.
            this.Hide();
            Form_Register f = new Form_Register();
            f.ShowDialog(this);
            this.Show();
        }

        private void _lnkFetchPwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Hide();
            // The account box is overwritten with _accId after ShowDialog returns; the dialog
            // result is not checked first.
            FormFecthPwd f = new FormFecthPwd("");
            f.ShowDialog(this);
            _cbbAccount.Text = f._accId;// refill account id, when reget pwd success, it will be notify
            this.Show();
        }

        private void _bnLogin_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked here, not the mobile-number format.
            if (_cbbAccount.Text.Length == 0 || _tbPwd.Text.Length == 0)
            {
                MessageBox.Show(this,"手机和密码不能为空","提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // set login state to true
            Logining = true;

            // Logining is reset only after this call returns; an exception here skips the reset,
            // so the inputs stay disabled.
            Apps.F_Account.LoginAccount(_cbbAccount.Text, _tbPwd.Text);

            // set login complete
            Logining = false;

        }

        private void _bnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The button is created with Visible false, so this runs only if something shows it.
        /// </summary>
        private void _bnTryUse_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Control characters such as Backspace are let through, so editing still works; any other
        /// non-digit is dropped by setting Handled.
        /// </summary>
        private void _tbAccount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // only accept numbers
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Enter arrives as '\r'; the key is not marked Handled, so the text box still receives it
        /// after the click.
        /// </summary>
        private void _tbPwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the password box runs the same checks as clicking Login.
            if (e.KeyChar == '\r')
                _bnLogin.PerformClick();
        }

        /// <summary>
        /// Shown fires after the constructor has preselected the first account, so that text is
        /// already present for the check.
        /// </summary>
        private void FormAccLogin_Shown(object sender, EventArgs e)
        {
            // Focus jumps to the password only if the preselected account is a valid mobile
            // number.
            if(StringCheck.IsMobile(_cbbAccount.Text))
                _tbPwd.Focus();
        }

        #endregion

        #region windows form designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs account 0, password 1, try-use 2, login 3, cancel 4, register 5,
        /// forgot-password 6. With no border, Height equals the client height, so the constructor's
        /// Height of 266 matches ClientSize 350x266, which is also the minimum and maximum size.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccLogin));
            this._bnTryUse = new WelreNor.UI.Controls.Ctl_ImageTextButton(this.components);
            this._bnLogin = new WelreNor.UI.Controls.Ctl_ImageTextButton(this.components);
            this._lnkFetchPwd = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this._lnkRegister = new System.Windows.Forms.LinkLabel();
            this._cbbAccount = new System.Windows.Forms.ComboBox();
            this._bnCancel = new WelreNor.UI.Controls.Ctl_ImageTextButton(this.components);
            this._tbPwd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _bnTryUse
            // 
            this._bnTryUse.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnTryUse.AnimateStateChanging = false;
            this._bnTryUse.AutoChangeCheckStateOnClick = false;
            this._bnTryUse.BackColor = System.Drawing.Color.Transparent;
            this._bnTryUse.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnTryUse.BackColorHover = System.Drawing.Color.Coral;
            this._bnTryUse.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnTryUse.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnTryUse.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnTryUse.Column1Width = 3;
            this._bnTryUse.Column3Width = 3;
            this._bnTryUse.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnTryUse.ImgDisabled = null;
            this._bnTryUse.ImgHover = null;
            this._bnTryUse.ImgNormal = null;
            this._bnTryUse.ImgPush = null;
            this._bnTryUse.IsChecked = false;
            this._bnTryUse.Line1Height = 3;
            this._bnTryUse.Line3Height = 3;
            this._bnTryUse.Location = new System.Drawing.Point(84, 229);
            this._bnTryUse.Name = "_bnTryUse";
            this._bnTryUse.Size = new System.Drawing.Size(67, 23);
            this._bnTryUse.TabIndex = 2;
            this._bnTryUse.Text = "直接试用";
            this._bnTryUse.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnTryUse.TextMargin = 0;
            this._bnTryUse.TooltipCaption = null;
            this._bnTryUse.Visible = false;
            this._bnTryUse.Click += new System.EventHandler(this._bnTryUse_Click);
            // 
            // _bnLogin
            // 
            this._bnLogin.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnLogin.AnimateStateChanging = false;
            this._bnLogin.AutoChangeCheckStateOnClick = false;
            this._bnLogin.BackColor = System.Drawing.Color.Transparent;
            this._bnLogin.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnLogin.BackColorHover = System.Drawing.Color.Coral;
            this._bnLogin.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnLogin.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._bnLogin.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnLogin.Column1Width = 3;
            this._bnLogin.Column3Width = 3;
            this._bnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnLogin.ImgDisabled = null;
            this._bnLogin.ImgHover = null;
            this._bnLogin.ImgNormal = null;
            this._bnLogin.ImgPush = null;
            this._bnLogin.IsChecked = false;
            this._bnLogin.Line1Height = 3;
            this._bnLogin.Line3Height = 3;
            this._bnLogin.Location = new System.Drawing.Point(157, 229);
            this._bnLogin.Name = "_bnLogin";
            this._bnLogin.Size = new System.Drawing.Size(67, 23);
            this._bnLogin.TabIndex = 3;
            this._bnLogin.Text = "登录";
            this._bnLogin.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnLogin.TextMargin = 0;
            this._bnLogin.TooltipCaption = null;
            this._bnLogin.Click += new System.EventHandler(this._bnLogin_Click);
            // 
            // _lnkFetchPwd
            // 
            this._lnkFetchPwd.AutoSize = true;
            this._lnkFetchPwd.BackColor = System.Drawing.Color.Transparent;
            this._lnkFetchPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._lnkFetchPwd.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkFetchPwd.Location = new System.Drawing.Point(249, 183);
            this._lnkFetchPwd.Name = "_lnkFetchPwd";
            this._lnkFetchPwd.Size = new System.Drawing.Size(55, 13);
            this._lnkFetchPwd.TabIndex = 6;
            this._lnkFetchPwd.TabStop = true;
            this._lnkFetchPwd.Text = "忘记密码";
            this._lnkFetchPwd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkFetchPwd_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(40, 183);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "密码";
            // 
            // _lnkRegister
            // 
            this._lnkRegister.AutoSize = true;
            this._lnkRegister.BackColor = System.Drawing.Color.Transparent;
            this._lnkRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._lnkRegister.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this._lnkRegister.Location = new System.Drawing.Point(249, 157);
            this._lnkRegister.Name = "_lnkRegister";
            this._lnkRegister.Size = new System.Drawing.Size(55, 13);
            this._lnkRegister.TabIndex = 5;
            this._lnkRegister.TabStop = true;
            this._lnkRegister.Text = "注册帐号";
            this._lnkRegister.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lnkRegister_LinkClicked);
            // 
            // _cbbAccount
            // 
            this._cbbAccount.FormattingEnabled = true;
            this._cbbAccount.Location = new System.Drawing.Point(80, 154);
            this._cbbAccount.Name = "_cbbAccount";
            this._cbbAccount.Size = new System.Drawing.Size(158, 21);
            this._cbbAccount.TabIndex = 0;
            // 
            // _bnCancel
            // 
            this._bnCancel.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnCancel.AnimateStateChanging = false;
            this._bnCancel.AutoChangeCheckStateOnClick = false;
            this._bnCancel.BackColor = System.Drawing.Color.Transparent;
            this._bnCancel.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnCancel.BackColorHover = System.Drawing.Color.Coral;
            this._bnCancel.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnCancel.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._bnCancel.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnCancel.Column1Width = 3;
            this._bnCancel.Column3Width = 3;
            this._bnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnCancel.ImgDisabled = null;
            this._bnCancel.ImgHover = null;
            this._bnCancel.ImgNormal = null;
            this._bnCancel.ImgPush = null;
            this._bnCancel.IsChecked = false;
            this._bnCancel.Line1Height = 3;
            this._bnCancel.Line3Height = 3;
            this._bnCancel.Location = new System.Drawing.Point(234, 229);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(67, 23);
            this._bnCancel.TabIndex = 4;
            this._bnCancel.Text = "取消";
            this._bnCancel.TextAnchor = System.Windows.Forms.AnchorStyles.None;
            this._bnCancel.TextMargin = 0;
            this._bnCancel.TooltipCaption = null;
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // _tbPwd
            // 
            this._tbPwd.Location = new System.Drawing.Point(80, 180);
            this._tbPwd.Name = "_tbPwd";
            this._tbPwd.PasswordChar = '*';
            this._tbPwd.Size = new System.Drawing.Size(158, 20);
            this._tbPwd.TabIndex = 1;
            this._tbPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbPwd_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(40, 157);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "帐号";
            // 
            // FormAccLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CanDragClient = true;
            this.ClientSize = new System.Drawing.Size(350, 266);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._tbPwd);
            this.Controls.Add(this._bnCancel);
            this.Controls.Add(this._bnTryUse);
            this.Controls.Add(this._cbbAccount);
            this.Controls.Add(this._bnLogin);
            this.Controls.Add(this._lnkRegister);
            this.Controls.Add(this._lnkFetchPwd);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 266);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 266);
            this.Name = "FormAccLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录账户";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FormAccLogin_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
