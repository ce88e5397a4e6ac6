using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Forms
{
    /// <summary>
    /// 共享文件下载完成的提示窗
    /// </summary>
    public class Form_DownloadFileCompleteNotice : Form
    {
        public Form_DownloadFileCompleteNotice(string fullPath)
        {
            Label lbl = new Label() { Text = "文件已下载到：\r\n" + fullPath, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Button bnOK = new Button() { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            bnOK.Click += delegate { Close(); };
            Controls.Add(lbl);
            Controls.Add(bnOK);
            Text = "下载完成";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(300, 100);
        }
    }
}
