/*
 * Square item built on the rectangle base: the base drag sets a normalized rectangle, and this
 * class then stretches the shorter side to match the longer one. Painting shows only the width
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace WelreNor.DataType.VG
{
	public class VGISquare:VGIRectBase
	{
		public VGISquare(IVGEditor paintPanel,short id, Color color, float lineWidth) : 
			base(paintPanel, id, color, lineWidth)
		{
		}
		public VGISquare(IVGEditor paintPanel,short id, Color color, Color fillColor, float lineWidth) :
			base(paintPanel, id, color, fillColor, lineWidth)
		{
		}
		public override VGIType VGItemType
		{
			get { return VGIType.Square; }
		}
		public override VGIBase CopyPaste()
		{
			// Copies the bounds, color and line width; the fill color is not set on the copy.
			VGISquare newNode = (VGISquare)VGFactory.CreateVGItem(VGIType.Square); 
			newNode.Bounds = this.Bounds;
			newNode.Color = this.Color;
			newNode.LineWidth = this.LineWidth;
			VGEditor.VGDataSet.Add(newNode);
			newNode.MoveAndRedraw(new System.Drawing.Point(5, 5));
			newNode.Editing = false;
			newNode.Selected = false;
			return newNode;
		}

		public override void OnPaint(Graphics g)
		{
			base.OnPaint(g);
			if (Editing || Selected)
			{
				VGIBase.DrawWidthString(this.Bounds, g, Color, LineWidth);
			}
			using (Pen pen = new Pen(Color, LineWidth))
			{
				g.DrawRectangle(pen, this.Bounds);
			}
			// The fill is drawn after the outline, so an opaque fill covers the inner half of the
			// pen.
			if (FillColor.A > 0)
			{
				using (Brush brush = new SolidBrush(FillColor))
				{
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddRectangle(Bounds);
						g.FillPath(brush, path);
					}
				}
			}
			if (Selected)
			{
				VGIBase.DrawFocusRectangle(g, this.Bounds);
			}
		}
		public override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (Editing)
			{
				// Runs after the base has set Bounds, so it keeps the base's top-left corner and
				// uses the larger span for both sides: anchor (10,10) with cursor (40,25) gives
				// (10,10,30,30).
				int width = Math.Max(Math.Abs(_startPoint.X - e.X), Math.Abs(_startPoint.Y - e.Y));
				this.Bounds = new Rectangle(Bounds.Location, new Size(width, width));
				VGEditor.VGPaintPanel.Invalidate();
			}
		}
	}
}
