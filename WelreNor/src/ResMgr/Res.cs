/*
 * Resolves resource files in fixed folders under the application's startup directory. It loads
 * them as images, icons, cursors or sound streams and keeps each loaded object in one shared
 * dictionary keyed by its full path. Folder paths are built on first read and then kept. Every
 * loader checks the cache first, then checks through CheckFileExist that the file exists, then
 * loads and caches it. A load error returns null and caches nothing, so a later call tries again;
 * the image methods also probe common extensions and throw when ConvertEx.Valid is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WelreNor.Misc;

namespace WelreNor.ResMgr
{
	/// <summary>
	/// 统一的资源管理类。所有资源的来源均在此处统一指定。统一管理可以便于统一机制的实现。所有指定的资源使用本类提供的静态方法进行访问。
	/// 资源的来源可能有很多方式，比如访问物理路径，或者访问数据库，或者资源包中指定的资源。但统一交由该类实现，访问者透明。
	/// 对资源访问的变换可以通过在该类的静态方法中添加缓存等方式实现。对资源获取方式的变换不会影响已发布的应用程序，比如资源包中资源的访问方式的变换，之前发布的版本不能被影响。
	/// <remarks>
	/// 以下资源来源方式可能需要使用：
	/// 1. 物理路径方式（临时调试等小型程序）
	/// 2. 资源包中访问方式
	/// 3. 数据库访问方式（临时更新文档模版）
	/// </remarks>
	/// </summary>
	public static class Res
    {
        /// <summary>
        /// 资源缓存
        /// </summary>
        private static Dictionary<string, object> _resBuffering = new Dictionary<string, object>();

        /// <summary>
        /// 是否找不到文件就提示消息框
        /// </summary>
        private static bool _bWarnIfFileNotFound = false;
        /// <summary>
        /// 是否找不到文件就提示消息框
        /// </summary>
        public static bool WarnIfFileNotFound
        {
            // Defaults to false; when true, each miss found by CheckFileExist shows a modal
            // message box, while cache hits never reach that check.
            get { return _bWarnIfFileNotFound; }
            set { _bWarnIfFileNotFound = value; }
        }

        #region 资源目录
        /// <summary>
        /// 应用的启动路径
        /// </summary>
        private static string ApplicationStartupPath
        {
            get
            {
                // Each folder path below is this value joined to a literal backslash-separated
                // suffix ending in a backslash, so a file name can be appended directly.
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// 图像资源目录
        /// </summary>
        private static string _imagePath;
        /// <summary>
        /// 图像资源目录
        /// </summary>
        public static string ImagePath
        {
            get
            {
                // Built once on first read and reused afterwards, so the startup path is read at
                // most once for this folder.
                if (_imagePath == null)
                {
                    _imagePath = ApplicationStartupPath + @"\Resources\Image\";
                }
                return _imagePath;
            }
        }

        /// <summary>
        /// 临时文件目录
        /// </summary>
        private static string _tempPath;
        /// <summary>
        /// 临时文件目录
        /// </summary>
        public static string TempPath
        {
            get
            {
                if (_tempPath == null)
                {
                    // The field is set before the folder is created, so if creation throws, later
                    // reads return the path and do not retry creating it.
                    _tempPath = ApplicationStartupPath + @"\Temp\";
                    // The helper is given a file path inside the new folder rather than the folder
                    // path itself.
                    PathHelper.CreateFolderForFile(_tempPath + "1.txt");
                }
                return _tempPath;
            }
        }

        /// <summary>
        /// 音频资源目录
        /// </summary>
        private static string _musicPath;
        /// <summary>
        /// 音频资源目录
        /// </summary>
        private static string MusicPath
        {
            get
            {
                if (_musicPath == null)
                {
                    _musicPath = ApplicationStartupPath + @"\Resources\Music\";
                }
                return _musicPath;
            }
        }

        /// <summary>
        /// 视频资源目录
        /// </summary>
        private static string _videoPath;
        /// <summary>
        /// 视频资源目录
        /// </summary>
        public static string VideoPath
        {
            get
            {
                if (_videoPath == null)
                {
                    _videoPath = ApplicationStartupPath + @"\Resources\Video\";
                }
                return _videoPath;
            }
        }

        /// <summary>
        /// 光标资源目录
        /// </summary>
        private static string _cursorPath;
        /// <summary>
        /// 光标资源目录
        /// </summary>
        public static string CursorPath
        {
            get
            {
                if (_cursorPath == null)
                {
                    _cursorPath = ApplicationStartupPath + @"\Resources\Cursor\";
                }
                return _cursorPath;
            }
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 是否存在资源文件
        /// </summary>
        /// <param name="fileFullPath">资源全路径</param>
        /// <returns>存在返回true</returns>
        private static bool CheckFileExist(string fileFullPath)
        {
            // File.Exists also returns false for a directory or a path that cannot be checked, so
            // those count as missing too.
            if (!File.Exists(fileFullPath))
            {
                if (WarnIfFileNotFound)
                {
                    MessageBox.Show("找不到文件: " + fileFullPath);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 返回图像资源
        /// </summary>
        /// <param name="fullPath">资源全路径</param>
        /// <returns>返回资源</returns>
        public static Image GetImageFromFullPath(string fullPath)
        {
            // Reading all bytes first closes the file at once; the MemoryStream stays open because
            // GDI+ needs the source stream for as long as the Image is used.
            MemoryStream ms = new MemoryStream(File.ReadAllBytes(fullPath));
            return Image.FromStream(ms);
        }
        #endregion

        #region 获取资源
        /// <summary>
        /// 返回图像资源
        /// </summary>
        /// <param name="fileName">图像名称</param>
        /// <returns>返回资源，没有返回null</returns>
        public static Image GetImage(string fileName)
        {
            // A null name returns null before the ConvertEx.Valid check, so null never throws.
            if (fileName == null) return null;

            if (!ConvertEx.Valid)
                throw new Exception();

            string strFile = ImagePath + fileName;
            // The key uses the name as passed, before extension probing, so "logo" and "logo.png"
            // become two cached Image objects even when both resolve to the same file.
            string strkey = ImagePath + fileName;
            if (_resBuffering.ContainsKey(strkey))
            {
                return (_resBuffering[strkey] as Image);
            }
            // Probing runs only when the exact path is missing and the name has no dot; the first
            // match in the order png, bmp, gif, ico wins. With logo.bmp and logo.gif present,
            // "logo" resolves to logo.bmp.
            if (!File.Exists(strFile) && !fileName.Contains("."))
            {
                if (File.Exists(ImagePath + fileName + ".png"))
                {
                    strFile = ImagePath + fileName + ".png";
                }
                else if (File.Exists(ImagePath + fileName + ".bmp"))
                {
                    strFile = ImagePath + fileName + ".bmp";
                }
                else if (File.Exists(ImagePath + fileName + ".gif"))
                {
                    strFile = ImagePath + fileName + ".gif";
                }
                else if (File.Exists(ImagePath + fileName + ".ico"))
                {
                    strFile = ImagePath + fileName + ".ico";
                }
            }
            // If probing found nothing, strFile is still the bare path, which fails here and
            // returns null.
            if (!CheckFileExist(strFile))
            {
                return null;
            }
            try
            {
                Image img = GetImageFromFullPath(strFile);

                // Every caller gets this same Image instance, so disposing it breaks later cache
                // hits for this key.
                _resBuffering.Add(strkey, img);
                return img;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 返回图像资源的全路径
        /// </summary>
        /// <param name="fileName">图像名称</param>
        /// <returns>返回全路径，没有返回null</returns>
        public static string GetImageFullPath(string fileName)
        {
            if (fileName == null) return null;

            if (!ConvertEx.Valid)
                throw new Exception();

            string strFile = ImagePath + fileName;
            // Same resolution as GetImage but with no cache, so the result follows the folder's
            // current contents on every call.
            if (!File.Exists(strFile) && !fileName.Contains("."))
            {
                if (File.Exists(ImagePath + fileName + ".png"))
                {
                    strFile = ImagePath + fileName + ".png";
                }
                else if (File.Exists(ImagePath + fileName + ".bmp"))
                {
                    strFile = ImagePath + fileName + ".bmp";
                }
                else if (File.Exists(ImagePath + fileName + ".gif"))
                {
                    strFile = ImagePath + fileName + ".gif";
                }
                else if (File.Exists(ImagePath + fileName + ".ico"))
                {
                    strFile = ImagePath + fileName + ".ico";
                }
            }
            if (!CheckFileExist(strFile))
            {
                return null;
            }
            return strFile;
        }

        /// <summary>
        /// 保存图像资源
        /// </summary>
        /// <param name="bsImg">图像数据</param>
        /// <param name="fileName">图像名称</param>
        /// <param name="postfix">扩展名</param>
        /// <returns>保存成功返回true</returns>
        public static bool SaveImage(byte[] bsImg, string fileName, string postfix)
        {
            if (!ConvertEx.Valid)
                throw new Exception();

            string strFile = ImagePath + fileName;
            // With fileName "logo" and postfix "png" the target is ImagePath + "logo.png"; a null
            // or empty postfix uses fileName as it is.
            if (!String.IsNullOrEmpty(postfix))
            {
                strFile = strFile + "." + postfix;
            }
            // Deleting a missing file does nothing. The cache is not updated here, so GetImage
            // keeps returning any image it loaded earlier under that name.
            // The saved format follows the decoded data, not postfix. Embedded color management is
            // applied while decoding.
            using (Image img = Image.FromStream(new MemoryStream(bsImg), true))
            {
                // Decoding runs before the delete, so invalid data throws and leaves an existing
                // file in place. No catch is present: any decoding or save exception reaches the
                // caller, and true is returned only on success. Nothing here creates the image
                // folder.
                File.Delete(strFile);
                img.Save(strFile);
            }
            return true;
        }

        /// <summary>
        /// 保存图像资源
        /// </summary>
        /// <param name="bsImg">图像数据</param>
        /// <param name="fileName">图像名称</param>
        /// <returns>保存成功返回true</returns>
        public static bool SaveImage(byte[] bsImg, string fileName)
        {
            // Saves under fileName exactly as given, with no extension appended.
            return SaveImage(bsImg, fileName, null);
        }

        /// <summary>
        /// 返回图标资源
        /// </summary>
        /// <param name="fileName">图标名称</param>
        /// <returns>返回资源，没有返回null</returns>
        public static Icon GetIcon(string fileName)
        {
            // No extension probing here, so the name must include its extension.
            string strFile = ImagePath + fileName;
            // Shares key space with GetImage; if this key already holds an Image, the as-cast
            // returns null instead of loading an Icon.
            if (_resBuffering.ContainsKey(strFile))
            {
                return (_resBuffering[strFile] as Icon);
            }
            if (!CheckFileExist(strFile))
            {
                return null;
            }
            try
            {
                Icon img = new Icon(strFile);
                _resBuffering.Add(strFile, img);
                return img;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 返回光标资源
        /// </summary>
        /// <param name="fileName">光标名称</param>
        /// <returns>返回资源，没有返回null</returns>
        public static Cursor GetCursor(string fileName)
        {
            // Cursors live in their own folder, so their keys cannot match image or sound keys.
            string strFile = CursorPath + fileName;
            if (_resBuffering.ContainsKey(strFile))
            {
                return (_resBuffering[strFile] as Cursor);
            }
            if (!CheckFileExist(strFile))
            {
                return null;
            }
            try
            {
                Cursor cur = new Cursor(strFile);
                _resBuffering.Add(strFile, cur);
                return cur;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 返回声音资源
        /// </summary>
        /// <param name="fileName">声音名称</param>
        /// <returns>返回流，没有返回null</returns>
        public static Stream GetMusic(string fileName)
        {
            string strFile = MusicPath + fileName;
            if (_resBuffering.ContainsKey(strFile))
            {
                // The cached array is wrapped in a new stream, so disposing or reading one
                // caller's stream leaves the cache and other streams unaffected.
                return new MemoryStream(_resBuffering[strFile] as byte[], false);
            }
            if (!CheckFileExist(strFile))
            {
                return null;
            }
            try
            {
                // The file bytes are cached, and every call gets its own read-only stream over
                // them, starting at position zero.
                byte[] bs = File.ReadAllBytes(strFile);
                _resBuffering.Add(strFile, bs);
                return new MemoryStream(bs, false);
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
