using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Registration request that carries the whole User as a serialized block.
    /// </summary>
    public class MRegister:Msg
    {
        public User RegInfo;

        public MRegister(User regInfo)
            :base((int)MsgNames.User_Register, PeerNames.Server)
        {
            this.RegInfo = regInfo;
        }

        public MRegister(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            // Writes RegInfo as one serialized byte block; reading replaces RegInfo with a fresh
            // User built from that block.
            if (io == IOMode.WriteIntoData)
            {
                data.WriteBytes(ConvertEx.Serialize(RegInfo));
            }
            else
            {
                RegInfo = ConvertEx.Deserialize<User>(data.ReadBytes());
            }
            return data;
        }
    }

    /// <summary>
    /// Registration reply; NewAccount is the account number the server assigned, and the error text
    /// goes in the base message.
    /// </summary>
    public class MRegisterResult:Msg
    {
        public long NewAccount;

        public MRegisterResult(long newAccount, string error, string sendTo)
            : base((int)MsgNames.User_RegisterResult, sendTo, error)
        {
            this.NewAccount = newAccount;
        }

        public MRegisterResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref NewAccount, io);
            return data;
        }
    }
}
