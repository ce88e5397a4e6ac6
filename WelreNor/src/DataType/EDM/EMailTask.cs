using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WelreNor.DataType.EDM
{
    /// <summary>
    /// 发送 EMail 的任务类(Email Task)
    /// </summary>
    public class EmailTask
    {      
        /// <summary>任务名称(发送抬头)</summary>
        private string _emailTaskName;
        /// <summary>收件人列表与姓名</summary>
        private Dictionary<string, string> _receiverEmailAndName;
        /// <summary>收件人列表和状态(是否已经发送)</summary>
        private Dictionary<string, string> _receiverEmailAndStatus;
        /// <summary>邮件主题</summary>
        private string _emailCaption;
        /// <summary>邮件正文</summary>
        private string _emailBody;
        /// <summary>邮件内容是否为Html格式</summary>
        private bool _isEmailBodyHtml;
        /// <summary>附件列表</summary>
        private List<string> _attachments;
    }
}
