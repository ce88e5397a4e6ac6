using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 系统通告，发给To中的各个账户
    /// </summary>
    public class MSystemBroadcast : Msg
    {
        public long[] To;
        public BroadcastMsg BroadcastMsg;

        public MSystemBroadcast(long[] to, BroadcastMsg broadcastMsg, string peerTo)
            : base((int)MsgNames.Common_SystemBroadcast, peerTo)
        {
            To = to;
            BroadcastMsg = broadcastMsg;
        }

        public MSystemBroadcast(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref To, io);
            if (io == IOMode.ReadFromData)
            {
                BroadcastMsg = new BroadcastMsg();
            }
            BroadcastMsg.DataIO(data, io);
            return data;
        }
    }
}
