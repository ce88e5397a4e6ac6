using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Net.Email
{
    /// <summary>
    /// 用自己的邮箱帐号经 SMTP 发信（MailKit），发完在调用者的线程上报告结果。
    /// </summary>
    public static class Email
    {
        public delegate void SendCompleteEventHandler(Exception error, object userToken);

        /// <summary>
        /// 每封信发完（成功时 error 为 null）。
        /// </summary>
        public static event SendCompleteEventHandler OnSendComplete;

        /// <summary>
        /// SMTP 服务器（设置 SmtpHost），不设时为发件邮箱域名前加 "smtp."。
        /// </summary>
        public static string SmtpHost = ConfigurationManager.AppSettings["SmtpHost"];

        /// <summary>
        /// SMTP 端口（设置 SmtpPort），默认 25。
        /// </summary>
        public static int SmtpPort = int.Parse(ConfigurationManager.AppSettings["SmtpPort"] ?? "25");

        /// <summary>
        /// 在后台发一封信。to 和 cc 的键是邮箱，值是姓名；attachments 每项是一个文件路径，空项跳过。
        /// </summary>
        public static void SendAsync(MyEmail from, Dictionary<string, string> to, Dictionary<string, string> cc,
            string subject, string body, bool bodyHtml, string[] attachments, object userToken)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                Exception error = null;
                try
                {
                    Send(from, to, cc, subject, body, bodyHtml, attachments);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (context != null)
                {
                    context.Post(delegate { RaiseSendComplete(error, userToken); }, null);
                }
                else
                {
                    RaiseSendComplete(error, userToken);
                }
            });
        }

        static void RaiseSendComplete(Exception error, object userToken)
        {
            SendCompleteEventHandler handler = OnSendComplete;
            if (handler != null)
            {
                handler(error, userToken);
            }
        }

        static void Send(MyEmail from, Dictionary<string, string> to, Dictionary<string, string> cc,
            string subject, string body, bool bodyHtml, string[] attachments)
        {
            MimeMessage msg = new MimeMessage();
            msg.From.Add(new MailboxAddress("", from.Addr));
            foreach (var v in to)
            {
                msg.To.Add(new MailboxAddress(v.Value, v.Key));
            }
            foreach (var v in cc)
            {
                msg.Cc.Add(new MailboxAddress(v.Value, v.Key));
            }
            msg.Subject = subject;
            BodyBuilder builder = new BodyBuilder();
            if (bodyHtml)
            {
                builder.HtmlBody = body;
            }
            else
            {
                builder.TextBody = body;
            }
            foreach (string file in attachments ?? new string[0])
            {
                if (file.Trim().Length > 0)
                {
                    builder.Attachments.Add(file.Trim());
                }
            }
            msg.Body = builder.ToMessageBody();

            string host = SmtpHost ?? "smtp." + from.Addr.Substring(from.Addr.IndexOf('@') + 1);
            using (SmtpClient client = new SmtpClient())
            {
                client.Connect(host, SmtpPort, SecureSocketOptions.Auto);
                // 服务器要求登录时才用帐号密码登录
                if (client.Capabilities.HasFlag(SmtpCapabilities.Authentication))
                {
                    client.Authenticate(from.Addr, from.Pwd);
                }
                client.Send(msg);
                client.Disconnect(true);
            }
        }
    }
}
