/*
 * Shows a custom message box that imitates MessageBox, with one set of buttons picked from a
 * MessageBoxButtons value. The static ShowDialog overloads fill in defaults and pass down to the
 * overload taking an owner, which builds the form and shows it modally. That overload returns the
 * DialogResult set by whichever button was clicked. The Show overloads build the same form but
 * show it modelessly and return nothing. The constructor hides every button, then shows only the
 * chosen set and centers the form; a sound shared by all instances plays each time a box appears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.UI.Controls;

using WelreNor.ResMgr;

namespace WelreNor.UI
{
    /// <summary>
    /// 系统信息框
    /// </summary>
    /// <remarks>
    /// 请使用Show或ShowDialog显示对话框，而不是使用构造函数。<br/>
    /// 类中提供了与MessageBox大量兼容的静态函数。
    /// </remarks>
    public class Form_MessageBox : Form_Base
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each button belongs to one MessageBoxButtons set, named by its prefix; buttons from
        /// different sets share screen positions, so only one set may be visible at a time.
        /// </summary>
        private Ctl_Button _bnOKCancel_OK;
        private Ctl_Button _bnOKCancel_Cancel;
        private Ctl_Button _bnAbortRetryIgnore_Retry;
        private Ctl_Button _bnAbortRetryIgnore_Abort;
        private Ctl_Button _bnAbortRetryIgnore_Ignore;
        private Ctl_Button _bnOK;
        private Ctl_Button _bnYesNo_Yes;
        private Ctl_Button _bnYesNo_No;
        private Ctl_Button _bnYesNoCancel_No;
        private Ctl_Button _bnYesNoCancel_Yes;
        private Ctl_Button _bnYesNoCancel_Cancel;
        private Ctl_Button _bnRetryCancel_Cancel;
        private Ctl_Button _bnRetryCancel_Retry;
        private System.Windows.Forms.Label _lblText;
        #region 静态函数
        /// <summary>
        /// 与MessageBox.Show兼容的静态函数
        /// </summary>
        /// <param name="text">消息</param>
        /// <returns>用户的响应</returns>
        public static DialogResult ShowDialog(string text)
        {
            // A caption of " 提  示 " is the default only on this modal path; the modeless
            // Show(string) passes a null caption instead.
            return Form_MessageBox.ShowDialog(text, " 提  示 ");
        }

        /// <summary>
        /// 与MessageBox.Show兼容的静态函数
        /// </summary>
        /// <param name="text">消息</param>
        /// <param name="caption">标题</param>
        /// <returns>用户的响应</returns>
        public static DialogResult ShowDialog(string text, string caption)
        {
            return Form_MessageBox.ShowDialog(text, caption, System.Windows.Forms.MessageBoxButtons.OK);
        }

        /// <summary>
        /// 与MessageBox.Show兼容的静态函数
        /// </summary>
        /// <param name="text">消息</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <returns>用户的响应</returns>
        public static DialogResult ShowDialog(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            // No owner is passed here, so the dialog has no explicit parent window.
            return ShowDialog(null, text, caption, buttons);
        }

        /// <summary>
        /// 与MessageBox.Show兼容的静态函数
        /// </summary>
        /// <param name="owner">父窗口</param>
        /// <param name="text">消息</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <returns>用户的响应</returns>
        public static DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, 
            string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            // A new form is built for each call; the constructor is private, so these static
            // methods and the Show overloads are the only way to create one.
            Form_MessageBox form = new Form_MessageBox(text, caption, buttons);
            // Blocks until the form closes, then returns the DialogResult set by the clicked
            // button's handler.
            return form.ShowDialog(owner);
        }

        /// <summary>
        /// 以MessageBox.Show函数的兼容方式显示对话框
        /// </summary>
        /// <param name="text">消息</param>
        public static void Show(string text)
        {
            // Unlike ShowDialog(string), no default caption is given, so the form's title is set
            // to null.
            Form_MessageBox.Show(text, null);
        }

        /// <summary>
        /// 以MessageBox.Show函数的兼容方式显示对话框
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        public static void Show(string text, string caption)
        {
            Form_MessageBox.Show(text, caption, System.Windows.Forms.MessageBoxButtons.OK);
        }

        /// <summary>
        /// 以MessageBox.Show函数的兼容方式显示对话框
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        public static void Show(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            Form_MessageBox form = new Form_MessageBox(text, caption, buttons);
            // Modeless: returns at once, so the caller never learns which button was clicked.
            form.Show();
        }
        #endregion 静态函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="text">消息</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        private Form_MessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons)
        {
            // Must run first, because the fields used below are created by InitializeComponent and
            // are null until then.
            InitializeComponent();
            _lblText.Text = text;
            this.Text = caption;

            // Only direct children of the form are checked, and any of type Ctl_Button is hidden.
            // For example, _bnOK, _bnAbortRetryIgnore_Retry and _bnYesNoCancel_No all sit at (146,
            // 123), so without this step they would overlap.
            foreach (Control ctl in this.Controls)
            {
                if (ctl is Ctl_Button)
                {
                    ctl.Visible = false;
                }
            }

            // Re-shows only the chosen set and focuses its first or positive button. For example,
            // YesNoCancel shows Yes, No and Cancel at x = 61, 146 and 230 and focuses Yes. Any
            // value not listed here leaves every button hidden.
            switch (buttons)
            {
                case System.Windows.Forms.MessageBoxButtons.OK:
                    _bnOK.Visible = true;
                    _bnOK.Focus();
                    break;
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    _bnAbortRetryIgnore_Ignore.Visible = _bnAbortRetryIgnore_Retry.Visible = _bnAbortRetryIgnore_Abort.Visible = true;
                    _bnAbortRetryIgnore_Abort.Focus();
                    break;
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    _bnOKCancel_Cancel.Visible = _bnOKCancel_OK.Visible = true;
                    _bnOKCancel_OK.Focus();
                    break;
                case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                    _bnRetryCancel_Cancel.Visible = _bnRetryCancel_Retry.Visible = true;
                    _bnRetryCancel_Retry.Focus();
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    _bnYesNo_No.Visible = _bnYesNo_Yes.Visible = true;
                    _bnYesNo_Yes.Focus();
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    _bnYesNoCancel_No.Visible = _bnYesNoCancel_Yes.Visible = _bnYesNoCancel_Cancel.Visible = true;
                    _bnYesNoCancel_Yes.Focus();
                    break;
            }

            // Centers on the screen when Parent is null, otherwise on the parent.
            if (this.Parent == null)
            {
                this.CenterToScreen();
            }
            else
            {
                this.CenterToParent();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // s_sp is one static player shared by every message box, so each box that appears
            // plays the same sound.
            s_sp.Play();
        }

        /// <summary>
        /// Every click handler below follows the same pattern: it sets DialogResult and then closes
        /// the form. The value set here is what ShowDialog returns to the caller. Buttons from
        /// different sets can map to the same value, as both Cancel buttons do.
        /// </summary>
        private void _bnAbortRetryIgnore_Ignore_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Ignore;
            this.Close();
        }

        /// <summary>
        /// Cancel in the Yes/No/Cancel set gives the same result as Cancel in the other sets, so
        /// callers cannot tell which set was shown.
        /// </summary>
        private void _bnYesNoCancel_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void _bnRetryCancel_Retry_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void _bnRetryCancel_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void _bnYesNoCancel_Yes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void _bnYesNo_Yes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void _bnYesNoCancel_No_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void _bnYesNo_No_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void _bnAbortRetryIgnore_Abort_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        private void _bnAbortRetryIgnore_Retry_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void _bnOKCancel_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void _bnOKCancel_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The lone OK button and the OK in OK/Cancel both return DialogResult.OK.
        /// </summary>
        private void _bnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 资源清理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer; base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 声音
        /// <summary>
        /// Loaded once, when the class is first used, from the resource given by Res.GetMusic, and
        /// shared by all instances through OnShown.
        /// </summary>
        static System.Media.SoundPlayer s_sp = new System.Media.SoundPlayer(Res.GetMusic("msgbox.wav"));
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_MessageBox));
            this._bnOKCancel_OK = new WelreNor.UI.Controls.Ctl_Button();
            this._bnOKCancel_Cancel = new WelreNor.UI.Controls.Ctl_Button();
            this._bnAbortRetryIgnore_Retry = new WelreNor.UI.Controls.Ctl_Button();
            this._bnAbortRetryIgnore_Abort = new WelreNor.UI.Controls.Ctl_Button();
            this._bnAbortRetryIgnore_Ignore = new WelreNor.UI.Controls.Ctl_Button();
            this._bnOK = new WelreNor.UI.Controls.Ctl_Button();
            this._bnYesNo_Yes = new WelreNor.UI.Controls.Ctl_Button();
            this._bnYesNo_No = new WelreNor.UI.Controls.Ctl_Button();
            this._bnYesNoCancel_No = new WelreNor.UI.Controls.Ctl_Button();
            this._bnYesNoCancel_Yes = new WelreNor.UI.Controls.Ctl_Button();
            this._bnYesNoCancel_Cancel = new WelreNor.UI.Controls.Ctl_Button();
            this._bnRetryCancel_Cancel = new WelreNor.UI.Controls.Ctl_Button();
            this._bnRetryCancel_Retry = new WelreNor.UI.Controls.Ctl_Button();
            this._lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.Location = new System.Drawing.Point(288, 1);
            this._sysbnMinnimize.Visible = false;
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.Location = new System.Drawing.Point(308, 1);
            this._sysbnMaximize.Visible = false;
            // 
            // _sysbnClose
            // 
            this._sysbnClose.Location = new System.Drawing.Point(328, 1);
            this._sysbnClose.Visible = false;
            // 
            // _bnOKCancel_OK
            // 
            this._bnOKCancel_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnOKCancel_OK.BackColor = System.Drawing.Color.Transparent;
            this._bnOKCancel_OK.Location = new System.Drawing.Point(103, 123);
            this._bnOKCancel_OK.Name = "_bnOKCancel_OK";
            this._bnOKCancel_OK.Size = new System.Drawing.Size(75, 23);
            this._bnOKCancel_OK.TabIndex = 4;
            this._bnOKCancel_OK.Text = "确定";
            this._bnOKCancel_OK.Click += new System.EventHandler(this._bnOKCancel_OK_Click);
            // 
            // _bnOKCancel_Cancel
            // 
            this._bnOKCancel_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnOKCancel_Cancel.BackColor = System.Drawing.Color.Transparent;
            this._bnOKCancel_Cancel.Location = new System.Drawing.Point(188, 123);
            this._bnOKCancel_Cancel.Name = "_bnOKCancel_Cancel";
            this._bnOKCancel_Cancel.Size = new System.Drawing.Size(75, 23);
            this._bnOKCancel_Cancel.TabIndex = 6;
            this._bnOKCancel_Cancel.Text = "取消";
            this._bnOKCancel_Cancel.Click += new System.EventHandler(this._bnOKCancel_Cancel_Click);
            // 
            // _bnAbortRetryIgnore_Retry
            // 
            this._bnAbortRetryIgnore_Retry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnAbortRetryIgnore_Retry.BackColor = System.Drawing.Color.Transparent;
            this._bnAbortRetryIgnore_Retry.Location = new System.Drawing.Point(146, 123);
            this._bnAbortRetryIgnore_Retry.Name = "_bnAbortRetryIgnore_Retry";
            this._bnAbortRetryIgnore_Retry.Size = new System.Drawing.Size(75, 23);
            this._bnAbortRetryIgnore_Retry.TabIndex = 7;
            this._bnAbortRetryIgnore_Retry.Text = "重试";
            this._bnAbortRetryIgnore_Retry.Click += new System.EventHandler(this._bnAbortRetryIgnore_Retry_Click);
            // 
            // _bnAbortRetryIgnore_Abort
            // 
            this._bnAbortRetryIgnore_Abort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnAbortRetryIgnore_Abort.BackColor = System.Drawing.Color.Transparent;
            this._bnAbortRetryIgnore_Abort.Location = new System.Drawing.Point(61, 123);
            this._bnAbortRetryIgnore_Abort.Name = "_bnAbortRetryIgnore_Abort";
            this._bnAbortRetryIgnore_Abort.Size = new System.Drawing.Size(75, 23);
            this._bnAbortRetryIgnore_Abort.TabIndex = 9;
            this._bnAbortRetryIgnore_Abort.Text = "终止";
            this._bnAbortRetryIgnore_Abort.Click += new System.EventHandler(this._bnAbortRetryIgnore_Abort_Click);
            // 
            // _bnAbortRetryIgnore_Ignore
            // 
            this._bnAbortRetryIgnore_Ignore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnAbortRetryIgnore_Ignore.BackColor = System.Drawing.Color.Transparent;
            this._bnAbortRetryIgnore_Ignore.Location = new System.Drawing.Point(231, 123);
            this._bnAbortRetryIgnore_Ignore.Name = "_bnAbortRetryIgnore_Ignore";
            this._bnAbortRetryIgnore_Ignore.Size = new System.Drawing.Size(75, 23);
            this._bnAbortRetryIgnore_Ignore.TabIndex = 10;
            this._bnAbortRetryIgnore_Ignore.Text = "忽略";
            this._bnAbortRetryIgnore_Ignore.Click += new System.EventHandler(this._bnAbortRetryIgnore_Ignore_Click);
            // 
            // _bnOK
            // 
            this._bnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnOK.BackColor = System.Drawing.Color.Transparent;
            this._bnOK.Location = new System.Drawing.Point(146, 123);
            this._bnOK.Name = "_bnOK";
            this._bnOK.Size = new System.Drawing.Size(75, 23);
            this._bnOK.TabIndex = 4;
            this._bnOK.Text = "确定";
            this._bnOK.Click += new System.EventHandler(this._bnOK_Click);
            // 
            // _bnYesNo_Yes
            // 
            this._bnYesNo_Yes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnYesNo_Yes.BackColor = System.Drawing.Color.Transparent;
            this._bnYesNo_Yes.Location = new System.Drawing.Point(103, 123);
            this._bnYesNo_Yes.Name = "_bnYesNo_Yes";
            this._bnYesNo_Yes.Size = new System.Drawing.Size(75, 23);
            this._bnYesNo_Yes.TabIndex = 13;
            this._bnYesNo_Yes.Text = "是";
            this._bnYesNo_Yes.Click += new System.EventHandler(this._bnYesNo_Yes_Click);
            // 
            // _bnYesNo_No
            // 
            this._bnYesNo_No.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnYesNo_No.BackColor = System.Drawing.Color.Transparent;
            this._bnYesNo_No.Location = new System.Drawing.Point(188, 123);
            this._bnYesNo_No.Name = "_bnYesNo_No";
            this._bnYesNo_No.Size = new System.Drawing.Size(75, 23);
            this._bnYesNo_No.TabIndex = 12;
            this._bnYesNo_No.Text = "否";
            this._bnYesNo_No.Click += new System.EventHandler(this._bnYesNo_No_Click);
            // 
            // _bnYesNoCancel_No
            // 
            this._bnYesNoCancel_No.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnYesNoCancel_No.BackColor = System.Drawing.Color.Transparent;
            this._bnYesNoCancel_No.Location = new System.Drawing.Point(146, 123);
            this._bnYesNoCancel_No.Name = "_bnYesNoCancel_No";
            this._bnYesNoCancel_No.Size = new System.Drawing.Size(75, 23);
            this._bnYesNoCancel_No.TabIndex = 12;
            this._bnYesNoCancel_No.Text = "否";
            this._bnYesNoCancel_No.Click += new System.EventHandler(this._bnYesNoCancel_No_Click);
            // 
            // _bnYesNoCancel_Yes
            // 
            this._bnYesNoCancel_Yes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnYesNoCancel_Yes.BackColor = System.Drawing.Color.Transparent;
            this._bnYesNoCancel_Yes.Location = new System.Drawing.Point(61, 123);
            this._bnYesNoCancel_Yes.Name = "_bnYesNoCancel_Yes";
            this._bnYesNoCancel_Yes.Size = new System.Drawing.Size(75, 23);
            this._bnYesNoCancel_Yes.TabIndex = 13;
            this._bnYesNoCancel_Yes.Text = "是";
            this._bnYesNoCancel_Yes.Click += new System.EventHandler(this._bnYesNoCancel_Yes_Click);
            // 
            // _bnYesNoCancel_Cancel
            // 
            this._bnYesNoCancel_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnYesNoCancel_Cancel.BackColor = System.Drawing.Color.Transparent;
            this._bnYesNoCancel_Cancel.Location = new System.Drawing.Point(230, 123);
            this._bnYesNoCancel_Cancel.Name = "_bnYesNoCancel_Cancel";
            this._bnYesNoCancel_Cancel.Size = new System.Drawing.Size(75, 23);
            this._bnYesNoCancel_Cancel.TabIndex = 14;
            this._bnYesNoCancel_Cancel.Text = "取消";
            this._bnYesNoCancel_Cancel.Click += new System.EventHandler(this._bnYesNoCancel_Cancel_Click);
            // 
            // _bnRetryCancel_Cancel
            // 
            this._bnRetryCancel_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnRetryCancel_Cancel.BackColor = System.Drawing.Color.Transparent;
            this._bnRetryCancel_Cancel.Location = new System.Drawing.Point(188, 123);
            this._bnRetryCancel_Cancel.Name = "_bnRetryCancel_Cancel";
            this._bnRetryCancel_Cancel.Size = new System.Drawing.Size(75, 23);
            this._bnRetryCancel_Cancel.TabIndex = 16;
            this._bnRetryCancel_Cancel.Text = "取消";
            this._bnRetryCancel_Cancel.Click += new System.EventHandler(this._bnRetryCancel_Cancel_Click);
            // 
            // _bnRetryCancel_Retry
            // 
            this._bnRetryCancel_Retry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bnRetryCancel_Retry.BackColor = System.Drawing.Color.Transparent;
            this._bnRetryCancel_Retry.Location = new System.Drawing.Point(102, 123);
            this._bnRetryCancel_Retry.Name = "_bnRetryCancel_Retry";
            this._bnRetryCancel_Retry.Size = new System.Drawing.Size(75, 23);
            this._bnRetryCancel_Retry.TabIndex = 15;
            this._bnRetryCancel_Retry.Text = "重试";
            this._bnRetryCancel_Retry.Click += new System.EventHandler(this._bnRetryCancel_Retry_Click);
            // 
            // _lblText
            // 
            this._lblText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblText.BackColor = System.Drawing.Color.Transparent;
            this._lblText.Enabled = false;
            this._lblText.Location = new System.Drawing.Point(38, 44);
            this._lblText.Name = "_lblText";
            this._lblText.Size = new System.Drawing.Size(285, 65);
            this._lblText.TabIndex = 17;
            this._lblText.Text = "label1";
            // 
            // Form_MessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 171);
            this.Controls.Add(this._lblText);
            this.Controls.Add(this._bnRetryCancel_Cancel);
            this.Controls.Add(this._bnRetryCancel_Retry);
            this.Controls.Add(this._bnYesNoCancel_Cancel);
            this.Controls.Add(this._bnYesNoCancel_Yes);
            this.Controls.Add(this._bnYesNo_Yes);
            this.Controls.Add(this._bnYesNoCancel_No);
            this.Controls.Add(this._bnYesNo_No);
            this.Controls.Add(this._bnAbortRetryIgnore_Ignore);
            this.Controls.Add(this._bnAbortRetryIgnore_Abort);
            this.Controls.Add(this._bnAbortRetryIgnore_Retry);
            this.Controls.Add(this._bnOKCancel_Cancel);
            this.Controls.Add(this._bnOKCancel_OK);
            this.Controls.Add(this._bnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_MessageBox";
            this.ShowInTaskbar = false;
            this.Text = "Form_MessageBox";
            this.TopMost = true;
            this.Controls.SetChildIndex(this._bnOK, 0);
            this.Controls.SetChildIndex(this._bnOKCancel_OK, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            this.Controls.SetChildIndex(this._bnOKCancel_Cancel, 0);
            this.Controls.SetChildIndex(this._bnAbortRetryIgnore_Retry, 0);
            this.Controls.SetChildIndex(this._bnAbortRetryIgnore_Abort, 0);
            this.Controls.SetChildIndex(this._bnAbortRetryIgnore_Ignore, 0);
            this.Controls.SetChildIndex(this._bnYesNo_No, 0);
            this.Controls.SetChildIndex(this._bnYesNoCancel_No, 0);
            this.Controls.SetChildIndex(this._bnYesNo_Yes, 0);
            this.Controls.SetChildIndex(this._bnYesNoCancel_Yes, 0);
            this.Controls.SetChildIndex(this._bnYesNoCancel_Cancel, 0);
            this.Controls.SetChildIndex(this._bnRetryCancel_Retry, 0);
            this.Controls.SetChildIndex(this._bnRetryCancel_Cancel, 0);
            this.Controls.SetChildIndex(this._lblText, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
