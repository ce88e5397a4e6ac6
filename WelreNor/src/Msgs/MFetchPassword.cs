using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Asks the server to recover the password of Account using the given email address.
    /// </summary>
    public class MFetchPassword:Msg
    {
        public long Account;
        public string SafeEmail;

        public MFetchPassword(long account, string safeEmail)
            : base((int)MsgNames.User_FetchPassword, PeerNames.Server)
        {
            this.Account = account;
            this.SafeEmail = safeEmail;
        }

        public MFetchPassword(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Account, io);
            data.IO(ref SafeEmail, io);
            return data;
        }
    }

    /// <summary>
    /// Carries only the target and the error text; there is no payload.
    /// </summary>
    public class MFetchPasswordResult:Msg
    {
        public MFetchPasswordResult(string error, string sendTo)
            : base((int)MsgNames.User_FetchPasswordResult, sendTo, error)
        { }

        public MFetchPasswordResult(Data data)
            : base(data)
        {
        }
    }
}
