/*
 * Extends User with a base salary, a CompanyIds list that starts null and an Authorities list that
 * starts empty. Construction stamps DateCreating with the current time, replacing Person's
 * default.
 */
using System;
using System.Collections.Generic;
using WelreNor.DBService;
using System.Data.SqlClient;
using System.Transactions;
using WelreNor.Misc;
using WelreNor.ResMgr;
using WelreNor.Net;
using WelreNor.DataType.ERP.PSI;
using WelreNor.DataType;

namespace WelreNor.DataType.ERP.User
{
	[Serializable]
	public class Staff : User
	{
		public float BasicSalary;
		public List<long> CompanyIds; //用户属于的公司（0或多个公司）
		public List<string> Authorities = new List<string>();
        public Staff()
        {
            DateCreating = DateTime.Now;
        }
	}
}
