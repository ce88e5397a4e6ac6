/*
 * Builds T-SQL SELECT text from table, column, filter and ordering arguments, runs it through
 * Dapper on the base class's Connection and maps the rows to T. The long Select overload is the
 * builder; every other Select method fills its unused slots with null, SqlLogicOp.None or -1 and
 * forwards to it. SQLMam supplies one WHERE fragment per filter kind. These fragments are ANDed
 * with an optional condition on the DELETED column, chosen by DbRowSelectMode.
 */
using Dapper;
using WelreNor.DataType;
using WelreNor.Misc;
using System.Collections.Generic;
using System.Text;

namespace WelreNor.DBService
{
	//
	// Summary:
	//     使用Dapper为操作数据库提供服务。 备注：Dapper是一个简单高性能的 NET Framework 持久性框架
	public class DbByDapper : Db
	{
		/// <summary>
		/// The constructor is private, so only code inside this class creates instances; connStr
		/// goes to the Db base, which supplies Connection.
		/// </summary>
		private DbByDapper( string connStr ) : base( connStr ) { }

		public List<T> Select<T>( string sql )
		{
			// Runs the given SQL as is, with no parameters, and returns the mapped rows as a List.
			return Connection.Query<T>( sql ).AsList();
		}


		//  SELECT [columnsToSelect] FROM [TableName]  WHERE
		//  
		//  ((WhereColumn1 = WhereValue1) AND (WhereColumn2 = WhereValue2) AND (WhereColumn3 = WhereValue3))
		//      
		//  AND
		//
		//  ((WhereColumn1 != WhereValue1) AND (WhereColumn2 != WhereValue2) AND (WhereColumn3 != WhereValue3))
		//
		//  AND 
		//
		//  WhereColumn BETWEEN WhereValueMin AND WhereValueMax

		//  AND 
		//
		//  ((column1 like '%value1%') AND (column2 like '%value2%') AND (column3 like '%value3%'))


		//  selectTopCount      :       选择至多selectTopCount行记录，当<0时不启用
		//  columnsToSelect     :       用于包含需要选择的列，为空时选择所有列。例如："Column1, Column2, Column3 ..."
		//  whereColumnAndValues_equal     :       为Equal的Where筛选条件的字段名和对应的值，为空时不启用，例如：newString[] { "ColumnName1", ColumnValue1, "ColumnName2", ColumnValue2,  ...}
		//  whereColumnAndValues_notEqual  :       为NotEqual的Where筛选条件的字段名和对应的值，为空时不启用，例如：newString[] { "ColumnName1", ColumnValue1, "ColumnName2", ColumnValue2,  ...}
		//  whereColumnAndMinMaxValues     :       为MinMax的Where筛选条件的字段名和对应的取值范围，为空时不启用，例如：newString[] { "ColumnName1", ColumnValueMin, ColumnValueMax, "ColumnName2", ColumnValueMin, ColumnValueMax,  ...}
		//  whereColumnAndValues_like      :       为Like的Where筛选条件的字段名和对应的值，为空时不启用，例如：newString[] { "ColumnName1", ColumnValue1, "ColumnName2", ColumnValue2,  ...}
		//  orderColumn         :       排序时需要以哪个列为准
		//  orderMode           :       排序方式（升序或降序）
        public List<T> Select<T>( string tableName, long selectTopCount, string columnsToSelect, SqlLogicOp    op_where_equal,     object[] whereColumnAndValues_equal,
                                                                                            SqlLogicOp    op_where_notEqual,  object[] whereColumnAndValues_notEqual,
                                                                                            object[] whereColumnAndMinMaxValues,
                                                                                            SqlLogicOp    op_where_like,      object[] whereColumnAndValues_like,
                                                                                            OrderMode orderMode, string orderColumn, DbRowSelectMode selectMode )
		{
			// Clauses are appended in SQL order: SELECT, TOP, columns, FROM, WHERE, ORDER BY. For
			// example, table "Users", count 1, null columns and descending order on "Id", with no
			// WHERE condition, give SELECT TOP (1) * FROM [Users] ORDER BY [Id] DESC, spacing
			// aside.
			StringBuilder gSb = new StringBuilder();
			gSb.Append( "SELECT " );

			//构建 SELECT计算前 N(selectTopCount) 个项目
			if( selectTopCount > 0 )
			{
				// Only a positive count adds TOP; zero and negatives, such as the -1 the wrappers
				// pass, return every matching row.
				gSb.Append( " TOP (" );
				gSb.Append( selectTopCount.ToString() );
				gSb.Append( ") " );
			}

			//构建 [Column2]...
			if( columnsToSelect != null )        //如果指定了columns，选择指定的columns，否则使用SELECT *选择所有的columnsToSelect
			{
				// The column list is inserted verbatim, without quoting; null falls back to *.
				gSb.Append( columnsToSelect );
				gSb.Append( " " );
			}
			else
			{
				gSb.Append( "* " );
			}

			//构建FROM  [TableName] 
			if( !string.IsNullOrWhiteSpace( tableName ) )
			{
				// A blank table name emits no FROM clause. Doubling ] keeps the name inside one
				// bracketed identifier, so a]b becomes [a]]b].
				gSb.Append( " FROM [" );
				gSb.Append( tableName.Replace( "]", "]]" ) );
				gSb.Append( "] " );
			}

			// A filter array that is null leaves its fragment null, and a null fragment later
			// drops out of the WHERE clause.
			string equalStringInWhere       = null;
			string notEqualStringInWhere    = null;
			string minMaxStringInWhere      = null;
			string likeStringInWhere        = null;

			if( whereColumnAndValues_equal != null )
			{
				equalStringInWhere = SQLMam.Generate_Equal_ForWhere( op_where_equal, whereColumnAndValues_equal );
			}
			if( whereColumnAndValues_notEqual != null )
			{
				notEqualStringInWhere = SQLMam.Generate_NotEqual_ForWhere( op_where_notEqual, whereColumnAndValues_notEqual );
			}
			if( whereColumnAndMinMaxValues != null )
			{
				// Unlike the other three filters, the min/max filter takes no SqlLogicOp argument.
				minMaxStringInWhere = SQLMam.Generate_MaxMinAnd_ForWhere( whereColumnAndMinMaxValues );
			}
			if( whereColumnAndValues_like != null )
			{
				likeStringInWhere = SQLMam.GenerateLikeString( op_where_like, whereColumnAndValues_like );
			}

			// The row's DELETED mark, as DbSelect.Select reads it
			string deletedStringInWhere     = null;
			// Any select mode other than these two adds no DELETED condition, so deleted and live
			// rows are both returned.
			if( selectMode == DbRowSelectMode.MarkNotDeletedRow )
			{
				deletedStringInWhere = "[DELETED] = 'FALSE'";
			}
			else if( selectMode == DbRowSelectMode.MarkDeletedRow )
			{
				deletedStringInWhere = "[DELETED] = 'TRUE'";
			}

			//构建WHERE
			if( ( equalStringInWhere != null ) || ( notEqualStringInWhere != null ) || ( minMaxStringInWhere != null ) || ( likeStringInWhere != null ) || ( deletedStringInWhere != null ) )
			{
				// Each fragment is wrapped in parentheses and joined with AND; a null fragment
				// formats as an empty (), which the next line removes.
				string SqlStrFormat = " WHERE ({0}) AND ({1}) AND ({2}) AND ({3}) AND ({4})";
				string sqlRestStr = string.Format( SqlStrFormat, equalStringInWhere, notEqualStringInWhere, minMaxStringInWhere, likeStringInWhere, deletedStringInWhere );
				// Removing " AND ()" drops empty slots after the first one, and "() AND " drops an
				// empty first slot. With only the DELETED fragment X set, "() AND () AND () AND ()
				// AND (X)" becomes "() AND (X)" and then "(X)".
				sqlRestStr = sqlRestStr.Replace( " AND ()", "" ).Replace( "() AND ", "" );
				gSb.Append( sqlRestStr );
			}

			//构建ORDER BY
			if( ( orderMode == OrderMode.Ascending ) && ( !string.IsNullOrWhiteSpace( orderColumn ) ) )
			{
				// ORDER BY is added only for Ascending or Descending with a non-blank column,
				// which is bracket-quoted like the table name. Any other mode, or a blank column,
				// leaves the row order to the database.
				gSb.Append( " ORDER BY [" );
				gSb.Append( orderColumn.Replace( "]", "]]" ) );
				gSb.Append( "] ASC" );
			}
			else if( ( orderMode == OrderMode.Descending ) && ( !string.IsNullOrWhiteSpace( orderColumn ) ) )
			{
				gSb.Append( " ORDER BY [" );
				gSb.Append( orderColumn.Replace( "]", "]]" ) );
				gSb.Append( "] DESC" );
			}

			string sqlStr = gSb.ToString();

			// The finished text is sent with no parameters, so every filter value in it comes from
			// the SQLMam fragments.
			return Connection.Query<T>( sqlStr ).AsList();
		}

		//
		//
		public List<T> Select<T>( string tableName, object[] whereColumnAndValues, DbRowSelectMode selMode )
		{
			// Applies only the equal filter, built with AND, over all columns and unordered; a
			// null whereColumnAndValues selects every row the select mode admits.
			return Select<T>(
				tableName,
				-1,
				"*",
				SqlLogicOp.AND, whereColumnAndValues,
				SqlLogicOp.None, null,
				null,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select_All<T>( string tableName, DbRowSelectMode selMode )
		{
			// Returns all rows of the table that the select mode admits.
			return Select<T>(
				tableName,
				-1,
				"*",
				SqlLogicOp.None, null,
				SqlLogicOp.None, null,
				null,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select<T>( string tableName, string columnsToSelect, object[] whereColumnAndValues, OrderMode orderMode, string orderColumn, DbRowSelectMode selMode )
		{
			return Select<T>(
				tableName,
				-1,
				columnsToSelect,
				SqlLogicOp.AND, whereColumnAndValues,
				SqlLogicOp.None, null,
				null,
				SqlLogicOp.None, null,
				orderMode, orderColumn, selMode );
		}

		//
		//
		public List<T> Select<T>( string tableName, string columnsToSelect, object[] whereColumnAndValues, DbRowSelectMode selMode )
		{
			return Select<T>(
				tableName,
				-1,
				columnsToSelect,
				SqlLogicOp.AND, whereColumnAndValues,
				SqlLogicOp.None, null,
				null,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public T Select_MaxMinValue<T>( string tableName, string columnName, MaxMin maxMin )
		{
			List<T> sqlRest =null;
			// Fetches the single top row after sorting on columnName, descending for Max and
			// ascending for Min, and counts only rows not marked deleted. The whole row is mapped
			// to T, not just the column value.
			if( maxMin == MaxMin.Max )
			{
				sqlRest = Select<T>( tableName, 1, "*",
										SqlLogicOp.None, null,
										SqlLogicOp.None, null,
								                 null,
										SqlLogicOp.None, null,
										OrderMode.Descending, columnName, DbRowSelectMode.MarkNotDeletedRow );
			}
			else if( maxMin == MaxMin.Min )
			{
				sqlRest = Select<T>( tableName, 1, "*",
										SqlLogicOp.None, null,
										SqlLogicOp.None, null,
								                 null,
										SqlLogicOp.None, null,
										OrderMode.Ascending, columnName, DbRowSelectMode.MarkNotDeletedRow );
			}

			// An empty table yields default(T), such as null for a class or 0 for int. So does a
			// maxMin other than Max or Min, which leaves sqlRest null.
			if( sqlRest != null && sqlRest.Count == 1 )
			{
				return sqlRest[ 0 ];
			}
			else
			{
				return default( T );
			}
		}

		//
		//
		public List<T> Select_MinMax<T>( string tableName, string whereColumn, object whereValueMin, object whereValueMax, DbRowSelectMode selMode )
		{
			// Packs the three arguments into one column/min/max triple for the min/max filter.
			return Select<T>(
				tableName,
				-1,
				"*",
				SqlLogicOp.None, null,
				SqlLogicOp.None, null,
				new object[] { whereColumn, whereValueMin, whereValueMax },
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select<T>( string tableName, string[] columnsToSelect, object[] whereColumnAndValues, DbRowSelectMode selMode )
		{
			// SQLMam.GenerateColumnString turns the column array into a single list string before
			// forwarding.
			string columnToSelectStr = SQLMam.GenerateColumnString( columnsToSelect );
			return Select<T>(
				tableName,
				-1,
				columnToSelectStr,
				SqlLogicOp.AND, whereColumnAndValues,
				SqlLogicOp.None, null,
				null,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select_EqualOr<T>( string tableName, object[] whereColumnAndValues, DbRowSelectMode selMode )
		{
			// Same as the equal-only Select, except that the equal fragment is built with
			// SqlLogicOp.OR instead of AND.
			return Select<T>(
				tableName,
				-1,
				"*",
				SqlLogicOp.OR, whereColumnAndValues,
				SqlLogicOp.None, null,
				null,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select_EqualAnd_NotEqualAnd<T>( string tableName, object[] whereColumnAndValues_equal, object[] whereColumnAndValues_NotEqual, DbRowSelectMode selMode )
		{
			// The equal and not-equal fragments are each built with AND, and the builder then ANDs
			// them together.
			return Select<T>( tableName,
				-1,
				"*",
				SqlLogicOp.AND, whereColumnAndValues_equal,
				SqlLogicOp.AND, whereColumnAndValues_NotEqual,
				null,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select_EqualAnd_MaxMinAnd<T>( string tableName, object[] equal_columnAndValues, object[] maxMin_columanAndValues, DbRowSelectMode selMode )
		{
			// Combines equal pairs built with AND and the min/max triples, unordered.
			return Select<T>( tableName,
				-1,
				"*",
				SqlLogicOp.AND, equal_columnAndValues,
				SqlLogicOp.None, null,
				maxMin_columanAndValues,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select_EqualAnd_MaxMinAnd<T>( string tableName, object[] equal_columnAndValues, object[] maxMin_columanAndValues, OrderMode orderMode, string orderColumn, DbRowSelectMode selMode )
		{
			return Select<T>( tableName,
				-1,
				"*",
				SqlLogicOp.AND, equal_columnAndValues,
				SqlLogicOp.None, null,
				maxMin_columanAndValues,
				SqlLogicOp.None, null,
				orderMode, orderColumn, selMode );
		}

		//
		//
		public List<T> Select_MaxMinAnd<T>( string tableName, object[] maxMin_columanAndValue, DbRowSelectMode selMode )
		{
			// Uses the min/max filter alone; no equal, not-equal or like fragment is built.
			return Select<T>( tableName,
				-1,
				"*",
				SqlLogicOp.None, null,
				SqlLogicOp.None, null,
				maxMin_columanAndValue,
				SqlLogicOp.None, null,
				OrderMode.None, null, selMode );
		}

		//
		//
		public List<T> Select_MaxMinAnd<T>( string tableName, object[] maxMin_columanAndValue, OrderMode orderMode, string orderColumn, DbRowSelectMode selMode )
		{
			return Select<T>( tableName,
				-1,
				"*",
				SqlLogicOp.None, null,
				SqlLogicOp.None, null,
				maxMin_columanAndValue,
				SqlLogicOp.None, null,
				orderMode, orderColumn, selMode );
		}
	}
}
