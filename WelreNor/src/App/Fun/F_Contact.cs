/*
 * Builds contact search, add and remove requests and sends each one over TCP. Add and remove stamp
 * the request with AccountMgr.MeId, so they need a logged-in account, and search passes groupSize
 * and groupIndex through unchanged.
 */
using System.Collections.Generic;
using WelreNor.DataMgr;
using WelreNor.DataType.ERP.User;
using WelreNor.Msgs;

namespace WelreNor.App.Fun
{
    public class F_Contact
    {
        public void SearchContact(Dictionary<string, string> searchKeys, int groupSize, int groupIndex)
        {
            Apps.Network.TcpSend(new MSearchContact(searchKeys, groupSize, groupIndex));
        }
        public void AddContact(List<long> contactAccountIDs)
        {
            Apps.Network.TcpSend(new MAddContact(AccountMgr.MeId, contactAccountIDs));
        }
        public void RemoveContact(List<long> contactAccountIDs)
        {
            Apps.Network.TcpSend(new MRemoveContact(AccountMgr.MeId, contactAccountIDs));
        }
    }
}
