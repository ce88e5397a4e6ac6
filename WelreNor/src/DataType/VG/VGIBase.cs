/*
 * Base for drawable vector items on an editor surface. It holds the shared style and state (line
 * width, colours, editable, editing, selected, bounds), turns mouse and key input into moves,
 * selection and deletion, and paints select handles and focus outlines for subclasses. Subclasses
 * supply the item type, handle bounds, move logic and copy, and hit testing goes through the
 * handle bounds unless a subclass overrides it. Leaving the editing or selected state, and
 * deleting, are reported to the editor through RaiseVGAction as a pair of actions. Items travel
 * over the network as type and ID first, then the fields read by ReadFromNetworkPackage.
 */
using WelreNor.DataType.VG;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using WelreNor.Misc;

namespace WelreNor.DataType.VG
{
    public abstract class VGIBase : INetworkPackageSupport, IDisposable
    {
        /// <summary>
        /// Editing is set last and starts false, so its setter sees a change and invalidates
        /// VGEditor.VGPaintPanel; the editor and its panel must therefore already be usable here.
        /// This overload leaves FillColor fully transparent.
        /// </summary>
        public VGIBase(IVGEditor paintPanel, short id, Color color, float lineWidth)
        {
            this.VGEditor = paintPanel;
            this.ID = id;
            this.Color = color;
            this.LineWidth = lineWidth;

            this.Editing = true;
        }

        /// <summary>
        /// Same as the other constructor but with a fill colour; Editing is again set last, so the
        /// panel is invalidated here too.
        /// </summary>
        public VGIBase(IVGEditor paintPanel, short id, Color color, Color fillColor, float lineWidth)
        {
            this.VGEditor = paintPanel;
            this.ID = id;
            this.Color = color;
            this.FillColor = fillColor;
            this.LineWidth = lineWidth;

            this.Editing = true;
        }

        #region 属性
        private IVGEditor _VGEditor;
        public virtual IVGEditor VGEditor
        {
            get { return _VGEditor; }
            set
            {
                _VGEditor = value;
            }
        }
        protected bool _isSelected = false;
        /// <summary>
        /// Cursor location from the previous OnMouseMove call; a drag moves the item by the
        /// difference from it.
        /// </summary>
        protected Point _lastCursorPosition = Point.Empty;
        protected bool _isEditing = false;

        public short ID;
        public abstract VGIType VGItemType { get; }

        public virtual bool IsEditing
        {
            get { return _isEditing; }
            set { _isEditing = value; }
        }

        protected float _lineWidth = 1;
        public virtual float LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }
        protected bool _editable = true;
        public virtual bool Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }
        protected Color _color = Color.Black;
        public virtual Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
        protected Color _fillColor = Color.FromArgb(0, 0, 0, 0);
        public virtual Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; }
        }
        public virtual bool Editing
        {
            get { return _isEditing; }
            set
            {
                // Repaint only on an actual change, so setting the same value twice draws nothing
                // extra.
                bool needInvalidate = !(_isEditing == value);

                // Only the change from editing to not editing reports to the editor: a replace
                // action holding this item, paired with a remove action for its ID. Setting
                // Editing to true records nothing.
                if (_isEditing && !value)
                {
                    VGAReplaceVGItem action = new VGAReplaceVGItem();
                    action.Items.Add(this);

                    VGARemoveVGItems redoAction = new VGARemoveVGItems();
                    redoAction.ItemIDs.Add(ID);

                    VGEditor.RaiseVGAction(action, redoAction);
                }

                if (needInvalidate) { this.VGEditor.VGPaintPanel.Invalidate(); }
                _isEditing = value;
            }
        }
        public virtual bool Selected
        {
            get { return _isSelected; }
            set
            {
                bool needInvalidate = !(_isSelected == value);

                // As with Editing, only deselection posts the replace/remove pair; selecting posts
                // nothing.
                if (_isSelected && !value)
                {
                    VGAReplaceVGItem action = new VGAReplaceVGItem();
                    action.Items.Add(this);

                    VGARemoveVGItems redoAction = new VGARemoveVGItems();
                    redoAction.ItemIDs.Add(ID);

                    VGEditor.RaiseVGAction(action, redoAction);
                }

                _isSelected = value;
                if (needInvalidate) { this.VGEditor.VGPaintPanel.Invalidate(); }
            }
        }
        private Rectangle _bounds = Rectangle.Empty;
        public virtual Rectangle Bounds
        {
            get { return _bounds; }
            set { _bounds = value; }
        }
        /// <summary>
        /// Bounds grown by 150 on every side, e.g. a 10x10 item at (100,100) gives 310x310 at
        /// (-50,-50). The value is derived on each read and never stored.
        /// </summary>
        public virtual Rectangle BoundsForInvalidate
        {
            get
            {
                Rectangle rc = this.Bounds;
                rc.Inflate(150, 150);
                return rc;
            }
        }
        #endregion

        #region 方法

        public abstract Rectangle CalcSelectHandleBounds();
        private const int FocusGap = 3;
        public const int SelectHandleSize = 0;

        #region Mouse
        public abstract void MoveAndRedraw(Point vector);
        public virtual void OnLButtonDown(MouseEventArgs e) { }
        public virtual void OnLButtonUp(MouseEventArgs e) { }
        /// <summary>
        /// A left click acts only on editable items and depends on the global tool in
        /// VGFactory.CurrentType. Select sets Selected from a 1x1 hit test at the cursor, so
        /// clicking elsewhere deselects; Delete removes the item only if that test hits.
        /// </summary>
        public virtual void OnLButtonClick(MouseEventArgs e)
        {
            if (this.Editable)
            {
                if (VGFactory.CurrentType == VGIType.Select)
                {
                    Selected = HitTest(new Rectangle(e.Location, new Size(1, 1)));
                }
                else if (VGFactory.CurrentType == VGIType.Delete)
                {
                    if (HitTest(new Rectangle(e.Location, new Size(1, 1))))
                    {
                        // The remove action and its re-add counterpart are built and raised before
                        // the item leaves VGDataSet, so GetVGItem looks it up while it is still
                        // there.
                        VGARemoveVGItems action = new VGARemoveVGItems();
                        action.ItemIDs = new List<short>();
                        action.ItemIDs.Add(ID);

                        VGAAddVGItem redoAction = new VGAAddVGItem();
                        redoAction.Items.Add(this._VGEditor.VGDataSet.GetVGItem(ID));
                        VGEditor.RaiseVGAction(action, redoAction);

                        this.VGEditor.VGDataSet.Remove(this);
                        VGEditor.VGPaintPanel.Invalidate();
                    }
                }
            }
        }
        public virtual void OnLButtonDoubleClick(MouseEventArgs e) { }
        /// <summary>
        /// A right press only ends editing, which through the Editing setter posts the action pair
        /// and repaints.
        /// </summary>
        public virtual void OnRButtonDown(MouseEventArgs e)
        {
            if (Editing)
            {
                Editing = false;
            }
        }
        public virtual void OnRButtonUp(MouseEventArgs e) { }
        public virtual void OnRButtonClick(MouseEventArgs e) { }
        public virtual void OnRButtonDoubleClick(MouseEventArgs e) { }
        /// <summary>
        /// With the left button down, a selected item moves by the cursor's change since the last
        /// event, e.g. (10,10) then (15,12) gives a move of (5,2). Under the Delete tool, dragging
        /// removes an item whose handle contains the cursor or whose hit test meets a
        /// FocusGap-sized square there.
        /// </summary>
        public virtual void OnMouseMove(MouseEventArgs e)
        {
            if (this.Editable)
            {
                if (Selected && e.Button == MouseButtons.Left)
                {
                    MoveAndRedraw(Point.Subtract(e.Location, new Size(_lastCursorPosition.X, _lastCursorPosition.Y)));
                }
                if (e.Button == MouseButtons.Left && VGFactory.CurrentType == VGIType.Delete)
                {
                    if (CalcSelectHandleBounds().Contains(e.Location) || HitTest(new Rectangle(e.X, e.Y, FocusGap, FocusGap)))
                    {
                        VGARemoveVGItems action = new VGARemoveVGItems();
                        action.ItemIDs = new List<short>();
                        action.ItemIDs.Add(ID);

                        VGAAddVGItem redoAction = new VGAAddVGItem();
                        redoAction.Items.Add(this._VGEditor.VGDataSet.GetVGItem(ID));
                        VGEditor.RaiseVGAction(action, redoAction);

                        this.VGEditor.VGDataSet.Remove(this);
                        VGEditor.VGPaintPanel.Invalidate();
                    }
                }
            }
            // Updated on every call, even for non-editable items, so the next delta is measured
            // from this event.
            _lastCursorPosition = e.Location;
        }
        public virtual void OnMouseWheel(MouseEventArgs e) { }
        #endregion

        #region Scroll
        public virtual void OnPaintPanelScroll(object e) { }
        #endregion

        #region Key
        /// <summary>
        /// Keys act only while the item is selected. Arrows move it 2 pixels per press, e.g. Left
        /// gives (-2,0) and Down gives (0,2). Return ends editing or else deselects; Delete ends
        /// editing, deselects and drops the item from VGDataSet; C calls CopyPaste and ignores the
        /// returned item. The method always returns false, so no key is reported as handled.
        /// </summary>
        public virtual bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (Selected)
            {
                if (keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down)
                {
                    int x = 0;
                    switch (keyData)
                    {
                        case Keys.Right: x = 2; break;
                        case Keys.Left: x = -2; break;
                        default: x = 0; break;
                    }
                    int y = 0;
                    switch (keyData)
                    {
                        case Keys.Down: y = 2; break;
                        case Keys.Up: y = -2; break;
                        default: y = 0; break;
                    }
                    Point vector = new Point(x, y);
                    MoveAndRedraw(vector);
                }
                else if (keyData == Keys.Return)
                {
                    if (Editing)
                    {
                        Editing = false;
                    }
                    else if (Selected)
                    {
                        Selected = false;
                    }
                    this._VGEditor.VGPaintPanel.Invalidate();
                }
                else if (keyData == Keys.Delete)
                {
                    // Clearing Editing and Selected first lets their setters post their actions
                    // while the item is still in the data set; each posts only if its flag was
                    // true.
                    Editing = false;
                    Selected = false;

                    this.VGEditor.VGDataSet.Remove(this);
                    this._VGEditor.VGPaintPanel.Invalidate();
                }
                else if (keyData == Keys.C && Selected)
                {
                    CopyPaste();
                }
            }
            return false;
        }
        public abstract VGIBase CopyPaste();
        #endregion

        #region Paint
        public virtual void OnPaint(Graphics g) { }

        /// <summary>
        /// The handle is the same ellipse in both states; only the alpha differs, 255 when selected
        /// and 150 otherwise.
        /// </summary>
        public virtual void PaintSelectHandle(Graphics g)
        {
            if (Selected)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(255, Color.Black)))
                {
                    g.FillEllipse(brush, CalcSelectHandleBounds());
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(150, Color.Black)))
                {
                    g.FillEllipse(brush, CalcSelectHandleBounds());
                }
            }
        }
        #endregion

        /// <summary>
        /// Default hit test: the selection area must intersect the subclass's handle bounds;
        /// non-editable items never hit.
        /// </summary>
        public virtual bool HitTest(Rectangle selectedArea)
        {
            if (Editable)
            {
                return CalcSelectHandleBounds().IntersectsWith(selectedArea);
            }
            return false;
        }

        #endregion

        #region 静态方法

        public virtual void OnSetCursor() { }

        /// <summary>
        /// Each wheel event changes the width by exactly one, whatever the size of Delta, and the
        /// result is clamped to 1..50; e.g. 50 plus an up notch gives 51, which is clamped back to
        /// 50.
        /// </summary>
        protected static void ChangeLineWidthByMouseWheel(MouseEventArgs e, ref float lineWidth)
        {
            int MinimumLineWidth = 1;
            int MaximumLineWidth = 50;

            lineWidth += Math.Sign(e.Delta);
            if (lineWidth <= MinimumLineWidth)
            {
                lineWidth = MinimumLineWidth;
            }
            else if (lineWidth >= MaximumLineWidth)
            {
                lineWidth = MaximumLineWidth;
            }
        }

        /// <summary>
        /// Font size moves in steps of 2 per wheel event and is clamped to 6..50, e.g. 7 down one
        /// notch gives 5, which becomes 6. The caller's font is replaced by a new Font built from
        /// the name and size only, so it gets the default regular style.
        /// </summary>
        protected static void ChangeFontSizeByMouseWheel(MouseEventArgs e, ref Font font)
        {
            int MinimumFontSize = 6;
            int MaximumFontSize = 50;

            float newFontSize = font.Size + Math.Sign(e.Delta) * 2;
            if (newFontSize <= MinimumFontSize)
            {
                newFontSize = MinimumFontSize;
            }
            else if (newFontSize >= MaximumFontSize)
            {
                newFontSize = MaximumFontSize;
            }

            font = new Font(font.Name, newFontSize);
        }

        /// <summary>
        /// 绘制指定线条的焦点效果
        /// </summary>
        /// <param name="g"></param>
        /// <param name="points"></param>
        protected static void DrawFocusLines(Graphics g, List<Point> points)
        {
            // points1 and points2 collect the two dashed rails drawn on either side of the path,
            // each vertex offset by FocusGap.
            List<Point> points1 = new List<Point>();
            List<Point> points2 = new List<Point>();
            for (int i = 0; i < points.Count - 1; i++)
            {
                // Consecutive duplicates are removed from the caller's own list; stepping i back
                // re-checks the same index, and at i = 0 it returns to 0, so the first-point case
                // still runs.
                if (points[i] == points[i + 1])
                {
                    points.RemoveAt(i);
                    i--;
                    continue;
                }

                // A vertical segment is offset sideways in X, a horizontal one in Y. The start
                // point is added only for the first segment and each segment adds its end point,
                // so both rails get one point per vertex.
                if (points[i].X == points[i + 1].X)
                {
                    if (i == 0)
                    {
                        points1.Add(new Point(points[i].X - FocusGap, points[i].Y));
                        points2.Add(new Point(points[i].X + FocusGap, points[i].Y));
                    }
                    points1.Add(new Point(points[i + 1].X - FocusGap, points[i + 1].Y));
                    points2.Add(new Point(points[i + 1].X + FocusGap, points[i + 1].Y));
                }
                else if (points[i].Y == points[i + 1].Y)
                {
                    if (i == 0)
                    {
                        points1.Add(new Point(points[i].X, points[i].Y - FocusGap));
                        points2.Add(new Point(points[i].X, points[i].Y + FocusGap));
                    }
                    points1.Add(new Point(points[i + 1].X, points[i + 1].Y - FocusGap));
                    points2.Add(new Point(points[i + 1].X, points[i + 1].Y + FocusGap));
                }
                else if ((points[i].X > points[i + 1].X && points[i].Y < points[i + 1].Y) || (points[i].X < points[i + 1].X && points[i].Y > points[i + 1].Y))
                {
                    // This branch covers segments going up-right or down-left (screen Y grows
                    // downward) and offsets by (-3,-3) and (+3,+3) with FocusGap 3.
                    if (i == 0)
                    {
                        points1.Add(new Point(points[i].X - FocusGap, points[i].Y - FocusGap));
                        points2.Add(new Point(points[i].X + FocusGap, points[i].Y + FocusGap));
                    }
                    points1.Add(new Point(points[i + 1].X - FocusGap, points[i + 1].Y - FocusGap));
                    points2.Add(new Point(points[i + 1].X + FocusGap, points[i + 1].Y + FocusGap));
                }
                else if ((points[i].X < points[i + 1].X && points[i].Y < points[i + 1].Y) || (points[i].X > points[i + 1].X && points[i].Y > points[i + 1].Y))
                {
                    // Down-right or up-left segments use (+3,-3) and (-3,+3); e.g. (0,0)->(10,10)
                    // gives rails (3,-3),(13,7) and (-3,3),(7,13).
                    if (i == 0)
                    {
                        points1.Add(new Point(points[i].X + FocusGap, points[i].Y - FocusGap));
                        points2.Add(new Point(points[i].X - FocusGap, points[i].Y + FocusGap));
                    }
                    points1.Add(new Point(points[i + 1].X + FocusGap, points[i + 1].Y - FocusGap));
                    points2.Add(new Point(points[i + 1].X - FocusGap, points[i + 1].Y + FocusGap));
                }
            }

            Color color = Color.FromArgb(200, Color.GreenYellow);
            // A path with no distinct consecutive points leaves both rails empty and nothing is
            // drawn; one segment already gives the two points DrawLines needs.
            if (points1.Count > 0 && points2.Count > 0)
            {
                using (Pen pen = new Pen(color, 2))
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    pen.DashOffset = 2;
                    g.DrawLines(pen, points1.ToArray());
                    g.DrawLines(pen, points2.ToArray());
                }
            }
        }

        /// <summary>
        /// 绘制指定矩形区域的焦点效果
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rc"></param>
        protected static void DrawFocusRectangle(Graphics g, Rectangle rc)
        {
            // 在rc的四个边距端绘制一个虚框
            Rectangle rc1 = rc;
            // rc1 grows and rc2 shrinks by FocusGap, e.g. a 20x20 rectangle at (10,10) yields
            // 26x26 at (7,7) and 14x14 at (13,13), framing the edge from both sides.
            Rectangle rc2 = rc;
            rc1.Inflate(FocusGap, FocusGap);
            rc2.Inflate(-FocusGap, -FocusGap);

            using (Pen pen = new Pen(Color.GreenYellow, 2))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen.DashOffset = 2;
                g.DrawRectangle(pen, rc1);
                g.DrawRectangle(pen, rc2);
            }
        }

        /// <summary>
        /// 绘制指定椭圆区域的焦点效果
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rc"></param>
        protected static void DrawFocusEllipse(Graphics g, Rectangle rc)
        {
            // 在rc的四个边距端绘制一个虚框
            Rectangle rc1 = rc;
            // Same grow and shrink pair as DrawFocusRectangle, drawn as ellipses.
            Rectangle rc2 = rc;
            rc1.Inflate(FocusGap, FocusGap);
            rc2.Inflate(-FocusGap, -FocusGap);

            using (Pen pen = new Pen(Color.GreenYellow, 2))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen.DashOffset = 2;
                g.DrawEllipse(pen, rc1);
                g.DrawEllipse(pen, rc2);
            }
        }

        protected static void DrawFocusText(Graphics g, Rectangle rc)
        {
            g.FillRectangle(Brushes.LightBlue, rc);
        }

        /// <summary>
        /// Draws the bounds' width as text centred over the top edge, raised by the font height
        /// plus the truncated line width.
        /// </summary>
        protected static void DrawWidthString(Rectangle bounds, Graphics g, Color color, float lineWidth)
        {
            Font font = SystemFonts.DefaultFont;
            using (Brush brush = new SolidBrush(color))
            {
                string text = bounds.Width.ToString();
                float width = g.MeasureString(text, font).Width;
                g.DrawString(text, font, brush, bounds.Left + (bounds.Width / 2) - width / 2, bounds.Y - font.GetHeight() - (int)lineWidth);
            }
        }
        /// <summary>
        /// Draws the height as text 2 pixels right of the bounds, centred vertically on them.
        /// </summary>
        protected static void DrawHeightString(Rectangle bounds, Graphics g, Color color)
        {
            Font font = SystemFonts.DefaultFont;
            using (Brush brush = new SolidBrush(color))
            {
                string text = bounds.Height.ToString();
                float height = g.MeasureString(text, font).Height;
                g.DrawString(text, font, brush, bounds.Right + 2, bounds.Top + (bounds.Height / 2) - height / 2);
            }
        }

        #endregion

        #region 网络

        /// <summary>
        /// Field order must match ReadFromNetworkPackage2 (type, ID) followed by
        /// ReadFromNetworkPackage (line width, editable, colour, fill). Line width is sent as an
        /// int, so 2.7 arrives as 2.
        /// </summary>
        public virtual void WriteToNetworkPackage(Data package)
        {
            package.WriteInt((int)this.VGItemType);
            package.WriteShort(this.ID);
            package.WriteInt((int)_lineWidth);
            package.WriteBool(_editable);
            package.WriteColor(_color);
            package.WriteColor(_fillColor);
        }
        /// <summary>
        /// Reads only the fields after type and ID, which ReadFromNetworkPackage2 has already
        /// consumed. The received item ends up not editing, set on the field so no action is raised
        /// and no repaint is triggered.
        /// </summary>
        public virtual void ReadFromNetworkPackage(Data package)
        {
            _lineWidth = package.ReadInt();
            _editable = package.ReadBool();
            _color = package.ReadColor();
            _fillColor = package.ReadColor();
            _isEditing = false;
        }
        /// <summary>
        /// Creates the item through VGFactory from the type and ID read first; if the factory
        /// returns null, the remaining fields are left unread in the package.
        /// </summary>
        public static VGIBase ReadFromNetworkPackage2(Data package)
        {
            VGIType type = (VGIType)package.ReadInt();
            short id = package.ReadShort();
            VGIBase result = VGFactory.CreateVGItem(type, id);
            if (result != null)
            {
                result.ReadFromNetworkPackage(package);
            }
            return result;
        }

        #endregion

        public virtual void Dispose() { }
    }
}
