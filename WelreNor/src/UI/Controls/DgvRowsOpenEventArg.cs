using System.Collections.Generic;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 打开勾选行时传给订阅者的参数
    /// </summary>
    public class DgvRowsOpenEventArg
    {
        public List<DataGridViewRow> Items = new List<DataGridViewRow>();
    }
}
