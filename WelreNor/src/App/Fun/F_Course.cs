/*
 * Sends course and classroom requests to the server through Apps.Network, one TCP message per
 * call, with no reply awaited. Calls that take a single ID wrap it in a one-item list and reuse
 * the batch message types. The two classroom relay methods instead send one message per other
 * member, each addressed to that member's peer name from ClassroomMgr.
 */
using System.Collections.Generic;
using WelreNor.DataMgr;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;
using WelreNor.DataType.VG;
using WelreNor.Msgs;
using WelreNor.UI;

namespace WelreNor.App.Fun
{
    /// <summary>
    /// 符号 / 表示客户端发送给服务器
    /// </summary>
    public class F_Course
    {
        #region Implement C/S Messages
        public void CreateCourseOrModify(Course courses)
        {
            MCourse_CreateOrModify m = new MCourse_CreateOrModify(courses);

            Apps.Network.TcpSend(m);
        }

        public void RemoveCourse(List<long> courseIDs)
        {
            MCourse_RemoveCourse m = new MCourse_RemoveCourse(courseIDs);

            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// 获取某个课堂的课程表
        /// </summary>
        public void GetCoutseTable(long classroomID)
        {
            MCourse_GetCourseTable m = new MCourse_GetCourseTable(classroomID);

            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// 获取课堂信息
        /// </summary>
        public void GetClassroomInfo(long classroomID)
        {
            // Wraps the single ID so that the batch overload and its message type serve both
            // cases.
            List<long> ids = new List<long>();
            ids.Add(classroomID);

            GetClassroomInfo(ids);
        }
        /// <summary>
        /// 批量获取课堂信息
        /// </summary>
        public void GetClassroomInfo(List<long> classroomIDs)
        {
            MClassroom_GetClassroom m = new MClassroom_GetClassroom(classroomIDs);

            Apps.Network.TcpSend(m);
        }

        public void CreateClassroom(Classroom classroom)
        {
            MClassroom_Create m = new MClassroom_Create(classroom);

            Apps.Network.TcpSend(m);
        }

        public void EnterClassroom(long classroomID)
        {
            // Enter and quit take the acting user from AccountMgr.MeId, so they need a logged-in
            // account.
            MClassroom_EnterClassroom m = new MClassroom_EnterClassroom(AccountMgr.MeId, classroomID);

            Apps.Network.TcpSend(m);
        }
        public void QuitClassroom(long classroomID)
        {
            MClassroom_QuitClassroom m = new MClassroom_QuitClassroom(AccountMgr.MeId, classroomID);

            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// /根据classroom对象的ID属性，修改其他属性的内容
        /// </summary>
        public void ModifyClassroom(Classroom classroom)
        {
            // Addressed to PeerNames.Server, unlike most messages here, which are built without a
            // target.
            MClassroom_Modify m = new MClassroom_Modify(classroom, PeerNames.Server);

            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// 解散课堂，课堂内的成员都会被移走（有的成员可能还没有进入课堂）
        /// </summary>
        public void DestroyClassroom(long classroomID)
        {
            // Destroy also uses the list form of its message, here with one ID.
            List<long> classroomIDs = new List<long>();
            classroomIDs.Add(classroomID);

            MClassroom_Destroy m = new MClassroom_Destroy(classroomIDs);
            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// 程序主界面，切换到课堂Tab的时候，调用以获取课堂列表
        /// </summary>
        public void GetClassroomListOfMyInstitude()
        {
            MClassroom_GetClassroomListOfMyInstitude m = new MClassroom_GetClassroomListOfMyInstitude();

            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// 搜索课堂
        /// </summary>
        public void SearchClassroom(List<string> keywords)
        {
            MClassroom_Search m = new MClassroom_Search(keywords);

            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// 老师操作，把学生踢出课堂
        /// </summary>
        public void KickUserOutFromClassroom(long classroomID, long studentID)
        {
            // Reuses the quit message with the student's ID instead of MeId, so a kick is sent as
            // that student quitting.
            MClassroom_QuitClassroom m = new MClassroom_QuitClassroom(studentID, classroomID);

            Apps.Network.TcpSend(m);
        }
        #endregion



        #region 分流
        /// <summary>
        /// 其实在课堂里发出的消息，已经是P2P的了，但是还是要发给服务器，为什么呢
        /// 因为要通过服务器打发给其他所有用户，然后其他用户再P2P的方式给你
        /// 除非一开始socket建立的时候，不仅socket两两之间要通信，而且还socket还要把自己的
        /// 信息告诉组长，然后由组长进行连接之间的信息的分流
        /// </summary>
        public void Classroom_SendVGAction(long classroomID, VGActionBase vgAction)
        {
            // Sends one message per member other than this user, each carrying that member's peer
            // name. A classroom holding only this user sends nothing, while three members give two
            // TCP sends.
            foreach (var kv in ClassroomMgr.GetMemberPeerNameExceptMyself(classroomID))
            {
                MClassroom_VGAction m = new MClassroom_VGAction(classroomID, vgAction, kv.Value);

                Apps.Network.TcpSend(m);
            }
        }

        public void Classroom_SendTextChatMsg(long classroomID, ChatData data)
        {
            foreach (var kv in ClassroomMgr.GetMemberPeerNameExceptMyself(classroomID))
            {
                // Every copy carries AccountMgr.MeId as the sender, so receivers can tell who
                // wrote the text.
                MClassroom_TextChat m = new MClassroom_TextChat(classroomID, AccountMgr.MeId, data, kv.Value);

                Apps.Network.TcpSend(m);
            }
        }
        #endregion


        public void Class_JoinOrQuit(long userID, long classroomID, bool joinOrQuit)
        {
            // The same message serves both joining and leaving, chosen by joinOrQuit, and it is
            // addressed to PeerNames.Server.
            MClass_JoinOrQuit m = new MClass_JoinOrQuit(userID, classroomID, joinOrQuit, "", PeerNames.Server);

            Apps.Network.TcpSend(m);
        }
    }
}
