using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 自绘提示框
    /// </summary>
    public class Ctl_Tooltip : ToolTip
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Ctl_Tooltip"/> class.
        /// </summary>
        /// <param name="tooltipText">The tooltip text.</param>
        public Ctl_Tooltip(string tooltipText)
        {
            _tooltipText = tooltipText;
            // OwnerDraw must be set, or the Draw handler is never called and the default look is
            // shown.
            this.OwnerDraw = true;
            this.Draw += new DrawToolTipEventHandler(Ctl_Tooltip_Draw);
            this.Popup += new PopupEventHandler(Ctl_Tooltip_Popup);

        }

        /// <summary>
        /// 弹出时候触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctl_Tooltip_Popup(object sender, PopupEventArgs e)
        {
            Size size = CalculateSize();
            e.ToolTipSize = size;
            _tooltipSize = size;
        }

        /// <summary>
        /// 计算控件大小
        /// </summary>
        /// <returns></returns>
        private Size CalculateSize()
        {
            // Example: a 200×30 measurement becomes 206×36 after the 3 px padding on each side,
            // then (int)(206×1.04)=214 by (int)(36×1.18)=42. The extra height leaves room for
            // DrawString, which measures differently from TextRenderer.
            Size size = TextRenderer.MeasureText(_tooltipText, _font);
            size.Width += 2 * _margin;
            size.Height += 2 * _margin;
            size.Width = (int)(size.Width * 1.04);
            size.Height = (int)(size.Height * 1.18);
            return size;
        }

        /// <summary>
        /// 绘制控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctl_Tooltip_Draw(object sender, DrawToolTipEventArgs e)
        {
            // Draw relies on _tooltipSize having been set by Popup first. Popup raises before
            // Draw, so the border matches the popup size; if Draw ran first the size would be
            // Empty and the rectangle would have width and height -1.
            e.Graphics.Clear(Color.LightYellow);
            e.Graphics.DrawRectangle(Pens.Black, 0, 0, _tooltipSize.Width - 1, _tooltipSize.Height - 1);
            e.Graphics.DrawString(_tooltipText, _font, Brushes.Black, 2f, 2f);
        }

        /// <summary>
        /// Show扩展
        /// </summary>
        /// <param name="window">The window.</param>
        public void ShowEx(IWin32Window window)
        {
            // The offset places the tip just above the control: one tooltip height plus 3 px of
            // gap, measured from the control's top-left corner.
            Show(_tooltipText, window, 0, -CalculateSize().Height - 3);
        }

        // 提示文本的绘制字体
        private static Font _font = new Font(SystemFonts.DefaultFont.FontFamily, 18);
        // 提示文本的边距
        private const int _margin = 3;
        // 提示文本
        private string _tooltipText;
        // 控件大小
        private Size _tooltipSize = Size.Empty;
    }
}
