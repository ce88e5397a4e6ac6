/*
 * Serializable data holders for an email template: subject, body with an HTML flag that starts
 * true, and attachments kept in one string. Recipients are a list of rows, each with a name, an
 * address and a state string. Every field starts as an empty string or an empty list, so a fresh
 * template has no null members.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.DataType.EDM
{
    [Serializable]
    public class ReceiverListRow
    {
        /// <summary>姓名</summary>
        public string Name;
        /// <summary>EMail的地址</summary>
        public string Email;
        /// <summary>状态</summary>
        public string State;
    }

    [Serializable]
    public class EmailTemplete
    {
        /// <summary>抬头</summary>
        public string Subject = "";
        /// <summary>正文</summary>
        public string Body = "";
        /// <summary>正文是否是Html格式</summary>
        public bool BodyHtml = true;
        /// <summary>附件</summary>
        public string Attachments = "";

        /// <summary>收件人</summary>
        public List<ReceiverListRow> ReceiverListState=new List<ReceiverListRow>();
    }
}
