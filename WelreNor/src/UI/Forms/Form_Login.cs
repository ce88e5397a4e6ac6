/*
 * Runs the login window: it lists remembered accounts, sends the typed account and password to
 * Apps.F_Account.LoginAccount, and waits for Apps.E_Account.LoginResult to either save the history
 * and close or re-enable the inputs. The constructor subscribes to three application events
 * through ListenMsg(true), and FormClosing removes them again with ListenMsg(false), so each form
 * instance attaches its handlers once. When no main form is registered yet, this form registers
 * itself as InterfaceMgr.IMainForm and creates the notify icon and file share manager exposed
 * through IMainForm. Network status events switch the login controls on and off through the
 * Enabled setter, and an accepted update notification closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WelreNor.UI.Controls;
using WelreNor.Net;
using WelreNor.Misc;
using WelreNor.DataMgr;
using WelreNor.App;

namespace WelreNor.UI.Forms
{
    /// <summary>
    /// LoginForm 的摘要说明。
    /// </summary>
    public class Form_Login : Form_Base, IMainForm
    {
        /// <summary>
        /// Backing field for RegForm; only the property below assigns it.
        /// </summary>
        private Form_Register _regForm;
        public Form_Register RegForm
        {
            get
            {
                // Each read of RegForm runs this check, so callers get the same instance only
                // while MiscFunc.NeedToNewForm keeps returning false for it.
                if (MiscFunc.NeedToNewForm(_regForm))
                {
                    _regForm = new Form_Register();
                }
                return _regForm;
            }
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Ctl_Button _bnLogin;
        private Ctl_Button _bnCancel;
        private ComboBox _cbbAccountId;
        private Ctl_TextBox _tbPassword;
        private Label label1;
        private Label label2;
        private LinkLabel _llblRegisterNewAccount;
        private LinkLabel _llFetchPassword;
        private ErrorProvider _errProvider;
        private CheckBox _cbRunWhenOPStart;
        private Label _lblNotice;
        private Ctl_ImageButton _bnDeleteCurrentAccount;

        /// <summary>
        /// Path is fixed at construction from the application data folder; nothing in this form
        /// reads or writes it.
        /// </summary>
        private readonly string AutoLoginFile = PathHelper.AppDataFolder() + "\\AutoLogin";

        /// <summary>
        /// 初始化 <see cref="T:Form_Login"/> 类的新实例。
        /// </summary>
        public Form_Login()
        {
            InitializeComponent();
            // The same auto-start check runs again in Form_Login_Shown.
            _cbRunWhenOPStart.Checked = AutoStart.IsAutoStart(
                "321课堂客户端",
                Application.ExecutablePath);
            _cbbAccountId.Focus();
            // The handlers are attached before the version check below is requested, so the update
            // notification handler is in place by then.
            ListenMsg(true);
            // 还没有主窗体时，登录窗体就是主窗体，带托盘图标和文件共享
            if (InterfaceMgr.IMainForm == null)
            {
                // The notify icon and file share manager are created only on this branch; if
                // another form was already the main form, both IMainForm properties of this form
                // return null.
                InterfaceMgr.IMainForm = this;
                _notifyIcon = new Ctl_NotifyIcon();
                _fileShareMgr = new FileShareMgr();
            }
            Apps.F_AutoUpdate.GetNewVersionInfo(Application.ProductVersion.ToString());
            // With a non-empty history the first stored entry is preselected. With an empty
            // history the box stays blank.
            _cbbAccountId.Items.AddRange(LoginHistroyMgr.LoginSuccessAccountHistroy);
            if (_cbbAccountId.Items.Count > 0)
            {
                _cbbAccountId.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Adds or removes the same three handlers. Removal works with a new delegate instance
        /// because delegates compare equal by target and method. Calling this with true twice would
        /// attach each handler twice.
        /// </summary>
        private void ListenMsg(bool listen)
        {
            if (listen)
            {
                Apps.E_Account.LoginResult += new WelreNor.App.Event.E_Account.LoginResultEventHandler(Event_LoginResult);
                Apps.E_AutoUpdate.OnAutoUpdateNewVersionNotificaion += 
                    new App.Event.E_AutoUpdate.AutoUpdateNewVersionNotification(E_AutoUpdate_OnAutoUpdateNewVersionNotificaion);
                Apps.Network.OnPeerConnectionStatusChanged += new Network.PeerConnectionStatusChangedEventHandler(Network_OnPeerConnectionStatusChanged);
            }
            else
            {
                Apps.E_Account.LoginResult -= new WelreNor.App.Event.E_Account.LoginResultEventHandler(Event_LoginResult);
                Apps.E_AutoUpdate.OnAutoUpdateNewVersionNotificaion -=
                    new App.Event.E_AutoUpdate.AutoUpdateNewVersionNotification(E_AutoUpdate_OnAutoUpdateNewVersionNotificaion);
                Apps.Network.OnPeerConnectionStatusChanged -= new Network.PeerConnectionStatusChangedEventHandler(Network_OnPeerConnectionStatusChanged);
            }
        }
        /// <summary>
        /// Matches the handler's signature so BeginInvoke can re-enter it on the UI thread.
        /// </summary>
        delegate void Delete_Network_OnPeerConnectionStatusChanged(string peerName,NetStatus newStatus);
        void Network_OnPeerConnectionStatusChanged(string peerName, NetStatus status)
        {
            // The event can arrive on a non-UI thread. The call is queued to the form's thread,
            // and the handler runs again there and takes the else branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delete_Network_OnPeerConnectionStatusChanged(Network_OnPeerConnectionStatusChanged),peerName,status);
            }
            else
            {
                // Uses this class's Enabled setter, not Control.Enabled. Connected enables the
                // login and link controls and shows the gray status text; any other status
                // disables them and shows the red text.
                this.Enabled = (status == NetStatus.Connected);
            }
        }
        void E_AutoUpdate_OnAutoUpdateNewVersionNotificaion(string version, ref bool doUpdate, bool forceUpdate)
        {
            // Compares parsed versions, not strings, so "1.10" ranks above "1.9"; a malformed
            // version string throws here.
            bool ifUpdate = (new Version(version) > new Version(Application.ProductVersion));
            // A forced update skips the prompt; otherwise the user is asked only when the offered
            // version is strictly newer.
            if (forceUpdate || ( ifUpdate? 
                (Form_MessageBox.ShowDialog("发现新版本，升级到新版本吗？", "", MessageBoxButtons.YesNo) == DialogResult.Yes):
                false))
            {
                // Reports the choice back through the ref flag and closes the login window so the
                // update can proceed.
                doUpdate = true;
                // Closing raises FormClosing, which detaches this handler and the others.
                this.Close();
            }
            else
            {
                doUpdate = false;
            }
        }
        private void Event_LoginResult(bool success)
        {
            if (success)
            {
                // History and password hash are saved only after a successful login, so failed
                // attempts never pollute the remembered list.
                LoginHistroyMgr.Add(_cbbAccountId.Text);
                LoginHistroyMgr.Save();
                // Overwrites any earlier stored hash with the hash of the password that just
                // succeeded.
                ConfigMgr.Items.HashedPassword = ConvertEx.ToHashString(_tbPassword.Text);
                // Closing is queued rather than run inline, because this handler runs while the
                // login result event is still being raised.
                this.BeginInvoke(new EventHandler(_bnCancel_Click));
            }
            else
            {
                // The message box is shown before the inputs are re-enabled.
                Form_MessageBox.Show("登录失败，请检查帐号和密码是否输入正确！", "错误", MessageBoxButtons.OK);
                // Failure restores the inputs that the login click disabled, so the user can try
                // again.
                this.Visible = true;
                _cbbAccountId.Enabled = true;
                _tbPassword.Enabled = true;
                _bnLogin.Enabled = true;
            }
        }
        /// <summary>
        /// 用户点了关闭按钮
        /// </summary>
        private void LoginForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Unsubscribes from the application-wide events; without this a closed form would keep
            // receiving login and update callbacks.
            ListenMsg(false);
        }

        private void _bnLogin_Click(object sender, System.EventArgs e)
        {
            string account = _cbbAccountId.Text;
            string password = _tbPassword.Text;
            // Both fields must be non-empty; the inputs are disabled until the login result event
            // arrives, which blocks a second submission.
            if (account.Length > 0 && password.Length > 0)
            {
                // These three controls are re-enabled only in the failure branch of
                // Event_LoginResult.
                _cbbAccountId.Enabled = false;
                _tbPassword.Enabled = false;
                _bnLogin.Enabled = false;
                Apps.F_Account.LoginAccount(account, _tbPassword.Text);
            }
            else
            {
                Form_MessageBox.ShowDialog("请输入正确的帐号和密码", "提示");
            }
        }



        /// <summary>
        /// Each RegForm access below re-runs the NeedToNewForm check.
        /// </summary>
        private void _llblRegisterNewAccount_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Hides this window while the modal registration dialog runs and shows it again
            // afterwards, whatever the outcome.
            this.Visible = false;
            // Creating the dialog's controls first means they exist when ReloadQQInputBox runs,
            // before the dialog is shown.
            RegForm.CreateControl();
            RegForm.ReloadQQInputBox();
            RegForm.ShowDialog();

            // A positive id means registration succeeded; the new id is put into the account box
            // and focus moves to the password.
            if (RegForm.NewAccountId > 0)
            {
                // The account box takes the id as text. It is not added to the history until a
                // login with it succeeds.
                _cbbAccountId.Text = RegForm.NewAccountId.ToString();
                _tbPassword.Focus();
            }
            this.Visible = true;
        }

        /// <summary>
        /// Also queued from Event_LoginResult after a successful login.
        /// </summary>
        private void _bnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void _llFetchPassword_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.Visible = false;
            // The recovery form is seeded with whatever is in the account box, which may be empty.
            UserForms.FormFecthPwd form = new UserForms.FormFecthPwd(_cbbAccountId.Text);
            form.ShowDialog();
            this.Visible = true;
        }

        /// <summary>
        /// Only shows or clears the error icon; it does not block a login, because _bnLogin_Click
        /// checks the lengths itself. Passing null clears the icon.
        /// </summary>
        private void _cbbAccountId_Validated(object sender, System.EventArgs e)
        {
            if (_cbbAccountId.Text.Length == 0)
            {
                _errProvider.SetError((Control)sender, "帐户不能为空");
            }
            else
            {
                _errProvider.SetError((Control)sender, null);
            }
        }

        /// <summary>
        /// Same pattern as the account box. An empty password shows the icon and any text clears
        /// it.
        /// </summary>
        private void _tbPassword_Validated(object sender, System.EventArgs e)
        {
            if (_tbPassword.Text.Length == 0)
            {
                _errProvider.SetError((Control)sender, "密码不能为空");
            }
            else
            {
                _errProvider.SetError((Control)sender, null);
            }
        }

        private void Form_Login_Shown(object sender, System.EventArgs e)
        {
            // Focus requested in the constructor has no effect before the window is visible, so it
            // is requested again once the form is shown.
            _cbbAccountId.Focus();
            _cbRunWhenOPStart.Checked = AutoStart.IsAutoStart(
                "321课堂客户端",
                Application.ExecutablePath);
        }

        #region IMainForm 成员

        private Ctl_NotifyIcon _notifyIcon;
        /// <summary>
        /// Null when this form did not become the main form in its constructor.
        /// </summary>
        public INotifyIcon INotifyIcon
        {
            get { return _notifyIcon; }
        }

        private FileShareMgr _fileShareMgr;
        public IFileShareMgr IFileShareMgr
        {
            get { return _fileShareMgr; }
        }

        public void RefreshTitle()
        {
            // Sets a fixed caption and ignores the login state.
            this.Text = "登录结果……";
        }

        public void TryClose()
        {
            // Ends the whole application, not only this form.
            Application.Exit();
        }

        #endregion

        private void _tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Both comparisons test the same key, so only Return triggers login.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                _bnLogin.PerformClick();
            }
        }

        private void _cbRunWhenOPStart_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the start-at-boot setting only when it differs from the current one; this
            // also keeps the assignment made while loading from causing a write.
            if (AutoStart.IsAutoStart(
                "321课堂客户端",
                Application.ExecutablePath) != _cbRunWhenOPStart.Checked)
            {
                // Passes the new checkbox state with the same entry name and executable path used
                // in the checks.
                AutoStart.SetAutoStart(_cbRunWhenOPStart.Checked,
                "321课堂客户端",
                Application.ExecutablePath);
            }
        }

        public void StartShakeContactName(long accountID)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void StopShakeContactName(long account)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void _bnDeleteCurrentAccount_Click(object sender, EventArgs e)
        {
            // Text typed by hand that is not in the list is still passed to the history removal,
            // but Items.Remove leaves the drop-down unchanged. Example: items [a, b], deleting a
            // selects b.
            string str2remove = this._cbbAccountId.Text;
            // Removes the entry from both the stored history and the drop-down, then selects the
            // first remaining entry or clears the text.
            LoginHistroyMgr.Remove(str2remove);
            this._cbbAccountId.Items.Remove(str2remove);
            if (this._cbbAccountId.Items.Count > 0)
            {
                this._cbbAccountId.SelectedIndex = 0;
            }
            else
            {
                this._cbbAccountId.Text = "";
            }
            // Saved after both collections have changed, so the stored history matches the
            // drop-down.
            LoginHistroyMgr.Save();
            // Disabled once no remembered accounts remain.
            this._bnDeleteCurrentAccount.Enabled = (this._cbbAccountId.Items.Count > 0);
        }

        private void _timerReportPeerNameToUdpServer_Tick(object sender, EventArgs e)
        {
            // The tick count lives in the timer's Tag, starting at null; on the third tick (about
            // 15 s at 5000 ms) the timer stops, offers the download, and closes the form.
            if (_timerReportPeerNameToUdpServer.Tag == null)
            {
                _timerReportPeerNameToUdpServer.Tag = 1;
            }
            else
            {
                _timerReportPeerNameToUdpServer.Tag = (int)_timerReportPeerNameToUdpServer.Tag + 1;
            }
            if ((int)_timerReportPeerNameToUdpServer.Tag >= 3)
            {
                // Stopped before the modal prompt because the prompt keeps pumping messages, and
                // further ticks would otherwise arrive while it is open.
                _timerReportPeerNameToUdpServer.Stop();
                if (DialogResult.Yes == MessageBox.Show("下载安装最新版本。", "", MessageBoxButtons.YesNo))
                {
                    Win32APIs.ShellExecute(0, "open", "http://downloads.example/client/setup.exe", "", "", 0);
                }
                Close();
            }
        }

        /// <summary>
        /// These explicit IMainForm members forward to the inherited Form members, so code that
        /// holds only the interface reaches this window's own state.
        /// </summary>
        bool IMainForm.Created
        {
            get
            {
                return Created;
            }
        }

        /// <summary>
        /// Runs the delegate on the UI thread and blocks until it returns. The BeginInvoke member
        /// below queues it and returns at once.
        /// </summary>
        object IMainForm.Invoke(Delegate method)
        {
            return Invoke(method);
        }

        IAsyncResult IMainForm.BeginInvoke(Delegate del)
        {
            return BeginInvoke(del);
        }

        /// <summary>
        /// Goes through Control.Visible directly. Unlike the Enabled member below, no member of
        /// this class hides it.
        /// </summary>
        bool IMainForm.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        string IMainForm.ProductName
        {
            get { return this.ProductName; }
        }

        private Ctl_HalfTransparentPanel ctl_HalfTransparentPanel1;
        private Ctl_ScrollTitle ctl_ScrollTitle1;
        /// <summary>
        /// Both this timer and _errProvider are created on the components container and are
        /// released with it in Dispose.
        /// </summary>
        private Timer _timerReportPeerNameToUdpServer;
        private Label label3;

        /// <summary>
        /// Hides the inherited Enabled with a setter only; it toggles the login and link controls
        /// and shows the connection status instead of disabling the whole form.
        /// </summary>
        public bool Enabled
        {
            set
            {
                // The chained assignment gives all three controls the same value. The cancel
                // button and the inputs are not affected.
                _bnLogin.Enabled = _llblRegisterNewAccount.Enabled = _llFetchPassword.Enabled = value;
                if (value)
                {
                    _lblNotice.Text = "状态：连接服务器成功。";
                    _lblNotice.ForeColor = Color.Gray;
                }
                else
                {
                    _lblNotice.Text = "状态：连接服务器……";
                    _lblNotice.ForeColor = Color.Red;
                }
            }
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released on explicit disposal; the finalizer path leaves
            // them to their own finalizers.
            if (disposing)
            {
                // components is null only if InitializeComponent did not run.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Login));
            this._bnLogin = new WelreNor.UI.Controls.Ctl_Button();
            this._bnCancel = new WelreNor.UI.Controls.Ctl_Button();
            this._cbbAccountId = new System.Windows.Forms.ComboBox();
            this._tbPassword = new WelreNor.UI.Controls.Ctl_TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._llblRegisterNewAccount = new System.Windows.Forms.LinkLabel();
            this._llFetchPassword = new System.Windows.Forms.LinkLabel();
            this._errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this._cbRunWhenOPStart = new System.Windows.Forms.CheckBox();
            this._lblNotice = new System.Windows.Forms.Label();
            this._bnDeleteCurrentAccount = new WelreNor.UI.Controls.Ctl_ImageButton();
            this.ctl_HalfTransparentPanel1 = new WelreNor.UI.Controls.Ctl_HalfTransparentPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_ScrollTitle1 = new WelreNor.UI.Controls.Ctl_ScrollTitle();
            this._timerReportPeerNameToUdpServer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._errProvider)).BeginInit();
            this.ctl_HalfTransparentPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _sysbnMinnimize
            // 
            this._sysbnMinnimize.Location = new System.Drawing.Point(587, 1);
            // 
            // _sysbnMaximize
            // 
            this._sysbnMaximize.Location = new System.Drawing.Point(607, 1);
            this._sysbnMaximize.Visible = false;
            // 
            // _sysbnClose
            // 
            this._sysbnClose.Location = new System.Drawing.Point(627, 1);
            // 
            // _bnLogin
            // 
            this._bnLogin.BackColor = System.Drawing.Color.Transparent;
            this._bnLogin.Color_ButtonBG_Bottom_Disabled = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(176)))), ((int)(((byte)(230)))), ((int)(((byte)(84)))));
            this._bnLogin.Color_ButtonBG_Bottom_Hover = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnLogin.Color_ButtonBG_Bottom_Normal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnLogin.Color_ButtonBG_Bottom_Pushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnLogin.Color_ButtonBG_Top_Disabled = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(104)))), ((int)(((byte)(255)))), ((int)(((byte)(111)))));
            this._bnLogin.Color_ButtonBG_Top_Hover = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnLogin.Color_ButtonBG_Top_Normal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this._bnLogin.Color_ButtonBG_Top_Pushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this._bnLogin.Color_ButtonText_Disabled = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnLogin.Color_ButtonText_Hover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnLogin.Color_ButtonText_Normal = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnLogin.Color_ButtonText_Pushed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnLogin.Location = new System.Drawing.Point(146, 117);
            this._bnLogin.Name = "_bnLogin";
            this._bnLogin.Size = new System.Drawing.Size(75, 23);
            this._bnLogin.TabIndex = 2;
            this._bnLogin.Text = "登录";
            this._bnLogin.Click += new System.EventHandler(this._bnLogin_Click);
            // 
            // _bnCancel
            // 
            this._bnCancel.BackColor = System.Drawing.Color.Transparent;
            this._bnCancel.Color_ButtonBG_Bottom_Disabled = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(176)))), ((int)(((byte)(230)))), ((int)(((byte)(84)))));
            this._bnCancel.Color_ButtonBG_Bottom_Hover = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnCancel.Color_ButtonBG_Bottom_Normal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnCancel.Color_ButtonBG_Bottom_Pushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnCancel.Color_ButtonBG_Top_Disabled = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(104)))), ((int)(((byte)(255)))), ((int)(((byte)(111)))));
            this._bnCancel.Color_ButtonBG_Top_Hover = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._bnCancel.Color_ButtonBG_Top_Normal = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this._bnCancel.Color_ButtonBG_Top_Pushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this._bnCancel.Color_ButtonText_Disabled = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnCancel.Color_ButtonText_Hover = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnCancel.Color_ButtonText_Normal = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnCancel.Color_ButtonText_Pushed = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._bnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnCancel.Location = new System.Drawing.Point(231, 117);
            this._bnCancel.Name = "_bnCancel";
            this._bnCancel.Size = new System.Drawing.Size(75, 23);
            this._bnCancel.TabIndex = 3;
            this._bnCancel.Text = "取消";
            this._bnCancel.Click += new System.EventHandler(this._bnCancel_Click);
            // 
            // _cbbAccountId
            // 
            this._cbbAccountId.Location = new System.Drawing.Point(91, 19);
            this._cbbAccountId.Name = "_cbbAccountId";
            this._cbbAccountId.Size = new System.Drawing.Size(151, 20);
            this._cbbAccountId.TabIndex = 0;
            this._cbbAccountId.Validated += new System.EventHandler(this._cbbAccountId_Validated);
            // 
            // _tbPassword
            // 
            this._tbPassword.Location = new System.Drawing.Point(91, 76);
            this._tbPassword.Name = "_tbPassword";
            this._tbPassword.PasswordChar = '*';
            this._tbPassword.Size = new System.Drawing.Size(151, 21);
            this._tbPassword.TabIndex = 1;
            this._tbPassword.Validated += new System.EventHandler(this._tbPassword_Validated);
            this._tbPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this._tbPassword_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(4, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "Email或ID或QQ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(34, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "输入密码";
            // 
            // _llblRegisterNewAccount
            // 
            this._llblRegisterNewAccount.AutoSize = true;
            this._llblRegisterNewAccount.BackColor = System.Drawing.Color.Transparent;
            this._llblRegisterNewAccount.Location = new System.Drawing.Point(278, 22);
            this._llblRegisterNewAccount.Name = "_llblRegisterNewAccount";
            this._llblRegisterNewAccount.Size = new System.Drawing.Size(53, 12);
            this._llblRegisterNewAccount.TabIndex = 4;
            this._llblRegisterNewAccount.TabStop = true;
            this._llblRegisterNewAccount.Text = "注册帐号";
            this._llblRegisterNewAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._llblRegisterNewAccount_LinkClicked);
            // 
            // _llFetchPassword
            // 
            this._llFetchPassword.AutoSize = true;
            this._llFetchPassword.BackColor = System.Drawing.Color.Transparent;
            this._llFetchPassword.Location = new System.Drawing.Point(278, 79);
            this._llFetchPassword.Name = "_llFetchPassword";
            this._llFetchPassword.Size = new System.Drawing.Size(53, 12);
            this._llFetchPassword.TabIndex = 6;
            this._llFetchPassword.TabStop = true;
            this._llFetchPassword.Text = "找回密码";
            this._llFetchPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._llFetchPassword_LinkClicked);
            // 
            // _errProvider
            // 
            this._errProvider.ContainerControl = this;
            // 
            // _cbRunWhenOPStart
            // 
            this._cbRunWhenOPStart.AutoSize = true;
            this._cbRunWhenOPStart.BackColor = System.Drawing.Color.Transparent;
            this._cbRunWhenOPStart.Location = new System.Drawing.Point(8, 124);
            this._cbRunWhenOPStart.Name = "_cbRunWhenOPStart";
            this._cbRunWhenOPStart.Size = new System.Drawing.Size(108, 16);
            this._cbRunWhenOPStart.TabIndex = 7;
            this._cbRunWhenOPStart.Text = "开机时自动启动";
            this._cbRunWhenOPStart.UseVisualStyleBackColor = false;
            this._cbRunWhenOPStart.CheckedChanged += new System.EventHandler(this._cbRunWhenOPStart_CheckedChanged);
            // 
            // _lblNotice
            // 
            this._lblNotice.AutoSize = true;
            this._lblNotice.BackColor = System.Drawing.Color.Transparent;
            this._lblNotice.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._lblNotice.ForeColor = System.Drawing.Color.Red;
            this._lblNotice.Location = new System.Drawing.Point(8, 148);
            this._lblNotice.Name = "_lblNotice";
            this._lblNotice.Size = new System.Drawing.Size(113, 12);
            this._lblNotice.TabIndex = 8;
            this._lblNotice.Text = "正在连接服务器……";
            // 
            // _bnDeleteCurrentAccount
            // 
            this._bnDeleteCurrentAccount.AnimateStateChanging = true;
            this._bnDeleteCurrentAccount.AnimatenStateChangingSize = new System.Drawing.Point(1, 1);
            this._bnDeleteCurrentAccount.AutoChangeCheckStateOnClick = false;
            this._bnDeleteCurrentAccount.BackColor = System.Drawing.Color.Transparent;
            this._bnDeleteCurrentAccount.BackColorBR = System.Drawing.Color.WhiteSmoke;
            this._bnDeleteCurrentAccount.BackColorHover = System.Drawing.Color.Coral;
            this._bnDeleteCurrentAccount.BackColorPushed = System.Drawing.Color.DarkGreen;
            this._bnDeleteCurrentAccount.BackColorTL = System.Drawing.Color.LightCoral;
            this._bnDeleteCurrentAccount.ButtonState = WelreNor.UI.Controls.RichButtonState.Normal;
            this._bnDeleteCurrentAccount.Column1Width = 3;
            this._bnDeleteCurrentAccount.Column3Width = 3;
            this._bnDeleteCurrentAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this._bnDeleteCurrentAccount.ImgDisabled = ((System.Drawing.Image)(resources.GetObject("_bnDeleteCurrentAccount.ImgDisabled")));
            this._bnDeleteCurrentAccount.ImgHover = ((System.Drawing.Image)(resources.GetObject("_bnDeleteCurrentAccount.ImgHover")));
            this._bnDeleteCurrentAccount.ImgNormal = ((System.Drawing.Image)(resources.GetObject("_bnDeleteCurrentAccount.ImgNormal")));
            this._bnDeleteCurrentAccount.ImgPush = ((System.Drawing.Image)(resources.GetObject("_bnDeleteCurrentAccount.ImgPush")));
            this._bnDeleteCurrentAccount.IsChecked = false;
            this._bnDeleteCurrentAccount.Line1Height = 3;
            this._bnDeleteCurrentAccount.Line3Height = 3;
            this._bnDeleteCurrentAccount.Location = new System.Drawing.Point(252, 18);
            this._bnDeleteCurrentAccount.Name = "_bnDeleteCurrentAccount";
            this._bnDeleteCurrentAccount.Size = new System.Drawing.Size(20, 20);
            this._bnDeleteCurrentAccount.TabIndex = 10;
            this._bnDeleteCurrentAccount.Text = "ctl_ImageButton1";
            this._bnDeleteCurrentAccount.TooltipCaption = "删除这个帐号记录";
            this._bnDeleteCurrentAccount.Click += new System.EventHandler(this._bnDeleteCurrentAccount_Click);
            // 
            // ctl_HalfTransparentPanel1
            // 
            this.ctl_HalfTransparentPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_HalfTransparentPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(200)))), ((int)(((byte)(240)))), ((int)(((byte)(200)))));
            this.ctl_HalfTransparentPanel1.Border = true;
            this.ctl_HalfTransparentPanel1.Controls.Add(this.label3);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._tbPassword);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._bnLogin);
            this.ctl_HalfTransparentPanel1.Controls.Add(this.label2);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._lblNotice);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._llFetchPassword);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._bnCancel);
            this.ctl_HalfTransparentPanel1.Controls.Add(this.label1);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._bnDeleteCurrentAccount);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._llblRegisterNewAccount);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._cbRunWhenOPStart);
            this.ctl_HalfTransparentPanel1.Controls.Add(this._cbbAccountId);
            this.ctl_HalfTransparentPanel1.Location = new System.Drawing.Point(313, 324);
            this.ctl_HalfTransparentPanel1.Name = "ctl_HalfTransparentPanel1";
            this.ctl_HalfTransparentPanel1.Size = new System.Drawing.Size(333, 168);
            this.ctl_HalfTransparentPanel1.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.label3.Location = new System.Drawing.Point(89, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(198, 31);
            this.label3.TabIndex = 11;
            this.label3.Text = "提示：如果使用QQ号登录，请在QQ号前加“Q”，例如“Q1234567”";
            // 
            // ctl_ScrollTitle1
            // 
            this.ctl_ScrollTitle1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ctl_ScrollTitle1.BackColor = System.Drawing.Color.Transparent;
            this.ctl_ScrollTitle1.Border = false;
            this.ctl_ScrollTitle1.Font = new System.Drawing.Font("KaiTi_GB2312", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ctl_ScrollTitle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(140)))), ((int)(((byte)(9)))));
            this.ctl_ScrollTitle1.Location = new System.Drawing.Point(375, 65);
            this.ctl_ScrollTitle1.Name = "ctl_ScrollTitle1";
            this.ctl_ScrollTitle1.ScrollStartEventDelay = 0D;
            this.ctl_ScrollTitle1.ScrollStopEventDelay = 0D;
            this.ctl_ScrollTitle1.ScrollTimerInterval = 5;
            this.ctl_ScrollTitle1.Size = new System.Drawing.Size(240, 227);
            this.ctl_ScrollTitle1.TabIndex = 12;
            this.ctl_ScrollTitle1.Title = "“321学堂”是一款网络授课软件，老师可以选择收费或免费教学，学生通过本软件可以" +
    "听到低价优质的课程。课堂上，用户可以使用电子白板、视频、语音，可以在白板中用鼠标" +
    "写字画图，导入office文件、图片、flash、网页等，并在白板中编辑，老师还可以控制" +
    "学生权限，保证上课纪律。此外，用户之间也可以聊天，讨论。";
            // 
            // _timerReportPeerNameToUdpServer
            // 
            this._timerReportPeerNameToUdpServer.Interval = 5000;
            this._timerReportPeerNameToUdpServer.Tick += new System.EventHandler(this._timerReportPeerNameToUdpServer_Tick);
            // 
            // Form_Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(656, 501);
            this.Controls.Add(this.ctl_HalfTransparentPanel1);
            this.Controls.Add(this.ctl_ScrollTitle1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Form_Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录321学堂";
            this.Shown += new System.EventHandler(this.Form_Login_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.Controls.SetChildIndex(this.ctl_ScrollTitle1, 0);
            this.Controls.SetChildIndex(this.ctl_HalfTransparentPanel1, 0);
            this.Controls.SetChildIndex(this._sysbnColorSetting, 0);
            this.Controls.SetChildIndex(this._sysbnMinnimize, 0);
            this.Controls.SetChildIndex(this._sysbnMaximize, 0);
            this.Controls.SetChildIndex(this._sysbnClose, 0);
            ((System.ComponentModel.ISupportInitialize)(this._errProvider)).EndInit();
            this.ctl_HalfTransparentPanel1.ResumeLayout(false);
            this.ctl_HalfTransparentPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
