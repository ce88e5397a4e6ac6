/*
 * Serializable record of one shipment, tying a customer and sale order to a courier name, tracking
 * number, and sender and receiver details.
 */
using System;

namespace WelreNor.DataType.ERP.Company {
	[Serializable]
	public class ExpressRecord {
		public long		ID;
		public long		CustomerId;
		public long		SaleOrderId;
		public string	ExpressCompany;
		public string	TrackingNumber;
		public string	SenderName;
		public string	SenderPhone;
		public string	SenderAddr;
		public string	SenderCompany;
		public string	ReceiverName;
		public string	ReceiverPhone;
		public string	ReceiverAddr;
		public string	ReceiverCompany;
	}
}
