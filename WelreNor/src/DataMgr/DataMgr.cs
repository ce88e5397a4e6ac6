/*
 * Defines the main-form abstraction that non-UI code uses to reach the window. InterfaceMgr holds
 * one static IMainForm reference. The event classes read its InvokeRequired and call BeginInvoke
 * on it to move network callbacks onto the UI thread, so it must be assigned before any handler
 * runs. IMainForm mirrors a subset of WinForms Control members and adds application hooks for the
 * tray icon, file-share paths, the title and contact-name shaking.
 */
using System;
using WelreNor.DataType;
using WelreNor.DataType.ERP.User;

namespace WelreNor.DataMgr
{
    /// <summary>
    /// The field is plain static state with no locking. It is read from network threads by every
    /// event handler, and a null value makes those handlers throw on their first line.
    /// </summary>
    public static class InterfaceMgr
    {
        /// <summary>
        /// 主窗体引用
        /// </summary>
        public static IMainForm IMainForm;
    }

    /// <summary>
    /// 这一层的接口，用于供第三方类调用
    /// </summary>
    public interface IMainForm : System.Windows.Forms.IWin32Window
    {
        //
        // 摘要:
        //     获取一个值，该值指示是否已创建句柄。
        //
        // 返回结果:
        //     如果已创建句柄，则为 true；否则为 false。
        bool Created { get; }
        //
        // 摘要:
        //     获取一个值，该值指示调用方在对控件进行方法调用时是否必须调用 System.Windows.Forms.Control.Invoke(System.Delegate)。
        //
        // 返回结果:
        //     如果调用方位于不同于处理控件的线程上，则为 true；否则为 false。
        bool InvokeRequired { get; }

        //
        // 摘要:
        //     在拥有此控件的基础窗口句柄的线程上，用指定的参数列表执行指定的委托。
        //
        // 参数:
        //   method:
        //     要作为此控件的线程上下文中的事件处理程序调用的 System.Delegate。
        //
        // 返回结果:
        //     方法使用参数进行调用所返回的值；如果方法不返回值，则为 null。
        object Invoke(Delegate method);
        //
        // 摘要:
        //     在拥有此控件的基础窗口句柄的线程上，用指定的参数列表执行指定的委托。
        //
        // 参数:
        //   method:
        //     要作为此控件的线程上下文中的事件处理程序调用的 System.Delegate。
        //
        //   args:
        //     一个包含传递给 method 的参数的数组。
        //
        // 返回结果:
        //     用参数调用方法返回的值；如果方法不返回值，则为 null。
        object Invoke(Delegate method, params object[] args);
        /// <summary>
        /// BeginInvoke queues the delegate and returns without waiting, which is why every handler
        /// returns right after calling it.
        /// </summary>
        System.IAsyncResult BeginInvoke(Delegate del);
        System.IAsyncResult BeginInvoke(Delegate del, params object[] objs);

        /// <summary>
        /// These two members expose the tray icon and file-share path store through the form, so
        /// other layers need no direct reference to them.
        /// </summary>
        INotifyIcon INotifyIcon { get; }
        IFileShareMgr IFileShareMgr { get; }

        // 摘要:
        //     获取或设置一个值，该值指示是否显示此窗体。
        bool Visible { get; set; }

        void TryClose();
        void RefreshTitle();
        string ProductName { get; }
        /// <summary>
        /// The start and stop methods take an account id and act as a pair; each start is expected
        /// to be matched by a stop for the same account.
        /// </summary>
        void StartShakeContactName(long accountID);
        void StopShakeContactName(long account);
    }
}

namespace WelreNor.DataType
{
    /// <summary>
    /// A parameterless delegate for simple notifications that carry no data.
    /// </summary>
    public delegate void CommonEventHandler();
}
