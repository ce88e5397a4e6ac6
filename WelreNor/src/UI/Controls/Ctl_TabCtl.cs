/*
 * Draws a row of image buttons, each holding normal, hover and pressed images, and picks each
 * button's image at paint time from the global mouse position and button state. AddButton appends
 * a button and requests layout. OnLayout gives each button its bounds from the control size, the
 * margin and the button count. OnPaint draws each button's chosen image into those bounds. Mouse
 * moves, presses, releases and leave only invalidate the control, so the hover and pressed looks
 * come from the next paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 标签控件。
    /// UI图片数量是控件总数的3倍。
    /// </summary>
    public class Ctl_TabCtl : Control
    {
        // 标签按钮定义
        public class TabButton
        {
            /// <summary>
            /// Needed to convert Bounds, which are in this control's client coordinates, to screen
            /// coordinates for the mouse hit test.
            /// </summary>
            public Ctl_TabCtl Parent;
            public string Name;
            /// <summary>
            /// Client-area rectangle set by OnLayout and used both for drawing and for the mouse
            /// hit test.
            /// </summary>
            public Rectangle Bounds;

            public Image ImgNormal;
            public Image ImgHover;
            public Image ImgPushed;

            public TabButton(Ctl_TabCtl parent)
            {
                Parent = parent;
            }

            public TabButton(Ctl_TabCtl parent, string name, Image normal, Image hover, Image pushed)
            {
                this.Parent = parent;
                this.Name = name;
                ImgNormal = normal;
                ImgHover = hover;
                ImgPushed = pushed;
            }

            // 获取当前绘制时使用的图片
            public Image GetImageForDrawing()
            {
                // 坐标判断
                bool mouseInside = Parent.RectangleToScreen(Bounds).Contains(Control.MousePosition);
                // 按键判断
                bool mouseDown = (Control.MouseButtons != MouseButtons.None);

                // The state comes from the global mouse position and buttons at paint time. Any
                // pressed button counts, even one pressed outside and dragged in, and this class
                // repaints on layout, resize, mouse events or an external invalidate.
                if (!mouseInside)
                    return ImgNormal;
                else if (mouseInside && !mouseDown)
                    return ImgHover;
                else if (mouseInside && mouseDown)
                    return ImgPushed;

                return ImgNormal;
            }
        }

        // 标签排版风格
        public enum LayoutStyle
        {
            H_SingleLine,   // 水平单行，所有按钮一样宽
            V_SingleLine,   // 垂直单行，所有按钮一样高
            H_MultiLine,    // 水平多行，所有按钮一样宽
            V_MultiLine,    // 垂直多行，所有按钮一样高
        }

        private IContainer components;

        // 标签按钮列表
        List<TabButton> _buttons = new List<TabButton>();
        // 标签按钮排版样式
        LayoutStyle _layoutStyle;
        // 标记按钮排版间距
        Point _tabButtonMargin = new Point(0, 0);


        /// <summary>
        /// 获取或设置标签布局样式。
        /// </summary>
        public LayoutStyle TabLayoutStyle { get { return _layoutStyle; } set { _layoutStyle = value; } }
        /// <summary>
        /// 获取或设置标签间距。
        /// </summary>
        public Point TabButtonMargin { get { return _tabButtonMargin; } set { _tabButtonMargin = value; } }


        /// <summary>
        /// 标签控件。
        /// </summary>
        public Ctl_TabCtl()
        {
            InitializeComponent();
            // ResizeRedraw repaints the whole control on resize, because every button's bounds
            // change with the size.
            SetStyle(ControlStyles.ResizeRedraw, true);     // resize时重绘
        }

        /// <summary>
        /// 在控件中添加一个按钮。
        /// </summary>
        public void AddButton(string name, Image imgNormal, Image imgHover, Image imgPushed)
        {
            // 新建
            TabButton button = new TabButton(this, name, imgNormal, imgHover, imgPushed);
            // PerformLayout then runs OnLayout at once, so the new button and the existing ones
            // are resized to share the width before the next paint.
            _buttons.Add(button);

            // 重新排版
            PerformLayout();
        }




        // 排版
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // With no buttons there is nothing to place, which also avoids dividing by zero below.
            if (_buttons.Count == 0)
                return;

            switch (TabLayoutStyle)
            {
                // 水平排版，宽度等分，按钮之间不留空
                case LayoutStyle.H_SingleLine:
                    // Example: Width 300, Height 40, TabButtonMargin (10, 5) and three buttons
                    // give each button a width of (300 - 20) / 3 = 93 and a height of 30, at x 10,
                    // 103 and 196; integer division leaves one pixel of the row unused.
                    int btnW0 = (this.Width - TabButtonMargin.X * 2) / _buttons.Count;
                    int btnH0 = this.Height - TabButtonMargin.Y * 2;
                    for (int idx = 0; idx < _buttons.Count; idx++)
                        _buttons[idx].Bounds = new Rectangle(TabButtonMargin.X + btnW0 * idx, TabButtonMargin.Y, btnW0, btnH0);
                    break;
            }
        }

        // 绘图
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Buttons are drawn in the order they were added, each stretched to its bounds.
            foreach (TabButton b in _buttons)
                pe.Graphics.DrawImage(b.GetImageForDrawing(), b.Bounds);
        }

        // 鼠标事件时重绘
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // This only invalidates; the image choice itself happens in the following OnPaint.
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Repainting on leave returns the last hovered button to its normal image.
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
