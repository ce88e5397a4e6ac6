/*
 * Text item edited through a Ctl_TextBox on the paint panel: a left press while editing shows the
 * box at the click, typing resizes the box, and ending the edit copies the box text into TextValue
 * and disposes the box. Empty text removes the item from the data set; any other text raises a
 * replace action. Every read of Bounds measures the text again, wrapped to the panel width, and
 * the font, location and text are sent after the base fields in network packages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WelreNor.UI.Controls;
namespace WelreNor.DataType.VG
{
	public class VGIText:VGIBase
	{
		private Ctl_TextBox _textbox;
		private Font _font = SystemFonts.DefaultFont;
		private string _textValue;
		/// <summary>
		/// Top-left of the drawn text, set a few pixels up and left of the left press.
		/// </summary>
		public Point _location = new Point(-1,-1);
		public string TextValue 
		{ 
			get { return _textValue; }
			set
			{
				_textValue = value;
				// Off the UI thread, CreateTextBox only queues the creation, so _textbox can still
				// be null below, and the box then does not get the text.
				if (_textbox == null || !_textbox.IsHandleCreated)
				{
					this.CreateTextBox();
				}
				if (_textbox != null)
				{
					_textbox.Text = value;
				}
			}
		}
		public override Rectangle Bounds
		{
			get
			{
				base.Bounds = CalcBounds();
				return base.Bounds;
			}
			set { base.Bounds = value; }
		}
		public Font Font
		{
			get {return _font; }
			set 
			{
				_font = value;
				if (_textbox!=null && _textbox.IsHandleCreated)
				{
					_textbox.Font = value;
				}
			}
		}
		public override Color Color
		{
			get
			{
				return base.Color;
			}
			set
			{
				base.Color = value;
				if (_textbox!=null && _textbox.IsHandleCreated)
				{
					_textbox.ForeColor = value;
				}
			}
		}
		public override bool Editing
		{
			set
			{
				// Only a change from editing to not editing commits, and the box text is read
				// before the box is disposed.
				if (IsEditing && !value)
				{
					if (_textbox!=null && _textbox.IsHandleCreated)
					{
						this.TextValue = _textbox.Text;
						_textbox.Dispose();
					}
					if (TextValue==null || TextValue.Length==0)
					{
						VGEditor.VGDataSet.Remove(this);
					}
					else
					{
						VGAReplaceVGItem action=new VGAReplaceVGItem();
						action.Items.Add(this);
						VGEditor.RaiseVGAction(action);
						VGEditor.VGPaintPanel.Invalidate();
						
					}
				}
				IsEditing = value;
			}
		}
		public override bool Editable
		{
			get
			{
				return base.Editable;
			}
			set
			{
				base.Editable = value;
				if (_textbox!=null)
				{
					_textbox.Enabled = value;
				}
			}
		}
		public VGIText(IVGEditor paintPanel,short id,Color color,Font font):base(paintPanel,id,color,0)
		{
			this.Font = font;
			this.CreateTextBox();
		}
		public VGIText(IVGEditor paintPanel,short id, Color color, Color fillColor, Font font)
			: base(paintPanel, id, color, fillColor, 0)
		{
			this.Font = font;
			this.CreateTextBox();
		}
		public override VGIType VGItemType
		{
			get { return VGIType.Text; }
		}
		public override bool HitTest(Rectangle selectedArea)
		{
			if (!Editable)
			{
				return false;
			}
			return base.HitTest(selectedArea)||this.CalcBounds().Contains(selectedArea.Location);
		}
		public override VGIBase CopyPaste()
		{
			VGIText newNode = (VGIText)VGFactory.CreateVGItem(VGIType.Text);
			newNode.TextValue = this.TextValue;
			newNode._location = this._location;
			newNode.Font = this.Font;
			newNode.Color = this.Color;
			VGEditor.VGDataSet.Add(newNode);
			newNode.MoveAndRedraw(new Point(5, 5));
			// If the copy is still in editing state, this commits it the same way a user ending
			// the edit does, including the replace action.
			newNode.Editing = false;
			newNode.Selected = false;
			return newNode;
		}
		public override void OnPaint(Graphics g)
		{
			base.OnPaint(g);
			using (Brush brush=new SolidBrush(this.Color))
			{
				Rectangle bounds = CalcBounds();
				
				if (Selected)
				{
					VGIBase.DrawFocusText(g, bounds);
				}
				if (FillColor.A>0)
				{
					using (Brush fillBrush=new SolidBrush(FillColor))
					{
						g.FillRectangle(fillBrush, bounds);
					}
				}
				g.DrawString(TextValue, Font, brush, bounds);
				
			}
		}
		public Rectangle CalcBounds()
		{
			// Wraps at the panel width less the left edge, then pads by 2 after truncating: with
			// panel width 400 and X 100 the wrap width is 300, and a measure of 120.4 by 17.8
			// gives 122 by 19.
			int maxWidth = this.VGEditor.VGPaintPanel.Width - _location.X;
			using (Graphics graphics = this.VGEditor.VGPaintPanel.CreateGraphics())
			{
				SizeF size = graphics.MeasureString(TextValue, this.Font, maxWidth);
				return new Rectangle(_location.X,_location.Y,(int)(size.Width)+2,(int)(size.Height)+2);
			}
		}
		public override Rectangle CalcSelectHandleBounds()
		{
			return new Rectangle(_location.X-1, _location.Y, 0, 0);
		}
		public override void Dispose()
		{
			base.Dispose();
			// Off the UI thread, the whole Dispose is posted to the box's thread and this call
			// returns early.
			if (_textbox != null && this._textbox.InvokeRequired)
			{
				_textbox.BeginInvoke(new MethodInvoker(Dispose));
				return;
			}
			if (_textbox!=null)
			{
				_textbox.Dispose();
			}
		}
		public override void OnLButtonDown(MouseEventArgs e)
		{
			base.OnLButtonDown(e);
			if (Editing)
			{
				// The text origin is 3 left and 7 up from the click, and the box sits 4 left and
				// 10 up plus the scroll offset: a click at (100,50) puts the text at (97,43) and
				// the box at (96,40) before scrolling.
				this._location = new Point(e.Location.X-3, e.Location.Y-7);
				Point textPoint = new Point(e.Location.X-4,e.Location.Y-10);
				textPoint.Offset(VGEditor.VGPaintPanel.AutoScrollPosition);
				_textbox.Location = textPoint;
				_textbox.Visible = true;
				_textbox.Focus();
			}
		}
		public override void OnRButtonDown(MouseEventArgs e)
		{
			base.OnRButtonDown(e);
			// A right press ends editing first; only when the item is not editing does it clear
			// the selection.
			if (Editing)
			{
				Editing = false;
				return;
			}
			if (Selected)
			{
				Selected = false;
				return;
			}
		}
		public override void MoveAndRedraw(Point vector)
		{
			this._location.Offset(vector);
			VGEditor.VGPaintPanel.Invalidate();
		}
		public override void WriteToNetworkPackage(Data package)
		{
			base.WriteToNetworkPackage(package);
			package.WriteFont(this._font);
			package.WritePoint(_location);
			package.WriteString(this._textValue);
		}
		public override void ReadFromNetworkPackage(Data package)
		{
			base.ReadFromNetworkPackage(package);
			// These fields are set directly, bypassing the setters, so an existing box keeps its
			// old font and text.
			this._font = package.ReadFont();
			this._location = package.ReadPoint();
			this._textValue = package.ReadString();
		}
		private void CreateTextBox()
		{
			// The box is a control on the panel, so its creation is marshalled to the editor's UI
			// thread.
			if (this.VGEditor.InvokeRequired)
			{
				VGEditor.BeginInvoke(new MethodInvoker(CreateTextBox));
				return;
			}
			_textbox = new Ctl_TextBox();
			_textbox.Font = this.Font;
			_textbox.ForeColor = this.Color;
			_textbox.BackColor = Color.LightGoldenrodYellow;
			// The box stays hidden at 10 by 20 until the left press shows it, and ResizeTextbox
			// treats these as minimums.
			_textbox.Visible = false;
			_textbox.Size = new Size(10, 20);
			_textbox.ForeColor = this.Color;
			_textbox.TextChanged += new EventHandler(_textbox_TextChanged);
			_textbox.FontChanged += new EventHandler(_textbox_FontChanged);
			_textbox.PreviewKeyDown += new PreviewKeyDownEventHandler(_textbox_PreviewKeyDown);
			VGEditor.VGPaintPanel.Controls.Add(_textbox);
		}
		private void _textbox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				_textbox.Text = "";
				this.Editing = false;
				return;
			}
			if (_textbox.Multiline == false)
			{
				// The first Enter in a single-line box switches it to multiline and sends Enter
				// again so the line break is typed; later Enters pass through.
				if (e.KeyCode == Keys.Enter || e.KeyCode==Keys.Return)
				{
					_textbox.Multiline = true;
					SendKeys.SendWait("{ENTER}");
					return;
				}
			}
		}
		private void _textbox_TextChanged(object sender, EventArgs e)
		{
			ResizeTextbox();
		}
		private void _textbox_FontChanged(object sender, EventArgs e)
		{
			ResizeTextbox();
		}
		private void ResizeTextbox()
		{
			Graphics graphics = _textbox.CreateGraphics();
			float width = 0;
			float height = 0;
			foreach (string line in _textbox.Lines)
			{
				SizeF size=graphics.MeasureString(line.Length > 0 ? line : "a", _textbox.Font);
				if (size.Width>width)
				{
					width = size.Width;
				}
				height += size.Height;
			}
			graphics.Dispose();
			height += 10;
			width += 20;
			if (width+_textbox.Left>VGEditor.VGPaintPanel.Right)
			{
				width = VGEditor.VGPaintPanel.Right - _textbox.Left;
			}
			if (width>=10)
			{
				this._textbox.Width = (int)width;
			}
			if (height>20)
			{
				this._textbox.Height = (int)height;
			}
		}
	}
}
