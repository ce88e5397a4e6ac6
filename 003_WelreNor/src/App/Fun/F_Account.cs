using System.Collections.Generic;
using WelreNor.DataType.ERP.User;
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
            acc.Pwd = ConvertEx.ToHashString(acc.Pwd);

            MRegister msg = new MRegister(acc);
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
        }
        public void GetAccountInfo(long accountID)
        {
        }
        public void GetFriendsInfo(List<long> friendsInfoAlreadyKnown)
        {
        }

        public void ModifyAccountInfo(User acc)
        {
            if (string.IsNullOrEmpty(acc.Pwd) == false)
            {
                acc.Pwd = ConvertEx.ToHashString(acc.Pwd);
            }
        }
        public void MailFetchPassword(long accountID, string email)
        {
        }
        public void LogoutAccount()
        {
        }
    }
}
