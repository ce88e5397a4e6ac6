using System;
using Microsoft.Win32;

namespace WelreNor.Misc
{
    /// <summary>
    /// 开机自动运行：当前用户注册表 Run 项下以 name 登记 exePath
    /// </summary>
    public class AutoStart
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool IsAutoStart(string name, string exePath)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                if (key == null)
                    return false;
                string value = key.GetValue(name) as string;
                return value != null && string.Equals(value.Trim('"'), exePath, StringComparison.OrdinalIgnoreCase);
            }
        }

        public static void SetAutoStart(bool autoStart, string name, string exePath)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (autoStart)
                    key.SetValue(name, "\"" + exePath + "\"");
                else
                    key.DeleteValue(name, false);
            }
        }
    }
}
