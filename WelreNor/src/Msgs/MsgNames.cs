using System.Collections.Generic;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Message codes have no explicit numbers, so each one's value is its position in the list.
    /// Insert new codes only just before MaxMsgNameInBelvenixLib; putting one in the middle
    /// renumbers every later code, and peers built from the old list will misread them.
    /// </summary>
    public enum MsgNames
    {
        /// <summary>
        /// Zero is kept as Unknown, so a message whose name was never set is not mistaken for a
        /// real code.
        /// </summary>
        Unknown = 0,

        #region Built-in Msgs
        /// <summary>
        /// when dispatched from MsgRouter, it routes any Msg with its name not equal to Msg.Msg_Unknown
        /// </summary>
        AnyMsg,
        /// <summary>
        /// Server send: Server has received a msg which in "udp" protocol. <br />
        /// send it BACK: Server shall know the its NAT map IP and Port opened by the NAT device (e.g. routers)
        /// </summary>
        UdpReceivedFeedback,
        /// <summary>
        /// 分解组合部分
        /// </summary>
        PartMsg,
        /// <summary>
        /// Sent over UDP so the server can see the public NAT address and port of the client.
        /// </summary>
        UdpHello,
        #endregion

        #region P2P group
        /// <summary>
        /// C2S:<br />
        /// Arg_PeersToConnect, (IP:Port[]) : peers wanna connect to.
        /// </summary>
        Network_BuildP2PGroupCS,
        /// <summary>
        /// S2C:<br />
        /// And Msg.Arg_PeersConnected (IP:Port[]) : peers which is a part of Arg_PeersToConnect 
        /// and connected to server successfully.
        /// </summary>
        Network_BuildP2PGroupSC,
        /// <summary>
        /// No reason to "send it BACK" though server could tell the NAT-IP-and-Port, because of the UdpHello.
        /// </summary>
        Network_ReportPeerIPPort,
        /// <summary>
        /// Answer to Network_ReportPeerIPPort.
        /// </summary>
        Network_ReportPeerIPPortFeedback,
        #endregion

        /// <summary>
        /// Asks for the LAN address and is paired with Network_GetLanIpResult.
        /// </summary>
        Network_GetLanIp,
        Network_GetLanIpResult,

        #region from Belvenix

        #region User
        #region Login/Logout/Reg...
        /// <summary>
        /// Most requests come with a matching Result code right after them, so the reply is the
        /// request value plus one; moving one of a pair breaks that.
        /// </summary>
        User_Login,
        User_LoginResult,
        User_Logout,
        User_LogoutResult,
        TellMyAccount,
        User_Register,
        User_RegisterResult,

        /// <summary>
        /// Msg.Arg_User: ClassUser;<br />
        /// Msg.AP_SecurityAns: ClassSubject;<br />
        ///  Msg.Message_UserInputJson: new NewPassword
        /// </summary>
        User_FetchPassword,
        ///<summary>Msg.Common_FetchPassword_Result: bool</summary>
        User_FetchPasswordResult,
        #endregion

        #region Live at classroom
        /// <summary>
        /// Chat for the user's own contacts; Classroom_TextChat is the in-classroom form, and
        /// turning one into the other needs the sender and receiver changed.
        /// </summary>
        Common_Chat,
        Common_Chat_Voice,
        Common_PicChat,
        #endregion

        #region Account management
        /// <summary>
        /// Input: nothing<br />0.21
        /// Output: Msg.Arg_User: ClassUser
        /// </summary>
        User_GetAccountInfo,
        /// <summary>
        /// Reply to User_GetAccountInfo and carries Msg.Arg_User.
        /// </summary>
        User_GetAccountInfoResult,

        /// <summary>
        /// Input: Msg.Arg_User: ClassUser  
        /// BUT user.Password is OLD PASSWORD MD5<br />
        /// Output: COMPLETED! nothing
        /// </summary>
        User_ModifyAccountInfo,
        /// <summary>
        /// Reply to User_ModifyAccountInfo.
        /// </summary>
        User_ModifyAccountInfoResult,

        /// <summary>
        /// Input: Msg.Arg_ClassUsers: ClassUser[]</br>
        /// Output: Msg.Arg_Out_ClassUsers: ClassUser[]
        /// </summary>
        User_GetFriendsInfo,
        /// <summary>
        /// Reply to User_GetFriendsInfo and carries Msg.Arg_Out_ClassUsers.
        /// </summary>
        User_GetFriendsInfoResult,
        #endregion

        /// <summary>
        /// Msg.Arg_Person: ClassUser; Msg.Message_String: BroadcastMessage
        /// </summary>
        Common_SystemBroadcast,
        #region SchoolDayMng - holiday table, freetime... access model sample
        /// <summary>
        /// Input: Msg.Arg_InputSelectionData: "Academic_HolidayTable"<br />
        /// Output: Msg.Arg_OutputSelectionData: holiday table
        /// </summary>
        Common_GetInfoFromXmlDB,
        /// <summary>
        /// Reply to Common_GetInfoFromXmlDB and carries Msg.Arg_OutputSelectionData.
        /// </summary>
        Common_GetInfoFromXmlDBResult,
        #endregion

        #region about Knowledge_point_tree
        /// <summary>
        /// Input:Msg.Arg_KnowledgePoints: root node </br>
        /// OutPut: none</br>
        /// notity: this command is for teacher request all knowledge_point contents from the server
        /// </summary>
        KnowledgePoint_Download,
        /// <summary>
        /// Input: Msg.Out_KnowledgePoints：root node
        /// </summary>
        KnowledgePoint_DownloadResult,
        #endregion
        #endregion

        #region User

        #region ClassroomMng
        /// <summary>
        /// classroom is created by teacher.
        /// Input: Msg.Arg_Classroom: ClassRoom
        /// Arg_Out_Classroom: ClassRoom
        /// </summary>
        Classroom_Create,
        /// <summary>
        /// Reply to Classroom_Create and carries Arg_Out_Classroom.
        /// </summary>
        Classroom_CreateResult,

        /// <summary>
        /// ... with a new teacher/start time/etc
        /// </summary>
        Classroom_Modify,
        /// <summary>
        /// Reply to Classroom_Modify.
        /// </summary>
        Classroom_ModifyResult,

        /// <summary>
        /// only can be issued by the teacher. It ends the classroom life.
        /// </summary>
        Classroom_Destroy,
        /// <summary>
        /// Reply to Classroom_Destroy.
        /// </summary>
        Classroom_DestroyResult,

        /// <summary>
        /// Input: none
        /// Arg_Out_Classrooms: IEnumerable&lt;ClassRoom&gt;, no mater what. () => ((IEnumerable&lt;ClassRoom&gt;)cmnd[Msg.Arg_Out_Classrooms])
        /// </summary>
        Classroom_GetClassroomListOfMyInstitude,
        /// <summary>
        /// Reply to the list request; Arg_Out_Classrooms is always present, even when there are no
        /// classrooms.
        /// </summary>
        Classroom_GetClassroomListOfMyInstitudeResult,

        /// <summary>
        /// input: [[If Msg.Arg_ClassRoom has SavePath or ID, only use them, it will ignore rest properties.]]
        ///  [if not] Arg_Out_Classrooms: IEnumerable&lt;ClassRoom&gt;.
        /// output: Arg_Out_Classroom: ClassRoom
        /// </summary>
        Classroom_GetClassroom,
        /// <summary>
        /// Reply to Classroom_GetClassroom and carries Arg_Out_Classroom.
        /// </summary>
        Classroom_GetClassroomResult,

        /// <summary>
        /// Request and reply for a classroom search.
        /// </summary>
        Classroom_Search,
        Classroom_SearchResult,

        /// <summary>
        /// Input: Msg.Arg_Classroom: ClassRoom
        /// </summary>
        Classroom_EnterClassroom,
        /// <summary>
        /// Reply to Classroom_EnterClassroom.
        /// </summary>
        Classroom_EnterClassroomResult,

        /// <summary>
        /// Request and reply for leaving a classroom.
        /// </summary>
        Classroom_QuitClassroom,
        Classroom_QuitClassroomResult,
        #endregion

        #region Classroom
        #region Chat
        /// <summary>
        /// Send msg in a classroom.
        /// Like it is in Common_Chat
        /// Can convert between this two command. ATTENTION: you need to modify the
        ///  command sender/receiver;
        /// </summary>
        Classroom_TextChat,
        #endregion

        #region Board
        /// <summary>VGAction</summary>
        Classroom_VGAction,
        #region for all VGes
        /// <summary>
        /// Send VG-Add-VGAction.</br>
        /// Input: Msg.Arg_VGAction: VGAction_Add</br>
        /// Output: Msg.Arg_VGAction: VGAction_Add
        /// </summary>
        Classroom_VG_Add,
        /// <summary>
        /// Send VG-Remove-VGAction.</br>
        /// Input: Msg.Arg_VGAction: VGAction_Remove</br>
        /// Output: Msg.Arg_VGAction: VGAction_Remove
        /// </summary>
        Classroom_VG_Remove,
        /// <summary>
        /// Send VG-Replace-VGAction.</br>
        /// Input: Msg.Arg_VGAction: VGAction_Replace</br>
        /// Output: Msg.Arg_VGAction: VGAction_Replace
        /// </summary>
        Classroom_VG_Replace,
        /// <summary>
        /// Send VG-Modify-VGAction.</br>
        /// Input: Msg.Arg_VGAction: VGAction_Modify</br>
        /// Output: Msg.Arg_VGAction: VGAction_Modify
        /// </summary>
        Classroom_VG_Modify,
        /// <summary>
        /// Send VG-ModifyColor-VGAction.</br>
        /// Input: Msg.Arg_VGAction: VGAction_ModifyColor</br>
        /// Output: Msg.Arg_VGAction: VGAction_ModifyColor
        /// </summary>
        Classroom_VG_ModifyColor,
        /// <summary>
        /// Send VG-Clear-VGAction.</br>
        /// Input: Msg.Arg_VGAction: VGAction_Clear</br>
        /// Output: Msg.Arg_VGAction: VGAction_Clear
        /// </summary>
        Classroom_VG_Clear,
        #endregion for VGes
        #endregion Board

        #region Media
        /// <summary>
        /// Video data in a classroom.
        /// </summary>
        Classroom_Video,

        /// <summary>
        /// Audio data in a classroom.
        /// </summary>
        Classroom_Audio,

        #region Documents(MsOffice/RTF/...)
        /// <summary>GotoPage: int</summary>
        Classroom_Doc_GoToPage,
        #endregion
        #endregion

        #region Resource sharing

        #region Public share
        /// <summary>
        /// Request and reply for the list of publicly shared files.
        /// </summary>
        FileShare_GetFileList,
        FileShare_GetFileListResult,

        /// <summary>
        /// Request and reply for downloading one shared file.
        /// </summary>
        FileShare_DownloadFile,
        FileShare_DownloadFileResult,
        #endregion Public share
        #endregion Resource sharing
        #endregion

        #region Class online MonitorStudent
        #region AudioChannel manage
        /// <summary>
        /// The CS and SC suffixes mark the client-to-server and server-to-client forms of the same
        /// notice.
        /// </summary>
        Common_NotifyAudioChannelInfoCS,
        Common_NotifyAudioChannelInfoSC,
        #endregion AudioChannel manage

        #region Device manage
        /// <summary>
        /// Reports that a device was turned on or off.
        /// </summary>
        Common_NotifyDeviceOpenClose,
        #endregion Device manage
        #region Student manage
        /// <summary>
        /// Each contact request is followed by its Result code.
        /// </summary>
        Contact_SearchContact,
        Contact_SearchContactResult,
        Contact_Add,
        Contact_AddResult,
        Contact_Remove,
        Contact_RemoveResult,
        #endregion
        #endregion

        #region Autoupdate

        /// <summary>
        /// Asks whether a newer build of the program exists.
        /// </summary>
        AutoUpdate_GetNewVersionInfo,

        /// <summary>
        /// Tells clients that a new version is out.
        /// </summary>
        AutoUpdate_NewVersionNotification,
        #endregion

        /// <summary>
        /// output: Msg.Arg_XmlDescriptionFullPath,Msg.Arg_ResourceRootPath
        /// </summary>
        Common_GetCatalog,
        /// <summary>
        /// Reply to Common_GetCatalog.
        /// </summary>
        Common_GetCatalogResult,

        /// <summary>
        /// Each course request is followed by its Result code.
        /// </summary>
        Course_CreateOrModify,
        Course_CreateOrModifyResult,
        Course_RemoveCourse,
        Course_RemoveCourseResult,
        Course_GetCourseTable,
        Course_GetCourseTableResult,

        /// <summary>
        /// for NATHandler.Client and server
        /// </summary>
        Network_DigHole,
        /// <summary>
        /// Reply to Network_DigHole, the other half of the NAT handshake.
        /// </summary>
        Network_DigHoleFeedback,

        /// <summary>
        /// General command message with no more specific code.
        /// </summary>
        Common_Command,
        /// <summary>
        /// A single code for both joining and leaving a class.
        /// </summary>
        Class_JoinOrQuit,

        /// <summary>
        /// Request and reply for a screen capture.
        /// </summary>
        ScreenShare_GetScreen,
        ScreenShare_GetScreenResult,
        #endregion
#endregion from Belvenix


        /// <summary>
        /// 网络控制消息：连接建立、连接断开
        /// </summary>
        Public_Connect,
        Public_Disconnect,

        // DO NOT REMOVE THIS ITEM!
        MaxMsgNameInBelvenixLib,
    }
}
