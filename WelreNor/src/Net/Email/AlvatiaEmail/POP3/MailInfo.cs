namespace WelreNor.Net.Email.AlvatiaEmail.POP3
{
    /// <summary>
    /// 邮箱里一封邮件的编号、唯一标识和大小（POP3 的 LIST 和 UIDL）。
    /// </summary>
    public class MailInfo
    {
        /// <summary>
        /// 邮件在本次会话中的编号，从 1 开始。
        /// </summary>
        public int Id;
        /// <summary>
        /// 服务器给邮件的唯一标识，不取时为 null。
        /// </summary>
        public string UID;
        /// <summary>
        /// 邮件大小（字节）。
        /// </summary>
        public int Size;
    }
}
