using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// A single message type used both ways: JoinOrQuit chooses between joining and leaving the
    /// classroom.
    /// </summary>
    public class MClass_JoinOrQuit:Msg
    {
        public long UserID;
        public long ClassroomID;
        /// <summary>
        /// True表示加入
        /// False表示退出
        /// </summary>
        public bool JoinOrQuit;

        public MClass_JoinOrQuit(long userID, long classroomID, bool joinOrQuit, string error, string to)
            :base((int)MsgNames.Class_JoinOrQuit,to,error)
        {
            UserID = userID;
            ClassroomID = classroomID;
            JoinOrQuit = joinOrQuit;
        }

        public MClass_JoinOrQuit(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Wire order: user, classroom, then the join flag.
        /// </summary>
        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref UserID, io);
            data.IO(ref ClassroomID, io);
            data.IO(ref JoinOrQuit, io);
            return data;
        }
    }
}
