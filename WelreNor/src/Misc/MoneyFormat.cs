/*
 * Spells amounts in words. ToEnglishMoney writes English with a Cents part, ToChineseMoney writes
 * Chinese capital numerals with 元, 角, 分 and 厘, and ToChineseMoney_Test reads a numeric string
 * digit by unit. ToChineseMoney first has ToChineseMoneyMachine write every digit with its unit,
 * zeros included, then removes and merges the zeros by string replacement. The English path splits
 * the integer part into three-digit groups and names each group through DecodeHundred. Left, Right
 * and Len are the string helpers both paths use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WelreNor.Misc
{
    /// <summary>
    /// 面额格式化（小写转大写）
    /// </summary>
    public static class MoneyFormat
    {
        #region 数据定义
        private static string[] ArrMoney = new string[] { 
      "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖", "拾"};

        private static string[] ArrUnit = new string[] { "万", "千", "百", "拾", "元" };
        private static string[] ArrXUnit = new string[] { "角", "分" };

        /// <summary>
        /// Each integer digit gets the unit at the same distance from the end of ArrUnit, and up to
        /// two decimals get 角 then 分. Zeros are not merged: "123.45" gives 壹百贰拾叁元肆角伍分 and "100"
        /// gives 壹百零拾零元. More than 5 integer digits or 2 decimals run past the unit arrays and
        /// throw IndexOutOfRangeException. A non-digit throws FormatException.
        /// </summary>
        public static string ToChineseMoney_Test(string num)
        {
            string number = num;
            string str1 = "";
            string str2 = "";
            //小数点位置
            int rPos = number.IndexOf(".");

            //整数部分
            if (rPos > 0)
            {
                str1 = number.Substring(0, rPos);
                str2 = number.Substring(rPos + 1);
            }
            else
            {
                str1 = number;
            }

            //得到整数部分的长度
            int numLen = str1.Length;
            //准备整数部分的数组
            string[] Muntis = new string[numLen];
            //准备读出整数部分

            int k = 0;
            //将整数部分按“万，千，百”等分开放入数组
            for (int i = ArrUnit.Length - numLen; i < ArrUnit.Length; i++)
            {
                Muntis[k] = ArrUnit[i];
                k++;
            }

            string MoneyStr = "";

            //开始读取整数部分
            for (int i = 0; i < str1.Length; i++)
            {
                string temp = str1.Substring(i, 1);
                MoneyStr += ArrMoney[int.Parse(temp)] + Muntis[i];
            }

            if (rPos > 0)
            {
                //开始读取小数部分（角，分）
                for (int i = 0; i < str2.Length; i++)
                {
                    string temp = str2.Substring(i, 1);
                    MoneyStr += ArrMoney[int.Parse(temp)] + ArrXUnit[i];
                }
            }
            return MoneyStr;
        }
        #endregion


        #region 英文

        private static string[] StrNO = {"One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve", "Thirteen",
    "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };

        private static string[] Unit = { "Thousand", "Million", "Billion", "Hundred", "", "Point", "Cent", "And" };
        private static string[] StrTens = { "Ten", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        /// <summary>
        /// 数字转换为英文大写，最后大写
        /// </summary>
        public static string ToEnglishMoney(double Number)
        {//转换函数
            // Rounds to 2 places first. The digits are written without exponent and with "." as
            // the separator whatever the culture, so the split on "." below holds.
            string NumbStr = Math.Round(Number, 2).ToString("0.##", CultureInfo.InvariantCulture);
            string RMBStr;
            string Dint;
            if (NumbStr.IndexOf(".") == -1)
            {
                RMBStr = NumbStr;
                Dint = "";
            }
            else
            {
                RMBStr = NumbStr.Substring(0, NumbStr.IndexOf("."));
                Dint = NumbStr.Substring(NumbStr.IndexOf(".") + 1, NumbStr.Length - NumbStr.IndexOf(".") - 1);
            }
            // Allows up to 12 integer digits, so amounts below one trillion; longer integer parts
            // return null.
            if (RMBStr.Length > 12) return null;
            //序列号
            NumbStr = "";
            string mystr;
            int myint;
            string tempAstr;
            int tempint;
            // The leading len % 3 digits are taken first (3 when the length divides by 3), then 3
            // at a time. myint counts the groups still left and picks Unit[myint - 1]: 1 is
            // Thousand, 2 Million, 3 Billion. For example, 1234567 splits as 1 | 234 | 567 with
            // myint 2, 1, then 0.
            while (RMBStr.Length > 0)
            {
                tempint = Len(RMBStr);
                if (tempint % 3 == 0)
                {
                    tempAstr = Left(RMBStr, 3);
                    RMBStr = Right(RMBStr, tempint - 3);
                }
                else
                {
                    tempAstr = Left(RMBStr, tempint % 3);
                    RMBStr = Right(RMBStr, tempint - tempint % 3);
                }
                myint = Len(RMBStr) / 3;
                mystr = DecodeHundred(tempAstr);
                // 在这里进行整数位的个位判定
                if ((RMBStr == Len(RMBStr).ToString()) || (myint == 0))
                {//表明是整数最后一位
                    if ((Len(tempAstr) == 3))
                    {
                        if (
                            (Convert.ToInt32(Left(tempAstr, 1)) != 0) & (Convert.ToInt32(Right(tempAstr, 2)) != 0))
                        {
                            mystr = Left(mystr, mystr.IndexOf(Unit[3]) + Len(Unit[3])) + " " + Right(mystr, Len(mystr) - (mystr.IndexOf(Unit[3]) + Len(Unit[3])));
                        }
                        else if (mystr != "")
                        {
                            mystr = " " + Unit[7] + " " + mystr;
                        }

                    }
                }
                // A group of zeros names no unit.
                if (myint == 0 || mystr == "")
                {
                    NumbStr = Convert.ToString(NumbStr + " " + mystr).Trim();
                }
                else
                {
                    NumbStr = Convert.ToString(NumbStr + " " + mystr + " " + Unit[myint - 1]).Trim();
                }
                // When the last group is also the first, as in 100, the leading "And" is stripped
                // again, which leaves "One Hundred".
                if (Left(NumbStr, 3) == Unit[7])
                {
                    NumbStr = Convert.ToString(Right(NumbStr, Len(NumbStr) - 3)).Trim();
                }
                if (RMBStr == Len(RMBStr).ToString()) return "";
            }
            RMBStr = NumbStr;
            //判断是否有右边的数值
            if (Dint.Length == 1) Dint = Dint + "0";
            else if (Dint.Length > 2) Dint = Left(Dint, 2);
            // One decimal was padded to count as tenths. So 0.5 reads "Cents Fifty", with no
            // integer words, because a group of 0 decodes to an empty string.
            if (Len(Dint) > 0)
            {
                Dint = "Cents " + DecodeHundred((Dint));
            }
            else Dint = Unit[4];
            NumbStr = "";
            //拼接数据字符串
            if (!string.IsNullOrEmpty(RMBStr))
            {
                if (Dint != "")
                {
                    NumbStr = RMBStr + " " + Unit[7] + " " + Dint;
                }
                else NumbStr = RMBStr;
            }
            else NumbStr = Dint;


            // A comma goes after each Million, and TrimEnd drops it when Million ends the text.
            // For example, 1234567.89 reads "One Million, Two Hundred And Thirty-Four Thousand
            // Five Hundred And Sixty-Seven And Cents Eighty-Nine".
            NumbStr = NumbStr.Replace("Million", "Million,").TrimEnd(',');
            while (NumbStr.Contains("  "))
                NumbStr = NumbStr.Replace("  ", " ");
            if (NumbStr == "") NumbStr = "Zero";
            return NumbStr;
        }


        /// <summary>
        /// Names a string of 1 to 3 digits; all zeros or any other length give an empty string.
        /// StrNO is indexed by value - 1 for 1 to 19, and StrTens by the tens digit - 1. "42" gives
        /// "Forty-Two", "305" "Three Hundred And Five", "300" "Three Hundred" and "045"
        /// "Forty-Five".
        /// </summary>
        private static string DecodeHundred(string HundredString)
        {//百以内的转换函数
            int myint;
            string Hstr = "";
            if (Len(HundredString) > 0 && Len(HundredString) <= 3)
            {
                switch (Len(HundredString))
                {
                    case 1:
                        myint = Convert.ToInt32(HundredString);
                        if (myint != 0) Hstr = StrNO[myint - 1].ToString();
                        break;
                    case 2:
                        myint = Convert.ToInt32(HundredString);
                        if (myint == 0) break;
                        else
                        {
                            if (myint < 20) Hstr = StrNO[myint - 1].ToString();
                            else
                            {
                                if (Convert.ToInt32(Right(HundredString, 1)) == 0) Hstr = (StrTens[Convert.ToInt32(myint / 10) - 1]).ToString();
                                else Hstr = Convert.ToString(StrTens[Convert.ToInt32(myint / 10) - 1] + "-" + StrNO[Convert.ToInt32(Right(HundredString, 1)) - 1]);
                            }
                        }
                        break;
                    case 3:
                        if (Convert.ToInt32(Left(HundredString, 1)) != 0)
                        {
                            string strn1 = StrNO[Convert.ToInt32(Left(HundredString, 1)) - 1];
                            string strn2 = Unit[3];
                            string strn3 = DecodeHundred(Right(HundredString, 2));
                            if (strn3 != "")
                            {
                                Hstr = Convert.ToString(strn1 + " " + strn2 + " " + Unit[7] + " " + strn3);
                            }
                            else Hstr = Convert.ToString(strn1 + " " + strn2);
                        }
                        else Hstr = DecodeHundred(Right(HundredString, 2)).ToString();
                        break;
                }
            }
            return Hstr;
        }

        #region 字符函数的实现
        /// <summary>
        /// Left and Right return an empty string, not the whole string, when n is longer than str.
        /// </summary>
        private static string Left(string str, int n)
        {//返回字符串左边的n个字符
            if (str.Length >= n) return str.Substring(0, n);
            return "";
        }
        private static string Right(string str, int n)
        {//返回字符串右边的n个字符
            if (str.Length >= n) return str.Substring(str.Length - n, n);
            return "";
        }
        private static int Len(string str)
        {//返回字符串str的长度
            return str.Length;

        }
        #endregion

        #endregion

        #region 中文
        private static string[] ArrMoney2 = new string[] { 
      "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖", "拾"};

        private static string[] ArrUnit2 = new string[] { "亿", "万", "千", "百", "拾", "元" };
        private static string[] ArrXUnit2 = new string[] { "角", "分", "厘" };

        /// <summary>
        /// Writes every integer digit with its unit and every kept decimal with 角, 分 or 厘, and
        /// leaves the zeros for ToChineseMoney to tidy. For example, 1005.05 gives 壹千零百零拾伍元零角伍分. A
        /// minus sign reaches int.Parse and throws FormatException.
        /// </summary>
        public static string ToChineseMoneyMachine(double Number)
        {
            // The digits are written without exponent and with "." as the separator whatever the
            // culture; the fraction keeps its digits, and is cut to 3 below.
            string num = Number.ToString("0.###############", CultureInfo.InvariantCulture);

            string str1 = "";
            string str2 = "";

            //小数点
            int rPos_ = num.IndexOf(".");

            //整数部分
            if (rPos_ != -1)
            {
                str1 = Left(num, rPos_);
                str2 = Right(num, num.Length - rPos_ - 1);

            }
            else
            {
                str1 = num;
                str2 = "";
            }

            //国使限制：最多到万亿
            if (str1.Length > 12)
            {
                str1 = Right(str1, 12);
            }
            // Decimals beyond the third are cut off, not rounded.
            if (str2.Length > 3)
            {
                str2 = Left(str2, 3);
            }

            //控制最大到万亿级
            List<string> bigmonaList = new List<string>();
            string szLow = str1;
            string szThousand = "";
            // Splits the integer into 4-digit groups from the right, lowest first: 123456789 gives
            // "6789", "2345", "1". The continue stores a full group before the next digit is
            // taken, and a final full group is stored after the loop.
            while (szLow.Length > 0)
            {
                if (szThousand.Length == 4)
                {
                    bigmonaList.Add(szThousand);
                    szThousand = "";
                    continue;
                }
                szThousand = szLow.Substring(szLow.Length - 1, 1) + szThousand;
                szLow = szLow.Remove(szLow.Length - 1, 1);
            }
            if (szThousand != "")
            {
                bigmonaList.Add(szThousand);
                szThousand = "";
            }

            string moeny1 = "";
            szLow = DecodeThousand_For_ToChineseMoneyMachine(bigmonaList[0]);
            // Builds upward from the lowest group, putting 万 (i = 1) or 亿 (i = 2) before the lower
            // text. 123456789 becomes 壹亿贰千叁百肆拾伍万陆千柒百捌拾玖.
            for (int i = 1; i < bigmonaList.Count; i++)
            {
                szLow = DecodeThousand_For_ToChineseMoneyMachine(bigmonaList[i]) + ArrUnit2[2 - i] + szLow;
            }

            moeny1 = szLow;

            string moeny2 = "";
            szLow = "";
            for (int i = 0; i < str2.Length; i++)
            {
                szLow = szLow + ArrMoney2[int.Parse(str2.Substring(i, 1))] + ArrXUnit2[i];
            }
            moeny2 = szLow;

            return moeny1 + ArrUnit2[5] + moeny2;
        }

        /// <summary>
        /// 将数字转化为中文金额
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public static string ToChineseMoney(double Number)
        {
            // For example, 壹千零百零拾伍元零角伍分 ends as 壹千零伍元零伍分, and 100000000 ends as 壹亿元.
            string moneyStr = ToChineseMoneyMachine(Number);

            // The replacement order matters. Each "零" unit is reduced to a single 零 here, and the
            // 零零 runs are merged before the zeros in front of 元, 万 and 亿 are dropped.
            moneyStr = moneyStr.Replace("零百", "零");
            moneyStr = moneyStr.Replace("零拾", "零");
            moneyStr = moneyStr.Replace("零百零拾", "零");
            moneyStr = moneyStr.Replace("零千", "零");
            moneyStr = moneyStr.Replace("零百", "零");
            moneyStr = moneyStr.Replace("零拾", "零");
            while (moneyStr.Contains("零零"))
            {
                moneyStr = moneyStr.Replace("零零", "零");
            }
            // Drops a zero ones digit before 元, so 壹拾零元 becomes 壹拾元.
            moneyStr = moneyStr.Replace("零元", "元");

            string yi = "";
            if (moneyStr.Contains("亿"))
            {
                // When the 亿 group is all zero, as after the 12-digit cut, it reads 零亿 and is
                // dropped. Otherwise a trailing zero goes, so 壹拾零亿 becomes 壹拾亿. 万 is handled the
                // same way below, so 壹亿零万元 loses its 零万.
                yi = moneyStr.Substring(0, moneyStr.IndexOf("亿") + 1);
                moneyStr = moneyStr.Substring(yi.Length);
                if(yi == "零亿")
                {
                    yi = "";
                }
                else
                {
                    yi = yi.Replace("零亿", "亿");
                }
            }

            string wan = "";
            if (moneyStr.Contains("万"))
            {
                wan = moneyStr.Substring(0, moneyStr.IndexOf("万") + 1);
                moneyStr = moneyStr.Substring(wan.Length);
                if(wan == "零万")
                {
                    wan = "";
                }
                else
                {
                    wan = wan.Replace("零万", "万");
                }
            }

            string yuan = "";
            if (moneyStr.Contains("元"))
            {
                // yuan keeps the text before 元 without the 元 itself. 元 is added back only when
                // some integer text remains.
                yuan = moneyStr.Substring(0, moneyStr.IndexOf("元") + 1);
                moneyStr = moneyStr.Substring(yuan.Length);
                yuan = yuan.Replace("元", "");
            }

            //角分厘
            string xiaoshus = moneyStr;
            xiaoshus = xiaoshus.Replace("零角", "");
            xiaoshus = xiaoshus.Replace("零分", "");
            xiaoshus = xiaoshus.Replace("零厘", "");

            string str1 = yi + wan + yuan;
            string str2 = xiaoshus;

            // An integer part of 0 leaves str1 empty, so 0.5 reads just 伍角.
            if(str1 != "")
            {
                str1 += "元";
            }

            // A 零 joins a nonempty integer part to a nonempty fraction: 12.34 reads 壹拾贰元零叁角肆分.
            if(str1 != "" && str2 != "")
            {
                str2 = "零" + str2;
            }

            string total = str1 + str2;
            while (total.Contains("零零"))
            {
                total = total.Replace("零零", "零");
            }
            // Zero has neither part and reads 零元.
            return total == "" ? ArrMoney2[0] + ArrUnit2[5] : total;
        }

        #endregion


        /// <summary>
        /// 转换千以内的，保留到百，十
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string DecodeThousand_For_ToChineseMoneyMachine(string value)
        {
            string str = "";

            if (string.IsNullOrEmpty(value))
            {
                return str;
            }


            // The first digit gets the unit for its place (千, 百 or 拾 for 4, 3 or 2 digits), then
            // the method recurses on the rest. Zeros keep their units: "1005" gives 壹千零百零拾伍. A
            // single digit gets no unit, and longer strings give an empty string.
            if (value.Length <= 4 && value.Length >= 2)
            {
                string szb = ArrMoney2[int.Parse(value.Substring(0, 1))] + ArrUnit2[ArrUnit2.Length - value.Length];
                str += szb;
                return str + DecodeThousand_For_ToChineseMoneyMachine(value.Remove(0, 1));
            }
            else if (value.Length == 1)
            {
                str += ArrMoney2[int.Parse(value.Substring(0, 1))];
                return str;
            }

            return "";
        }

    }
}
