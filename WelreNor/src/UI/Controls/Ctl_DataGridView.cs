using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 按分组列着色的表格：GroupColumnName 列的值与上一行相同的行属同一组，
    /// 各组交替使用 GroupBackColorA / GroupBackColorB 作背景色
    /// </summary>
    public class Ctl_DataGridView : DataGridView
    {
        private Color _groupBackColorA = Color.White;
        public Color GroupBackColorA { get { return _groupBackColorA; } set { _groupBackColorA = value; RefreshGroupBackColor(0); } }

        private Color _groupBackColorB = Color.White;
        public Color GroupBackColorB { get { return _groupBackColorB; } set { _groupBackColorB = value; RefreshGroupBackColor(0); } }

        private string _groupColumnName;
        [DefaultValue(null)]
        public string GroupColumnName { get { return _groupColumnName; } set { _groupColumnName = value; RefreshGroupBackColor(0); } }

        /// <summary>
        /// 从 rowIndex 行起重新着色；第一行用颜色A，分组值变化时换另一种颜色
        /// </summary>
        private void RefreshGroupBackColor(int rowIndex)
        {
            if (string.IsNullOrEmpty(_groupColumnName) || !Columns.Contains(_groupColumnName))
                return;

            int col = Columns[_groupColumnName].Index;
            for (int i = rowIndex < 0 ? 0 : rowIndex; i < Rows.Count; i++)
            {
                Color color = _groupBackColorA;
                if (i > 0)
                {
                    DataGridViewRow prev = Rows[i - 1];
                    color = prev.DefaultCellStyle.BackColor;
                    if (!object.Equals(Rows[i].Cells[col].Value, prev.Cells[col].Value))
                        color = (color == _groupBackColorA) ? _groupBackColorB : _groupBackColorA;
                }
                Rows[i].DefaultCellStyle.BackColor = color;
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            RefreshGroupBackColor(e.RowIndex);
            base.OnRowsAdded(e);
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            RefreshGroupBackColor(e.RowIndex);
            base.OnRowsRemoved(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].Name == _groupColumnName)
                RefreshGroupBackColor(e.RowIndex);
            base.OnCellValueChanged(e);
        }

        protected override void OnSorted(System.EventArgs e)
        {
            RefreshGroupBackColor(0);
            base.OnSorted(e);
        }
    }
}
