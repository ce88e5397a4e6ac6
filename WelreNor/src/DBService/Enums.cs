/*
 * Option sets for building and running database commands: logic operators joining conditions, sort
 * direction, row selection against a deletion mark, real or marked deletes, when a cell value is
 * set automatically, and server version identifiers.
 */
namespace WelreNor.DBService
{
    public enum SqlLogicOp
    {
        None,
        AND,
        OR
    }

    public enum OrderMode
    {
        None,
        Ascending,
        Descending
    }

    /// <summary>
    /// This choice only matters together with DbRowDeleteMode.MarkDelete, since real deletes leave
    /// no marked rows to include or exclude.
    /// </summary>
    public enum DbRowSelectMode
    {
        AllRow,
        MarkNotDeletedRow,
        MarkDeletedRow
    }

    public enum DbRowDeleteMode
    {
        RealDelete,
        MarkDelete
    }

    /// <summary>
    /// The two SetValueAsServerDateTime members pair with the plain members of the same timing,
    /// differing in where the value comes from.
    /// </summary>
    public enum DbCellOpMode
    {
        None,
        ModifyWhenInsert,
        ModifyWhenInsertOrUpdate,
        ModifyWhenInsert_SetValueAsServerDateTime,
        ModifyWhenInsertOrUpdate_SetValueAsServerDateTime
    }

    /// <summary>
    /// The values are explicit and do not follow declaration order. SqlServer2005Express and
    /// SqlServer2016SP1 are declared after SqlServer2022, so compare or sort by numeric value,
    /// never by position.
    /// </summary>
    public enum DBVersion
    {
        SqlServer1_0 = 1,
		SqlServer4_2 = 42,
		SqlServer6_0 = 60,
        SqlServer6_5 = 65,
		SqlServer7_0  = 70  ,
		SqlServer2000 = 80   ,
		SqlServer2005 = 90   ,
		SqlServer2008 = 100  ,
		SqlServer2008R2 = 105,
		SqlServer2012 = 110  ,
		SqlServer2014 = 120  ,
		SqlServer2016 = 130  ,
		SqlServer2017 = 140  ,
		SqlServer2019 = 150,
        SqlServer2022 = 160,
        SqlServer2005Express = 905  ,
		SqlServer2016SP1 = 131,
		SqlServerDeveloper = 9998,
		SqlServerEvaluation = 9999
    }

}
