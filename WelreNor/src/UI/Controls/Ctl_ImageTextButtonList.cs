using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 可滚动的图片文字按钮列表。按钮以 key（控件名）区分，按 ItemLayoutStyle 纵向或横向排列，
    /// 高度（横向时为宽度）为 0 的按钮不占位置。
    /// </summary>
    public class Ctl_ImageTextButtonList : Panel, ICtl_ImageTextButtonList
    {
        /// <summary>
        /// 单击了列表中的按钮。
        /// </summary>
        public event ClickRichButtonEventHandler ClickRichButton;
        /// <summary>
        /// 双击了列表中的按钮。
        /// </summary>
        public event DoubleClickRichButtonEventHandler DoubleClickRichButton;

        public Ctl_ImageTextButtonList()
        {
            AutoScroll = true;
            ItemBackColorTL = ItemBackColorBR = ItemBackColorHover = ItemBackColorPushed = Color.Transparent;
            ItemFont = Font;
            ItemLayoutStyle = RichButtonListItemLayoutStyle.V;
            ItemMargin = new Point(1, 2);
            ItemTextAnchor = AnchorStyles.None;
            ItemWidthOrHeight = 23;
        }

        #region 按钮外观
        public Color ItemBackColorTL { get; set; }
        public Color ItemBackColorBR { get; set; }
        public Color ItemBackColorHover { get; set; }
        public Color ItemBackColorPushed { get; set; }
        public Image ItemBackImageNormal { get; set; }
        public Image ItemBackImageHover { get; set; }
        public Image ItemBackImagePushed { get; set; }
        public Image ItemBackImageDisabled { get; set; }
        public Font ItemFont { get; set; }
        public AnchorStyles ItemTextAnchor { get; set; }
        /// <summary>
        /// 按钮的选中方式。
        /// </summary>
        public ImageTxtButtonListItemCheckMode ItemCheckMode { get; set; }
        /// <summary>
        /// 纵向（V）或横向（H）排列。
        /// </summary>
        public RichButtonListItemLayoutStyle ItemLayoutStyle { get; set; }
        /// <summary>
        /// 按钮间距：X 为横向，Y 为纵向。
        /// </summary>
        public Point ItemMargin { get; set; }
        /// <summary>
        /// 纵向排列时按钮的高度，横向排列时按钮的宽度。
        /// </summary>
        public int ItemWidthOrHeight { get; set; }
        /// <summary>
        /// 是否按文字自动计算按钮的高度（横向时为宽度）。
        /// </summary>
        public bool ItemWidthOrHeightAutomatic { get; set; }
        #endregion

        /// <summary>
        /// 已选中的按钮（每次返回新的列表）。
        /// </summary>
        public List<Ctl_ImageTextButton> CheckedButtons
        {
            get
            {
                var ret = new List<Ctl_ImageTextButton>();
                foreach (Control ctl in Controls)
                {
                    var button = ctl as Ctl_ImageTextButton;
                    if (button != null && button.IsChecked)
                        ret.Add(button);
                }
                return ret;
            }
        }

        #region ICtl_ImageTextButtonList
        public void Add(string key, string text, object tag)
        {
            var button = new Ctl_ImageTextButton();
            button.Name = key;
            button.Text = text;
            button.Tag = tag;
            button.Font = ItemFont;
            button.TextAnchor = ItemTextAnchor;
            button.TextMargin = ItemMargin.X + 2;
            button.BackColorTL = ItemBackColorTL;
            button.BackColorBR = ItemBackColorBR;
            button.BackColorHover = ItemBackColorHover;
            button.BackColorPushed = ItemBackColorPushed;
            button.ImgNormal = ItemBackImageNormal;
            button.ImgHover = ItemBackImageHover;
            button.ImgPush = ItemBackImagePushed;
            button.ImgDisabled = ItemBackImageDisabled;
            button.AutoChangeCheckStateOnClick = (ItemCheckMode == ImageTxtButtonListItemCheckMode.Multi);
            int size = ItemSize(button);
            if (ItemLayoutStyle == RichButtonListItemLayoutStyle.V)
                button.Height = size;
            else
                button.Width = size;
            button.MouseClick += Item_MouseClick;
            button.MouseDoubleClick += Item_MouseDoubleClick;
            Controls.Add(button);
            PerformLayoutCustomly();
        }

        public bool Contains(string key)
        {
            return Controls.ContainsKey(key);
        }

        public Ctl_ImageTextButton Find(string key)
        {
            return Controls[key] as Ctl_ImageTextButton;
        }

        public void BringItemToFront(string key)
        {
            var item = Find(key);
            if (item != null)
                BringItemToFront(item);
        }

        public void BringItemToFront(Control item)
        {
            Controls.SetChildIndex(item, 0);
            PerformLayoutCustomly();
        }

        public void Clear()
        {
            while (Controls.Count > 0)
                Controls[0].Dispose();
            PerformLayoutCustomly();
        }

        public void Remove(string key)
        {
            var item = Find(key);
            if (item != null)
                item.Dispose();
            PerformLayoutCustomly();
        }
        #endregion

        /// <summary>
        /// 按控件顺序重新排列按钮；高度（横向时为宽度）为 0 的按钮不占位置。
        /// </summary>
        public void PerformLayoutCustomly()
        {
            SuspendLayout();
            Point scroll = AutoScrollPosition;
            int pos = 0;
            foreach (Control ctl in Controls)
            {
                if (ItemLayoutStyle == RichButtonListItemLayoutStyle.V)
                {
                    int width = ClientSize.Width - 2 * ItemMargin.X;
                    ctl.SetBounds(ItemMargin.X + scroll.X, pos + scroll.Y, width > 0 ? width : 0, ctl.Height);
                    if (ctl.Height > 0) pos += ctl.Height + ItemMargin.Y;
                }
                else
                {
                    int height = ClientSize.Height - 2 * ItemMargin.Y;
                    ctl.SetBounds(pos + scroll.X, ItemMargin.Y + scroll.Y, ctl.Width, height > 0 ? height : 0);
                    if (ctl.Width > 0) pos += ctl.Width + ItemMargin.X;
                }
            }
            ResumeLayout(false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PerformLayoutCustomly();
        }

        private int ItemSize(Ctl_ImageTextButton button)
        {
            if (!ItemWidthOrHeightAutomatic)
                return ItemWidthOrHeight;
            Size text = TextRenderer.MeasureText(button.Text, button.Font);
            return (ItemLayoutStyle == RichButtonListItemLayoutStyle.V ? text.Height : text.Width) + 2 * button.TextMargin;
        }

        private void Item_MouseClick(object sender, MouseEventArgs e)
        {
            var button = (Ctl_ImageTextButton)sender;
            if (ItemCheckMode == ImageTxtButtonListItemCheckMode.Single)
            {
                foreach (Control ctl in Controls)
                {
                    var other = ctl as Ctl_ImageTextButton;
                    if (other != null)
                        other.IsChecked = (other == button);
                }
            }
            if (ClickRichButton != null)
                ClickRichButton(button, e);
        }

        private void Item_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (DoubleClickRichButton != null)
                DoubleClickRichButton((Ctl_ImageTextButton)sender, e);
        }
    }
}
