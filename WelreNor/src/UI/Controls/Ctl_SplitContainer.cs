using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 分隔条可拖动的 SplitContainer，用于邮件中心的列表与正文
    /// </summary>
    public class Ctl_SplitContainer : SplitContainer
    {
    }
}
