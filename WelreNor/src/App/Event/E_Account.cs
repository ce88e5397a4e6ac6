/*
 * Turns the server's account replies into events for the UI and keeps the client's account state
 * in step with them. The constructor registers one handler per reply type on Apps.Network. Each
 * handler first re-posts itself to the main form's thread when called from another thread, then
 * casts the message to its concrete type, updates AccountMgr and ConfigMgr on success, and finally
 * raises its public event. Login loads the user's config and opens a hidden window for window
 * messages, and logout saves that config and clears AccountMgr.Me, so for one account login must
 * come before logout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using WelreNor.DataMgr;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.NetEdu;
using WelreNor.Msgs;
using System.Drawing;

namespace WelreNor.App.Event
{
    public class E_Account
    {
        #region 快速方法：
        /// <summary>
        /// Hidden window created on each successful login, given the logged-in account ID.
        /// </summary>
        private Form_ReceiveWndMsg s_receiveWndMsg = null;
        /// <summary>
        /// Shared by all instances; the sound file is resolved relative to the application startup
        /// folder.
        /// </summary>
        private static SoundPlayer s_sp = new SoundPlayer(Application.StartupPath + "\\Resources\\Music\\BecomingOnline.wav");
        #endregion

        /// <summary>
        /// Needs Apps.Network to exist already; Apps.Init builds this object once, so each handler
        /// is registered a single time.
        /// </summary>
        public E_Account()
        {
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_LoginResult), OnMsg_LoginResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_RegisterResult), OnMsg_RegAccountResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_FetchPasswordResult), OnMsg_FetchPassworResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_GetAccountInfoResult), OnMsg_GetAccountInfoResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_GetFriendsInfoResult), OnMsg_GetFriendsInfoResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_ModifyAccountInfoResult), OnMsg_ModifyAccountInfoResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_LogoutResult), OnMsg_LogoutResult);
        }

        /// <summary>
        /// Bool 是否成功
        /// </summary>
        /// <param name="success"></param>
        public delegate void LoginResultEventHandler(bool success);
        public event LoginResultEventHandler LoginResult;
        /// <summary>
        /// When called from the network side it queues itself on the main form with BeginInvoke and
        /// returns, and the queued call then runs the rest on the UI thread.
        /// </summary>
        private void OnMsg_LoginResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired == true)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_LoginResult), msg);
                return;
            }
            var msg_LoginResult = msg as MLoginResult;

            // On success AccountMgr.Me is set before ConfigMgr.Load, which gets the ID from the
            // same reply, and before the window is built with AccountMgr.MeId.
            if (msg_LoginResult.Success == true)
            {
                AccountMgr.Me = msg_LoginResult.AccountInfo;
                UpdateUserNetworkInfo(msg_LoginResult.AccountInfo);

                ConfigMgr.Load(msg_LoginResult.AccountInfo.ID);

                //新建接收窗口消息的线程
                s_receiveWndMsg = new Form_ReceiveWndMsg(AccountMgr.MeId);
                // Show is what creates the form; the zero size keeps it from appearing before it
                // is hidden.
                s_receiveWndMsg.Size = new Size(0, 0);
                s_receiveWndMsg.Show();
                s_receiveWndMsg.Visible = false;//一出来就藏起来，以免Alt+Tab显示在任务栏
            }

            // Raised for both success and failure, after the state updates, so a subscriber on
            // success already finds AccountMgr.Me set.
            if (LoginResult != null)
            {
                LoginResult.Invoke(msg_LoginResult.Success);
            }
        }

        /// <summary>
        /// Bool：是否成功，Long：账户ID，String：错误信息
        /// </summary>
        public delegate void RegAccountResultEventHandler(bool success, long accountID, string erro);
        public event RegAccountResultEventHandler RegAccountResult;
        private void OnMsg_RegAccountResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired == true)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_RegAccountResult), msg);
                return;
            }
            var msg_Reg = msg as MRegisterResult;

            if (RegAccountResult != null)
            {
                RegAccountResult.Invoke(msg_Reg.Success, msg_Reg.NewAccount, msg_Reg.Error);
            }
        }

        /// <summary>
        /// Bool：是否成功
        /// </summary>
        public delegate void FetchPasswordResultEventHandler(bool success);
        public event FetchPasswordResultEventHandler FetchPasswordResult;
        private void OnMsg_FetchPassworResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired == true)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_FetchPassworResult), msg);
                return;
            }

            var msg_FetchPasswor = msg as MFetchPasswordResult;

            if (FetchPasswordResult != null)
            {
                FetchPasswordResult.Invoke(msg_FetchPasswor.Success);
            }
        }

        /// <summary>
        /// User：账户对象
        /// </summary>
        public delegate void GetAccountInfoResultEventHandler(User acc);
        public event GetAccountInfoResultEventHandler GetAccountInfoResult;
        private void OnMsg_GetAccountInfoResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired == true)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetAccountInfoResult), msg);
                return;
            }
            var msg_GetAccInfoRslt = msg as MGetAccountInfoResult;

            if (msg_GetAccInfoRslt.Success == true)
            {
                // The online check runs before AccountMgr.Set overwrites the stored state, so it
                // compares the old stored status with the new one. For example, stored offline and
                // reply status 1 plays the sound, while stored online and reply status 1 does not.
                if (AccountMgr.IsOnline(msg_GetAccInfoRslt.Info.ID) == false && msg_GetAccInfoRslt.Info.OnlineStatus == 1)//从离线到在线状态，要响一声
                {
                    s_sp.Play();
                }

                AccountMgr.Set(msg_GetAccInfoRslt.Info);
                UpdateUserNetworkInfo(msg_GetAccInfoRslt.Info);
            }
            // Raised even when Success is false, passing whatever Info the reply holds.
            if (GetAccountInfoResult != null)
            {
                GetAccountInfoResult.Invoke(msg_GetAccInfoRslt.Info);
            }
        }

        public delegate void GetFriendsInfoResultEventHandler();
        public event GetFriendsInfoResultEventHandler GetFriendsInfoResult;
        private void OnMsg_GetFriendsInfoResult(Msg m)
        {
            // Unlike the other handlers, this one also checks Created, so while the main form is
            // not yet created it runs on the calling thread instead of posting.
            if (InterfaceMgr.IMainForm.InvokeRequired == true && InterfaceMgr.IMainForm.Created == true)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetFriendsInfoResult), m);
                return;
            }

            var msg = m as MGetFriendsInfoResult;
            if (m.Success)
            {
                AccountMgr.Set(msg.FriendsDetailInfo);
                AccountMgr.Set(msg.FriendsOnlineInfo);
                UpdateUserNetworkInfo(msg.FriendsDetailInfo);
                UpdateUserNetworkInfo(msg.FriendsOnlineInfo);
                // Only the detail list is added to the saved friend IDs; online-only entries are
                // kept by the removal step below but are not added here.
                ConfigMgr.Items.AddFriend(msg.FriendsDetailInfo);

                //去除掉除了msg.FriendsDetailInfo、msg.FriendsOnlineInfo之外的已有好友
                List<long> myFriendsID = new List<long>();
                myFriendsID.AddRange(msg.FriendsDetailInfo.UsersIDs);
                myFriendsID.AddRange(msg.FriendsOnlineInfo.UsersIDs);
                // The saved IDs are copied into a new list first, so removing entries cannot
                // disturb the loop. Example: saved {1,2,3} and a reply holding 1 and 3 removes 2.
                foreach (long id in new List<long>(ConfigMgr.Items.MyFriendsIDs))
                {
                    if (myFriendsID.Contains(id) == false)
                    {
                        ConfigMgr.Items.RemoveFriend(id);
                    }
                }
            }
            if (GetFriendsInfoResult != null)
            {
                GetFriendsInfoResult.Invoke();
            }
        }

        /// <summary>
        /// Bool：是否成功，String：失败原因
        /// </summary>
        /// <param name="success"></param>
        public delegate void ModifyAccountInfoResultEventHandler(bool success, string error);
        public event ModifyAccountInfoResultEventHandler ModifyAccountInfoResult;
        private void OnMsg_ModifyAccountInfoResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired == true)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_ModifyAccountInfoResult), msg);
                return;
            }

            var msg_ModifyAccInfoRslt = msg as MModifyAccountInfoResult;

            // Only a successful reply updates the stored user; the event passes Success and Error
            // either way.
            if (msg_ModifyAccInfoRslt.Success == true)
            {
                AccountMgr.Set(msg_ModifyAccInfoRslt.UserInfo);
                UpdateUserNetworkInfo(msg_ModifyAccInfoRslt.UserInfo);
            }
            if (ModifyAccountInfoResult != null)
            {
                ModifyAccountInfoResult.Invoke(msg_ModifyAccInfoRslt.Success, msg_ModifyAccInfoRslt.Error);
            }
        }

        /// <summary>
        /// Bool：是否终止应用程序（客户端是关闭主窗口），String：错误信息
        /// </summary>
        public delegate void LogoutResultEventHandler(bool quitApplication, string message);
        public event LogoutResultEventHandler LogoutResult;
        private void OnMsg_LogoutResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired == true)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_LogoutResult), msg);
                return;
            }
            var msg_Logout = msg as MLogoutResult;

            // The config is saved while Me is still set, because Me is cleared right after; the
            // null check makes a reply that arrives with no account logged in skip this step.
            if (msg_Logout.Success == true && AccountMgr.Me != null)
            {
                ConfigMgr.Save(AccountMgr.MeId);

                // The status is reset on the object before the reference is dropped, so any other
                // holder of that User sees it offline.
                AccountMgr.Me.OnlineStatus = 0;
                AccountMgr.Me = null;
            }

            if (LogoutResult != null)
            {
                LogoutResult.Invoke(msg_Logout.QuitApplication, msg_Logout.Message);
            }
        }

        /// <summary>
        /// These overloads fan out over lists, and each one builds an IPEndPointExList from a
        /// user's PeerName string.
        /// </summary>
        private void UpdateUserNetworkInfo(UserList users)
        {
            foreach (var user in users.Items)
            {
                UpdateUserNetworkInfo(user);
            }
        }
        private void UpdateUserNetworkInfo(User user)
        {
            var peerName = new DataType.IPEndPointExList(user.PeerName);
        }
        private void UpdateUserNetworkInfo(UserOnlineInfo info)
        {
            var peerName = new DataType.IPEndPointExList(info.PeerName);
        }
        private void UpdateUserNetworkInfo(IEnumerable<UserOnlineInfo> infos)
        {
            foreach (var info in infos)
            {
                UpdateUserNetworkInfo(info);
            }
        }
    }
}
