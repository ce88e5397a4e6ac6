using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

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
