/*
 * Draws a polyline built from points added by clicks or the Return key while the item is in edit
 * mode. While editing, OnMouseMove keeps overwriting the last point so it follows the mouse, and
 * AddPoint doubles the first point so that trailing endpoint exists from the start. Leaving edit
 * mode drops that trailing point and removes the item from the data set if every remaining point
 * is the same. Bounds, painting, hit testing, moving, copying and network serialization all work
 * from the one point list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelreNor.Misc;

namespace WelreNor.DataType.VG
{
    //直线
    public class VGILines : VGIBase
    {
        /// <summary>
        /// This list is the only geometry the item holds. While editing, its last entry is the live
        /// endpoint that follows the mouse.
        /// </summary>
        public List<Point> _points = new List<Point>();    //连续的点集

        public VGILines(VG.IVGEditor paintPanel, short id, Color color, float lineWidth)
            : base(paintPanel, id, color, lineWidth)
        {
        }

        public VGILines(VG.IVGEditor paintPanel, short id, Color color, Color fillColor, float lineWidth)
            : base(paintPanel, id, color, fillColor, lineWidth)
        {
        }

        public override bool Editing
        {
            // The tail is dropped before the same-point check. For example, [A, A, M] becomes [A,
            // A], every point equals A, and the item is removed. A single point left after the
            // drop skips the check, and the item stays.
            set
            {
                //退出编辑状态时，清除最后一个点
                //(虽然每次在鼠标点击生成一个图形对象时会生成2个点，但是并不是每次绘图都会点击鼠标，这样仍会存在1个点)
                if (!value && _points.Count >= 1)
                {
                    // Leaving edit mode drops the trailing point that follows the mouse.
                    _points.RemoveAt(_points.Count - 1);
                }

                //所有点的坐标都相同，则将该绘画对象删除
                if (!value && _points.Count >= 2)
                {
                    bool isSamePoint = true;
                    foreach (Point point in _points)
                    {
                        if (!point.Equals(_points[0]))
                        {
                            isSamePoint = false;
                            break;
                        }
                    }
                    
                   if (isSamePoint == true)
                            VGEditor.VGDataSet.Remove(this);
                }

                // The base setter runs after the cleanup, even when the item has just been removed
                // from the data set.
                base.Editing = value;
            }
        }

        #region 抽象和虚函数

        //类型
        public override VGIType VGItemType
        {
            get { return VGIType.Lines; }
        }

        //选择范围
        public override Rectangle Bounds
        {
            // Each read recomputes the rectangle from _points and stores it in the base. A value
            // given to the setter therefore lasts only until the next read.
            get
            {
                //点集发生变更时计算范围
                base.Bounds = CalcBounds();
                return base.Bounds;
            }

            set
            {
                base.Bounds = value;
            }
        }

        //计算范围
        private Rectangle CalcBounds()
        {
            // Example: points (5,5), (2,8), (7,1). The rectangle starts at (5,5,0,0). At (2,8) it
            // becomes X 2, Width 3, Height 3. At (7,1) it becomes Width 5, Y 1, Height 7, which
            // gives (2,1,5,7).
            if (_points.Count > 0)
            {
                // The rectangle starts with zero size at the first point and grows as the points
                // are visited. With no points it is empty at the origin.
                Rectangle rect = new Rectangle(_points[0], new Size(0, 0));

                foreach (Point point in _points)
                {
                    if (point.X < rect.Left)
                    {
                        rect.Width = rect.Right - point.X;
                        rect.X = point.X;
                    }
                    else if (point.X > rect.Right)
                        rect.Width = point.X - rect.Left;

                    if (point.Y < rect.Top)
                    {
                        rect.Height = rect.Bottom - point.Y;
                        rect.Y = point.Y;
                    }
                    else if (point.Y > rect.Bottom)
                        rect.Height = point.Y - rect.Top;
                }
                return rect;
            }
            else
            {
                return new Rectangle(0, 0, 0, 0);
            }
        }

        //绘制自身
        public override void OnPaint(Graphics g)
        {
            base.OnPaint(g);

            // With fewer than two points there is no segment, so nothing is drawn.
            if(_points.Count < 2)
                return;

            using (Pen pen = new Pen(Color, LineWidth))
            {
                //绘制填充色
                if (FillColor.A > 0)
                {
                    using (Brush b = new SolidBrush(FillColor))
                    {
                        using (GraphicsPath gp = new GraphicsPath())
                        {
                            // The path holds an open figure. FillPath fills it as if it were
                            // closed from the last point back to the first.
                            gp.AddLines(_points.ToArray());

                            g.FillPath(b, gp);
                        }
                    }
                }

                g.DrawLines(pen, _points.ToArray());
            }

            //绘制选中标记（小方块）
            if (Selected == true)
                DrawFocusLines(g, _points);
        }

        //选择判断（鼠标矩形范围内）
        public override bool HitTest(Rectangle selectedArea)
        {
            // A line that is not editable never hits. Otherwise it hits by its rectangle test or
            // by a point near the lines within SafeGap.
            return Editable && (base.HitTest(selectedArea) || Geometry.IsPointOnLines(_points, selectedArea.Location, Geometry.SafeGap));
        }

        //选择箭头位置（四边形左上角的点）
        public override Rectangle CalcSelectHandleBounds()
        {
            // The handle is a zero-size rectangle at the first point, or at the origin when there
            // are no points.
            return _points.Count > 0 ? new Rectangle(_points[0], new Size(0, 0)) : new Rectangle(0, 0, 0, 0);
        }
        #endregion

        //复制粘贴
        public override VGIBase CopyPaste()
        {
            // The copy takes this item's Color, LineWidth and a separate copy of the point list.
            VGILines vItem = (VGILines)VGFactory.CreateVGItem(VGIType.Lines);

            vItem.Color = this.Color;
            vItem.LineWidth = this.LineWidth;
            vItem._points.AddRange(this._points.ToArray());

            //添加到数据集
            VGEditor.VGDataSet.Add(vItem);
            //移动并刷新
            vItem.MoveAndRedraw(new Point(5, 5));
            //设置非编辑、非选择
            if (vItem._points.Count > 0)
                vItem._points.Add(vItem._points[vItem._points.Count - 1]);
            // The duplicate added just above is what this setter's tail removal drops, so the copy
            // keeps every point of the source.
            vItem.Editing = false;
            vItem.Selected = false;

            return vItem;
        }

        //移动并绘制
        public override void MoveAndRedraw(Point vector)
        {
            // Point is a struct, so each element is copied, offset and put back at the same index.
            for (int i = 0; i < _points.Count; i++)
            {
                Point point = _points[i];
                point.Offset(vector);
                _points.RemoveAt(i);
                _points.Insert(i, point);
            }

            // The whole panel is invalidated, so both the old and the new positions are repainted.
            VGEditor.VGPaintPanel.Invalidate();
        }

        //左键单击
        public override void OnLButtonClick(MouseEventArgs e)
        {
            base.OnLButtonClick(e);

            if (Editing == true)
            {
                AddPoint(e.Location);
            }
            // 多于40个绘画点时自动结束当前折线并开始新的折线
            // 因为为了能够支持模拟键盘操作包含曲线的MWS实验，要减小点的间隔密度
            // 但是间隔又不能太小，因为太小的话会导致矩阵单格白色垂直线上面详细扫描过程动画卡顿。
            if (_points.Count > 40)
            {
                // The check runs after the click has added its point, so the click that brings the
                // count to 41 triggers it. A right press comes first and then a left press, both
                // at the click position.
                VGEditor.VGPaintPanel_SimulateMouseDown(new MouseEventArgs(
                        MouseButtons.Right, 1, e.X, e.Y, 0));
                VGEditor.VGPaintPanel_SimulateMouseDown(new MouseEventArgs(
                    MouseButtons.Left, 1, e.X, e.Y, 0));
            }
        }

        //鼠标移动，用于即时绘制编辑中图形
        public override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Fewer than two points means there is no separate endpoint to move yet.
            if (Editing == true && _points.Count >= 2)
            {
                // While editing, the last point tracks the mouse as the moving endpoint.
                _points[_points.Count - 1] = e.Location;
                VGEditor.VGPaintPanel.Invalidate();
            }
        }

        //指示其是否想要处理键盘消息，
        //必须重载以使访问模式和域树模式下都能处理Keydown，如果访问模式下进入编辑态后，则整个绘制面板都失去键盘事件
        public override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 绘制模式模板（鼠标左键按下后，光标lock在当前位置，这时候模拟key就能移动）
            if (Editing == true)
            {
                // 方向键
                if (keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || keyData == Keys.Down)
                {
                    // Each arrow key moves the screen cursor by one pixel in its direction.
                    int x = Cursor.Position.X + (keyData == Keys.Left ? -1 : keyData == Keys.Right ? 1 : 0);
                    // These are screen coordinates. Left at (100,200) gives (99,200), and Down
                    // gives (100,201).
                    int y = Cursor.Position.Y + (keyData == Keys.Up ? -1 : keyData == Keys.Down ? 1 : 0);
                    Cursor.Position = new Point(x, y);
                }

                // 回车键
                else if (Editing == true && keyData == Keys.Return)
                {
                    // The point comes from the screen cursor position, not from a mouse event
                    // location.
                    AddPoint(Cursor.Position);
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        //添加点
        private void AddPoint(Point point)
        {
            //绘制第一个点时设置编辑状态，并且入队
            if (Editing == false)
                Editing = true;

            // Doubling the first point gives OnMouseMove a trailing point to overwrite, while the
            // start point stays fixed.
            _points.Add(point);

            //如果是第一个点，则添加一个一样的点，这样可以保证图形绘制的连续性
            if (_points.Count == 1)
                _points.Add(point);
        }

        //序列化
        public override void WriteToNetworkPackage(Data package)
        {
            // The base fields come first and the point list after them. ReadFromNetworkPackage
            // reads them in the same order, so the two methods must change together.
            base.WriteToNetworkPackage(package);
            package.WritePointList(_points);
        }

        //反序列化
        public override void ReadFromNetworkPackage(Data package)
        {
            base.ReadFromNetworkPackage(package);
            // The whole point list is replaced by the one read from the package.
            _points = package.ReadPointList();
        }
    }
}
