/*
 * Keeps one lazily opened SQL Server connection and builds SQL text by string formatting to read
 * schema, change tables and columns, and insert, update, delete or look up rows. Every command
 * goes through the Connection property, and reads go through the Select overloads of the same
 * partial class, so all calls on one instance share that connection. Most row methods take
 * alternating column/value arrays and hand them to SQLMam helpers to form the WHERE or SET text. A
 * DELETED column supports mark-deletion: InsertRow adds DELETED=false when it is missing,
 * DeleteRow can set it to true, and DbRowSelectMode decides whether Select filters on it. Dispose
 * closes the connection, and the next Connection access opens a new one.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using WelreNor.Misc;

using WelreNor.DataType;
using System.Text;

namespace WelreNor.DBService
{
    public partial class Db : IDisposable
    {
        /// <summary>
        /// Only the five-argument constructor sets this; the connection-string constructor leaves
        /// it at its default.
        /// </summary>
        DBVersion _dbVersion;
        /// <summary>
        /// Fixed at construction; Connection reads it each time it has to open a new connection.
        /// </summary>
        private string ConnectionString = null;

        /// <summary>
        /// Null until Connection has opened a connection successfully, and null again after
        /// Dispose.
        /// </summary>
        SqlConnection _connection = null;
        /// <summary>
        /// Opens the connection on first access and caches it. If building or opening it throws,
        /// the exception is swallowed, null is returned and nothing is cached, so the next access
        /// tries to connect again.
        /// </summary>
        protected SqlConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    try
                    {
                        _connection = new SqlConnection(this.ConnectionString);
                        _connection.Open();
                    }
                    catch
                    {
                        // Open may have failed after the object was built, so the unopened
                        // connection is dropped rather than cached and returned on later calls.
                        _connection = null;
                    }
                }
                return _connection;
            }
        }
        /// <summary>
        /// Three-state cache for CanConnect: 0 means not yet tested, -1 means the connect attempt
        /// failed and 1 means it succeeded.
        /// </summary>
        int _testConnectionResult = 0;
        /// <summary>
        /// Tests only once per instance: the first call reads Connection and stores the outcome,
        /// and later calls return that stored answer even after Dispose or a change in the server's
        /// availability.
        /// </summary>
        public bool CanConnect()
        {
            if (_testConnectionResult == 0)
            {
                _testConnectionResult = Connection == null ? -1 : 1;
            }
            return _testConnectionResult == 1;
        }
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string Database
        {
            get
            {
                // Reads the cached field and does not open anything, so Connection or CanConnect
                // must have succeeded before this property is used.
                return _connection.Database;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal, e.g. O'Neil becomes
        /// O''Neil. Null passes through unchanged, and string.Format renders a null argument as an
        /// empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Table操作
        /// <summary>
        /// When ConvertEx.Valid is false this method throws, while the view, column and table-info
        /// readers return null instead.
        /// </summary>
        public string[] GetAllTableNames()
        {
            if (!ConvertEx.Valid)
            {
                throw new Exception();
            }
            // The join gives one row per column of each user table (type 'U'), and GROUP BY folds
            // them back to one row per table, so a table with three columns is listed once. A
            // table whose columns all have the excluded type names '_default_' or 'sysname' yields
            // no joined rows and is left out.
            string sql = @"select sysobjects.name from syscolumns,sysobjects,systypes where syscolumns.id=sysobjects.id and syscolumns.xtype=systypes.xtype and sysobjects.type='U' and systypes.name <>'_default_' and systypes.name<>'sysname' group by sysobjects.name order by sysobjects.name ";
            DataTable dt = this.Select(sql);
            // Only the name column is read, and the names arrive already sorted by the ORDER BY.
            return DataTableHelper.GetTextField(dt, "name");
        }
        public string[] GetAllViewNames()
        {
            if (!ConvertEx.Valid)
            {
                return null;
            }
            // The same query as for tables, but type 'V' selects views.
            string sql = @"select sysobjects.name from syscolumns,sysobjects,systypes where syscolumns.id=sysobjects.id and syscolumns.xtype=systypes.xtype and sysobjects.type='V' and systypes.name <>'_default_' and systypes.name<>'sysname' group by sysobjects.name order by sysobjects.name";
            DataTable dt = this.Select(sql);
            return DataTableHelper.GetTextField(dt, "name");
        }
        public DbColumnInfo[] GetAllColumns(string tableOrViewName)
        {
            if (!ConvertEx.Valid)
            {
                return null;
            }
            // The aliases ColName, ColTypeName, ColLength, Mark, AllowNull, IsPK and IsIdentity
            // are the names Convert matches against DbColumnInfo fields, and a field with no
            // column of the same name keeps its default. IsPK is 1 when the column is among the
            // key columns of the object's PK index. Mark comes from an extended property through a
            // left join, so it may be NULL. Rows follow column order (colid).
            string sql = "select syscolumns.name as ColName ,systypes.name as ColTypeName , syscolumns.length as ColLength, sys.extended_properties.value as Mark, syscolumns.isnullable as AllowNull,IsPK = Case when exists ( select 1 from sysobjects inner join sysindexes on sysindexes.name = sysobjects.name inner join sysindexkeys on sysindexes.id = sysindexkeys.id and sysindexes.indid = sysindexkeys.indid where xtype='PK' and parent_obj = syscolumns.id and sysindexkeys.colid = syscolumns.colid ) then 1 else 0 end ,IsIdentity = Case syscolumns.status when 128 then 1 else 0 end from syscolumns inner join systypes on ( syscolumns.xtype = systypes.xtype and systypes.name <>'_default_' and systypes.name<>'sysname' ) left outer join sys.extended_properties on ( sys.extended_properties.major_id=syscolumns.id and minor_id=syscolumns.colid ) where syscolumns.id = (select id from sysobjects where name='{0}') order by syscolumns.colid";
            // The name sits inside name='{0}', so it is escaped. A name that matches no object
            // makes the subquery NULL, and the result is an empty array.
            sql = String.Format(sql, EscapeSqlLiteral(tableOrViewName));
            DataTable dt = this.Select(sql);
            return this.Convert<DbColumnInfo>(dt).ToArray();
        }
        public Dictionary<string, DbColumnInfo> GetAllColumns_Dictionary(string tableOrViewName)
        {
            Dictionary<string, DbColumnInfo> dc = new Dictionary<string, DbColumnInfo>();
            foreach (DbColumnInfo line in GetAllColumns(tableOrViewName))
            {
                // Keyed by ColName; because the indexer is used, a repeated name keeps the last
                // row instead of throwing.
                dc[line.ColName] = line;
            }
            return dc;
        }
        /// <summary>
        /// Returns null when ConvertEx.Valid is false. Otherwise it builds one DbTableInfo per
        /// table and then per view, and each object runs its own column query, so the method costs
        /// two list queries plus one query per object.
        /// </summary>
        public DbTableInfo[] GetAllTableAndViewInfos()
        {
            if (!ConvertEx.Valid)
            {
                return null;
            }
            List<DbTableInfo> tableInfos = new List<DbTableInfo>();

            List<string> tableNameAndViewNames = new List<string>();
            // Tables come first and then views, each group already sorted by name.
            tableNameAndViewNames.AddRange(this.GetAllTableNames());
            tableNameAndViewNames.AddRange(this.GetAllViewNames());

            foreach (string name in tableNameAndViewNames)
            {
                DbTableInfo info = new DbTableInfo();
                info.TableName = name;
                info.ColumnInfos = this.GetAllColumns(name);
                tableInfos.Add(info);
            }
            return tableInfos.ToArray();
        }
        public int ClearTable(string tableName)
        {
            using (var command = Connection.CreateCommand())
            {
                // TRUNCATE removes every row but keeps the table. The name is appended as given,
                // so any brackets or schema prefix must already be part of tableName.
                command.CommandText = "TRUNCATE TABLE " + tableName;
                var count = command.ExecuteNonQuery();
                return count;
            }
        }
        #endregion

        /// <summary>
        /// Builds a SQL authentication connection string, and dBVersion takes no part in it.
        /// Example: ("srv", "Shop", "u", "p") gives Server=srv;Database=Shop;User Id=u;Password=p;.
        /// </summary>
        public static string CreateConnectionString(DBVersion dBVersion, string ip, string dbName, string user, string pwd)
        {
            string format = "Server={0};Database={1};User Id={2};Password={3};";
            string obj = string.Format(format, ip, dbName, user, pwd);
            return obj;
        }
        /// <summary>
        /// Only stores the settings; nothing is opened until Connection is first read.
        /// </summary>
        public Db(DBVersion dbVersion, string dbServerIp, string dbName, string uid, string pwd)
        {
            this._dbVersion = dbVersion;
            this.ConnectionString = CreateConnectionString(dbVersion, dbServerIp, dbName, uid, pwd);
        }
        /// <summary>
        /// Uses the given string as is for every later connection attempt.
        /// </summary>
        public Db(string connectionString)
        {
            this.ConnectionString = connectionString;
        }
        /// <summary>
        /// Disposes the cached connection and clears the field, so a later Connection access opens
        /// a fresh one. A second call finds null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this._connection != null)
            {
                this._connection.Dispose();
                this._connection = null;
            }
        }
        public bool ExistTable(string tableName)
        {
            // OBJECT_ID with a [dbo].[...] name looks only in the dbo schema. The name is escaped
            // because it sits inside the N'...' literal.
            string format = "object_id = OBJECT_ID(N'[dbo].[{0}]')";
            string where = string.Format(format, EscapeSqlLiteral(tableName));
            // AllRow mode is required here because sys.objects has no DELETED column, and the
            // other modes add a [DELETED] test to the WHERE.
            DataTable result = this.Select("sys.objects", 0, new string[]
            {
                "*"
            }, where, OrderMode.None, null, DbRowSelectMode.AllRow);
            return result.Rows.Count > 0;
        }
        public bool CreateTable(string tableName)
        {
            // A new table gets a single bigint ID column; CreateTable<T> then adds the remaining
            // columns one by one.
            string format = "CREATE TABLE {0} (ID bigint)";
            string sql = string.Format(format, tableName);
            // Any SQL error, including a table that already exists, is caught and reported as
            // false.
            SqlCommand sqlCommand = this.Connection.CreateCommand();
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
        /// <summary>
        /// Reports false instead of throwing when the drop fails, for example when the table does
        /// not exist or another table's foreign key still references it.
        /// </summary>
        public bool DeleteTable(string tableName)
        {
            string format = "DROP TABLE {0}";
            string sql = string.Format(format, tableName);
            SqlCommand sqlCommand = this.Connection.CreateCommand();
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
        public int DeleteAllTables()
        {
            int deletedCount = 0;
            // Scans sys.tables and drops each qualifying table by name, counting only the drops
            // that succeed. A failed drop is skipped, so the count can be lower than the number of
            // user tables.
            DataTable dataTable = this.Select("SELECT * FROM sys.tables");
            foreach (DataRow dataRow in dataTable.Rows)
            {
                string tableName = ConvertEx.ToString(dataRow["name"]);
                string tableType = ConvertEx.ToString(dataRow["type"]);
                bool isMsShipped = ConvertEx.ToBool(dataRow["is_ms_shipped"], true);
                // sys.tables.type is char(2), so a user table reads back as "U " with a trailing
                // space. sysdiagrams and shipped objects are kept. The && short-circuits, so
                // DeleteTable runs only after all the other tests pass.
                if (tableType == "U " && tableName != "sysdiagrams" && !isMsShipped && this.DeleteTable(tableName))
                {
                    deletedCount++;
                }
            }
            return deletedCount;
        }
        public bool DeleteView(string viewName)
        {
            string format = "DROP VIEW {0}";
            string sql = string.Format(format, viewName);
            // Goes through ExecuteNonQuery(string), which turns any SQL error into false.
            return this.ExecuteNonQuery(sql);
        }
        public int DeleteAllViews()
        {
            int deletedCount = 0;
            DataTable dataTable = this.Select("SELECT * FROM sys.views");
            foreach (DataRow dataRow in dataTable.Rows)
            {
                string viewName = ConvertEx.ToString(dataRow["name"]);
                string viewType = ConvertEx.ToString(dataRow["type"]);
                bool isMsShipped = ConvertEx.ToBool(dataRow["is_ms_shipped"], true);
                // This is the same padded test as for tables: "V " is the char(2) type value of a
                // view.
                if (viewType == "V " && !isMsShipped)
                {
                    if (this.DeleteView(viewName))
                    {
                        deletedCount++;
                    }
                }
            }
            return deletedCount;
        }
        public bool ExistColumn(string tableName, string colName)
        {
            // object_id('{0}') resolves the name against the caller's default schema. Both values
            // are escaped because each sits inside quotes.
            string format = "id=object_id('{0}') AND name='{1}'";
            string where = string.Format(format, EscapeSqlLiteral(tableName), EscapeSqlLiteral(colName));
            // As in ExistTable, AllRow mode keeps a DELETED test off syscolumns, which has no such
            // column.
            DataTable result = this.Select("syscolumns", 0, new string[]
            {
                "*"
            }, where, OrderMode.None, null, DbRowSelectMode.AllRow);
            return result.Rows.Count > 0;
        }
        /// <summary>
        /// colType goes in verbatim: ("T", "Age", "int") runs ALTER TABLE T ADD Age int. Any SQL
        /// error returns false.
        /// </summary>
        public bool InsertColumn(string tableName, string colName, string colType)
        {
            string format = "ALTER TABLE {0} ADD {1} {2}";
            string sql = string.Format(format, tableName, colName, colType);
            SqlCommand sqlCommand = this.Connection.CreateCommand();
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
        public bool ModifyColumn(string tableName, string colName, string colType)
        {
            // Changes the column's type in place. The server refuses a type the existing data
            // cannot be converted to, and that refusal comes back as false.
            string format = "alter table {0} alter column {1} {2}";
            string sql = string.Format(format, tableName, colName, colType);
            using (SqlCommand sqlCommand = this.Connection.CreateCommand())
            {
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
        public bool RenameColumn(string tableName, string colNameOld, string colNameNew)
        {
            // sp_rename with 'COLUMN' renames a column. For example ("T", "A", "B") runs sp_rename
            // 'T.[A]', 'B', 'COLUMN'. Only the old name is bracketed, because sp_rename would keep
            // brackets as part of a new name.
            string format = "sp_rename '{0}.[{1}]', '{2}', 'COLUMN' ";
            string sql = string.Format(format, tableName, colNameOld, colNameNew);
            using (SqlCommand sqlCommand = this.Connection.CreateCommand())
            {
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
        public bool DeleteColumn(string tableName, string colName)
        {
            // SQL Server refuses to drop a column that a constraint or index still uses, and that
            // case returns false.
            string format = "ALTER TABLE {0} DROP COLUMN {1}";
            string sql = string.Format(format, tableName, colName);
            SqlCommand sqlCommand = this.Connection.CreateCommand();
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
        /// <summary>
        /// Reads at most one row (TOP 1) matching a single column/value pair, and returns true when
        /// a row comes back. selectMode decides whether mark-deleted rows count.
        /// </summary>
        public bool ExistRow(string tableName, string whereColumn, object whereValue, DbRowSelectMode selectMode)
        {
            DataTable dataTable = this.Select(tableName, 1, new string[]
            {
                "*"
            }, SQLMam.Generate_EqualAnd_ForWhere(new object[]
            {
                whereColumn,
                whereValue
            }), OrderMode.None, null, selectMode);
            return dataTable.Rows.Count > 0;
        }
        /// <summary>
        /// Collects the ID of every matching row in the requested order. When nothing matches, IDs
        /// stays null and the result is false, so callers can test either one.
        /// </summary>
        public bool ExistRow(string tableName, string whereColumn, object whereValue, OrderMode orderMode, string columnToOrderBy, out int[] IDs, DbRowSelectMode selectMode)
        {
            IDs = null;
            DataTable dataTable = this.Select(tableName, 0, new string[]
            {
                "ID"
            }, SQLMam.Generate_EqualAnd_ForWhere(new object[]
            {
                whereColumn,
                whereValue
            }), orderMode, columnToOrderBy, selectMode);
            if (dataTable.Rows.Count > 0)
            {
                IDs = new int[dataTable.Rows.Count];
                for (int i = 0; i < IDs.Length; i++)
                {
                    // Parses through the string form, so a NULL ID (empty string) throws
                    // FormatException and an ID outside the int range throws OverflowException.
                    IDs[i] = int.Parse(dataTable.Rows[i]["ID"].ToString());
                }
            }
            return IDs != null;
        }
        /// <summary>
        /// Takes a whole alternating column/value array as the condition and reads only the ID
        /// column of the first match.
        /// </summary>
        public bool ExistRow(string tableName, object[] whereColumnAndValues, DbRowSelectMode selectMode)
        {
            DataTable dataTable = this.Select(tableName, 1, new string[]
            {
                "ID"
            }, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues), OrderMode.None, null, selectMode);
            return dataTable.Rows.Count > 0;
        }
        /// <summary>
        /// Copies both sequences into lists, so DELETED can be appended without changing the
        /// caller's collections. Columns and values must line up by position.
        /// </summary>
        public long InsertRow(string tableName, IEnumerable<string> columns, IEnumerable<object> values)
        {
            List<string> columnList = new List<string>(columns);
            List<object> valueList = new List<object>(values);
            // Without a DELETED column the row is stored with DELETED=false, so MarkNotDeletedRow
            // selects can see it. The Contains test compares ordinally and case-sensitively.
            if (!columnList.Contains("DELETED"))
            {
                columnList.Add("DELETED");
                valueList.Add(false);
            }
            // The batch runs the INSERT and then SELECT @@IDENTITY. ExecuteScalar returns that
            // value, which is the last identity created in this session (trigger inserts
            // included), and ConvertEx.ToLong converts it.
            string format = "INSERT INTO [{0}] ({1}) VALUES ({2})  SELECT @@IDENTITY AS 'ID'";
            string sql = string.Format(format, tableName, SQLMam.GenerateColumnString(columnList), SQLMam.GenerateValueString(valueList));
            SqlCommand sqlCommand = this.Connection.CreateCommand();
            sqlCommand.CommandText = sql;
            long newId;
            try
            {
                newId = ConvertEx.ToLong(sqlCommand.ExecuteScalar());
            }
            catch (Exception)
            {
                // Any failure is rethrown as a plain Exception whose message carries the full SQL
                // text.
                throw new Exception("执行sql出错: " + sql);
            }
            return newId;
        }
        public long InsertRow(string tableName, List<object> columnAndValues)
        {
            return this.InsertRow(tableName, columnAndValues.ToArray());
        }
        /// <summary>
        /// Example: {"Name","a","Age",3} inserts Name and Age. An odd length such as 3 gives 3/2*2
        /// = 2, which is not 3, so the method returns -1 without touching the database.
        /// </summary>
        public long InsertRow(string tableName, object[] columnAndValues)
        {
            if (columnAndValues.Length / 2 * 2 != columnAndValues.Length)
            {
                return -1L;
            }
            List<string> columns = new List<string>();
            List<object> values = new List<object>();
            for (int i = 0; i < columnAndValues.Length; i += 2)
            {
                // A null column slot skips its value as well, so {"Name","a",null,5} inserts only
                // Name.
                if (columnAndValues[i] != null)
                {
                    columns.Add(columnAndValues[i].ToString());
                    values.Add(columnAndValues[i + 1]);
                }
            }
            return this.InsertRow(tableName, columns, values);
        }
        /// <summary>
        /// 如果不存在就插入
        /// 如果存在返回ID
        /// </summary>
        public long InsertRowIfNotExist(string tableName, object[] columnAndValues, DbRowSelectMode selectMode)
        {
            // SelectID returns -1 when nothing matches, and any ID of zero or below counts as
            // missing and leads to the insert. Otherwise the found ID is returned and nothing is
            // written.
            long id = this.SelectID(tableName, columnAndValues, selectMode);
            if (id <= 0L)
            {
                id = this.InsertRow(tableName, columnAndValues);
            }
            return id;
        }
        /// <summary>
        /// 如果不存在就插入
        /// 如果存在返回ID
        /// </summary>
        public long InsertRowIfNotExist(string tableName, object[] columnAndValues, object[] existColumnAndValues, DbRowSelectMode selectMode)
        {
            // Looks up with existColumnAndValues but inserts columnAndValues, so the lookup pairs
            // reach the new row only if columnAndValues repeats them.
            long id = this.SelectID(tableName, existColumnAndValues, selectMode);
            if (id <= 0L)
            {
                return this.InsertRow(tableName, columnAndValues);
            }
            return id;
        }
        public int UpdateRow(string tableName, IEnumerable<string> columns, IEnumerable<object> values, string whereColumn, object whereValue)
        {
            // whereValue must not be null, because ToString is called on it. The result is escaped
            // into a quoted literal, so a numeric key becomes WHERE Id='5' and the server converts
            // the string to the column type.
            string format = "UPDATE [{0}] SET {1} WHERE {2}='{3}'";
            string sql = string.Format(format, new object[]
            {
                tableName,
                SQLMam.GenerateColumnValueString(columns, values),
                whereColumn,
                EscapeSqlLiteral(whereValue.ToString())
            });
            SqlCommand sqlCommand = this.Connection.CreateCommand();
            sqlCommand.CommandText = sql;
            return sqlCommand.ExecuteNonQuery();
        }
        public int UpdateRow(string tableName, object[] columnAndValues, object[] whereColumnAndValues)
        {
            string format = null;
            string sql = null;
            // A null where array drops the WHERE and updates every row; the two-argument overload
            // below always takes that path.
            if (whereColumnAndValues != null)
            {
                format = "UPDATE [{0}] SET {1} WHERE {2}";
                sql = string.Format(format, tableName, SQLMam.GenerateColumnValueString(columnAndValues), SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValues));
            }
            else
            {
                format = "UPDATE [{0}] SET {1}";
                sql = string.Format(format, tableName, SQLMam.GenerateColumnValueString(columnAndValues));
            }
            SqlCommand sqlCommand = this.Connection.CreateCommand();
            sqlCommand.CommandText = sql;
            return sqlCommand.ExecuteNonQuery();
        }
        public int UpdateRow(string tableName, object[] columnAndValues)
        {
            return this.UpdateRow(tableName, columnAndValues, null);
        }
        /// <summary>
        /// Tries the UPDATE first. If any row changed, the ID is looked up with the same where
        /// pairs and the first match is returned. Otherwise columnAndValues alone is inserted, so
        /// the where pairs appear in the new row only if columnAndValues contains them.
        /// </summary>
        public long UpdateRow_Or_InsertRowIfNotExist(string tableName, object[] columnAndValues, object[] whereColumnAndValues, DbRowSelectMode selectMode)
        {
            int updatedCount = this.UpdateRow(tableName, columnAndValues, whereColumnAndValues);
            if (updatedCount > 0)
            {
                return this.SelectID(tableName, whereColumnAndValues, selectMode);
            }
            return this.InsertRow(tableName, columnAndValues);
        }
        public long UpdateRow_Or_InsertRowIfNotExist(string tableName, object[] columnAndValues_forUpdate, object[] columnAndValues_forInsert, object[] whereColumnAndValues, DbRowSelectMode selectMode)
        {
            int updatedCount = this.UpdateRow(tableName, columnAndValues_forUpdate, whereColumnAndValues);
            if (updatedCount > 0)
            {
                return this.SelectID(tableName, whereColumnAndValues, selectMode);
            }
            // The insert-only pairs come before the update pairs in the combined array, so the new
            // row gets both sets.
            List<object> columnAndValues = new List<object>();
            columnAndValues.AddRange(columnAndValues_forInsert);
            columnAndValues.AddRange(columnAndValues_forUpdate);
            return this.InsertRow(tableName, columnAndValues);
        }
        /// <summary>
        /// Takes parallel column and value sequences for both SET and WHERE;
        /// SQLMam.GenerateWhereString builds the WHERE text.
        /// </summary>
        public int UpdateRow(string talbeName, IEnumerable<string> columns, IEnumerable<object> values, IEnumerable<string> whereColumns, IEnumerable<object> whereValues)
        {
            string format = "UPDATE [{0}] SET {1} WHERE {2}";
            string sql = string.Format(format, talbeName, SQLMam.GenerateColumnValueString(columns, values), SQLMam.GenerateWhereString(whereColumns, whereValues));
            SqlCommand sqlCommand = this.Connection.CreateCommand();
            sqlCommand.CommandText = sql;
            return sqlCommand.ExecuteNonQuery();
        }
        public int UpdateRow_Bytes(string tableName, string column, byte[] value, object[] whereColumnAndValues)
        {
            throw new Exception("这个函数有问题");
        }
        /// <summary>
        /// Returns the affected row count. RealDelete removes the rows. whereSubSentence is
        /// inserted as raw SQL, so it must already be a valid condition.
        /// </summary>
        public int DeleteRow(string tableName, string whereSubSentence, DbRowDeleteMode deleteMode)
        {
            if (deleteMode == DbRowDeleteMode.RealDelete)
            {
                string format = "DELETE FROM [{0}] WHERE {1}";
                string cmdText = string.Format(format, tableName, whereSubSentence);
                int result;
                using (SqlCommand sqlCommand = new SqlCommand(cmdText, this.Connection))
                {
                    result = sqlCommand.ExecuteNonQuery();
                }
                return result;
            }
            // MarkDelete only sets DELETED to true, so the rows drop out of MarkNotDeletedRow
            // selects but stay in the table and still show in AllRow reads.
            if (deleteMode == DbRowDeleteMode.MarkDelete)
            {
                string format = "UPDATE [{0}] SET DELETED='True' WHERE {1}";
                string cmdText = string.Format(format, tableName, whereSubSentence);
                int result;
                using (SqlCommand sqlCommand = new SqlCommand(cmdText, this.Connection))
                {
                    result = sqlCommand.ExecuteNonQuery();
                }
                return result;
            }
            // Any other mode runs nothing.
            return 0;
        }
        public int DeleteRow(string tableName, object[] whereColumnAndValue, DbRowDeleteMode deleteMode)
        {
            return this.DeleteRow(tableName, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValue), deleteMode);
        }
        public int DeleteRow_NotEqual_And(string tableName, object[] whereColumnAndValue, DbRowDeleteMode deleteMode)
        {
            return this.DeleteRow(tableName, SQLMam.Generate_NotEqual_ForWhere(SqlLogicOp.AND, whereColumnAndValue), deleteMode);
        }
        /// <summary>
        /// The equal-pair clause and an ID exclusion list are each wrapped in parentheses and
        /// joined with AND. Each long ID is boxed by ConvertAll so it fits the object[] overload of
        /// Generate_NotEqual_ForWhere.
        /// </summary>
        public int DeleteRow(string tableName, object[] whereColumnAndValue, long[] idsDoNotDelete, DbRowDeleteMode deleteMode)
        {
            string format = "({0}) AND ({1})";
            string whereSubSentence = string.Format(format, SQLMam.Generate_EqualAnd_ForWhere(whereColumnAndValue), SQLMam.Generate_NotEqual_ForWhere(SqlLogicOp.AND, "ID", Array.ConvertAll(idsDoNotDelete, id => (object)id)));
            return this.DeleteRow(tableName, whereSubSentence, deleteMode);
        }
        /// <summary>
        /// Same as the pair-array form, but with parallel column and value sequences joined by
        /// SQLMam.GenerateWhereString.
        /// </summary>
        public int DeleteRow(string tableName, IEnumerable<string> whereColumns, IEnumerable<object> whereValues, DbRowDeleteMode deleteMode)
        {
            return this.DeleteRow(tableName, SQLMam.GenerateWhereString(whereColumns, whereValues), deleteMode);
        }
    }
}
