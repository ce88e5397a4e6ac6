using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WelreNor.DataType.NetEdu;
using WelreNor.Net.Email;
using WelreNor.UI.Controls.Sms;
using WelreNor.UI.Forms.EmailCenter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// E-mail and SMS screens: the mail reader over POP3 and FormEmail over SMTP against Debian's dovecot and
    /// exim4 on 127.0.0.1 (tests/data/mail/start-servers.sh), the SMS screens with their word list from a local
    /// stand-in of the download server, and the rules they rest on.
    /// </summary>
    public class MailSmsTests
    {
        const string Maildir = "/home/mailtest/Maildir";

        /// <summary>The messages in the test mailbox, read or not.</summary>
        static string[] Mailbox()
        {
            return new[] { "new", "cur" }.SelectMany(d => Directory.GetFiles(Path.Combine(Maildir, d))).Select(File.ReadAllText).ToArray();
        }

        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>An internal screen of WelreNor.UI.Controls.</summary>
        static Type Type(string name)
        {
            return typeof(Ctl_Sms).Assembly.GetType("WelreNor.UI.Controls." + name, true);
        }

        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>The test thread's message loop: what is posted to it runs in Pump.</summary>
        class LoopContext : SynchronizationContext
        {
            public readonly System.Collections.Concurrent.ConcurrentQueue<Action> Posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();
            public override void Post(SendOrPostCallback d, object state) { Posted.Enqueue(() => d(state)); }
        }

        static void Pump(Func<bool> done, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Action posted;
                var loop = SynchronizationContext.Current as LoopContext;
                while (loop != null && loop.Posted.TryDequeue(out posted)) posted();
                Thread.Sleep(20);
            }
        }

        /// <summary>Starts the mail servers (as CI does) when they are not up; empties the test mailbox.</summary>
        static void MailServers()
        {
            if (!Listening(110) || !Listening(25))
            {
                string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../data/mail/start-servers.sh");
                Process.Start(new ProcessStartInfo("bash", script) { UseShellExecute = false }).WaitForExit();
            }
            Assert.True(Listening(110) && Listening(25), "POP3/SMTP on 127.0.0.1: run tests/data/mail/start-servers.sh as root");
            // the messages and dovecot's index of them (a rescan is then certain)
            foreach (string d in new[] { "new", "cur", "" })
                foreach (string f in Directory.GetFiles(Path.Combine(Maildir, d))) File.Delete(f);
        }

        /// <summary>Closes the message boxes the code under test shows.</summary>
        static System.Windows.Forms.Timer CloseMessageBoxes()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        f.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void MailReader_ListsAndOpensAMessagePutInTheLocalMailbox()
        {
            MailServers();
            string subject = "Reader " + Guid.NewGuid().ToString("N");
            var exim = Process.Start(new ProcessStartInfo("/usr/sbin/exim4", "-odf -i mailtest@mail.test")
            { UseShellExecute = false, RedirectStandardInput = true });
            exim.StandardInput.Write("From: Sender <sender@mail.test>\nSubject: " + subject
                + "\nContent-Type: text/html; charset=utf-8\n\n<p>你好, mail</p>\n");
            exim.StandardInput.Close();
            exim.WaitForExit();

            using (var form = new FormEmailCenter())
            {
                form.Connect("127.0.0.1", 110, "mailtest", "mailtest", false);
                form.Show();
                var list = Field<ListView>(form, "_ctlEmailList");
                Pump(() => list.Items.Count > 0, 3000);
                Assert.Equal(new[] { subject }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // a second 收信 lists the mailbox afresh: the message is still there once
                Field<ToolStripButton>(form, "_tsbReceive").PerformClick();
                Assert.Equal(new[] { subject }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                list.Items[0].Selected = true;
                Pump(() => Field<Label>(form, "_lblSubject").Text == subject, 3000);
                Assert.Equal(subject, Field<Label>(form, "_lblSubject").Text);
                Assert.Contains("sender@mail.test", Field<Label>(form, "_lblFrom").Text);
                // the whole message was kept as a local .eml file
                string eml = Directory.GetFiles(Path.Combine(WelreNor.Misc.PathHelper.AppDataFolder(), "Mails")).Single(f => File.ReadAllText(f).Contains(subject));
                File.Delete(eml);
            }
        }

        [Fact]
        public void FormEmail_SendsToTheLocalSmtpServer_WithTheAccountsSetInItsDialog()
        {
            MailServers();
            Email.SmtpHost = "127.0.0.1";
            Email.SmtpPort = 25;
            string subject = "Sender " + Guid.NewGuid().ToString("N");
            try
            {
                // the accounts dialog saves the account that FormEmail then loads
                using (var accounts = (Form)Activator.CreateInstance(Type("EDM.FormEmailMyEmails"), new List<MyEmail>()))
                {
                    accounts.Show();
                    Field<DataGridView>(accounts, "_view").Rows.Add("me@mail.test", "pwd", true);
                    Field<Button>(accounts, "_bnSave").PerformClick();
                    Assert.Equal("me@mail.test", Field<List<MyEmail>>(accounts, "EmailAccounts").Single().Addr);
                }
                using (var form = (Form)Activator.CreateInstance(Type("EDM.FormEmail"), new List<string>()))
                {
                    form.Show();
                    Field<TextBox>(form, "_tbEmailAppend").Text = "mailtest@mail.test";
                    Field<Button>(form, "_bnAppend").PerformClick();
                    Field<TextBox>(form, "_tbSubject").Text = subject;
                    Field<TextBox>(form, "_tbBody").Text = "<b>正文</b>";
                    // clicked on a UI thread, as in the program: the result comes back through its message loop
                    SynchronizationContext.SetSynchronizationContext(new LoopContext());
                    Field<Button>(form, "_bnStartSend").PerformClick();
                    var row = Field<ListView>(form, "_lvReceiver").Items[0];
                    Pump(() => row.SubItems[2].Text != "正在发送");
                    Assert.Equal("发送成功", row.SubItems[2].Text);
                    Assert.Equal("共1人，已成功发送1人", Field<Label>(form, "_lblReceiverCount").Text);
                    Field<Button>(form, "_bnStopSend").PerformClick();
                }
                Pump(() => Mailbox().Length > 0, 5000);
                string mail = Mailbox().Single();
                Assert.Contains("Subject: " + subject, mail);
                Assert.Contains("me@mail.test", mail);
            }
            finally
            {
                File.Delete((string)Type("EDM.FormEmailMyEmails").GetProperty("MyEmailAccFilePath").GetValue(null));
            }
        }

        [Fact]
        public void Email_ReportsAFailedSendToItsCaller()
        {
            int port = LocalPorts.Free();
            Email.SmtpHost = "127.0.0.1";
            Email.SmtpPort = port;
            var done = new ManualResetEvent(false);
            Exception error = null;
            object token = null;
            Email.SendCompleteEventHandler handler = (e, t) => { error = e; token = t; done.Set(); };
            Email.OnSendComplete += handler;
            try
            {
                var to = new Dictionary<string, string> { { "a@mail.test", "" } };
                Email.SendAsync(new MyEmail { Addr = "me@mail.test", Pwd = "" }, to, new Dictionary<string, string>(), "s", "b", false, new string[0], to);
                Assert.True(done.WaitOne(10000));
                Assert.IsAssignableFrom<SocketException>(error);
                Assert.Same(to, token);
            }
            finally
            {
                Email.OnSendComplete -= handler;
                Email.SmtpPort = 25;
            }
        }

        /// <summary>Serves a folder's aSale/ files as the download server stand-in (stubs/UpdateServer/serve.sh) does.</summary>
        static Process DownloadServer(string www)
        {
            int port = LocalPorts.Free();
            var server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1 --directory " + www) { UseShellExecute = false });
            Pump(() => Listening(port), 10000);
            Ctl_Sms.ASaleUrlHeader = "http://127.0.0.1:" + port + "/aSale";
            return server;
        }

        [Fact]
        public void SmsForm_DownloadsItsWordList_RefusesAListedWord_SendTimerTakesOneRowATick()
        {
            string www = Path.Combine(Path.GetTempPath(), "sms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(www, "aSale"));
            File.WriteAllLines(Path.Combine(www, "aSale", "InvalidWord20111009.dll"), new[] { "发票", "代开" });
            string local = Path.Combine(Application.StartupPath, "InvalidWord20111009.dll");
            File.Delete(local);
            Process server = DownloadServer(www);
            var closer = CloseMessageBoxes();
            try
            {
                using (var form = (Form)Activator.CreateInstance(Type("Sms.FormSms"), "1"))
                {
                    Assert.Equal(new[] { "发票", "代开" }, File.ReadAllLines(local));
                    form.Show();
                    var grid = Field<DataGridView>(form, "_lvReceiver");
                    foreach (string mobile in new[] { "13800138001", "12345", "13800138002" })
                    {
                        Field<TextBox>(form, "_tbMobileAppend").Text = mobile;
                        Field<Button>(form, "_bnAppend").PerformClick();
                    }
                    // the invalid number was refused; typed numbers go to the top
                    Assert.Equal(new[] { "13800138002", "13800138001" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

                    var sms = Field<TextBox>(form, "_tbSms");
                    sms.Text = "本店可代开各类票据，欢迎来电咨询";
                    Field<Button>(form, "_bnStartSend").PerformClick();
                    Assert.Equal("代开", sms.SelectedText);
                    Assert.False(Field<Button>(form, "_bnStopSend").Enabled);

                    sms.Text = "周末全场八折，欢迎来店选购";
                    Field<Button>(form, "_bnStartSend").PerformClick();
                    // one row a tick: the send itself is not in the code, the row ends marked failed
                    Assert.Equal(new object[] { "发送失败", "等待发送" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
                    Call(form, "_timerSend_Tick", null, EventArgs.Empty);
                    Assert.Equal(2, Field<ProgressBar>(form, "_progressBar").Value);
                    Call(form, "_timerSend_Tick", null, EventArgs.Empty);
                    // nothing waits any more: the timer stops
                    Assert.True(Field<Button>(form, "_bnStartSend").Enabled);
                }

                // with the word-list server down the form still opens, and sends without the list
                server.Kill();
                server.WaitForExit();
                File.Delete(local);
                using (var form = (Form)Activator.CreateInstance(Type("Sms.FormSms"), "1"))
                {
                    form.Show();
                    Field<TextBox>(form, "_tbMobileAppend").Text = "13800138001";
                    Field<Button>(form, "_bnAppend").PerformClick();
                    Field<TextBox>(form, "_tbSms").Text = "周末全场八折，欢迎来店选购";
                    Field<Button>(form, "_bnStartSend").PerformClick();
                    Assert.False(Field<Button>(form, "_bnStartSend").Enabled);
                }
            }
            finally
            {
                closer.Stop();
                if (!server.HasExited) server.Kill();
                File.Delete(local);
                Directory.Delete(www, true);
            }
        }

        [Fact]
        public void ImportForm_ReadsMobileNumbersFromATextFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "mobiles-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, new[] { "13800138001", "13900139002", "13800138001" });
            var picker = new System.Windows.Forms.Timer { Interval = 300 };
            picker.Tick += (s, e) =>
            {
                // the file picker: type the file's path and press Open
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    var box = All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (f.Modal && box != null)
                    {
                        picker.Stop();
                        box.Text = file;
                        f.AcceptButton.PerformClick();
                    }
                }
            };
            try
            {
                using (var form = new FormSmsImportMobile())
                {
                    form.Show();
                    var tabs = Field<TabControl>(form, "_tcImportFrom");
                    tabs.SelectedTab = Field<TabPage>(form, "_tpNotebook");
                    picker.Start();
                    Field<Control>(form, "_bnImport").GetType().GetMethod("PerformClick").Invoke(Field<Control>(form, "_bnImport"), null);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal(new[] { "13800138001", "13900139002" }, form._mobiles.Keys);
                }
            }
            finally
            {
                picker.Stop();
                File.Delete(file);
            }
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (var d in All(child)) yield return d;
            }
        }

    }
}
