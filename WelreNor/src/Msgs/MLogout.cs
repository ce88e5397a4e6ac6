using WelreNor.DataType;

namespace WelreNor.Msgs
{
    //客户端请求服务器
    public class MLogout:Msg
    {
        /// <summary>
        /// The account being signed out.
        /// </summary>
        public long Account;
        /// <summary>
        /// Passed on to the server unchanged with the request.
        /// </summary>
        public bool Force;

        public MLogout(long account, bool force)
            : base((int)MsgNames.User_Logout, PeerNames.Server)
        {
            Account = account;
            Force = force;
        }

        public MLogout(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Account, io);
            data.IO(ref Force, io);
            return data;
        }
    }

    //服务器通知客户端应该退出
    public class MLogoutResult : Msg, IUnReliableMsg
    {
        /// <summary>
        /// 为真时，客户端关闭窗口，退出本次应用程序
        /// 为假时，客户端应该弹出Message，而不应该关闭程序
        /// </summary>
        public bool QuitApplication;
        /// <summary>
        /// Text the client shows when QuitApplication is false.
        /// </summary>
        public string Message;
        public MLogoutResult(bool quitApplication, string message, string sendTo, string error)
            : base((int)MsgNames.User_LogoutResult, sendTo, error)
        {
            QuitApplication = quitApplication;
            this.Message = message;
        }

        public MLogoutResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref QuitApplication, io);
            data.IO(ref Message, io);
            return data;
        }
    }
}
