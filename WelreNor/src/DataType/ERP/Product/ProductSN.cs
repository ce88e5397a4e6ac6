/*
 * Links a serial number string to a product, model, specification and color by id. DataIO
 * serializes the six fields in declaration order, and LoadFrom reads them from same-named row
 * columns.
 */
using WelreNor.Misc;
using System.Data;

namespace WelreNor.DataType.ERP.Product
{
	public class ProductSN : IDataIO, IDBIO
	{
		public long			ID;
		public string		SerialNumber;
		public long			ProductId;
		public long			ModelId;
		public long			SpecificationId;
		public long			ColorId;

		public Data DataIO(Data data, IOMode io) {
			data.IO(ref ID, io);
			data.IO(ref SerialNumber, io);
			data.IO(ref ProductId, io);
			data.IO(ref ModelId, io);
			data.IO(ref SpecificationId, io);
			data.IO(ref ColorId, io);
			return data;
		}

		/// <summary>
		/// Each of the six columns must exist, since a missing one makes the DataRow indexer throw.
		/// </summary>
		public void LoadFrom(DataRow row) {
			ID					= ConvertEx.ToLong(row["ID"]);
			SerialNumber		= ConvertEx.ToString(row["SerialNumber"]);
			ProductId			= ConvertEx.ToLong(row["ProductId"]);
			ModelId				= ConvertEx.ToLong(row["ModelId"]);
			SpecificationId		= ConvertEx.ToLong(row["SpecificationId"]);
			ColorId				= ConvertEx.ToLong(row["ColorId"]);
		}
	}
}
