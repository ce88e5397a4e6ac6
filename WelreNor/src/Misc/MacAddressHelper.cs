/*
 * Checks MAC address text against fixed patterns and converts between forms. IsValidMacAddress and
 * IsValidMacAddressStrict accept the same three layouts: six colon- or hyphen-separated pairs,
 * three dotted groups of four, or twelve bare hex digits. The first uses a single alternation and
 * the second tries one pattern at a time; IsValidShortMacAddress accepts only the bare form.
 * NormalMac builds on ShortMac, stripping separators and regrouping twelve characters into colon
 * pairs.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace WelreNor.Misc
{
    public class MacAddressHelper
    {
        /// <summary>
        /// 验证MAC地址格式是否正确
        /// </summary>
        /// <param name="macAddress">MAC地址字符串</param>
        /// <returns>如果格式正确返回true，否则返回false</returns>
        public static bool IsValidMacAddress(string macAddress)
        {
            if (string.IsNullOrEmpty(macAddress))
                return false;

            // 支持多种常见格式：
            // 1. XX:XX:XX:XX:XX:XX (冒号分隔)
            // 2. XX-XX-XX-XX-XX-XX (短横线分隔)
            // 3. XXXX.XXXX.XXXX (点号分隔，每4位一组)
            // 4. XXXX...XXXX (连续12位十六进制字符)

            string pattern = @"^(([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2})|([0-9A-Fa-f]{4}\.[0-9A-Fa-f]{4}\.[0-9A-Fa-f]{4})|([0-9A-Fa-f]{12}))$";

            // Each pair carries its own separator, so colons and hyphens mixed within one address
            // also pass; upper and lower case hex are both accepted.
            return Regex.IsMatch(macAddress, pattern);
        }

        /// <summary>
        /// 验证MAC地址格式是否正确（严格验证）
        /// </summary>
        /// <param name="macAddress">MAC地址字符串</param>
        /// <returns>如果格式正确返回true，否则返回false</returns>
        public static bool IsValidMacAddressStrict(string macAddress)
        {
            if (string.IsNullOrEmpty(macAddress))
                return false;

            // 各种格式的正则表达式
            string[] patterns = new string[]
            {
            @"^([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2})$",      // XX:XX:XX:XX:XX:XX 或 XX-XX-XX-XX-XX-XX
            @"^([0-9A-Fa-f]{4}\.[0-9A-Fa-f]{4}\.[0-9A-Fa-f]{4})$",  // XXXX.XXXX.XXXX
            @"^([0-9A-Fa-f]{12})$"                               // XXXXXXXXXXXX (12位连续)
            };

            // Returns true on the first matching pattern; since each pattern is one branch of
            // IsValidMacAddress, the two methods agree on every input.
            foreach (string pattern in patterns)
            {
                if (Regex.IsMatch(macAddress, pattern))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 验证短格式MAC地址（12位连续十六进制字符）
        /// </summary>
        /// <param name="macAddress">MAC地址字符串</param>
        /// <returns>如果格式正确返回true，否则返回false</returns>
        public static bool IsValidShortMacAddress(string macAddress)
        {
            if (string.IsNullOrEmpty(macAddress))
                return false;

            string[] patterns = new string[]
            {
            @"^([0-9A-Fa-f]{12})$"                               // XXXXXXXXXXXX (12位连续)
            };

            foreach (string pattern in patterns)
            {
                if (Regex.IsMatch(macAddress, pattern))
                    return true;
            }

            return false;
        }

        public static string ShortMac(string macAddress)
        {
            // Removes colons, spaces and hyphens but not dots, and returns null for null.
            string macAddressShort = macAddress?.Replace(":", "").Replace(" ", "").Replace("-", "");
            return macAddressShort;
        }

        public static string NormalMac(string macAddress)
        {
            string shortMacAddress = ShortMac(macAddress);
            // Only the length is checked, not hex digits or case. Hyphenated input becomes colon
            // pairs in its original case, while the dotted form keeps its two dots, is 14
            // characters long and returns null.
            if (shortMacAddress != null && shortMacAddress.Length == 12)
            {
                //shortMacAddress = XX YY ZZ AA BB CC
                StringBuilder sb = new StringBuilder();
                sb.Append(shortMacAddress.Substring(0, 2)).Append(":");
                sb.Append(shortMacAddress.Substring(2, 2)).Append(":");
                sb.Append(shortMacAddress.Substring(4, 2)).Append(":");
                sb.Append(shortMacAddress.Substring(6, 2)).Append(":");
                sb.Append(shortMacAddress.Substring(8, 2)).Append(":");
                sb.Append(shortMacAddress.Substring(10, 2));

                return sb.ToString();
            }

            return null;
        }
    }
}
