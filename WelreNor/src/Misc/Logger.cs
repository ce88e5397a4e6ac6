/*
 * Buffers log entries in a static in-memory list and writes them to a file under a log folder
 * below PathHelper.AppDataFolder(). Each WriteLine adds one formatted entry. Once 100 entries are
 * held, they are flushed to a file named after the save time. SaveLogFile can also be called
 * directly to write whatever is buffered. An exception is logged as several entries, including one
 * for each inner exception's message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace WelreNor.Misc
{
    public static class Logger
    {
        /// <summary>
        /// Shared by every caller. Each entry already ends in a newline, and the list is cleared
        /// only after a write succeeds.
        /// </summary>
        private static List<string> _lines = new List<string>();

        private static string LogFileFolder
        {
            get
            {
                // The folder is checked and created on every access, so it exists before a save
                // and before Explorer is asked to open it.
                var logFileFolder = PathHelper.AppDataFolder() + "\\log\\";
                if (!Directory.Exists(logFileFolder))
                {
                    Directory.CreateDirectory(logFileFolder);
                }

                return logFileFolder;
            }
        }


        /// <summary>
        /// 打开Log文件所在的文件夹
        /// </summary>
        public static void OpenLogFileFolder()
        { 
            Process.Start("explorer.exe", LogFileFolder); 
        }

        public static void Write(Exception e)
        {
            WriteLine("异常：" + e.Message, true, "E", false);
            WriteLine("调用栈：" + e.StackTrace, true, "E", false);
            WriteLine("引发异常的源对象：" + e.Source, true, "E", false);

            // Only the Message of each inner exception is logged, not its stack trace or source.
            while(e.InnerException != null)
            {
                e = e.InnerException;
                WriteLine("InnerExcepton：" + e.Message, true, "E", false);
            }
            SaveLogFile_IfOver100LinesInRAM();
        }


        public static void WriteLine(string line, bool withDateTime = true, string flagString = "", bool writeDiskNow = false)
        {
            StringBuilder sb = new StringBuilder();


            // Entry layout is the timestamp, then " [flag]" when a flag is given, then line, with
            // nothing placed between the flag and line.
            if (withDateTime)
            {
                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }

            if (!string.IsNullOrEmpty(flagString))
            {
                sb.Append(" [" + flagString + "]");
            }

            sb.Append(line);
            sb.Append(Environment.NewLine);

            _lines.Add(sb.ToString());
            SaveLogFile_IfOver100LinesInRAM();
        }


        private static void SaveLogFile_IfOver100LinesInRAM()
        {
            if ((_lines.Count >= 100))
            {
                SaveLogFile("WelreNor_Log", true);
            }
        }
        public static void SaveLogFile(string logTopic, bool markSavingTime)
        {
            string logFileName = "";

            if (markSavingTime)
            {
                // DateTime.Now.ToString() follows the current culture. ':' and '/' are swapped for
                // '-' so the text can sit in a file name. The names differ only down to the
                // second, and WriteAllLines replaces a file of the same name.
                string timeStr = DateTime.Now.ToString().Replace(":", "-").Replace("/", "-");
                logFileName = LogFileFolder + logTopic + "(" + timeStr + ").log";
            }
            else
            {
                logFileName = LogFileFolder + logTopic + ".log";
            }

            // WriteAllLines adds a line break after each entry, and each entry already ends in
            // Environment.NewLine, so entries are separated by a blank line. If the write throws,
            // Clear is not reached and the entries stay buffered.
            System.IO.File.WriteAllLines(logFileName, _lines.ToArray(), Encoding.Default);
            _lines.Clear();
        }
    }
}
