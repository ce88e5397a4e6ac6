using WelreNor.DataType.NetEdu;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Sent to the server with the classroom to create.
    /// </summary>
    public class MClassroom_Create:Msg
    {
        public Classroom Classroom;

        public MClassroom_Create(Classroom info)
            : base((int)MsgNames.Classroom_Create, PeerNames.Server)
        {
            Classroom = info;
        }

        public MClassroom_Create(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Classroom must be set before DataIO is called in either mode, since its own DataIO does
        /// the reading and writing.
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

    /// <summary>
    /// Reply carrying the created classroom; the error text goes in the base message.
    /// </summary>
    public class MClassroom_CreateResult : Msg
    {
        public Classroom Classroom;

        public MClassroom_CreateResult(Classroom classroom, string to,string error)
            :base((int)MsgNames.Classroom_CreateResult,to,error)
        {
            Classroom = classroom;
        }

        public MClassroom_CreateResult(Data data)
            : base(data)
        {
        }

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
