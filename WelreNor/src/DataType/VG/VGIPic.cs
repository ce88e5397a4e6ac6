/*
 * Picture item: the user drags a frame through the rectangle base, and releasing the button while
 * editing opens a file dialog that loads an image. OnPaint stretches that image into the frame.
 * Setting Image repaints the panel, and the image is sent after the base fields in network
 * packages.
 */
using System.Drawing;
using System.Windows.Forms;
using WelreNor.Misc;
using System.Drawing.Drawing2D;
using WelreNor.ResMgr;
namespace WelreNor.DataType.VG
{
	public class VGIPic:VGIRectBase
	{
		private Image _image;
		public virtual Image Image
		{
			get { return _image; }
			set 
			{
                _image = value;
				VGEditor.VGPaintPanel.Invalidate();
				
			}
		}
       
		public VGIPic(IVGEditor paintPanel, short id)
			: base(paintPanel, id, 0)
		{
			// A new picture starts in editing state, so the first drag defines its frame.
			Editing = true;
		}
		public override VGIType VGItemType
		{
			get {return VGIType.Picture; }
		}

		public override void OnPaint(Graphics g)
		{
			base.OnPaint(g);
			if (this.Editing || Selected)
			{
				VGIBase.DrawWidthString(this.Bounds, g, Color, LineWidth);
				VGIBase.DrawHeightString(this.Bounds, g, Color);
			}
			if (this.Editing)
			{
				using (Pen pen = new Pen(Color.Black, LineWidth))
				{
					g.DrawRectangle(pen, this.Bounds);
				}
			}
			if (this.Image != null)
			{
				lock (Image)
				{
					// The whole source image is drawn into Bounds, so it is scaled to the frame
					// whatever its aspect.
					g.DrawImage(Image, Bounds, new Rectangle(0, 0, Image.Width, Image.Height), GraphicsUnit.Pixel);
				}
			}
			if (Selected)
			{
				VGIBase.DrawFocusRectangle(g, this.Bounds);
			}
		}
		public override VGIBase CopyPaste()
		{
			VGIPic newNode = (VGIPic)VGFactory.CreateVGItem(VGIType.Picture);
			// The copy shares this Image object; it does not get a duplicate.
			newNode.Image = this.Image;
			newNode.Bounds = this.Bounds;
			VGEditor.VGDataSet.Add(newNode);
			newNode.MoveAndRedraw(new Point(5, 5));
			newNode.Editing = false;
			newNode.Selected = false;
			return newNode;
		}
		public override void OnLButtonUp(MouseEventArgs e)
		{
			if (this.Editing)
			{
				// A frame with zero width or zero height skips the dialog, and editing ends in
				// either case.
				if (Bounds.Width*Bounds.Height>0)
				{
					OpenFileDialog dlg = new OpenFileDialog();
					dlg.Filter = "文件类型(*.wmf;*.bmp;*.jpg;*.gif)|*.wmf;*.bmp;*.jpg;*.gif;|所有文件(*.*)|*.*";
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						using (Image image = Res.GetImageFromFullPath(dlg.FileName))
						{
                            // The loaded image is disposed when this block ends, so only the
                            // returned image is kept; the call gets the frame's pixel area, e.g.
                            // 20000 for a 200 by 100 frame.
                            this.Image = WelreNor.Misc.ImageHelper.LimitImageSize(image,Bounds.Width*Bounds.Height);
						}
						
					}
				}
				Editing = false;
				
			}
		}
		public override void WriteToNetworkPackage(Data package)
		{
			base.WriteToNetworkPackage(package);
			package.WriteImage(this.Image);
		}
		public override void ReadFromNetworkPackage(Data package)
		{
			base.ReadFromNetworkPackage(package);
			Image = package.ReadImage();
            
		}
	}
}
