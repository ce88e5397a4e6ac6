using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WelreNor.App;
using WelreNor.DataMgr;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.NetEdu;
using WelreNor.Misc;
using WelreNor.Msgs;
using WelreNor.Net;
using WelreNor.UI;
using WelreNor.UI.Controls;
using WelreNor.UI.Forms;
using WelreNor.UI.Forms.UserForms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Account, chat, broadcast and file-share screens, joined to Apps/Network and the server
    /// stand-in (stubs/AccountServer). The screens' handlers are driven directly on their UI thread; the
    /// other logged-in client is a second Network of the library.
    /// </summary>
    public class ScreensTests : IDisposable
    {
        readonly AccountServer.AccountServer _server = new AccountServer.AccountServer("1.0.0.0", "/nonexistent/screens-updates", "", "1=语文,2=数学");
        readonly IMainForm _before = InterfaceMgr.IMainForm;
        readonly List<IDisposable> _cleanup = new List<IDisposable>();
        Form _ui;
        readonly ManualResetEvent _dialogEnded = new ManualResetEvent(false);

        public ScreensTests()
        {
            _server.Start(IPAddress.Loopback, 0);
            Apps.Network.ServerAddress = "127.0.0.1:" + _server.Port;
            Apps.Network.Dispose();
            Apps.Init();
            InterfaceMgr.IMainForm = null;
        }

        public void Dispose()
        {
            if (_ui != null && _ui.IsHandleCreated)
            {
                _ui.Invoke(new MethodInvoker(() => { _cleanup.ForEach(x => x.Dispose()); Application.ExitThread(); }));
            }
            else
            {
                _cleanup.ForEach(x => x.Dispose());
            }
            InterfaceMgr.IMainForm = _before;
            Apps.Network.Dispose();
            _server.Stop();
        }

        static object F(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, null });
        }

        static T Wait<T>(Func<T> get) where T : class
        {
            for (int i = 0; i < 150; i++)
            {
                T t = get();
                if (t != null) return t;
                Thread.Sleep(100);
            }
            throw new TimeoutException("no answer");
        }

        static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>Runs the main window on a UI thread of its own; make builds it there.</summary>
        Form StartUI(Func<Form> make, bool modal)
        {
            var made = new BlockingCollection<Form>();
            var ui = new Thread(() =>
            {
                Form f = make();
                IntPtr h = f.Handle;
                made.Add(f);
                if (modal) { f.ShowDialog(); _dialogEnded.Set(); } else Application.Run();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Form form;
            Assert.True(made.TryTake(out form, 15000));
            return _ui = form;
        }

        /// <summary>The library's caller: its main window, with the tray icon and file sharing the screens use.</summary>
        class MainForm : Form, IMainForm
        {
            public Tray Tray = new Tray();
            public FileShareMgr Files;
            public INotifyIcon INotifyIcon { get { return Tray; } }
            public IFileShareMgr IFileShareMgr { get { return Files; } }
            public void TryClose() { Close(); }
            public void RefreshTitle() { }
            public void StartShakeContactName(long accountID) { }
            public void StopShakeContactName(long account) { }
        }

        /// <summary>The caller's tray icon (Ctl_NotifyIcon plays a sound from the program's folder, which is the test runner's here).</summary>
        class Tray : INotifyIcon
        {
            public int Flashes;
            public void StartFlashTrayIcon() { Flashes++; }
            public void StopFlashTrayIcon() { Flashes = 0; }
            public event NotifyIconMouseClickEventHandler MouseClick;
        }

        /// <summary>Logs this program (Apps) in as a new account through F_Account; returns its id.</summary>
        long AppsLogin(string name)
        {
            var ids = new BlockingCollection<long>();
            var logged = new BlockingCollection<bool>();
            WelreNor.App.Event.E_Account.RegAccountResultEventHandler reg = (ok, id, err) => ids.Add(id);
            WelreNor.App.Event.E_Account.LoginResultEventHandler login = ok => logged.Add(ok);
            Apps.E_Account.RegAccountResult += reg;
            Apps.E_Account.LoginResult += login;
            try
            {
                Apps.F_Account.RegAccount(new User { Name = name, Pwd = "pw" });
                long me;
                Assert.True(ids.TryTake(out me, 15000));
                Apps.F_Account.LoginAccount(me.ToString(), "pw");
                bool ok2;
                Assert.True(logged.TryTake(out ok2, 15000) && ok2);
                return me;
            }
            finally
            {
                Apps.E_Account.RegAccountResult -= reg;
                Apps.E_Account.LoginResult -= login;
            }
        }

        /// <summary>The other logged-in client: a second Network of the library, seeing every message it gets.</summary>
        class OtherClient : IDisposable
        {
            public readonly Network Net = new Network();
            public readonly BlockingCollection<Msg> Got = new BlockingCollection<Msg>();
            public long ID;

            public OtherClient(int port)
            {
                Net.ServerAddress = "127.0.0.1:" + port;
                Net.RegMsgHandler(new MsgKey(MsgNames.AnyMsg), m => Got.Add(m));
                Net.TcpSend(new MRegister(new User { Name = "对方", Pwd = "pw".ToHashString() }));
                ID = Next<MRegisterResult>().NewAccount;
                Net.TcpSend(new MLogin(ID.ToString(), "pw".ToHashString(), OnlineStatus.Login));
                Assert.True(Next<MLoginResult>().Success);
            }

            public T Next<T>() where T : Msg
            {
                Msg m;
                while (Got.TryTake(out m, 15000))
                {
                    if (m is T) return (T)m;
                }
                throw new TimeoutException("no " + typeof(T).Name);
            }

            public void Dispose() { Net.Dispose(); }
        }

        MainForm StartMainForm()
        {
            return (MainForm)StartUI(() =>
            {
                var f = new MainForm();
                InterfaceMgr.IMainForm = f;
                f.Files = new FileShareMgr();
                _cleanup.Add(f.Files);
                return f;
            }, false);
        }

        [Fact]
        public void LoginWindow_RegistersAnAccount_ShowsTheFailureOfAWrongPassword_AndLogsIn()
        {
            var login = (Form_Login)StartUI(() => new Form_Login(), true);
            Assert.Same(login, InterfaceMgr.IMainForm);
            Assert.NotNull(login.INotifyIcon);
            _cleanup.Add((IDisposable)login.INotifyIcon);
            _cleanup.Add((IDisposable)login.IFileShareMgr);

            // 注册帐号: the registration window sends F_Account.RegAccount and shows the new id
            login.BeginInvoke(new MethodInvoker(() => Call(login, "_llblRegisterNewAccount_LinkClicked")));
            Form_Register reg = Wait(() => (Form_Register)login.Invoke(new Func<Form_Register>(() => Application.OpenForms.OfType<Form_Register>().FirstOrDefault(f => f.Visible))));
            login.Invoke(new MethodInvoker(() =>
            {
                ((TextBox)F(reg, "_tbName")).Text = "王五";
                ((TextBox)F(reg, "_tbPassword")).Text = "secret";
                ((TextBox)F(reg, "_tbPassword2")).Text = "secret";
                ((Button)F(reg, "_bnRegister")).PerformClick();
            }));
            Wait(() => reg.NewAccountId > 0 ? "" : null);
            Assert.Contains(reg.NewAccountId.ToString(), ((Label)F(reg, "_lblResult")).Text);
            login.Invoke(new MethodInvoker(reg.Close));
            var account = (ComboBox)F(login, "_cbbAccountId");
            Wait(() => (string)login.Invoke(new Func<string>(() => account.Text == reg.NewAccountId.ToString() ? "" : null)));

            // a wrong password: the server refuses and the window says so
            var password = (Ctl_TextBox)F(login, "_tbPassword");
            login.Invoke(new MethodInvoker(() => { password.Text = "wrong"; Call(login, "_bnLogin_Click"); }));
            Form box = Wait(() => (Form)login.Invoke(new Func<Form>(() => Application.OpenForms.OfType<Form_MessageBox>().FirstOrDefault())));
            Assert.Contains(All(box), c => c.Text.Contains("登录失败"));
            login.Invoke(new MethodInvoker(() => { box.Close(); password.Text = "secret"; Call(login, "_bnLogin_Click"); }));

            // logged in: the window closes itself
            Assert.True(_dialogEnded.WaitOne(15000));
            Assert.Equal(reg.NewAccountId, AccountMgr.MeId);
            Assert.Equal("王五", AccountMgr.Me.Name);
        }

        [Fact]
        public void ChatFromTheOtherClient_IsHeldForItsChatWindow()
        {
            MainForm main = StartMainForm();
            long me = AppsLogin("赵六");
            main.Invoke(new MethodInvoker(Form_CoupleChat.StartCoupleChatMgr));
            using (var other = new OtherClient(_server.Port))
            {
                other.Net.TcpSend(new MChat(other.ID, me, new ChatData("你好"), PeerNames.Server));
                Wait(() => Form_CoupleChat.HasBufferdMsgs ? "" : null);
                Assert.Equal(1, main.Tray.Flashes);
            }
        }

        [Fact]
        public void SystemBroadcast_GoesToTheOtherClient_AndOneFromItIsShown()
        {
            MainForm main = StartMainForm();
            long me = AppsLogin("孙七");
            Form_SystemBroadcast.StartSystemBroadcastReceiver();
            using (var other = new OtherClient(_server.Port))
            {
                // the edit mode sends to the accounts it was shown for
                main.Invoke(new MethodInvoker(() =>
                {
                    var edit = new Form_SystemBroadcast();
                    edit.Show(new long[] { other.ID });
                    ((TextBoxBase)F(edit, "_text")).Text = "今晚停机维护";
                    Call(edit, "_bnSend_Click");
                }));
                var got = other.Next<MSystemBroadcast>();
                Assert.Equal(new[] { other.ID }, got.To);
                Assert.Equal("今晚停机维护", got.BroadcastMsg.Text);

                // a broadcast to this account opens a window that plays it
                other.Net.TcpSend(new MSystemBroadcast(new[] { me }, new BroadcastMsg(null, "明天放假", ""), PeerNames.Server));
                Form shown = Wait(() => (Form)main.Invoke(new Func<Form>(() => Application.OpenForms.OfType<Form_SystemBroadcast>()
                    .FirstOrDefault(f => f.Visible && ((TextBoxBase)F(f, "_text")).Text == "明天放假"))));
                Assert.True(((TextBoxBase)F(shown, "_text")).ReadOnly);
            }
        }

        [Fact]
        public void FileShareListRequest_FromTheOtherClient_IsAnsweredByThisOnesFileShareMgr()
        {
            StartMainForm();
            long me = AppsLogin("周八");
            using (var other = new OtherClient(_server.Port))
            {
                other.Net.TcpSend(new MFileShare_GetFileList(AccountMgr.Me.PeerName));
                var list = other.Next<MFileShare_GetFileListResult>();
                Assert.Equal(me, list.AccountFrom);
                Assert.NotNull(list.FileList);
            }
        }

        [Fact]
        public void FileShareDownloadRequest_IsAnsweredWithTheFilesBytes()
        {
            StartMainForm();
            long me = AppsLogin("吴九");
            string file = Path.GetTempFileName();
            string notShared = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            ConfigMgr.Items.MySharedFiles = new Dictionary<string, string> { { file, Path.GetFileName(file) } };
            try
            {
                using (var other = new OtherClient(_server.Port))
                {
                    other.Net.TcpSend(new MFileShare_DownloadFile(new List<string> { notShared, file, file + ".missing" }, AccountMgr.Me.PeerName));
                    var got = other.Next<MFileShare_DownloadFileResult>();
                    Assert.Equal(new object[] { me, file, 3 }, new object[] { got.AccountFrom, got.FileName, got.FilePartData.Length });
                    Msg more;
                    while (other.Got.TryTake(out more, 1000))
                    {
                        Assert.False(more is MFileShare_DownloadFileResult && ((MFileShare_DownloadFileResult)more).FileName != file, "a missing or unshared file is not sent");
                    }
                }
            }
            finally
            {
                File.Delete(file);
                File.Delete(notShared);
            }
        }

        [Fact]
        public void ContactSearch_ForARegisteredName_AnswersWithTheAccount_ThoughAccountsHaveEmptyFields()
        {
            StartMainForm();
            AppsLogin("Bob");
            long alice = AppsLogin("Alice Wang");
            var found = new BlockingCollection<User>();
            WelreNor.App.Event.E_Contact.SearchContactResultEventHandler h = (requireID, user) => found.Add(user);
            Apps.E_Contact.OnSearchContactResult += h;
            try
            {
                Apps.F_Contact.SearchContact(new Dictionary<string, string> { { "Name", "Alice Wang" } }, 10, 0);
                User got;
                Assert.True(found.TryTake(out got, 15000), "no answer from the server");
                Assert.Equal(alice, got.ID);
                Assert.Equal("Alice Wang", got.Name);
            }
            finally
            {
                Apps.E_Contact.OnSearchContactResult -= h;
            }
        }

        [Fact]
        public void CatalogSelector_AsksTheServerForTheCatalog_AndListsIt()
        {
            MainForm main = StartMainForm();
            CatalogMgr.Catalog = null;
            var selector = (Ctl_CatalogSelector)main.Invoke(new Func<Ctl_CatalogSelector>(() => new Ctl_CatalogSelector()));
            var first = (ComboBox)F(selector, "_cbb1");
            Wait(() => (string)main.Invoke(new Func<string>(() => first.Items.Count == 2 ? "" : null)));
            Assert.Equal(1L, (long)main.Invoke(new Func<long>(() => selector.SelectedBigClass)));
            // setting the catalog again replaces the list
            Assert.Equal(2, (int)main.Invoke(new Func<int>(() => { selector.Catalog = selector.Catalog; return first.Items.Count; })));
            main.Invoke(new MethodInvoker(selector.Dispose));
        }

        [Fact]
        public void LoginWindow_LeavesAMainFormAlreadySet()
        {
            MainForm main = StartMainForm();
            var login = (Form_Login)main.Invoke(new Func<Form_Login>(() => new Form_Login()));
            Assert.Same(main, InterfaceMgr.IMainForm);
            Assert.Null(login.INotifyIcon);
            main.Invoke(new MethodInvoker(() => { Call(login, "LoginForm_FormClosing"); login.Dispose(); }));
        }

        [Fact]
        public void Registration_WithPasswordsThatDiffer_SendsNothing()
        {
            MainForm main = StartMainForm();
            var answers = new BlockingCollection<long>();
            WelreNor.App.Event.E_Account.RegAccountResultEventHandler h = (ok, id, err) => answers.Add(id);
            Apps.E_Account.RegAccountResult += h;
            try
            {
                var reg = (Form_Register)main.Invoke(new Func<Form_Register>(() =>
                {
                    var f = new Form_Register();
                    ((TextBox)F(f, "_tbName")).Text = "郑十";
                    ((TextBox)F(f, "_tbPassword")).Text = "a";
                    ((TextBox)F(f, "_tbPassword2")).Text = "b";
                    Call(f, "_bnRegister_Click");
                    return f;
                }));
                Assert.Equal("两次输入的密码不一致", ((Label)F(reg, "_lblResult")).Text);
                long id;
                Assert.False(answers.TryTake(out id, 1500));
                Assert.Equal(0, reg.NewAccountId);
                main.Invoke(new MethodInvoker(reg.Dispose));
            }
            finally
            {
                Apps.E_Account.RegAccountResult -= h;
            }
        }

        [Fact]
        public void PersonEditor_TakesItsLayoutFromItsResx_AndTidiesSeveralQQsOnLeave()
        {
            MainForm main = StartMainForm();
            main.Invoke(new MethodInvoker(() =>
            {
                var p = new Ctl_Person();
                var host = new Form();
                host.Controls.Add(p);
                host.Show();
                Assert.Equal(new[] { "男", "女", "保密" }, ((ComboBox)F(p, "_cbbSex")).Items.Cast<string>());
                Assert.Equal("姓名", ((Label)F(p, "label17")).Text);
                Assert.NotEqual(((Control)F(p, "_tbName")).Location, ((Control)F(p, "_tbQQ")).Location);

                var qq = (TextBox)F(p, "_tbQQ");
                qq.Text = "12345 ；678910";
                p.GetType().GetMethod("_textBox_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { qq, EventArgs.Empty });
                Assert.Equal("12345;  678910;  ", qq.Text);
                p.Person = new Person { ID = 5, Name = " 钱一 ", QQ = "12345" };
                Assert.Equal(new object[] { 5L, "钱一" }, new object[] { p.Person.ID, p.Person.Name });
                host.Dispose();
            }));
        }
    }
}
