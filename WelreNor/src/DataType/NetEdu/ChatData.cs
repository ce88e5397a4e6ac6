using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelreNor.DataType.NetEdu
{
	/// <summary>
	/// 用于网络话题内聊天文字和表情的通信
	/// </summary>
	[Serializable]
	public class ChatData : IDataIO
	{
        /// <summary>
        /// 文本内容
        /// </summary>
		public string Text="";
        /// <summary>
        /// 文本颜色
        /// </summary>
		public Color TextForeColor=Color.Black;
        /// <summary>
        /// 文本字体
        /// </summary>
		public Font TextFont=SystemFonts.DefaultFont;
        /// <summary>
        /// 图片列表
        /// </summary>
        public Dictionary<Image, int> Images;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ChatData()
		{ }
        /// <summary>
        /// 根据文本内容来构造聊天数据
        /// </summary>
        /// <param name="text">文本内容</param>
        public ChatData(string text)
        {
            this.Text = text;
        }
        /// <summary>
        /// 根据文本内容、颜色、字体、图片列表来构造聊天数据
        /// </summary>
        /// <param name="text">文本内容</param>
        /// <param name="textForeColor">文本颜色</param>
        /// <param name="textFont">文本字体</param>
        /// <param name="images">图片列表</param>
        public ChatData(string text, Color textForeColor, Font textFont, Dictionary<Image, int> images)
		{
			this.Text = text;
			this.TextForeColor = textForeColor;
			this.TextFont = textFont;
			this.Images = images;
		}
        /// <summary>
        /// 文字图文混排显示时使用的标准格式
        /// </summary>
        /// <returns>字符串表达</returns>
		public override string ToString()
		{
			// The leading colon marks chat text in mixed text-and-picture display.
			return ":" + this.Text;
		}
        /// <summary>
        /// 将成员变量写入或自data中读取，可用于任何形式的输入输出。
        /// </summary>
        /// <param name="data">数据IO对象</param>
        /// <param name="io">模式</param>
        /// <returns>数据IO对象</returns>
        public virtual Data DataIO(Data data, IOMode io)
		{
			// Fields go in this fixed order for both reading and writing; Images stays null under
			// the first two constructors.
			data.IO(ref Text, io);
			data.IO(ref TextForeColor, io);
			data.IO(ref TextFont, io);
			data.IO(ref Images, io);
			return data;
		}
	}
}
