using WelreNor.DataType;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Client request to sign in, always addressed to the server.
    /// </summary>
    public class MLogin:Msg
    {
        public string Account;
        public string PSW;
        /// <summary>
        /// Stored as an int so it can go through Data.IO; the constructor casts the OnlineStatus
        /// enum to its underlying value.
        /// </summary>
        public int OnlineStatus;

        public MLogin(string account, string password,OnlineStatus onlineStatus)
            :base((int)MsgNames.User_Login, PeerNames.Server)
        {
            this.Account = account;
            this.PSW = password;
            this.OnlineStatus = (int)onlineStatus;
        }

        public MLogin(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Field order here is the wire order, so writer and reader must stay in step: account,
        /// password, then status.
        /// </summary>
        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref this.Account, io);
            data.IO(ref this.PSW, io);
            data.IO(ref this.OnlineStatus, io);
            return data;
        }
    }

    /// <summary>
    /// Sends the sender's numeric account to the given peer.
    /// </summary>
    public class MTellMyAccount : Msg
    {
        public long Account;

        public MTellMyAccount(long account, string to)
            :base((int)MsgNames.TellMyAccount, to)
        {
            this.Account = account;
        }

        public MTellMyAccount(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Account, io);
            return data;
        }
    }
}
