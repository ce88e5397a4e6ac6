using System;
using System.Collections.Generic;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;
using WelreNor.DataType.VG;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Maps each message name read from the front of a package to the concrete message type built
    /// for it; every name handled on receive must be registered in the static constructor.
    /// </summary>
    public static class MsgFactory
    {
        /// <summary>
        /// Filled once by the static constructor and only added to through RegMsg, which rejects
        /// duplicate names.
        /// </summary>
        private static System.Collections.Generic.Dictionary<MsgNames, System.Type> _msgName2msgType;
        /// <summary>
        /// Holds the base message type; CreateMsg uses it only as a starting value that TryGetValue
        /// overwrites.
        /// </summary>
        private static System.Type _typeMsg;

        /// <summary>
        /// Registers every known name before first use. A name registered twice throws here, which
        /// makes the type initializer fail and leaves MsgFactory unusable for the rest of the
        /// process.
        /// </summary>
        static MsgFactory()
        {
            _msgName2msgType = new System.Collections.Generic.Dictionary<MsgNames, System.Type>();
            //普通消息
            _typeMsg = typeof(Msg);
            // Each type registered here needs a public constructor that takes a single Data,
            // because CreateMsg builds instances through Activator with exactly that argument.
            RegMsg(MsgNames.Common_Chat, typeof(MChat));
            RegMsg(MsgNames.Common_Chat_Voice, typeof(MVoiceChat));
            RegMsg(MsgNames.Common_PicChat, typeof(MPictureChat));
            //User
            RegMsg(MsgNames.User_Login, typeof(MLogin));
            RegMsg(MsgNames.User_LoginResult, typeof(MLoginResult));
            RegMsg(MsgNames.User_Logout, typeof(MLogout));
            RegMsg(MsgNames.User_LogoutResult, typeof(MLogoutResult));
            RegMsg(MsgNames.User_ModifyAccountInfo, typeof(MModifyAccountInfo));
            RegMsg(MsgNames.User_ModifyAccountInfoResult, typeof(MModifyAccountInfoResult));
            RegMsg(MsgNames.User_Register, typeof(MRegister));
            RegMsg(MsgNames.User_RegisterResult, typeof(MRegisterResult));
            RegMsg(MsgNames.User_FetchPassword, typeof(MFetchPassword));
            RegMsg(MsgNames.User_FetchPasswordResult, typeof(MFetchPasswordResult));
            RegMsg(MsgNames.User_GetAccountInfo, typeof(MGetAccountInfo));
            RegMsg(MsgNames.User_GetAccountInfoResult, typeof(MGetAccountInfoResult));
            RegMsg(MsgNames.User_GetFriendsInfo, typeof(MGetFriendsInfo));
            RegMsg(MsgNames.User_GetFriendsInfoResult, typeof(MGetFriendsInfoResult));
            RegMsg(MsgNames.TellMyAccount, typeof(MTellMyAccount));
            //自己定义的类型化数据
            RegMsg(MsgNames.Common_GetInfoFromXmlDB, typeof(MGetInfoFromXmlDB));
            RegMsg(MsgNames.Common_GetInfoFromXmlDBResult, typeof(MGetInfoFromXmlDBResult));
            //系统通告
            RegMsg(MsgNames.Common_SystemBroadcast, typeof(MSystemBroadcast));
            //Vector Graph
            RegMsg(MsgNames.Classroom_VGAction, typeof(MClassroom_VGAction));
            RegMsg(MsgNames.Classroom_VG_Add, typeof(MClassroom_VG_Add));
            RegMsg(MsgNames.Classroom_VG_Clear, typeof(MClassroom_VG_Clear));
            RegMsg(MsgNames.Classroom_VG_Modify, typeof(MClassroom_VG_Modify));
            RegMsg(MsgNames.Classroom_VG_Remove, typeof(MClassroom_VG_Remove));
            RegMsg(MsgNames.Classroom_VG_Replace, typeof(MClassroom_VG_Replace));
            //发送部分信息
            RegMsg(MsgNames.PartMsg, typeof(MsgPart));

            // UDP and peer-to-peer setup messages share this registry with ordinary messages, so
            // their names must not clash with any other name.
            RegMsg(MsgNames.UdpHello, typeof(MUdpHello));
            RegMsg(MsgNames.UdpReceivedFeedback, typeof(MUdpReceivedFeedback));
            RegMsg(MsgNames.Network_BuildP2PGroupCS, typeof(MBuildP2PGroupCS));
            RegMsg(MsgNames.Network_BuildP2PGroupSC, typeof(MBuildP2PGroupSC));
            RegMsg(MsgNames.Network_ReportPeerIPPort, typeof(MReportPeerIPPort));
            RegMsg(MsgNames.Network_ReportPeerIPPortFeedback, typeof(MReportPeerIPPortFeedback));
            RegMsg(MsgNames.Network_GetLanIp, typeof(MGetLanIp));
            RegMsg(MsgNames.Network_GetLanIpResult, typeof(MGetLanIpResult));

            RegMsg(MsgNames.Classroom_Create, typeof(MClassroom_Create));
            RegMsg(MsgNames.Classroom_CreateResult, typeof(MClassroom_CreateResult));
            RegMsg(MsgNames.Classroom_Modify, typeof(MClassroom_Modify));
            RegMsg(MsgNames.Classroom_ModifyResult, typeof(MClassroom_ModifyResult));
            RegMsg(MsgNames.Classroom_Destroy, typeof(MClassroom_Destroy));
            RegMsg(MsgNames.Classroom_DestroyResult, typeof(MClassroom_DestroyResult));
            RegMsg(MsgNames.Classroom_GetClassroomListOfMyInstitude, typeof(MClassroom_GetClassroomListOfMyInstitude));
            RegMsg(MsgNames.Classroom_GetClassroomListOfMyInstitudeResult, typeof(MClassroom_GetClassroomListOfMyInstitudeResult));
            RegMsg(MsgNames.Classroom_GetClassroom, typeof(MClassroom_GetClassroom));
            RegMsg(MsgNames.Classroom_GetClassroomResult, typeof(MClassroom_GetClassroomResult));
            RegMsg(MsgNames.Classroom_Search, typeof(MClassroom_Search));
            RegMsg(MsgNames.Classroom_SearchResult, typeof(MClassroom_SearchResult));
            RegMsg(MsgNames.Classroom_EnterClassroom, typeof(MClassroom_EnterClassroom));
            RegMsg(MsgNames.Classroom_QuitClassroom, typeof(MClassroom_QuitClassroom));
            RegMsg(MsgNames.Classroom_EnterClassroomResult, typeof(MClassroom_EnterClassroomResult));
            RegMsg(MsgNames.Classroom_QuitClassroomResult, typeof(MClassroom_QuitClassroomResult));
            //Session
            RegMsg(MsgNames.Classroom_TextChat, typeof(MClassroom_TextChat));
            RegMsg(MsgNames.Classroom_Video, typeof(MClassroom_Video));
            RegMsg(MsgNames.Classroom_Audio, typeof(MClassroom_Audio));
            RegMsg(MsgNames.Classroom_Doc_GoToPage, typeof(MClassroom_Doc_GoToPage)); 

            RegMsg(MsgNames.Course_CreateOrModify, typeof(MCourse_CreateOrModify));
            RegMsg(MsgNames.Course_CreateOrModifyResult, typeof(MCourse_CreateOrModifyResult));
            RegMsg(MsgNames.Course_RemoveCourse, typeof(MCourse_RemoveCourse));
            RegMsg(MsgNames.Course_RemoveCourseResult, typeof(MCourse_RemoveCourseResult));
            RegMsg(MsgNames.Course_GetCourseTable, typeof(MCourse_GetCourseTable));
            RegMsg(MsgNames.Course_GetCourseTableResult, typeof(MCourse_GetCourseTableResult));
            RegMsg(MsgNames.Class_JoinOrQuit, typeof(MClass_JoinOrQuit));

            RegMsg(MsgNames.FileShare_GetFileList, typeof(MFileShare_GetFileList));
            RegMsg(MsgNames.FileShare_GetFileListResult, typeof(MFileShare_GetFileListResult));
            RegMsg(MsgNames.FileShare_DownloadFile, typeof(MFileShare_DownloadFile));
            RegMsg(MsgNames.FileShare_DownloadFileResult, typeof(MFileShare_DownloadFileResult));

            RegMsg(MsgNames.Contact_Add, typeof(MAddContact));
            RegMsg(MsgNames.Contact_Remove, typeof(MRemoveContact));
            RegMsg(MsgNames.Contact_SearchContact, typeof(MSearchContact));
            RegMsg(MsgNames.Contact_AddResult, typeof(MAddContactResult));
            RegMsg(MsgNames.Contact_RemoveResult, typeof(MRemoveContactResult));
            RegMsg(MsgNames.Contact_SearchContactResult, typeof(MSearchContactResult));

            RegMsg(MsgNames.AutoUpdate_GetNewVersionInfo, typeof(MAutoUpdate_GetNewVersionInfo));
            RegMsg(MsgNames.AutoUpdate_NewVersionNotification, typeof(MAutoUpdate_NewVersionNotification));


            RegMsg(MsgNames.Common_GetCatalog, typeof(Msgs_GetCatalog));
            RegMsg(MsgNames.Common_GetCatalogResult, typeof(Msgs_GetCatalogResult));

            RegMsg(MsgNames.Network_DigHole, typeof(MUdpDigHole));
            RegMsg(MsgNames.Network_DigHoleFeedback, typeof(MUdpDigHoleFeedback));
            RegMsg(MsgNames.Common_Command, typeof(MCommand));

            RegMsg(MsgNames.ScreenShare_GetScreen, typeof(MGetScreen));
            RegMsg(MsgNames.ScreenShare_GetScreenResult, typeof(MGetScreenResult));
        }

        /// <summary>
        /// Adds one name-to-type mapping. Throws if the name is already present, so each name maps
        /// to exactly one type. The type is not checked here; a type that does not derive from Msg
        /// makes CreateMsg return null for that name.
        /// </summary>
        public static void RegMsg(MsgNames msgName, System.Type msgType)
        {
            if (_msgName2msgType.ContainsKey(msgName))
            {
                throw new System.Exception("msgName重复");
            }
            _msgName2msgType.Add(msgName, msgType);
        }

        /// <summary>
        /// Builds the typed message for a received package, or returns null when its leading name
        /// is not registered. The package must start with the message name as an int.
        /// </summary>
        public static Msg CreateMsg(Data package)
        {
            //通过名称创建类型化消息，如果名称没有注册，则返回null
            MsgNames msgName = (MsgNames)package.ReadInt();
            package.ResetReadCursor();
            package.ResetWriteCursor();
            // The value assigned here is always replaced by TryGetValue, which sets type to null
            // when the name is missing.
            Type type = _typeMsg;
            if (_msgName2msgType.TryGetValue(msgName, out type))
            {
                // Both cursors were reset above, so the new message's constructor reads the
                // package from the start, including the name just peeked at.
                return Activator.CreateInstance(_msgName2msgType[msgName], new object[] { package }) as Msg;
            }
            else
            {
                // Callers must handle null for names sent by a peer that registers more message
                // types than this one.
                return null;
            }
        }
    }
}
