/*
 * Course record that is exchanged over the network and searched by keyword. Writing and reading
 * move fifteen fields in one fixed order. The fields from Description through KnowledgePoint are
 * not transmitted and keep their defaults on the reading side. The display string
 * ToString_CourseList also drives keyword matching, so changing it changes search results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelreNor.Misc;

namespace WelreNor.DataType.NetEdu
{
    /// <summary>
    /// 课程
    /// </summary>
    [Serializable]
    public class Course : WelreNor.INetworkPackageSupport, IMatchKeyword
    {
        /// <summary>
        /// 课程标识
        /// </summary>
        public long ID;
        /// <summary>
        /// 创建人标记
        /// </summary>
        public long CreatorID;
        /// <summary>
        /// 课程名称
        /// </summary>
        public string Name;
            
        /// <summary>
        /// 课程类型
        /// </summary>
        public CourseType CourseType;
        
        /// <summary>
        /// 课程的大分类标记
        /// </summary>
        public long BigClassID;
        
        /// <summary>
        /// 课程的小分类标记
        /// </summary>
        public long SmallClassID;
        
        /// <summary>
        /// 公开上课时间
        /// </summary>
        public DateTime OpenTime = DateTime.Now;
        
        /// <summary>
        /// 公开上课时长
        /// </summary>
        public int OpenLength;
        
        /// <summary>
        /// 课程价格
        /// </summary>
        public int Price;
        
        /// <summary>
        /// 课程简介
        /// </summary>
        public string Introduction;
        
        /// <summary>
        /// 课程授课所在的课堂ID
        /// </summary>
        public long ClassroomId;

        /// <summary>
        /// 课程授课的老师Id
        /// </summary>
        public List<long> Teachers;
        
        /// <summary>
        /// 课程状态
        /// </summary>
        public char State;

        /// <summary>
        /// 使用到的课件
        /// </summary>
        public List<string> CousewareURLs;

        /// <summary>
        /// 点击率
        /// </summary>
        public int ClickCount;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description;
        /// <summary>
        /// 席位数
        /// </summary>
        public int SeatCount = 0;
        
        /// <summary>
        /// 授课教师ID
        /// </summary>
        public long Teacher = 0;
        /// <summary>
        /// 开课日期（日期和时间）
        /// </summary>
        public DateTime BeginDate;
        /// <summary>
        /// 时长
        /// </summary>
        public int TimeLong = 0;
        /// <summary>
        /// 成员列表
        /// </summary>
        public List<long> Members;
        /// <summary>
        /// 知识点
        /// </summary>
        public KnowledgePointData KnowledgePoint= new KnowledgePointData();


        public Course()
        {
        }

        /// <summary>
        /// Sets only ClassroomId. OpenTime still takes the current time from its initializer, and
        /// KnowledgePoint gets a new instance.
        /// </summary>
        public Course(long classroomID)
        {
            this.ClassroomId = classroomID;
        }

        #region INetworkPackageSupport 成员

        public void WriteToNetworkPackage(Data package)
        {
            package.WriteLong(this.ID);
            package.WriteString(this.Name);
            package.WriteLong(this.CreatorID);
            package.WriteInt((int)this.CourseType);
            package.WriteLong(this.BigClassID);
            package.WriteLong(this.SmallClassID);
            package.WriteDateTime(this.OpenTime);
            package.WriteInt(this.OpenLength);
            package.WriteInt(this.Price);
            package.WriteString(this.Introduction);
            package.WriteLong(this.ClassroomId);
            package.WriteLongList(this.Teachers);
            package.WriteChar(this.State);
            package.WriteStringList(this.CousewareURLs);
            package.WriteInt(this.ClickCount);
        }

        public void ReadFromNetworkPackage(Data package)
        {
            // Reads mirror the write order exactly (ID, Name, then CreatorID, and so on); swapping
            // any pair on one side shifts every later value.
            this.ID = package.ReadLong();
            this.Name = package.ReadString();
            this.CreatorID = package.ReadLong();
            // The int is cast to CourseType without a range check, so an unknown number becomes an
            // undefined enum value rather than an error.
            this.CourseType = (CourseType)package.ReadInt();
            this.BigClassID = package.ReadLong();
            this.SmallClassID = package.ReadLong();
            this.OpenTime = package.ReadDateTime();
            this.OpenLength = package.ReadInt();
            this.Price = package.ReadInt();
            this.Introduction = package.ReadString();
            this.ClassroomId = package.ReadLong();
            this.Teachers = package.ReadLongList();
            this.State = package.ReadChar();
            this.CousewareURLs = package.ReadStringList();
            this.ClickCount = package.ReadInt();
        }

        #endregion

        /// <summary>
        /// 结果列表显示
        /// </summary>
        /// <returns></returns>
        public string ToString_CourseList()
        {
            // "m" is the culture's month-day pattern, so the text follows the current culture;
            // under en-US this gives "March 5 Algebra".
            return this.OpenTime.ToString("m") + " " + this.Name;
        }

        public string ToString_ManageCourse()
        {
            string tab = " ";
            // The ID and name are joined by two single-space separators, so ID 42 and name
            // "Algebra" give "42  Algebra".
            return this.ID.ToString() + tab + tab + this.Name;

        }

        #region IMatchKeyword 成员

        public bool MatchKeyword(string keyword)
        {
            // Ordinal, case-sensitive substring test on the month-day-and-name string, unlike
            // Classroom's lowercased match.
            return this.ToString_CourseList().Contains(keyword);
        }

        public bool MatchKeyword(string[] keywords)
        {
            // The string is built once and every keyword must be contained in it; an empty array
            // returns true.
            string str = this.ToString_CourseList();
            foreach (string k in keywords)
            {
                if (!str.Contains(k))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
