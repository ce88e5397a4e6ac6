/*
 * Screens text for SQL keywords and symbols by rejecting it, not stripping it.
 * FilterOutSqlInjection lowercases a string and returns null if any entry of
 * UNSAFE_KEYWORDS_LOWERCASE occurs in it; otherwise it returns the original string. The array and
 * splitter overloads apply that check to each piece and keep only the pieces that pass. The
 * ContainsUnsafeKeywords overloads reuse the same check as a yes/no test over strings and
 * sequences, stopping at the first hit.
 */
using System.Collections.Generic;
using WelreNor.Misc;

namespace WelreNor.DBService
{
	//Sql注入的防护：
	//
	//	输入时过滤:SQL 过滤:屏蔽敏感词汇:
	//	select 
	//	and 
	//  or 
	//  like 
	//  regexp

	//应用程序(服务端接收验证):在sql过滤的基础上，新增:
	//	from 
	//	where 
	//	update 
	//	exec 
	//	order by
	//	having
	//	drop
	//	delete

	//	符号过滤，sql中禁止出用的符号:
	//	( 
	//	)
	//	[
	//	]
	//	<
	//	>
	//	,
	//	.
	//	;
	//	:
	//	'
	//	"
	//	#
	//	%
	//	+
	//	-
	//	_
	//	=
	//	/
	//	*
	//	@  符号在数据库中一般用于申明变量，防止申明变量
	//


	//
	// Summary:
	//     防止Http Url SQL Injection
	public static class DBSafer
	{
		//存储所有高危关键字。
		public static readonly string[] UNSAFE_KEYWORDS_LOWERCASE = new string[]
		{
            //1：这些关键字可能出现于用户合法提交的数据中，但是如果遇到了游览器的直接操作，应当屏蔽
            "select ", " and ", " or ", " like ", "regexp ",

            //2：这些关键字出现于用户提交的UPDATE操作，需要更严格的屏蔽
            " from "," where ", "update ",


            //3：这些关键字出现于用户GET操作，若出现当即拒绝服务器操作
            "exec ", " order by ", " having ", "drop ", "delete ",


            //4：SQL语句中所有可能出现的符号
            "(", ")", "[", "]", "<", ">", ",", ".", ";", ":", "'", "\"", "#",
			 "%", "+", "-", "_", "=", "/", "*", "@"
		};

		//
		//
		//    str             :       要去除SQL注入的字符串
		//return          :       过滤后的字符串
		public static string FilterOutSqlInjection( string str )
		{
			//结果为空串直接返回
			if( string.IsNullOrEmpty( str ) )
			{
				// Null and empty input come back as null, the same value a rejected string gets,
				// so the result alone cannot tell them apart.
				return null;
			}

			//
			//结果为字符串为非空值则消除SQL危险
			string check = str.ToLower();
			// The word entries carry spaces so that only whole words match: " and " flags "a and
			// b" but not "band", and "select " also matches at the very start. Symbol entries
			// match anywhere, so plain values such as "1.5" or "it's" are rejected as well.
			foreach( string keyErr in UNSAFE_KEYWORDS_LOWERCASE )
			{
				if( check.Contains( keyErr ) )
				{
					return null;
				}
			}

			return str;
		}

		//
		//
		//    strArray        :       要去除SQL注入的字符串数组
		//return          :       过滤后的字符串数组
		public static string[] FilterOutSqlInjection( string[] strArray )
		{
			//
			//如果传入的字符串数组指向的为空值，则直接返回空值
			if( strArray == null || strArray.Length == 0 )
			{
				// An empty array also yields null, whereas an array whose entries are all rejected
				// yields an empty array.
				return null;
			}

			//
			//去除数组中SQL注入语句
			List<string> listStr = new List<string>();
			foreach( string str in strArray )
			{
				//传入的字符串不空
				string filteredStr = FilterOutSqlInjection( str );
				// Rejected, null and empty entries are dropped, so the result can be shorter than
				// the input and its indexes need not line up with it.
				if( filteredStr != null )
				{
					listStr.Add( filteredStr );
				}
			}

			//
			//重组为数组返回
			return listStr.ToArray();
		}

		//
		//
		//    str             :       要去除SQL注入的字符串
		//  splitter        :       分隔符，比如“，”，“；”，“ ”等
		//return          :       过滤后的字符串
		public static string FilterOutSqlInjection( string str, string splitter )
		{
			if( string.IsNullOrEmpty( str ) || string.IsNullOrEmpty( splitter ) )
			{
				return null;
			}

			// RemoveEmptyEntries drops gaps such as the one in "a,,b". Each part is then checked
			// alone, so with splitter "," the input "a,b;c" keeps only "a".
			string[] strArray = str.Split( new string[] { splitter }, System.StringSplitOptions.RemoveEmptyEntries );
			// If str held nothing but splitters, such as ",,", the split is empty and this returns
			// null, which is what reaches ConvertEx.ToString.
			strArray = FilterOutSqlInjection( strArray );

			return ConvertEx.ToString( strArray, splitter );
		}

		public static bool ContainsUnsafeKeywords( params string[] strToCheck )
		{
			foreach( string str in strToCheck )
			{
				// An empty or null string holds no keyword, though the filter returns null for it too.
				string processResult = FilterOutSqlInjection( str );
				if( processResult == null && !string.IsNullOrEmpty( str ) )
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Each item goes through the params overload one at a time. A string sequence binds here
		/// rather than to the IEnumerable&lt;object&gt; overload, because C# prefers the more
		/// specific element type.
		/// </summary>
		public static bool ContainsUnsafeKeywords( IEnumerable<string> stringsToCheck )
		{
			foreach( string checkItem in stringsToCheck )
			{
				if( ContainsUnsafeKeywords( checkItem ) )
				{
					return true;
				}
			}
			return false;
		}

		public static bool ContainsUnsafeKeywords( IEnumerable<object> objectsToCheck )
		{
			foreach( object checkItem in objectsToCheck )
			{
				if( checkItem != null )
				{
					// Non-string items are judged by their ToString text and null items are
					// skipped. A negative number such as -3 gives "-3", which contains "-" and is
					// reported unsafe.
					if( ContainsUnsafeKeywords( checkItem.ToString() ) )
					{
						return true;
					}
				}
			}
			return false;
		}

		public static bool ContainsUnsafeKeywords( IEnumerable<string> stringsToCheck, IEnumerable<object> objectsToCheck )
		{
			return ( ContainsUnsafeKeywords( stringsToCheck ) || ContainsUnsafeKeywords( objectsToCheck ) );
		}

		public static bool ContainsUnsafeKeywords( string stringToCheck, IEnumerable<string> stringsToCheck, IEnumerable<object> objectsToCheck )
		{
			return ( ContainsUnsafeKeywords( stringToCheck ) || ContainsUnsafeKeywords( stringsToCheck, objectsToCheck ) );
		}

		public static bool ContainsUnsafeKeywords( IEnumerable<object> objectsToCheck1, IEnumerable<object> objectsToCheck2 )
		{
			return ( ContainsUnsafeKeywords( objectsToCheck1 ) || ContainsUnsafeKeywords( objectsToCheck2 ) );
		}

		public static bool ContainsUnsafeKeywords( string stringToCheck, IEnumerable<object> objectsToCheck1, IEnumerable<object> objectsToCheck2 )
		{
			return ( ContainsUnsafeKeywords( stringToCheck ) || ContainsUnsafeKeywords( objectsToCheck1, objectsToCheck2 ) );
		}

		public static bool ContainsUnsafeKeywords( string stringToCheck, params IEnumerable<object>[] objectsToCheck_array )
		{
			if( ContainsUnsafeKeywords( new string[] { stringToCheck } ) )
			{
				return true;
			}

			foreach( var objectsToCheck in objectsToCheck_array )
			{
				if( ContainsUnsafeKeywords( objectsToCheck ) )
				{
					return true;
				}
			}

			return false;
		}
	}
}
