using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Asks the server to remove Account from ClassroomID.
    /// </summary>
    public class MClassroom_QuitClassroom : Msg
    {
        public long Account;
        public long ClassroomID;

        public MClassroom_QuitClassroom(long account, long classroomID)
            : base((int)MsgNames.Classroom_QuitClassroom, PeerNames.Server)
        {
            this.Account = account;
            this.ClassroomID = classroomID;
        }

        public MClassroom_QuitClassroom(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Account, io);
            data.IO(ref ClassroomID, io);
            return data;
        }
    }

    /// <summary>
    /// Reply naming the classroom that was left; the error text goes in the base message.
    /// </summary>
    public class MClassroom_QuitClassroomResult:Msg
    {
        public long ClassroomID;

        public MClassroom_QuitClassroomResult(long classroomID, string error, string to)
            : base((int)MsgNames.Classroom_QuitClassroomResult, to, error)
        {
            this.ClassroomID = classroomID;
        }

        public MClassroom_QuitClassroomResult(Data data)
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
}
