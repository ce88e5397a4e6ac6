using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI
{
    /// <summary>
    /// 耗时操作期间显示的等待提示窗；用 using 包住操作，Dispose 时关闭
    /// </summary>
    public class Form_Wait : Form
    {
        private Label _lblText;

        public Form_Wait(string text)
        {
            _lblText = new Label() { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(_lblText);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ControlBox = false;
            ClientSize = new Size(260, 60);
        }

        public static IDisposable ShowWaitForm(string text)
        {
            Form_Wait form = new Form_Wait(text);
            form.Show();
            Application.DoEvents();
            form.Refresh();
            return form;
        }
    }
}
