/*
 * Entry point of the updater. It runs Form_AutoUpdate on an STA thread and, if an exception
 * escapes, logs its message, stack trace and source. The log file is saved in finally, so it is
 * written whether the run ends normally or with an exception.
 */
using System;
using System.Windows.Forms;
using WelreNor.Misc;

namespace WelreNor.ClientAutoUpdate
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Application.Run(new Form_AutoUpdate());
            }
            catch (Exception ex)
            {
                WelreNor.Misc.Logger.WriteLine("异常：" + ex.Message, true, "E", false);
                WelreNor.Misc.Logger.WriteLine("调用栈：" + ex.StackTrace, true, "E", false);
                WelreNor.Misc.Logger.WriteLine("引发异常的源对象：" + ex.Source, true, "E", false);
                // Walks the inner exception chain to its end, logging one message per level.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                    WelreNor.Misc.Logger.WriteLine("InnerExcepton：" + ex.Message, true, "E", false);
                }
            }
            finally
            {
                Logger.SaveLogFile("ClientAutoUpdate", true);
            }
        }
    }
}
