/*
 * Resizes and filters System.Drawing images: it scales to a fixed size, shrinks to a pixel-count
 * or box limit, loads an icon from a file, and cuts out the pixels close to a given hue,
 * saturation and brightness. Every resizing method draws into a new Bitmap, except the box
 * overload, which returns its input when it already fits. GetGongzhang and GetQianming pass fixed
 * colour targets to the path overload of GetSubImage. That overload loads the file and hands the
 * Bitmap to the pixel-scanning overload.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace WelreNor.Misc
{
    public class ImageHelper
    {
        /// <summary>
        /// Scales img to exactly targetWidth x targetHeight without keeping its aspect ratio, and
        /// leaves img itself unchanged.
        /// </summary>
        public static Bitmap Stretch(Image img, int targetWidth, int targetHeight)
        {
            var bmp = new Bitmap(targetWidth, targetHeight);
            using (var g = Graphics.FromImage(bmp))
            {
                g.DrawImage(img, 0, 0, targetWidth, targetHeight);
            }
            return bmp;
        }


        public static Image LimitImageSize(Image img, int pixCountLimit)
        {
            float w, h;
            w = img.Width;
            h = img.Height;

            // Each pass divides both sides by 1.01, which keeps the ratio and cuts the area by
            // about 2%. For example, 2000x1000 with a limit of 1,000,000 needs 35 passes, because
            // 34 still leave about 1,016,700 pixels. It ends near 1411.8x705.9, which is truncated
            // to 1411x705. An image already within the limit skips the loop but is still copied.
            while (w * h > pixCountLimit)
            {
                w = w / 1.01f;
                h = h / 1.01f;
            }

            Bitmap b = new Bitmap((int)w, (int)h, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(b);
            g.DrawImage(img, 0, 0, w, h);
            g.Dispose();

            return b;
        }


        public static Image LimitImageSize(Image img, int maxWidth, int maxHeight)
        {
            // Within both limits the same instance comes back rather than a copy, so a caller that
            // disposes the result must first check whether it is img.
            if(img.Width <= maxWidth && img.Height <= maxHeight)
            {
                return img;
            }

            ///RDLC报表中打印过大的图片，会出错，这里把图片变小一点
            /// 按宽高比，限制图像尺寸（防止报表中打印超大图片出错
            float imgRate = (float)img.Width / (float)img.Height;
            float rate = (float)maxWidth / maxHeight;
            int newHeight = 0;
            int newWidth = 0;
            // Comparing the box ratio with the image ratio picks the side that binds. The other
            // side follows from the image ratio, rounded to the nearest pixel. For example,
            // 4000x2000 in a 1000x1000 box: 1 < 2, so the width is 1000 and the height is
            // (int)(500 + 0.5) = 500. For 1000x3000 in an 800x600 box: 1.33 >= 0.33, so the height
            // is 600 and the width is 200.
            if (rate >= imgRate)
            {
                newHeight = maxHeight;
                newWidth = (int)(imgRate * newHeight + 0.5);
            }
            else
            {
                newWidth = maxWidth;
                newHeight = (int)(newWidth / imgRate + 0.5);
            }

            Bitmap b = new Bitmap(img, newWidth, newHeight);
            return b;
        }


        /// <summary>
        /// 获取图标
        /// </summary>
        /// <param name="fileName">图片路径和文件名</param>
        /// <returns></returns>
        public static Icon LoadIcon(string fileName)
        {
            // as Bitmap gives null for a file that loads as another Image type, such as a
            // metafile, and the GetHicon call then throws NullReferenceException.
            Icon icon = Icon.FromHandle((System.Drawing.Image.FromFile(fileName) as Bitmap).GetHicon());
            return icon;
        }


        /// <summary>
        /// 传入图片路径，只保留图片中指定颜色的部分，返回一个Bitmap
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Bitmap GetSubImage(string filePath, float hueValue, float saturation, float brightness)
        {
            Bitmap bmp = Image.FromFile(filePath) as Bitmap;//图片的路径

            return GetSubImage(bmp, hueValue, saturation, brightness);
        }

        /// <summary>
        /// Edits bmp in place: every pixel that misses the colour target is set to transparent,
        /// then the box around the matching pixels is copied out with a margin. Returns null when
        /// nothing matches, or when all matches lie in a single row or a single column.
        /// </summary>
        public static Bitmap GetSubImage(Bitmap bmp, float hueValue, float saturation, float brightness)
        {
            // The -1 values mean no match yet. The first match sets a zero-size box at that pixel.
            Rectangle rect = new Rectangle(-1, -1, -1, -1);

            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    var color = bmp.GetPixel(x, y);
                    var hue = color.GetHue();
                    var s = color.GetSaturation();
                    var b = color.GetBrightness();

                    // Hues above 290 fold to 360 - hue, so reds just below 360 land near 0: 350
                    // becomes 10. A pixel matches when the folded hue is within 8 of hueValue and
                    // its saturation and brightness are each within 0.3.
                    if (hue > 290)
                    {
                        hue = 360 - hue;
                    }

                    if (Math.Abs(hue - hueValue) < 8 && Math.Abs(s - saturation) < 0.3 && Math.Abs(b - brightness) < 0.3)
                    {
                        #region 获取 公章 小矩形
                        //找到左边位置
                        if(rect.Left == -1 || x < rect.Left)
                        {
                            // Keeps the right edge where it was when a later row reaches further left.
                            if (rect.Left != -1) rect.Width += rect.Left - x;
                            rect.X = x;
                        }

                        //找到右边位置
                        if (rect.Right == -1 || x > rect.Right)
                        {
                            // Width holds max x - min x, so Right is the rightmost matching column
                            // itself; Height and Bottom work the same way. For example, matches at
                            // (10,5), (20,5) and (8,6) give X 8, Width 12, Y 5, Height 1.
                            rect.Width = x - rect.Left;
                        }

                        //找到上面位置
                        if (rect.Top == -1 || y < rect.Top)
                        {
                            rect.Y = y;
                        }

                        //找到下面位置
                        if (rect.Bottom == -1 || y > rect.Bottom)
                        {
                            rect.Height = y - rect.Top;
                        }
                        #endregion

                    }
                    else
                    {
                        bmp.SetPixel(x, y, Color.Transparent);
                    }
                }
            }


            if(rect.Width > 0 && rect.Height > 0)
            {
                // Inflate moves X and Y back by 5 and adds 10 to each size. Since Right is
                // inclusive, the margin is 5 pixels on the left and top and 4 on the right and
                // bottom: (8,5,12,1) becomes (3,0,22,11).
                rect.Inflate(5, 5);
                Bitmap b = new Bitmap(rect.Width, rect.Height);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.DrawImage(
                        bmp,
                        new Rectangle(0, 0, rect.Width, rect.Height),
                        rect,
                        GraphicsUnit.Pixel
                    );
                }

                return b;
            }

            return null;
        }


        /// <summary>
        /// 获取图片中的公章
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Bitmap GetGongzhang(string filePath)
        {
            // The target is hue 0 with saturation 0.6 and brightness 0.5, which picks fairly
            // saturated, mid-bright reds.
            return GetSubImage(filePath, 0, (float)0.6, (float)0.5);
        }

        /// <summary>
        /// 获取Word中的签名
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Bitmap GetQianming(string filePath)
        {
            // Saturation 0 and brightness 0 with the 0.3 tolerances keep dark, greyish pixels.
            // Color.GetHue returns 0 for greys, so they also pass the hue test.
            return GetSubImage(filePath, 0, (float)0.0, (float)0.0);
        }
    }
}
