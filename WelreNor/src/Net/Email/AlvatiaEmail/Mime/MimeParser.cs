using MimeKit;
using System.IO;
using System.Text;

namespace WelreNor.Net.Email.AlvatiaEmail.Mime
{
    /// <summary>
    /// 把邮件原文解析成 MailMessage，解析交给 MimeKit。
    /// </summary>
    public static class MimeParser
    {
        public static MailMessage ParseFromString(string rawMail)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(rawMail)))
            {
                return new MailMessage(MimeMessage.Load(ms));
            }
        }

        /// <summary>
        /// 解析邮件文件；没有声明字符集的文本按 charset 解码。
        /// </summary>
        public static MailMessage Parse(string filePath, Encoding charset)
        {
            ParserOptions options = ParserOptions.Default.Clone();
            options.CharsetEncoding = charset;
            return new MailMessage(MimeMessage.Load(options, filePath));
        }
    }
}
