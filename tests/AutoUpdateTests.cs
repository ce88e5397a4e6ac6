using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using WelreNor.ClientAutoUpdate;
using WelreNor.Misc;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ClientAutoUpdate: Form_AutoUpdate updates the client named in AutoUpdate.ini from the update
    /// server stand-in (stubs/UpdateServer) that its UpdateUrlHeader setting points at.
    /// </summary>
    public class AutoUpdateTests
    {
        const string UrlHeader = "http://update.example/Xue321Client/AutoUpdate";
        static readonly DateTime OldTime = new DateTime(2024, 4, 1, 9, 0, 0), NewTime = new DateTime(2024, 5, 1, 10, 0, 0);

        static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false });
        }

        // Points the updater's UpdateUrlHeader setting at port on this machine and runs the updater
        // window until it closes itself or closeAfterMs has passed.
        static void RunUpdater(int port, int closeAfterMs)
        {
            var settings = (ApplicationSettingsBase)typeof(Form_AutoUpdate).Assembly
                .GetType("WelreNor.ClientAutoUpdate.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["UpdateUrlHeader"] = "http://127.0.0.1:" + port + "/Xue321Client/AutoUpdate";
            using (var form = new Form_AutoUpdate())
            using (var timeout = new System.Windows.Forms.Timer { Interval = closeAfterMs })
            {
                timeout.Tick += (s, e) => form.Close();
                timeout.Start();
                Application.Run(form);
            }
        }

        [Fact]
        public void Update_DownloadsChangedFilesWithTheirTimes_SkipsUnchanged_StopsOldClient_StartsClient()
        {
            string tmp = Path.Combine(Path.GetTempPath(), "autoupdate-" + Guid.NewGuid().ToString("N"));
            string www = Path.Combine(tmp, "www", "Xue321Client", "AutoUpdate", "AutoUpdateTest");
            string dest = Path.Combine(PathHelper.AppDataFolder(), "AutoUpdateTest");
            string ini = Path.Combine(PathHelper.AppDataFolder(), "AutoUpdate.ini");
            Directory.CreateDirectory(Path.Combine(www, "sub"));
            Directory.CreateDirectory(Path.Combine(dest, "sub"));
            Directory.CreateDirectory(Path.Combine(tmp, "old"));
            // the new version on the server; the installed one has sub/changed.txt older and same.txt as new
            File.WriteAllText(Path.Combine(www, "new.txt"), "new file");
            File.WriteAllText(Path.Combine(www, "sub", "changed.txt"), "version 2");
            File.WriteAllText(Path.Combine(www, "same.txt"), "server copy");
            File.WriteAllText(Path.Combine(dest, "sub", "changed.txt"), "version 1");
            File.WriteAllText(Path.Combine(dest, "same.txt"), "local copy");
            File.SetLastWriteTime(Path.Combine(dest, "sub", "changed.txt"), OldTime);
            File.SetLastWriteTime(Path.Combine(dest, "same.txt"), OldTime);
            // the old client runs (a native program, so that mono names its process after the file);
            // the client the updater starts is a script that leaves a mark
            string client = Path.Combine(tmp, "AutoUpdClient"), started = Path.Combine(tmp, "started");
            File.Copy("/bin/sleep", Path.Combine(tmp, "old", "AutoUpdClient"));
            File.WriteAllText(client, "#!/bin/sh\necho started > " + started + "\n");
            Start("chmod", "+x " + client).WaitForExit();
            File.WriteAllLines(ini, new[] { "1.0.0.0", "1.0.1.0", client,
                UrlHeader + "/AutoUpdateTest/new.txt", NewTime.ToString(),
                UrlHeader + "/AutoUpdateTest/sub/changed.txt", NewTime.ToString(),
                UrlHeader + "/AutoUpdateTest/same.txt", OldTime.ToString() });

            int port = LocalPorts.Free();
            // the update server stand-in, as stubs/UpdateServer/serve.sh runs it
            Process server = Start("python3", "-m http.server " + port + " --bind 127.0.0.1 --directory " + Path.Combine(tmp, "www"));
            Process oldClient = Start(Path.Combine(tmp, "old", "AutoUpdClient"), "60");
            try
            {
                for (int i = 0; i < 100; i++)
                {
                    try { using (new TcpClient("127.0.0.1", port)) break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                RunUpdater(port, 30000);

                Assert.Equal("new file", File.ReadAllText(Path.Combine(dest, "new.txt")));
                Assert.Equal(NewTime, File.GetLastWriteTime(Path.Combine(dest, "new.txt")));
                Assert.Equal("version 2", File.ReadAllText(Path.Combine(dest, "sub", "changed.txt")));
                Assert.Equal(NewTime, File.GetLastWriteTime(Path.Combine(dest, "sub", "changed.txt")));
                Assert.Equal("local copy", File.ReadAllText(Path.Combine(dest, "same.txt")));
                Assert.Equal(OldTime, File.GetLastWriteTime(Path.Combine(dest, "same.txt")));
                Assert.False(File.Exists(Path.Combine(dest, "new.txt.temp")));
                Assert.True(oldClient.WaitForExit(5000));
                for (int i = 0; i < 50 && !File.Exists(started); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(File.Exists(started));
            }
            finally
            {
                if (!oldClient.HasExited) oldClient.Kill();
                server.Kill();
                server.WaitForExit(5000);
                Directory.Delete(tmp, true);
                Directory.Delete(dest, true);
                File.Delete(ini);
            }
        }

        [Fact]
        public void Update_WhenADownloadFails_KeepsTheInstalledFile()
        {
            string dest = Path.Combine(PathHelper.AppDataFolder(), "AutoUpdateFailTest");
            string ini = Path.Combine(PathHelper.AppDataFolder(), "AutoUpdate.ini");
            string file = Path.Combine(dest, "changed.txt");
            Directory.CreateDirectory(dest);
            File.WriteAllText(file, "version 1");
            File.SetLastWriteTime(file, OldTime);
            File.WriteAllLines(ini, new[] { "1.0.0.0", "1.0.1.0", "/bin/true",
                UrlHeader + "/AutoUpdateFailTest/changed.txt", NewTime.ToString() });
            try
            {
                // nothing listens on the port, so the download fails
                RunUpdater(LocalPorts.Free(), 5000);
                Assert.Equal("version 1", File.ReadAllText(file));
            }
            finally
            {
                Directory.Delete(dest, true);
                File.Delete(ini);
            }
        }
    }
}
