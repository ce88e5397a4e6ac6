/*
 * Turns a borderless Windows Forms window into one with its own painted frame, title bar, icon,
 * caption and minimize, maximize and close buttons, and rebuilds moving, edge resizing,
 * maximize/restore and a window menu by hand. OnPaint composes the whole frame into an offscreen
 * bitmap through PainWindow and copies it to the screen. Hover feedback and the Move/Size menu
 * items instead draw straight onto the Graphics cached in the g field. All hit tests are fixed
 * pixel offsets from Width and from the top edge, so the drawing routines and the mouse handlers
 * must keep matching coordinates. The isMax flag and the saved location and size fields tie Max,
 * Restore and the size and location handlers together, and isDialog reduces the window to a close
 * button only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WelreNor.UI

{
    /// <summary>
    /// Form_FormBase
    /// </summary>
    public class Form_FormBase:System.Windows.Forms.Form  
    {
        [DllImport("user32")]

        public static extern int GetCursorPos(out Point lpPoint);

        [DllImport("user32")]
        public static extern int GetSystemMenu(IntPtr hwnd, int bRevert);
        [DllImport("user32")]
        public static extern int LoadMenu(IntPtr hInstance, string lpString);
        [DllImport("user32.dll")]
        public static extern void mouse_event(MouseEvents dwFlags, long dx, long dy, long cButtons, long dwExtraInfo);
        /// <summary>
        /// Binds the same user32 export under another name, with int coordinates and a
        /// pointer-sized extra-info argument; menuMove_Click calls this binding.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        private static extern void mouse_event32(MouseEvents dwFlags, int dx, int dy, int cButtons, IntPtr dwExtraInfo);

        /// <summary>
        /// Win32 flag bits for the dwFlags argument of mouse_event; each is a single bit, so values
        /// can be combined with bitwise OR.
        /// </summary>
        public enum MouseEvents : uint
        {
            MOUSEEVENTF_LEFTDOWN = 0x0002,
            MOUSEEVENTF_LEFTUP = 0x0004,
            MOUSEEVENTF_MIDDLEDOWN = 0x0020,
            MOUSEEVENTF_MIDDLEUP = 0x0040,
            MOUSEEVENTF_MOVE = 0x0001,
            MOUSEEVENTF_ABSOLUTE = 0x8000,
            MOUSEEVENTF_RIGHTDOWN = 0x0008,
            MOUSEEVENTF_RIGHTUP = 0x0010
        }

        /// <summary>
        /// 要求重绘非客户区  
        /// </summary>
        public const int WM_NCPAINT = 0x0085;
        /// <summary>
        /// 处理系统消息
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCPAINT)
            {  //要求重绘非客户区   
                IntPtr hRgn = m.WParam;// 获得表示无效区域的HRGN的句柄。   
                // In WM_NCPAINT a wParam of 1 means the whole frame needs repainting, so there is
                // no region handle to convert, and a fixed 23-pixel strip just above the client
                // origin is used instead.
                if (hRgn != (IntPtr)1) //区域有效   
                {
                    Region region = System.Drawing.Region.FromHrgn(hRgn); //通过句柄获取区域对象。   
                    // Refreshes the cached g field as a side effect, so later hover drawing uses
                    // the Graphics created here.
                    g = this.CreateGraphics();
                    RectangleF region_rectangle = region.GetBounds(g);//获取包裹区域的最小矩形。   
                    this.PaintNonClientArea(this.g, region_rectangle);
                }
                else
                {
                    RectangleF r = new RectangleF(0, -23, Width, 23);
                    using (Graphics ng = this.CreateGraphics())
                        PaintNonClientArea(ng, r);
                }
            }
            else
            {
                // WM_NCPAINT is handled above and never reaches base.WndProc, so the default
                // non-client painting does not run for this form.
                base.WndProc(ref m);
            }
        }
        /// <summary>
        /// 是否 弹出框
        /// </summary>
        public bool isDialog
        {
            // When true, PainWindow omits the minimize and maximize buttons, and the mouse
            // handlers ignore those buttons, the title-bar menu and double-click, leaving only the
            // close box active.
            get { return IsDiaLog; }
            set { IsDiaLog = value; }
        }
        /// <summary>
        /// 绘制边框,空方法，重载WndPrc用到
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        void PaintNonClientArea(Graphics g, RectangleF r)
        {
        }

        /// <summary>
        /// Restore bounds: location and size hold the last position and size seen while not
        /// maximized, and Restore puts them back; size stays 600 by 400 until a non-maximized size
        /// change records a real value.
        /// </summary>
        private Point location = new Point(0, 0);
        /// <summary>
        /// Pointer position inside the form at the last mouse press, used to keep the same grab
        /// point while the title bar is dragged.
        /// </summary>
        private Point _mouseDownOffset = new Point(0, 0);
        private Size size = new Size(600, 400);
        private Color DeskTop = Color.FromArgb(122, 150, 223);
        /// <summary>
        /// Colour assigned to BackColor on the first paint while the form still has the default
        /// Control back colour.
        /// </summary>
        private Color Caption = Color.FromArgb(216, 228, 248);
        /// <summary>
        /// 构造
        /// </summary>
        public Form_FormBase()
        {
            InitializeComponent();
            MinimumSize = new Size(160, 20);
            // With no native border the client area covers the whole window, which is why client
            // mouse coordinates can be compared directly with the painted frame.
            FormBorderStyle = FormBorderStyle.None;
        }
        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // g is stored before painting so the hover and menu handlers, which run outside
            // OnPaint, have a surface to draw on.
            g = this.CreateGraphics();
            // The frame goes through e.Graphics, not g, so it is part of the normal paint cycle.
            PainWindow(e.Graphics);
            base.OnPaint(e);
        }
        /// <summary>
        /// Text
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // The caption is drawn by PainWindow rather than by Windows, so a text change only
                // shows after a repaint.
                Invalidate();
            }
        }
        /// <summary>
        /// True between Max and Restore; while set, dragging and edge resizing are disabled, the
        /// saved restore bounds are frozen, and the maximize button shows the restore glyph.
        /// </summary>
        private bool isMax;

        /// <summary>
        /// OnMouseMove
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hover feedback only runs while the pointer is in the top-right block, 70 pixels wide
            // and 25 high, that holds the three caption buttons.
            if (e.X > Width - 70 && e.Y < 25)
                UpdateHoveredButton(e);

            // A maximized form returns here, so it can be neither resized from its edges nor
            // dragged by its title bar.
            if (isMax)
                return;
            CursorResizeForm(e, this);
            //
            //移动        
            //
            if (e.Button == MouseButtons.Left && e.Y > 0 && e.Y < 30 && e.X < Width - 70 && e.Y <= 20)
            {
                // The condition means a held left button in the strip 0 < y ≤ 20, left of the
                // button block. MousePosition is in screen coordinates and the offset in client
                // coordinates, which line up here; e.g. a press at (100, 10) followed by the
                // pointer at screen (500, 300) moves the form to (400, 290).
                this.Location = new Point(MousePosition.X - _mouseDownOffset.X, MousePosition.Y - _mouseDownOffset.Y);
            }
        }

        /// <summary>
        /// OnMouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // In dialog mode the mouse never opens the menu, and the cursor flag is not updated.
            _mouseDownOffset = new Point(e.X, e.Y);
            // The grab offset is stored before this return, so dialog forms can still be dragged
            // by their title bar.
            if (this.isDialog) return;
            // Stays true until a left-button release in OnMouseUp, and stops CursorResizeForm from
            // resetting the cursor to Default while a button is held.
            cursor = true;
            // A right click anywhere in the title strip left of the buttons opens the menu at the
            // pointer.
            if (e.Button == MouseButtons.Right && e.X > 0 && e.X < Width - 70 && e.Y > 0 && e.Y < 22)
            {
                ControlMenu.Show(this, new Point(e.X, e.Y));
                return;
            }
            // A left click on the 26-pixel icon area opens the menu anchored under the icon at (0,
            // 20).
            if (e.Button == MouseButtons.Left && e.X > 0 && e.X < 26 && e.Y > 0 && e.Y < 22)
                ControlMenu.Show(this, new Point(0, 20));
        }
        /// <summary>
        /// 在 System.Windows.Forms.Control 上释放鼠标键时发生。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Only left-button releases act on the caption buttons and clear the cursor flag.
            if (e.Button != MouseButtons.Left) return;
            cursor = false;
            // Close is tested before the dialog check, so dialogs still close. Hit boxes at Width
            // 600: minimize 544–558, maximize 561–575, close 577–593, y 8–19.
            if (e.X > Width - 24 && e.X < Width - 6 && e.Y > 7 && e.Y < 20)
                this.Close();
            if (this.isDialog) return;
            // The minimize and maximize tests use the same x ranges as the painted boxes at Width
            // - 57 and Width - 40.
            if (e.X > Width - 57 && e.X < this.Width - 41 && e.Y > 7 && e.Y < 20)
                WindowState = FormWindowState.Minimized;
            // The maximize box toggles: Restore when isMax is set, Max otherwise.
            if (e.X > Width - 40 && e.X < this.Width - 24 && e.Y > 7 && e.Y < 20)
            {
                if (isMax)
                    this.Restore();
                else
                    this.Max();
            }
        }
        /// <summary>
        /// OnKeyDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Alt+Space opens the same menu just under the icon, matching the usual window-menu
            // shortcut.
            if (e.Alt && e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                ControlMenu.Show(this, new Point(4, 22));
            }
        }
        /// <summary>
        /// OnSizeChanged
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A width or height of 20 or less is not taken as a real size, so such a size cannot
            // overwrite the saved restore size.
            if (this.Size.Width <= 20 || this.Size.Height <= 20)
                return;
            // Recording only while not maximized is what lets Restore return to the pre-maximize
            // bounds; Max sets isMax before resizing for this reason.
            if (!isMax)
            {
                this.location = this.Location;
                this.size = this.Size;
            }
        }
        /// <summary>
        /// OnMouseDoubleClick
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!isDialog)
            {
                Point p;
                // GetCursorPos returns screen coordinates, so subtracting Location gives a point
                // relative to the window's top-left corner.
                GetCursorPos(out p);
                // The else belongs to the inner if. Inside the title strip left of the buttons, a
                // form at least as large as the first screen's working area is restored, and a
                // smaller one is maximized. With a 1920 by 1040 working area, a 1920 by 1040 form
                // is restored and an 800 by 600 form is maximized.
                if (p.X - Location.X < Width - 70 && p.Y - Location.Y < 20)
                    if (Size.Width >= Screen.AllScreens[0].WorkingArea.Size.Width && Size.Height >= Screen.AllScreens[0].WorkingArea.Size.Height)
                        Restore();
                    else
                        Max();
            }
        }
        /// <summary>
        /// OnLocationChanged
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Same rule as OnSizeChanged: position changes while maximized are not saved.
            if (!isMax)
                this.location = this.Location;

        }
        /// <summary>
        /// Builds the complete frame in a Width by Height bitmap and copies it to gx in one
        /// DrawImage call. The layers are painted in order: a two-pixel bevel, the body fill, the
        /// 20-pixel title gradient, then icon, caption and buttons.
        /// </summary>
        private void PainWindow(Graphics gx)
        {
            Bitmap bitmap = new Bitmap(Width, Height);
            Graphics g = Graphics.FromImage(bitmap);
            Pen pen = new Pen(Color.FromArgb(133, 150, 202), 1);
            // Bevel: a dark line and a white line on the left and top edges, and darker and
            // lighter lines on the right and bottom, two pixels wide in all.
            g.DrawLine(pen, new Point(0, 0), new Point(0, Height));
            g.DrawLine(pen, new Point(0, 0), new Point(Width, 0));
            pen = new Pen(Color.White);
            g.DrawLine(pen, new Point(1, 1), new Point(1, Height - 1));
            g.DrawLine(pen, new Point(1, 1), new Point(Width - 1, 1));
            pen = new Pen(Color.FromArgb(90, 108, 162));
            g.DrawLine(pen, new Point(Width - 1, 1), new Point(Width - 1, Height));
            g.DrawLine(pen, new Point(1, Height - 1), new Point(Width, Height - 1));
            pen = new Pen(Color.FromArgb(191, 202, 235));
            g.DrawLine(pen, new Point(Width - 2, 2), new Point(Width - 2, Height - 2));
            g.DrawLine(pen, new Point(2, Height - 2), new Point(Width - 2, Height - 2));
            Brush brush = new SolidBrush(Color.FromArgb(206, 216, 239));
            // The band between pixels 2 and 4 keeps this fill colour and forms the inner frame
            // around the body.
            g.FillRectangle(brush, 2, 2, Width - 4, Height - 4);
            // A Color built with FromArgb is not a known colour, so once Caption is assigned
            // below, later paints take this first branch and fill the body with that solid colour.
            if (BackColor.ToKnownColor() != KnownColor.Control)
            {
                brush = new SolidBrush(BackColor);
                g.FillRectangle(brush, 4, 4, Width - 8, Height - 8);
            }
            else
            {
                // Assigning BackColor here replaces the default Control colour with Caption, so
                // the gradient branch runs only while the colour is still the default.
                BackColor = Caption;
                brush = new LinearGradientBrush(new Rectangle(new Point(4, 4), new Size(Width - 8, 20)), Color.FromArgb(248, 248, 248), Color.FromArgb(220, 226, 240), 90f * 40f, true);
                g.FillRectangle(brush, 4, 4, Width - 8, Height - 8);
            }
            // The title bar is the top 20 pixels of the body, from y 4 to 24, painted over the
            // body fill.
            brush = new LinearGradientBrush(new Rectangle(new Point(4, 4), new Size(Width - 8, 20)), Color.FromArgb(192, 208, 240), Color.FromArgb(248, 248, 248), 120, true);
            g.FillRectangle(brush, 4, 4, Width - 8, 20);
            DrawIcon(g);
            DrawText(g);
            // Dialogs get only a close button, and the maximize button also depends on
            // MaximizeBox.
            if (!isDialog)
            {
                DrawMinButton1(g);
                if (MaximizeBox)
                    DrawMaxButton1(g);

            }
            DrawCloseButton1(g);
            // Copied only after every layer is in the bitmap.
            gx.DrawImage(bitmap, 0, 0);
            g.Dispose();
            bitmap.Dispose();
        }
        private void DrawIcon(Graphics g)
        {
            // The icon covers (6, 6) to (22, 22), inside the title bar and left of the caption.
            g.DrawIcon(Icon, new Rectangle(new Point(6, 6), new Size(16, 16)));
        }
        private void DrawText(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(61, 77, 129));
            // Caption starts at x 26, four pixels right of the icon's edge.
            g.DrawString(Text, new Font("tohoma", 9), brush, new Point(26, 6), StringFormat.GenericDefault);
        }
        /// <summary>
        /// Normal-state minimize button: a 16-pixel dark square at Width - 57, a 14-pixel gradient
        /// face inset by one pixel, and a 3-pixel bar near its bottom that turns silver when
        /// MinimizeBox is false.
        /// </summary>
        private void DrawMinButton1(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(128, 144, 168));
            g.FillRectangle(brush, Width - 57, 6, 16, 16);
            brush = new LinearGradientBrush(new Rectangle(new Point(6, Width - 63), new Size(17, 17)), Color.FromArgb(199, 207, 231), Color.FromArgb(248, 248, 248), LinearGradientMode.Vertical);
            g.FillRectangle(brush, Width - 56, 7, 14, 14);
            Pen pen;
            if (MinimizeBox)
                pen = new Pen(Color.FromArgb(48, 64, 120), 3);
            else
                pen = new Pen(Color.Silver, 3);
            g.DrawLine(pen, new Point(Width - 53, 17), new Point(Width - 46, 17));
        }
        /// <summary>
        /// Hover variant of the minimize button, drawn by UpdateHoveredButton; it differs from
        /// DrawMinButton1 only in its white-to-snow face.
        /// </summary>
        private void DrawMinButton2(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(128, 144, 168));
            g.FillRectangle(brush, Width - 57, 6, 16, 16);
            brush = new LinearGradientBrush(new Rectangle(new Point(6, Width - 63), new Size(17, 17)), Color.White, Color.Snow, LinearGradientMode.Vertical);
            g.FillRectangle(brush, Width - 56, 7, 14, 14);
            Pen pen;
            if (MinimizeBox)
                pen = new Pen(Color.FromArgb(48, 64, 120), 3);
            else
                pen = new Pen(Color.Silver, 3);
            g.DrawLine(pen, new Point(Width - 53, 17), new Point(Width - 46, 17));
        }
        /// <summary>
        /// Normal-state maximize button at Width - 40. When not maximized it draws a 10-pixel dark
        /// square and covers its lower part with a 6-pixel white line, leaving a dark top bar as a
        /// window glyph. When maximized it draws two overlapping 7-pixel squares as the restore
        /// glyph.
        /// </summary>
        private void DrawMaxButton1(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(128, 144, 168));
            g.FillRectangle(brush, Width - 40, 6, 16, 16);
            brush = new LinearGradientBrush(new Rectangle(new Point(6, Width - 63), new Size(17, 17)), Color.FromArgb(199, 207, 231), Color.FromArgb(248, 248, 248), LinearGradientMode.Vertical);
            g.FillRectangle(brush, Width - 39, 7, 14, 14);
            Pen pen;
            if (!isMax)
            {
                brush = new SolidBrush(Color.FromArgb(48, 64, 120));
                g.FillRectangle(brush, Width - 37, 9, 10, 10);
                pen = new Pen(Color.White, 6);
                g.DrawLine(pen, new Point(Width - 36, 15), new Point(Width - 28, 15));
            }
            else
            {
                brush = new SolidBrush(Color.FromArgb(48, 64, 120));
                g.FillRectangle(brush, Width - 34, 9, 7, 7);
                pen = new Pen(Color.White, 4);
                g.DrawLine(pen, new Point(Width - 33, 13), new Point(Width - 28, 13));
                g.FillRectangle(brush, Width - 37, 12, 7, 7);
                g.DrawLine(pen, new Point(Width - 36, 16), new Point(Width - 31, 16));
            }
        }
        /// <summary>
        /// Hover variant of the maximize button with a white-to-snow face; the glyph logic matches
        /// DrawMaxButton1.
        /// </summary>
        private void DrawMaxButton2(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(128, 144, 168));
            g.FillRectangle(brush, Width - 40, 6, 16, 16);
            brush = new LinearGradientBrush(new Rectangle(new Point(6, Width - 63), new Size(17, 17)), Color.White, Color.Snow, LinearGradientMode.Vertical);
            g.FillRectangle(brush, Width - 39, 7, 14, 14);
            Pen pen;
            if (!isMax)
            {
                brush = new SolidBrush(Color.FromArgb(48, 64, 120));
                g.FillRectangle(brush, Width - 37, 9, 10, 10);
                pen = new Pen(Color.White, 6);
                g.DrawLine(pen, new Point(Width - 36, 15), new Point(Width - 28, 15));
            }
            else
            {
                brush = new SolidBrush(Color.FromArgb(48, 64, 120));
                g.FillRectangle(brush, Width - 34, 9, 7, 7);
                pen = new Pen(Color.White, 4);
                g.DrawLine(pen, new Point(Width - 33, 13), new Point(Width - 28, 13));
                g.FillRectangle(brush, Width - 37, 12, 7, 7);
                g.DrawLine(pen, new Point(Width - 36, 16), new Point(Width - 31, 16));
            }

        }
        /// <summary>
        /// Normal-state close button at Width - 23: dark 16-pixel square, gradient face, and a
        /// 2-pixel cross spanning (Width - 20, 9) to (Width - 11, 18).
        /// </summary>
        private void DrawCloseButton1(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(128, 144, 168));
            g.FillRectangle(brush, Width - 23, 6, 16, 16);
            brush = new LinearGradientBrush(new Rectangle(new Point(6, Width - 63), new Size(17, 17)), Color.FromArgb(199, 207, 231), Color.FromArgb(248, 248, 248), LinearGradientMode.Vertical);
            g.FillRectangle(brush, Width - 22, 7, 14, 14);
            Pen pen = new Pen(Color.FromArgb(48, 64, 120), 2);
            g.DrawLine(pen, new Point(Width - 20, 9), new Point(Width - 11, 18));
            g.DrawLine(pen, new Point(Width - 11, 9), new Point(Width - 20, 18));
        }
        /// <summary>
        /// Hover variant of the close button with a red-to-snow face.
        /// </summary>
        private void DrawCloseButton2(Graphics g)
        {
            Brush brush = new SolidBrush(Color.FromArgb(128, 144, 168));
            g.FillRectangle(brush, Width - 23, 6, 16, 16);
            brush = new LinearGradientBrush(new Rectangle(new Point(6, Width - 63), new Size(17, 17)), Color.Red, Color.Snow, LinearGradientMode.Vertical);
            g.FillRectangle(brush, Width - 22, 7, 14, 14);
            Pen pen = new Pen(Color.FromArgb(48, 64, 120), 2);
            g.DrawLine(pen, new Point(Width - 20, 9), new Point(Width - 11, 18));
            g.DrawLine(pen, new Point(Width - 11, 9), new Point(Width - 20, 18));
        }
        #region 代码
        private System.ComponentModel.IContainer components;
        private ContextMenu ControlMenu;
        private MenuItem menuItem6;
        private MenuItem menuRestore;
        private MenuItem menuMove;
        private MenuItem menuSize;
        private MenuItem menuMin;
        private MenuItem menuMax;
        private MenuItem menuClose;
        private bool cursor = false;
        /// <summary>
        /// Graphics for the form surface, replaced on each OnPaint and on each WM_NCPAINT that
        /// carries a region; anything drawn through it outside the paint cycle lasts until the next
        /// repaint.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Backing field of isDialog.
        /// </summary>
        private bool IsDiaLog;
        /// <summary>
        /// Builds the window menu. Restore starts disabled because the form opens un-maximized, and
        /// Close is the default item with the Alt+F4 shortcut. Load is wired to
        /// QuavonexMsnForm_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.ControlMenu = new System.Windows.Forms.ContextMenu();
            this.menuRestore = new System.Windows.Forms.MenuItem();
            this.menuMove = new System.Windows.Forms.MenuItem();
            this.menuSize = new System.Windows.Forms.MenuItem();
            this.menuMin = new System.Windows.Forms.MenuItem();
            this.menuMax = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuClose = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // ControlMenu
            // 
            this.ControlMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuRestore,
            this.menuMove,
            this.menuSize,
            this.menuMin,
            this.menuMax,
            this.menuItem6,
            this.menuClose});
            // 
            // menuRestore
            // 
            this.menuRestore.Enabled = false;
            this.menuRestore.Index = 0;
            this.menuRestore.Text = "还原(&R)";
            // 
            // menuMove
            // 
            this.menuMove.Index = 1;
            this.menuMove.Text = "移动(&M)";
            this.menuMove.Click += new System.EventHandler(this.menuMove_Click);
            // 
            // menuSize
            // 
            this.menuSize.Index = 2;
            this.menuSize.Text = "大小(&S)";
            this.menuSize.Click += new System.EventHandler(this.menuSize_Click);
            // 
            // menuMin
            // 
            this.menuMin.Index = 3;
            this.menuMin.Text = "最小化(&N)";
            this.menuMin.Click += new System.EventHandler(this.menuMin_Click);
            // 
            // menuMax
            // 
            this.menuMax.Index = 4;
            this.menuMax.Text = "最大化(&X)";
            this.menuMax.Click += new System.EventHandler(this.menuMax_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 5;
            this.menuItem6.Text = "-";
            // 
            // menuClose
            // 
            this.menuClose.DefaultItem = true;
            this.menuClose.Index = 6;
            this.menuClose.Shortcut = System.Windows.Forms.Shortcut.AltF4;
            this.menuClose.Text = "关闭(&C)";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // Form_FormBase窗体基类
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(160, 120);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_FormBase";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.QuavonexMsnForm_Load);
            this.ResumeLayout(false);

        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }
        /// <summary>
        /// Size and Location are assigned while isMax is still true, so the size and location
        /// handlers do not record the intermediate state. Clearing isMax first would let the Size
        /// change save the maximized Location (0, 0) over the saved one. Afterwards the menu items
        /// return to their un-maximized states.
        /// </summary>
        private void Restore()
        {
            this.Size = this.size;
            this.Location = location;
            this.WindowState = FormWindowState.Normal;
            this.isMax = false;
            this.Invalidate();
            this.menuMax.Enabled = true;
            this.menuRestore.Enabled = false;
            this.menuSize.Enabled = true;
            this.menuMove.Enabled = true;
        }
        /// <summary>
        /// isMax is set first so the Size and Location changes below are not recorded as restore
        /// bounds. The form fills the working area of the first entry of Screen.AllScreens, placed
        /// at (0, 0), without changing WindowState.
        /// </summary>
        private void Max()
        {
            this.isMax = true;
            Size = Screen.AllScreens[0].WorkingArea.Size;
            Location = new Point(0, 0);
            this.Invalidate();
            this.menuMax.Enabled = false;
            this.menuRestore.Enabled = true;
            this.menuSize.Enabled = false;
            this.menuMove.Enabled = false;
        }
        /// <summary>
        /// Repaints the caption buttons directly onto g from the pointer position, testing close,
        /// then minimize, then maximize. Each button not under the pointer is redrawn in its normal
        /// state before the next is tested. The first hit draws its hover variant and returns,
        /// leaving the later buttons untouched; dialogs stop after the close box.
        /// </summary>
        private void UpdateHoveredButton(MouseEventArgs e)
        {

            // Close hover box is x Width - 22 to Width - 8 and y 8 to 19; the minimize and
            // maximize boxes below reach y 21.
            if (e.X > Width - 23 && e.X < Width - 7 && e.Y > 7 && e.Y < 20)
            {
                DrawCloseButton2(g);
                return;
            }
            DrawCloseButton1(g);
            if (this.isDialog) return;
            if (e.X > Width - 57 && e.X < Width - 41 && e.Y > 7 && e.Y < 22)
            {
                DrawMinButton2(g);
                return;
            }
            DrawMinButton1(g);
            if (e.X > Width - 40 && e.X < Width - 24 && e.Y > 7 && e.Y < 22)
            {
                DrawMaxButton2(g);
                return;
            }
            DrawMaxButton1(g);
        }
        /// <summary>
        /// 根据鼠标位置设置光标并拖动调整大小
        /// </summary>
        /// <param name="e"></param>
        /// <param name="control"></param>

        private void CursorResizeForm(MouseEventArgs e, Control control)
        {
            // Picks the cursor from edge bands: diagonal for the 10-pixel bottom-right corner,
            // horizontal for the 6-pixel right and left bands, vertical for the bottom band. The
            // != tests keep a corner cursor while the pointer slides along an edge, and Default
            // returns only when the cursor flag is false, so the shape persists through a drag.
            if (e.Y > control.Height - 10 && e.Y < control.Height && e.X > control.Width - 10 && e.X < control.Width)
                control.Cursor = Cursors.SizeNWSE;
            else if (e.X > control.Width - 6 && e.X < control.Width && control.Cursor != Cursors.SizeNWSE)
            {
                control.Cursor = Cursors.SizeWE;
            }
            else if (e.Y > control.Height - 6 && e.Y < control.Height && control.Cursor != Cursors.SizeNWSE)
                control.Cursor = Cursors.SizeNS;
            else if (e.X > 0 && e.X < 6 && control.Cursor != Cursors.SizeNESW)
                control.Cursor = Cursors.SizeWE;
            else if (cursor == false)
                control.Cursor = Cursors.Default;
            // While the left button is down, the cursor shape rather than the pointer position
            // chooses the drag, and the right and bottom edges follow the pointer; the e.X > 16
            // test keeps a press in the left band from resizing.
            if (e.Button == MouseButtons.Left)
            {
                if (control.Cursor == Cursors.SizeWE && e.X > 16)
                {
                    // Width = screen X - Left + 3; e.g. Left 100 with the pointer at screen X 700
                    // gives width 603, so the pointer at client x 600 stays inside the right band
                    // (597 to 603).
                    control.Width = System.Windows.Forms.Control.MousePosition.X - control.Left + 3;

                }
                else if (control.Cursor == Cursors.SizeNWSE)
                {
                    control.Width = System.Windows.Forms.Control.MousePosition.X - control.Left + 3;
                    control.Height = System.Windows.Forms.Control.MousePosition.Y - control.Top + 3;
                }
                else if (control.Cursor == Cursors.SizeNS)
                    control.Height = System.Windows.Forms.Control.MousePosition.Y - control.Top + 3;

            }
        }
        protected override void DefWndProc(ref Message m)
        {
            base.DefWndProc(ref m);
        }

        #endregion

        #region 菜单事件
        private void menuClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void menuMax_Click(object sender, System.EventArgs e)
        {
            Max();
        }

        private void menuMin_Click(object sender, System.EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Draws a 4-pixel black outline around the form directly on g and switches to the four-way
        /// cursor; the outline lasts only until the next repaint.
        /// </summary>
        private void menuSize_Click(object sender, System.EventArgs e)
        {
            Pen pen = new Pen(Color.Black, 4);
            g.DrawLine(pen, new Point(0, 0), new Point(0, this.Height));
            g.DrawLine(pen, new Point(0, 0), new Point(this.Width, 0));
            g.DrawLine(pen, new Point(this.Width, 0), new Point(this.Width, this.Height));
            g.DrawLine(pen, new Point(0, this.Height), new Point(this.Width, this.Height));
            Cursor = Cursors.SizeAll;


        }

        /// <summary>
        /// Same outline and cursor as menuSize_Click, plus a synthetic mouse-move event whose two
        /// motion values are the form's screen centre, Location plus half the width and height.
        /// </summary>
        private void menuMove_Click(object sender, System.EventArgs e)
        {
            Pen pen = new Pen(Color.Black, 4);
            g.DrawLine(pen, new Point(0, 0), new Point(0, this.Height));
            g.DrawLine(pen, new Point(0, 0), new Point(this.Width, 0));
            g.DrawLine(pen, new Point(this.Width, 0), new Point(this.Width, this.Height));
            g.DrawLine(pen, new Point(0, this.Height), new Point(this.Width, this.Height));
            mouse_event32(MouseEvents.MOUSEEVENTF_MOVE, Location.X + this.Width / 2, Location.Y + this.Height / 2, 0, IntPtr.Zero);
            Cursor = Cursors.SizeAll;


        }
        #endregion
        /// <summary>
        ///  向Form中添加子控件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Shifts each newly added child clear of the painted frame. A control with Top below
            // 24 moves down by 24 rather than being clamped, and one with Left below 2 moves right
            // by 2; e.g. (0, 0) becomes (2, 24) and Top 10 becomes 34.
            if (e.Control.Top < 24)
                e.Control.Top += 24;
            if (e.Control.Left < 2)
                e.Control.Left += 2;
        }

        /// <summary>
        /// Enlarges the form once it loads to make room for the title area and frame; e.g. the 160
        /// by 120 client size set in InitializeComponent becomes a 162 by 142 form.
        /// </summary>
        private void QuavonexMsnForm_Load(object sender, System.EventArgs e)
        {
            this.Height += 22;
            this.Width += 2;
        }

    }
}
