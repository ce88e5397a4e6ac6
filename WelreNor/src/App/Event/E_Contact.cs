/*
 * Relays the server's contact search, add and remove results to application subscribers. Each
 * handler, registered in the constructor, first re-posts itself onto the main form's thread. On
 * success it then updates local state: searched users go into AccountMgr, and added or removed
 * contact ids go into the ConfigMgr friend list. Finally it raises its event whether or not the
 * request succeeded.
 */
using System.Collections.Generic;
using WelreNor.DataType.ERP.User;
using WelreNor.DataMgr;
using WelreNor.Msgs;

namespace WelreNor.App.Event
{
    /// <summary>
    /// 用于触发客户端程序中有关联系人处理的类
    /// </summary>
    public class E_Contact
    {
        public E_Contact()
        {
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Contact_SearchContactResult), OnMsg_SearchContactResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Contact_AddResult), OnMsg_AddContactResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Contact_RemoveResult), OnMsg_RemoveContactResult);
        }

        /// <summary>
        /// 当搜索联系人得到结果后触发，该事件由应用程序实现
        /// </summary>
        /// <param name="requireID"></param>
        /// <param name="user"></param>
        public delegate void SearchContactResultEventHandler(long requireID, User user);
        public event SearchContactResultEventHandler OnSearchContactResult;
        /// <summary>
        /// The search event carries no success flag. The user is cached only on success, but
        /// subscribers are called either way with whatever user the message holds, so they must
        /// check it themselves.
        /// </summary>
        private void OnMsg_SearchContactResult(Msg msg)
        {
            // Re-posting through BeginInvoke keeps all cache writes and event calls on the UI
            // thread; the network thread returns without waiting.
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_SearchContactResult), new object[] { msg });
                return;
            }
            MSearchContactResult retSearchContact = msg as MSearchContactResult;
            if (retSearchContact.Success)
            {
                AccountMgr.Set(retSearchContact.User);
            }
            if (OnSearchContactResult != null)
            {
                OnSearchContactResult(retSearchContact.RequireID, retSearchContact.User);
            }
        }

        /// <summary>
        /// 当加入联系人请求得到结果后触发，该事件由应用程序实现
        /// </summary>
        public delegate void AddContactResultEventHandler(long account, List<long> contacts, bool success);
        public event AddContactResultEventHandler OnAddContactResult;
        private void OnMsg_AddContactResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_AddContactResult), new object[] { msg });
                return;
            }
            MAddContactResult retAddContact = msg as MAddContactResult;
            // The whole list of contact ids is added in one call. A failed result leaves the
            // friend list untouched but still reaches subscribers with success false.
            if (retAddContact.Success)
            {
                ConfigMgr.Items.AddFriend(retAddContact.ContactAccountIDs);
            }
            if (OnAddContactResult != null)
            {
                OnAddContactResult(retAddContact.AccountID, retAddContact.ContactAccountIDs, retAddContact.Success);
            }
        }

        /// <summary>
        /// 当删除联系人请求得到结果后触发，该事件由应用程序实现
        /// </summary>
        public delegate void RemoveContactResultEventHandler(long account, List<long> contacts, bool success);
        public event RemoveContactResultEventHandler OnRemoveContactResult;
        private void OnMsg_RemoveContactResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_RemoveContactResult), new object[] { msg });
                return;
            }
            MRemoveContactResult retRemoveContact = msg as MRemoveContactResult;
            // This mirrors the add handler: the ids are removed from the friend list only on
            // success, and subscribers always receive the flag to tell the cases apart.
            if (retRemoveContact.Success)
            {
                ConfigMgr.Items.RemoveFriend(retRemoveContact.ContactAccountIDs);
            }
            if (OnRemoveContactResult != null)
            {
                OnRemoveContactResult(retRemoveContact.AccountID, retRemoveContact.ContactAccountIDs, retRemoveContact.Success);
            }
        }
    }
}
