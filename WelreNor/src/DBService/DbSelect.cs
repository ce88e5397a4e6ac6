/*
 * Covers reading for Db, plus table creation from a .NET type and reflection-based mapping between
 * DataTable rows and objects. Every read ends in Select(string), which fills a DataTable over the
 * shared Connection. The many Select_* overloads only build a WHERE text, either through SQLMam
 * helpers or a local format, and pass it to the central Select, which adds the DELETED filter for
 * the DbRowSelectMode, TOP, the column list and ORDER BY. Convert<T> turns rows into objects by
 * matching column names to field names, and InsertRow<T> does the reverse by listing fields as
 * column/value pairs for InsertRow.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using WelreNor.Misc;

using WelreNor.DataType;
using System.Text;
using System.Reflection;

namespace WelreNor.DBService
{
    public partial class Db : IDisposable
    {
        #region Select 操作
        /// <summary>
        /// Runs any SQL and returns its rows. SqlDataAdapter.Fill opens the connection if it is
        /// closed and restores that state afterwards. The adapter is disposed here, but the filled
        /// DataTable outlives it, and it is always named DefaultTableName.
        /// </summary>
        public DataTable Select(string sql)
        {
            SqlConnection connection = Connection;
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sql, connection))
            {
                DataTable dataTable = new DataTable();
                sqlDataAdapter.Fill(dataTable);
                dataTable.TableName = "DefaultTableName";
                return dataTable;
            }
        }
        /// <summary>
        /// This is the central builder behind every other select. Table name, column list and order
        /// column are concatenated as given, so they must already be valid SQL.
        /// </summary>
        public DataTable Select(string tableName, int topRowCountToSelect, string[] columnsToSelect, string whereSubSentence, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            // Example: with MarkNotDeletedRow the where ID=5 becomes (ID=5) AND ([DELETED] =
            // 'FALSE'), and an empty where becomes just ([DELETED] = 'FALSE'). In AllRow mode
            // whereSubSentence is left as passed, so tables without a DELETED column can be read
            // only in that mode.
            string prefix = string.IsNullOrWhiteSpace(whereSubSentence) ? "" : "(" + whereSubSentence + ") AND ";
            if (selectMode == DbRowSelectMode.MarkNotDeletedRow)
            {
                whereSubSentence = prefix + "([DELETED] = 'FALSE') ";
            }
            else if (selectMode == DbRowSelectMode.MarkDeletedRow)
            {
                whereSubSentence = prefix + "([DELETED] = 'TRUE') ";
            }
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            // Zero or a negative count means no TOP clause, so all matching rows are returned; 1
            // gives SELECT  TOP 1 followed by the columns.
            if (topRowCountToSelect > 0)
            {
                stringBuilder.Append(" TOP " + topRowCountToSelect.ToString() + " ");
            }
            stringBuilder.Append(SQLMam.GenerateColumnString(columnsToSelect));
            stringBuilder.Append(" FROM " + tableName);
            // Null or whitespace-only where text adds no WHERE at all rather than an empty one.
            if (!string.IsNullOrWhiteSpace(whereSubSentence))
            {
                stringBuilder.Append(" WHERE " + whereSubSentence);
            }
            // OrderMode.None adds no ORDER BY and ignores columnToOrderBy, which may then be null.
            if (orderMode == OrderMode.Ascending)
            {
                stringBuilder.Append(" ORDER BY " + columnToOrderBy + " ASC ");
            }
            else if (orderMode == OrderMode.Descending)
            {
                stringBuilder.Append(" ORDER BY " + columnToOrderBy + " DESC ");
            }
            return this.Select(stringBuilder.ToString());
        }
        public DataTable Select_EqualAnd(string tableName, int topRowCountToSelect, string[] columnsToSelect, object[] where_equalAnd_ColumnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            return this.Select(tableName, topRowCountToSelect, columnsToSelect, SQLMam.Generate_EqualAnd_ForWhere(where_equalAnd_ColumnAndValues), orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_EqualAnd(string tableName, int topRowCountToSelect, string[] columnsToSelect, object[] equal_ColumnAndValues, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            return this.Select(tableName, topRowCountToSelect, columnsToSelect, SQLMam.Generate_EqualAnd_ForWhere(equal_ColumnAndValues), OrderMode.None, null, selectMode);
        }
        /// <summary>
        /// With an empty where, only the selectMode filter applies: all rows, or all rows in the
        /// chosen DELETED state.
        /// </summary>
        public DataTable Select_All(string tableName, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            return this.Select(tableName, 0, new string[]
            {
                "*"
            }, "", orderMode, columnToOrderBy, selectMode);
        }
        /// <summary>
        /// Example: ("Price", Max) selects MAX(Price) AS MAX_Price. Any MaxMin value other than Max
        /// or Min throws.
        /// </summary>
        public object SelectMaxMinValue(string tableName, string columnToSelect, MaxMin maxMin, DbRowSelectMode selectMode)
        {
            string format;
            string newColumnName;
            if (maxMin == MaxMin.Max)
            {
                format = "MAX({0}) AS {1}";
                newColumnName = "MAX_" + columnToSelect;
            }
            else
            {
                if (maxMin != MaxMin.Min)
                {
                    throw new Exception();
                }
                format = "MIN({0}) AS {1}";
                newColumnName = "MIN_" + columnToSelect;
            }
            string selectExpression = string.Format(format, columnToSelect, newColumnName);
            DataTable dataTable = this.Select(tableName, 0, new string[]
            {
                selectExpression
            }, "", OrderMode.None, null, selectMode);
            // An aggregate without GROUP BY returns one row even when no rows match, so an empty
            // set gives DBNull.Value here; null is returned only when no row comes back at all.
            if (dataTable.Rows.Count > 0)
            {
                return dataTable.Rows[0][0];
            }
            return null;
        }
        public DataTable Select_MaxMinAnd(string tableName, int topRowCountToSelect, string whereColumn, object whereValueMin, object whereValueMax, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            // The range is inclusive and both bounds are quoted after System.Convert.ToString:
            // ("Age", 18, 30) gives (Age>='18' AND Age<='30'), and the server converts the strings
            // to the column type. A null bound becomes an empty string.
            string format = "({0}>='{1}' AND {0}<='{2}')";
            string whereSubSentence = string.Format(format, whereColumn, EscapeSqlLiteral(System.Convert.ToString(whereValueMin)), EscapeSqlLiteral(System.Convert.ToString(whereValueMax)));
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                "*"
            }, whereSubSentence, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_EqualOr(string tableName, int topRowCountToSelect, object[] where_equalOr_ColumnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                "*"
            }, SQLMam.GenerateWhereString_Equal_OR(where_equalOr_ColumnAndValues), orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_EqualAnd_NotEqualAnd(string tableName, int topRowCountToSelect, object[] whereColumnAndValues_equal, object[] whereColumnAndValues_NotEqual, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            // The equal and not-equal parts are each parenthesised and then joined with AND before
            // the DELETED filter is added.
            string format = "({0}) AND ({1})";
            string equalWhere = SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues_equal);
            string notEqualWhere = SQLMam.Generate_NotEqual_ForWhere(SqlLogicOp.AND, whereColumnAndValues_NotEqual);
            string subsentence = string.Format(format, equalWhere, notEqualWhere);
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                "*"
            }, subsentence, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_EqualAnd_MaxMinAnd(string tableName, int topRowCountToSelect, object[] equal_columnAndValues, object[] maxMin_columanAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            string format = "({0}) AND ({1})";
            string equalWhere = SQLMam.Generate_EqualAnd_ForWhere(equal_columnAndValues);
            string maxMinWhere = SQLMam.Generate_MaxMinAnd_ForWhere(maxMin_columanAndValues);
            string whereSubSentence = string.Format(format, equalWhere, maxMinWhere);
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                "*"
            }, whereSubSentence, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_MaxMinAnd(string tableName, int topRowCountToSelect, object[] maxMin_columanAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            string whereSubSentence = SQLMam.Generate_MaxMinAnd_ForWhere(maxMin_columanAndValues);
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                "*"
            }, whereSubSentence, orderMode, columnToOrderBy, selectMode);
        }
        /// <summary>
        /// This is the general form. It passes null for the not-equal group and lets
        /// SQLMam.GenerateWhereFullString join the equal, like and max/min groups with the given
        /// operators.
        /// </summary>
        public DataTable Select_Equal_Like_MaxMin(string tableName, int topRowCountToSelect, string[] columnsToSelect, SqlLogicOp equal_logicOp, object[] equal_columnAndValues, SqlLogicOp like_columnLogicOp, string[] like_columns, SqlLogicOp like_keywordsLogicOp, string[] like_keywords, SqlLogicOp maxMin_logicOp, object[] maxMin_columnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            string whereSubSentence = SQLMam.GenerateWhereFullString(equal_logicOp, equal_columnAndValues, SqlLogicOp.AND, null, like_columnLogicOp, like_columns, like_keywordsLogicOp, like_keywords, maxMin_logicOp, maxMin_columnAndValues);
            return this.Select(tableName, topRowCountToSelect, columnsToSelect, whereSubSentence, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_EqualAnd_LikeOr(string tableName, int topRowCountToSelect, string[] columnsToSelect, object[] equal_ColumnAndValues, string[] like_columns, string[] like_keywords, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            // Joins the like columns with OR and the keywords with AND, keeps the equal group and
            // has no max/min group.
            return this.Select_Equal_Like_MaxMin(tableName, topRowCountToSelect, columnsToSelect, SqlLogicOp.AND, equal_ColumnAndValues, SqlLogicOp.OR, like_columns, SqlLogicOp.AND, like_keywords, SqlLogicOp.AND, null, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_LikeAnd(string tableName, int topRowCountToSelect, string[] columnsToSelect, string[] like_columns, string[] like_keywords, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            // This matches Select_LikeOr except that the keywords are joined with AND; both join
            // the like columns with OR and have no equal group.
            return this.Select_Equal_Like_MaxMin(tableName, topRowCountToSelect, columnsToSelect, SqlLogicOp.AND, null, SqlLogicOp.OR, like_columns, SqlLogicOp.AND, like_keywords, SqlLogicOp.AND, null, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_LikeOr(string tableName, int topRowCountToSelect, string[] columnsToSelect, string[] like_columns, string[] like_keywords, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            // Here the keywords are also joined with OR, so a row matches if any keyword is found
            // in any like column.
            return this.Select_Equal_Like_MaxMin(tableName, topRowCountToSelect, columnsToSelect, SqlLogicOp.AND, null, SqlLogicOp.OR, like_columns, SqlLogicOp.OR, like_keywords, SqlLogicOp.AND, null, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_EqualAnd_Like(string tableName, int topRowCountToSelect, string[] columnsToSelect, object[] equalColumnAndValues, SqlLogicOp like_columnLogicOP, string[] like_columnsLike, SqlLogicOp like_keywordLogicOP, string[] like_keywords, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            return this.Select_Equal_Like_MaxMin(tableName, topRowCountToSelect, columnsToSelect, SqlLogicOp.AND, equalColumnAndValues, like_columnLogicOP, like_columnsLike, like_keywordLogicOP, like_keywords, SqlLogicOp.AND, null, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_Like_EqualAnd_NotEqualAnd(string tableName, int topRowCountToSelect, string[] columnsToSelect, SqlLogicOp like_columnLogicOP, string[] like_columnsLike, SqlLogicOp like_keywordLogicOP, string[] like_keywords, object[] equalColumnAndValues, object[] notEqualColumnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            string whereSubSentence = SQLMam.GenerateWhereFullString(SqlLogicOp.AND, equalColumnAndValues, SqlLogicOp.AND, notEqualColumnAndValues, like_columnLogicOP, like_columnsLike, like_keywordLogicOP, like_keywords, SqlLogicOp.AND, null);
            return this.Select(tableName, topRowCountToSelect, columnsToSelect, whereSubSentence, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_Like(string tableName, int topRowCountToSelect, string[] columnsToSelect, SqlLogicOp like_columnLogicOP, string[] like_columns, SqlLogicOp like_keywordLogicOP, string[] like_keywords, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            return this.Select_Equal_Like_MaxMin(tableName, topRowCountToSelect, columnsToSelect, SqlLogicOp.AND, null, like_columnLogicOP, like_columns, like_keywordLogicOP, like_keywords, SqlLogicOp.AND, null, orderMode, columnToOrderBy, selectMode);
        }
        /// <summary>
        /// Reads the first matching ID (TOP 1) under the pair array's WHERE and returns -1 when
        /// nothing matches, which the insert-if-missing methods treat as absent. With no ORDER BY,
        /// the server picks which row is first among several matches.
        /// </summary>
        public long SelectID(string tableName, object[] whereColumnAndValues, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            DataTable dataTable = this.Select(tableName, 1, new string[]
            {
                "ID"
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), OrderMode.None, null, selectMode);
            if (dataTable.Rows.Count > 0 && dataTable.Rows[0]["ID"] != null)
            {
                return ConvertEx.ToLong(dataTable.Rows[0]["ID"]);
            }
            return -1L;
        }
        public string SelectName(string tableName, object[] whereColumnAndValues, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            DataTable dataTable = this.Select(tableName, 1, new string[]
            {
                "Name"
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), OrderMode.None, null, selectMode);
            if (dataTable.Rows.Count > 0 && dataTable.Rows[0]["Name"] != null)
            {
                // A NULL Name cell is DBNull.Value, not null, so it passes the test above and
                // comes back as an empty string.
                return dataTable.Rows[0]["Name"].ToString();
            }
            return null;
        }
        /// <summary>
        /// Returns null when no row matches; otherwise the IdName is built from the first row,
        /// which holds only the ID and Name columns.
        /// </summary>
        public IdName SelectIdName(string tableName, object[] whereColumnAndValues, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            DataTable dataTable = this.Select(tableName, 1, new string[]
            {
                "ID",
                "Name"
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), OrderMode.None, null, selectMode);
            if (dataTable.Rows.Count > 0)
            {
                IdName idName = new IdName(dataTable.Rows[0]);
                return idName;
            }
            return null;
        }
        public object SelectField_ObjectFirstRow(string tableName, string fieldName, object[] whereColumnAndValues, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            DataTable dataTable = this.Select(tableName, 1, new string[]
            {
                fieldName
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), OrderMode.None, null, selectMode);
            // A NULL cell comes back as DBNull.Value; null is returned only when no row matches.
            if (dataTable.Rows.Count > 0 && dataTable.Rows[0][fieldName] != null)
            {
                return dataTable.Rows[0][fieldName];
            }
            return null;
        }
        public int[] SelectField_IntArray(string tableName, int topRowCountToSelect, string fieldName, object[] whereColumnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            DataTable dataTable = this.Select(tableName, topRowCountToSelect, new string[]
            {
                fieldName
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), orderMode, columnToOrderBy, selectMode);
            List<int> list = new List<int>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(ConvertEx.ToInt(dataRow[fieldName]));
            }
            return list.ToArray();
        }
        public object[] SelectField_ObjectArray(string tableName, int topRowCountToSelect, string fieldName, object[] whereColumnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            DataTable dataTable = this.Select(tableName, topRowCountToSelect, new string[]
            {
                fieldName
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), orderMode, columnToOrderBy, selectMode);
            List<object> list = new List<object>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(dataRow[fieldName]);
            }
            return list.ToArray();
        }
        public string[] SelectField_StringArray(string tableName, int topRowCountToSelect, string fieldName, object[] whereColumnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            DataTable dataTable = this.Select(tableName, topRowCountToSelect, new string[]
            {
                fieldName
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), orderMode, columnToOrderBy, selectMode);
            List<string> list = new List<string>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // DBNull.ToString gives an empty string, so NULL cells appear as empty strings
                // rather than null.
                list.Add(dataRow[fieldName].ToString());
            }
            return list.ToArray();
        }
        public long[] SelectField_LongArray(string tableName, int topRowCountToSelect, string fieldName, object[] whereColumnAndValues, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            DataTable dataTable = this.Select(tableName, topRowCountToSelect, new string[]
            {
                fieldName
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), orderMode, columnToOrderBy, selectMode);
            List<long> list = new List<long>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(ConvertEx.ToLong(dataRow[fieldName]));
            }
            return list.ToArray();
        }
        /// <summary>
        /// Sums over an inclusive range built the same way as in Select_MaxMinAnd. The SUM column
        /// has no alias, so callers must read it by position. The aggregate returns a single row,
        /// and TOP cannot reduce it below that.
        /// </summary>
        public DataTable SelectSum(string tableName, int topRowCountToSelect, string sumColumn, string whereColumn, object whereValueMin, object whereValueMax, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            string format = " SUM({0}) ";
            string whereFormat = "({0}>='{1}' AND {0}<='{2}')";
            string columnName = string.Format(format, sumColumn);
            string whereSubSentence = string.Format(whereFormat, whereColumn, EscapeSqlLiteral(System.Convert.ToString(whereValueMin)), EscapeSqlLiteral(System.Convert.ToString(whereValueMax)));
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                columnName
            }, whereSubSentence, OrderMode.None, null, selectMode);
        }
        /// <summary>
        /// Same as the range form, but the condition comes from GenerateWhereFullString with no
        /// not-equal group. The result is again one unaliased SUM column.
        /// </summary>
        public DataTable SelectSum(string tableName, int topRowCountToSelect, string sumColumn, SqlLogicOp equal_logicOp, object[] equal_columnAndValues, SqlLogicOp like_columnLogicOp, string[] like_columns, SqlLogicOp like_keywordsLogicOp, string[] like_keywords, SqlLogicOp maxMin_logicOp, object[] maxMin_columnAndValues, DbRowSelectMode selectMode)
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            string whereSubSentence = SQLMam.GenerateWhereFullString(equal_logicOp, equal_columnAndValues, SqlLogicOp.AND, null, like_columnLogicOp, like_columns, like_keywordsLogicOp, like_keywords, maxMin_logicOp, maxMin_columnAndValues);
            string format = " SUM({0}) ";
            string columnName = string.Format(format, sumColumn);
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                columnName
            }, whereSubSentence, OrderMode.None, null, selectMode);
        }
        public DataTable Select_Like(string tableName, int topRowCountToSelect, string columnSearch, string keyword, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            // Substring search: the keyword is escaped and wrapped in % on both sides, so ("Name",
            // "ab") gives (Name LIKE '%ab%'). A % or _ inside the keyword still acts as a LIKE
            // wildcard.
            string format = "({0} LIKE '%{1}%')";
            string whereSubSentence = string.Format(format, columnSearch, EscapeSqlLiteral(keyword));
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                "*"
            }, whereSubSentence, orderMode, columnToOrderBy, selectMode);
        }
        public DataTable Select_Like(string tableName, int topRowCountToSelect, string columnSearch, string keyword, object[] whereColumnAndValue_equalAnd, OrderMode orderMode, string columnToOrderBy, DbRowSelectMode selectMode)
        {
            // Adds the equal-pair group inside the same parentheses, joined to the LIKE test with
            // AND.
            string format = "({0} LIKE '%{1}%' AND ({2}))";
            string whereSubSentence = string.Format(format, columnSearch, EscapeSqlLiteral(keyword), SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValue_equalAnd));
            return this.Select(tableName, topRowCountToSelect, new string[]
            {
                "*"
            }, whereSubSentence, orderMode, columnToOrderBy, selectMode);
        }
        #endregion

        #region 数据表
        /// <summary>
        /// 创建以该类型名称命名的表
        /// 如果表格存在, 则创建所有不存在的列
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public bool CreateTable<T>()
        {
            Type type = typeof(T);
            string name = type.Name;
            // An existing table is kept, and only missing columns are added; existing columns keep
            // their type even if the field's type has changed.
            if (!this.ExistTable(name))
            {
                if (!this.CreateTable(name))
                {
                    return false;
                }
            }
            // Each field of the type becomes a column of the same name, in the order TypeHelper
            // returns them.
            FieldInfo[] allFieldInfos = TypeHelper.GetAllFieldInfos(type);
            foreach (FieldInfo fieldInfo in allFieldInfos)
            {
                string columnName = fieldInfo.Name;
                // Maps by the lower-cased CLR type name: long→int64→bigint, int→int32→int,
                // bool→bit, float→single→decimal(18, 5), string→nvarchar(max) and
                // DateTime→datetime. Any other type, such as double or a nullable (nullable`1),
                // throws, and columns already added for earlier fields remain.
                string sqlType = fieldInfo.FieldType.Name.ToLower();
                if (sqlType == "string")
                {
                    sqlType = "nvarchar(max)";
                }
                else if (sqlType == "int64")
                {
                    sqlType = "bigint";
                }
                else if (sqlType == "int32")
                {
                    sqlType = "int";
                }
                else if (sqlType == "boolean")
                {
                    sqlType = "bit";
                }
                else if (sqlType == "single")
                {
                    sqlType = "decimal(18, 5)";
                }
                else if (sqlType == "datetime")
                {
                    sqlType = "datetime";
                }
                else
                {
                    throw new Exception("尚未支持的数据列类型");
                }
                if (!this.ExistColumn(name, columnName))
                {
                    if (!this.InsertColumn(name, columnName, sqlType))
                    {
                        // Stops at the first column that cannot be added, and earlier columns
                        // remain.
                        return false;
                    }
                }
            }
            return true;
        }
        public bool CreateTableFromSourceTable(string newTableName, string srcTableName)
        {
            // SELECT INTO with an always-false condition copies the source's columns into a new
            // table with no rows. It returns false if newTableName already exists or the source is
            // missing.
            string format = "select * into {0} from {1} where 1>2";
            string sql = string.Format(format, newTableName, srcTableName);
            return ExecuteNonQuery(sql);
        }
        #endregion

        #region Convert
        /// <summary>
        /// Builds one T per row with Assembly.CreateInstance(type.FullName), which needs a public
        /// parameterless constructor. The field list is fetched and filtered again for every row,
        /// and fields without a same-named column are skipped.
        /// </summary>
        public List<T> Convert<T>(DataTable dt)
        {
            List<T> result = new List<T>();
            Type type = typeof(T);
            foreach (DataRow dataRow in dt.Rows)
            {
                T t = (T)System.Reflection.Assembly.GetAssembly(type).CreateInstance(type.FullName);
                List<FieldInfo> fields = new List<FieldInfo>(WelreNor.Misc.TypeHelper.GetAllFieldInfos(type));
                for (int i = 0; i < fields.Count; i++)
                {
                    if (!dt.Columns.Contains(fields[i].Name))
                    {
                        // The i-- keeps the index on the element that slid into the removed slot,
                        // so consecutive fields with no matching column are all removed.
                        fields.RemoveAt(i--);
                    }
                }
                for (int j = 0; j < fields.Count; j++)
                {
                    object cellValue = dataRow[fields[j].Name];
                    // A NULL cell leaves the field at its default value.
                    if (cellValue != null && cellValue != DBNull.Value)
                    {
                        Type conversionType = fields[j].FieldType;
                        // Convert.ChangeType converts between IConvertible types, for example an
                        // int column into a long field. A value it cannot convert throws and stops
                        // the whole conversion.
                        object value = System.Convert.ChangeType(cellValue, conversionType);
                        fields[j].SetValue(t, value);
                    }
                }
                result.Add(t);
            }
            return result;
        }
        #endregion

        #region 更新数据表操作
        /// <summary>
        /// A null or empty table name falls back to the type name, which matches the table
        /// CreateTable&lt;T&gt; creates. Every field becomes a column/value pair, so the table
        /// needs a column for each field, and a null field value is passed on as null.
        /// </summary>
        public long InsertRow<T>(string desTableName, T obj)
        {
            Type type = typeof(T);
            if (string.IsNullOrEmpty(desTableName))
            {
                desTableName = type.Name;
            }
            List<object> columnAndValues = new List<object>();
            FieldInfo[] allFieldInfos = WelreNor.Misc.TypeHelper.GetAllFieldInfos(type);
            foreach (FieldInfo fieldInfo in allFieldInfos)
            {
                columnAndValues.Add(fieldInfo.Name);
                columnAndValues.Add(fieldInfo.GetValue(obj));
            }
            return this.InsertRow(desTableName, columnAndValues.ToArray());
        }
        /// <summary>
        /// Runs one INSERT per object and returns the IDs in input order. A failure throws from
        /// InsertRow and leaves the rows already inserted in place.
        /// </summary>
        public long[] InsertRows<T>(string desTableName, IEnumerable<T> objects)
        {
            List<long> ids = new List<long>();
            foreach (T item in objects)
            {
                ids.Add(this.InsertRow<T>(desTableName, item));
            }
            return ids.ToArray();
        }
        #endregion
        /// <summary>
        /// sp_rename without an object type renames the table itself: ("Old", "New") runs sp_rename
        /// 'Old', 'New'. Any error comes back as false.
        /// </summary>
        public bool RenameTable(string oldName, string newName)
        {
            string sql = string.Format("sp_rename '{0}', '{1}'", oldName, newName);
            return this.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// DeleteView, CreateTableFromSourceTable and RenameTable all use this method. Any SQL
        /// error becomes false, and the affected row count is discarded.
        /// </summary>
        public bool ExecuteNonQuery(string sql)
        {
            SqlCommand sqlCommand = Connection.CreateCommand();
            sqlCommand.CommandText = sql;
            try
            {
                sqlCommand.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
