using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Sent by the client with its running version so the server can decide whether an update
    /// notice is due.
    /// </summary>
    public class MAutoUpdate_GetNewVersionInfo:Msg
    {
        public string ClientRunningVersionNum;

        public MAutoUpdate_GetNewVersionInfo(string clientRunningVersionNum)
            : base((int)MsgNames.AutoUpdate_GetNewVersionInfo, PeerNames.Server)
        {
            this.ClientRunningVersionNum = clientRunningVersionNum;
        }

        public MAutoUpdate_GetNewVersionInfo(Data data)
            : base(data)
        {
        }

        public override WelreNor.DataType.Data DataIO(WelreNor.DataType.Data data, WelreNor.DataType.IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref ClientRunningVersionNum, io);
            return data;
        }
    }
}
