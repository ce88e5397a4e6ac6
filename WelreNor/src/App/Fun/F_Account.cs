/*
 * Sends account requests to the server over TCP through Apps.Network; none of them waits, and the
 * replies arrive as events on E_Account. Passwords are hashed on the client with
 * ConvertEx.ToHashString before they are sent, so the server only receives the hash.
 */
using System.Collections.Generic;
using WelreNor.DataMgr;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.NetEdu;
using WelreNor.Misc;
using WelreNor.Msgs;

namespace WelreNor.App.Fun
{
    /// <summary>
    /// 功能性的
    /// </summary>
    public class F_Account
    {
        public void RegAccount(User acc)
        {
            // The caller's User is changed in place, so its Pwd holds the hash after this call.
            acc.Pwd = ConvertEx.ToHashString(acc.Pwd);

            MRegister msg = new MRegister(acc);
            Apps.Network.TcpSend(msg);
        }
        public void LoginAccount(string accountID, string password)
        {
            LoginAccount(accountID, password, true);
        }
        /// <param name="needToHashPassword">密码参数是否需要经过Hash</param>
        public void LoginAccount(string accountID, string password, bool needToHashPassword)
        {
            if (needToHashPassword == true)
            {
                password = ConvertEx.ToHashString(password);
            }
            Apps.Network.TcpSend(new MLogin(accountID, password, OnlineStatus.Login));
        }
        public void GetAccountInfo(long accountID)
        {
            Apps.Network.TcpSend(new MGetAccountInfo(accountID));
        }
        public void GetFriendsInfo(List<long> friendsInfoAlreadyKnown)
        {
            Apps.Network.TcpSend(new MGetFriendsInfo(friendsInfoAlreadyKnown));
        }

        public void ModifyAccountInfo(User acc)
        {
            // A null or empty Pwd is left as is, so an edit without a new password sends no hash.
            if (string.IsNullOrEmpty(acc.Pwd) == false)
            {
                acc.Pwd = ConvertEx.ToHashString(acc.Pwd);
            }
            Apps.Network.TcpSend(new MModifyAccountInfo(acc));
        }
        public void MailFetchPassword(long accountID, string email)
        {
            Apps.Network.TcpSend(new MFetchPassword(accountID, email));
        }
        public void LogoutAccount()
        {
            // Uses AccountMgr.MeId, so it depends on an account being logged in.
            Apps.Network.TcpSend(new MLogout(AccountMgr.MeId, false));
        }
    }
}
