/*
 * Abstracts the tray icon so non-UI code can start and stop its flashing and subscribe to its
 * mouse clicks. The main form exposes an instance through IMainForm.INotifyIcon.
 */
using System.Windows.Forms;

namespace WelreNor.DataMgr
{
    /// <summary>
    /// The signature matches the WinForms mouse event pattern, so a form's handler can be forwarded
    /// without adaptation.
    /// </summary>
    public delegate void NotifyIconMouseClickEventHandler(object sender, MouseEventArgs e);

    public interface INotifyIcon
    {
        /// <summary>
        /// 开始闪烁托盘图标
        /// </summary>
        void StartFlashTrayIcon();

        /// <summary>
        /// 停止闪烁托盘图标
        /// </summary>
        void StopFlashTrayIcon();
        event NotifyIconMouseClickEventHandler MouseClick;
    }
}
