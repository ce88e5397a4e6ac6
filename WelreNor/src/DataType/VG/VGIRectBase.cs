/*
 * Base for items defined by a rectangle: a left press while editing stores the anchor, mouse moves
 * turn the anchor and the cursor into a normalized Bounds, and the left release ends editing.
 * Moving offsets Bounds, and the rectangle is sent after the base fields in network packages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.Misc;
namespace WelreNor.DataType.VG
{
	public abstract class VGIRectBase:VGIBase
	{
		/// <summary>
		/// Anchor corner of the drag, set by the left press and read by OnMouseMove.
		/// </summary>
		protected Point _startPoint = new Point(0, 0);

		public VGIRectBase(IVGEditor paintPanel,short id, float lineWidth) :
			base(paintPanel, id, Color.Black, lineWidth)
		{
		}

		public VGIRectBase(IVGEditor paintPanel,short id, Color color, float lineWidth):base(paintPanel,id,color,lineWidth)
		{
		}

		public VGIRectBase(IVGEditor paintPanel,short id, Color color, Color fillColor, float lineWidth):base(paintPanel,id,color,fillColor,lineWidth)
		{

		}

		public override void OnLButtonDown(MouseEventArgs e)
		{
			base.OnLButtonDown(e);
			if (Editing)
			{
				this._startPoint = e.Location;
				
			}
		}

		public override void OnLButtonUp(MouseEventArgs e)
		{
			base.OnLButtonUp(e);
			Editing = false;
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (Editing)
			{
				// Taking the smaller coordinates and the absolute spans gives a positive size
				// whichever way the drag goes; anchor (50,40) with cursor (20,60) gives
				// (20,40,30,20).
				Rectangle rect = Rectangle.Empty;
				rect.Location = new Point(_startPoint.X < e.X ? _startPoint.X : e.X,
					_startPoint.Y < e.Y ? _startPoint.Y : e.Y);
				rect.Width = Math.Abs(_startPoint.X - e.X);
				rect.Height = Math.Abs(_startPoint.Y - e.Y);
				Bounds = rect;
				
				VGEditor.VGPaintPanel.Invalidate();
			}
		}

		public override void MoveAndRedraw(Point vector)
		{
			Rectangle rect = Bounds;
			rect.Offset(vector);
			Bounds = rect;
			VGEditor.VGPaintPanel.Invalidate();
		}

		public override bool HitTest(Rectangle selectedArea)
		{
			if (!Editable)
			{
				return false;
			}
			bool result1 = base.HitTest(selectedArea);
			bool result2 = Geometry.IsPointOnRect(this.Bounds, selectedArea.Location);
			return result1 || result2;
		}

		public override Rectangle CalcSelectHandleBounds()
		{
			// Centre point by integer division; bounds (10,10,5,7) give (12,13).
			Point point = new Point(Bounds.Left+Bounds.Width/2,Bounds.Top+Bounds.Height/2);
			return new Rectangle(point.X, point.Y, 0, 0);
			
		}
		public override void WriteToNetworkPackage(Data package)
		{
			base.WriteToNetworkPackage(package);
			package.WriteRectangle(this.Bounds);
		}
		public override void ReadFromNetworkPackage(Data package)
		{
			base.ReadFromNetworkPackage(package);
			this.Bounds = package.ReadRectangle();
		}
	}
}
