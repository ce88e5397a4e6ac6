using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace WelreNor.Misc
{
    /// <summary>
    /// Conversions used across the library. The To* members are DBNull-tolerant, so DataRow cells
    /// can be passed as they are, and most are also extension methods.
    /// </summary>
    public static class ConvertEx
    {
        #region 授权

        /// <summary>
        /// The licence key the program sets before it uses the library.
        /// </summary>
        public static string KEY;

        /// <summary>
        /// SHA-256 of the licensed key. Only the digest is kept here.
        /// </summary>
        private const string KEY_DIGEST = "aaaa45417cb37aed525901f43ad7a5bf83ebf3f96f8dd8b4294f2d3cd12a54cb";

        /// <summary>
        /// The licence check: true only when KEY is the licensed key.
        /// </summary>
        public static bool Valid
        {
            get
            {
                if (KEY == null) return false;
                using (var sha = SHA256.Create())
                {
                    byte[] digest = sha.ComputeHash(Encoding.UTF8.GetBytes(KEY));
                    return string.Equals(ToHexString(digest), KEY_DIGEST, StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        #endregion

        #region 数值

        public static int ToInt(this object o, int def = 0)
        {
            if (o == null || o is DBNull) return def;
            try { return Convert.ToInt32(o, CultureInfo.InvariantCulture); }
            catch { return def; }
        }

        public static long ToLong(this object o, long def = 0)
        {
            if (o == null || o is DBNull) return def;
            try { return Convert.ToInt64(o, CultureInfo.InvariantCulture); }
            catch { return def; }
        }

        public static float ToFloat(this object o, float def = 0)
        {
            if (o == null || o is DBNull) return def;
            try { return Convert.ToSingle(o, CultureInfo.InvariantCulture); }
            catch { return def; }
        }

        public static DateTime ToDateTime(this object o)
        {
            if (o == null || o is DBNull) return DateTime.MinValue;
            if (o is DateTime) return (DateTime)o;
            DateTime dt;
            return DateTime.TryParse(o.ToString(), out dt) ? dt : DateTime.MinValue;
        }

        /// <summary>
        /// null and DBNull give "".
        /// </summary>
        public static string ToString(object o)
        {
            if (o == null || o is DBNull) return "";
            return o.ToString();
        }

        /// <summary>
        /// null and DBNull give def; "true"/"false" and numbers (non-zero is true) are read, other text gives def.
        /// </summary>
        public static bool ToBool(this object o, bool def)
        {
            if (o == null || o is DBNull) return def;
            if (o is string)
            {
                string s = ((string)o).Trim();
                bool b;
                if (bool.TryParse(s, out b)) return b;
                long l;
                if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l != 0;
                return def;
            }
            try { return Convert.ToBoolean(o, CultureInfo.InvariantCulture); }
            catch { return def; }
        }

        /// <summary>
        /// The items' texts joined with ';'.
        /// </summary>
        public static string ToString(object[] items)
        {
            if (items == null) return "";
            string[] texts = new string[items.Length];
            for (int i = 0; i < items.Length; i++) texts[i] = ToString(items[i]);
            return string.Join(";", texts);
        }

        public static string ToString(string[] items, string splitter)
        {
            if (items == null) return "";
            return string.Join(splitter, items);
        }

        /// <summary>
        /// "1;2;3", read back by ToLongSortedSet.
        /// </summary>
        public static string ToString(SortedSet<long> items)
        {
            if (items == null) return "";
            return string.Join(";", items);
        }

        /// <summary>
        /// "1;2;3" gives { 1, 2, 3 }; null or empty text gives null; entries that are no number are skipped.
        /// </summary>
        public static SortedSet<long> ToLongSortedSet(this string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            SortedSet<long> ss = new SortedSet<long>();
            foreach (string part in s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                long v;
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) ss.Add(v);
            }
            return ss;
        }

        /// <summary>
        /// "p1;p2;" gives { p1, p2 }.
        /// </summary>
        public static List<int> ToIntList(this string s)
        {
            List<int> list = new List<int>();
            if (string.IsNullOrEmpty(s)) return list;
            foreach (string part in s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add(part.ToInt());
            }
            return list;
        }

        /// <summary>
        /// The text split on sep, empty entries left out.
        /// </summary>
        public static List<string> ToStringList(this string s, string sep)
        {
            if (string.IsNullOrEmpty(s)) return new List<string>();
            return new List<string>(s.Split(new string[] { sep }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// A cell written from a Rectangle ("{X=1,Y=2,Width=3,Height=4}") or as "1, 2, 3, 4"; anything else gives Rectangle.Empty.
        /// </summary>
        public static Rectangle ToRectangle(this object o)
        {
            if (o == null || o is DBNull) return Rectangle.Empty;
            if (o is Rectangle) return (Rectangle)o;
            MatchCollection mc = Regex.Matches(o.ToString(), @"-?\d+");
            if (mc.Count != 4) return Rectangle.Empty;
            return new Rectangle(int.Parse(mc[0].Value), int.Parse(mc[1].Value), int.Parse(mc[2].Value), int.Parse(mc[3].Value));
        }

        /// <summary>
        /// "ip:port" (as IPEndPoint.ToString writes it) gives the end point; other text gives null.
        /// </summary>
        public static IPEndPoint ToIPEndPoint(this string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            int i = s.LastIndexOf(':');
            if (i <= 0) return null;
            IPAddress ip;
            int port;
            if (!IPAddress.TryParse(s.Substring(0, i).Trim('[', ']'), out ip)) return null;
            if (!int.TryParse(s.Substring(i + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out port) || port < IPEndPoint.MinPort || port > IPEndPoint.MaxPort) return null;
            return new IPEndPoint(ip, port);
        }

        /// <summary>
        /// The SHA-256 of the UTF-8 text as uppercase hex: how passwords are kept and sent.
        /// </summary>
        public static string ToHashString(this string s)
        {
            using (var sha = SHA256.Create())
            {
                return ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(s ?? "")));
            }
        }

        /// <summary>
        /// The SQL Server column type (as systypes.name gives it) for a field type.
        /// </summary>
        public static string ToDbColumnType(Type type)
        {
            if (type.IsEnum) type = Enum.GetUnderlyingType(type);
            if (type == typeof(bool)) return "bit";
            if (type == typeof(byte)) return "tinyint";
            if (type == typeof(short)) return "smallint";
            if (type == typeof(int)) return "int";
            if (type == typeof(long)) return "bigint";
            if (type == typeof(float)) return "real";
            if (type == typeof(double)) return "float";
            if (type == typeof(decimal)) return "decimal";
            if (type == typeof(DateTime)) return "datetime";
            if (type == typeof(Guid)) return "uniqueidentifier";
            if (type == typeof(byte[])) return "image";
            return "ntext";
        }

        #endregion

        #region 序列化

        /// <summary>
        /// BinaryFormatter bytes of a [Serializable] object.
        /// </summary>
        public static byte[] Serialize(this object o)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, o);
                return ms.ToArray();
            }
        }

        public static T Deserialize<T>(this byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return (T)new BinaryFormatter().Deserialize(ms);
            }
        }

        #endregion

        #region 十六进制与设备数据

        /// <summary>
        /// "0B1605" gives { 0x0B, 0x16, 0x05 }. White space is ignored; text that is not an even
        /// count of hex digits gives null.
        /// </summary>
        public static byte[] HexString_to_ByteArray(this string hex)
        {
            if (hex == null) return null;
            var sb = new StringBuilder();
            foreach (char c in hex)
            {
                if (!char.IsWhiteSpace(c)) sb.Append(c);
            }
            string s = sb.ToString();
            if (s.Length % 2 != 0) return null;

            byte[] bytes = new byte[s.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(s.Substring(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return null;
                }
            }
            return bytes;
        }

        private static string ToHexString(byte[] data, int offset = 0, int count = -1)
        {
            var sb = new StringBuilder();
            for (int i = offset; i < (count < 0 ? data.Length : offset + count); i++) sb.Append(data[i].ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// Six bytes from offset as "AA:BB:CC:DD:EE:FF"; reverse takes them last byte first.
        /// </summary>
        public static string ToString_MacAddr(this byte[] data, int offset, bool reverse)
        {
            string[] parts = new string[6];
            for (int i = 0; i < 6; i++)
            {
                parts[reverse ? 5 - i : i] = data[offset + i].ToString("X2");
            }
            return string.Join(":", parts);
        }

        /// <summary>
        /// Sixteen bytes from offset as "XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX".
        /// </summary>
        public static string ToString_iBeaconUUID(this byte[] data, int offset)
        {
            string hex = ToHexString(data, offset, 16);
            return hex.Substring(0, 8) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4) + "-" + hex.Substring(16, 4) + "-" + hex.Substring(20);
        }

        /// <summary>
        /// A big-endian 16-bit value from offset, in decimal.
        /// </summary>
        public static string ToString_iBeaconMajorOrMinor(this byte[] data, int offset)
        {
            return ((data[offset] << 8) | data[offset + 1]).ToString();
        }

        #endregion
    }
}
