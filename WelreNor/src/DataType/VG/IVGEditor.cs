using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace WelreNor.DataType.VG {
    /// <summary>
    /// Contract between whiteboard actions and the editor that shows them; it also carries a few
    /// Control members so callers can marshal work onto the UI thread.
    /// </summary>
    public interface IVGEditor {
        /// <summary>
        /// Raises an action with no undo action given.
        /// </summary>
        void RaiseVGAction(VGActionBase vgaDo);

        /// <summary>
        /// Raises an action together with the action that reverses it.
        /// </summary>
        void RaiseVGAction(VGActionBase vgaDo, VGActionBase vgaUndo);

        VGDataSet VGDataSet { get; }

        /// <summary>
        /// Set-only: the editor sets the button state, and callers cannot read it back.
        /// </summary>
        bool RedoButtonEnabled { set; }

        bool UndoButtonEnabled { set; }

        void VGPaintPanel_RefreshAutoScrollInfo();

        /// <summary>
        /// Feeds a mouse event to the paint panel as if the user had pressed the button.
        /// </summary>
        void VGPaintPanel_SimulateMouseDown(MouseEventArgs e);

        void VGPaintPanel_SimulateMouseClick(MouseEventArgs e);

        /// <summary>
        /// The panel is scrollable, so drawing coordinates may need the scroll offset applied;
        /// after content changes, call VGPaintPanel_RefreshAutoScrollInfo.
        /// </summary>
        ScrollableControl VGPaintPanel { get; }

        #region Copyed from class 'System.Windows.Forms.Control'
        //

        // Summary:
        //     Gets a value indicating whether the control has been disposed.
        //
        // Returns:
        //     true if the control has been disposed; otherwise, false.
        bool IsDisposed { get; }

        //
        // Summary:
        //     Gets a value indicating whether the caller must call an invoke method when
        //     making method calls to the control because the caller is on a different
        //     thread than the one the control was created on.
        //
        // Returns:
        //     true if the control's Handle was created on a different thread than the
        //     calling thread (indicating that you must make calls to the control through
        //     an invoke method); otherwise, false.
        bool InvokeRequired { get; }

        //
        // Summary:
        //     Gets a value indicating whether the user can make changes to the control.
        //
        // Returns:
        //     true if changes are allowed; otherwise, false.
        bool AllowUserControl { get; }

        //
        // Summary:
        //     Executes a delegate on the thread that owns the control's underlying window
        //     handle.
        //
        // Parameters:
        //   method:
        //     A delegate that contains a method to be called in the control's thread context.
        //
        // Returns:
        //     The return value from the delegate being invoked or null if the delegate
        //     has no return value.
        object Invoke(Delegate method);
        //
        // Summary:
        //     Executes the specified delegate on the thread that owns the control's underlying
        //     window handle with the specified list of arguments.
        //
        // Parameters:
        //   method:
        //     A delegate that contains a method to call, in the context of the thread for
        //     the control.
        //
        //   args:
        //     An array of objects to pass as arguments to the specified method. This can
        //     be null if no arguments are needed.
        //
        // Returns:
        //     An System.Object that contains the return value from the delegate being invoked,
        //     or null if the delegate has no return value.
        //
        // Exceptions:
        //   System.ObjectDisposedException:
        //     The control has already been disposed.
        //
        //   System.InvalidOperationException:
        //     The control is located on an operating system that does not support the creation
        //     of this window.
        //
        //   System.InvalidOperationException:
        //     The control has not been created.
        object Invoke(Delegate method, params object[] args);
        //
        // Summary:
        //     Executes the specified delegate asynchronously on the thread that the control's
        //     underlying handle was created on.
        //
        // Parameters:
        //   method:
        //     A delegate to a method that takes no arguments.
        //
        // Returns:
        //     An System.IAsyncResult.
        IAsyncResult BeginInvoke(Delegate method);
        //
        // Summary:
        //     Executes the specified delegate asynchronously with the specified arguments,
        //     on the thread that the control's underlying handle was created on.
        //
        // Parameters:
        //   method:
        //     A delegate to a method that takes parameters of the same number and type
        //     that are contained in the args parameter.
        //
        //   args:
        //     An array of objects to pass as arguments to the specified method.
        //
        // Returns:
        //     An System.IAsyncResult.
        IAsyncResult BeginInvoke(Delegate method, params object[] args);
        #endregion Copyed from class 'System.Windows.Forms.Control'
    }
}
