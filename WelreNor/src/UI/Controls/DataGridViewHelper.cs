using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    public class DataGridViewHelper
    {
        /// <summary>
        /// 设置单元格背景色，选中时也保持该颜色
        /// </summary>
        public static void SetCellBackColor(DataGridViewCell cell, Color color)
        {
            cell.Style.BackColor = color;
            cell.Style.SelectionBackColor = color;
        }
    }
}
