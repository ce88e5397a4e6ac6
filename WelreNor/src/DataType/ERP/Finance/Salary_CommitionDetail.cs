/*
 * One line of a manager's commission breakdown, tied to a salary record by SalaryId. It holds the
 * commission rate and amount. It also keeps a copy of the sale order and suborder details:
 * customer, product, price, quantity, freight, tax and costs.
 */
using System;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.Finance
{
	/// <summary>
	/// 经理提成明细表
	/// </summary>
	public class Salary_CommitionDetail : IDataIO
	{
		public long ID;
		public long SalaryId;
		public float CommitionRate;
		public float CommitionMoney;
		//销售订单信息
		public DateTime Date;
		public long OrderId;
		public long SuborderId;
		public string Customer;
		public string Product;
		public string Model;
		public string Specification;
		public string Color;
		public float UnitPrice;
		public float Quantity;
		public float ProductTotalPrice;
		public float FreightGet;
		public float FreightCost;
		public float Tax;
		public float TradCost;
		public float OtherCost;

		/// <summary>
		/// All twenty fields pass through Data in declaration order for both read and write, so any
		/// reordering breaks stored data.
		/// </summary>
		public Data DataIO(Data data, IOMode io)
		{
			data.IO(ref ID, io);
			data.IO(ref SalaryId, io);
			data.IO(ref CommitionRate, io);
			data.IO(ref CommitionMoney, io);
			data.IO(ref Date, io);
			data.IO(ref OrderId, io);
			data.IO(ref SuborderId, io);
			data.IO(ref Customer, io);
			data.IO(ref Product, io);
			data.IO(ref Model, io);
			data.IO(ref Specification, io);
			data.IO(ref Color, io);
			data.IO(ref UnitPrice, io);
			data.IO(ref Quantity, io);
			data.IO(ref ProductTotalPrice, io);
			data.IO(ref FreightGet, io);
			data.IO(ref FreightCost, io);
			data.IO(ref Tax, io);
			data.IO(ref TradCost, io);
			data.IO(ref OtherCost, io);

			return data;
		}
	}
}
