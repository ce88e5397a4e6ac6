/*
 * Computes the first and last instants of a day, month, year, previous month, previous year or the
 * last three months, returning them as pairs of out DateTime values. It also lists the months
 * between two moments, clamps a value into a fixed range, and answers leap-year and days-in-month
 * questions. Every range ends at the last millisecond (23:59:59.999) of its final day, so ranges
 * are inclusive and callers compare with <=. The previous-period and three-month methods shift the
 * input and delegate to GetMonthBeginEnd or GetYearBeginEnd. The month-list overload calls
 * GetMonthBeginEnd once per month.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelreNor.DataType;

namespace WelreNor.Misc
{    
    public static class DateTimeHelper
    {
        //下列时间值是Sql Server对DateTime数据类型支持的上/下限制
        public static DateTime MaxValue_SqlServer = new DateTime(6000, 12, 31);
        public static DateTime MinValue_SqlServer = new DateTime(1753, 1, 1);

        /// <summary>
        /// 计算指定时间的的结束和开始时间
        /// </summary>
        /// <param name="tm">指定时间</param>
        /// <param name="tmBegin">开始时间</param>
        /// <param name="tmEnd">结束时间</param>
        public static void GetDayBeginEnd(DateTime tm, out DateTime tmBegin, out DateTime tmEnd)
        {
            // Only year, month and day are copied, so the time of day is dropped and the result's
            // Kind is Unspecified whatever tm.Kind was.
            tmBegin = new DateTime(tm.Year, tm.Month, tm.Day, 0, 0, 0, 0);
            // The end stops at millisecond 999; a value with sub-millisecond ticks later in that
            // last millisecond falls after tmEnd.
            tmEnd = new DateTime(tm.Year, tm.Month, tm.Day, 23, 59, 59, 999);
        }

        /// <summary>
        /// 计算指定时间的月的结束和开始时间
        /// </summary>
        /// <param name="tm">指定时间</param>
        /// <param name="tmBegin">开始时间</param>
        /// <param name="tmEnd">结束时间</param>
        public static void GetMonthBeginEnd(DateTime tm, out DateTime tmBegin, out DateTime tmEnd)
        {
            tmBegin = new DateTime(tm.Year, tm.Month, 1, 0, 0, 0);
            // DaysInMonth yields 28 to 31, so the end always lands on the real last day, including
            // the 29th in a leap February.
            tmEnd = new DateTime(tm.Year, tm.Month, DateTime.DaysInMonth(tm.Year, tm.Month), 23, 59, 59, 999);
        }

        /// <summary>
        /// 计算指定时间发生的上一个月的开始和结束时间，如2016-10-10，则上一个月为2016-09-01到2016-09-30
        /// </summary>
        /// <param name="tm">指定时间</param>
        /// <param name="tmBegin">开始时间</param>
        /// <param name="tmEnd">结束时间</param>
        public static void GetPrevMonthBeginEnd(DateTime tm, out DateTime tmBegin, out DateTime tmEnd)
        {
            // AddMonths clamps the day when the previous month is shorter (day 31 becomes 30, or
            // 28/29 in February); only the year and month are used afterwards, so the clamping
            // does not affect the result.
            DateTime tmPrev = tm.AddMonths(-1);
            GetMonthBeginEnd(tmPrev, out tmBegin, out tmEnd);
        }

        /// <summary>
        /// 计算指定时间的年度开始和结束时间
        /// </summary>
        /// <param name="tm">指定时间</param>
        /// <param name="tmBegin">开始时间</param>
        /// <param name="tmEnd">结束时间</param>
        public static void GetYearBeginEnd(DateTime tm, out DateTime tmBegin, out DateTime tmEnd)
        {
            tmBegin = new DateTime(tm.Year, 1, 1, 0, 0, 0, 0);
            // December always has 31 days, so this is the last day of the year.
            tmEnd = new DateTime(tm.Year, 12, DateTime.DaysInMonth(tm.Year, 12), 23, 59, 59, 999);
        }

        public static void GetPrevYearBeginEnd(DateTime tm,out DateTime tmBegin,out DateTime tmEnd)
        {
            // Reassigns only the local copy of the value-type parameter; the caller's DateTime is
            // unaffected.
            tm = tm.AddYears(-1);

            GetYearBeginEnd(tm, out tmBegin, out tmEnd);
        }

        /// <summary>
        /// 计算指定时间的最近三个月的开始和结束时间
        /// </summary>
        /// <param name="tm">指定时间</param>
        /// <param name="tmBegin">开始时间</param>
        /// <param name="tmEnd">结束时间</param>
        public static void GetLatestThreeMonthBeginEnd(DateTime tm, out DateTime tmBegin, out DateTime tmEnd)
        {
            DateTime tmStart;
            DateTime tmEndTemp;
            // Two months back plus the current month gives three calendar months: for a value in
            // May, the range runs from the start of March to the end of May.
            tmStart = tm.AddMonths(-2);
            GetMonthBeginEnd(tmStart, out tmBegin, out tmEndTemp);
            // tmStart is reused only to receive the unwanted begin value, and tmEndTemp holds the
            // unwanted end of the earlier month.
            GetMonthBeginEnd(tm, out tmStart, out tmEnd);
        }

        /// <summary>
        /// 计算开始月到结束月之间的时间范围分解
        /// </summary>
        /// <param name="firstMonth"></param>
        /// <param name="lastMonth"></param>
        /// <param name="months"></param>
        public static void GetMonthBeginEnd(DateTime firstMonth, DateTime lastMonth, out List<Month> months)
        {
            // Months are emitted from the month of firstMonth until a month's start passes
            // lastMonth. The month containing lastMonth is always included, because its first
            // midnight is never later than lastMonth. For firstMonth in March and lastMonth
            // anywhere in May, the list holds March, April and May; if firstMonth's month starts
            // after lastMonth, the list is empty.
            months = new List<Month>();

            DateTime tmStart = firstMonth;
            while (true)
            {
                DateTime tmMonthStart;
                DateTime tmMonthEnd;
                GetMonthBeginEnd(tmStart, out tmMonthStart, out tmMonthEnd);

                if (tmMonthStart > lastMonth)
                {
                    break;
                }

                months.Add(new Month(tmMonthStart, tmMonthEnd));

                // Stepping from the month start, not from tmStart, keeps the day at 1, so
                // AddMonths never clamps and no month is skipped or repeated.
                tmStart = tmMonthStart.AddMonths(1);
            }
        }

        public static DateTime MakeSafeForSQLServer(DateTime datetime)
        {
            // The maximum is midnight of its day, so any later time on that same day is also
            // clamped down to that midnight.
            if (datetime < MinValue_SqlServer)
            {
                return MinValue_SqlServer;
            }
            if (datetime > MaxValue_SqlServer)
            {
                return MaxValue_SqlServer;
            }

            return datetime;
        }
        /// <summary>
        /// 计算年份是否是闰年
        /// </summary>
        /// <param name="year">四位年份</param>
        /// <returns></returns>
        public static bool IsLeapYear(int year)
        {
            // Gregorian rule: divisible by 4 but not by 100, or divisible by 400; 1900 is
            // therefore not a leap year, and 2000 is.
            if (year % 4 == 0 && year % 100 != 0)
            {
                return true;
            }
            if (year % 400 == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取一个月的天数的列表
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public static ArrayList GetDaysListOfMonth(int year, int month)
        {
            // The list holds boxed ints 1..N in order; a month outside 1 to 12 matches no case and
            // returns an empty list.
            ArrayList arr = new ArrayList();
            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    {
                        for (int i = 1; i <= 31; i++)
                            arr.Add(i);
                        break;
                    }
                case 2:
                    {
                        // February's length comes from IsLeapYear: 29 entries in a leap year,
                        // otherwise 28.
                        if (IsLeapYear(year))
                        {
                            for (int i = 1; i <= 29; i++)
                                arr.Add(i);
                        }
                        else
                        {
                            for (int i = 1; i <= 28; i++)
                                arr.Add(i);
                        }
                        break;
                    }
                case 4:
                case 6:
                case 9:
                case 11:
                    {
                        for (int i = 1; i <= 30; i++)
                            arr.Add(i);
                        break;
                    }
            }
            return arr;
        }
    }
}
