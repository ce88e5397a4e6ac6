using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 调色板：显示 ImgColorTable，按下或拖动鼠标左键时取鼠标下的像素色为 SelectedColor，并触发 OnColorSelected
    /// </summary>
    public class Ctl_Colorbox : Control
    {
        public delegate void SelectColorEventHandler(Color color);
        public event SelectColorEventHandler OnColorSelected;

        private Image _imgColorTable;
        private Bitmap _bmpColorTable;
        public Image ImgColorTable
        {
            get { return _imgColorTable; }
            set
            {
                _imgColorTable = value;
                _bmpColorTable = value == null ? null : new Bitmap(value);
                Invalidate();
            }
        }

        private Color _selectedColor;
        public Color SelectedColor
        {
            get { return _selectedColor; }
            set { _selectedColor = value; Invalidate(); }
        }

        public Ctl_Colorbox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_imgColorTable != null)
                e.Graphics.DrawImage(_imgColorTable, 0, 0, _imgColorTable.Width, _imgColorTable.Height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                PickColor(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                PickColor(e.Location);
        }

        private void PickColor(Point pt)
        {
            if (_bmpColorTable == null || pt.X < 0 || pt.Y < 0 || pt.X >= _bmpColorTable.Width || pt.Y >= _bmpColorTable.Height)
                return;

            SelectedColor = _bmpColorTable.GetPixel(pt.X, pt.Y);
            if (OnColorSelected != null)
                OnColorSelected(_selectedColor);
        }
    }
}
