/*
 * Builds the application's data folder paths under PathHelper.AppDataFolder() and creates each
 * directory on demand, so callers get a path that exists at the moment of the call. The download
 * and header folder strings are fixed once, when the class is first used. Per-account folders are
 * rebuilt from the account number on every call. The chat-history and config lookups both go
 * through GetUserDataFolder, so the account folder is created before anything inside it.
 */
using WelreNor.Misc;
using System.IO;

namespace WelreNor.DataType
{
    public static class PathConst
    {
        private static string _downloadSavePath = PathHelper.AppDataFolder() + "\\Download\\";
        public static string DownloadSavePath
        {
            get
            {
                // The check runs on every read, so a folder deleted while the program runs is
                // created again on next use.
                if (!Directory.Exists(_downloadSavePath))
                {
                    Directory.CreateDirectory(_downloadSavePath);
                }
                return _downloadSavePath;
            }

        }

        private static string _headerFileFolder = PathHelper.AppDataFolder() + "\\Resources\\Header\\";

        public static string HeaderFileFolder
        {
            get
            {
                if (!Directory.Exists(_headerFileFolder))
                {
                    Directory.CreateDirectory(_headerFileFolder);
                }
                return _headerFileFolder;
            }

        }
        public static string GetUserDataFolder(long accountID)
        {
            string path = PathHelper.AppDataFolder() + "\\" + accountID.ToString() + "\\";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        public static string GetUserDataFolder_ChatHistory(long accountID)
        {
            string path = GetUserDataFolder(accountID) + "\\ChatHistory\\";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        /// <summary>
        /// Only the folder is created here, not the .cfg file, so callers must handle the file
        /// being absent; for account 42 the path ends in \42\42.cfg.
        /// </summary>
        public static string GetUserDataFilePath_ConfigFile(long accountID)
        {
            return GetUserDataFolder(accountID) + accountID.ToString() + ".cfg";
        }
    }
}
