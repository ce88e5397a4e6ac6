/*
 * Hosts the drawing surface of a parent that implements IVGEditor, which supplies the data set and
 * the permission for user input. Each mouse event is converted into content coordinates and
 * forwarded to that data set. Around the forwarding, the panel runs its own rubber-band selection
 * (anchor on press, resize on move, hit-test on release) and creates a new item on a left press
 * when a drawing tool is active. Painting renders everything into one off-screen bitmap the size
 * of the whole scrollable content, then copies it at the scroll offset.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using WelreNor.DataType.VG;
using System.Drawing.Drawing2D;
using System.Timers;

namespace WelreNor.UI
{
    public class VGPaintPanel : ScrollableControl
    {
        #region Fields
        /// <summary>
        /// Fixed corner of the rubber band, in content coordinates; set on a left press while the
        /// Select tool is active.
        /// </summary>
        private Point SelectedAreaStartPoint;
        /// <summary>
        /// Rubber-band rectangle painted by OnPaint; its size returns to zero on mouse up after the
        /// hit test.
        /// </summary>
        private Rectangle SelectedArea;

        /// <summary>
        /// Distance added to the scroll position on each DoScroll call; while it is empty, DoScroll
        /// does nothing.
        /// </summary>
        private Point _autoScrollOffset;
        private int _gridWidth = 50;
        private bool _drawGrid;
        private Pen _gridLinePen = new Pen(Color.FromArgb(100, 100, 100, 100));
        private Font _gridLineFont = new Font(SystemFonts.SmallCaptionFont.FontFamily, 8, FontStyle.Regular);
        /// <summary>
        /// Off-screen buffer covering the whole scrollable content; BitmapGraphicsForOnPaint
        /// creates and resizes it on demand, and OnHandleDestroyed releases it.
        /// </summary>
        private Bitmap _bitmapForOnPaint;
        private Graphics _bitmapGraphicsForOnPaint;
        #endregion

        #region Public Properties
        /// <summary>
        /// Rebuilds the bitmap when it is missing or its size no longer matches, and disposes the
        /// old Graphics on a resize, so callers must re-read this property instead of keeping the
        /// returned object.
        /// </summary>
        public Graphics BitmapGraphicsForOnPaint
        {
            get
            {
                bool recreateBitmap = false;
                // The buffer is at least the client size and grows to the scroll extent: with
                // AutoScrollMinSize 800x300 and a 500x400 client, it becomes 800x400.
                int width = Math.Max(AutoScrollMinSize.Width, ClientRectangle.Width);
                int height = Math.Max(AutoScrollMinSize.Height, ClientRectangle.Height);
                if (_bitmapForOnPaint == null)
                {
                    recreateBitmap = true;
                }
                else if ((_bitmapForOnPaint.Width != width) || (_bitmapForOnPaint.Height != height))
                {
                    _bitmapGraphicsForOnPaint.Dispose();
                    _bitmapForOnPaint.Dispose();
                    recreateBitmap = true;
                }
                if (recreateBitmap)
                {
                    _bitmapForOnPaint = new Bitmap(width, height);
                    _bitmapGraphicsForOnPaint = Graphics.FromImage(_bitmapForOnPaint);
                }
                return _bitmapGraphicsForOnPaint;
            }
        }

        public bool DrawGrid
        {
            get { return _drawGrid; }
            set
            {
                if (_drawGrid != value)
                {
                    _drawGrid = value;
                    Invalidate(ClientRectangle, false);
                }
            }
        }

        public int GridWidth
        {
            get { return _gridWidth; }
            set
            {
                // Repaints even when the value is unchanged; the value is the spacing in pixels
                // between the lines PaintGrid draws.
                _gridWidth = value;
                Invalidate(false);
            }
        }

        /// <summary>
        /// Null when the parent is not an IVGEditor; AllowUserControl is then false, so the mouse
        /// and key handlers return before they reach this.
        /// </summary>
        private VGDataSet VGDataSet
        {
            get
            {
                IVGEditor editor = Parent as IVGEditor;
                if (editor != null)
                    return editor.VGDataSet;
                else
                    return null;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Takes the first item in list order that is being edited (I-beam for text, cross
        /// otherwise) or is selected while the selection is non-empty (move cursor). If no item
        /// matches, the current VGFactory tool decides: No for Delete, I-beam for Text, arrow
        /// otherwise.
        /// </summary>
        public void RefreshCursor()
        {
            List<VGIBase> changed;
            // Copies the list while holding a lock on it, so the loop below runs without the lock.
            lock (VGDataSet.Items)
            {
                changed = new List<VGIBase>(VGDataSet.Items);
            }

            foreach (var item in changed)
            {
                if (item.Editing)
                {
                    if (item is VGIText)
                    {
                        Cursor = Cursors.IBeam;
                        return;
                    }
                    else
                    {
                        Cursor = Cursors.Cross;
                        return;
                    }

                }
                else if (item.Selected && VGDataSet.SelectedItems.Count > 0)
                {
                    Cursor = Cursors.SizeAll;
                    return;
                }
            }

            if (VGFactory.CurrentType == VGIType.Delete)
            {
                Cursor = Cursors.No;
            }
            else
            {
                if (VGFactory.CurrentType == VGIType.Text)
                {
                    Cursor = Cursors.IBeam;
                }
                else
                {
                    Cursor = Cursors.Arrow;
                }
            }
        }

        public bool AllowUserControl
        {
            get
            {
                IVGEditor editor = Parent as IVGEditor;
                return editor != null && editor.AllowUserControl;
            }
        }
        #endregion

        #region Constructors
        public VGPaintPanel()
        {
            InitializeComponent();
            // These styles are added to those set in InitializeComponent, which include Opaque, so
            // OnPaint draws every pixel and the whole control repaints on resize.
            SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.Selectable
                | ControlStyles.AllPaintingInWmPaint,
                true);
        }

        public VGPaintPanel(IContainer container)
            : this()
        {
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region Overrided Methods
        /// <summary>
        /// Releases the buffer together with the handle. A handle recreated later on this
        /// instance builds a new buffer on the next paint.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_bitmapGraphicsForOnPaint != null)
            {
                _bitmapGraphicsForOnPaint.Dispose();
                _bitmapGraphicsForOnPaint = null;
            }
            if (_bitmapForOnPaint != null)
            {
                _bitmapForOnPaint.Dispose();
                _bitmapForOnPaint = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Left, Up, Right and Down are consecutive Keys values, so this range covers the four
            // arrow keys; claiming them as input keys stops them from moving focus to another
            // control.
            if (keyData >= Keys.Left && keyData <= Keys.Down)
            {
                return true;
            }
            else
            {
                return base.IsInputKey(keyData);
            }
        }

        /// <summary>
        /// Goes through the same path as a real click, including coordinate conversion, so callers
        /// pass client coordinates.
        /// </summary>
        public void SimulateMouseClick(MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        public void SimulateMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);  
            if (!AllowUserControl)
                return;

            ScrollMouseLocation(ref e);
            VGDataSet.VG_OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!AllowUserControl)
                return;

            ScrollMouseLocation(ref e);
            // The band follows the cursor only while dragging with the Select tool and nothing is
            // selected, so dragging an existing selection draws no band.
            if (e.Button == MouseButtons.Left && VGFactory.CurrentType == VGIType.Select && VGDataSet.SelectedItems.Count == 0)
            {
                // Normalizes the band to a top-left corner and a positive size: start (100, 80)
                // with the cursor at (40, 120) gives location (40, 80) and size 60x40.
                SelectedArea.Location = new Point(SelectedAreaStartPoint.X < e.X ? SelectedAreaStartPoint.X : e.X,
                    SelectedAreaStartPoint.Y < e.Y ? SelectedAreaStartPoint.Y : e.Y);
                SelectedArea.Width = Math.Abs(SelectedAreaStartPoint.X - e.X);
                SelectedArea.Height = Math.Abs(SelectedAreaStartPoint.Y - e.Y);
                Invalidate(false);
            }
                        
            VGDataSet.VG_OnMouseMove(e);
            RefreshCursor();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Takes focus before the permission check, so the panel gets keyboard focus even when
            // user control is off.
            Focus();
            if (!AllowUserControl)
                return;

            ScrollMouseLocation(ref e);
            
            if (e.Button == MouseButtons.Left && VGFactory.CurrentType == VGIType.Select)
            {
                SelectedAreaStartPoint = e.Location;
                Invalidate(false);
            }
            else if (e.Button == MouseButtons.Right && VGFactory.CurrentType == VGIType.Select)
            {
                VGDataSet.SelectNone();
                Invalidate(false);
            }

            // With a drawing tool and no item in editing, a left press creates an item, adds it,
            // and reports it to the editor as a VGAAddVGItem action. The press is forwarded
            // afterwards, so the data set sees it with the new item already present.
            if (e.Button == MouseButtons.Left && 
                VGFactory.CurrentType != VGIType.Select && 
                VGFactory.CurrentType != VGIType.Delete && 
                VGDataSet.EditingItem == null)
            {
                VGIBase item = VGFactory.CreateVGItem();
                VGDataSet.Add(item);
                VGAAddVGItem action = new VGAAddVGItem();
                action.Items.Add(item);
                (Parent as IVGEditor).RaiseVGAction(action);
            }
            
            VGDataSet.VG_OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!AllowUserControl)
                return;

            ScrollMouseLocation(ref e);
            VGDataSet.VG_OnMouseDoubleClick(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!AllowUserControl)
                return;

            ScrollMouseLocation(ref e);
            // The band is hit-tested only under the same conditions that allowed it to be drawn;
            // its size is then reset, so the band vanishes on the next repaint.
            if (e.Button == MouseButtons.Left && VGFactory.CurrentType == VGIType.Select && VGDataSet.SelectedItems.Count == 0)
            {
                VGDataSet.SelectTest(SelectedArea);
                SelectedArea.Size = new Size(0, 0);
                Invalidate(false);
            }

            VGDataSet.VG_OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!AllowUserControl)
                return;

            ScrollMouseLocation(ref e);
            VGDataSet.VG_OnMouseWheel(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The base result is returned unchanged, so the data set's handling never affects
            // whether the key counts as processed.
            bool isSpecialKey = base.ProcessCmdKey(ref msg, keyData);
            if (!AllowUserControl)
                return isSpecialKey;

            VGDataSet.VG_ProcessCmdKey(ref msg, keyData);
            return isSpecialKey;
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            if (VGDataSet != null)
                VGDataSet.VG_OnPaintPanelScroll(se);
        }

        private void ScrollMouseLocation(ref MouseEventArgs e)
        {
            // AutoScrollPosition is zero or negative when scrolled, so subtracting it adds the
            // scroll offset: a click at y 20 with the view scrolled down 100 (position -100)
            // becomes y 120.
            MouseEventArgs ne = new MouseEventArgs(e.Button, e.Clicks, e.X - AutoScrollPosition.X,
                e.Y - AutoScrollPosition.Y, e.Delta);
            e = ne;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (e.ClipRectangle.Width == 0 || e.ClipRectangle.Height == 0)
                return;

            BitmapGraphicsForOnPaint.Clear(Color.White);
            if (this.BackgroundImage != null)
            {
                BitmapGraphicsForOnPaint.DrawImage(this.BackgroundImage, this.Bounds);
            }

            if (VGDataSet != null)
                VGDataSet.OnPaint(BitmapGraphicsForOnPaint);

            // Layer order is items, then the translucent band fill and black outline, then the
            // grid on top.
            using (Brush brush = new SolidBrush(Color.FromArgb(50, 245, 209, 113)))
            {
                BitmapGraphicsForOnPaint.FillRectangle(brush, SelectedArea);
            }
            BitmapGraphicsForOnPaint.DrawRectangle(Pens.Black, SelectedArea);
            
            if (DrawGrid)
                PaintGrid(BitmapGraphicsForOnPaint, _bitmapForOnPaint.Width, _bitmapForOnPaint.Height);

            // The buffer holds content coordinates; drawing it at the negative scroll position
            // shows the visible part, which matches the shift applied to mouse input.
            e.Graphics.DrawImage(_bitmapForOnPaint, AutoScrollPosition);
        }

        /// <summary>
        /// Draws a line every GridWidth pixels from 0 through the buffer edge, and labels only the
        /// inner lines: x labels are centred at top and bottom, y labels sit at the left and right
        /// edges. With width 120 and GridWidth 50, lines fall at 0, 50 and 100, and only 50 and 100
        /// get labels.
        /// </summary>
        private void PaintGrid(Graphics g, int width, int height)
        {
            Brush lineTextForground = SystemBrushes.ControlDark;
            float lineTextHeight = g.MeasureString("1", _gridLineFont).Height;
            for (int x = 0; x <= width; x += GridWidth)
            {
                g.DrawLine(_gridLinePen, x, 0, x, height);
                string label = x.ToString();
                float xOffset = g.MeasureString(label, _gridLineFont).Width;
                if (x > 0 && x < width)
                {
                    g.DrawString(label, _gridLineFont, lineTextForground, x - xOffset / 2, 0);
                    g.DrawString(label, _gridLineFont, lineTextForground, x - xOffset / 2, height - lineTextHeight);
                }
            }
            for (int y = 0; y <= height; y += GridWidth)
            {
                g.DrawLine(_gridLinePen, 0, y, width, y);
                string label = y.ToString();
                float xOffset = g.MeasureString(label, _gridLineFont).Width;
                if (y > 0 && y < height)
                {
                    g.DrawString(label, _gridLineFont, lineTextForground, 0, y - lineTextHeight / 2);
                    g.DrawString(label, _gridLineFont, lineTextForground, width - xOffset, y - lineTextHeight / 2);
                }
            }
        }

        private void PaintCursorLocation(Graphics g)
        {
            Point cursorLocation = PointToClient(Cursor.Position);
            Point textLocation = cursorLocation;
            textLocation.Offset(8, 3);
            g.DrawString(cursorLocation.ToString(), SystemFonts.DefaultFont, SystemBrushes.ControlText, textLocation);
        }

        private void _autoScrollTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers events run off the UI thread, so the scroll is posted to the control's
            // thread with BeginInvoke.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(DoScroll));
                return;
            }
            DoScroll();
        }

        private void DoScroll()
        {
            // The getter reports negative values while the setter takes positive ones, so the
            // current position is negated before the offset is added: position (-30, -40) with
            // offset (0, 10) sets (30, 50).
            if (!_autoScrollOffset.IsEmpty)
                AutoScrollPosition = new Point(-AutoScrollPosition.X + _autoScrollOffset.X,
                    -AutoScrollPosition.Y + _autoScrollOffset.Y);
        }
        #endregion

        #region Designer Part
        //Required by designer
        private IContainer components;

        //NOTE: Requried by designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // After the base dispose, also releases the pen and font this control created; the
            // buffer is released in OnHandleDestroyed.
            if (disposing)
            {
                if (_gridLinePen != null)
                {
                    _gridLinePen.Dispose();
                }
                if (_gridLineFont != null)
                {
                    _gridLineFont.Dispose();
                }
            }
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque 
                | ControlStyles.Selectable 
                | ControlStyles.AllPaintingInWmPaint, true);
        }
        #endregion


    }
}
