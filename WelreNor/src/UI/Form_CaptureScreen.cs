/*
 * Lets the user drag out a rectangle over a screen snapshot and hands it back as bounds or as a
 * captured image. The form covers the screen, paints the screen as its background under a light
 * black tint, and builds the selection in _rc from a mouse-down and a left-button drag. Each
 * repaint draws a help panel beside the selection, then copies the screen into the selection area
 * over the tint and outlines it. Enter, a double-click inside the selection or the drawn OK slot
 * close with DialogResult.OK. Escape, a right-click or the Cancel slot close with Cancel. Callers
 * then read SelectedBounds or SelectedArea.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WelreNor.UI
{
	public partial class Form_CaptureScreen : Form
	{
		/// <summary>
		/// Drag start and current end, in client coordinates from the mouse events; _rc is their
		/// normalized rectangle and stays empty until a drag passes the threshold.
		/// </summary>
		private Point _from;
		private Point _to;
		private Rectangle _rc;

		/// <summary>
		/// 截取到的屏幕区域的范围
		/// </summary>
		public Rectangle SelectedBounds
		{
			get { return _rc; }
		}

		/// <summary>
		/// 截取到的屏幕区域
		/// </summary>
		public Image SelectedArea
		{
			get
			{
				// Each read makes a new bitmap of the selection's size and copies the screen
				// pixels at _rc into it, so the image shows the screen at the moment of the call.
				Bitmap img = new Bitmap(_rc.Width, _rc.Height);

				Graphics g = Graphics.FromImage(img);
				g.CopyFromScreen(_rc.Location, new Point(0, 0), _rc.Size);

				return img;
			}
		}

		public Form_CaptureScreen()
		{
			InitializeComponent();
		}

		private void Form_CaptureScreen_MouseDown(object sender, MouseEventArgs e)
		{
			_from = e.Location;
		}

		private void Form_CaptureScreen_MouseMove(object sender, MouseEventArgs e)
		{
			// Only moves with the left button held change the selection.
			if ((e.Button & MouseButtons.Left) == 0)
				return;

			// A move counts only once it is more than 10 pixels from the press on either axis. For
			// example, from (100,50) a move to (105,55) is ignored, while (40,80) gives a
			// rectangle at (40,50) of 60 by 30.
			if ((Math.Abs(e.Location.X - _from.X) > 10) || (Math.Abs(e.Location.Y - _from.Y) > 10))
			{
				_to = e.Location;
				_rc = new Rectangle(_from.X < _to.X ? _from.X : _to.X, _from.Y < _to.Y ? _from.Y : _to.Y,
					Math.Abs(_to.X - _from.X), Math.Abs(_to.Y - _from.Y));
				this.Invalidate();
			}
		}

		/// <summary>
		/// Places a 260 by 60 help panel at the selection's bottom-right corner, with three text
		/// slots inside it. If the panel would pass the primary screen's right or bottom edge, it
		/// moves left or up by its size plus 15. For example, with _rc.Right at 1800 and a screen
		/// ending at 1920, 2060 passes, so the panel starts at 1525. Paint and click hit-testing
		/// both call this, so the slots clicked match the ones drawn.
		/// </summary>
		private void CalcStringBounds(out Rectangle rcEntire, out Rectangle rcBnOK, out Rectangle rcBnCancel, out Rectangle rcSelectedAreaInfoString)
		{
			rcEntire = new Rectangle(_rc.Right, _rc.Bottom, 260, 60);
			if (rcEntire.Right > Screen.PrimaryScreen.Bounds.Right)
				rcEntire.Offset(-rcEntire.Width - 15, 0);
			if (rcEntire.Bottom > Screen.PrimaryScreen.Bounds.Bottom)
				rcEntire.Offset(0, -rcEntire.Height - 15);

			rcBnOK = new Rectangle(rcEntire.Left + 15, rcEntire.Top + 7, 26, 15);
			rcBnCancel = new Rectangle(rcEntire.Left + 15, rcEntire.Top + 22, 26, 15);
			rcSelectedAreaInfoString = new Rectangle(rcEntire.Left + 15, rcEntire.Top + 40, 100, 15);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Nothing is drawn over the tinted background until a selection exists.
			if (!_rc.IsEmpty)
			{
				Rectangle rcEntire, rcBnOK, rcBnCancel, rcSelectedAreaInfoString;
				CalcStringBounds(out rcEntire, out rcBnOK, out rcBnCancel, out rcSelectedAreaInfoString);

				e.Graphics.FillRectangle(Brushes.WhiteSmoke, rcEntire);
				ControlPaint.DrawButton(e.Graphics, rcBnOK, ButtonState.Normal);
				ControlPaint.DrawButton(e.Graphics, rcBnCancel, ButtonState.Normal);
				e.Graphics.DrawString("确定：按Enter键或双击鼠标左键", SystemFonts.DefaultFont, Brushes.Black, rcBnOK.Location);
				e.Graphics.DrawString("取消：按Esc键或单击鼠标右键", SystemFonts.DefaultFont, Brushes.Black, rcBnCancel.Location);
				string info = string.Format("位置：{0}   长：{1} 宽：{2}", _rc.Location.ToString(), _rc.Width.ToString(), _rc.Height.ToString());
				e.Graphics.DrawString(info, SystemFonts.DefaultFont, Brushes.Black, rcSelectedAreaInfoString.Location);

				// Drawn after the panel, so the selection area is filled from a fresh screen copy
				// over the tint and then outlined.
				e.Graphics.CopyFromScreen(_rc.Location, _rc.Location, _rc.Size);
				e.Graphics.DrawRectangle(Pens.Black, _rc);
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Fills the form with a screen copy taken from the top-left corner, then lays a black
			// brush with alpha 30 over the whole client area to dim it.
			e.Graphics.CopyFromScreen(0, 0, 0, 0, this.Size, CopyPixelOperation.SourceCopy);
			using (Brush brush = new SolidBrush(Color.FromArgb(30, Color.Black)))
				e.Graphics.FillRectangle(brush, ClientRectangle);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Enter and Escape finish the dialog, and the key is still passed on to the base
			// handling.
			if (keyData == Keys.Enter)
				PerformOK();
			else if (keyData == Keys.Escape)
				PerformCancel();

			return base.ProcessDialogKey(keyData);
		}

		private void Form_CaptureScreen_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a left double-click inside the selection confirms.
			if ((e.Button == MouseButtons.Left) && _rc.Contains(e.Location))
			{
				PerformOK();
			}
		}

		private void Form_CaptureScreen_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				PerformCancel();
			}
			else if (e.Button == MouseButtons.Left)
			{
				Rectangle rcEntire, rcBnOK, rcBnCancel, rcSelectedAreaInfoString;
				CalcStringBounds(out rcEntire, out rcBnOK, out rcBnCancel, out rcSelectedAreaInfoString);

				// Left clicks on the drawn OK or Cancel slots act like Enter and Escape.
				if (rcBnOK.Contains(e.Location))
					PerformOK();
				else if (rcBnCancel.Contains(e.Location))
					PerformCancel();
			}
		}

		private void Form_CaptureScreen_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Arrow keys nudge the selection by one pixel; the repaint runs for every key.
			int iow = 1;
			if (e.KeyCode == Keys.Left)
				this._rc.Offset(0 - iow, 0);
			else if (e.KeyCode == Keys.Right)
			{
				this._rc.Offset(iow, 0);
			}
			else if (e.KeyCode == Keys.Up)
			{
				this._rc.Offset(0, 0 - iow);
			}
			else if (e.KeyCode == Keys.Down)
			{
				this._rc.Offset(0, iow);
			}

			this.Invalidate(false);
		}

		/// <summary>
		/// Both finishers set DialogResult before Close, so whoever showed the form can tell a
		/// confirm from a cancel.
		/// </summary>
		private void PerformOK()
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void PerformCancel()
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
	}
}
