using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using WelreNor.App;
using WelreNor.DataMgr;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.NetEdu;
using WelreNor.Msgs;
using WelreNor.Net;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Messaging: requests go out through Apps' F_* over Network's TCP frames to the server
    /// stand-in (stubs/AccountServer) and its answers come back to the E_* events.
    /// </summary>
    public class MessagingTests
    {
        /// <summary>The client program's main form, as InterfaceMgr.IMainForm.</summary>
        class MainForm : Form, IMainForm
        {
            public INotifyIcon INotifyIcon { get { return null; } }
            public IFileShareMgr IFileShareMgr { get { return null; } }
            public void TryClose() { Close(); }
            public void RefreshTitle() { }
            public void StartShakeContactName(long accountID) { }
            public void StopShakeContactName(long account) { }
        }

        static object Next(BlockingCollection<object> answers)
        {
            object answer;
            Assert.True(answers.TryTake(out answer, 15000), "no answer from the server");
            Assert.False(answer is Exception, answer.ToString());
            return answer;
        }

        [Fact]
        public void Client_RegistersLogsInGetsCatalogAndNewestVersion_FromServerOverTcp()
        {
            string updates = Path.Combine(Path.GetTempPath(), "messaging-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(updates);
            File.WriteAllText(Path.Combine(updates, "readme.txt"), "1.2.0");
            var server = new AccountServer.AccountServer("1.2.0.0", updates, "http://update.example/Xue321Client/AutoUpdate", "1=语文,2=数学");
            server.Start(IPAddress.Loopback, 0);

            var answers = new BlockingCollection<object>();
            MainForm form = null;
            var ui = new Thread(() =>
            {
                Application.ThreadException += (s, e) => answers.Add(e.Exception);
                form = new MainForm();
                form.Shown += (s, e) => answers.Add("shown");
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.Equal("shown", Next(answers));
            IMainForm before = InterfaceMgr.IMainForm;
            try
            {
                InterfaceMgr.IMainForm = form;
                Apps.Network.ServerAddress = "127.0.0.1:" + server.Port;
                Apps.Init();
                Apps.E_Account.RegAccountResult += (success, accountID, error) => answers.Add(accountID);
                Apps.E_Account.LoginResult += success => answers.Add(success);
                Apps.E_Misc.OnGetCatalogResult += catalog => answers.Add(catalog);
                Apps.E_AutoUpdate.OnAutoUpdateNewVersionNotificaion += (string version, ref bool doUpdate, bool force) => { doUpdate = false; answers.Add(version); };
                var loginErrors = new BlockingCollection<object>();
                Apps.Network.RegMsgHandler(new MsgKey(MsgNames.User_LoginResult), m => loginErrors.Add(m.Error ?? ""));

                Apps.F_Account.RegAccount(new User { Name = "张三", Pwd = "secret" });
                long account = (long)Next(answers);
                Assert.True(account > 0);

                Apps.F_Account.LoginAccount(account.ToString(), "wrong");
                Assert.False((bool)Next(answers));
                Assert.Equal("密码错误", Next(loginErrors));

                Apps.F_Account.LoginAccount(account.ToString(), "secret");
                Assert.True((bool)Next(answers));
                Assert.Equal("", Next(loginErrors));
                Assert.Equal(account, AccountMgr.MeId);
                Assert.Equal("张三", AccountMgr.Me.Name);

                Apps.F_Misc.GetCatalog();
                var got = (Catalog)Next(answers);
                Assert.Equal("数学", got.Children[2].CatalogName);
                Assert.Same(got, CatalogMgr.Catalog);

                Apps.F_AutoUpdate.GetNewVersionInfo("1.0.0.0");
                Assert.Equal("1.2.0.0", Next(answers));
            }
            finally
            {
                InterfaceMgr.IMainForm = before;
                form.Invoke(new MethodInvoker(form.Close));
                server.Stop();
                Directory.Delete(updates, true);
            }
        }

        [Fact]
        public void Frames_CarryThePeerAndTheMessage_AndEndOfStreamIsReported()
        {
            var stream = new MemoryStream();
            Network.WriteFrame(stream, "127.0.0.1:5000", new MLogin("10000", "HASH", OnlineStatus.Login));
            Network.WriteFrame(stream, PeerNames.Server, new MRegisterResult(10001, "失败", null));
            stream.Position = 0;
            string peer;
            var login = (MLogin)Network.ReadFrame(stream, out peer);
            Assert.Equal(new object[] { "127.0.0.1:5000", "10000", "HASH", (int)OnlineStatus.Login }, new object[] { peer, login.Account, login.PSW, login.OnlineStatus });
            var result = (MRegisterResult)Network.ReadFrame(stream, out peer);
            Assert.Equal(new object[] { PeerNames.Server, 10001L, "失败", false }, new object[] { peer, result.NewAccount, result.Error, result.Success });
            Assert.Throws<EndOfStreamException>(() => Network.ReadFrame(stream, out peer));
        }

        static User Someone { get { return new User { ID = 7, Name = "李四", Pwd = "H" }; } }
        static Course ACourse { get { return new Course { ID = 3, Name = "代数", ClassroomId = 9, Teachers = new List<long> { 7 }, CousewareURLs = new List<string> { "a" } }; } }

        public static IEnumerable<object[]> Messages()
        {
            var rows = new List<object[]>();
            Action<Msg, Func<Msg, object>> add = (m, field) => rows.Add(new object[] { m, field });
            add(new MLogin("7", "H", OnlineStatus.Login), m => ((MLogin)m).Account + ((MLogin)m).PSW);
            add(new MLoginResult(Someone, "e", "p"), m => ((MLoginResult)m).AccountInfo.Name + m.Error);
            add(new MRegister(Someone), m => ((MRegister)m).RegInfo.Pwd);
            add(new MRegisterResult(8, null, "p"), m => ((MRegisterResult)m).NewAccount);
            add(new MLogout(7, true), m => ((MLogout)m).Account + "" + ((MLogout)m).Force);
            add(new MLogoutResult(true, "bye", "p", null), m => ((MLogoutResult)m).Message + ((MLogoutResult)m).QuitApplication);
            add(new MTellMyAccount(7, "p"), m => ((MTellMyAccount)m).Account);
            add(new MFetchPassword(7, "a@b.c"), m => ((MFetchPassword)m).Account + ((MFetchPassword)m).SafeEmail);
            add(new MGetAccountInfo(7), m => ((MGetAccountInfo)m).AccountToGet);
            add(new MGetAccountInfoResult(Someone, "p"), m => ((MGetAccountInfoResult)m).Info.Name);
            add(new MModifyAccountInfo(Someone), m => ((User)((MModifyAccountInfo)m).Info).Pwd);
            add(new MModifyAccountInfoResult(Someone, "p", null), m => ((MModifyAccountInfoResult)m).UserInfo.Name);
            add(new MGetFriendsInfo(new List<long> { 5, 6 }), m => string.Join(",", ((MGetFriendsInfo)m).FriendsInfoAlreadyKnown));
            add(new MGetFriendsInfoResult(new UserOnlineInfoList { new UserOnlineInfo { UserID = 5, PeerName = "x" } }, new UserList(new List<User> { Someone }), "p"),
                m => ((MGetFriendsInfoResult)m).FriendsOnlineInfo[0].PeerName + ((MGetFriendsInfoResult)m).FriendsDetailInfo.Items[0].Name);
            add(new MChat(7, 8, new ChatData("你好", Color.Red, new Font(FontFamily.GenericSansSerif, 9), null), "p"), m => ((MChat)m).AccountTo + ((MChat)m).Data.Text);
            add(new MSystemBroadcast(new long[] { 7 }, new BroadcastMsg(null, "通知", "u"), "p"), m => ((MSystemBroadcast)m).To[0] + ((MSystemBroadcast)m).BroadcastMsg.Text);
            add(new MGetInfoFromXmlDBResult("Academic_HolidayTable", new[] { "a", "b" }, null, "p"), m => string.Join(",", ((MGetInfoFromXmlDBResult)m).Items));
            add(new MCommand("DownloadFileFromURL", "u|f", "p"), m => ((MCommand)m).CommandName + ((MCommand)m).CommandArgs);
            add(new MSearchContact(new Dictionary<string, string> { { "ID", "7" } }, 10, 2), m => ((MSearchContact)m).SearchKeys["ID"] + ((MSearchContact)m).GroupIndex);
            add(new MSearchContactResult(99, Someone, null, "p"), m => ((MSearchContactResult)m).RequireID + ((MSearchContactResult)m).User.Name);
            add(new MAddContactResult(7, new List<long> { 8 }, null, "p"), m => ((MAddContactResult)m).AccountID + "," + ((MAddContactResult)m).ContactAccountIDs[0]);
            add(new MRemoveContact(7, new List<long> { 8 }), m => ((MRemoveContact)m).ContactAccountIDs[0]);
            add(new MCourse_CreateOrModify(ACourse), m => ((MCourse_CreateOrModify)m).Course.Name);
            add(new MCourse_GetCourseTableResult(9, new CourseTable { Items = { ACourse } }, null, "p"), m => ((MCourse_GetCourseTableResult)m).CourseTable.Items[0].Name);
            add(new MCourse_RemoveCourseResult(new List<long> { 3 }, null, "p"), m => ((MCourse_RemoveCourseResult)m).CourseIDs[0]);
            add(new MFileShare_GetFileListResult(7, new Dictionary<string, string> { { "a.txt", "/s/a.txt" } }, "p"), m => ((MFileShare_GetFileListResult)m).FileList["a.txt"]);
            add(new MFileShare_DownloadFileResult(7, "a.txt", new byte[] { 1, 2 }, "p"), m => ((MFileShare_DownloadFileResult)m).FileName + ((MFileShare_DownloadFileResult)m).FilePartData.Length);
            add(new MClassroom_Search(new List<string> { "数学" }), m => ((MClassroom_Search)m).Keywords[0]);
            add(new MClassroom_GetClassroom(new List<long> { 9 }), m => ((MClassroom_GetClassroom)m).ClassroomIDs[0]);
            add(new MClassroom_QuitClassroom(7, 9), m => ((MClassroom_QuitClassroom)m).Account + "," + ((MClassroom_QuitClassroom)m).ClassroomID);
            add(new MClassroom_QuitClassroomResult(9, null, "p"), m => ((MClassroom_QuitClassroomResult)m).ClassroomID);
            add(new MClass_JoinOrQuit(7, 9, true, null, "p"), m => ((MClass_JoinOrQuit)m).ClassroomID + "" + ((MClass_JoinOrQuit)m).JoinOrQuit);
            add(new MClassroom_TextChat(9, 7, new ChatData("hi", Color.Red, new Font(FontFamily.GenericSansSerif, 9), null), "p"), m => ((MClassroom_TextChat)m).ClassroomID + ((MClassroom_TextChat)m).ChatData.Text);
            add(new MClassroom_Audio(9, 7, new byte[] { 3 }, "p"), m => ((MClassroom_Audio)m).ClassroomID + ((MClassroom_Audio)m).AudioData[0]);
            add(new MClassroom_Doc_GoToPage(9, 4, "p"), m => ((MClassroom_Doc_GoToPage)m).GotoPage);
            add(new MClassroom_VG_Remove(9, new List<short> { 1, 2 }, "p"), m => ((MClassroom_VG_Remove)m).VGItemIDs[1]);
            add(new MAutoUpdate_GetNewVersionInfo("1.0.0.0"), m => ((MAutoUpdate_GetNewVersionInfo)m).ClientRunningVersionNum);
            add(new MAutoUpdate_NewVersionNotification("1.2.0.0", new Dictionary<string, DateTime> { { "u/a", new DateTime(2024, 5, 1) } }, true, "p"),
                m => ((MAutoUpdate_NewVersionNotification)m).VersionNum + ((MAutoUpdate_NewVersionNotification)m).NewVersionFileInfo["u/a"] + ((MAutoUpdate_NewVersionNotification)m).ForceUpdate);
            add(new Msgs_GetCatalogResult(new Catalog(1, "语文"), "p"), m => ((Msgs_GetCatalogResult)m).Catalog.CatalogName);
            add(new MsgPart(5, 3, 1, new byte[] { 9 }, "p"), m => ((MsgPart)m).OriginalMsgID + "," + ((MsgPart)m).PartCount + "," + ((MsgPart)m).PartIndex);
            add(new MBuildP2PGroupCS(new List<IPEndPoint> { new IPEndPoint(IPAddress.Loopback, 5) }, "p"), m => ((MBuildP2PGroupCS)m).PeersToConnect[0].ToString());
            return rows;
        }

        [Theory]
        [MemberData(nameof(Messages))]
        public void EachMessage_ComesBackFromItsBytes_AsItsOwnTypeWithItsFields(Msg sent, Func<Msg, object> field)
        {
            Msg received = MsgFactory.CreateMsg(sent.CreateData());
            Assert.IsType(sent.GetType(), received);
            Assert.Equal(sent.MsgID, received.MsgID);
            Assert.Equal(field(sent), field(received));
            Assert.Equal(sent.CreateData().Stream, received.CreateData().Stream);
        }

    }
}
