/*
 * Asks the peer named by peerName for its shared file list or for a set of files, each as one TCP
 * message through Apps.Network; file names are passed through unchanged.
 */
using System.Collections.Generic;
using WelreNor.Msgs;

namespace WelreNor.App.Fun
{
    public class F_FileShare
    {
        /// <summary>
        /// 登录后，点击文件共享按钮时触发
        /// </summary>
        public void GetFileShareList(string peerName)
        {
            MFileShare_GetFileList m = new MFileShare_GetFileList(peerName);

            Apps.Network.TcpSend(m);
        }

        /// <summary>
        /// 某用户点击FileShare练习机器时触发
        /// </summary>
        public void DownloadFile(List<string> fileNames, string peerName)
        {
            MFileShare_DownloadFile m = new MFileShare_DownloadFile(fileNames, peerName);

            Apps.Network.TcpSend(m);
        }
    }
}
