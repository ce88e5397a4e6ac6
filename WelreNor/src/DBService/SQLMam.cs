/*
 * Builds SQL fragments as plain strings: column lists, quoted value lists, "column='value'"
 * assignments, WHERE conditions for equality, inequality, substring match and inclusive ranges,
 * and column type declarations. Each helper takes either parallel sequences or a flat array that
 * alternates names and values, and joins the pieces with a separator. It then trims the last
 * separator off the end. Every value goes through EscapeSqlText and is wrapped in single quotes,
 * while column names are inserted as given. GenerateWhereFullString combines the equality,
 * inequality, substring and range helpers, joining the non-empty groups with AND.
 */
using WelreNor.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelreNor.DBService
{
    public class SQLMam
    {
        #region Misc

        /// <summary>
        /// Doubles each single quote so a value cannot close its surrounding quotes early, e.g.
        /// O'Brien becomes O''Brien; null passes through as null.
        /// </summary>
        private static string EscapeSqlText(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        //{Columns: "[NO],[Sex],[Company]"}
        public static string GenerateColumnString(IEnumerable<string> columns)
        {
            // Appends "name," for each column and then drops the final comma, so the sequence
            // needs at least one element.
            StringBuilder str = new StringBuilder();
            foreach (string col in columns)
            {
                str.Append(col);
                str.Append(",");
            }
            return str.ToString(0, str.Length - 1);
        }

        //{Values: "'1','Male','Amazon'"}
        public static string GenerateValueString(IEnumerable<object> values)
        {
            // Each value becomes 'text', so 1 and "Male" give '1','Male'; the last comma is cut
            // off by the Length - 1 slice.
            StringBuilder str = new StringBuilder();
            foreach (object val in values)
            {
                str.Append("'");
                str.Append(EscapeSqlText(ConvertEx.ToString(val)));
                str.Append("',");
            }
            return str.ToString(0, str.Length - 1);
        }

        //{ColumnValues: "[NO]='1',[Sex]='Male',[Company]='Amazon'"}
        public static string GenerateColumnValueString(IEnumerable<string> columns, IEnumerable<object> values)
        {
            // Walks both sequences in step and stops at the shorter one, so extra columns or extra
            // values are ignored.
            IEnumerator<string> idx1 = columns.GetEnumerator();
            IEnumerator<object> idx2 = values.GetEnumerator();
            StringBuilder str = new StringBuilder();
            while (idx1.MoveNext() && idx2.MoveNext())
            {
                str.Append(idx1.Current);
                str.Append("='");
                str.Append(EscapeSqlText(ConvertEx.ToString(idx2.Current)));
                str.Append("',");
            }
            return str.ToString(0, str.Length - 1);
        }

        //{ColumnValues: "[NO]='1',[Sex]='Male',[Company]='Amazon'"}
        public static string GenerateColumnValueString(object[] columnsAndValues)
        {
            // The array alternates name, value, name, value, so it needs an even, non-zero length;
            // {"NO",1} gives NO='1'.
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                str.Append(ConvertEx.ToString(columnsAndValues[i]));
                str.Append("='");
                str.Append(EscapeSqlText(ConvertEx.ToString(columnsAndValues[i + 1])));
                str.Append("',");
            }
            return str.ToString(0, str.Length - 1);
        }

        //{Columns: "[NO],[Sex],[Company]", Values: "'1','Male','Amazon'"}
        //Where: "([NO]='1' AND [Sex]='Male' AND [Company]='Amazon')"
        public static string GenerateWhereString(IEnumerable<string> columns, IEnumerable<object> values)
        {
            // Pairs columns and values like GenerateColumnValueString but joins them with AND; the
            // trailing " AND " is removed by length.
            IEnumerator<string> idx1 = columns.GetEnumerator();
            IEnumerator<object> idx2 = values.GetEnumerator();
            StringBuilder str = new StringBuilder() ;
            while (idx1.MoveNext() && idx2.MoveNext())
            {
                str.Append(idx1.Current);
                str.Append("='");
                str.Append(EscapeSqlText(ConvertEx.ToString(idx2.Current)));
                str.Append("' AND ");
            }
            return str.ToString(0, str.Length - " AND ".Length);
        }

        /// <summary>
        /// Shortcut that fixes the joining operator to AND for an alternating name/value list.
        /// </summary>
        public static string Generate_EqualAnd_ForWhere(params object[] columnAndValues)
        {
            return Generate_Equal_ForWhere(SqlLogicOp.AND, columnAndValues);
        }

        public static string Generate_Equal_ForWhere(SqlLogicOp equalLogicOp, object[] columnAndValues)
        {
            // A null list yields an empty string rather than an empty pair of parentheses.
            if (columnAndValues == null)
            {
                return "";
            }
            StringBuilder str = new StringBuilder();
            // Steps two entries at a time; {"NO",1,"Sex","Male"} with AND gives (NO='1' AND
            // Sex='Male').
            for (int i = 0; i < columnAndValues.Length; i += 2)
            {
                string colName = ConvertEx.ToString(columnAndValues[i]);
                string colValue = ConvertEx.ToString(columnAndValues[i + 1]);
                str.Append(colName + "='" + EscapeSqlText(ConvertEx.ToString(colValue)) + "'" + GetLogicOpString(equalLogicOp));
            }
            // Removes the separator appended after the last pair, then wraps the whole group in
            // parentheses so it can be combined safely with other conditions.
            return "(" + str.ToString(0, str.Length - GetLogicOpString(equalLogicOp).Length) + ")";
        }

        //[BeginValue,EndValue]
        //"(NAME>=AAA AND NAME<=CCC AND AGE>=5 AND AGE<=10 AND DATE>=20150101AND DATE<=20150212)"
        public static string Generate_MaxMinAnd_ForWhere(params object[] columnAndMaxMinValues)
        {
            // The input is a flat list of (column, low, high) triples, so its length must be a
            // multiple of three; otherwise a plain Exception is thrown.
            if (columnAndMaxMinValues.Length / 3 * 3 != columnAndMaxMinValues.Length)
            {
                throw new Exception();
            }
            string maxMinValueSql = "";
            string sqlTemplete = "{0}>='{1}' AND {0}<='{2}'";
            // Each triple becomes an inclusive range; {"AGE",5,10} gives AGE>='5' AND AGE<='10'.
            // Bounds are compared as quoted text.
            for (int i = 0; i < columnAndMaxMinValues.Length / 3; i++)
            {
                string sqlPart = string.Format(sqlTemplete, columnAndMaxMinValues[i * 3], EscapeSqlText(Convert.ToString(columnAndMaxMinValues[i * 3 + 1])), EscapeSqlText(Convert.ToString(columnAndMaxMinValues[i * 3 + 2])));
                maxMinValueSql += sqlPart + " AND ";
            }
            // Strips the trailing " AND " before wrapping in parentheses, so at least one triple
            // is needed.
            return "(" + maxMinValueSql.Remove(maxMinValueSql.Length - " AND ".Length, " AND ".Length) + ")";
        }

        //[BeginValue,EndValue]
        //"(NAME>=AAA AND NAME<=CCC AND AGE>=5 AND AGE<=10 AND DATE>=20150101AND DATE<=20150212)"
        public static string GenerateMaxMin(SqlLogicOp logicOp, object[] columnAndMaxMinValues)
        {
            // Same triple rule as Generate_MaxMinAnd_ForWhere, but the joining operator is chosen
            // by the caller.
            if (columnAndMaxMinValues.Length / 3 * 3 != columnAndMaxMinValues.Length)
            {
                throw new Exception();
            }
            string maxMinValueSql = "";
            string sqlTemplete = "{0}>='{1}' AND {0}<='{2}'";
            for (int i = 0; i < columnAndMaxMinValues.Length / 3; i++)
            {
                string sqlPart = string.Format(sqlTemplete, columnAndMaxMinValues[i * 3], EscapeSqlText(Convert.ToString(columnAndMaxMinValues[i * 3 + 1])), EscapeSqlText(Convert.ToString(columnAndMaxMinValues[i * 3 + 2])));
                // Within a triple the two bounds are always joined by AND; only the joins between
                // triples use logicOp, e.g. OR gives (A>='1' AND A<='2' OR B>='3' AND B<='4').
                maxMinValueSql += sqlPart + GetLogicOpString(logicOp);
            }
            return "(" + maxMinValueSql.Remove(maxMinValueSql.Length - GetLogicOpString(logicOp).Length, GetLogicOpString(logicOp).Length) + ")";
        }

        /// <summary>
        /// Joins alternating name/value pairs with OR and adds no parentheses, so callers must
        /// group the result themselves before mixing it with AND.
        /// </summary>
        public static string GenerateWhereString_Equal_OR(params object[] columnAndValues)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < columnAndValues.Length; i += 2)
            {
                string colName = ConvertEx.ToString(columnAndValues[i]);
                string colValue = ConvertEx.ToString(columnAndValues[i + 1]);
                str.Append(colName + "='" + EscapeSqlText(ConvertEx.ToString(colValue)) + "' OR ");
            }
            return str.ToString(0, str.Length - " OR ".Length);
        }

        /// <summary>
        /// Alternating name/value pairs become name&lt;&gt;'value' conditions joined by the given
        /// operator, without surrounding parentheses.
        /// </summary>
        public static string Generate_NotEqual_ForWhere(SqlLogicOp notEqualLogicOp, params object[] columnAndValues)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < columnAndValues.Length; i += 2)
            {
                string colName = ConvertEx.ToString(columnAndValues[i]);
                string colValue = ConvertEx.ToString(columnAndValues[i + 1]);
                str.Append(colName + "<>'" + EscapeSqlText(colValue) + "'" + GetLogicOpString(notEqualLogicOp));
            }
            return str.ToString(0, str.Length - GetLogicOpString(notEqualLogicOp).Length);
        }

        /// <summary>
        /// Tests a single column against many values; {"A","B"} with AND gives col&lt;&gt;'A' AND
        /// col&lt;&gt;'B'.
        /// </summary>
        public static string Generate_NotEqual_ForWhere(SqlLogicOp notEqualLogicOp, string columnName, params object[] columnValues)
        {
            StringBuilder str = new StringBuilder();
            foreach (object val in columnValues)
            {
                // The separator goes before every item except the first, so an empty value list
                // returns an empty string instead of throwing.
                if (str.Length > 0)
                {
                    str.Append(GetLogicOpString(notEqualLogicOp));
                }
                str.Append(columnName + "<>'" + EscapeSqlText(val.ToString()) + "'");
            }
            return str.ToString();
        }

        //{columnTypeStrings}: "[NO] NVARCHAR(200),[Sex] VARCHAR,[Company] INT" 
        public static string GenerateColumnTypeString(IEnumerable<string> columns, IEnumerable<string> columnTypes)
        {
            // Pairs each column with its type text, e.g. [NO] and NVARCHAR(200) give [NO]
            // NVARCHAR(200), stopping at the shorter sequence.
            StringBuilder StrB = new StringBuilder();
            IEnumerator<string> colTrav = columns.GetEnumerator();
            IEnumerator<string> typeTrav = columnTypes.GetEnumerator();
            while (colTrav.MoveNext() && typeTrav.MoveNext())
            {
                StrB.Append(colTrav.Current + " " + typeTrav.Current + ",");
            }
            return StrB.ToString(0, StrB.Length - 1);
        }
        #endregion

        #region Like

        /// <summary>
        /// Maps AND and OR to their space-padded keywords; any other SqlLogicOp value throws. The
        /// padding lets callers strip a trailing separator by its length.
        /// </summary>
        private static string GetLogicOpString(SqlLogicOp logicOp)
        {
            switch (logicOp)
            {
                case SqlLogicOp.AND:
                    return " AND ";
                case SqlLogicOp.OR:
                    return " OR ";
                default:
                    throw new Exception();
            }
        }
        /// <summary>
        /// Substring-match template: {0} is the column and {1} the escaped keyword, so
        /// ("Name","ab") gives CHARINDEX('ab', Name) &gt; 0.
        /// </summary>
        static string charIndex = "CHARINDEX('{1}', {0}) > 0";
        public static string GenerateLikeString(SqlLogicOp logicOp, object[] columnAndValues)
        {
            string logicOpString = GetLogicOpString(logicOp);
            StringBuilder str = new StringBuilder();
            // Expects alternating column/keyword entries; the keyword is converted with
            // Convert.ToString and escaped before formatting.
            for (int i = 0; i < columnAndValues.Length; i += 2)
            {
                str.Append(string.Format(charIndex, columnAndValues[i], EscapeSqlText(Convert.ToString(columnAndValues[i + 1]))));
                str.Append(logicOpString);
            }
            // Drops the separator added after the last condition; an empty array would make this
            // index negative.
            str.Remove(str.Length - logicOpString.Length, logicOpString.Length);
            return str.ToString();
        }

        public static string GenerateLikeString(SqlLogicOp columnLogicOP, string[] columns, SqlLogicOp keywordLogicOP, string[] keywords)
        {
            StringBuilder keywordsSqlBuilder = new StringBuilder();
            // For each keyword, builds one group that tests it against every column with
            // columnLogicOP, then joins the groups with keywordLogicOP. For example, columns A,B
            // with OR and keywords x,y with AND give ((x in A OR x in B) AND (y in A OR y in B)).
            foreach (string keyword in keywords)
            {
                List<object> columnAndValues = new List<object>();
                foreach (string col in columns)
                {
                    columnAndValues.Add(col);
                    columnAndValues.Add(keyword);
                }
                // Each keyword group is parenthesised so the column operator binds inside it
                // before the keyword operator applies.
                keywordsSqlBuilder.Append("(" + GenerateLikeString(columnLogicOP, columnAndValues.ToArray()) + ")");
                keywordsSqlBuilder.Append(GetLogicOpString(keywordLogicOP));
            }
            keywordsSqlBuilder.Remove(keywordsSqlBuilder.Length - GetLogicOpString(keywordLogicOP).Length, GetLogicOpString(keywordLogicOP).Length);
            return "(" + keywordsSqlBuilder.ToString() + ")";
        }
        #endregion

        public static string GenerateWhereFullString(SqlLogicOp equal_logicOp, object[] equal_columnAndValues,
                                                    SqlLogicOp notEqual_logicOp, object[] notEqual_columnAndValues,
                                                    SqlLogicOp like_columnLogicOp, string[] like_columns,
                                                    SqlLogicOp like_keywordsLogicOp, string[] like_keywords,
                                                    SqlLogicOp maxMin_logicOp, object[] maxMin_columnAndValues)
        {
            // Starts from " WHERE" and appends each condition group that is present. A group is
            // skipped when its array is null or empty, or when the array length is not a multiple
            // of two for pairs or three for triples.
            string sql = " WHERE";
            if (equal_columnAndValues != null && equal_columnAndValues.Length > 0 && equal_columnAndValues.Length / 2 * 2 == equal_columnAndValues.Length)
            {
                sql += " {0} ";
                sql = string.Format(sql, Generate_Equal_ForWhere(equal_logicOp, equal_columnAndValues));
            }
            if (notEqual_columnAndValues != null && notEqual_columnAndValues.Length > 0 && notEqual_columnAndValues.Length / 2 * 2 == notEqual_columnAndValues.Length)
            {
                // The first group added follows WHERE directly; later groups are prefixed with
                // AND, because the text then ends in a space and not in "WHERE".
                if (sql.EndsWith("WHERE"))
                {
                    sql += " {0} ";
                }
                else
                {
                    sql += " AND {0} ";
                }
                // Cuts the "{0} " placeholder that was just appended and puts the generated
                // condition in its place, keeping a leading AND when one was added.
                sql = sql.Substring(0, sql.Length - "{0} ".Length) + Generate_NotEqual_ForWhere(notEqual_logicOp, notEqual_columnAndValues) + " ";
            }
            // The substring clause is added only when both columns and keywords are non-empty.
            if (like_columns != null && like_keywords != null && like_columns.Length > 0 && like_keywords.Length > 0)
            {
                if (sql.EndsWith("WHERE"))
                {
                    sql += " {0} ";
                }
                else
                {
                    sql += " AND {0} ";
                }
                sql = sql.Substring(0, sql.Length - "{0} ".Length) + GenerateLikeString(like_columnLogicOp, like_columns, like_keywordsLogicOp, like_keywords) + " ";
            }
            // Range triples use GenerateMaxMin, so the chosen operator joins triples while each
            // triple's bounds stay joined by AND.
            if (maxMin_columnAndValues != null && maxMin_columnAndValues.Length > 0 && maxMin_columnAndValues.Length / 3 * 3 == maxMin_columnAndValues.Length)
            {
                if (sql.EndsWith("WHERE"))
                {
                    sql += " {0} ";
                }
                else
                {
                    sql += " AND {0} ";
                }
                sql = sql.Substring(0, sql.Length - "{0} ".Length) + GenerateMaxMin(maxMin_logicOp, maxMin_columnAndValues) + " ";
            }

            // With no groups added the text is just " WHERE", which splits into one token, so the
            // result is reset to an empty string.
            bool needWhereString = sql.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1;
            if (!needWhereString)
            {
                sql = "";
            }
            // Removes the WHERE keyword itself, so the caller receives only the combined
            // conditions, padded with spaces.
            sql = sql.Replace("WHERE", null);
            return sql;
        }
    }
}
