using System;
using System.Runtime.InteropServices;

namespace WelreNor.Misc
{
    /// <summary>
    /// Windows API calls. Where Windows' DLLs are missing (mono on other systems) the side calls
    /// below do nothing and return false / 0.
    /// </summary>
    public static class Win32APIs
    {
        [DllImport("user32.dll", EntryPoint = "FlashWindow")]
        private static extern bool _FlashWindow(IntPtr hWnd, bool bInvert);

        [DllImport("shell32.dll", EntryPoint = "ShellExecute", CharSet = CharSet.Auto)]
        private static extern int _ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// 闪烁任务栏图标
        /// </summary>
        public static bool FlashWindow(IntPtr hWnd, bool bInvert)
        {
            try { return _FlashWindow(hWnd, bInvert); }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }

        public static int ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd)
        {
            try { return _ShellExecute(hwnd, lpOperation, lpFile, lpParameters, lpDirectory, nShowCmd); }
            catch (DllNotFoundException) { return 0; }
            catch (EntryPointNotFoundException) { return 0; }
        }

        /// <summary>
        /// COLORREF 0x00BBGGRR
        /// </summary>
        public static uint RGB(int r, int g, int b)
        {
            return (uint)((r & 0xFF) | ((g & 0xFF) << 8) | ((b & 0xFF) << 16));
        }
    }
}
