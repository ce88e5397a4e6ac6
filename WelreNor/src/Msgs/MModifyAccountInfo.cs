using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Sends changed personal details to the server.
    /// </summary>
    public class MModifyAccountInfo:Msg
    {
        public Person Info;

        public MModifyAccountInfo(Person info)
            :base((int)MsgNames.User_ModifyAccountInfo,PeerNames.Server)
        {
            this.Info = info;
        }

        public MModifyAccountInfo(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.WriteIntoData)
            {
                data.WriteBytes(ConvertEx.Serialize(Info));
            }
            else
            {
                Info = ConvertEx.Deserialize<Person>(data.ReadBytes());
            }
            return data;
        }
    }

    /// <summary>
    /// Reply carrying the user as it stands after the change; the error text goes in the base
    /// message.
    /// </summary>
    public class MModifyAccountInfoResult:Msg
    {
        public User UserInfo;

        public MModifyAccountInfoResult(User account, string sendTo, string error)
            : base((int)MsgNames.User_ModifyAccountInfoResult, sendTo, error)
        {
            this.UserInfo = account;
        }

        public MModifyAccountInfoResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.WriteIntoData)
            {
                data.WriteBytes(ConvertEx.Serialize(UserInfo));
            }
            else
            {
                UserInfo = ConvertEx.Deserialize<User>(data.ReadBytes());
            }
            return data;
        }
    }
}
