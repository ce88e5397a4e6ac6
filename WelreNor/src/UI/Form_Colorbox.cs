/*
 * Popup colour picker wrapping the colour-table control. It relays the control's selections
 * through ColorSelected, and it ends itself on a mouse-up or when it loses activation, by closing
 * or hiding according to EndMode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WelreNor.UI
{
	public partial class Form_Colorbox : Form
	{
		public delegate void ColorSelectedEventHandler(Color selectedColor);
		public event ColorSelectedEventHandler ColorSelected;

		public Color SelectedColor
		{
			get { return _colorbox.SelectedColor; }
			set { _colorbox.SelectedColor = value; }
		}

		public enum EndModeWhenColorSelected
		{
			EM_CloseWindow,
			EM_HideWindw,
		}

		EndModeWhenColorSelected _endMode = EndModeWhenColorSelected.EM_CloseWindow;
		public EndModeWhenColorSelected EndMode
		{
			get { return _endMode; }
			set { _endMode = value; }
		}

		/// <summary>
		/// GetSingleton hands out one shared instance. It builds a new one when none exists yet or
		/// when the previous one has been disposed, as a closed popup can be.
		/// </summary>
		private static Form_Colorbox s_obj = null;
		public static Form_Colorbox GetSingleton()
		{
			if (s_obj == null || s_obj.IsDisposed)
				s_obj = new Form_Colorbox();

			return s_obj;
		}

		public Form_Colorbox()
		{
			InitializeComponent();
		}

		private void Form_Colorbox_Deactivate(object sender, EventArgs e)
		{
			PerformColorSelected();
		}

		private void _colorbox_MouseUp(object sender, MouseEventArgs e)
		{
			PerformColorSelected();
		}

		private void PerformColorSelected()
		{
			if (EndMode == EndModeWhenColorSelected.EM_CloseWindow)
				Close();
			else if (EndMode == EndModeWhenColorSelected.EM_HideWindw)
				Hide();			
		}

		/// <summary>
		/// Passes the control's colour straight to subscribers; ending the window is handled
		/// separately by PerformColorSelected.
		/// </summary>
		private void _colorbox_OnColorSelected(Color color)
		{
			if (ColorSelected != null)
				ColorSelected(color);
		}
	}
}
