/*
 * Popup font picker around the font control: when it loses activation it closes itself, then calls
 * each FontSelected subscriber in turn with the control's current font.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WelreNor.UI
{
	public partial class Form_Fontbox : Form
	{
		public delegate void FontSelectedEventHandler(Font selectedFont);
		public event FontSelectedEventHandler FontSelected;

		/// <summary>
		/// 用户选择的字体
		/// </summary>
		public Font SelectedFont
		{
			get { return _fontbox.SelectedFont; }
			set { _fontbox.SelectedFont = value; }
		}


		public Form_Fontbox()
		{
			InitializeComponent();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);

			PerformFontSelected();
		}

		private void PerformFontSelected()
		{
			this.Close();

			if (FontSelected != null)
			{
				// Each handler is invoked separately through DynamicInvoke, with SelectedFont as
				// its one argument.
				foreach (FontSelectedEventHandler handle in FontSelected.GetInvocationList())
				{
					handle.DynamicInvoke(this.SelectedFont);
				}
			}
		}
	}
}
