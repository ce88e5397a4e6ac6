using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 聊天窗口“共享”页：MaterOfSharedFiles 为共享文件所属的账号
    /// </summary>
    public class Ctl_ShareSetting : UserControl
    {
        private Label _lblMater = new Label() { Dock = DockStyle.Top, AutoSize = false, Height = 20 };

        private long _materOfSharedFiles;
        public long MaterOfSharedFiles
        {
            get { return _materOfSharedFiles; }
            set { _materOfSharedFiles = value; _lblMater.Text = "共享者：" + value; }
        }

        public Ctl_ShareSetting()
        {
            Controls.Add(_lblMater);
        }
    }
}
