/*
 * Lets peers list and download this user's shared files over TCP messages, and saves files
 * received from peers. The constructor registers three handlers on Apps.Network and Dispose
 * removes them, so an instance handles messages only between those two calls. A file-list request
 * is answered with ConfigMgr.Items.MySharedFiles, and a download request sends back each requested
 * file whole. Each received file is written to the folder chosen earlier through SetSavePath, or
 * to the default download path, and then a completion notice is shown.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using WelreNor.UI.Forms;
using WelreNor.Msgs;
using WelreNor.Misc;
using WelreNor.DataMgr;
using WelreNor.App;

namespace WelreNor.UI.Controls
{
    public class FileShareMgr : IDisposable, IFileShareMgr
    {
        public Dictionary<string, string> FileSavePath
        {
            // Returns a copy, so callers cannot change the internal map; only SetSavePath and
            // OnMsg_DownloadFileResult modify it.
            get { return new Dictionary<string, string>(this._fileSavePath); }
        }
        /// <summary>
        /// Keyed by the file's full path as reported in the result message; the value is the folder
        /// to write into.
        /// </summary>
        private Dictionary<string, string> _fileSavePath = new Dictionary<string, string>();

        public FileShareMgr()
        {
            ListenMsg(true);
        }

        public void Dispose()
        {
            ListenMsg(false);
        }

        /// <summary>
        /// Both branches use the same keys and method groups, so Dispose removes exactly the
        /// handlers the constructor added.
        /// </summary>
        private void ListenMsg(bool listen)
        {
            if (listen)
            {
                Apps.Network.RegMsgHandler(new MsgKey(MsgNames.FileShare_GetFileList), OnMsg_GetFileList);
                Apps.Network.RegMsgHandler(new MsgKey(MsgNames.FileShare_DownloadFile), OnMsg_DownloadFile);
                Apps.Network.RegMsgHandler(new MsgKey(MsgNames.FileShare_DownloadFileResult), OnMsg_DownloadFileResult);
            }
            else
            {
                Apps.Network.UnregMsgHandler(new MsgKey(MsgNames.FileShare_GetFileList), OnMsg_GetFileList);
                Apps.Network.UnregMsgHandler(new MsgKey(MsgNames.FileShare_DownloadFile), OnMsg_DownloadFile);
                Apps.Network.UnregMsgHandler(new MsgKey(MsgNames.FileShare_DownloadFileResult), OnMsg_DownloadFileResult);
            }
        }
        private void OnMsg_GetFileList(Msg msg)
        {
            Apps.Network.TcpSend(msg.PeerFrom.ToIPEndPoint(), new MFileShare_GetFileListResult(AccountMgr.MeId, ConfigMgr.Items.MySharedFiles, msg.PeerFrom));
        }
        private void OnMsg_DownloadFile(Msg msg)
        {
            MFileShare_DownloadFile m = msg as MFileShare_DownloadFile;
            // Each file goes out as its own result message, read fully into memory. A name is sent
            // only if it is a key of MySharedFiles and still exists on disk; otherwise an error is
            // logged and the loop continues.
            foreach (var fileFullPath in m.FileNames)
            {
                if (ConfigMgr.Items.MySharedFiles.ContainsKey(fileFullPath) && File.Exists(fileFullPath))
                {
                    Msg msg2 = new MFileShare_DownloadFileResult(AccountMgr.MeId, fileFullPath, File.ReadAllBytes(fileFullPath), msg.PeerFrom);
                    Apps.Network.TcpSend(msg.PeerFrom.ToIPEndPoint(), msg2);
                    continue;
                }
                Logger.WriteLine("函数OnMsg_DownloadFile发现有的请求文件不存在", true, "E");
            }
        }
        private void OnMsg_DownloadFileResult(Msg msg)
        {
            MFileShare_DownloadFileResult m = msg as MFileShare_DownloadFileResult;

            // Only the name part is kept, so the sender's folders are dropped: "C:\a\b.txt" with
            // save folder "D:\in" becomes "D:\in\b.txt".
            var fileName = Path.GetFileName(m.FileName);
            var savePath =  _fileSavePath.ContainsKey(m.FileName) ?  _fileSavePath[m.FileName] : WelreNor.DataType.PathConst.DownloadSavePath;
            var fullPath = savePath + "\\" + fileName;
            File.WriteAllBytes(fullPath, m.FilePartData);

            // The entry is removed after writing, so a later result for the same path goes to the
            // default folder unless SetSavePath is called again.
            _fileSavePath.Remove(m.FileName);

            Form_DownloadFileCompleteNotice form = new Form_DownloadFileCompleteNotice(fullPath);
            // The handler may run off the UI thread, so in that case the form is shown through the
            // main form's BeginInvoke.
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MethodInvoker(form.Show));
            }
            else
            {
                form.Show();
            }
        }

        /// <summary>
        /// Must be called before the result arrives, with itemName equal to the full path the
        /// sender reports; it replaces any earlier folder for that name.
        /// </summary>
        public void SetSavePath(string itemName, string itemSavePath)
        {
            _fileSavePath[itemName] = itemSavePath;
        }
    }
}
