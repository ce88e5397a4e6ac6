/*
 * Gzip-compresses a byte array into memory, and expands gzip bytes back by reading them in
 * 100-byte chunks. The two static methods share only the buffer-size constant.
 */
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;

namespace WelreNor.Misc
{
    /// <summary>
    /// 压缩和解压缩的类
    /// </summary>
    public static class Zip
    {
        /// <summary>
        /// This is only the starting capacity of the output stream, which grows past it for larger
        /// results.
        /// </summary>
        private const int MaxByteLength = 65536;
        /// <summary> 
        /// 对 byte 数组进行压缩
        /// </summary>
        /// <param name="dataToCompress">需要压缩的byte数组</param>
        public static byte[] Compress(byte[] dataToCompress)
        {
            byte[] buf;
            using (MemoryStream outFile = new MemoryStream(Zip.MaxByteLength))
            {
                // The gzip stream leaves outFile open, so disposing it writes the gzip trailer
                // first; ToArray must run after this block or the output is incomplete.
                using (GZipStream zipStream = new GZipStream(outFile, CompressionMode.Compress, true))
                {
                    zipStream.Write(dataToCompress, 0, dataToCompress.Length);
                }
                buf = outFile.ToArray();
            }
            return buf;
        }

        /// <summary> 
        /// 对 byte[] 进行 gzip 解压缩
        /// </summary> 
        public static byte[] Decompress(byte[] dataToDecompress)
        {
            List<byte> bufList = new List<byte>();
            using (MemoryStream inFile = new MemoryStream(dataToDecompress))
            {
                GZipStream zipStream = new GZipStream(inFile, CompressionMode.Decompress, true);
                byte[] buf = new byte[100];
                while (true)
                {
                    int read = 0;
                    // Any exception from Read ends the loop, and the bytes gathered so far are
                    // returned.
                    try
                    {
                        read = zipStream.Read(buf, 0, buf.Length);

                    }
                    catch
                    {
                        break;
                    }
                    if (read == buf.Length)
                    {
                        bufList.AddRange(buf);
                    }
                    else if ((read > 0) && (read < buf.Length))
                    {
                        for (int k = 0; k < read; k++)
                        {
                            bufList.Add(buf[k]);
                        }
                    }
                    else
                        break;
                }
            }
            return bufList.ToArray();
        }

    }
}
