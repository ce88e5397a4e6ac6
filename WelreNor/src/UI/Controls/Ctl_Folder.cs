/*
 * Draws a scrollable two-level list in which header rows ("fathers") expand or collapse to show
 * their child rows, all rows sharing one height. AddFatherList builds the items into _fatherList
 * and registers each with a MouseUIItemStateMgr, whose State values choose the image or fill used
 * at paint time. Each OnPaint first recomputes every row rectangle through SetBounds and the
 * position helpers, then resizes the scroll area. The mouse handlers hit-test against those stored
 * rectangles after removing the scroll offset. Clicking a header toggles it and raises
 * FatherClick; clicking a visible child records the selection and raises ChildClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelreNor;
using WelreNor.ResMgr;
namespace WelreNor.UI.Controls
{
    public class Ctl_Folder : ScrollableControl
    {
        /// <summary>
        /// Handlers receive the header name and its expanded state after the click has already
        /// toggled it.
        /// </summary>
        public delegate void FatherClickEventHandler(string father, bool isOutspread);
        /// <summary>
        /// Handlers receive the owning header's name and the clicked child's name; both are plain
        /// strings, not indexes.
        /// </summary>
        public delegate void ChildClickEventHandler(string father, string childName);
        public event FatherClickEventHandler FatherClick;
        public event ChildClickEventHandler ChildClick;
        #region 成员
        
		/// <summary>
		/// These six fields hold resource names passed to Res.GetImage, one per combination of
		/// mouse state and expanded flag. They start null and are only read in OnPaint.
		/// </summary>
		string _bnImgNormalCollapse;
		string _bnImgNormalExpand;
        string _bnImgHoverCollapse;
        string _bnImgHoverExpand;
        string _bnImgPushedCollapse;
        string _bnImgPushedExpand;
        /// <summary>
        /// Evaluated once per instance at construction; every header and child row uses this one
        /// height for layout, hit-testing and scroll size.
        /// </summary>
        private int _height = Res.GetImage("SideBarExtent1.bmp").Height;
        /// <summary>
        /// Updates the State of every item registered through AddItem; OnPaint reads that State to
        /// pick visuals.
        /// </summary>
        private MouseUIItemStateMgr _mouseUIItemStateMgr;
        public string BnImgNormalCollapse
        {
            get { return _bnImgNormalCollapse; }
            set { _bnImgNormalCollapse = value; }
        }
        public string BnImgNormalExpand
        {
            get { return _bnImgNormalExpand; }
            set { _bnImgNormalExpand = value; }
        }
        public string BnImgHoverCollapse
        {
            get { return _bnImgHoverCollapse; }
            set { _bnImgHoverCollapse = value; }
        }
        public string BnImgHoverExpand
        {
            get { return _bnImgHoverExpand; }
            set { _bnImgHoverExpand = value; }
        }
        public string BnImgPushedCollapse
        {
            get { return _bnImgPushedCollapse; }
            set { _bnImgPushedCollapse = value; }
        }
        public string BnImgPushedExpand
        {
            get { return _bnImgPushedExpand; }
            set { _bnImgPushedExpand = value; }
        }

        #endregion
        /// <summary>
        /// A header row. Its Bounds are in unscrolled content coordinates and are rewritten by
        /// SetBounds on every paint.
        /// </summary>
        private class FatherItem : WelreNor.UI.IMouseUIItem
        {
            public string name;
            private Rectangle _bounds = Rectangle.Empty;
            private MouseUIItemState _state;
            public bool isOutspread;
            /// <summary>
            /// AddFatherList replaces this initial empty list with the list it builds.
            /// </summary>
            public List<ChildItem> _childrenList = new List<ChildItem>();
            public Rectangle Bounds
            {
                get { return _bounds; }
                set { _bounds = value; }
            }
            public MouseUIItemState State
            {
                get { return _state; }
                set { _state = value; }
            }
        }
        /// <summary>
        /// A child row. Its Name is the lookup key for layout and selection, so two children with
        /// the same name under one header get the same rectangle.
        /// </summary>
        private class ChildItem : WelreNor.UI.IMouseUIItem
        {
            public string Name;
            private Rectangle _bounds = Rectangle.Empty;
            private MouseUIItemState _state;
            public ChildItem(string name)
            {
                Name = name;
            }
            public Rectangle Bounds
            {
                get { return _bounds; }
                set { _bounds = value; }
            }
            public MouseUIItemState State
            {
                get { return _state; }
                set { _state = value; }
            }
        }
        public Ctl_Folder()
        {
            _mouseUIItemStateMgr = new MouseUIItemStateMgr(this);
            BackColor = Color.Thistle;
            InitializeComponent();
            // Selectable lets the Focus call in OnMouseClick take effect; the other two flags
            // double-buffer painting to avoid flicker.
            SetStyle(ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            AutoScroll = true;
        }
        /// <summary>
        /// Header order here is display order, top to bottom.
        /// </summary>
        List<FatherItem> _fatherList = new List<FatherItem>();
        /// <summary>
        /// The selection is held by name rather than by reference, so it survives later additions
        /// and is highlighted only where both names match a header and one of its children.
        /// </summary>
        string _selectFather = "";
        string _selectChild = "";
        /// <summary>
        /// The first element of list becomes the header name and each following element becomes a
        /// child, all converted with ToString. With a single element the header has no children;
        /// with zero elements its name stays null.
        /// </summary>
        public void AddFatherList(bool isOutspread, params object[] list)
        {
            FatherItem f = new FatherItem();
            List<ChildItem> childrenList = new List<ChildItem>();
            for (int i = 0; i < list.Length; i++)
            {
                if (i == 0)
                {
                    f.name = list[i].ToString();
                }
                else
                {
                    ChildItem child = new ChildItem(list[i].ToString());
                    childrenList.Add(child);
                    // Registering each child and the header with the state manager is what lets
                    // hover and pushed states reach OnPaint.
                    _mouseUIItemStateMgr.AddItem(child);
                }
            }
            f.isOutspread = isOutspread;
            // Replaces the empty list created by FatherItem's field initializer.
            f._childrenList = childrenList;
            _fatherList.Add(f);
            _mouseUIItemStateMgr.AddItem(f);
            
            Invalidate();
        }
        /// <summary>
        /// Expands only the first header whose name matches. The selection names are stored even if
        /// nothing matches, in which case no row is highlighted.
        /// </summary>
        public void SelectChild(string fatherName, string childName)
        {
            for (int i = 0; i < _fatherList.Count; i++)
            {
                if (_fatherList[i].name == fatherName)
                {
                    _fatherList[i].isOutspread = true;
                    break;
                }
            }
            _selectFather = fatherName;
            _selectChild = childName;
            Invalidate();
        }
        /// <summary>
        /// Layout is recomputed on every paint rather than on each change, so expand and collapse
        /// changes and added items take effect on the next repaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SetBounds();
            // Width 1 keeps horizontal scrolling out of play; the height is the total height of
            // all visible rows.
            AutoScrollMinSize = CalcScrollInfo();
            
            for (int i = 0; i < _fatherList.Count; i++)
            {
                Rectangle rc1 = _fatherList[i].Bounds;
                bool isOut = false;
                // AutoScrollPosition is zero or negative once scrolled, so adding it maps content
                // coordinates to client coordinates.
                rc1.Offset(AutoScrollPosition.X, AutoScrollPosition.Y);
                
                if(_fatherList[i].State==MouseUIItemState.Normal)
                {
                    if (_fatherList[i].isOutspread)
                    {
                        isOut = true;
                    }
                    // An expanded header draws the *Collapse image and a collapsed one draws the
                    // *Expand image. The same choice is repeated for the hover and pushed branches
                    // below.
                    var img = isOut ? Res.GetImage(BnImgNormalCollapse) : Res.GetImage(BnImgNormalExpand);
                    PaintEx.DrawImage9Grid(e.Graphics, rc1, img, 25, 0, 0, 0);
                }
                else if(_fatherList[i].State==MouseUIItemState.Hover)
                {
                    if (_fatherList[i].isOutspread)
                    {
                        isOut = true;
                    }
                    var img = isOut ? Res.GetImage(BnImgHoverCollapse) : Res.GetImage(BnImgHoverExpand);
                    PaintEx.DrawImage9Grid(e.Graphics, rc1, img, 25, 0, 0, 0);
                }
                else
                {
                    if (_fatherList[i].isOutspread)
                    {
                        isOut = true;
                    }
                    var img = isOut ? Res.GetImage(BnImgPushedCollapse) : Res.GetImage(BnImgPushedExpand);
                    PaintEx.DrawImage9Grid(e.Graphics, rc1, img, 25, 0, 0, 0);
                }
                // Shifts only the text rectangle, so the caption sits inset inside the header
                // image.
                rc1.Offset(20, 5);
                e.Graphics.DrawString(_fatherList[i].name, SystemFonts.DefaultFont, Brushes.White, rc1);
                // Children are painted only under expanded headers; collapsed ones keep their last
                // computed bounds, which the mouse handlers skip.
                if (_fatherList[i].isOutspread)
                {
                    for (int j = 0; j < _fatherList[i]._childrenList.Count; j++)
                    {
                        Rectangle rc2 = _fatherList[i]._childrenList[j].Bounds;
                        rc2.Offset(AutoScrollPosition.X, AutoScrollPosition.Y);
                        if (_fatherList[i]._childrenList[j].State == MouseUIItemState.Normal)
                        {
                            e.Graphics.FillRectangle(Brushes.WhiteSmoke, rc2);
                        }
                        else if (_fatherList[i]._childrenList[j].State == MouseUIItemState.Hover)
                        {
                            e.Graphics.FillRectangle(Brushes.Yellow, rc2);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(Brushes.Bisque, rc2);
                        }
                        // Painted after the state fill, so the selection colour covers hover and
                        // pushed colours.
                        if (_selectFather == _fatherList[i].name && _selectChild == _fatherList[i]._childrenList[j].Name)
                        {
                            e.Graphics.FillRectangle(Brushes.Orange, rc2);
                        }
                        rc2.Offset(15, 5);
                        e.Graphics.DrawString(_fatherList[i]._childrenList[j].Name, SystemFonts.DefaultFont, Brushes.Black, rc2);                  
                    }
                }
            }
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Takes keyboard focus on any click, which works because the constructor sets
            // ControlStyles.Selectable.
            Focus();
            Point location = e.Location;
            // The reverse of the paint offset: subtracting the scroll position turns the client
            // point into content coordinates, the same space the stored Bounds use.
            location.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            if(e.Button==MouseButtons.Left)
            {
                for (int i = 0; i < _fatherList.Count; i++)
                {
                    if (_fatherList[i].Bounds.Contains(location))
                    {
                        // The toggle happens before the event fires, so handlers see the new
                        // state.
                        _fatherList[i].isOutspread = !_fatherList[i].isOutspread;
                        if (FatherClick != null)
                        {
                            FatherClick(_fatherList[i].name, _fatherList[i].isOutspread);
                            break;
                        }
                    }
                    else if (_fatherList[i].isOutspread)
                    {
                        for (int j = 0; j < _fatherList[i]._childrenList.Count; j++)
                        {
                            if (_fatherList[i]._childrenList[j].Bounds.Contains(location))
                            {
                                // The selection is recorded whether or not a ChildClick handler is
                                // attached.
                                _selectFather = _fatherList[i].name;
                                _selectChild = _fatherList[i]._childrenList[j].Name;
                                if (ChildClick != null)
                                {
                                    ChildClick(_fatherList[i].name, _fatherList[i]._childrenList[j].Name);
                                    break;
                                }
                            }
                        }

                    }
                }
            }
            
        }
        /// <summary>
        /// Shows the hand cursor over any header or over a child of an expanded header, and the
        /// arrow cursor elsewhere.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point location = e.Location;
            location.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            bool isOverItem = false;
            for (int i = 0; i < _fatherList.Count; i++)
            {
                if (_fatherList[i].Bounds.Contains(location))
                {
                    isOverItem = true;
                    break;
                }
                if(_fatherList[i].isOutspread)
                {
                    for (int j = 0; j < _fatherList[i]._childrenList.Count; j++)
                    {
                        if(_fatherList[i]._childrenList[j].Bounds.Contains(location))
                        {
                            isOverItem = true;
                            break;
                        }
                    }
                }
            }
            Cursor = isOverItem ? Cursors.Hand : Cursors.Arrow;
        }
        /// <summary>
        /// Returns the row for the first header with this name, or Rectangle.Empty when none
        /// matches. For any header after the first, the top comes from IncreaseHeight, which also
        /// counts children shown above it.
        /// </summary>
        Rectangle CalcFatherBounds(string fatherName)
        {
            int y = 0;
            for (int i = 0; i < _fatherList.Count; i++)
            {
                if(_fatherList[i].name==fatherName)
                {
                    if(i>0)
                    {
                        
                        // Example with _height 30, where header 0 is expanded with 3 children:
                        // header 1 gets y = 30 * (3 + 1) = 120.
                        y = IncreaseHeight(fatherName);                    
                    }
                    return new Rectangle(0, y, Width, _height);
                }
                y += _height;
            }
            return Rectangle.Empty;
        }
        /// <summary>
        /// Returns the row for a child, or Rectangle.Empty when the header or child name is not
        /// found. count sums the children of expanded headers above header i.
        /// </summary>
        Rectangle CalcChildrenBounds(string fatherName, string childrenName)
        {
            int y= 0;
            int count= 0;
            for (int i = 0; i < _fatherList.Count; i++)
            {
                if (i > 0)
                {
                    if (_fatherList[i-1].isOutspread)
                    {
                        count += _fatherList[i-1]._childrenList.Count;
                    }
                }
                if (_fatherList[i].name == fatherName)
                {
                    for (int j = 0; j < _fatherList[i]._childrenList.Count; j++)
                    {
                        if(_fatherList[i]._childrenList[j].Name==childrenName)
                        {
                            // Each header above, each sibling above and each earlier visible child
                            // takes one row. With _height 30 and header 0 expanded with 3
                            // children, child 0 of header 1 gets (1 + 1 + 0 + 3) * 30 = 150.
                            y = (i + 1) * _height + j * _height + count * _height;
                            return new Rectangle(0, y, Width, _height);
                        }
                    }
                    
                }
            }
            return Rectangle.Empty;
            
        }
        /// <summary>
        /// Gives a header's top edge as _height times (headers above + visible children above); it
        /// returns 0 when the name is not found.
        /// </summary>
        int IncreaseHeight(string fatherName)
        {
            int inc = 0;
            int count = 0;
            
            for (int i = 0; i < _fatherList.Count; i++)
            {
                if (i > 0)
                {
                    if(_fatherList[i-1].isOutspread)
                    {
                        count += _fatherList[i-1]._childrenList.Count;
                    }
                }
                if (_fatherList[i].name == fatherName)
                {
                    inc = _height * (count+i);
                    return inc;
                }
            }
            return inc;
        }
        /// <summary>
        /// Refreshes every header rectangle but only the child rectangles of expanded headers,
        /// matching what OnPaint draws.
        /// </summary>
        void SetBounds()
        {
            for (int i = 0; i < _fatherList.Count; i++)
            {
                _fatherList[i].Bounds = CalcFatherBounds(_fatherList[i].name);              
                if(_fatherList[i].isOutspread)
                {
                    for (int j = 0; j < _fatherList[i]._childrenList.Count; j++)
                    {
                        _fatherList[i]._childrenList[j].Bounds = CalcChildrenBounds
                            (_fatherList[i].name, _fatherList[i]._childrenList[j].Name);
                    }
                }
            }
        }
        /// <summary>
        /// Counts one row per header plus one per child of each expanded header. For example, 2
        /// headers with 3 children shown at height 30 gives 150.
        /// </summary>
        Size CalcScrollInfo()
        {
            int height = _fatherList.Count * _height;
            for (int i = 0; i < _fatherList.Count; i++)
            {
                if(_fatherList[i].isOutspread)
                {
                    height += _fatherList[i]._childrenList.Count * _height;
                }
            }
            return new Size(1, height);
        }
        /// <summary>
        /// An empty SuspendLayout/ResumeLayout pair that performs no layout work.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
        }
    }
}
