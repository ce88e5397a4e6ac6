/*
 * Extends the standard text box with an optional numeric input rule and a large tooltip showing
 * the content. Under a numeric rule the box never stays empty, leading zeros are dropped as the
 * text changes, and on losing focus the text is parsed; if parsing fails, an error is shown and
 * the box takes focus back. The tooltip is one instance shared by every box of this type: it is
 * shown on mouse enter and on each text change, and destroyed on mouse leave.
 */
using WelreNor.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 文本框。
    /// </summary>
    public class Ctl_TextBox : TextBox
    {
        /// <summary>
        /// 文本框输入限制。
        /// </summary>
        public enum TextBoxInputLimit
        {
            /// <summary>
            /// 没有限制。
            /// </summary>
            None,
            /// <summary>
            /// 数字限制（支持整数和小数）。
            /// </summary>
            NumberOnly,
            /// <summary>
            /// 仅整数限制。
            /// </summary>
            IntOnly,
            /// <summary>
            /// 仅小数限制。
            /// </summary>
            FloatOnly,
        }
        

        TextBoxInputLimit _inputLimit;
        /// <summary>
        /// Static, so showing a tooltip from any box first disposes one that another box may still
        /// be showing.
        /// </summary>
        static Ctl_Tooltip _tooltip;
        bool _showContentBigTip = false;
        

        /// <summary>
        /// 是否鼠标悬停时大声提示内容。
        /// </summary>
        public bool ShowContentBigTip { get { return _showContentBigTip; } set { _showContentBigTip = value; } }
        /// <summary>
        /// 文本框输入限制。
        /// </summary>
        public TextBoxInputLimit InputLimit  { get { return _inputLimit; }
            set
            {
                _inputLimit = value;
                // 如果是数值限制，自动填充0并居右。
                if (_inputLimit == TextBoxInputLimit.IntOnly || _inputLimit == TextBoxInputLimit.FloatOnly || _inputLimit == TextBoxInputLimit.NumberOnly)
                {
                    // Switching to any numeric rule replaces the current text with 0 and puts the
                    // caret at the end; switching to None keeps the text.
                    SetTextAndFocusRight("0");
                }
            }
        }
        
        /// <summary>
        /// 数字值，相当于小数值，只有数字限制的文本框可用。
        /// </summary>
        public float NumberValue { get { return ConvertEx.ToFloat(this.Text); } }
        /// <summary>
        /// 整数值，只有数字限制的文本框可用。
        /// </summary>
        public int IntValue { get { return ConvertEx.ToInt(this.Text); } }
        /// <summary>
        /// 小数值，只有数字限制的文本框可用。
        /// </summary>
        public float FloatValue { get { return ConvertEx.ToFloat(this.Text); } }


        /// <summary>
        /// 设置文本并使光标跳转到末尾。
        /// </summary>
        private void SetTextAndFocusRight(string text)
        {
            this.Text = text;
            // Placing the caret after the last character lets typing continue after a value that
            // the code inserted.
            this.Select(this.Text.Length, 0);
        }
        

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            // 限制检查
            string err = null;

            if (InputLimit == TextBoxInputLimit.IntOnly)
            {
                int tmp = -1;
                if (!int.TryParse(Text, out tmp))
                    err = Text + " 不是有效的整数";
            }
            else if (InputLimit == TextBoxInputLimit.FloatOnly)
            {
                float tmp = -1;
                // TryParse uses the current culture, so the accepted decimal separator follows the
                // system settings.
                if (!float.TryParse(Text, out tmp))
                    err = Text + " 不是有效的数字";
            }
            else if (InputLimit == TextBoxInputLimit.NumberOnly)
            {
                int tmp1 = -1;
                float tmp2 = -1;
                // Accepts text that parses as either an int or a float.
                if (!int.TryParse(Text, out tmp1) && !float.TryParse(Text, out tmp2))
                    err = Text + " 不是有效的数字";
            }

            if (err != null)
            {
                MessageBox.Show(this, err, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Focus and SelectAll return the user to the box with the invalid text selected,
                // ready to be replaced.
                Focus();
                SelectAll();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // 数字框，如果为空变成0
            if (_inputLimit == TextBoxInputLimit.IntOnly ||
                _inputLimit == TextBoxInputLimit.FloatOnly ||
                _inputLimit == TextBoxInputLimit.NumberOnly)
            {
                // Setting Text here raises TextChanged again, so this method re-enters; the nested
                // call sees 0 and changes nothing more.
                if (string.IsNullOrEmpty(Text))
                    SetTextAndFocusRight("0");

                // Strips leading zeros one at a time unless a dot follows: 007 becomes 7, 00.5
                // becomes 0.5, and 0.5 stays. Each removal also re-enters this method.
                while (Text.Length >= 2 && Text[0] == '0' && Text[1] != '.')
                    SetTextAndFocusRight(Text.Remove(0, 1));
            }

            // Each nested call reaches this line only after its own corrections, so listeners see
            // the final text, possibly more than once.
            base.OnTextChanged(e);
            if (ShowContentBigTip)
                ShowTooltip();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (ShowContentBigTip)
                ShowTooltip();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // The tooltip is removed on leave even when ShowContentBigTip is off.
            DestroyTooltip();
        }


        // 显示提示
        void ShowTooltip()
        {
            // Destroying first keeps only one tooltip alive and lets it show the latest text.
            DestroyTooltip();

            _tooltip = new Ctl_Tooltip(Text);
            _tooltip.ShowEx(this);
        }

        // 销毁提示
        void DestroyTooltip()
        {
            if (_tooltip != null)
            {
                _tooltip.Dispose();
                _tooltip = null;
            }
        }
    }
}
