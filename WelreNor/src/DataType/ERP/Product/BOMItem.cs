/*
 * One bill-of-materials line naming a product, model and color by id with a quantity and units,
 * serialized through DataIO in field order.
 */
namespace WelreNor.DataType.ERP.Product {
	/// <summary>
	/// BOM数据结构（Bill Of Materials）
	/// </summary>
	public class BOMItem : IDataIO {
		public long		ProductId;
		public long		ModelId;
		public long		ColorId;
		public float	Quantity;
		public string	Units;

		public Data DataIO(Data data, IOMode io) {
			data.IO(ref ProductId, io);
			data.IO(ref ModelId, io);
			data.IO(ref ColorId, io);
			data.IO(ref Quantity, io);
			data.IO(ref Units, io);
			return data;
		}
	}
}
