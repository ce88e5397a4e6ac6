/*
 * Turns a server new-version notification into a hand-off to an external updater program. The
 * constructor registers the handler with the network layer. The handler moves onto the main form's
 * thread and lets subscribers veto the update through a ref flag. It then writes AutoUpdate.ini
 * into the app data folder, starts the updater and logs the account out.
 */
using System.Collections.Generic;
using WelreNor.Msgs;
using System.Windows.Forms;
using System.Diagnostics;
using WelreNor.Misc;
using System.IO;
using WelreNor.DataMgr;
using WelreNor.DataType;

namespace WelreNor.App.Event
{
    /// <summary>
    /// 客户端自动更新事件的类
    /// </summary>
    public class E_AutoUpdate
    {
        public E_AutoUpdate()
        {
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.AutoUpdate_NewVersionNotification), OnMsg_NewVersionNotification);
        }

        /// <summary>
        /// 当收到客户端自动更新通知，该事件由应用程序创建
        /// </summary>
        /// <param name="version"></param>
        public delegate void AutoUpdateNewVersionNotification(string version, ref bool doUpdate, bool forceUpdate);
        public event AutoUpdateNewVersionNotification OnAutoUpdateNewVersionNotificaion;
        private void OnMsg_NewVersionNotification(Msg msg)
        {
            // BeginInvoke queues this same method with the same message on the UI thread and
            // returns at once, so the code below only runs on that thread.
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_NewVersionNotification), new object[] { msg });
                return;
            }
            MAutoUpdate_NewVersionNotification m = msg as MAutoUpdate_NewVersionNotification;
            if (!m.Success)
            {
                return;
            }
            // The flag starts true, so with no subscribers the update always goes ahead. The same
            // variable is passed by reference to each subscriber in turn, so the last one to write
            // it decides.
            bool doUpdate = true;
            if (OnAutoUpdateNewVersionNotificaion != null)
            {
                OnAutoUpdateNewVersionNotificaion(m.VersionNum, ref doUpdate, m.ForceUpdate);
            }
            if (doUpdate)
            {
                string autoUpdateIni = PathHelper.AppDataFolder() + "\\AutoUpdate.ini";
                List<string> allItem = new List<string>();
                // The line order is the file format: current version, new version, executable
                // path, then one key line and one value line per file entry. For example, two
                // entries give seven lines.
                allItem.Add(Application.ProductVersion.ToString());
                allItem.Add(m.VersionNum);
                allItem.Add(Application.ExecutablePath);
                foreach (var item in m.NewVersionFileInfo)
                {
                    allItem.Add(item.Key);
                    allItem.Add(item.Value.ToString());
                }
                File.WriteAllLines(autoUpdateIni, allItem.ToArray());
                string ADapp = "WelreNor.ClientAutoUpdate.exe";
                // The relative name is resolved against the process's current working directory,
                // not the executable's folder.
                if (File.Exists(ADapp))
                {
                    Process.Start(ADapp);
                    // Logout follows only a successful start of the updater.
                    Apps.F_Account.LogoutAccount();
                    return;
                }
                // When the updater is missing, the failure is only logged. The ini file has
                // already been written and the client keeps running.
                Logger.WriteLine("未能找到自动更新组件：WelreNor.ClientAutoUpdate.exe", true, "E", false);
            }
        }
    }
}
