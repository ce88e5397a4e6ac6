/*
 * Rectangle item that reuses the rubber-band drawing, moving and hit testing of its rectangle
 * base. It adds its own painting: dimension labels while editing or selected, an optional fill,
 * the outline and the focus frame.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace WelreNor.DataType.VG
{
	public class VGIRect:VGIRectBase
	{

		public VGIRect(IVGEditor paintPanel,short id, Color color, float lineWidth) : 
			base(paintPanel, id, color, lineWidth)
		{
		}
		public VGIRect(IVGEditor paintPanel,short id, Color color, Color fillColor, float lineWidth) :
			base(paintPanel, id, color, fillColor, lineWidth)
		{
		}
		public override VGIType VGItemType
		{
			get { return VGIType.Rectangle; }
		}
		public override void OnPaint(Graphics g)
		{
			base.OnPaint(g);
			if (this.Editing || Selected)
			{
				VGIBase.DrawWidthString(this.Bounds, g, Color, LineWidth);
				VGIBase.DrawHeightString(this.Bounds, g, Color);
			}
			// The fill is painted only when its alpha is above zero, and it is painted before the
			// outline, so the whole pen width stays visible.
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
			using (Pen pen = new Pen(Color, LineWidth))
			{
				g.DrawRectangle(pen, this.Bounds);
			}
			if (Selected)
			{
				VGIBase.DrawFocusRectangle(g, this.Bounds);
			}
		}
		
		public override VGIBase CopyPaste()
		{
			// The factory gets the line width truncated to int (2.5 becomes 2), so the exact float
			// is set again on the next line; the fill color is not carried over.
			VGIRect newNode = (VGIRect)VGFactory.CreateVGItem(VGIType.Rectangle,Color,SystemFonts.DefaultFont,(int)LineWidth);
			newNode.LineWidth = this.LineWidth;
			newNode.Bounds = this.Bounds;
			VGEditor.VGDataSet.Add(newNode);
			newNode.MoveAndRedraw(new Point(5, 5));
			newNode.Editing = false;
			newNode.Selected = false;
			return newNode;
		}
	}
}
