using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 字体选择：字体名、字号、粗体、斜体，组合成 SelectedFont
    /// </summary>
    public class Ctl_Fontbox : UserControl
    {
        private ComboBox _cbbFamily = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(2, 2), Width = 121 };
        private ComboBox _cbbSize = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(2, 30), Width = 121 };
        private CheckBox _cbBold = new CheckBox() { Text = "粗体", Location = new Point(2, 60), Width = 60 };
        private CheckBox _cbItalic = new CheckBox() { Text = "斜体", Location = new Point(64, 60), Width = 60 };

        public Ctl_Fontbox()
        {
            foreach (FontFamily family in FontFamily.Families)
                _cbbFamily.Items.Add(family.Name);
            foreach (int size in new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36, 48, 72 })
                _cbbSize.Items.Add(size.ToString());
            Controls.Add(_cbbFamily);
            Controls.Add(_cbbSize);
            Controls.Add(_cbBold);
            Controls.Add(_cbItalic);
        }

        public Font SelectedFont
        {
            get
            {
                FontStyle style = FontStyle.Regular;
                if (_cbBold.Checked) style |= FontStyle.Bold;
                if (_cbItalic.Checked) style |= FontStyle.Italic;
                string family = _cbbFamily.SelectedItem as string ?? Font.FontFamily.Name;
                float size = _cbbSize.SelectedItem == null ? Font.Size : float.Parse((string)_cbbSize.SelectedItem);
                return new Font(family, size, style);
            }
            set
            {
                if (value == null)
                    return;
                if (!_cbbFamily.Items.Contains(value.FontFamily.Name))
                    _cbbFamily.Items.Add(value.FontFamily.Name);
                _cbbFamily.SelectedItem = value.FontFamily.Name;
                string size = ((int)Math.Round(value.SizeInPoints)).ToString();
                if (!_cbbSize.Items.Contains(size))
                    _cbbSize.Items.Add(size);
                _cbbSize.SelectedItem = size;
                _cbBold.Checked = value.Bold;
                _cbItalic.Checked = value.Italic;
            }
        }
    }
}
