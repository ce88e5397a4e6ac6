/*
 * Fetches mail from a POP3 server, lists up to ten messages by subject, saves each selected
 * message as a local .eml file, and shows its sender, subject, time, size and HTML body. Connect
 * stores the server settings, and Reconnect builds one client on first use and reconnects it
 * before every list fetch or download. Selecting a message downloads its file if it is missing,
 * then ShowSelectedMail parses that file with the encoding named in the decode box. Parsed
 * messages are cached by UID, and changing the decode choice drops the current entry so its file
 * is parsed again.
 */
using WelreNor.Misc;
using WelreNor.Net.Email.AlvatiaEmail;
using WelreNor.Net.Email.AlvatiaEmail.POP3;
using WelreNor.Net.Email.AlvatiaEmail.Mime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WelreNor.UI.Forms.EmailCenter
{
    public partial class FormEmailCenter : Form
    {
        /// <summary>
        /// Built once by Reconnect; the settings fields below are read only at that moment.
        /// </summary>
        private POP3Client _pop3Client;
        private string _host;
        private int _port;
        private string _userName;
        private string _userPwd;
        private bool _enableSsl;

        /// <summary>
        /// Parsed messages keyed by UID, so selecting a message again skips reparsing its file.
        /// </summary>
        private Dictionary<string, MailMessage> _mailMsgs = new Dictionary<string, MailMessage>();

        /// <summary>
        /// Tag of the first selected list item, or null when nothing is selected.
        /// </summary>
        MailInfo SelectedMailInfo
        {
            get
            {
                if (_ctlEmailList.SelectedIndices.Count > 0)
                {
                    return _ctlEmailList.Items[_ctlEmailList.SelectedIndices[0]].Tag as MailInfo;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns null for a null or empty UID, and otherwise also creates the target folder. Each
        /// invalid file-name character becomes an underscore, so a UID of "a/b" maps to "a_b.eml"
        /// under the Mails folder.
        /// </summary>
        private string GetMailLocalFilePath(string mailUID)
        {
            if (string.IsNullOrEmpty(mailUID))
            {
                return null;
            }
            string fileName = mailUID;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c, '_');
            }
            string format = "{0}\\Mails\\{1}.eml";
            string filePath = string.Format(format, PathHelper.AppDataFolder(), fileName);
            PathHelper.CreateFolderForFile(filePath);
            return filePath;
        }

        /// <summary>
        /// 连接到指定的邮箱服务器。
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="userName"></param>
        /// <param name="userPwd"></param>
        /// <param name="enableSsl"></param>
        public void Connect(string host, int port, string userName, string userPwd, bool enableSsl)
        {
            _host = host;
            _port = port;
            _userName = userName;
            _userPwd = userPwd;
            _enableSsl = enableSsl;
            Reconnect();
        }

        /// <summary>
        /// 使用已存储的邮箱服务器参数重新连接服务器。
        /// </summary>
        public void Reconnect()
        {
            // Only the first call constructs the client; every later call reuses it and calls
            // Connect again.
            if (_pop3Client == null)
            {
                _pop3Client = new POP3Client(_host, _port, _userName, _userPwd, _enableSsl);
                _pop3Client.Charset = Encoding.GetEncoding("GB2312");
            }
            _pop3Client.Connect();
        }
        public FormEmailCenter()
        {
            InitializeComponent();
            // Picks the first decode option so that the decode box's text is a usable encoding
            // name.
            _cbbDecode.SelectedIndex = 0;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Fetches the message list as soon as the form is displayed.
            _tsbReceive.PerformClick();
        }

        private void _tsbReceive_Click(object sender, EventArgs e)
        {
            Reconnect();
            // The bar is scaled to the ten-message cap, and DoEvents lets it repaint before the
            // blocking list fetch.
            _pbProgress.Maximum = 10;
            _pbProgress.Value = 1;
            Application.DoEvents();
            List<MailInfo> mails = _pop3Client.GetMailList(true);
            _ctlEmailList.Items.Clear();
            // Takes at most the first ten entries. A message whose summary comes back empty is
            // skipped, so rows can be fewer than entries and each row finds its message through
            // its Tag, not its position.
            for (int i = 0; i < 10 && i < mails.Count; i++)
            {
                MailInfo mi = mails[i];
                string rawMail = _pop3Client.GetMailSummary(mi.Id, 5);
                if (!string.IsNullOrEmpty(rawMail))
                {
                    MailMessage mail = MimeParser.ParseFromString(rawMail);
                    _ctlEmailList.Items.Add(mail.Subject).Tag = mi;
                }
                _pbProgress.Value = i + 1;
            }
            // Resets the bar once all summaries are read.
            _pbProgress.Value = 0;
        }

        private void _ctlEmailList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Multi-selection is ignored, and a message is downloaded only when its local file
            // does not exist yet.
            if (_ctlEmailList.SelectedIndices.Count == 1)
            {
                string localMailFile = GetMailLocalFilePath(SelectedMailInfo.UID);
                if (!File.Exists(localMailFile))
                {
                    Reconnect();
                    _pop3Client.DownloadMail(SelectedMailInfo.Id, localMailFile);
                }
                ShowSelectedMail();
            }
        }

        private bool ShowSelectedMail()
        {
            if (SelectedMailInfo == null)
            {
                return false;
            }
            MailMessage mail = null;
            if (_mailMsgs.ContainsKey(SelectedMailInfo.UID))
            {
                mail = _mailMsgs[SelectedMailInfo.UID];
            }
            // On a cache miss, the saved file is parsed with the encoding named by the decode
            // box's text.
            if (mail == null)
            {
                string localMailFile = GetMailLocalFilePath(SelectedMailInfo.UID);
                mail = MimeParser.Parse(localMailFile, Encoding.GetEncoding(_cbbDecode.Text));
            }

            // A failed parse clears every field and caches nothing.
            if (mail == null)
            {
                _lblFrom.Text = null;
                _lblSubject.Text = null;
                _lblTime.Text = null;
                _lblSize.Text = null;
                _wbBody.DocumentText = null;
                return false;
            }

            _lblFrom.Text = mail.From.ToString();
            _lblSubject.Text = mail.Subject;
            _lblTime.Text = mail.DeliveryDate.ToString("yyyy-MM-dd hh:mm");
            // Integer division rounds down, so 1500 bytes shows "1 KB" and anything under 1024
            // shows "0 KB".
            _lblSize.Text = (SelectedMailInfo.Size / 1024).ToString() + " KB";
            // Received HTML is cleaned first, so the embedded browser runs none of its scripts.
            _wbBody.DocumentText = new Ganss.Xss.HtmlSanitizer().SanitizeDocument(mail.GetBody("text/html"));
            // Caches the message only after it has been shown.
            _mailMsgs[SelectedMailInfo.UID] = mail;
            return true;
        }

        private void _cbbDecode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedMailInfo != null && SelectedMailInfo.UID != null)
            {
                // Removing the entry makes ShowSelectedMail reparse the file with the newly chosen
                // encoding.
                _mailMsgs.Remove(SelectedMailInfo.UID);
            }
            ShowSelectedMail();
        }

        private void _ctlEmailList_MouseEnter(object sender, EventArgs e)
        {
            // Focus follows the pointer, moving to the list on entry and back to the body view on
            // leaving.
            _ctlEmailList.Focus();
        }

        private void _ctlEmailList_MouseLeave(object sender, EventArgs e)
        {
            _wbBody.Focus();
        }

        private void _ctlEmailList_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the single column 4 pixels narrower than the list.
            _ctlEmailList.Columns[0].Width = _ctlEmailList.Width - 4;
        }
    }
}
