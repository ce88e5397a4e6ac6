/*
 * Bit flags that combine freely; All is 0x1F, the OR of the five items, and Unknown (0) means
 * none.
 */
using System;

namespace WelreNor.Net.Email.AlvatiaEmail.IMAP4
{
    [Flags]
    public enum IMAP4MailboxStatusData
    {
        Unknown = 0x0,
        MESSAGES = 0x1,
        RECENT = 0x2,
        UIDNEXT = 0x4,
        UIDVALIDITY = 0x8,
        UNSEEN = 0x10,
        All = MESSAGES | RECENT | UIDNEXT | UIDVALIDITY | UNSEEN
    }
}
