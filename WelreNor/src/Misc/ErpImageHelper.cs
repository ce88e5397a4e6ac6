/*
 * Maps an image file name to a 215x215 thumbnail path in a subfolder named by the name's first
 * five characters. It creates the thumbnail with ImageHelper.LimitImageSize when the original
 * exists and the thumbnail does not. The thumbnail path is returned even when no original exists
 * and nothing was written; null or whitespace input returns null.
 */
using System.Drawing;

namespace WelreNor.Misc
{
    public class ErpImageHelper
    {
        public static string EnsureMiniImageExistOnServer(string imageFileName)
        {
            if (string.IsNullOrWhiteSpace(imageFileName))
            {
                return null;
            }

            // Names shorter than five characters make Substring throw ArgumentOutOfRangeException.
            var firstLabelCode = imageFileName.Substring(0, 5);

            string originalFile = @"D:\Workspace\WebsiteData\cn.zallara.erp\ProductImage\{0}";
            var originalFilePath = string.Format(originalFile, imageFileName);

            string miniFileFormat = @"D:\Workspace\WebsiteData\cn.zallara.erp\ProductImage\{0}\{1}\{2}";
            var miniFilePath = string.Format(miniFileFormat, "215x215", firstLabelCode, imageFileName);

            if (System.IO.File.Exists(originalFilePath) && !(System.IO.File.Exists(miniFilePath)))
            {
                // The thumbnail's folders are created before Save, which needs the directory to
                // exist.
                PathHelper.CreateFolderForFile(miniFilePath);
                //创建缩略图
                using (Image originalImage = Image.FromFile(originalFilePath))
                using (Image miniImage = ImageHelper.LimitImageSize(originalImage, 215, 215))
                {
                    miniImage.Save(miniFilePath);
                }
            }

            return miniFilePath;
        }
    }
}
