using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Forms
{
    /// <summary>
    /// 全局消息窗口：收集程序各处发出的提示（如 Data.ReadFont 的缺少字体警告），一个窗口里依次列出
    /// </summary>
    public class Form_GlobalMessage : Form
    {
        private static Form_GlobalMessage _form;

        private readonly TextBox _tbMessages;

        public Form_GlobalMessage()
        {
            this.Text = "消息";
            this.ClientSize = new Size(420, 240);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            _tbMessages = new TextBox();
            _tbMessages.Multiline = true;
            _tbMessages.ReadOnly = true;
            _tbMessages.ScrollBars = ScrollBars.Vertical;
            _tbMessages.Dock = DockStyle.Fill;
            this.Controls.Add(_tbMessages);
        }

        /// <summary>
        /// 所有已收集的消息
        /// </summary>
        public string Messages
        {
            get { return _tbMessages.Text; }
        }

        /// <summary>
        /// 把消息加到全局消息窗口并显示它；在其他线程调用时转到主窗口的线程
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="msg">消息</param>
        /// <param name="withDateTime">是否在消息前加上时间</param>
        public static void AppendMessageAndShowForm(string title, string msg, bool withDateTime)
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.InvokeRequired)
            {
                main.BeginInvoke(new Action<string, string, bool>(AppendMessageAndShowForm), title, msg, withDateTime);
                return;
            }

            if (_form == null || _form.IsDisposed)
                _form = new Form_GlobalMessage();

            _form.Text = title;
            string line = (withDateTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " : "") + title + "：" + msg;
            _form._tbMessages.AppendText(line + Environment.NewLine);
            if (!_form.Visible)
                _form.Show();
            _form.BringToFront();
        }
    }
}
