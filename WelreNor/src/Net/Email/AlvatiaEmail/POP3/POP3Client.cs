using MailKit.Net.Pop3;
using MailKit.Security;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WelreNor.Net.Email.AlvatiaEmail.POP3
{
    /// <summary>
    /// POP3 收信客户端，协议部分交给 MailKit 的 Pop3Client。
    /// </summary>
    public class POP3Client
    {
        private readonly string _host;
        private readonly int _port;
        private readonly string _userName;
        private readonly string _userPwd;
        private readonly bool _enableSsl;
        private readonly Pop3Client _client = new Pop3Client();

        /// <summary>
        /// 把邮件文本转成字符串时用的编码。
        /// </summary>
        public Encoding Charset = Encoding.Default;

        public POP3Client(string host, int port, string userName, string userPwd, bool enableSsl)
        {
            _host = host;
            _port = port;
            _userName = userName;
            _userPwd = userPwd;
            _enableSsl = enableSsl;
        }

        /// <summary>
        /// 连接并登录；已连接时什么也不做。
        /// </summary>
        public void Connect()
        {
            if (_client.IsConnected && _client.IsAuthenticated)
            {
                return;
            }
            if (!_client.IsConnected)
            {
                _client.Connect(_host, _port, _enableSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
            }
            _client.Authenticate(_userName, _userPwd);
        }

        /// <summary>
        /// 取邮件列表（编号和大小），withUID 为 true 时也取每封邮件的唯一标识。
        /// </summary>
        public List<MailInfo> GetMailList(bool withUID)
        {
            IList<int> sizes = _client.GetMessageSizes();
            IList<string> uids = withUID ? _client.GetMessageUids() : null;
            List<MailInfo> mails = new List<MailInfo>();
            for (int i = 0; i < sizes.Count; i++)
            {
                mails.Add(new MailInfo { Id = i + 1, Size = sizes[i], UID = uids == null ? null : uids[i] });
            }
            return mails;
        }

        /// <summary>
        /// 取邮件的头和正文的前 lines 行（同 POP3 的 TOP 命令）。
        /// </summary>
        public string GetMailSummary(int id, int lines)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                _client.GetStream(id - 1).CopyTo(ms);
                string[] rawLines = Charset.GetString(ms.ToArray()).Split('\n');
                StringBuilder sb = new StringBuilder();
                int bodyLine = -1;
                foreach (string line in rawLines)
                {
                    if (bodyLine >= lines)
                    {
                        break;
                    }
                    sb.Append(line).Append('\n');
                    if (bodyLine >= 0)
                    {
                        bodyLine++;
                    }
                    else if (line.TrimEnd('\r').Length == 0)
                    {
                        bodyLine = 0;
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 把整封邮件原样存到文件。
        /// </summary>
        public void DownloadMail(int id, string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                _client.GetStream(id - 1).CopyTo(fs);
            }
        }
    }
}
