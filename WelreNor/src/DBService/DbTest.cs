/*
 * Example that opens a Db and creates table "u" and its int column "age" only when they do not
 * exist yet.
 */
using WelreNor.Misc;

namespace WelreNor.DBService
{
	internal class DbTest
	{
		//  DbTest             :      文件用于测试 DB 类
		//

		//
		//新建与访问数据的示例
		public static void Test()
		{
			using( var db = new Db( DBVersion.SqlServer2019, "127.0.0.1", "TestDB", "sample_user", "<password>" ) )
			{
				bool result = false;

				// The existence checks keep repeated runs from trying to create the table or
				// column again.
				if( !db.ExistTable( "u" ) )
				{
					result = db.CreateTable( "u" );
				}
				if( !db.ExistColumn( "u", "age" ) )
				{
					result = db.InsertColumn( "u", "age", "int" );
				}
			}
		}
	}
}
