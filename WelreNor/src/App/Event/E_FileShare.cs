/*
 * Forwards a peer's shared-file list to application subscribers after moving onto the main form's
 * thread. The constructor registers the single handler with the network layer.
 */
using System.Collections.Generic;
using WelreNor.Msgs;
using WelreNor.DataMgr;
using WelreNor.DataType.NetEdu;
using WelreNor.DataType.ERP.User;

namespace WelreNor.App.Event
{
    /// <summary>
    /// 与文件共享相关的类
    /// </summary>
    public class E_FileShare
    {
        public E_FileShare()
        {
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.FileShare_GetFileListResult), OnMsg_GetFileListResult);
        }

        /// <summary>
        /// 当获取文件列表后触发
        /// </summary>
        public delegate void GetFileListResultEventHandler(long AccountFrom, Dictionary<string, string> FileList);
        public event GetFileListResultEventHandler GetFileListResult;
        private void OnMsg_GetFileListResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetFileListResult), new object[] { msg });
                return;
            }
            // Nothing is cached and there is no success check. The sender id and file-name map go
            // to subscribers exactly as received.
            MFileShare_GetFileListResult m = msg as MFileShare_GetFileListResult;
            if (GetFileListResult != null)
            {
                GetFileListResult(m.AccountFrom, m.FileList);
            }
        }
    }
}
