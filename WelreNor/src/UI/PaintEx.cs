/*
 * Static GDI+ drawing helpers for custom control painting: plain and coloured borders, rounded
 * borders made of several rings, a fading outline, nine-slice image stretching in colour or in
 * disabled gray, and centred text. Each method draws directly on the caller's Graphics. Pens and
 * brushes made here are disposed in using blocks, while the brush and font for text come from the
 * caller. The gray nine-slice variant cuts the image into cells and hands each one to
 * DrawImageGray, which rescales it and paints it through ControlPaint.DrawImageDisabled. No method
 * keeps state between calls.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelreNor.UI
{
    /// <summary>
    /// 绘图类
    /// </summary>
    public class PaintEx
    {
        /// <summary>
        /// 绘制控件外框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="clientRectangle"></param>
        /// <param name="borderWidth"></param>
        public static void DrawControlBorder(Graphics g, Rectangle clientRectangle, int? borderWidth)
        {
            // A null width falls back to 2 pixels. The pen strokes centred on the rectangle's
            // edges, so part of the line can fall outside clientRectangle.
            if (borderWidth == null)
            {
                borderWidth = 2;
            }
            // This overload takes its colour from Colors.ControlBorder and draws on the rectangle
            // as given, with no inset.
            using (Pen pen = new Pen(Colors.ControlBorder, borderWidth.Value))
            {
                g.DrawRectangle(pen, clientRectangle);
            }
        }

        /// <summary>
        /// 绘制控件外框
        /// </summary>
        /// <param name="g"></param>
        /// <param name="clientRectangle"></param>
        /// <param name="borderWidth"></param>
        public static void DrawControlBorder(Graphics g, Rectangle clientRectangle, Color color, int? borderWidth)
        {
            // A null width again means 2.
            if (borderWidth == null)
            {
                borderWidth = 2;
            }

            // Shrinks the rectangle by half the pen width on each side so the centred stroke stays
            // within the given bounds. Width 4 gives Inflate(-2, -2), and an odd width such as 3
            // rounds the half down to 1. The rectangle is a struct copy, so the caller's value is
            // not changed.
            clientRectangle.Inflate(-borderWidth.Value / 2, -borderWidth.Value / 2);

            using (Pen pen = new Pen(color, borderWidth.Value))
            {
                g.DrawRectangle(pen, clientRectangle);
            }
        }

        /// <summary>
        /// 填充控件
        /// </summary>
        /// <param name="g"></param>
        /// <param name="clientRectangle"></param>
        public static void FillControlBorder(Graphics g, Rectangle clientRectangle)
        {
            // Fills the whole rectangle with the border colour, with no inset.
            using (Brush brush = new SolidBrush(Colors.ControlBorder))
            {
                g.FillRectangle(brush, clientRectangle);
            }
        }

        /// <summary>
        /// 绘制带边框的矩形
        /// </summary>
        /// <param name="g">画板对象</param>
        /// <param name="rect">矩形</param>
        /// <param name="lineWidth">边框线宽</param>
        /// <param name="outcolor">边框外侧颜色</param>
        /// <param name="incolor">默认颜色</param>
        /// <param name="roundCornerWidth">圆角大小，为0时则直角</param>
        public static void DrawRectangle(Graphics g, Rectangle rect, int lineWidth, Color outcolor, Color incolor, int roundCornerWidth)
        {
            // Draws lineWidth one-pixel outlines, each further inside than the last. The first
            // lineWidth / 2 rings use outcolor and the rest use incolor. With lineWidth 5, rings 0
            // and 1 are outcolor and rings 2 to 4 are incolor. A lineWidth of 0 or less draws
            // nothing.
            Rectangle rectOld = rect;
            for (int i = 0; i < lineWidth; i++)
            {
                using (Pen pen = new Pen(i < lineWidth / 2 ? outcolor : incolor, 1))
                {
                    // Every ring gets its shape from the corner-arc overload of CalcRoundRectPath,
                    // with the same roundCornerWidth.
                    g.DrawPath(pen, GraphicsPathHelper.CalcRoundRectPath(rectOld, roundCornerWidth));
                    // The inset is applied after each ring, so ring i sits i pixels in. A rect 20
                    // wide with lineWidth 3 gives rings 20, 18 and 16 wide.
                    rectOld.Inflate(-1, -1);
                }
                
            }
        }

        /// <summary>
        /// 绘制渐变矩形
        /// </summary>
        /// <param name="g">画板对象</param>
        /// <param name="rect">矩形</param>
        /// <param name="gradientSize">渐变大小</param>
        /// <param name="linecolor">线条颜色</param>
        public static void DrawRectangle(Graphics g, Rectangle rect, int gradientSize, Color linecolor)
        {
            for (int i = 0; i < gradientSize; i++)
            {
                // Alpha falls linearly from 255, and the cast truncates. With gradientSize 4 the
                // alphas are 255, 191, 127 and 63. Because i stays below gradientSize, the
                // outermost ring is never fully transparent, and a gradientSize of 0 skips the
                // loop and its division.
                int alpha = (int)(255 - (255 * ((double)i / (double)gradientSize)));

                // rc is copied from rect on each pass, so ring i grows i pixels on each side of
                // the original rectangle, not of the previous ring.
                Rectangle rc = rect;
                rc.Inflate(i, i);
                using (Pen pen = new Pen(Color.FromArgb(alpha, linecolor)))
                {
                    g.DrawRectangle(pen, rc);
                }
            }
        }

        /// <summary>
        /// 绘制9宫格
        /// </summary>
        /// <param name="g">画板对象</param>
        /// <param name="rect">矩形</param>
        /// <param name="img">图片</param>
        /// <param name="column1Width">第一列宽度</param>
        /// <param name="column3Width">第三列宽度</param>
        /// <param name="line1Height">第一行高度</param>
        /// <param name="line3Height">第三行高度</param>
        public static void DrawImage9Grid(Graphics g, Rectangle rect, Image img, int column1Width, int column3Width, int line1Height, int line3Height)
        {
            #region 获取目标矩形
            //左上
            Rectangle rcDes1 = new Rectangle(rect.Left, rect.Top, column1Width, line1Height);

            //上
            Rectangle rcDes2 = new Rectangle(rect.Left + column1Width, rect.Top, rect.Width - column1Width - column3Width, line1Height);

            //右上
            Rectangle rcDes3 = new Rectangle(rect.Left + rect.Width - column3Width, rect.Top, column3Width, line1Height);

            //左
            Rectangle rcDes4 = new Rectangle(rect.Left, rect.Top + line1Height, column1Width, rect.Height - line1Height - line3Height);

            //中
            Rectangle rcDes5 = new Rectangle(rect.Left + column1Width, rect.Top + line1Height, rect.Width - column1Width - column3Width, rect.Height - line1Height - line3Height);

            //右
            Rectangle rcDes6 = new Rectangle(rect.Left + rect.Width - column3Width, rect.Top + line1Height, column3Width, rect.Height - line1Height - line3Height);

            //左下
            Rectangle rcDes7 = new Rectangle(rect.Left, rect.Top + rect.Height - line3Height, column1Width, line3Height);

            //下
            Rectangle rcDes8 = new Rectangle(rect.Left + column1Width, rect.Top + rect.Height - line3Height, rect.Width - column1Width - column3Width, line3Height);

            //右下
            Rectangle rcDes9 = new Rectangle(rect.Left + rect.Width - column3Width, rect.Top + rect.Height - line3Height, column3Width, line3Height);
            #endregion

            #region 获取源矩形
            //左上
            Rectangle rcSrc1 = new Rectangle(0, 0, column1Width, line1Height);

            //上
            Rectangle rcSrc2 = new Rectangle(column1Width, 0, img.Width - column1Width - column3Width, line1Height);

            //右上
            Rectangle rcSrc3 = new Rectangle(img.Width - column3Width, 0, column3Width, line1Height);

            //左
            Rectangle rcSrc4 = new Rectangle(0, line1Height, column1Width, img.Height - line1Height - line3Height);

            //中
            Rectangle rcSrc5 = new Rectangle(column1Width, line1Height, img.Width - column1Width - column3Width, img.Height - line1Height - line3Height);

            //右
            Rectangle rcSrc6 = new Rectangle(img.Width - column3Width, line1Height, column3Width, img.Height - line1Height - line3Height);

            //左下
            Rectangle rcSrc7 = new Rectangle(0, img.Height - line3Height, column1Width, line3Height);

            //下
            Rectangle rcSrc8 = new Rectangle(column1Width, img.Height - line3Height, img.Width - column1Width - column3Width, line3Height);

            //右下
            Rectangle rcSrc9 = new Rectangle(img.Width - column3Width, img.Height - line3Height, column3Width, line3Height);
            #endregion

            // Corners are drawn at their source size. The top and bottom edges stretch
            // horizontally, the left and right edges stretch vertically, and the centre stretches
            // both ways. For example, with rect 200x50, a 30x30 image and all four margins 10, the
            // top edge cell maps a 10x10 source strip onto 180x10. column1Width + column3Width
            // must not exceed the widths of rect and img, and likewise for the line heights,
            // because the middle sizes are those widths and heights minus the margins. img must
            // not be null, since its Width is read while the source rectangles are built.
            g.DrawImage(img, rcDes1, rcSrc1, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes2, rcSrc2, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes3, rcSrc3, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes4, rcSrc4, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes5, rcSrc5, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes6, rcSrc6, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes7, rcSrc7, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes8, rcSrc8, GraphicsUnit.Pixel);
            g.DrawImage(img, rcDes9, rcSrc9, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// 绘制9宫格灰化图片
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="img"></param>
        /// <param name="column1Width"></param>
        /// <param name="column3Width"></param>
        /// <param name="line1Height"></param>
        /// <param name="line3Height"></param>
        /// <param name="bgColor"></param>
        public static void DrawImage9GridGray(Graphics g, Rectangle rect, Image img, int column1Width, int column3Width, int line1Height, int line3Height, Color bgColor)
        {
            // A null image draws nothing.
            if (img == null)
            {
                return;
            }

            #region 获取目标矩形
            //左上
            Rectangle rcDes1 = new Rectangle(rect.Left, rect.Top, column1Width, line1Height);

            //上
            Rectangle rcDes2 = new Rectangle(rect.Left + column1Width, rect.Top, rect.Width - column1Width - column3Width, line1Height);

            //右上
            Rectangle rcDes3 = new Rectangle(rect.Left + rect.Width - column3Width, rect.Top, column3Width, line1Height);

            //左
            Rectangle rcDes4 = new Rectangle(rect.Left, rect.Top + line1Height, column1Width, rect.Height - line1Height - line3Height);

            //中
            Rectangle rcDes5 = new Rectangle(rect.Left + column1Width, rect.Top + line1Height, rect.Width - column1Width - column3Width, rect.Height - line1Height - line3Height);

            //右
            Rectangle rcDes6 = new Rectangle(rect.Left + rect.Width - column3Width, rect.Top + line1Height, column3Width, rect.Height - line1Height - line3Height);

            //左下
            Rectangle rcDes7 = new Rectangle(rect.Left, rect.Top + rect.Height - line3Height, column1Width, line3Height);

            //下
            Rectangle rcDes8 = new Rectangle(rect.Left + column1Width, rect.Top + rect.Height - line3Height, rect.Width - column1Width - column3Width, line3Height);

            //右下
            Rectangle rcDes9 = new Rectangle(rect.Left + rect.Width - column3Width, rect.Top + rect.Height - line3Height, column3Width, line3Height);
            #endregion

            #region 获取源矩形
            //左上
            Rectangle rcSrc1 = new Rectangle(0, 0, column1Width, line1Height);

            //上
            Rectangle rcSrc2 = new Rectangle(column1Width, 0, img.Width - column1Width - column3Width, line1Height);

            //右上
            Rectangle rcSrc3 = new Rectangle(img.Width - column3Width, 0, column3Width, line1Height);

            //左
            Rectangle rcSrc4 = new Rectangle(0, line1Height, column1Width, img.Height - line1Height - line3Height);

            //中
            Rectangle rcSrc5 = new Rectangle(column1Width, line1Height, img.Width - column1Width - column3Width, img.Height - line1Height - line3Height);

            //右
            Rectangle rcSrc6 = new Rectangle(img.Width - column3Width, line1Height, column3Width, img.Height - line1Height - line3Height);

            //左下
            Rectangle rcSrc7 = new Rectangle(0, img.Height - line3Height, column1Width, line3Height);

            //下
            Rectangle rcSrc8 = new Rectangle(column1Width, img.Height - line3Height, img.Width - column1Width - column3Width, line3Height);

            //右下
            Rectangle rcSrc9 = new Rectangle(img.Width - column3Width, img.Height - line3Height, column3Width, line3Height);
            #endregion

            // The nine cells are laid out exactly as in DrawImage9Grid, and DrawImageGray then
            // grays each cell on its own. Cells with zero width or height, such as the middle
            // column when the two margins fill the whole width, are skipped there.
            DrawImageGray(g, img, rcDes1, rcSrc1, bgColor);
            DrawImageGray(g, img, rcDes2, rcSrc2, bgColor);
            DrawImageGray(g, img, rcDes3, rcSrc3, bgColor);
            DrawImageGray(g, img, rcDes4, rcSrc4, bgColor);
            DrawImageGray(g, img, rcDes5, rcSrc5, bgColor);
            DrawImageGray(g, img, rcDes6, rcSrc6, bgColor);
            DrawImageGray(g, img, rcDes7, rcSrc7, bgColor);
            DrawImageGray(g, img, rcDes8, rcSrc8, bgColor);
            DrawImageGray(g, img, rcDes9, rcSrc9, bgColor);
        }

        /// <summary>
        /// Crops rcSrc out of img into a new bitmap, scales it to the size of rcDes, and draws that
        /// copy in the disabled style at the location of rcDes.
        /// </summary>
        public static void DrawImageGray(Graphics g, Image img, Rectangle rcDes, Rectangle rcSrc, Color bgColor)
        {
            // An empty source or target area returns early. A Bitmap cannot be created with a zero width or
            // height.
            if (rcSrc.Width * rcSrc.Height == 0 || rcDes.Width * rcDes.Height == 0)
            {
                return;
            }
            //变灰
            Image imgSrc = new Bitmap(rcSrc.Width, rcSrc.Height);
            // gSrc draws onto the cropped bitmap and is disposed only after the gray image has
            // been drawn.
            Graphics gSrc = Graphics.FromImage(imgSrc);
            gSrc.DrawImage(img, new Rectangle(0, 0, imgSrc.Width, imgSrc.Height), rcSrc, GraphicsUnit.Pixel);
            // The cell is then rescaled to the target size, because DrawImageDisabled draws at the
            // image's own size and takes only a location. The first bitmap is kept in imgCell
            // and disposed below together with the resized one.
            Image imgCell = imgSrc;
            imgSrc = new Bitmap(imgCell, rcDes.Width, rcDes.Height);

            // bgColor is passed as the background colour of the area being painted.
            ControlPaint.DrawImageDisabled(g, imgSrc, rcDes.X, rcDes.Y, bgColor);

            gSrc.Dispose();
            imgCell.Dispose();
            imgSrc.Dispose();
        }

        /// <summary>
        /// Scales the whole img to rcDes and draws it in the disabled style. img must not be null,
        /// because its size is read first.
        /// </summary>
        public static void DrawImageGray(Graphics g, Image img, Rectangle rcDes, Color bgColor)
        {
            Image imgSrc = null;

            // The image is only copied when a resize is needed. The copy made in the else branch
            // is disposed after drawing.
            if (img.Width == rcDes.Width && img.Height == rcDes.Height)
            {
                imgSrc = img;
            }
            else
            {
                imgSrc = new Bitmap(img, rcDes.Size);
            }

            ControlPaint.DrawImageDisabled(g, imgSrc, rcDes.X, rcDes.Y, bgColor);

            // Only the resized copy made above is disposed, so the caller's image stays usable.
            if (imgSrc != img)
            {
                imgSrc.Dispose();
            }
        }

        public static void DrawStringCenter(Graphics g, string text, Rectangle rc, Brush brush, Font font)
        {
            // The measurement is limited to rc.Size, so long text is measured as wrapped. ToSize
            // truncates, so a width of 41.7 pixels becomes 41.
            Size drawSize = g.MeasureString(text, font,rc.Size).ToSize();
            // The offset is added to rc's Location, so the text is centred inside rc. The halving
            // uses integer division first, so the + 0.5 never rounds
            // anything. For example, (100 - 41) / 2 gives 29.
            Point pt = new Point(
                rc.X + (int)((rc.Width - drawSize.Width) / 2 + 0.5),
                rc.Y + (int)((rc.Height - drawSize.Height) / 2 + 0.5));

            // The layout box is moved down 1 pixel and gets 2 extra pixels each way. This leaves
            // room for the width and height lost when the measurement was truncated.
            g.DrawString(text, font, brush,
                new Rectangle(pt.X, pt.Y+1, drawSize.Width + 2, drawSize.Height + 2));
        }

        /// <summary>
        /// 绘制字符串
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="rc"></param>
        /// <param name="brush"></param>
        /// <param name="font"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        public static void DrawStringCenter(Graphics g, string text, Rectangle rc, Brush brush, Font font,int offsetX,int offsetY)
        {
            // Same centring inside rc as the overload above, with offsetX and offsetY added after
            // the rounding.
            Size drawSize = g.MeasureString(text, font, rc.Size).ToSize();
            Point pt = new Point(
                rc.X + (int)((rc.Width - drawSize.Width) / 2 + 0.5),
                rc.Y + (int)((rc.Height - drawSize.Height) / 2 + 0.5));

            // offsetX and offsetY move only the box's position. Its size is the same as in the
            // plain overload.
            g.DrawString(text, font, brush,
                new Rectangle(pt.X+offsetX, pt.Y + 1+offsetY, drawSize.Width + 2, drawSize.Height + 2));
        }
    }
}
