using System;
using System.IO;

namespace WelreNor.Misc
{
    public static class PathHelper
    {
        /// <summary>
        /// The library's data folder under the user's application data ("...\WelreNor", no trailing
        /// separator), shared by the client and its updater. It is created when missing.
        /// </summary>
        public static string AppDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelreNor");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        /// <summary>
        /// 创建文件所在的文件夹（若不存在）
        /// </summary>
        public static void CreateFolderForFile(string filePath)
        {
            string folder = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
    }
}
