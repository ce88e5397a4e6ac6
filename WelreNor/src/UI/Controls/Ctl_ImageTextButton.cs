using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 图片文字按钮：在图片按钮上按 TextAnchor 与 TextMargin 绘制文字，获得焦点时绘制 ImgFocus。
    /// </summary>
    public class Ctl_ImageTextButton : Ctl_ImageButton
    {
        private Image _imgFocus;
        private AnchorStyles _textAnchor = AnchorStyles.None;
        private int _textMargin;

        public Ctl_ImageTextButton()
        {
        }

        public Ctl_ImageTextButton(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// 获得焦点时叠加绘制的图片。
        /// </summary>
        public Image ImgFocus { get { return _imgFocus; } set { _imgFocus = value; Invalidate(); } }

        /// <summary>
        /// 文字停靠的边；None 为居中。
        /// </summary>
        public AnchorStyles TextAnchor { get { return _textAnchor; } set { _textAnchor = value; Invalidate(); } }

        /// <summary>
        /// 文字与停靠边的距离。
        /// </summary>
        public int TextMargin { get { return _textMargin; } set { _textMargin = value; Invalidate(); } }

        /// <summary>
        /// 以代码方式单击按钮。
        /// </summary>
        public void PerformClick()
        {
            if (Enabled)
                OnClick(EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void PaintContent(Graphics g, Rectangle rc, RichButtonState state)
        {
            if (Focused && ImgFocus != null)
                PaintEx.DrawImage9Grid(g, rc, ImgFocus, Column1Width, Column3Width, Line1Height, Line3Height);

            if (string.IsNullOrEmpty(Text)) return;

            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            if ((TextAnchor & AnchorStyles.Left) != 0 && (TextAnchor & AnchorStyles.Right) == 0)
            { flags |= TextFormatFlags.Left; rc.X += TextMargin; rc.Width -= TextMargin; }
            else if ((TextAnchor & AnchorStyles.Right) != 0 && (TextAnchor & AnchorStyles.Left) == 0)
            { flags |= TextFormatFlags.Right; rc.Width -= TextMargin; }
            else
                flags |= TextFormatFlags.HorizontalCenter;

            if ((TextAnchor & AnchorStyles.Top) != 0 && (TextAnchor & AnchorStyles.Bottom) == 0)
            { flags |= TextFormatFlags.Top; rc.Y += TextMargin; rc.Height -= TextMargin; }
            else if ((TextAnchor & AnchorStyles.Bottom) != 0 && (TextAnchor & AnchorStyles.Top) == 0)
            { flags |= TextFormatFlags.Bottom; rc.Height -= TextMargin; }
            else
                flags |= TextFormatFlags.VerticalCenter;

            TextRenderer.DrawText(g, Text, Font, rc, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }
}
