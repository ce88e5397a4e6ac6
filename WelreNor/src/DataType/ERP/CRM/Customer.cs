/*
 * Customer record that extends Person with a password, prepaid money, contact interval and search
 * keywords. It moves between binary Data, database rows and grid rows. DataIO and LoadData each
 * run the Person step first and then handle the customer's own fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using WelreNor.DataType.ERP.User;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.CRM {
	/// <summary>
	/// 客户（具备完整个人信息，客户要求比其他人至少多2项信息：QQ和网络地址）
	/// </summary>
	[Serializable]
	public class Customer : Person, IDataIO {
		public string		Password = "";
		public float		PrepayMoney;
		/// <summary>
		/// Stays at -1 until it is set or loaded.
		/// </summary>
		public int			ContactInterval = -1;
		public string		Keywords = "";	// 由销售人员自行填写的关键词，辅助搜索来快速找到客户

		public static Customer New() {
			Customer ret = new Customer();
			return ret;
		}

		public Customer() {
		}
		public Customer(Person person)
            : base(person) {
		}
		public Customer(Customer customer)
            : base(customer) {
			Password			= customer.Password;
			PrepayMoney			= customer.PrepayMoney;
			ContactInterval		= customer.ContactInterval;
		}

		public virtual Data DataIO(Data data, IOMode io) {
			base.DataIO(data, io);

			// Reads and writes use this same sequence after the Person fields, so the four fields
			// must keep this order for stored data to line up.
			data.IO(ref Password,		io);
			data.IO(ref PrepayMoney,	io);
			data.IO(ref ContactInterval,io);
			data.IO(ref Keywords,		io);

			return data;
		}

		#region 和数据库交互
		/// <summary>
		/// 从数据库DataRow中加载属性
		/// </summary>
		/// <param name="row"></param>
		public virtual void LoadData(DataRow row) {
			base.LoadData(row);

			Password	= ConvertEx.ToString(row["Password"]);
			PrepayMoney	= ConvertEx.ToFloat(row["PrepayMoney"]);
			ContactInterval = ConvertEx.ToInt(row["ContactInterval"]);
			Keywords	= ConvertEx.ToString(row["Keywords"]);
		}

		public bool MatchKeywords(string keywords)
		{
			// Every space-separated term must appear as a substring of Keywords: with Keywords
			// "red lamp", "lamp red" matches but "lamp blue" does not. A query of only spaces
			// yields no terms and matches.
			string[] strs = keywords.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string s in strs)
			{
				if (!Keywords.Contains(s))
					return false;
			}
			return true;
		}

		public object[] ToObjectArrayForDataGridViewRow()
		{
			// The cell order has to match the grid's column order.
			List<object> cells = new List<object>();
			cells.Add(ID);
			cells.Add(Name);
			cells.Add(Sex);
			cells.Add(Mobile);
			cells.Add(Phone);
			cells.Add(Email);
			cells.Add(Addr);
			cells.Add(QQ);
			cells.Add(Website);
			return cells.ToArray();
		}

		public void StandardDataFormat()
		{
			// Full-width semicolons become ASCII ones and all spaces are dropped, so "123； 456"
			// becomes "123;456".
			Mobile = Mobile.Replace("；", ";").Replace(" ", "").Trim();
			Email = Email.Replace("；", ";").Replace(" ", "").Trim();
		}

		#endregion
	}	// class Customer
}
