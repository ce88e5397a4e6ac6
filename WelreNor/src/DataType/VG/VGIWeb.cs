/*
 * Web page item: setting FilePath creates a Ctl_Web on the paint panel and navigates it. The
 * control is fitted into Bounds below a painted 30-pixel title strip that shows the page title,
 * and only that strip counts as a hit.
 */
using System;
using WelreNor.UI.Controls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace WelreNor.DataType.VG
{
	public class VGIWeb : VGIRectBase
	{
		private string _filePath;
		private Ctl_Web _web;
		public string FilePath
		{
			get {return _filePath; }
			set 
			{
				// A null or empty path is ignored and leaves the previous path and page in place.
				if (!string.IsNullOrEmpty(value))
				{
					this._filePath = value;
					if (_web == null)
					{
						_web = new Ctl_Web();
						VGEditor.VGPaintPanel.Controls.Add(_web);
					}
					_web.Navigate(value,false);
					_web.Focus();
				}
			}
		}
		public override Rectangle Bounds
		{
			get
			{
				return base.Bounds;
			}
			set
			{
				base.Bounds = value;
				if (_web != null)
				{
					// Inset by 3 on each side, then moved below the title: bounds (0,0,200,150)
					// give (3,33,194,114).
					Rectangle rect = this.Bounds;
					rect.Inflate(-3, -3);
					rect.Offset(0, GenTitleBounds().Height);
					rect.Height -= this.GenTitleBounds().Height;
					this._web.Bounds = rect;
				}
			}
		}
		public VGIWeb(IVGEditor paintPanel,short id) : base(paintPanel, id, 0)
		{
			
		}
		public override VGIType VGItemType
		{
			get { return VGIType.Web; }
		}
		public override bool HitTest(Rectangle selectedArea)
		{
			return GenTitleBounds().Contains(selectedArea.Location);
		}
		public override VGIBase CopyPaste()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public override void OnPaint(Graphics g)
		{
			base.OnPaint(g);
			// A zero width or height paints nothing, not even the title strip.
			if (this.Bounds.Width*Bounds.Height==0)
			{
				return;
			}
			Rectangle titleRect = GenTitleBounds();
			using (Brush bkBrush = new LinearGradientBrush(titleRect, Color.FromArgb(0xf4, 0xde, 0x01), Color.FromArgb(0xd3, 0xb0, 0x00), 90f))
			{
				g.FillRectangle(bkBrush, titleRect);
			}	
			using (Pen pen = new Pen(Color.FromArgb(0xd3, 0xb0, 0x00), 3f))
			{
				Rectangle rect = this.Bounds;
				rect.Width -= 2;
				g.DrawRectangle(pen, rect);
			}
			string title = string.Format("网页《{0}》", this._web != null ? this._web.DocumentTitle : string.Empty);
			Point titlePos = GenTitleBounds().Location;
			titlePos.Offset(10, 10);
			g.DrawString(title, SystemFonts.CaptionFont, Brushes.Black, titlePos);
		}
		public override void Dispose()
		{
			base.Dispose();
			// Nulling the field makes a later FilePath set create a new control.
			if (this._web != null)
			{
				this._web.Dispose();
				this._web = null;
			}
		}
		private Rectangle GenTitleBounds()
		{
			Rectangle rect = Bounds;
			rect.Height = 30;
			return rect;
		}
	}
}
