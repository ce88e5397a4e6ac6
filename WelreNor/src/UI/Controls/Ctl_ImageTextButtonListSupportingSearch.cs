/*
 * Filters a vertical list of image-text buttons by space-separated keywords typed into a text box.
 * Typing or clicking the search image calls ShowContactsByKeyword, which shows matching buttons at
 * the list's item height and hides the rest by setting their height to 0. SearchedButtons then
 * reads that height back to tell which buttons are visible. The text box's designer text acts as a
 * placeholder: it is cleared on click, restored on leave when the box is empty, and never
 * searched. Click and double-click events from the inner list are passed on to this control's own
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelreNor.DataType;

namespace WelreNor.UI.Controls
{
    public partial class Ctl_ImageTextButtonListSupportingSearch : UserControl
    {
        /// <summary>
        /// Placeholder text, read from the text box after InitializeComponent so it equals the
        /// designer text.
        /// </summary>
        string _searchkeywordDefault;

        /// <summary>
        /// 创建一个新的实例。
        /// </summary>
        public Ctl_ImageTextButtonListSupportingSearch()
        {
            InitializeComponent();
            _searchkeywordDefault = _tbKeyword.Text;
        }

        /// <summary>
        /// 搜索的关键词。
        /// </summary>
        public string SearchKeyword
        {
            set { _tbKeyword.Text = value; }
            get { return _tbKeyword.Text; }
        }

        /// <summary>
        /// 被搜索出来的按钮（对应于搜索框中的关键词）。
        /// </summary>
        public Ctl_ImageTextButton[] SearchedButtons
        {
            get
            {
                var ret = new System.Collections.Generic.List<Ctl_ImageTextButton>();
                foreach (System.Windows.Forms.Control ctl in this.ButtonList.Controls)
                {
                    var button = ctl as Ctl_ImageTextButton;
                    // Height is the visibility marker: ShowContactsByKeyword sets hidden buttons
                    // to 0, so Height > 0 means the button matched the last search.
                    if (button != null && button.Height > 0)
                    {
                        ret.Add(button);
                    }
                }
                return ret.ToArray();
            }
        }

        /// <summary>
        /// 已被选中的按钮，如果没有任何按钮被选中，返回搜索出来的按钮。
        /// </summary>
        public Ctl_ImageTextButton[] CheckedButtonsOrSearchButtons
        {
            get
            {
                var ret = this.ButtonList.CheckedButtons;
                // Falls back to the searched buttons only when no button is checked; checked
                // buttons are never mixed with searched ones.
                if (ret.Count == 0)
                {
                    ret.AddRange(this.SearchedButtons);
                }
                return ret.ToArray();
            }
        }

        /// <summary>
        /// 获取图片文字按钮列表。
        /// </summary>
        public Ctl_ImageTextButtonList ButtonList
        {
            get { return _richButtonList; }
        }

        void ShowContactsByKeyword(string keyword)
        {
            // Repeated spaces give no empty keys, so "a  b" yields ["a", "b"].
            var keys = keyword.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (System.Windows.Forms.Control ctl in _richButtonList.Controls)
            {
                // A control whose Tag does not implement IMatchKeyword is hidden, unless the
                // empty-keyword pass below shows it again.
                if (ctl.Tag is IMatchKeyword && (ctl.Tag as IMatchKeyword).MatchKeyword(keys))
                {
                    ctl.Height = _richButtonList.ItemWidthOrHeight;
                }
                else
                {
                    ctl.Height = 0;
                }
            }
            // An empty keyword shows every control and overrides the match pass. A whitespace-only
            // keyword is not empty: it gives zero keys and leaves each button to MatchKeyword.
            if (string.IsNullOrEmpty(keyword))
            {
                foreach (System.Windows.Forms.Control ctl in _richButtonList.Controls)
                {
                    ctl.Height = _richButtonList.ItemWidthOrHeight;
                }
            }
            _richButtonList.PerformLayoutCustomly();
        }

        private void _tbKeyword_TextChanged(object sender, EventArgs e)
        {
            // Skipping the placeholder stops the text that _tbKeyword_Leave restores from being
            // run as a search.
            if (_tbKeyword.Text != _searchkeywordDefault)
                ShowContactsByKeyword(_tbKeyword.Text);
        }

        private void _tbKeyword_MouseClick(object sender, MouseEventArgs e)
        {
            _tbKeyword.SelectAll();
            // Clearing raises TextChanged with an empty string, which shows all buttons again.
            if (_tbKeyword.Text == _searchkeywordDefault) _tbKeyword.Clear();
        }

        private void _tbKeyword_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_tbKeyword.Text)) _tbKeyword.Text = _searchkeywordDefault;
        }

        private void _richButtonList_ClickButton(Ctl_ImageTextButton sender, MouseEventArgs e)
        {
            if (ClickRichButton != null)
            {
                // Each handler is invoked in turn with the inner list's sender and mouse
                // arguments.
                foreach (ClickRichButtonEventHandler inv in ClickRichButton.GetInvocationList())
                {
                    inv(sender, e);
                }
            }
        }

        /// <summary>
        /// 双击了按钮。
        /// </summary>
        public event DoubleClickRichButtonEventHandler DoubleClickRichButton;
        private void _richButtonList_DoubleClickRichButton(Ctl_ImageTextButton sender, MouseEventArgs e)
        {
            if (DoubleClickRichButton != null)
            {
                foreach (DoubleClickRichButtonEventHandler inv in DoubleClickRichButton.GetInvocationList())
                {
                    inv(sender, e);
                }
            }
        }
        /// <summary>
        /// 按下了 ButtonList 中的图片文字按钮之一（鼠标点击了图片文字按钮或者被 Tabbed）。
        /// </summary>
        public event ClickRichButtonEventHandler ClickRichButton;

        private void _picboxSearch_Click(object sender, EventArgs e)
        {
            // Same placeholder guard as _tbKeyword_TextChanged, so clicking the search image while
            // the hint is shown does nothing.
            if (_tbKeyword.Text != _searchkeywordDefault)
                ShowContactsByKeyword(_tbKeyword.Text);
        }
    }
}
