/*
 * Online classroom record: descriptive fields, seat and sign-up counts, and live session state
 * such as the present teachers, the members and per-teacher device states. DataIO reads or writes
 * all of these in one fixed order through the same code path. Managers is computed on demand and
 * is never serialized. The membership helpers, the list-display string and keyword matching all
 * use these fields, and several of them dereference CurrentMembers, so it must be set before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelreNor.Misc;

namespace WelreNor.DataType.NetEdu
{
    /// <summary>
    /// 课堂
    /// </summary>
    [Serializable]
    public class Classroom : IDataIO, IMatchKeyword
    {
        /// <summary>
        /// 课堂标识
        /// </summary>
        public long ClassroomId;

        /// <summary>
        /// 课堂名称
        /// </summary>
        public string ClassroomName;

        /// <summary>
        /// 课堂的大分类
        /// </summary>
        public long CatalogBigId;

        /// <summary>
        /// 课堂的小分类
        /// </summary>
        public long CatalogSmallId;

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long Creator;

        /// <summary>
        /// 课堂简介
        /// </summary>
        public string Introduction;

        /// <summary>
        /// 适应对象
        /// </summary>
        public string SuitableTargets;

        /// <summary>
        /// 收费类型：0 免费 1 收费
        /// </summary>
        public int ChargesType;

        /// <summary>
        /// 课程费用
        /// </summary>
        public float Costs = 0;

        /// <summary>
        /// 教材
        /// </summary>
        public string Textbooks;

        /// <summary>
        /// 教材费用
        /// </summary>
        public int BookCosts;

        /// <summary>
        /// 开课时间
        /// </summary>
        public DateTime StartDate = DateTime.Now;
        /// <summary>
        /// 结课时间
        /// </summary>
        public DateTime EndDate = DateTime.Now;

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel;

        /// <summary>
        /// 在线咨询
        /// </summary>
        public string OnlineConsultation;

        /// <summary>
        /// 课堂状态
        /// </summary>
        public char State;

        /// <summary>
        /// 课堂状态
        /// </summary>
        public string TeachStudyState;
        /// <summary>
        /// 席位总数
        /// </summary>
        public int SeatCount = 0;
        /// <summary>
        /// 报名人数
        /// </summary>
        public int SignUpCount = 0;
        /// <summary>
        /// 课程ID
        /// </summary>
        public long CourseID = 0;
        /// <summary>
        /// 学校ID
        /// </summary>
        public long InstitudeId = 0;
        /// <summary>
        /// 地区
        /// </summary>
        public string Province;
        /// <summary>
        /// 管理人
        /// </summary>
        public List<long> Managers
        {
            get 
            {
                // A fresh list is built on every access, so adding to it does not change the
                // classroom. The creator comes first when positive, then the teachers, and a
                // creator who is also a teacher appears twice.
                List<long> m = new List<long>();
                if (Creator > 0)
                {
                    m.Add(Creator);
                }
                if (CurrentTeachers != null)
                {
                    m.AddRange(CurrentTeachers);
                }
                
                return m;
            }
        }
        /// <summary>
        /// 当前授课教师列表
        /// </summary>
        public List<long> CurrentTeachers;
        /// <summary>
        /// 当前与会成员（包含授课教师）
        /// </summary>
        public List<long> CurrentMembers;

        /// <summary>
        /// 与会教师麦克风状态
        /// </summary>
        public Dictionary<long, int> CurrentMicStates;

        /// <summary>
        /// 与会教师音频状态
        /// </summary>
        public Dictionary<long, int> CurrentAudioChannels;

        /// <summary>
        /// 与会教师摄像头状态
        /// </summary>
        public Dictionary<long, int> CurrentCameraStates;


        /// <summary>
        /// 与会教师电子白板状态
        /// </summary>
        public Dictionary<long, int> CurrentWhitebaordStates;

        public bool IsManagerOfClassroom(long userID)
        {
            // The creator id is checked directly, and the teacher list only when present; a null
            // teacher list just means no teacher match.
            return this.Creator == userID ||
                (this.CurrentTeachers != null && this.CurrentTeachers.Contains(userID));
        }

        /// <summary>
        /// 是否有授课教师参与
        /// </summary>
        /// <returns></returns>
        public bool HasManagerBeInClassroom()
        {
            // Returns true on the first manager also found in CurrentMembers, and false when there
            // are no managers. CurrentMembers must be non-null whenever Managers is non-empty, or
            // Contains throws NullReferenceException.
            foreach (long t in this.Managers)
            {
                if (this.CurrentMembers.Contains(t))
                {
                    return true;
                }
            }
            return false;
        }
        #region IDataIO 成员

        public virtual Data DataIO(Data data, IOMode io)
        {
            // The same sequence serves both directions: IOMode decides whether each ref field is
            // written to data or assigned from it. Reordering, inserting or dropping a line
            // changes the layout, and data written in the old order will then read wrongly. A new
            // field belongs at the same position for every party exchanging this data.
            data.IO(ref ClassroomId, io);
            data.IO(ref ClassroomName, io);
            data.IO(ref CatalogBigId, io);
            data.IO(ref CatalogSmallId, io);
            data.IO(ref Creator, io);
            data.IO(ref Introduction, io);
            data.IO(ref SuitableTargets, io);
            data.IO(ref ChargesType, io);
            data.IO(ref Costs, io);
            data.IO(ref Textbooks, io);
            data.IO(ref BookCosts, io);
            data.IO(ref StartDate, io);
            data.IO(ref EndDate, io);
            data.IO(ref Tel, io);
            data.IO(ref OnlineConsultation, io);
            data.IO(ref State, io);
            data.IO(ref TeachStudyState, io);
            data.IO(ref SeatCount, io);
            data.IO(ref SignUpCount, io);
            data.IO(ref CourseID, io);
            data.IO(ref InstitudeId, io);
            data.IO(ref Province, io);
            data.IO(ref CurrentTeachers, io);
            data.IO(ref CurrentMembers, io);
            data.IO(ref CurrentMicStates, io);
            data.IO(ref CurrentAudioChannels, io);
            data.IO(ref CurrentCameraStates, io);
            data.IO(ref CurrentWhitebaordStates, io);

            return data;
        }
        /// <summary>
        /// 课堂在列表中显示的内容
        /// </summary>
        /// <returns></returns>
        public string ToString_ClassroomList()
        {
            // Produces the id, province, name and present/seat counts. ClassroomId 1001, Province
            // "Hubei", name "Physics", 12 members and 30 seats give "1001 Hubei Physics 12/30人". A
            // null Province prints as an empty string, but a null CurrentMembers throws.
            string format = "{0} {1} {2} {3}/{4}人";
            return string.Format(format, 
                this.ClassroomId.ToString(), 
                this.Province, 
                this.ClassroomName, 
                this.CurrentMembers.Count.ToString(), 
                this.SeatCount.ToString());
        }

        #endregion
        #region IMatchKeyword 成员

        public bool MatchKeyword(string keyword)
        {
            // The list string, which holds the id, province, name and counts, is compared after
            // lowercasing both sides; Province is also tested as-is with a case-sensitive
            // Contains. A null keyword throws from ToLower.
            return this.ToString_ClassroomList().ToLower().Contains(keyword.ToLower()) ||
                (!string.IsNullOrEmpty(this.Province) && this.Province.Contains(keyword));
        }

        public bool MatchKeyword(string[] keywords)
        {
            // Every keyword must match, so an empty array returns true and the first miss returns
            // false.
            foreach (string k in keywords)
            {
                if (!this.MatchKeyword(k))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
