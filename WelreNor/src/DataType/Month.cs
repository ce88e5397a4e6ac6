/*
 * Holds the start and end of a period; ToString prints both in the current culture's default
 * DateTime format, labelled BEGIN and END.
 */
using System;

namespace WelreNor.DataType
{
    public class Month
    {
        public DateTime Begin;
        public DateTime End;
        public Month(DateTime begin, DateTime end)
        {
            Begin = begin;
            End = end;
        }
        public override string ToString()
        {
            string format = "BEGIN:{0} END:{1}";
            return string.Format(format, Begin, End);
        }
    }
}
