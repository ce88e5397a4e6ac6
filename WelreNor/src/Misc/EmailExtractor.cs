/*
 * Pulls e-mail addresses out of free text in two ways: ExtractEmails scans anywhere with a regular
 * expression, while ExtractEmailsBySplit treats semicolon-separated pieces as candidates. Both
 * pass each candidate through CleanEmail and then IsValidEmail. Both keep results in input order,
 * keep duplicates, and return an empty array for null or whitespace input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WelreNor.Misc
{
    public class EmailExtractor
    {
        public static string DEMO_STR = "john.doe@example.com; invalid-email; jane.smith@company.org; (bob@test.net); alice@domain.co.uk;";

        /// <summary>
        /// 使用正则表达式识别邮箱地址
        /// </summary>
        /// <param name="input">输入字符串</param>
        /// <returns>邮箱地址数组</returns>
        public static string[] ExtractEmails(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return Array.Empty<string>();
            }
            // The pattern is a local part of letters, digits and ._%+-, an @, a domain of letters,
            // digits, dots and hyphens, then a dot and a letters-only suffix of at least two
            // characters; surrounding brackets or punctuation are simply not matched.
            string pattern = @"[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}";

            // 创建正则表达式对象
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

            // 查找所有匹配项
            MatchCollection matches = regex.Matches(input);

            // 使用List存储结果
            List<string> emails = new List<string>();

            foreach (Match match in matches)
            {
                if (match.Success)
                {
                    string email = match.Value.Trim();
                    // 清理邮箱地址（移除特殊字符前后的空格等）
                    email = CleanEmail(email);
                    if (IsValidEmail(email))
                    {
                        emails.Add(email);
                    }
                }
            }

            return emails.ToArray();
        }

        /// <summary>
        /// 从字符串中提取邮箱地址（使用字符串分割方法）
        /// </summary>
        /// <param name="input">输入字符串</param>
        /// <returns>邮箱地址数组</returns>
        public static string[] ExtractEmailsBySplit(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return Array.Empty<string>();
            }

            // 按分号分割
            string[] parts = input.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> emails = new List<string>();

            foreach (string part in parts)
            {
                string trimmed = CleanEmail(part);
                if (!string.IsNullOrWhiteSpace(trimmed) && IsValidEmail(trimmed))
                {
                    emails.Add(trimmed);
                }
            }

            return emails.ToArray();
        }

        /// <summary>
        /// 清理邮箱地址，移除常见的干扰字符
        /// </summary>
        private static string CleanEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
                return email;

            // 移除常见的前缀和后缀字符
            char[] trimChars = { ';', ',', ' ', '\t', '\n', '\r', '(', ')', '[', ']', '{', '}', '<', '>', '"', '\'' };
            // Trims the listed characters from both ends only, so a candidate wrapped in
            // parentheses, quotes or angle brackets loses them while characters inside the address
            // are kept.
            return email.Trim(trimChars);
        }

        /// <summary>
        /// 简单的邮箱格式验证
        /// </summary>
        private static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;

            // 基本的邮箱格式检查
            try
            {
                // MailAddress throws on text it cannot parse, which the catch turns into false. It
                // also accepts forms such as a display name followed by an address in angle
                // brackets; their Address differs from the input, so the equality check rejects
                // them.
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }
    }
}
