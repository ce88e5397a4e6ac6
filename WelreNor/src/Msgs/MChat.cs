using System.Drawing;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 联系人之间的文字聊天
    /// </summary>
    public class MChat : Msg
    {
        public long AccountFrom;
        public long AccountTo;
        public ChatData Data;

        public MChat(long accountFrom, long accountTo, ChatData data, string peerTo)
            : base((int)MsgNames.Common_Chat, peerTo)
        {
            AccountFrom = accountFrom;
            AccountTo = accountTo;
            Data = data;
        }

        public MChat(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            data.IO(ref AccountTo, io);
            if (io == IOMode.ReadFromData)
            {
                Data = new ChatData();
            }
            Data.DataIO(data, io);
            return data;
        }
    }

    /// <summary>
    /// 联系人之间的语音聊天数据
    /// </summary>
    public class MVoiceChat : Msg
    {
        public long AccountFrom;
        public long AccountTo;
        public byte[] VoiceData;

        public MVoiceChat(long accountFrom, long accountTo, byte[] voiceData, string peerTo)
            : base((int)MsgNames.Common_Chat_Voice, peerTo)
        {
            AccountFrom = accountFrom;
            AccountTo = accountTo;
            VoiceData = voiceData;
        }

        public MVoiceChat(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            data.IO(ref AccountTo, io);
            data.IO(ref VoiceData, io);
            return data;
        }
    }

    /// <summary>
    /// 联系人之间发送图片
    /// </summary>
    public class MPictureChat : Msg
    {
        public long AccountFrom;
        public long AccountTo;
        public Image Picture;

        public MPictureChat(long accountFrom, long accountTo, Image picture, string peerTo)
            : base((int)MsgNames.Common_PicChat, peerTo)
        {
            AccountFrom = accountFrom;
            AccountTo = accountTo;
            Picture = picture;
        }

        public MPictureChat(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            data.IO(ref AccountTo, io);
            data.IO(ref Picture, io);
            return data;
        }
    }
}
