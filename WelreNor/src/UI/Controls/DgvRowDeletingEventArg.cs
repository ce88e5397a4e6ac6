using System.Collections.Generic;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 删除勾选行时传给订阅者的参数：订阅者删除成功的行把 Deleted 置为 true
    /// </summary>
    public class DgvRowDeletingEventArg
    {
        public List<DgvRowDeleting> Items = new List<DgvRowDeleting>();
    }

    public class DgvRowDeleting
    {
        public DataGridViewRow DgvRow;
        public bool Deleted;

        public DgvRowDeleting(DataGridViewRow row, bool deleted)
        {
            DgvRow = row;
            Deleted = deleted;
        }
    }
}
