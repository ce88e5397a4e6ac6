using System;
using System.Security.Cryptography;
using System.IO;

namespace WelreNor.Misc
{
    /// <summary>
    /// MD5 计算主要是用来计算固件的，从固件信息中可以看到 .bin 的 MD5 值。
    /// </summary>
    public static class MD5Helper
    {
        /// <summary>
        /// 计算指定路径的文件的MD5
        /// </summary>
        /// <param name="filePath">需要计算的文本的全路径</param>
        /// <returns></returns>
        public static string FileMD5(string filePath)
        {
            // The MD5 object is not disposed here, and the file is read entirely into memory.
            MD5 md5 = MD5.Create();
            md5.Initialize();
            byte[] hash = md5.ComputeHash(File.ReadAllBytes(filePath));
            // The output is uppercase hex pairs joined by '-', e.g. "D4-1D-...", so compare with
            // that format in mind.
            return BitConverter.ToString(hash);
        }
    }
}
