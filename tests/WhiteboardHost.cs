using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WelreNor.DataType.VG;
using WelreNor.UI;

namespace Tests
{
    /// <summary>
    /// The whiteboard's host window, as the library's caller writes it: it holds the paint panel and
    /// the data set, keeps the undo/redo pairs and the movie, and keeps what it would send to the
    /// other side. The mouse helpers raise what WinForms raises for a real mouse on the panel.
    /// </summary>
    public class WhiteboardHost : Form, IVGEditor
    {
        public readonly VGPaintPanel Panel = new VGPaintPanel();
        public readonly VGActions Actions;
        public readonly VGMovie Movie;
        public readonly List<VGActionBase> Sent = new List<VGActionBase>();
        public bool UndoEnabled, RedoEnabled;
        readonly VGDataSet _dataSet;

        public WhiteboardHost()
        {
            ClientSize = new Size(640, 480);
            Panel.Dock = DockStyle.Fill;
            Controls.Add(Panel);
            _dataSet = new VGDataSet(this);
            Actions = new VGActions(this);
            Movie = new VGMovie(this);
            VGFactory.VGEditor = this;
        }

        public void RaiseVGAction(VGActionBase vgaDo)
        {
            lock (Sent) Sent.Add(vgaDo);
        }

        public void RaiseVGAction(VGActionBase vgaDo, VGActionBase vgaUndo)
        {
            var pair = new VGActionPair { Redo = vgaDo, Undo = vgaUndo };
            Actions.OnNewActionPairOccured(pair);
            Movie.RecordFrame(pair);
            RaiseVGAction(vgaDo);
        }

        public VGDataSet VGDataSet { get { return _dataSet; } }
        public bool RedoButtonEnabled { set { RedoEnabled = value; } }
        public bool UndoButtonEnabled { set { UndoEnabled = value; } }
        public bool AllowUserControl { get { return true; } }
        public ScrollableControl VGPaintPanel { get { return Panel; } }

        public void VGPaintPanel_RefreshAutoScrollInfo()
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(VGPaintPanel_RefreshAutoScrollInfo)); return; }
            Rectangle all = Rectangle.Empty;
            lock (_dataSet.Items)
            {
                foreach (var item in _dataSet.Items)
                {
                    if (item != null) all = Rectangle.Union(all, item.Bounds);
                }
            }
            Panel.AutoScrollMinSize = new Size(Math.Max(all.Right, 0), Math.Max(all.Bottom, 0));
        }

        public void VGPaintPanel_SimulateMouseDown(MouseEventArgs e) { Panel.SimulateMouseDown(e); }
        public void VGPaintPanel_SimulateMouseClick(MouseEventArgs e) { Panel.SimulateMouseClick(e); }

        // ---- the mouse on the panel ----
        void Raise(string name, MouseButtons b, int x, int y)
        {
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(Panel, new object[] { new MouseEventArgs(b, 1, x, y, 0) });
        }
        public void Move(int x, int y, MouseButtons held = MouseButtons.None) { Raise("OnMouseMove", held, x, y); }
        public void Down(int x, int y, MouseButtons b = MouseButtons.Left) { Raise("OnMouseDown", b, x, y); }
        public void Up(int x, int y, MouseButtons b = MouseButtons.Left) { Raise("OnMouseUp", b, x, y); }
        /// <summary>Press, click and release at one place, in WinForms' order.</summary>
        public void Click(int x, int y, MouseButtons b = MouseButtons.Left)
        {
            Move(x, y);
            Down(x, y, b);
            Raise("OnMouseClick", b, x, y);
            Up(x, y, b);
        }
        /// <summary>Press at one place, drag with the left button and release at another.</summary>
        public void Drag(int x1, int y1, int x2, int y2)
        {
            Move(x1, y1);
            Down(x1, y1);
            Move((x1 + x2) / 2, (y1 + y2) / 2, MouseButtons.Left);
            Move(x2, y2, MouseButtons.Left);
            Raise("OnMouseClick", MouseButtons.Left, x2, y2);
            Up(x2, y2);
        }

        // ---- drawing as a user does, tool by tool ----
        public VGIBase Last { get { return _dataSet.Items[_dataSet.Items.Count - 1]; } }

        public VGIBase DrawLine(int x1, int y1, int x2, int y2)
        {
            VGFactory.CurrentType = VGIType.Lines;
            Click(x1, y1);
            Move(x2, y2);
            Click(x2, y2);
            Down(x2, y2, MouseButtons.Right);
            Up(x2, y2, MouseButtons.Right);
            return Last;
        }

        public VGIBase DrawShape(VGIType type, int x1, int y1, int x2, int y2)
        {
            VGFactory.CurrentType = type;
            Drag(x1, y1, x2, y2);
            return Last;
        }

        /// <summary>Clicks with the text tool, types into the box that shows, and ends with the right button.</summary>
        public VGIText DrawText(int x, int y, string text)
        {
            VGFactory.CurrentType = VGIType.Text;
            Move(x, y);
            Down(x, y);
            var item = (VGIText)Last;
            foreach (Control c in Panel.Controls)
            {
                if (c is TextBox && c.Visible) c.Text = text;
            }
            Up(x, y);
            Down(x, y, MouseButtons.Right);
            Up(x, y, MouseButtons.Right);
            return item;
        }

        /// <summary>
        /// The picture tool asks for the file in a dialog when the drag ends; the caller hands the image in
        /// the way that dialog does.
        /// </summary>
        public VGIPic DrawPicture(Rectangle bounds, Image image)
        {
            VGFactory.CurrentType = VGIType.Picture;
            var pic = (VGIPic)VGFactory.CreateVGItem();
            _dataSet.Add(pic);
            RaiseVGAction(new VGAAddVGItem { Items = { pic } });
            pic.Bounds = bounds;
            pic.Image = image;
            pic.Editing = false;
            return pic;
        }
    }
}
