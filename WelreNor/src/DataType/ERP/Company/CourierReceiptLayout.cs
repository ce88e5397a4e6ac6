/*
 * Ten rectangles that place sender and receiver name, company, phone, address and city on a
 * courier receipt. DataIO moves them through binary Data. LoadFrom fills them from database
 * columns named like the fields, and Express passes its own row to LoadFrom, so these columns sit
 * beside the courier's contact columns.
 */
using System.Data;
using System.Drawing;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.Company
{
	public class CourierReceiptLayout : IDataIO
	{
		// 寄发件人信息
		public Rectangle		SenderNameBounds;
		public Rectangle		SenderCompanyBounds;
		public Rectangle		SenderPhoneBounds;
		public Rectangle		SenderAddrBounds;
		public Rectangle		SenderCityBounds;

		// 收件人信息
		public Rectangle		ReceiverNameBounds;
		public Rectangle		ReceiverCompanyBounds;
		public Rectangle		ReceiverPhoneBounds;
		public Rectangle		ReceiverAddrBounds;
		public Rectangle		ReceiverCityBounds;

		public Data DataIO(Data data, IOMode io)
		{
			// All sender bounds go before all receiver bounds, in the same order for read and
			// write; reordering these lines would misplace every rectangle in stored data.
			data.IO(ref SenderNameBounds, io);
			data.IO(ref SenderCompanyBounds, io);
			data.IO(ref SenderPhoneBounds, io);
			data.IO(ref SenderAddrBounds, io);
			data.IO(ref SenderCityBounds, io);

			data.IO(ref ReceiverNameBounds, io);
			data.IO(ref ReceiverCompanyBounds, io);
			data.IO(ref ReceiverPhoneBounds, io);
			data.IO(ref ReceiverAddrBounds, io);
			data.IO(ref ReceiverCityBounds, io);

			return data;
		}
		public virtual void LoadFrom(DataRow row)
		{
			// Each of the ten columns must exist in the row, since a missing one makes the DataRow
			// indexer throw.
			SenderNameBounds	= ConvertEx.ToRectangle(row["SenderNameBounds"]);
			SenderCompanyBounds = ConvertEx.ToRectangle(row["SenderCompanyBounds"]);
			SenderPhoneBounds	= ConvertEx.ToRectangle(row["SenderPhoneBounds"]);
			SenderAddrBounds	= ConvertEx.ToRectangle(row["SenderAddrBounds"]);
			SenderCityBounds	= ConvertEx.ToRectangle(row["SenderCityBounds"]);

			ReceiverNameBounds	= ConvertEx.ToRectangle(row["ReceiverNameBounds"]);
			ReceiverCompanyBounds = ConvertEx.ToRectangle(row["ReceiverCompanyBounds"]);
			ReceiverPhoneBounds = ConvertEx.ToRectangle(row["ReceiverPhoneBounds"]);
			ReceiverAddrBounds	= ConvertEx.ToRectangle(row["ReceiverAddrBounds"]);
			ReceiverCityBounds	= ConvertEx.ToRectangle(row["ReceiverCityBounds"]);
		} 
	}
}
