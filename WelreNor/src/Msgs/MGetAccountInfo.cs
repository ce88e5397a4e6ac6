using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Asks the server for the account details of AccountToGet.
    /// </summary>
    public class MGetAccountInfo:Msg
    {
        public long AccountToGet;

        public MGetAccountInfo(long accountToGet)
            :base((int)MsgNames.User_GetAccountInfo, PeerNames.Server)
        {
            this.AccountToGet = accountToGet;
        }

        public MGetAccountInfo(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountToGet, io);
            return data;
        }
    }

    /// <summary>
    /// Server reply holding the requested User.
    /// </summary>
    public class MGetAccountInfoResult:Msg
    {
        public User Info;

        public MGetAccountInfoResult(User info, string sendTo)
            : base((int)MsgNames.User_GetAccountInfoResult, sendTo)
        {
            this.Info = info;
        }

        public MGetAccountInfoResult(Data data)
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
                Info = ConvertEx.Deserialize<User>(data.ReadBytes());
            }
            return data;
        }
    }
}
