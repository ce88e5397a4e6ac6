using MimeKit;
using System;

namespace WelreNor.Net.Email.AlvatiaEmail.Mime
{
    /// <summary>
    /// 解析后的一封邮件，内容由 MimeKit 的 MimeMessage 给出。
    /// </summary>
    public class MailMessage
    {
        private readonly MimeMessage _msg;

        internal MailMessage(MimeMessage msg)
        {
            _msg = msg;
        }

        public string Subject
        {
            get { return _msg.Subject; }
        }

        public InternetAddressList From
        {
            get { return _msg.From; }
        }

        public DateTime DeliveryDate
        {
            get { return _msg.Date.LocalDateTime; }
        }

        /// <summary>
        /// 取第一个 mediaType 类型（如 "text/html"）的正文，没有时为 null。
        /// </summary>
        public string GetBody(string mediaType)
        {
            foreach (MimeEntity part in _msg.BodyParts)
            {
                TextPart text = part as TextPart;
                if (text != null && !text.IsAttachment && text.ContentType.IsMimeType(mediaType.Split('/')[0], mediaType.Split('/')[1]))
                {
                    return text.Text;
                }
            }
            return null;
        }
    }
}
