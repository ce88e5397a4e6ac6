using WelreNor.DataType;
using System.Collections.Generic;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Request with no payload; the server works out which institution applies.
    /// </summary>
    public class MClassroom_GetClassroomListOfMyInstitude:Msg
    {
        public MClassroom_GetClassroomListOfMyInstitude()
            : base((int)MsgNames.Classroom_GetClassroomListOfMyInstitude, PeerNames.Server)
        {
        }

        public MClassroom_GetClassroomListOfMyInstitude(Data data)
            : base(data)
        {
        }
    }

    public class MClassroom_GetClassroomListOfMyInstitudeResult : Msg
    {
        /// <summary>
        /// Classrooms keyed by ID.
        /// </summary>
        public Dictionary<long, Classroom> Classrooms;

        public MClassroom_GetClassroomListOfMyInstitudeResult(Dictionary<long, Classroom> classrooms, string to)
            : base((int)MsgNames.Classroom_GetClassroomListOfMyInstitudeResult, to)
        {
            this.Classrooms = classrooms;
        }

        public MClassroom_GetClassroomListOfMyInstitudeResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            int count = Classrooms == null ? 0 : Classrooms.Count;
            data.IO(ref count, io);
            if (io == IOMode.ReadFromData)
            {
                Classrooms = new Dictionary<long, Classroom>();
                for (int i = 0; i < count; i++)
                {
                    long id = data.ReadLong();
                    Classroom classroom = new Classroom();
                    classroom.DataIO(data, io);
                    Classrooms[id] = classroom;
                }
            }
            else
            {
                foreach (var kv in Classrooms)
                {
                    data.WriteLong(kv.Key);
                    kv.Value.DataIO(data, io);
                }
            }
            return data;
        }
    }
}
