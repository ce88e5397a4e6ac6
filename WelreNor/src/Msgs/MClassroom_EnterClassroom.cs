using WelreNor.DataType;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Asks the server to let Account enter ClassroomID.
    /// </summary>
    public class MClassroom_EnterClassroom:Msg
    {
        public long Account;
        public long ClassroomID;

        public MClassroom_EnterClassroom(long account, long classroomID)
            : base((int)MsgNames.Classroom_EnterClassroom, PeerNames.Server)
        {
            this.Account = account;
            this.ClassroomID = classroomID;
        }

        public MClassroom_EnterClassroom(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Wire order: account, then classroom ID.
        /// </summary>
        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref Account, io);
            data.IO(ref ClassroomID, io);
            return data;
        }
    }

    /// <summary>
    /// Reply with the entered classroom; the error text goes in the base message.
    /// </summary>
    public class MClassroom_EnterClassroomResult:Msg
    {
        public Classroom Classroom;

        public MClassroom_EnterClassroomResult(Classroom classroom, string error, string to)
            :base((int)MsgNames.Classroom_EnterClassroomResult, to, error)
        {
            this.Classroom = classroom;
        }

        public MClassroom_EnterClassroomResult(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Classroom must be non-null before this runs, when reading as well as when writing.
        /// </summary>
        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.ReadFromData)
            {
                Classroom = new Classroom();
            }
            Classroom.DataIO(data, io);
            return data;
        }
    }
}
