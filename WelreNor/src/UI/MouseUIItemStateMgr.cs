using System.Collections.Generic;
using System.Windows.Forms;

namespace WelreNor.UI
{
    /// <summary>
    /// 为控件内自绘的项目（IMouseUIItem）维护鼠标状态：鼠标所在的项目为 Hover，按下时为 Pushed，
    /// 其余为 Normal；状态改变时重绘控件。
    /// </summary>
    class MouseUIItemStateMgr
    {
        private readonly Control _owner;
        private readonly List<IMouseUIItem> _items = new List<IMouseUIItem>();

        public MouseUIItemStateMgr(Control owner)
        {
            _owner = owner;
            _owner.MouseMove += (s, e) => Update(e, MouseUIItemState.Hover);
            _owner.MouseDown += (s, e) => Update(e, e.Button == MouseButtons.Left ? MouseUIItemState.Pushed : MouseUIItemState.Hover);
            _owner.MouseUp += (s, e) => Update(e, MouseUIItemState.Hover);
            _owner.MouseLeave += (s, e) => SetStates(null, MouseUIItemState.Normal);
        }

        /// <summary>
        /// 加入一个由本管理器维护状态的项目。
        /// </summary>
        public void AddItem(IMouseUIItem item)
        {
            _items.Add(item);
        }

        private void Update(MouseEventArgs e, MouseUIItemState state)
        {
            // 重叠时取后加入的项目（它画在上面）
            IMouseUIItem hit = null;
            foreach (var item in _items)
            {
                if (item.Bounds.Contains(e.Location))
                    hit = item;
            }
            // 按住鼠标移动时，按下的项目保持 Pushed
            if (hit != null && e.Button == MouseButtons.Left && hit.State == MouseUIItemState.Pushed)
                state = MouseUIItemState.Pushed;
            SetStates(hit, state);
        }

        private void SetStates(IMouseUIItem hit, MouseUIItemState hitState)
        {
            bool changed = false;
            foreach (var item in _items)
            {
                var state = (item == hit) ? hitState : MouseUIItemState.Normal;
                if (item.State != state)
                {
                    item.State = state;
                    changed = true;
                }
            }
            if (changed)
                _owner.Invalidate();
        }
    }
}
