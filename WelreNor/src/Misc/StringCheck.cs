using System;
using System.Text.RegularExpressions;

namespace WelreNor.Misc
{
    /// <summary>
    /// 文本格式检查
    /// </summary>
    public static class StringCheck
    {
        public static bool IsEmail(this string s)
        {
            return !string.IsNullOrEmpty(s) && Regex.IsMatch(s, @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$");
        }

        /// <summary>
        /// 手机号：11位，以1开头
        /// </summary>
        public static bool IsMobile(string s)
        {
            return !string.IsNullOrEmpty(s) && Regex.IsMatch(s, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// Digits only, at least one.
        /// </summary>
        public static bool IsNumber(string s)
        {
            return !string.IsNullOrEmpty(s) && Regex.IsMatch(s, @"^\d+$");
        }

        /// <summary>
        /// An account number: positive (0 is no account).
        /// </summary>
        public static bool IsNumber(long n)
        {
            return n > 0;
        }

        /// <summary>
        /// QQ号：5到11位数字，不以0开头
        /// </summary>
        public static bool IsQQ(string s)
        {
            return !string.IsNullOrEmpty(s) && Regex.IsMatch(s, @"^[1-9]\d{4,10}$");
        }
    }
}
