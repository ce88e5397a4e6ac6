using System.Drawing;
using QRCoder;

namespace WelreNor.Misc
{
    /// <summary>
    /// 二维码生成，交给 QRCoder 完成编码与绘制
    /// </summary>
    public class QRCode
    {
        /// <summary>
        /// pixelsPerModule：每个码点的像素数；eccLevel：纠错级别 0-3 (L, M, Q, H)
        /// </summary>
        public static Bitmap Encode(string text, int pixelsPerModule, int eccLevel)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, (QRCodeGenerator.ECCLevel)eccLevel))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(pixelsPerModule);
            }
        }
    }
}
