/*
 * Handles miscellaneous server messages. XML database results are relayed as they arrive, and
 * catalog results are stored in CatalogMgr on success before being relayed. A command message can
 * start a file download. The download target is confined to the app data folder by resolving full
 * paths before anything is created or fetched.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WelreNor.DataMgr;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;
using WelreNor.Msgs;
using WelreNor.UI;

namespace WelreNor.App.Event
{
    /// <summary>
    /// 与系统杂项相关的类
    /// </summary>
    public class E_Misc
    {
        public E_Misc()
        {
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Common_GetInfoFromXmlDBResult), OnMsg_GetInfoFromXMLDBResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Common_GetCatalogResult), OnMsg_GetCatalogResult);
            Apps.Network.RegMsgHandler(new MsgKey(MsgNames.Common_Command), OnMsg_Command);
        }

        /// <summary>
        /// 当获取到一个XML数据库中的信息后触发
        /// </summary>
        /// <param name="path"></param>
        /// <param name="subItems"></param>
        public delegate void GetInfoFromXMLDBResultEventHandler(string path, string[] subItems);
        public event GetInfoFromXMLDBResultEventHandler GetInfoFromXMLDBResult;
        private void OnMsg_GetInfoFromXMLDBResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetInfoFromXMLDBResult), new object[] { msg });
                return;
            }
            MGetInfoFromXmlDBResult m = msg as MGetInfoFromXmlDBResult;
            if (GetInfoFromXMLDBResult != null)
            {
                GetInfoFromXMLDBResult(m.InfoPath, m.Items);
            }
        }

        /// <summary>
        /// 当获取到系统码表后触发
        /// </summary>
        /// <param name="catalog"></param>
        public delegate void GetCatalogResultEventHandler(Catalog catalog);
        public event GetCatalogResultEventHandler OnGetCatalogResult;
        private void OnMsg_GetCatalogResult(Msg msg)
        {
            if (InterfaceMgr.IMainForm.InvokeRequired)
            {
                InterfaceMgr.IMainForm.BeginInvoke(new MsgHandler(OnMsg_GetCatalogResult), new object[] { msg });
                return;
            }
            Msgs_GetCatalogResult m = msg as Msgs_GetCatalogResult;
            if (m.Success)
            {
                CatalogMgr.Catalog = m.Catalog;
            }
            if (OnGetCatalogResult != null)
            {
                OnGetCatalogResult(m.Catalog);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one does not re-post itself to the main form's thread,
        /// so Form_DownloadFile.Show is called on the thread that delivered the message. Any
        /// exception is caught and logged rather than passed back to the network layer.
        /// </summary>
        private void OnMsg_Command(Msg msg)
        {
            try
            {
                MCommand m = msg as MCommand;
                if (m.CommandName == "DownloadFileFromURL")
                {
                    // The arguments are split on '|' with empty parts dropped. For example, "A|B"
                    // gives url "A" and saveto "B". With fewer than two parts, args[1] throws, and
                    // the catch below logs it.
                    string[] args = m.CommandArgs.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    string url = args[0];
                    string saveto = args[1];
                    string appDataFolder = PathHelper.AppDataFolder();
                    // No separator is inserted, so saveto is appended as is. A folder C:\Data with
                    // saveto \dl\a.zip gives C:\Data\dl\a.zip.
                    string savetoFullPath = appDataFolder + saveto;
                    // A saveto that climbs out of the folder, such as one containing ..\..,
                    // resolves outside it and ends the command silently.
                    if (!IsInsideFolder(appDataFolder, savetoFullPath))
                    {
                        return;
                    }
                    // The check is made on the file path, which normally is not a directory, so
                    // the parent folder is created. CreateDirectory does nothing when that folder
                    // already exists.
                    if (!Directory.Exists(savetoFullPath))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(savetoFullPath));
                    }
                    Form_DownloadFile.Show(url, savetoFullPath, null);
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }
        }

        /// <summary>
        /// Both paths are normalised with GetFullPath before comparing. An empty base folder means
        /// the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator stops a sibling folder from passing the prefix test. Without
            // it, C:\Data2\x would match the root C:\Data.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            // The prefix match is ordinal and case-insensitive, so C:\DATA\x counts as inside
            // C:\Data.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
