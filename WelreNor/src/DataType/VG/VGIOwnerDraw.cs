/*
 * Freehand stroke item: while editing, each left press and each left-drag move appends the cursor
 * point to _points, and each new segment is drawn straight onto the panel without waiting for a
 * repaint. OnPaint redraws the whole polyline, Bounds is recomputed from the points on every read,
 * moving shifts every point, and the point list is sent after the base fields in network packages.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.Misc;
using System.Drawing.Drawing2D;
namespace WelreNor.DataType.VG
{
	public class VGIOwnerDraw:VGIBase
	{
		public override Rectangle Bounds
		{
			get
			{
				base.Bounds = CalcBounds();
				return base.Bounds;
			}
			set { base.Bounds = value; }
		}
		/// <summary>
		/// Grows a zero-size rectangle at the first point until it covers the rest; e.g. (5,5) then
		/// (2,8) moves X to 2 with width 3, then sets height 8-5 = 3, giving (2,5,3,3). With no
		/// points it returns an empty rectangle at the origin.
		/// </summary>
		private Rectangle CalcBounds()
		{
			if (_points.Count > 0)
			{
				Rectangle rect = new Rectangle(_points[0], new Size(0, 0));
				foreach (Point point in _points)
				{
					if (point.X < rect.Left)
					{
						rect.Width += rect.Left - point.X;
						rect.X = point.X;
					}
					else if (point.X > rect.Right)
					{
						rect.Width = point.X - rect.Left;
					}
					if (point.Y < rect.Top)
					{
						rect.Height += rect.Top - point.Y;
						rect.Y = point.Y;
					}
					else if (point.Y > rect.Bottom)
					{
						rect.Height = point.Y - rect.Top;
					}
				}
				return rect;
			}
			return new Rectangle(0, 0, 0, 0);
		}
		public List<Point> _points=new List<Point>();
		public VGIOwnerDraw(IVGEditor paintPanel,short id, Color color, float lineWidth) 
			: base(paintPanel,id, color,lineWidth)
		{
		}
		public override VGIType VGItemType
		{
			get { return VGIType.OwnerDraw; }
		}

		public override void OnPaint(Graphics g)
		{
			base.OnPaint(g);
			// DrawLines needs at least two points, so a lone press draws no stroke.
			if (_points.Count>1)
			{
				using (Pen pen=new Pen(Color,LineWidth))
				{
					pen.LineJoin = LineJoin.Round;
					pen.StartCap = LineCap.Round;
					pen.EndCap = LineCap.Round;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.DrawLines(pen, _points.ToArray());
				}
			}
			if (Selected)
			{
				VGIBase.DrawFocusLines(g, _points);
			}
		}
		public override Rectangle CalcSelectHandleBounds()
		{
			if (_points.Count>0)
			{
				return new Rectangle(_points[0], new Size(0, 0));
			}
			return new Rectangle(0, 0, 0, 0);
		}
		public override void MoveAndRedraw(Point vector)
		{
			// Point is a struct and the list indexer returns a copy, so the offset copy is written
			// back at the same index.
			for (int i = 0; i < _points.Count; i++)
			{
				Point point = _points[i];
				point.Offset(vector);
				_points.RemoveAt(i);
				_points.Insert(i, point);
			}
			VGEditor.VGPaintPanel.Invalidate();
		}
		public override VGIBase CopyPaste()
		{
			VGIOwnerDraw newNode = (VGIOwnerDraw)VGFactory.CreateVGItem(VGIType.OwnerDraw);
			newNode.Color = this.Color;
			newNode.LineWidth = this.LineWidth;
			newNode._points.AddRange(this._points.ToArray());
			VGEditor.VGDataSet.Add(newNode);
			newNode.MoveAndRedraw(new Point(5, 5));
			newNode.Editing = false;
			newNode.Selected = false;
			return newNode;
		}
		public override bool HitTest(Rectangle selectedArea)
		{
			if (!Editable)
			{
				return false;
			}
			return base.HitTest(selectedArea) || Geometry.IsPointOnLines(this._points, selectedArea.Location, Geometry.SafeGap);
		}
		public override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button==MouseButtons.Left && this.Editing)
			{
				this._points.Add(e.Location);
				if (_points.Count>=2)
				{
					using (Pen pen=new Pen(this.Color,this.LineWidth))
					{
						pen.LineJoin = LineJoin.Round;
						pen.StartCap = LineCap.Round;
						pen.EndCap = LineCap.Round;

						// Only the newest segment is drawn here, shifted by AutoScrollPosition to
						// match the scrolled view; the next invalidate repaints the whole stroke.
						Point start = _points[_points.Count - 2];
						Point end = _points[_points.Count - 1];
						start.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
						end.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);

						using (Graphics g = VGEditor.VGPaintPanel.CreateGraphics())
						{
							g.DrawLine(pen, start, end);
						}
					}
				}
				// Past 40 points (at the 41st), a right press and then a left press at the
				// cursor's current client position are fed to the editor, and the editor decides
				// what each one does.
				if (_points.Count>40)
				{
					Point cursorRel = this.VGEditor.VGPaintPanel.PointToClient(System.Windows.Forms.Cursor.Position);
					VGEditor.VGPaintPanel_SimulateMouseDown(new MouseEventArgs(MouseButtons.Right, 1, cursorRel.X, cursorRel.Y, 0));
					VGEditor.VGPaintPanel_SimulateMouseDown(new MouseEventArgs(MouseButtons.Left, 1, cursorRel.X, cursorRel.Y, 0));
				}
			}
		}

		public override void OnLButtonDown(MouseEventArgs e)
		{
			base.OnLButtonDown(e);
			if (Editing)
			{
				_points.Add(e.Location);
				VGEditor.VGPaintPanel.Invalidate();
			}
		}

		public override void OnLButtonUp(MouseEventArgs e)
		{
			base.OnLButtonUp(e);
			if (Editing)
			{
				Editing = false;
			}
		}
		/// <summary>
		/// Writing and reading must keep the same order: the base fields first, then the point
		/// list.
		/// </summary>
		public override void WriteToNetworkPackage(Data package)
		{
			base.WriteToNetworkPackage(package);
			package.WritePointList(this._points);
		}
		public override void ReadFromNetworkPackage(Data package)
		{
			base.ReadFromNetworkPackage(package);
			this._points = package.ReadPointList();
		}
	}
}
