using System.Collections.Generic;
using WelreNor.DataType.NetEdu;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Fetches several classrooms by ID in one request.
    /// </summary>
    public class MClassroom_GetClassroom:Msg
    {
        public List<long> ClassroomIDs;

        public MClassroom_GetClassroom(List<long> classroomIDs)
            :base((int)MsgNames.Classroom_GetClassroom, PeerNames.Server)
        {
            this.ClassroomIDs = classroomIDs;
        }

        public MClassroom_GetClassroom(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// Only the ID list follows the base fields on the wire.
        /// </summary>
        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref ClassroomIDs, io);
            return data;
        }
    }

    /// <summary>
    /// Reply with the classroom records that were requested.
    /// </summary>
    public class MClassroom_GetClassroomResult : Msg
    {
        public List<Classroom> Infos;

        public MClassroom_GetClassroomResult(List<Classroom> infos, string to)
            : base((int)MsgNames.Classroom_GetClassroomResult, to)
        {
            this.Infos = infos;
        }

        public MClassroom_GetClassroomResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            int count = Infos == null ? 0 : Infos.Count;
            data.IO(ref count, io);
            if (io == IOMode.ReadFromData)
            {
                Infos = new List<Classroom>();
            }
            for (int i = 0; i < count; i++)
            {
                if (io == IOMode.ReadFromData)
                {
                    Infos.Add(new Classroom());
                }
                Infos[i].DataIO(data, io);
            }
            return data;
        }
    }
}
