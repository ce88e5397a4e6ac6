/*
 * Online status entries for users, plus a list type that carries them in network packages. Each
 * entry serializes its id, peer name and status through one DataIO method for both directions. The
 * list writes a count first and then lets each item write or read itself in turn.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.DataType.NetEdu
{
    public class UserOnlineInfo: IDataIO
    {
        public long UserID;
        public string PeerName;
        public int OnlineStatus;

        #region IDataIO 成员

        public virtual Data DataIO(Data data, IOMode io)
        {
            data.IO(ref this.UserID, io);
            data.IO(ref this.PeerName, io);
            data.IO(ref this.OnlineStatus, io);
            return data;
        }
        #endregion
    }

    public class UserOnlineInfoList : List<UserOnlineInfo>, WelreNor.DataType.INetworkPackageSupport
    {
        public List<long> UsersIDs
        {
            get 
            { 
                // Builds a fresh list of ids in item order, duplicates included.
                List<long> userIDs = new List<long>();
                foreach (UserOnlineInfo u in this)
                {
                    userIDs.Add(u.UserID);
                }
                return userIDs;
            }
        }

        public UserOnlineInfoList()
        {

        }

        public UserOnlineInfoList(List<UserOnlineInfo> infos)
        {
            // List.AddRange throws ArgumentNullException when infos is null.
            this.AddRange(infos);
        }

        #region INetworkPackageSupport 成员

        public void WriteToNetworkPackage(Data package)
        {
            package.Write(this.Count);
            for (int i = 0; i < this.Count; ++i)
            {
                this[i].DataIO(package, IOMode.WriteIntoData);
            }
        }

        public void ReadFromNetworkPackage(Data package)
        {
            // Items are appended, so reading into a non-empty list keeps the old entries ahead of
            // the new ones. The count must be the one written first by WriteToNetworkPackage.
            int count = package.ReadInt();
            for (int i = 0; i < count; ++i)
            {
                UserOnlineInfo info = new UserOnlineInfo();
                info.DataIO(package, IOMode.ReadFromData);
                this.Add(info);
            }
        }

        #endregion
    }
}
