/*
 * Check modes None, Single and Multi; None is zero and so the default.
 */
namespace WelreNor.UI.Controls {
    public enum ImageTxtButtonListItemCheckMode {
        None,
        Single,
        Multi
    }
}
