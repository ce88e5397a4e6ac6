using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 渐变按钮：每种状态（正常、悬停、按下、禁用）各有上、下两种背景色和一种文字颜色。
    /// </summary>
    public class Ctl_Button : Button
    {
        private RichButtonState _state = RichButtonState.Normal;

        public Color Color_ButtonBG_Top_Normal { get; set; } = Color.FromArgb(250, 252, 255);
        public Color Color_ButtonBG_Bottom_Normal { get; set; } = Color.FromArgb(196, 220, 245);
        public Color Color_ButtonBG_Top_Hover { get; set; } = Color.FromArgb(255, 255, 255);
        public Color Color_ButtonBG_Bottom_Hover { get; set; } = Color.FromArgb(170, 210, 250);
        public Color Color_ButtonBG_Top_Pushed { get; set; } = Color.FromArgb(170, 210, 250);
        public Color Color_ButtonBG_Bottom_Pushed { get; set; } = Color.FromArgb(235, 245, 255);
        public Color Color_ButtonBG_Top_Disabled { get; set; } = Color.FromArgb(235, 235, 235);
        public Color Color_ButtonBG_Bottom_Disabled { get; set; } = Color.FromArgb(210, 210, 210);
        public Color Color_ButtonText_Normal { get; set; } = Color.Black;
        public Color Color_ButtonText_Hover { get; set; } = Color.Black;
        public Color Color_ButtonText_Pushed { get; set; } = Color.Black;
        public Color Color_ButtonText_Disabled { get; set; } = Color.Gray;

        public Ctl_Button()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(RichButtonState.Hover);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(RichButtonState.Normal);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                SetState(RichButtonState.Pushed);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            SetState(ClientRectangle.Contains(e.Location) ? RichButtonState.Hover : RichButtonState.Normal);
        }

        private void SetState(RichButtonState state)
        {
            if (_state == state) return;
            _state = state;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color top, bottom, text;
            if (!Enabled)
            {
                top = Color_ButtonBG_Top_Disabled; bottom = Color_ButtonBG_Bottom_Disabled; text = Color_ButtonText_Disabled;
            }
            else if (_state == RichButtonState.Pushed)
            {
                top = Color_ButtonBG_Top_Pushed; bottom = Color_ButtonBG_Bottom_Pushed; text = Color_ButtonText_Pushed;
            }
            else if (_state == RichButtonState.Hover)
            {
                top = Color_ButtonBG_Top_Hover; bottom = Color_ButtonBG_Bottom_Hover; text = Color_ButtonText_Hover;
            }
            else
            {
                top = Color_ButtonBG_Top_Normal; bottom = Color_ButtonBG_Bottom_Normal; text = Color_ButtonText_Normal;
            }

            base.OnPaintBackground(e);
            Rectangle rc = new Rectangle(0, 0, Width - 1, Height - 1);
            if (rc.Width <= 0 || rc.Height <= 0) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GraphicsPathHelper.CalcRoundRectPath(rc, 4))
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rc, top, bottom, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillPath(brush, path);
                }
                using (Pen pen = new Pen(Focused ? Color.SteelBlue : Colors.ControlBorder))
                {
                    e.Graphics.DrawPath(pen, path);
                }
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, text,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
