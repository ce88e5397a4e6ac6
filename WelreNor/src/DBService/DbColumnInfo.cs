namespace WelreNor.DBService
{
    /// <summary>
    /// 数据表的一列, Db.GetAllColumns 按查询的列别名给这些字段赋值
    /// </summary>
    public class DbColumnInfo
    {
        public string ColName;
        public string ColTypeName;
        public int ColLength;
        public string Mark;
        public bool AllowNull;
        public bool IsPK;
        public bool IsIdentity;
    }

    /// <summary>
    /// 数据表或视图及其所有列
    /// </summary>
    public class DbTableInfo
    {
        public string TableName;
        public DbColumnInfo[] ColumnInfos;
    }
}
