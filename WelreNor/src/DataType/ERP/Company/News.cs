/*
 * Serializable news article with category, content, author, publish date, source, view count,
 * display priority and a boolean status.
 */
using System;

namespace WelreNor.DataType.ERP.Company {
	[Serializable]
	public class News {
		public long ID;
		public string CategoryName;
		public string Title;
		public string NewsContent;
		public long AuthorUserId;
		public string AuthorName;
		public DateTime DatePublish;
		public string NewsFrom;
		public long ViewCount;
		public int ViewPriority;
		public bool Status;
	}
}
