using System.Collections.Generic;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;
using WelreNor.DataType.ERP.User;

namespace WelreNor.Msgs
{
    //客户端请求
    public class MGetFriendsInfo:Msg
    {
        /// <summary>
        /// IDs of friends the client already has details for.
        /// </summary>
        public List<long> FriendsInfoAlreadyKnown;

        public MGetFriendsInfo(List<long> friendsInfoAlreadyKnown)
            : base((int)MsgNames.User_GetFriendsInfo, PeerNames.Server)
        {
            this.FriendsInfoAlreadyKnown = friendsInfoAlreadyKnown;
        }

        public MGetFriendsInfo(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref FriendsInfoAlreadyKnown, io);
            return data;
        }
    }

    //服务器发送
    public class MGetFriendsInfoResult:Msg
    {
        public UserOnlineInfoList FriendsOnlineInfo;
        public UserList FriendsDetailInfo;

        public MGetFriendsInfoResult(UserOnlineInfoList friendsOnlineInfo,UserList friendsDetailInfo, string to)
            : base((int)MsgNames.User_GetFriendsInfoResult, to)
        {
            FriendsOnlineInfo = friendsOnlineInfo;
            FriendsDetailInfo = friendsDetailInfo;
        }

        public MGetFriendsInfoResult(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Convenience form for one friend: the online list holds just that entry and the detail
        /// list is left empty, not null.
        /// </summary>
        public MGetFriendsInfoResult(UserOnlineInfo friendOnlineInfo, string to)
            : base((int)MsgNames.User_GetFriendsInfoResult, to)
        {
            FriendsOnlineInfo = new UserOnlineInfoList();
            FriendsOnlineInfo.Add(friendOnlineInfo);
            FriendsDetailInfo = new UserList();
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.WriteIntoData)
            {
                FriendsOnlineInfo.WriteToNetworkPackage(data);
            }
            else
            {
                FriendsOnlineInfo = new UserOnlineInfoList();
                FriendsOnlineInfo.ReadFromNetworkPackage(data);
                FriendsDetailInfo = new UserList();
            }
            FriendsDetailInfo.DataIO(data, io);
            return data;
        }
    }
}
