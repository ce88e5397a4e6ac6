/*
 * Callback that takes one DgvRowsOpenEventArg and returns nothing.
 */
namespace WelreNor.UI.Controls {
    public delegate void DgvRowsOpenEventHandler(DgvRowsOpenEventArg arg);
}
