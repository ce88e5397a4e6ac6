using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelreNor.UI
{
	public class MyControl : Control
	{
		public void DoPaint()
		{
		}

		public void DoPaint(PaintEventArgs e)
		{
			if (this.GetType().ToString() == "System.Windows.Forms.Label")
			{
				e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), Location, StringFormat.GenericDefault);
				return;
			}

			BackColor = Color.Empty;
			// The angle works out to 45*2*40 = 3600 degrees. The gradient band starts at (4,4) and
			// is Width-8 wide (at least 1) by 20 tall.
			Brush b = new LinearGradientBrush(new Rectangle(new Point(4, 4), new Size(Math.Max(Width - 8, 1), 20)), Color.FromArgb(248, 248, 248), Color.FromArgb(220, 226, 240), (float)45 * 2 * 40, true);
			// Only the invalidated clip area is filled, and the gradient tiles beyond its 20-pixel
			// band.
			e.Graphics.FillRectangle(b, e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DoPaint(e);
		}
	}
}
