/*
 * Serializable download entry with id, creation date, title and URL.
 */
using System;

namespace WelreNor.DataType.ERP.Company
{
	[Serializable]
	public class Download
	{
		public long ID;
		public DateTime DateCreate;
		public string Title;
		public string Url;
	}
}
