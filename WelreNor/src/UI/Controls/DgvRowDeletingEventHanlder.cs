/*
 * Callback that takes one DgvRowDeletingEventArg and returns nothing.
 */
namespace WelreNor.UI.Controls {
    public delegate void DgvRowDeletingEventHanlder(DgvRowDeletingEventArg arg);
}
