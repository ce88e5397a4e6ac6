/*
 * Receives classroom and course messages from the network, keeps the CourseMgr, ClassroomMgr and
 * AccountMgr caches current, and raises one event per message for the application. Every handler
 * follows the same order. If called off the main form's thread, it re-posts itself with
 * BeginInvoke and returns. It then casts the message and writes the cache only when the result
 * reports success. Finally it raises its event regardless of success. Classroom results also build
 * a P2P group whenever the local user, AccountMgr.MeId, is among a classroom's current members.
 * The audio, video, chat and VG handlers only forward data and touch no cache.
 */
using System;
using System.Collections.Generic;
using WelreNor.Msgs;
using WelreNor.DataMgr;
using WelreNor.DataType.NetEdu;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.VG;

namespace WelreNor.App.Event
{
    /// <summary>
    /// 与在线课程相关的类
    /// </summary>
    public class E_Course
    {
        /// <summary>
        /// Each handler is reachable only through its registration here, keyed by message name. A
        /// new message type needs both a handler method and a line in this list.
        /// </summary>
        public E_Course()
        {
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Class_JoinOrQuit), OnMsg_ClassJoinOrQuit);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Course_GetCourseTableResult), OnMsg_GetCourseTableResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Course_CreateOrModifyResult), OnMsg_CreateOrModifyCourseResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Course_RemoveCourseResult), OnMsg_RemoveCourseResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_GetFriendsInfoResult), OnMsg_GetFriendsInfoResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_GetClassroomResult), OnMsg_GetClassroomInfoResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_GetClassroomListOfMyInstitudeResult), OnMsg_GetClassroomListOfMyInstitudeResultResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_CreateResult), OnMsg_ClassroomCreated);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_EnterClassroomResult), OnMsg_JoinClassroomResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_QuitClassroomResult), OnMsg_QuitClassroomResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_ModifyResult), OnMsg_ModifyClassroomResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_DestroyResult), OnMsg_ClassroomDestoryResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_SearchResult), OnMsg_ClassroomSearchResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_Audio), OnMsg_Audio);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_Video), OnMsg_Video);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_TextChat), OnMsg_Course_TextChat);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Classroom_VGAction), OnMsg_Course_VGAction);
        }

        /// <summary>
        /// 当学生选课结果返回时触发，该事件由应用程序实现
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="classroomID"></param>
        /// <param name="joinOrQuit"></param>
        /// <param name="success"></param>
        /// <param name="error"></param>
        public delegate void JoinOrQuitClass(long userID, long classroomID, bool joinOrQuit, bool success, string error);
        public event JoinOrQuitClass OnJoinOrQuitClass;
        /// <summary>
        /// This is a pure pass-through. The join or quit outcome, including the error text, goes to
        /// subscribers without touching any cache, so any local membership change is left to them.
        /// </summary>
        private void OnMsg_ClassJoinOrQuit(Msg msg)
        {
            // This hop opens every handler. BeginInvoke queues the same method and message on the
            // UI thread and returns immediately, so the code after it only ever runs on that
            // thread.
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_ClassJoinOrQuit), new object[] { msg });
                return;
            }
            MClass_JoinOrQuit m = msg as MClass_JoinOrQuit;
            if (OnJoinOrQuitClass != null)
            {
                OnJoinOrQuitClass(m.UserID, m.ClassroomID, m.JoinOrQuit, m.Success, m.Error);
            }
        }

        /// <summary>
        /// 当获取到当前用户的课程表后触发
        /// </summary>
        /// <param name="ct"></param>
        public delegate void GetCourseTableEventHandler(CourseTable ct);
        public event GetCourseTableEventHandler OnGetCourseTableResult;
        private void OnMsg_GetCourseTableResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetCourseTableResult), new object[] { msg });
                return;
            }
            // Only the table's items are cached through CourseMgr.Set. Subscribers receive the
            // whole CourseTable object, and they are called even when the request failed.
            MCourse_GetCourseTableResult m = msg as MCourse_GetCourseTableResult;
            if (m.Success)
            {
                CourseMgr.Set(m.CourseTable.Items);
            }
            if (OnGetCourseTableResult != null)
            {
                OnGetCourseTableResult(m.CourseTable);
            }
        }

        /// <summary>
        /// 当创建课程或修改课程后触发
        /// </summary>
        public delegate void CreateOrModifyCourseResultEventHandler(Course course);
        public event CreateOrModifyCourseResultEventHandler OnCreateOrModifyCourseResult;
        private void OnMsg_CreateOrModifyCourseResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_CreateOrModifyCourseResult), new object[] { msg });
                return;
            }
            // One result type covers both creation and modification. On success the returned
            // course goes through the single-course CourseMgr.Set overload.
            MCourse_CreateOrModifyResult m = msg as MCourse_CreateOrModifyResult;
            if (m.Success)
            {
                CourseMgr.Set(m.Course);
            }
            if (OnCreateOrModifyCourseResult != null)
            {
                OnCreateOrModifyCourseResult(m.Course);
            }
        }

        /// <summary>
        /// 当删除课程后触发
        /// </summary>
        public delegate void RemoveCourseResultEventHandler(List<long> courseIDs);
        public event RemoveCourseResultEventHandler OnRemoveCourseResult;
        private void OnMsg_RemoveCourseResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_RemoveCourseResult), new object[] { msg });
                return;
            }
            // Course ids are removed from the cache only on success, yet subscribers always get
            // the id list. They cannot tell from this event alone whether removal happened.
            MCourse_RemoveCourseResult m = msg as MCourse_RemoveCourseResult;
            if (m.Success)
            {
                CourseMgr.Remove(m.CourseIDs);
            }
            if (OnRemoveCourseResult != null)
            {
                OnRemoveCourseResult(m.CourseIDs);
            }
        }

        /// <summary>
        /// 当获取教室朋友个人详细信息后触发
        /// </summary>
        /// <param name="friends"></param>
        public delegate void GetFriendsInfoResultEventHandler(UserList friends);
        /// <summary>
        /// Unlike the other events here, this one has no On prefix; subscribers attach to
        /// GetFriendsInfoResult directly.
        /// </summary>
        public event GetFriendsInfoResultEventHandler GetFriendsInfoResult;
        private void OnMsg_GetFriendsInfoResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetFriendsInfoResult), new object[] { msg });
                return;
            }
            // On success, friend details go into AccountMgr, the same store the contact search
            // writes. The event is raised either way.
            MGetFriendsInfoResult m = msg as MGetFriendsInfoResult;
            if (m.Success)
            {
                AccountMgr.Set(m.FriendsDetailInfo);
            }
            if (GetFriendsInfoResult != null)
            {
                GetFriendsInfoResult(m.FriendsDetailInfo);
            }
        }

        /// <summary>
        /// 当获取教室信息后触发（无论获取到一个还是多个，都触发）
        /// </summary>
        /// <param name="courses"></param>
        public delegate void GetClassroomInfoResultEventHandler(List<Classroom> courses);
        /// <summary>
        /// Both the classroom info handler and the institution list handler raise this event, so
        /// subscribers see classrooms from either source.
        /// </summary>
        public event GetClassroomInfoResultEventHandler OnClassroomInfo;
        private void OnMsg_GetClassroomInfoResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetClassroomInfoResult), new object[] { msg });
                return;
            }
            MClassroom_GetClassroomResult m = msg as MClassroom_GetClassroomResult;
            if (m.Success)
            {
                ClassroomMgr.Set(m.Infos);
                // Each returned classroom is checked for the local user only after the whole list
                // is cached. For example, if three classrooms come back and MeId is a member of
                // two, BuildP2PGroup runs twice, once with each of those member lists.
                foreach (var item in m.Infos)
                {
                    if (item.CurrentMembers.Contains(AccountMgr.MeId))
                    {
                        App.Apps.F_Misc.BuildP2PGroup(item.CurrentMembers);
                    }
                }
            }
            if (OnClassroomInfo != null)
            {
                OnClassroomInfo(m.Infos);
            }
        }

        /// <summary>
        /// 当获取机构所有目前在线的教室信息后触发（获取到的教室信息也会触发OnClassroomInfo事件）
        /// </summary>
        private void OnMsg_GetClassroomListOfMyInstitudeResultResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetClassroomListOfMyInstitudeResultResult), new object[] { msg });
                return;
            }
            // Classrooms is a dictionary, and only its Values are used. Three passes run in this
            // order: cache every value, record each non-null classroom's id with MyClassroom_Add,
            // then build P2P groups for those containing MeId. Null values are skipped in the last
            // two passes, but they stay in the lists given to ClassroomMgr.Set and to subscribers.
            MClassroom_GetClassroomListOfMyInstitudeResult m = msg as MClassroom_GetClassroomListOfMyInstitudeResult;
            if (m.Success)
            {
                ClassroomMgr.Set(new List<Classroom>(m.Classrooms.Values));
                foreach (var item in m.Classrooms.Values)
                {
                    if (item != null)
                    {
                        ClassroomMgr.MyClassroom_Add(item.ClassroomId);
                    }
                }
                foreach (var item in m.Classrooms.Values)
                {
                    if (item != null && item.CurrentMembers.Contains(AccountMgr.MeId))
                    {
                        App.Apps.F_Misc.BuildP2PGroup(item.CurrentMembers);
                    }
                }
            }
            if (OnClassroomInfo != null)
            {
                // A fresh list is built from the dictionary values, so subscribers get a different
                // list instance from the one handed to ClassroomMgr.Set.
                OnClassroomInfo(new List<Classroom>(m.Classrooms.Values));
            }
        }

        /// <summary>
        /// 当创建教室后触发
        /// </summary>
        public delegate void ClassroomCreatedEventHandler(Classroom classroom);
        public event ClassroomCreatedEventHandler OnClassroomCreated;
        private void OnMsg_ClassroomCreated(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_ClassroomCreated), new object[] { msg });
                return;
            }
            // On success the new classroom is cached. Unlike entering a classroom, creating one
            // builds no P2P group.
            MClassroom_CreateResult m = msg as MClassroom_CreateResult;
            if (m.Success)
            {
                ClassroomMgr.Set(m.Classroom);
            }
            if (OnClassroomCreated != null)
            {
                OnClassroomCreated(m.Classroom);
            }
        }

        /// <summary>
        /// 当进入教室后触发
        /// </summary>
        public delegate void EnterClassroomResultEventHandler(bool success, Classroom classroom);
        public event EnterClassroomResultEventHandler OnEnterClassroom;
        private void OnMsg_JoinClassroomResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_JoinClassroomResult), new object[] { msg });
                return;
            }
            MClassroom_EnterClassroomResult m = msg as MClassroom_EnterClassroomResult;
            // Entering caches the classroom first, then builds the P2P group from all its current
            // members without checking for MeId, unlike the info handlers.
            if (m.Success)
            {
                ClassroomMgr.Set(m.Classroom);
                App.Apps.F_Misc.BuildP2PGroup(m.Classroom.CurrentMembers);
            }
            if (OnEnterClassroom != null)
            {
                OnEnterClassroom(m.Success, m.Classroom);
            }
        }

        /// <summary>
        /// 当退出教室后触发
        /// </summary>
        public delegate void QuitClassroomResultEventHandler(long classroomID);
        public event QuitClassroomResultEventHandler OnQuitClassroom;
        private void OnMsg_QuitClassroomResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_QuitClassroomResult), new object[] { msg });
                return;
            }
            // This handler has no Success check. Whenever the message arrives, the local user is
            // removed from the cached classroom's member list, if that classroom is cached. An
            // uncached id only raises the event.
            MClassroom_QuitClassroomResult m = msg as MClassroom_QuitClassroomResult;
            Classroom co = ClassroomMgr.Get(m.ClassroomID);
            if (co != null)
            {
                // Removing an id that is not in the member list changes nothing, so a repeated
                // quit message is harmless here.
                co.CurrentMembers.Remove(AccountMgr.MeId);
            }
            if (OnQuitClassroom != null)
            {
                OnQuitClassroom(m.ClassroomID);
            }
        }

        /// <summary>
        /// 当修改教室后触发
        /// </summary>
        public delegate void ModifyClassroomResultEventHandler(bool success, Classroom classroom);
        public event ModifyClassroomResultEventHandler OnModifyClassroom;
        private void OnMsg_ModifyClassroomResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_ModifyClassroomResult), new object[] { msg });
                return;
            }
            // A successful modification overwrites the cached classroom. Subscribers get both the
            // flag and the classroom, so they can handle failure.
            MClassroom_ModifyResult m = msg as MClassroom_ModifyResult;
            if (m.Success)
            {
                ClassroomMgr.Set(m.Classroom);
            }
            if (OnModifyClassroom != null)
            {
                OnModifyClassroom(m.Success, m.Classroom);
            }
        }

        /// <summary>
        /// 当销毁教室后触发
        /// </summary>
        /// <param name="classroomIDs"></param>
        public delegate void Classroom_DestoryResultEventHandler(List<long> classroomIDs);
        public event Classroom_DestoryResultEventHandler OnDestoryClassroom;
        private void OnMsg_ClassroomDestoryResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_ClassroomDestoryResult), new object[] { msg });
                return;
            }
            // DestroyClassroom takes the whole id list in one call. Subscribers receive the same
            // list whether or not destruction succeeded.
            MClassroom_DestroyResult m = msg as MClassroom_DestroyResult;
            if (m.Success)
            {
                ClassroomMgr.DestroyClassroom(m.ClassroomIDs);
            }
            if (OnDestoryClassroom != null)
            {
                OnDestoryClassroom(m.ClassroomIDs);
            }
        }

        /// <summary>
        /// 教室搜索结果事件
        /// </summary>
        public delegate void Classroom_SearchResultEventHandler(List<string> keywords, List<Classroom> classroomsSearched);
        public event Classroom_SearchResultEventHandler OnSearchClassroomResult;
        private void OnMsg_ClassroomSearchResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_ClassroomSearchResult), new object[] { msg });
                return;
            }
            MClassroom_SearchResult m = msg as MClassroom_SearchResult;
            if (m.Success)
            {
                ClassroomMgr.Set(m.Classrooms);
            }
            if (OnSearchClassroomResult != null)
            {
                // Here subscribers are invoked one at a time through DynamicInvoke instead of the
                // typed call used elsewhere, so the arguments are bound at run time. An exception
                // from one subscriber surfaces wrapped in TargetInvocationException and leaves the
                // loop, so later subscribers are not called.
                foreach (var item in OnSearchClassroomResult.GetInvocationList())
                {
                    item.DynamicInvoke(new object[] { m.Keywords, m.Classrooms });
                }
            }
        }

        /// <summary>
        /// 课程接收到音频数据后触发
        /// </summary>
        /// <param name="courseID">教室ID</param>
        /// <param name="accountFrom">数据发送人ID</param>
        /// <param name="audioData">音频数据</param>
        public delegate void Course_Audio(long courseID, long accountFrom, byte[] audioData);
        public event Course_Audio OnAudio;
        private void OnMsg_Audio(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_Audio), new object[] { msg });
                return;
            }
            // Audio, video, chat and VG messages are forwarded as they arrive, with no cache write
            // or success check. Each message still takes a BeginInvoke hop, so subscribers run on
            // the UI thread.
            MClassroom_Audio m = msg as MClassroom_Audio;
            if (OnAudio != null)
            {
                OnAudio(m.ClassroomID, m.AccountFrom, m.AudioData);
            }
        }

        /// <summary>
        /// 课程接收到视频数据后触发
        /// </summary>
        /// <param name="courseID">教室ID</param>
        /// <param name="accountFrom">数据发送人ID</param>
        /// <param name="video">视频数据</param>
        public delegate void Video(long courseID, long accountFrom, byte[] video);
        public event Video OnVideo;
        private void OnMsg_Video(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_Video), new object[] { msg });
                return;
            }
            MClassroom_Video m = msg as MClassroom_Video;
            if (OnVideo != null)
            {
                // Video data takes the same path as audio: the classroom id fills the delegate's
                // courseID parameter.
                OnVideo(m.ClassroomID, m.AccountFrom, m.VideoData);
            }
        }

        /// <summary>
        /// 课程接收到聊天数据后触发
        /// </summary>
        /// <param name="courseID">教室ID</param>
        /// <param name="accountFrom">数据发送人ID</param>
        /// <param name="chatData">数据内容</param>
        public delegate void TextChat(long courseID, long accountFrom, ChatData chatData);
        public event TextChat OnTextChatDataComing;
        private void OnMsg_Course_TextChat(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_Course_TextChat), new object[] { msg });
                return;
            }
            MClassroom_TextChat m = msg as MClassroom_TextChat;
            if (OnTextChatDataComing != null)
            {
                // Chat content is passed on unchanged as ChatData, with the classroom id and
                // sender id beside it.
                OnTextChatDataComing(m.ClassroomID, m.AccountFrom, m.ChatData);
            }
        }

        /// <summary>
        /// 教室接收到VG动作数据后触发
        /// </summary>
        /// <param name="classroomID">教室ID</param>
        /// <param name="vgAction">VG动作</param>
        public delegate void VGActionEventHandler(long classroomID, VGActionBase vgAction);
        public event VGActionEventHandler OnVGAction;
        private void OnMsg_Course_VGAction(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_Course_VGAction), new object[] { msg });
                return;
            }
            MClassroom_VGAction m = msg as MClassroom_VGAction;
            if (OnVGAction != null)
            {
                // The action is forwarded as its base type VGActionBase; no sender id is included,
                // unlike the media and chat events.
                OnVGAction(m.ClassroomID, m.VGAction);
            }
        }
    }
}
