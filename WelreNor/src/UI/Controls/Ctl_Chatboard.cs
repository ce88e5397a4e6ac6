/*
 * Provides a chat panel with a read-only history box above an input box and a toolbar. The input
 * box's text, the current color and font, and its image-to-position map are wrapped into a fresh
 * ChatData whenever the ChatData property is read. Sending runs through PerformSendMsgAction,
 * reached by Enter or Ctrl+Enter (whichever send-mode item is checked) or by the send button. It
 * raises OnSendMsg for every subscriber, echoes the message into the history box and resets the
 * input box. History can be saved to and loaded from RichText files named by a key under the
 * user's chat-history folder.
 */
using WelreNor.Misc;
using WelreNor.UI;
using WelreNor.UI.Controls;
using WelreNor.DataType.NetEdu;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WelreNor.ResMgr;
using WelreNor.DataType;
using Microsoft.VisualBasic.Devices;
using WelreNor.DataMgr;

namespace WelreNor.UI.Controls
{
    public partial class Ctl_Chatboard : UserControl
    {
        /// <summary>
        /// Raised once per non-empty send, with this control and the ChatData read at that moment;
        /// each handler is called in turn through DynamicInvoke.
        /// </summary>
        public delegate void SendEventHandler(Ctl_Chatboard chatboard, ChatData chatdata);
        public event SendEventHandler OnSendMsg;

        /// <summary>
        /// Raised when the voice toggle's checked state changes, passing the new state.
        /// </summary>
        public delegate void VoiceChatEnableChangedEventHandler(bool enabled);
        public event VoiceChatEnableChangedEventHandler VoiceChatEnableChanged;

        /// <summary>
        /// Raised from the history toggle with its new checked state.
        /// </summary>
        public delegate void ShowChatHistory(bool showOrHide);
        public event ShowChatHistory OnShowChatHistory;

        private Color _currTextColor = Color.Black;
        private Font _currTextFont = SystemFonts.DefaultFont;

        /// <summary>
        /// 当前输入文字颜色
        /// </summary>
        public Color CurrTextColor
        {
            get { return _currTextColor; }
            set
            {
                // Fills the button's own image with the chosen color so it works as a color
                // swatch, then redraws the button.
                Graphics.FromImage(_tsmiColor.Image).Clear(value);
                _tsmiColor.Invalidate();
                // Recolors all existing input text, then collapses the selection to the end so the
                // caret sits after the text and further typing carries the new color.
                _inputBox.SelectAll();
                _inputBox.SelectionColor = value;
                _inputBox.SelectionStart = _inputBox.TextLength;
                _inputBox.SelectionLength = 0;
                _currTextColor = value;
            }
        }

        /// <summary>
        /// 当前输入文字字体
        /// </summary>
        public Font CurrTextFont
        {
            get { return _currTextFont; }
            set
            {
                // A null or equal font is ignored. Because _currTextFont already starts as
                // SystemFonts.DefaultFont, the constructor's assignment stops here and the input
                // box keeps its designer font.
                if (value == null || value.Equals(_currTextFont))
                    return;
                _inputBox.SelectAll();
                _inputBox.SelectionFont = value;
                _inputBox.SelectionStart = _inputBox.TextLength;
                _inputBox.SelectionLength = 0;
                _currTextFont = value;
            }
        }

        /// <summary>
        /// 根据输入框内容生成的聊天数据
        /// </summary>
        public ChatData ChatData
        {
            get
            {
                // Builds a new object on every read, so PerformSendMsgAction's two reads give the
                // handlers and the local echo separate instances.
                var chatData = new ChatData(_inputBox.Text, CurrTextColor, _currTextFont, _inputBox.Images);
                return chatData;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The border is painted over the background on every paint; ResizeRedraw, set in the
            // constructor, makes a resize repaint the whole control so the border follows the new
            // size.
            PaintEx.FillControlBorder(e.Graphics, ClientRectangle);
        }

        public Ctl_Chatboard()
        {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, true);

            // Runs the full color setter, so the swatch is painted and the input box colored at
            // startup.
            CurrTextColor = Color.Black;
            CurrTextFont = SystemFonts.DefaultFont;
        }

        /// <summary>
        /// 窗口句柄被摧毁
        /// </summary>
        protected override void DestroyHandle()
        {
            base.DestroyHandle();
        }

        private void _inputBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // In Ctrl+Enter mode the check needs a line-feed key char with Control as the only
            // modifier; in Enter mode a carriage return is enough.
            if (_tsmiSendByCtrlEnter.Checked && e.KeyChar == '\n' && Control.ModifierKeys == Keys.Control)
            { PerformSendMsgAction(); return; }

            if (_tsmiSendByEnter.Checked && e.KeyChar == '\r')
            { PerformSendMsgAction(); return; }
        }

        private void _tsbImage_Click(object sender, EventArgs e)
        {
            // Only bitmap, JPEG, GIF and PNG files are offered; the chosen image is inserted at
            // the caret, and cancelling does nothing.
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "图片文件(*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                _inputBox.InsertImage(Res.GetImageFromFullPath(openFileDialog.FileName),
                                      _inputBox.SelectionStart);
        }

        private void _tsbCaptureScreen_Click(object sender, EventArgs e)
        {
            // The region the capture form returns on OK is inserted at the caret like a picked
            // file.
            var captureScreenForm = new Form_CaptureScreen();
            if (captureScreenForm.ShowDialog() == DialogResult.OK)
                _inputBox.InsertImage(captureScreenForm.SelectedArea,
                                     _inputBox.SelectionStart);
        }

        private void _tsbSend_Click(object sender, EventArgs e)
        {
            // Adds the line break Enter would have typed. In Enter mode PerformSendMsgAction
            // strips "\n" characters and appends exactly one line break again.
            _inputBox.AppendText(Environment.NewLine);
            PerformSendMsgAction();
        }

        private void _tsbVoiceChat_CheckedChanged(object sender, EventArgs e)
        {
            if (VoiceChatEnableChanged != null)
            {
                // Each subscriber receives the button's current checked state.
                var invokeListArr = VoiceChatEnableChanged.GetInvocationList();
                foreach (var d in invokeListArr)
                    d.DynamicInvoke(new object[] { _tsbVoiceChat.Checked });
            }
        }

        //关于发表内容的数据读取与保存.
        public void LoadChatHistory(string key)
        {
            // The key is appended straight onto the folder path, so it acts as the file name. A
            // missing file leaves the current content in place.
            string path = PathConst.GetUserDataFolder_ChatHistory(AccountMgr.MeId) + key;
            if (File.Exists(path))
                _rtbChatContent.LoadFile(path, RichTextBoxStreamType.RichText);

            // Puts the caret at MaxLength, past the text, and scrolls to it so the newest lines
            // are shown.
            _rtbChatContent.SelectionStart = _rtbChatContent.MaxLength;
            _rtbChatContent.ScrollToCaret();
        }
        public void SaveChatHistory(string key)
        {
            string path = PathConst.GetUserDataFolder_ChatHistory(AccountMgr.MeId) + key;
            // Overwrites the file with the whole history box as RichText.
            _rtbChatContent.SaveFile(path, RichTextBoxStreamType.RichText);
        }

        public void FocusInputBox()
        {
            _inputBox.Focus();
        }

        /// <summary>
        /// 外部代码调用，添加聊天内容。
        /// </summary>
        public void AppendChatContent(string nameOfSender, ChatData chatData)
        {
            // Header line: sender name and the current local time in brackets, in the speaker-name
            // color.
            _rtbChatContent.AppendText(nameOfSender + " " + "[" + DateTime.Now.ToString() + "]", Colors.ChatSpeekerNameTextColor, 2);
            _rtbChatContent.AppendText(Environment.NewLine);

            // Image positions in ChatData are offsets from the message start. The base counts each
            // image already in the box as one position beyond TextLength; e.g. 40 characters and 2
            // images give 42, so an image at offset 5 goes to 47.
            int cpStart = _rtbChatContent.TextLength + _rtbChatContent.Images.Count;
            _rtbChatContent.AppendText(chatData.Text, chatData.TextForeColor, chatData.TextFont, 8);
            foreach (var pair in chatData.Images)
                _rtbChatContent.InsertImage(pair.Key, cpStart + pair.Value);
        }
        public void ClearChatContent()
        {
            _rtbChatContent.Clear();
        }

        /// <summary>
        /// 执行发送消息的操作。内部调用。
        /// </summary>
        private void PerformSendMsgAction()
        {
            // Enter mode removes every "\n" from the text and then ends it with one line break.
            if (_tsmiSendByEnter.Checked)
            {
                _inputBox.Text = _inputBox.Text.Replace("\n", "");
                _inputBox.AppendText(Environment.NewLine);
            }

            //检查是否为空
            string msg = _inputBox.Text;
            // Text made only of spaces, CR and LF with no images counts as empty. The red warning
            // is added only if the history does not already end with it, under either line ending.
            if (msg.Trim(new[] { ' ', '\r', '\n' }).Length == 0 && _inputBox.Images.Count == 0)
            {
                string str = "不能发送空内容！";
                if (!_rtbChatContent.Text.EndsWith(str + "\r\n") && !_rtbChatContent.Text.EndsWith(str + "\n"))
                {
                    _rtbChatContent.AppendText(str, Color.Red, 0);
                    _rtbChatContent.AppendText(Environment.NewLine);
                }
            }
            else
            {
                // With no subscriber nothing is sent or echoed, but the input box is still reset
                // below.
                if (OnSendMsg != null)
                {
                    //发送前检查是否包含超大尺寸图片，超过阈值时询问是否缩小发送
                    var ImageChanged = false;
                    // Compared against width times height: 1024×768 = 786432 exceeds it and
                    // prompts, while 800×600 = 480000 does not.
                    const int MAX_IM_IMAGE = 617232;
                    foreach (var img in _inputBox.Images.Keys)
                    {
                        if ((img.Width * img.Height) > MAX_IM_IMAGE)
                        {
                            // One prompt per oversized image; a single Yes turns on shrinking for
                            // the whole message.
                            var user = Form_MessageBox.ShowDialog(this, "图片过大，可能传输很久，缩小发送吗？", "提示", MessageBoxButtons.YesNo);
                            if (user == DialogResult.Yes)
                                ImageChanged = true;
                        }
                    }

                    //存在大图且用户选择压缩发送
                    if (ImageChanged)
                    {
                        // The copy lets the loop add to and remove from the live map while
                        // enumerating. Every image in it, not only oversized ones, goes through
                        // LimitImageSize and keeps its original position.
                        Dictionary<Image, int> tempDictionary;
                        //复制一份当前图片集合
                        lock (_inputBox.Images)
                            tempDictionary = new Dictionary<Image, int>(_inputBox.Images);
                        //遍历临时集合，在输入框的图片集合中以缩小后的图片替换原图，位置不变
                        foreach (var imagepair in tempDictionary)
                        {
                            _inputBox.Images.Add(ImageHelper.LimitImageSize(imagepair.Key, MAX_IM_IMAGE), imagepair.Value);
                            _inputBox.Images.Remove(imagepair.Key);
                        }
                    }

                    //发送联络数据包
                    var invokeListArr = OnSendMsg.GetInvocationList();
                    // ChatData is read here, after any shrinking, so handlers see the replaced
                    // images.
                    foreach (var d in invokeListArr)
                        d.DynamicInvoke(new object[] { this, ChatData });

                    //添加到本地会话框内
                    AppendChatContent(AccountMgr.Me.ToString_AccountName(), ChatData);
                }
            }

            //将输入框重置
            _inputBox.Text = "";
            // Reapplies the current color and font to the emptied box so the next message starts
            // in them; clearing the image map keeps old images out of the next ChatData.
            _inputBox.SelectAll();
            {
                _inputBox.SelectionColor = CurrTextColor;
                _inputBox.SelectionFont = CurrTextFont;
            }
            _inputBox.Images.Clear();
        }

        /// <summary>
        /// 选择发送聊天文本模式。
        /// </summary>
        private void _tsmiSendMode_Click(object sender, EventArgs e)
        {
            // The send-mode items act as a radio group. The clicked item becomes checked and every
            // other menu item in its owner is unchecked, and _inputBox_KeyPress reads these flags.
            var toolStripMenuItem = sender as ToolStripMenuItem;
            if (toolStripMenuItem == null)
                return;

            var toolStrip = toolStripMenuItem.Owner;
            if (toolStrip != null)
            {
                foreach (var item in toolStrip.Items)
                {
                    var style = item as ToolStripMenuItem;
                    if (style != null)
                        style.Checked = (style == toolStripMenuItem);
                }
            }
        }

        /// <summary>
        /// 文字颜色选择的按钮点下时，响应事件。
        /// </summary>
        private void _tsmiColor_MouseDown(object sender, MouseEventArgs e)
        {
            var form = new Form_Colorbox();
            // Converts the button's top-left to screen coordinates and lifts the popup by its own
            // height, so the popup opens just above the button.
            var a = _tsmiColor.Bounds.Location;
            a = _tsmiColor.Owner.PointToScreen(a);
            a.Offset(0, -form.Height);
            form.Location = a;
            form.ColorSelected += colorform_ColorSelected;

            // Each mouse-down creates and shows a new popup owned by this control, without waiting
            // for it; the current color is preselected after showing.
            form.Show(this);
            form.SelectedColor = CurrTextColor;

        }

        //选择了一种颜色后的操作
        private void colorform_ColorSelected(Color selectedColor)
        {
            // Goes through the property setter, which repaints the swatch and recolors the input
            // text.
            CurrTextColor = selectedColor;
        }

        /// <summary>
        /// 文字字体选择的按钮点下时，响应事件。
        /// </summary>
        private void _tsbFont_MouseDown(object sender, MouseEventArgs e)
        {
            var form = new Form_Fontbox();
            // Positions the font popup above its button in the same way as the color popup.
            var a = _tsbFont.Bounds.Location;
            a = _tsbFont.Owner.PointToScreen(a);
            a.Offset(0, -form.Height);
            form.Location = a;
            form.FontSelected += fontform_FontSelected;

            form.Show(this);
            form.SelectedFont = CurrTextFont;
        }

        //选择了一款字体后的操作
        private void fontform_FontSelected(Font selectedFont)
        {
            // The setter ignores null or unchanged fonts.
            CurrTextFont = selectedFont;
        }

        /// <summary>
        /// 聊天框中文字已更改的操作
        /// </summary>
        private void _rtbChatContent_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 聊天框中的复制操作
        /// </summary>
        private void _tsmiCopy_Click(object sender, EventArgs e)
        {
            // Copy is done by sending Ctrl+C to the focused control and waiting until the
            // keystrokes are processed.
            var keyBoard = new Keyboard();
            keyBoard.SendKeys("^(C)", true);
        }

        //聊天框中的粘贴操作。
        private void _tsmiPaste_Click(object sender, EventArgs e)
        {
            // Paste sends Ctrl+V the same way.
            var keyBoard = new Keyboard();
            keyBoard.SendKeys("^(V)", true);
        }

        private void _tsbShowChatHistory_CheckedChanged(object sender, EventArgs e)
        {
            // Forwards the toggle's new state only when a handler is attached.
            if (OnShowChatHistory != null)
                OnShowChatHistory(_tsbShowChatHistory.Checked);
        }
    }
}
