using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelreNor.UI.Controls;

namespace WelreNor.UI
{
    /// <summary>
    /// 无边框窗体的基类：自绘标题栏与渐变背景（颜色取自 Colors），带最小化、最大化/还原、关闭和配色按钮，
    /// 拖动标题栏（CanDragClient 为 true 时拖动任意空白处）移动窗体。
    /// </summary>
    public class Form_Base : Form
    {
        /// <summary>
        /// 标题栏高度。
        /// </summary>
        protected const int CaptionHeight = 26;

        protected Ctl_ImageTextButton _sysbnMinnimize;
        protected Ctl_ImageTextButton _sysbnMaximize;
        protected Ctl_ImageTextButton _sysbnClose;
        protected Ctl_ImageTextButton _sysbnColorSetting;

        private Point _dragStart;
        private bool _dragging;

        /// <summary>
        /// 是否可以拖动客户区的任意空白处来移动窗体（否则只能拖动标题栏）。
        /// </summary>
        public bool CanDragClient { get; set; }

        public Form_Base()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint, true);
            this.FormBorderStyle = FormBorderStyle.None;

            _sysbnColorSetting = CreateSysButton("_sysbnColorSetting", "◐", "配色", 4);
            _sysbnMinnimize = CreateSysButton("_sysbnMinnimize", "—", "最小化", 3);
            _sysbnMaximize = CreateSysButton("_sysbnMaximize", "□", "最大化", 2);
            _sysbnClose = CreateSysButton("_sysbnClose", "×", "关闭", 1);
            // 配色按钮由需要它的窗体显示；配色改变（Colors.AffectColorsBySeed）时窗体重绘
            _sysbnColorSetting.Visible = false;

            _sysbnMinnimize.Click += (s, e) => this.WindowState = FormWindowState.Minimized;
            _sysbnMaximize.Click += (s, e) => ToggleMaximize();
            _sysbnClose.Click += (s, e) => this.Close();

            Colors.OnColorSettingChanged += Colors_OnColorSettingChanged;
        }

        private Ctl_ImageTextButton CreateSysButton(string name, string glyph, string tooltip, int indexFromRight)
        {
            var bn = new Ctl_ImageTextButton();
            bn.Name = name;
            bn.Size = new Size(20, 18);
            bn.Location = new Point(this.ClientSize.Width - 2 - 20 * indexFromRight, 1);
            bn.Text = glyph;
            bn.ForeColor = Color.White;
            bn.BackColor = Color.Transparent;
            bn.BackColorHover = Color.FromArgb(80, Color.White);
            bn.BackColorPushed = Color.FromArgb(140, Color.White);
            bn.TooltipCaption = tooltip;
            bn.TabStop = false;
            bn.Cursor = Cursors.Hand;
            this.Controls.Add(bn);
            return bn;
        }

        private void ToggleMaximize()
        {
            this.WindowState = (this.WindowState == FormWindowState.Maximized) ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void Colors_OnColorSettingChanged(Color seed)
        {
            if (!IsDisposed)
                Invalidate(true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 按窗体的实际宽度把按钮从右向左放好，再锚定到右上角，最大化、改变大小时随之移动
            int left = this.ClientSize.Width - 2;
            foreach (var bn in new[] { _sysbnClose, _sysbnMaximize, _sysbnMinnimize, _sysbnColorSetting })
            {
                left -= bn.Width;
                bn.Left = left;
                bn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate(new Rectangle(0, 0, Width, CaptionHeight));
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Invalidate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Invalidate();
        }

        #region 绘制
        /// <summary>
        /// 背景、标题栏和边框都画在背景里，透明背景的控件（如标题栏按钮）可以透出它们。
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackgroundImage != null || ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                base.OnPaintBackground(e);
            else
            {
                using (Brush brush = new LinearGradientBrush(ClientRectangle, Colors.FormClientBG_Top, Colors.FormClientBG_Bottom, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            if (Width <= 1) return;

            bool focused = (Form.ActiveForm == this);
            Rectangle rcCaption = new Rectangle(0, 0, Width, CaptionHeight);
            using (Brush brush = new LinearGradientBrush(rcCaption,
                focused ? Colors.FormCaptionBG_Focused_Top : Colors.FormCaptionBG_UnFocused_Top,
                focused ? Colors.FormCaptionBG_Focused_Bottom : Colors.FormCaptionBG_UnFocused_Bottom,
                LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rcCaption);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(8, 0, Width - 16, CaptionHeight), Color.White,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            PaintEx.DrawControlBorder(e.Graphics, new Rectangle(0, 0, Width - 1, Height - 1),
                focused ? Colors.FormBorder_Focused : Colors.FormBorder_UnFocused, 1);
        }
        #endregion

        #region 拖动
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && this.WindowState == FormWindowState.Normal
                && (CanDragClient || e.Y < CaptionHeight))
            {
                _dragging = true;
                _dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
                this.Location = new Point(this.Left + e.X - _dragStart.X, this.Top + e.Y - _dragStart.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Y < CaptionHeight && _sysbnMaximize.Visible)
                ToggleMaximize();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Colors.OnColorSettingChanged -= Colors_OnColorSettingChanged;
            base.Dispose(disposing);
        }
    }
}
