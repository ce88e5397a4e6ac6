using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Server reply to a sign-in; AccountInfo carries the signed-in user and the error text goes in
    /// the base message.
    /// </summary>
    public class MLoginResult:Msg
    {
        public User AccountInfo;

        public MLoginResult(User accountInfo, string error, string sendTo)
            :base((int)MsgNames.User_LoginResult, sendTo, error)
        {
            this.AccountInfo = accountInfo;
        }

        public MLoginResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            // User goes through ConvertEx as one length-prefixed byte block rather than field by
            // field, so both sides must use the same User layout.
            if (io == IOMode.WriteIntoData)
            {
                data.WriteBytes(ConvertEx.Serialize(AccountInfo));
            }
            else
            {
                AccountInfo = ConvertEx.Deserialize<User>(data.ReadBytes());
            }
            return data;
        }
    }
}
