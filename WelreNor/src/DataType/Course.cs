/*
 * Defines a course record and a table of courses, each of which can write itself into a Data
 * network package and read itself back from one. Course writes fifteen of its fields in one fixed
 * order, and ReadFromNetworkPackage reads them back in that same order, so the two methods must
 * change together. CourseTable writes the course count first and then hands each entry to Course.
 * Keyword matching checks the same short text that the course search list shows.
 */
using System;
using System.Collections.Generic;

namespace WelreNor.DataType.NetEdu
{
    /// <summary>
    /// All fields are public and mutable. The package methods write only some of them, so
    /// KnowledgePoint and the fields from Description onward are not carried over the network.
    /// </summary>
    [Serializable]
    public class Course : INetworkPackageSupport, IMatchKeyword
    {
        /// <summary>
        /// 课程ID
        /// </summary>
        public long ID;
        /// <summary>
        /// 制作人ID
        /// </summary>
        public long CreatorID;
        /// <summary>
        /// 课程名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 二级目录ID
        /// </summary>
        public long BigClassID;
        /// <summary>
        /// 三级目录ID
        /// </summary>
        public long SmallClassID;
        /// <summary>
        /// 课程类型
        /// </summary>
        public CourseType CourseType = CourseType.Unknown;
        /// <summary>
        /// 开课时间，如果课程类型未定义为是小课堂，则该属性无效
        /// </summary>
        public DateTime OpenTime = DateTime.Now;
        /// <summary>
        /// 开课时长（单位：分钟），如果课程类型未定义为是小课堂，则该属性无效
        /// </summary>
        public int OpenLength;
        /// <summary>
        /// 价格，如果课程类型未定义为是小课堂，则该属性无效
        /// </summary>
        public int Price;
        /// <summary>
        /// 课程介绍，如果课程类型未定义为是小课堂，则该属性无效
        /// </summary>
        public string Introduction;
        /// <summary>
        /// 课堂ID，如果课程类型未定义为是小课堂，则该属性无效
        /// </summary>
        public long ClassroomId;
        /// <summary>
        /// 上课老师的用户ID列表
        /// </summary>
        public List<long> Teachers;
        /// <summary>
        /// 课程状态，v=有效，s=未发布/保存，d=删除
        /// </summary>
        public char State;

        /// <summary>
        /// 课程课件URL地址列表
        /// </summary>
        public List<string> CousewareURLs;
        /// <summary>
        /// 点击次数
        /// </summary>
        public int ClickCount;
        /// <summary>
        /// 知识点，知识点包含名称和用户自定义数据，对于公开课，这个内容是HTML
        /// </summary>
        public KnowledgePointData KnowledgePoint = new KnowledgePointData();

        /// <summary>
        /// The fields from here to Members are not in the package format below. A Course read from
        /// a package leaves them at their defaults.
        /// </summary>
        public string Description; //描述
        public int SeatCount;  //已有座位数
        public long Teacher;  //授课老师
        public DateTime BeginDate;  //开始时间
        public int TimeLong;    //时间长度
        public List<long> Members;  //已参加课程的人员


        public Course()
        {

        }

        /// <summary>
        /// Sets only ClassroomId. Every other field keeps its initializer, so CourseType is Unknown
        /// and OpenTime is the moment the object was built.
        /// </summary>
        public Course(long classroomID)
        {
            ClassroomId = classroomID;
        }

        /// <summary>
        /// 把本数据类型的内容保存到网络数据包中
        /// </summary>
        public void WriteToNetworkPackage(Data package)
        {
            package.WriteLong(ID);
            package.WriteString(Name);
            package.WriteLong(CreatorID);
            package.WriteInt((int)CourseType);
            package.WriteLong(BigClassID);
            package.WriteLong(SmallClassID);
            package.WriteDateTime(OpenTime);
            package.WriteInt(OpenLength);
            package.WriteInt(Price);
            package.WriteString(Introduction);
            package.WriteLong(ClassroomId);
            package.WriteLongList(Teachers);
            package.WriteChar(State);
            package.WriteStringList(CousewareURLs);
            package.WriteInt(ClickCount);
        }

        /// <summary>
        /// 把网络数据包中的内容读取到本数据类型中
        /// </summary>
        public void ReadFromNetworkPackage(Data package)
        {
            // Reads must follow the exact order and types used in WriteToNetworkPackage. Swapping
            // two lines would shift every later value.
            ID = package.ReadLong();
            Name = package.ReadString();
            CreatorID = package.ReadLong();
            // The int is cast without a range check, so a number outside CourseType becomes an
            // undefined enum value rather than an error.
            CourseType=(CourseType)package.ReadInt();
            BigClassID = package.ReadLong();
            SmallClassID = package.ReadLong();
            OpenTime = package.ReadDateTime();
            OpenLength = package.ReadInt();
            Price = package.ReadInt();
            Introduction = package.ReadString();
            ClassroomId = package.ReadLong();
            Teachers = package.ReadLongList();
            State = package.ReadChar();
            CousewareURLs = package.ReadStringList();
            ClickCount = package.ReadInt();
        }

        /// <summary>
        /// 转换为搜索课程列表时的字符串内容
        /// </summary>
        public string ToString_CourseList()
        {
            // The "m" format is the current culture's month-day pattern, so this text, and
            // therefore keyword matching, depends on the culture.
            return OpenTime.ToString("m") + " " + Name;
        }

        public string ToString_ManageCourse()
        {
            string separator = " ";
            // Joins with two spaces; for example, ID 42 and Name Math give "42  Math".
            return ID.ToString() +
                separator + separator + Name;
        }

        #region IMatchKeyword 成员

        public bool MatchKeyword(string keyword)
        {
            // string.Contains compares ordinally and is case-sensitive, and it throws on a null
            // keyword. An empty keyword matches every course.
            return ToString_CourseList().Contains(keyword);
        }

        public bool MatchKeyword(string[] keywords)
        {
            string s = ToString_CourseList();
            // Every keyword must appear in the text; the first one that is missing makes the
            // method return false.
            foreach (string keyword in keywords)
            {
                if (s.Contains(keyword) == false)
                {
                    return false;
                }
            }

            // Reaching here with an empty keyword array means every course matches.
            return true;
        }

        #endregion
    }

    /// <summary>
    /// A list of courses sent as a count followed by each Course in its own package format.
    /// </summary>
    [Serializable]
    public class CourseTable : INetworkPackageSupport
    {
        public readonly List<Course> Items = new List<Course>();

        #region INetworkPackageSupport 成员

        /// <summary>
        /// 把本数据类型的内容保存到网络数据包中
        /// </summary>
        public void WriteToNetworkPackage(Data package)
        {
            if (Items == null)
                package.WriteInt(0);
            else
                package.WriteInt(Items.Count);

            // The count written above tells ReadFromNetworkPackage how many Course records follow.
            foreach (Course course in Items)
                course.WriteToNetworkPackage(package);
        }

        /// <summary>
        /// 把网络数据包中的内容读取到本数据类型中
        /// </summary>
        public void ReadFromNetworkPackage(Data package)
        {
            // Courses are appended to Items without clearing it, so reading into a non-empty table
            // keeps the earlier entries. A count of zero or less adds nothing.
            int count = package.ReadInt();
            for (int i = 0; i < count; i++)
            {
                Course course = new Course();
                course.ReadFromNetworkPackage(package);
                Items.Add(course);
            }
        }

        #endregion
    }
}
