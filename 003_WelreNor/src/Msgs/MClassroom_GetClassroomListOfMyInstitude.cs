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

        public virtual Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            return data;
        }
    }
}
