/*
 * Updates the client from files listed in an ini file in the application data folder. The
 * constructor reads the current and new version, the client executable path and pairs of URL and
 * last-write time, keeping only files that are missing or older locally. Once the form is shown, a
 * worker thread downloads each file in turn to a .temp file, waiting on downloadDone after each
 * one. It then stops running client processes, swaps the temp files in, restores their times,
 * starts the client and closes the form. UI changes from the worker go through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WelreNor.Misc;
using WelreNor.UI;
using System.Net;

namespace WelreNor.ClientAutoUpdate
{
    public partial class Form_AutoUpdate : Form_Base
    {
        /// <summary>
        /// Maps each download URL to its local target path. It is filled in the constructor and
        /// read twice by the worker, first to download and then to rename.
        /// </summary>
        private Dictionary<string, string> fileSrcToDest = new Dictionary<string, string>();
        /// <summary>
        /// The server time for each target, applied after the rename so that the next run's
        /// comparison sees the file as current.
        /// </summary>
        private Dictionary<string, DateTime> destFileLastWriteTime = new Dictionary<string, DateTime>();

        /// <summary>
        /// Only its length is used: it is cut off the front of each ini URL to get the relative
        /// path, both for the local target and for the download URL built from the configured
        /// prefix.
        /// </summary>
        private const string UrlHeader = "http://update.example/Xue321Client/AutoUpdate";
        private const string IniFileName = "AutoUpdate.ini";
        private string currVersion;
        private string newVersion;
        private string xue321ClientExePath;

        private Thread autoUpdateThread;
        /// <summary>
        /// Signalled by the completion handler; the worker waits on it after each download, so the
        /// next file starts only after the previous one has ended.
        /// </summary>
        private AutoResetEvent downloadDone = new AutoResetEvent(false);
        /// <summary>
        /// Set by the completion handler and read by the worker after the wait; once set it is
        /// never cleared, so the worker throws it.
        /// </summary>
        private Exception downloadError;

        public Form_AutoUpdate()
        {
            try
            {
                InitializeComponent();
                CenterToScreen();

                string iniFilePath = PathHelper.AppDataFolder() + @"\" + IniFileName;
                // lines[0] is the current version, lines[1] the new version and lines[2] the
                // client executable path, followed by URL and time lines in pairs.
                string[] lines = File.ReadAllLines(iniFilePath);

                currVersion = lines[0];
                newVersion = lines[1];
                xue321ClientExePath = lines[2];
                // Walks the pairs two at a time; the i + 1 < Length test skips a trailing URL with
                // no time line. Example: 8 lines give pairs at 3 and 5, and lines[7] is ignored.
                for (int i = 3; i + 1 < lines.Length; i += 2)
                {
                    string url = lines[i];
                    string lastWriteTime = lines[i + 1];
                    // A URL shorter than the header makes Substring throw, and the catch below
                    // only logs it, leaving the maps as filled up to that point.
                    string destFilePath = PathHelper.AppDataFolder() + url.Substring(UrlHeader.Length);
                    //先检查这个文件是否已经存在，而且修改时间是否一致
                    if (File.Exists(destFilePath) == false
                        || File.GetLastWriteTime(destFilePath) < DateTime.Parse(lastWriteTime))
                    {
                        //此文件需要被更新
                        fileSrcToDest.Add(url, destFilePath);
                        destFileLastWriteTime.Add(destFilePath, DateTime.Parse(lastWriteTime));
                    }
                }
            }
            catch (Exception ex)
            {
                // A read or parse failure is only logged, and the form still opens with whatever
                // was read before the failure.
                WelreNor.Misc.Logger.Write(ex);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Started from OnShown rather than the constructor, so the form exists on screen
            // before the worker's BeginInvoke calls reach it.
            autoUpdateThread = new Thread(UpdateThreadFunc);
            autoUpdateThread.Start();

            //让UI渲染
            Application.DoEvents();
        }
        private void UpdateThreadFunc()
        {
            try
            {
                // One WebClient serves every file, so the handlers are attached only once.
                WebClient wc = new WebClient();
                wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                wc.DownloadFileCompleted += wc_DownloadFileCompleted;

                //刷新界面
                BeginInvoke(new MethodInvoker(VisibleDownloadControls));

                //逐个文件下载
                foreach (KeyValuePair<string, string> kv in fileSrcToDest)
                {
                    string destDir = Path.GetDirectoryName(kv.Value);
                    if (Directory.Exists(destDir) == false)
                    {
                        Directory.CreateDirectory(destDir);
                    }

                    BeginInvoke(new SetLabelText(SetLabelTextFunc), _lblExePath, "文件：" + Path.GetFileName(kv.Value));

                    // Each file downloads to its target plus .temp, so the client's files stay in
                    // place until every download has finished.
                    wc.DownloadFileAsync(new Uri(Properties.Settings.Default.UpdateUrlHeader + kv.Key.Substring(UrlHeader.Length)), kv.Value + ".temp");
                    // Polls IsBusy and then waits on downloadDone, so the loop moves on only after
                    // the completion handler has run.
                    while (wc.IsBusy)
                    {
                        Thread.Sleep(10);
                    }
                    downloadDone.WaitOne();
                    // An error stops the whole update: the remaining files are not downloaded and
                    // nothing is renamed.
                    if (downloadError != null)
                    {
                        throw downloadError;
                    }
                }

                //停止旧程序
                string xue321ClientName = Path.GetFileNameWithoutExtension(xue321ClientExePath);
                // Every process whose name matches the client executable name without extension is
                // killed, with a short pause after each, before any file is replaced.
                Process[] ps = Process.GetProcessesByName(xue321ClientName);
                foreach (Process p in ps)
                {
                    p.Kill();
                    Thread.Sleep(500);
                }

                //下载完成之后，分别改名，保持最后修改时间不变
                foreach (KeyValuePair<string, string> kv in fileSrcToDest)
                {
                    string filePath = kv.Value;

                    // The delete comes first because File.Move does not overwrite an existing
                    // target; File.Delete does nothing when the file is missing, so newly added
                    // files work too.
                    File.Delete(filePath);
                    File.Move(filePath + ".temp", filePath);
                    // Both maps are filled together in the constructor, so every renamed file
                    // normally has a time entry.
                    if (destFileLastWriteTime.ContainsKey(filePath))
                    {
                        File.SetLastWriteTime(filePath, destFileLastWriteTime[filePath]);
                    }
                }

                //启动新版主程序
                Process.Start(xue321ClientExePath);

                // Close runs on the UI thread through BeginInvoke; an exception above skips it and
                // leaves the form open.
                BeginInvoke(new MethodInvoker(Close));
            }
            catch (Exception ex)
            {
                WelreNor.Misc.Logger.Write(ex);
            }
        }
        /// <summary>
        /// Runs when a download ends. A cancel is turned into an OperationCanceledException so the
        /// worker treats it as an error, and Set is called in every case, since the worker waits on
        /// it.
        /// </summary>
        private void wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                downloadError = e.Error;
            }
            else if (e.Cancelled)
            {
                downloadError = new OperationCanceledException();
            }
            downloadDone.Set();
        }
        private delegate void wc_DownloadProgressChangedEventHandler(object sender, DownloadProgressChangedEventArgs e);
        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            //让主线程去update
            if (_progressBar.InvokeRequired)
            {
                // Re-posts itself to the UI thread with the same arguments, and the second call
                // takes the other branch.
                BeginInvoke(new wc_DownloadProgressChangedEventHandler(wc_DownloadProgressChanged), sender, e);
                return;
            }

            _progressBar.Value = e.ProgressPercentage;
        }

        private void _bnCancel_Click(object sender, EventArgs e)
        {
            autoUpdateThread.Abort();
            Close();
        }

        private delegate void SetLabelText(Label label, string text);
        private void SetLabelTextFunc(Label label, string text)
        {
            label.Text = text;
        }
        /// <summary>
        /// Runs through BeginInvoke when the worker starts: it shows the download controls and the
        /// version text.
        /// </summary>
        private void VisibleDownloadControls()
        {
            Height = 210;
            label1.Text = "自动升级，进行中……";
            _lblExePath.Visible = true;
            _progressBar.Visible = true;
            _lblProgress.Visible = true;
            _bnCancel.Visible = true;
            _lblCurrVersion.Text = "版本：从 " + currVersion + " 升级到 " + newVersion;

            Application.DoEvents();
        }
    }
}
