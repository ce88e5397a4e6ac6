using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace WelreNor.UI
{
    /// <summary>
    /// 下载文件并显示进度；下载成功后关闭窗口并回调 handler(本地文件名)
    /// </summary>
    public class Form_DownloadFile : Form
    {
        public delegate void DownloadFileCompleteEventHandler(string localFileName);

        private Label _lblUrl;
        private ProgressBar _progressBar;
        private WebClient _webClient = new WebClient();
        private string _localFileName;
        private DownloadFileCompleteEventHandler _handler;

        private Form_DownloadFile(string url, string localFileName, DownloadFileCompleteEventHandler handler)
        {
            _localFileName = localFileName;
            _handler = handler;

            _lblUrl = new Label() { Text = "正在下载 " + url, Dock = DockStyle.Top, Height = 30, AutoEllipsis = true };
            _progressBar = new ProgressBar() { Dock = DockStyle.Top, Height = 20 };
            Controls.Add(_progressBar);
            Controls.Add(_lblUrl);
            Text = "下载文件";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 50);

            _webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(_webClient_DownloadProgressChanged);
            _webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(_webClient_DownloadFileCompleted);
            string folder = Path.GetDirectoryName(localFileName);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            _webClient.DownloadFileAsync(new Uri(url), localFileName);
        }

        public static void Show(string url, string localFileName, DownloadFileCompleteEventHandler handler)
        {
            new Form_DownloadFile(url, localFileName, handler).Show();
        }

        private void _webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            _progressBar.Value = e.ProgressPercentage;
        }

        private void _webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            Close();
            if (e.Error != null)
            {
                MessageBox.Show("下载失败：" + e.Error.Message);
                return;
            }
            if (!e.Cancelled && _handler != null)
                _handler(_localFileName);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _webClient.CancelAsync();
            base.OnFormClosing(e);
        }
    }
}
