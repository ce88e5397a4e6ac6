using System.Windows.Forms;

namespace WelreNor.App.Event
{
    /// <summary>
    /// 登录后建立的隐藏窗口，以账户ID为标题，供本机其他程序按窗口发送消息给已登录的客户端
    /// </summary>
    public class Form_ReceiveWndMsg : Form
    {
        public long AccountId;

        public Form_ReceiveWndMsg(long accountId)
        {
            AccountId = accountId;
            Text = "Form_ReceiveWndMsg" + accountId.ToString();
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
        }
    }
}
