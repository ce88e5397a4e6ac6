/*
 * Keeps navigation inside this control: a request for a new window is cancelled, and this browser
 * navigates to the address in StatusText instead.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 浏览器控件。支持点击HTML超链接后在本控件内跳转。
    /// </summary>
    public class Ctl_Web : WebBrowser
    {
        /// <summary>
        /// 打开新页面。
        /// </summary>
        protected override void OnNewWindow(CancelEventArgs e)
        {
            base.OnNewWindow(e);
            e.Cancel = true;
            this.Navigate(this.StatusText, false);
        }
    }
}
