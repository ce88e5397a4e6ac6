using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 图片按钮：按状态（正常、悬停、按下、禁用）以九宫格方式绘制图片，背景为左上到右下的渐变。
    /// </summary>
    public class Ctl_ImageButton : Control
    {
        private Image _imgNormal, _imgHover, _imgPush, _imgDisabled;
        private RichButtonState _buttonState = RichButtonState.Normal;
        private bool _isChecked;
        private string _tooltipCaption;
        private ToolTip _tooltip;

        /// <summary>
        /// 选中状态改变。
        /// </summary>
        public event CheckStateChangedEventHandler CheckStateChanged;

        public Ctl_ImageButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColorTL = Color.Transparent;
            BackColorBR = Color.Transparent;
            BackColorHover = Color.Transparent;
            BackColorPushed = Color.Transparent;
        }

        #region 属性
        public Image ImgNormal { get { return _imgNormal; } set { _imgNormal = value; Invalidate(); } }
        public Image ImgHover { get { return _imgHover; } set { _imgHover = value; Invalidate(); } }
        public Image ImgPush { get { return _imgPush; } set { _imgPush = value; Invalidate(); } }
        public Image ImgDisabled { get { return _imgDisabled; } set { _imgDisabled = value; Invalidate(); } }

        /// <summary>
        /// 九宫格：第一列、第三列宽度，第一行、第三行高度。
        /// </summary>
        public int Column1Width { get; set; }
        public int Column3Width { get; set; }
        public int Line1Height { get; set; }
        public int Line3Height { get; set; }

        /// <summary>
        /// 正常状态的渐变背景色（左上、右下）及悬停、按下时的背景色。
        /// </summary>
        public Color BackColorTL { get; set; }
        public Color BackColorBR { get; set; }
        public Color BackColorHover { get; set; }
        public Color BackColorPushed { get; set; }

        /// <summary>
        /// 按钮状态。
        /// </summary>
        public RichButtonState ButtonState
        {
            get { return _buttonState; }
            set
            {
                if (_buttonState == value) return;
                _buttonState = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 是否选中；选中的按钮按“按下”状态绘制。
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                Invalidate();
                if (CheckStateChanged != null)
                    CheckStateChanged(this, value);
            }
        }

        /// <summary>
        /// 单击时是否自动切换选中状态。
        /// </summary>
        public bool AutoChangeCheckStateOnClick { get; set; }

        /// <summary>
        /// 按下时图片是否偏移 AnimatenStateChangingSize，表现按下的动作。
        /// </summary>
        public bool AnimateStateChanging { get; set; }
        public Point AnimatenStateChangingSize { get; set; }

        /// <summary>
        /// 鼠标悬停时的提示文字。
        /// </summary>
        public string TooltipCaption
        {
            get { return _tooltipCaption; }
            set
            {
                _tooltipCaption = value;
                if (_tooltip == null && !string.IsNullOrEmpty(value))
                    _tooltip = new ToolTip();
                if (_tooltip != null)
                    _tooltip.SetToolTip(this, value);
            }
        }
        #endregion

        #region 鼠标
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ButtonState = RichButtonState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ButtonState = RichButtonState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                ButtonState = RichButtonState.Pushed;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ButtonState = ClientRectangle.Contains(e.Location) ? RichButtonState.Hover : RichButtonState.Normal;
        }

        protected override void OnClick(EventArgs e)
        {
            if (AutoChangeCheckStateOnClick)
                IsChecked = !IsChecked;
            base.OnClick(e);
        }
        #endregion

        #region 绘制
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rc = ClientRectangle;
            if (rc.Width <= 0 || rc.Height <= 0) return;

            RichButtonState state = IsChecked ? RichButtonState.Pushed : ButtonState;
            PaintBack(e.Graphics, rc, state);

            if (AnimateStateChanging && state == RichButtonState.Pushed)
                rc.Offset(AnimatenStateChangingSize);

            Image img = StateImage(state);
            if (!Enabled && ImgDisabled == null && ImgNormal != null)
                PaintEx.DrawImage9GridGray(e.Graphics, rc, ImgNormal, Column1Width, Column3Width, Line1Height, Line3Height, BackColor);
            else if (img != null)
                PaintEx.DrawImage9Grid(e.Graphics, rc, img, Column1Width, Column3Width, Line1Height, Line3Height);

            PaintContent(e.Graphics, rc, state);
        }

        /// <summary>
        /// 当前状态的图片，没有时用正常图片。
        /// </summary>
        protected Image StateImage(RichButtonState state)
        {
            Image img;
            if (!Enabled)
                img = ImgDisabled;
            else if (state == RichButtonState.Pushed)
                img = ImgPush;
            else if (state == RichButtonState.Hover)
                img = ImgHover;
            else
                img = ImgNormal;
            return img ?? ImgNormal;
        }

        private void PaintBack(Graphics g, Rectangle rc, RichButtonState state)
        {
            if (Enabled && state == RichButtonState.Pushed)
            {
                using (Brush brush = new SolidBrush(BackColorPushed))
                    g.FillRectangle(brush, rc);
            }
            else if (Enabled && state == RichButtonState.Hover)
            {
                using (Brush brush = new SolidBrush(BackColorHover))
                    g.FillRectangle(brush, rc);
            }
            else
            {
                using (Brush brush = new LinearGradientBrush(rc, BackColorTL, BackColorBR, LinearGradientMode.ForwardDiagonal))
                    g.FillRectangle(brush, rc);
            }
        }

        /// <summary>
        /// 派生类在图片之上绘制的内容（如文字）。
        /// </summary>
        protected virtual void PaintContent(Graphics g, Rectangle rc, RichButtonState state)
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && _tooltip != null)
                _tooltip.Dispose();
            base.Dispose(disposing);
        }
    }
}
