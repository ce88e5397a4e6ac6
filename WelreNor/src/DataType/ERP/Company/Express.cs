using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.Company
{
	/// <summary>
	/// Courier record with contact fields and a receipt layout. DataIO and LoadFrom handle the
	/// contact fields and then hand the same stream or row to the layout.
	/// </summary>
	public class Express : IDataIO
	{
		public long ID;
		public string Name;
		public string Mobile;
		public string Phone;
		public string Company;
		public string Addr;
		/// <summary>
		/// Created along with the record, so DataIO and LoadFrom can fill it directly.
		/// </summary>
		public CourierReceiptLayout ReceiptLayout = new CourierReceiptLayout();

		public Data DataIO(Data data, IOMode io)
		{
			data.IO(ref ID, io);
			data.IO(ref Name, io);
			data.IO(ref Mobile, io);
			data.IO(ref Phone, io);
			data.IO(ref Company, io);
			data.IO(ref Addr, io);
			// The layout's ten rectangles follow Addr in the stream.
			ReceiptLayout.DataIO(data, io);
			return data;
		}

		public virtual void LoadFrom(DataRow row)
		{
			ID					=  ConvertEx.ToLong(row["ID"]);
			Name				=  ConvertEx.ToString(row["Name"]);
			Mobile				=  ConvertEx.ToString(row["Mobile"]);
			Phone				=  ConvertEx.ToString(row["Phone"]);
			Company				=  ConvertEx.ToString(row["Company"]);
			Addr				=  ConvertEx.ToString(row["Addr"]);
			ReceiptLayout.LoadFrom(row);
		} 
	}
}
