/*
 * A single stock movement: date, warehouse, user, counterparty, product, quantity in pieces and a
 * note. From builds one from a table row. DataIO moves it through binary Data, so it can be stored
 * locally.
 */
using System;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.PSI
{
	/// <summary>
	/// 库存的出入库数据类型
	/// </summary>
	public class WarehouseIO : IDataIO
	{
		public long			ID;
		public DateTime		Date;
		public string		Warehouse;
		public long			UserId;
		public string		CustomerOrSupplier;
		public string		IO;
		public long			ProductId;
		public float		QuantityByPiece;
		public string		Note;

		#region 内置表格数据的加载和存储（主要是为了方便客户端存储出入库单据）
		/// <summary>
		/// Reads all nine columns by name, and a missing column makes the DataRow indexer throw.
		/// </summary>
		public static WarehouseIO From(DataRow row)
		{
			WarehouseIO ret = new WarehouseIO();
			ret.ID					= ConvertEx.ToLong(row["ID"]);
			ret.Date				= ConvertEx.ToDateTime(row["Date"]);
			ret.Warehouse			= ConvertEx.ToString(row["Warehouse"]);
			ret.UserId				= ConvertEx.ToLong(row["UserId"]);
			ret.CustomerOrSupplier	= ConvertEx.ToString(row["CustomerOrSupplier"]);
			ret.IO					= ConvertEx.ToString(row["IO"]);
			ret.ProductId			= ConvertEx.ToLong(row["ProductId"]);
			ret.QuantityByPiece		= ConvertEx.ToFloat(row["QuantityByPiece"]);
			ret.Note				= ConvertEx.ToString(row["Note"]);

			return ret;
		}
		public Data DataIO(Data data, IOMode io)
		{
			// Fields pass through Data in declaration order for both read and write.
			data.IO(ref ID, io);
			data.IO(ref Date, io);
			data.IO(ref Warehouse, io);
			data.IO(ref UserId, io);
			data.IO(ref CustomerOrSupplier, io);
			data.IO(ref IO, io);
			data.IO(ref ProductId, io);
			data.IO(ref QuantityByPiece, io);
			data.IO(ref Note, io);

			return data;
		}
		#endregion
	}
}
