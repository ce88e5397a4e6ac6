using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WelreNor.UI.Controls
{
    /// <summary>
    /// 图文混排的 RichTextBox：Images 记录插入的图片及其字符位置；AppendText 可指定颜色、字体和缩进。
    /// </summary>
    public class Ctl_RichTextBoxEx : RichTextBox
    {
        private readonly Dictionary<Image, int> _images = new Dictionary<Image, int>();

        public Ctl_RichTextBoxEx()
        {
        }

        public Ctl_RichTextBoxEx(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// 插入的图片及其字符位置。
        /// </summary>
        public Dictionary<Image, int> Images
        {
            get { return _images; }
        }

        /// <summary>
        /// 在字符位置 position 处插入图片。
        /// </summary>
        public void InsertImage(Image img, int position)
        {
            if (img == null) return;
            if (position < 0) position = 0;
            if (position > TextLength) position = TextLength;
            _images[img] = position;
            Select(position, 0);
            SelectedRtf = ToRtf(img);
        }

        /// <summary>
        /// 以颜色 color、左缩进 indent（像素）在末尾追加文字。
        /// </summary>
        public void AppendText(string text, Color color, int indent)
        {
            AppendText(text, color, null, indent);
        }

        /// <summary>
        /// 以颜色 color、字体 font、左缩进 indent（像素）在末尾追加文字。
        /// </summary>
        public void AppendText(string text, Color color, Font font, int indent)
        {
            int start = TextLength;
            AppendText(text);
            Select(start, TextLength - start);
            SelectionColor = color;
            if (font != null)
                SelectionFont = font;
            SelectionIndent = indent;
            Select(TextLength, 0);
        }

        /// <summary>
        /// 图片的 RTF 表达（PNG 数据，按屏幕分辨率换算为缇）。
        /// </summary>
        private static string ToRtf(Image img)
        {
            byte[] png;
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            var sb = new StringBuilder();
            sb.Append(@"{\rtf1{\pict\pngblip");
            sb.AppendFormat(@"\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} ",
                img.Width, img.Height, img.Width * 15, img.Height * 15);
            foreach (byte b in png)
                sb.Append(b.ToString("x2"));
            sb.Append("}}");
            return sb.ToString();
        }
    }
}
