using WelreNor.DataType.NetEdu;
using WelreNor.DataType;

namespace WelreNor.Msgs
{
    //群组创建者修改群属性
    public class MClassroom_Modify:Msg
    {
        /// <summary>
        /// The classroom with its new properties, sent to sendTo.
        /// </summary>
        public Classroom Classroom;

        public MClassroom_Modify(Classroom info, string sendTo)
            : base((int)MsgNames.Classroom_Modify, sendTo)
        {
            this.Classroom = info;
        }

        public MClassroom_Modify(Data data)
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

    public class MClassroom_ModifyResult : Msg
    {
        public Classroom Classroom;

        public MClassroom_ModifyResult(Classroom classroom, string error, string sendto)
            :base((int)MsgNames.Classroom_ModifyResult,sendto,error)
        {
            Classroom = classroom;
        }

        public MClassroom_ModifyResult(Data data)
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
