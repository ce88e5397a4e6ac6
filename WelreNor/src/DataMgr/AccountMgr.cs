using System.Collections.Generic;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.NetEdu;

namespace WelreNor.DataMgr
{
    /// <summary>
    /// In-memory account cache keyed by account ID, filled from the messages; nothing is persisted.
    /// </summary>
    public static class AccountMgr
    {
        private static Dictionary<long, User> _users = new Dictionary<long, User>();

        /// <summary>
        /// 当前登录的账户，未登录时为 null
        /// </summary>
        public static User Me { get; set; }

        public static long MeId
        {
            get { return Me == null ? 0 : Me.ID; }
        }

        public static string MeFolder
        {
            get { return PathConst.GetUserDataFolder(MeId); }
        }

        public static bool IsOnline(long accountID)
        {
            return _users.ContainsKey(accountID) && _users[accountID].OnlineStatus == (int)OnlineStatus.Login;
        }

        public static void Set(User user)
        {
            // A user with the same ID replaces the cached one.
            _users[user.ID] = user;
        }

        public static void Set(UserList users)
        {
            foreach (var user in users.Items)
            {
                Set(user);
            }
        }

        public static void Set(UserOnlineInfoList infos)
        {
            foreach (var info in infos)
            {
                if (!_users.ContainsKey(info.UserID))
                {
                    _users[info.UserID] = new User { ID = info.UserID };
                }
                _users[info.UserID].PeerName = info.PeerName;
                _users[info.UserID].OnlineStatus = info.OnlineStatus;
            }
        }

        /// <summary>
        /// The account that uses this peer name, or null when none is known.
        /// </summary>
        public static User GetAccount(string peer)
        {
            foreach (var user in _users.Values)
            {
                if (user.PeerName == peer)
                {
                    return user;
                }
            }
            return null;
        }

        public static string GetAccountName(long accountID)
        {
            if (_users.ContainsKey(accountID))
            {
                return _users[accountID].ToString_AccountName();
            }
            return accountID.ToString();
        }

        public static string GetPeerNameFromAccountID(long accountID)
        {
            if (_users.ContainsKey(accountID) && !string.IsNullOrEmpty(_users[accountID].PeerName))
            {
                return _users[accountID].PeerName;
            }
            return PeerNames.Unknown;
        }
    }
}
