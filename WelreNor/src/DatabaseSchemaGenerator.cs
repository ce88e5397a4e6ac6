/*
 * Reads a SQL Server database's user tables and views and writes C# source text describing them.
 * GenerateAllClasses creates the output folder and writes DatabaseConstants.cs. That file nests
 * one static class per table, holding the table's raw name, its column names and its positive
 * column lengths. It then writes one entity class per table, with a get/set property per column
 * and a ToString override. Every metadata query opens its own SqlConnection from the stored
 * string, so one run lists the tables twice and reads each table's columns twice. Names pass
 * through the Sanitize helpers before they become identifiers, while string literals keep the raw
 * names.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

public class DatabaseSchemaGenerator
{
    /// <summary>
    /// Connection string used by both metadata queries; each query opens and disposes its own
    /// connection with it.
    /// </summary>
    private readonly string _connectionString;

    public DatabaseSchemaGenerator(string connectionString)
    {
        _connectionString = connectionString;
    }

    public DatabaseSchemaGenerator(WelreNor.DBService.DBVersion dBVersion, string ip, string dbName, string user, string pwd)
    {
        _connectionString = WelreNor.DBService.Db.CreateConnectionString(dBVersion, ip, dbName, user, pwd);
    }

    // 生成所有表和视图的类
    public void GenerateAllClasses(string outputPath = "GeneratedModels")
    {
        if (!Directory.Exists(outputPath))
        {
            Directory.CreateDirectory(outputPath);
        }

        // 生成数据库常量类
        string constantsCode = GenerateDatabaseConstants();
        // Existing files are overwritten. The constants file is written before any entity file, so
        // a failure during the entity loop can leave a new constants file beside older entity
        // files.
        File.WriteAllText(Path.Combine(outputPath, "DatabaseConstants.cs"), constantsCode);

        // 获取所有表和视图
        var tables = GetTablesAndViews();

        foreach (var table in tables)
        {
            string classCode = GenerateEntityClass(table.TableName);
            // The file name is the sanitized class name. Tables whose names sanitize alike, such
            // as "Order-Item" and "OrderItem", or the same name in two schemas, therefore write to
            // one file, and the one written later replaces the earlier.
            string fileName = SanitizeClassName(table.TableName) + ".cs";
            File.WriteAllText(Path.Combine(outputPath, fileName), classCode);
        }

        // The count includes views as well as tables.
        Console.WriteLine($"生成完成！共生成 {tables.Count} 个实体类");
    }

    // 生成数据库常量类
    public string GenerateDatabaseConstants()
    {
        var sb = new StringBuilder();
        sb.AppendLine("using System;");
        sb.AppendLine();
        sb.AppendLine("public static class DatabaseConstants");
        sb.AppendLine("{");

        var tables = GetTablesAndViews();

        foreach (var table in tables)
        {
            sb.AppendLine($"    public static class {SanitizeClassName(table.TableName)}");
            sb.AppendLine("    {");
            // The constant keeps the raw name while the class name is sanitized; e.g. table
            // "order-detail" gives class Orderdetail with TableName = "order-detail".
            sb.AppendLine($"        public const string TableName = \"{table.TableName}\";");
            sb.AppendLine();
            sb.AppendLine("        public static class Columns");
            sb.AppendLine("        {");

            var columns = GetTableColumns(table.TableName);
            foreach (var column in columns)
            {
                var csharpType = GetCSharpType(column.DataType, column.IsNullable);
                // Column constants hold the raw column name under a sanitized identifier; e.g.
                // column "user id" becomes Userid = "user id".
                sb.AppendLine($"            public const string {SanitizePropertyName(column.ColumnName)} = \"{column.ColumnName}\";");
                // CHARACTER_MAXIMUM_LENGTH is NULL for non-character types and -1 for (max) types,
                // so both are skipped. An nvarchar(50) column Name yields NameMaxLength = 50.
                if (column.MaxLength.HasValue && column.MaxLength > 0)
                {
                    sb.AppendLine($"            public const int {SanitizePropertyName(column.ColumnName)}MaxLength = {column.MaxLength};");
                }
            }

            sb.AppendLine("        }");
            sb.AppendLine("    }");
            sb.AppendLine();
        }

        sb.AppendLine("}");
        return sb.ToString();
    }

    // 生成实体类
    public string GenerateEntityClass(string tableName)
    {
        // Columns are looked up by table name alone, so a name that exists in several schemas
        // merges their columns into one class.
        var columns = GetTableColumns(tableName);
        var sb = new StringBuilder();

        sb.AppendLine("using System;");
        sb.AppendLine();
        sb.AppendLine($"public class {SanitizeClassName(tableName)}");
        sb.AppendLine("{");

        foreach (var column in columns)
        {
            var csharpType = GetCSharpType(column.DataType, column.IsNullable);
            var propName = SanitizePropertyName(column.ColumnName);

            // Nullability comes from GetCSharpType; e.g. a nullable int column "user id" becomes
            // public int? Userid { get; set; }.
            sb.AppendLine($"    public {csharpType} {propName} {{ get; set; }}");
        }

        // 添加 ToString 重写
        sb.AppendLine();
        sb.AppendLine("    public override string ToString()");
        sb.AppendLine("    {");
        // When no column rows come back, for instance when the name is not found, ToString returns
        // only the class name.
        if (columns.Count > 0)
        {
            var firstCol = columns.First();
            // The doubled braces survive two rounds of interpolation. For table Users with first
            // column Id this emits return $"Users {{ Id = {Id} }}";, which prints Users { Id = 5 }
            // at run time when Id is 5.
            sb.AppendLine($"        return $\"{SanitizeClassName(tableName)} {{{{ {SanitizePropertyName(firstCol.ColumnName)} = {{{SanitizePropertyName(firstCol.ColumnName)}}} }}}}\";");
        }
        else
        {
            sb.AppendLine($"        return $\"{SanitizeClassName(tableName)}\";");
        }
        sb.AppendLine("    }");

        sb.AppendLine("}");

        return sb.ToString();
    }

    // 获取所有表和视图
    private List<TableInfo> GetTablesAndViews()
    {
        var tables = new List<TableInfo>();

        using (var connection = new SqlConnection(_connectionString))
        {
            connection.Open();

            // Type U selects user tables and V selects views. is_ms_shipped = 0 drops objects
            // shipped with SQL Server, and ordering by name fixes the output order.
            string sql = @"
                SELECT 
                    s.name as SchemaName,
                    o.name as TableName,
                    o.type_desc as TableType
                FROM sys.objects o
                INNER JOIN sys.schemas s ON o.schema_id = s.schema_id
                WHERE o.type IN ('U', 'V') AND o.is_ms_shipped = 0
                ORDER BY o.name";

            // Only the query is inside the try. A failure in connection.Open above still reaches
            // the caller as a SqlException. Any SqlException from the query itself is replaced by
            // a plain Exception with a fixed message and no inner exception.
            try
            {
                using (var command = new SqlCommand(sql, connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Add(new TableInfo
                        {
                            SchemaName = reader["SchemaName"].ToString(),
                            TableName = reader["TableName"].ToString(),
                            TableType = reader["TableType"].ToString()
                        });
                    }
                }
            }
            catch (SqlException)
            {
                throw new Exception("【失败】因为数据库里没有找到“sys.objects”表，也许是没有权限访问???");
            }
        }

        return tables;
    }

    // 获取表的列信息
    private List<ColumnInfo> GetTableColumns(string tableName)
    {
        var columns = new List<ColumnInfo>();

        using (var connection = new SqlConnection(_connectionString))
        {
            connection.Open();

            // Ordering by ORDINAL_POSITION keeps generated properties and constants in the table's
            // column order.
            string sql = @"
                SELECT 
                    COLUMN_NAME as ColumnName,
                    DATA_TYPE as DataType,
                    IS_NULLABLE as IsNullable,
                    CHARACTER_MAXIMUM_LENGTH as MaxLength,
                    NUMERIC_PRECISION as NumericPrecision,
                    NUMERIC_SCALE as NumericScale,
                    COLUMN_DEFAULT as DefaultValue
                FROM INFORMATION_SCHEMA.COLUMNS 
                WHERE TABLE_NAME = @TableName
                ORDER BY ORDINAL_POSITION";

            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@TableName", tableName);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The as casts turn DBNull into null. IS_NULLABLE holds the text YES or
                        // NO, so only YES counts as nullable.
                        columns.Add(new ColumnInfo
                        {
                            ColumnName = reader["ColumnName"].ToString(),
                            DataType = reader["DataType"].ToString(),
                            IsNullable = reader["IsNullable"].ToString() == "YES",
                            MaxLength = reader["MaxLength"] as int?,
                            NumericPrecision = reader["NumericPrecision"] as byte?,
                            NumericScale = reader["NumericScale"] as int?,
                            DefaultValue = reader["DefaultValue"] as string
                        });
                    }
                }
            }
        }

        return columns;
    }

    // 将SQL数据类型映射到C#数据类型
    private string GetCSharpType(string sqlType, bool isNullable)
    {
        string csharpType;

        // Matching ignores case through ToLower. Any type not listed, such as xml or
        // datetimeoffset, maps to object.
        switch (sqlType.ToLower())
        {
            case "int":
                csharpType = "int";
                break;
            case "bigint":
                csharpType = "long";
                break;
            case "smallint":
                csharpType = "short";
                break;
            case "tinyint":
                csharpType = "byte";
                break;
            case "bit":
                csharpType = "bool";
                break;
            case "decimal":
            case "numeric":
                csharpType = "decimal";
                break;
            case "money":
            case "smallmoney":
                csharpType = "decimal";
                break;
            case "float":
                csharpType = "double";
                break;
            case "real":
                csharpType = "float";
                break;
            case "datetime":
            case "datetime2":
            case "smalldatetime":
                csharpType = "DateTime";
                break;
            case "date":
                csharpType = "DateTime";
                break;
            case "time":
                csharpType = "TimeSpan";
                break;
            case "nvarchar":
            case "varchar":
            case "nchar":
            case "ntext":
            case "text":
            case "char":
                csharpType = "string";
                break;
            case "uniqueidentifier":
                csharpType = "Guid";
                break;
            case "binary":
            case "image":
            case "varbinary":
                csharpType = "byte[]";
                break;
            default:
                csharpType = "object";
                break;
        }

        // 处理可空类型
        if (isNullable && csharpType != "string" && csharpType != "byte[]" && csharpType != "object")
        {
            // Only value types get a question mark: a nullable bit column gives bool?, while a
            // nullable varchar stays string and an unknown type stays object.
            return csharpType + "?";
        }

        return csharpType;
    }

    // 清理类名（移除特殊字符）
    private string SanitizeClassName(string name)
    {
        // 移除非字母数字字符
        string sanitized = new string(name.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());

        // 确保首字母大写
        if (sanitized.Length > 0 && char.IsLower(sanitized[0]))
        {
            // Only a lowercase first character changes; e.g. "user_log" becomes "User_log". A name
            // made only of symbols sanitizes to an empty string.
            sanitized = char.ToUpper(sanitized[0]) + sanitized.Substring(1);
        }

        return sanitized;
    }

    // 清理属性名
    private string SanitizePropertyName(string name)
    {
        // 移除非字母数字字符
        string sanitized = new string(name.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());

        // 确保不以数字开头
        if (sanitized.Length > 0 && char.IsDigit(sanitized[0]))
        {
            // A leading digit gets an underscore; e.g. "1st place" becomes "_1stplace". Since '_'
            // is not lowercase, the next step leaves it unchanged.
            sanitized = "_" + sanitized;
        }

        // 首字母大写
        if (sanitized.Length > 0 && char.IsLower(sanitized[0]))
        {
            // Runs after the underscore step; e.g. "order no" becomes "Orderno".
            sanitized = char.ToUpper(sanitized[0]) + sanitized.Substring(1);
        }

        return sanitized;
    }
}

// 辅助类
public class TableInfo
{
    /// <summary>
    /// Filled from sys.objects; the generators identify tables by TableName alone.
    /// </summary>
    public string SchemaName { get; set; }
    public string TableName { get; set; }
    public string TableType { get; set; }
}

/// <summary>
/// One row of INFORMATION_SCHEMA.COLUMNS; each nullable property is null when its column value is
/// DBNull.
/// </summary>
public class ColumnInfo
{
    public string ColumnName { get; set; }
    public string DataType { get; set; }
    public bool IsNullable { get; set; }
    public int? MaxLength { get; set; }
    public byte? NumericPrecision { get; set; }
    public int? NumericScale { get; set; }
    public string DefaultValue { get; set; }
}
