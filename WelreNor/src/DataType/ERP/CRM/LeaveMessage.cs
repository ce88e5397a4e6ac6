/*
 * Serializable record of a message left by a customer, with contact details, title, text, status,
 * owning company id, create, modify and delete dates, and a deleted flag.
 */
using System;

namespace WelreNor.DataType.ERP.CRM {
	/// <summary>
	/// 部分字段直接来封装表TB_CRM_LeaveMessage。
	/// </summary>
	[Serializable]
	public class LeaveMessage {
		public long		ID;
		public string	CustomerName;
		public string	CustomerEmail;
		public string	CustomerMobile;
		public string	CustomerAddress;
		public string	CustomerCompany;
		public string	Title;
		public string	Message;
		public string	Status;
		public long		COMPANY_ID;
		public DateTime DATE_CREATE;
		public DateTime DATE_MODIFY;
		public DateTime DATE_DELETE;
		public bool		DELETED;
	}
}
