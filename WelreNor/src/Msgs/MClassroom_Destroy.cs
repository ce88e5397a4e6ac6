using WelreNor.DataType;
using System.Collections.Generic;

namespace WelreNor.Msgs
{
    //包括删除班级和课程
    public class MClassroom_Destroy : Msg
    {
        /// <summary>
        /// IDs of every classroom to delete, so one message can remove several at once.
        /// </summary>
        public List<long> ClassroomIDs;

        public MClassroom_Destroy(List<long> classroomIDs)
            : base((int)MsgNames.Classroom_Destroy, PeerNames.Server)
        {
            this.ClassroomIDs = classroomIDs;
        }

        public MClassroom_Destroy(Data data)
            : base(data)
        {
        }

        /// <summary>
        /// The list is written and read as a whole; its contents travel in list order.
        /// </summary>
        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref this.ClassroomIDs, io);
            return data;
        }
    }

    /// <summary>
    /// Reply listing the IDs the server handled.
    /// </summary>
    public class MClassroom_DestroyResult : Msg
    {
        public List<long> ClassroomIDs;

        public MClassroom_DestroyResult(List<long> classroomIDs, string sendTo)
            : base((int)MsgNames.Classroom_DestroyResult, sendTo)
        {
            this.ClassroomIDs = classroomIDs;
        }

        public MClassroom_DestroyResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref this.ClassroomIDs, io);
            return data;
        }
    }
}
