using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WelreNor.Misc
{
    /// <summary>
    /// 从文本中找出手机号码（11位，1开头，第二位3-9，可带 +86/86 前缀），去掉重复，保持出现顺序
    /// </summary>
    public class PhoneNumberExtractor
    {
        public static string[] ExtractPhoneNumbers(string input)
        {
            List<string> tels = new List<string>();
            if (string.IsNullOrEmpty(input))
                return tels.ToArray();

            foreach (Match match in Regex.Matches(input, @"(?<!\d)(?:\+?86)?(1[3-9]\d{9})(?!\d)"))
            {
                string tel = match.Groups[1].Value;
                if (!tels.Contains(tel))
                    tels.Add(tel);
            }
            return tels.ToArray();
        }
    }
}
