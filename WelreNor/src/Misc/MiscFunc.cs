/*
 * WinForms and object helpers: one tells whether a held form reference must be recreated, and the
 * other makes a deep copy through a BinaryFormatter round trip in memory.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace WelreNor.Misc
{
    public static class MiscFunc
    {
        public static bool NeedToNewForm(Form form)
        {
            if (form == null || form.IsDisposed)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every object in source's graph must be serializable, or Serialize throws
        /// SerializationException. The copy shares no object references with source.
        /// </summary>
        public static object Clone(object source)
        {
            if (source == null)
            {
                return null;
            }

            // 序列化instance,并保存在内存流中.
            BinaryFormatter formatter = new BinaryFormatter(
                null,
                new StreamingContext(StreamingContextStates.Clone));
            using (MemoryStream ms = new MemoryStream())
            {
                formatter.Serialize(ms, source);
                // Rewinds the stream after writing; without this, Deserialize would start reading
                // at the end of the stream.
                ms.Position = 0;
                // 反序列化流并返回结果.
                return formatter.Deserialize(ms);
            }

        }
    }
}
