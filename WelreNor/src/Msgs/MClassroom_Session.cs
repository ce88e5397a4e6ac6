using WelreNor.DataType;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Msgs
{

    /// <summary>
    /// Common base for messages that belong to one classroom session; each subclass passes its own
    /// message name in.
    /// </summary>
    public abstract class MClassroom_SessionBase : Msg
    {
        public long ClassroomID;

        public MClassroom_SessionBase(long classroomID, int msgname, string to)
            : base(msgname, to)
        {
            this.ClassroomID = classroomID;
        }

        protected MClassroom_SessionBase(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref ClassroomID, io);
            return data;
        }
    }

    public class MClassroom_TextChat : MClassroom_SessionBase
    {
        //消息来源的UserID
        public long AccountFrom;
        public ChatData ChatData;

        /// <summary>
        /// The classroom, the sender and the chat content are all set here; sendTo is the target
        /// peer.
        /// </summary>
        public MClassroom_TextChat(long classroomID, long accountFrom, ChatData data, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_TextChat, sendTo)
        {
            this.AccountFrom = accountFrom;
            this.ChatData = data;
        }

        public MClassroom_TextChat(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref AccountFrom, io);
            if (io == IOMode.ReadFromData)
            {
                ChatData = new ChatData();
            }
            ChatData.DataIO(data, io);
            return data;
        }

        /// <summary>
        /// Throws if ChatData is null.
        /// </summary>
        public override string ToString()
        {
            return AccountFrom.ToString() + "说:" + this.ChatData.ToString();
        }
    }
}
