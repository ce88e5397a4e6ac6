using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 半透明面板：背景色可带 Alpha，透出父控件；Border 为 true 时绘制边框。
    /// </summary>
    public class Ctl_HalfTransparentPanel : Panel
    {
        private bool _border = true;

        public Ctl_HalfTransparentPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// 是否绘制边框。
        /// </summary>
        public bool Border
        {
            get { return _border; }
            set { _border = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_border)
                PaintEx.DrawControlBorder(e.Graphics, ClientRectangle, Colors.ControlBorder, 1);
        }
    }
}
