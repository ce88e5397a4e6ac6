/*
 * Wraps a WinForms NotifyIcon as the app's tray icon. The constructor builds a two-item
 * right-click menu, sets a "not logged in" tooltip and listens for login results to show the
 * account name instead. Flashing starts a 400 ms timer whose ticks swap the icon through a
 * two-icon Ring, plays a sound on each start request, and stopping resets to the first icon. Tray
 * clicks and the first menu item both reach subscribers through this class's MouseClick event,
 * while the second item asks the main form to close. InterfaceMgr.IMainForm and the icon resources
 * must be available before construction.
 */
using System;
using System.Drawing;
using System.Media;
using System.Timers;
using System.Windows.Forms;
using WelreNor.App;
using WelreNor.DataMgr;
using WelreNor.Misc;
using WelreNor.ResMgr;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 状态栏图标控件
    /// </summary>
    public class Ctl_NotifyIcon : IDisposable, INotifyIcon
    {

        private NotifyIcon _notifyIcon;
        //动画
        private System.Timers.Timer _timerFlash = new System.Timers.Timer(400);
        /// <summary>
        /// The elapsed handler shows Current and then moves to the next entry, and
        /// StopFlashTrayIcon restores First.
        /// </summary>
        private Ring<Icon> _iconsFlash = new Ring<Icon>(new Icon[] { Res.GetIcon("TrayIcon_Main.ico"), Res.GetIcon("TrayIcon_White.ico") });
        //系统托盘图标下的右键菜单
        private ContextMenuStrip _trayMenu;

        //音乐
        private static SoundPlayer s_sp = new SoundPlayer(Application.StartupPath + @"\Resources\Music\msg.wav");

        public Ctl_NotifyIcon()
        {
            _timerFlash.Elapsed += new ElapsedEventHandler(_timerFlashTrayIcon_Elapsed);

            _trayMenu = new ContextMenuStrip();
            _trayMenu.Items.Add("打开主界面(Ctrl+Alt+X)");
            _trayMenu.Items.Add("关闭" + InterfaceMgr.IMainForm.ProductName);
            // A new Font is built from the item's own font so only the style changes to bold.
            _trayMenu.Items[0].Font = new Font(_trayMenu.Items[0].Font, FontStyle.Bold); //突出显示
            _trayMenu.Items[0].Click += new EventHandler(MainForm_Click);
            // Both items share one handler, which tells them apart by comparing sender to each
            // item.
            _trayMenu.Items[1].Click += new EventHandler(MainForm_Click);

            _notifyIcon = new NotifyIcon();
            _notifyIcon.Icon = _iconsFlash.Current;
            _notifyIcon.Visible = true;
            _notifyIcon.ContextMenuStrip = _trayMenu;
            _notifyIcon.Text = InterfaceMgr.IMainForm.ProductName + "（未登录）";
            _notifyIcon.MouseClick += new MouseEventHandler(_notifyIcon_MouseClick);

            Apps.E_Account.LoginResult += new WelreNor.App.Event.E_Account.LoginResultEventHandler(E_Account_LoginResult);
        }

        void E_Account_LoginResult(bool success)
        {
            if (success)
            {
                // A failed login leaves the earlier tooltip text unchanged.
                _notifyIcon.Text = AccountMgr.Me.ToString_AccountName();
            }
        }
        public void Dispose()
        {
            this._timerFlash.Dispose();
            // Hiding the icon removes it from the tray at once instead of leaving it there after
            // disposal.
            this._notifyIcon.Visible = false;
        }
        /// <summary>
        /// 开始闪动
        /// </summary>
        public void StartFlashTrayIcon()
        {
            // Repeated calls while flashing keep the running timer as it is, but the sound still
            // plays on each call.
            if (!this._timerFlash.Enabled)
            {
                this._timerFlash.Start();
            }
            s_sp.Play();
        }
        /// <summary>
        /// 停止闪动
        /// </summary>
        public void StopFlashTrayIcon()
        {
            this._timerFlash.Stop();
            // Resetting to First keeps the icon from staying on whichever image the last tick
            // showed.
            this._notifyIcon.Icon = this._iconsFlash.First;
        }
        #region 动画
        private void _timerFlashTrayIcon_Elapsed(object sender, ElapsedEventArgs e)
        {
            this._notifyIcon.Icon = this._iconsFlash.Current;
            this._iconsFlash.MoveToNext();
        }
        #endregion
        /// <summary>
        /// 鼠标单击
        /// </summary>
        public event NotifyIconMouseClickEventHandler MouseClick;
        private void _notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // With no subscriber, tray clicks are dropped.
            if (this.MouseClick != null)
            {
                this.MouseClick(sender, e);
            }
        }

        private void MainForm_Click(object sender, EventArgs e)
        {
            if (sender == this._trayMenu.Items[0])
            {
                // Opening the main form is routed through the click path as a synthetic single
                // left click, with this object as sender.
                this._notifyIcon_MouseClick(this, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            }
            else if (sender == this._trayMenu.Items[1])
            {
                InterfaceMgr.IMainForm.TryClose();
            }
        }

        public void ShowBalloonTip(int timeout, string tipTitle, string tipText, ToolTipIcon tipIcon)
        {
            this._notifyIcon.ShowBalloonTip(timeout, tipTitle, tipText, tipIcon);
        }

        public bool Visible
        {
            get
            {
                return this._notifyIcon.Visible;
            }
            set
            {
                this._notifyIcon.Visible = value;
            }
        }

        public string Text
        {
            get
            {
                return this._notifyIcon.Text;
            }
            set
            {
                this._notifyIcon.Text = value;
            }
        }
    }

}
