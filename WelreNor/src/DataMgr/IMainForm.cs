/*
 * Describes the main window to other code: its handle as a dialog owner, cross-thread calls,
 * visibility, tray icon, file sharing and per-account contact-name shaking.
 */
using System;
using System.Windows.Forms;

namespace WelreNor.DataMgr
{
    public interface IMainForm : IWin32Window
    {
        bool Created { get;}
        /// <summary>
        /// These signatures match Control.Invoke and Control.BeginInvoke, so a Form that implements
        /// this interface gets them without extra code.
        /// </summary>
        object Invoke(Delegate method);
        IAsyncResult BeginInvoke(Delegate del);
        INotifyIcon INotifyIcon { get;}
        IFileShareMgr IFileShareMgr { get;}
        bool Visible { get; set; }
        string ProductName { get;}
        void RefreshTitle();
        void TryClose();
        void StartShakeContactName(long accountID);
        void StopShakeContactName(long account);
    }
}
