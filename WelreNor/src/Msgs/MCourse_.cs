using System.Collections.Generic;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;

namespace WelreNor.Msgs
{
    /// <summary>
    /// 创建课程，或按ID修改课程
    /// </summary>
    public class MCourse_CreateOrModify : Msg
    {
        public Course Course;

        public MCourse_CreateOrModify(Course course)
            : base((int)MsgNames.Course_CreateOrModify, PeerNames.Server)
        {
            Course = course;
        }

        public MCourse_CreateOrModify(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            CourseIO(ref Course, data, io);
            return data;
        }

        internal static void CourseIO(ref Course course, Data data, IOMode io)
        {
            if (io == IOMode.WriteIntoData)
            {
                course.WriteToNetworkPackage(data);
            }
            else
            {
                course = new Course();
                course.ReadFromNetworkPackage(data);
            }
        }
    }

    public class MCourse_CreateOrModifyResult : Msg
    {
        public Course Course;

        public MCourse_CreateOrModifyResult(Course course, string error, string to)
            : base((int)MsgNames.Course_CreateOrModifyResult, to, error)
        {
            Course = course;
        }

        public MCourse_CreateOrModifyResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            MCourse_CreateOrModify.CourseIO(ref Course, data, io);
            return data;
        }
    }

    public class MCourse_RemoveCourse : Msg
    {
        public List<long> CourseIDs;

        public MCourse_RemoveCourse(List<long> courseIDs)
            : base((int)MsgNames.Course_RemoveCourse, PeerNames.Server)
        {
            CourseIDs = courseIDs;
        }

        public MCourse_RemoveCourse(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref CourseIDs, io);
            return data;
        }
    }

    public class MCourse_RemoveCourseResult : Msg
    {
        public List<long> CourseIDs;

        public MCourse_RemoveCourseResult(List<long> courseIDs, string error, string to)
            : base((int)MsgNames.Course_RemoveCourseResult, to, error)
        {
            CourseIDs = courseIDs;
        }

        public MCourse_RemoveCourseResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref CourseIDs, io);
            return data;
        }
    }

    /// <summary>
    /// 获取某个课堂的课程表
    /// </summary>
    public class MCourse_GetCourseTable : Msg
    {
        public long ClassroomID;

        public MCourse_GetCourseTable(long classroomID)
            : base((int)MsgNames.Course_GetCourseTable, PeerNames.Server)
        {
            ClassroomID = classroomID;
        }

        public MCourse_GetCourseTable(Data data)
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

    public class MCourse_GetCourseTableResult : Msg
    {
        public long ClassroomID;
        public CourseTable CourseTable;

        public MCourse_GetCourseTableResult(long classroomID, CourseTable courseTable, string error, string to)
            : base((int)MsgNames.Course_GetCourseTableResult, to, error)
        {
            ClassroomID = classroomID;
            CourseTable = courseTable;
        }

        public MCourse_GetCourseTableResult(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref ClassroomID, io);
            if (io == IOMode.WriteIntoData)
            {
                CourseTable.WriteToNetworkPackage(data);
            }
            else
            {
                CourseTable = new CourseTable();
                CourseTable.ReadFromNetworkPackage(data);
            }
            return data;
        }
    }
}
