/*
 * Product record without images. Its strings start empty and its dates start at a SQL Server
 * minimum. It can be filled from one database row or built for a whole table. The table loader
 * keys each product by ID. ToString and IdName give short identifying forms built from the current
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WelreNor.Misc;
using System.Drawing;

namespace WelreNor.DataType.ERP.Product {
	/// <summary>
	/// 产品详细资料（不带图片）
	/// </summary>
	[Serializable]
	public class ProductDetail {
		public long			ID;
		public string		Category = "";
		public string		SN = "";
		public string		Name = "";
		public string		Model = "";
		public string		Specification = "";
		public string		Color = "";
		public string		Description = "";
		public string		ImageFilePaths = "";
		public long			ViewCount;
		public int			ViewPriority;
		public string		PublishStatus = "";
		public long			PublishUserId;
		public string		PublishUserName = "";
		public float		Price;
		public string		FactoryIds = "";
		public string		Units = "";
		/// <summary>
		/// Both flags start true on a new instance, but LoadFrom overwrites them from the row.
		/// </summary>
		public bool			IsProduct = true;
		public bool			IsMaterial = true;
		public DateTime		DATE_CREATE = DateTimeHelper.MinValue_SqlServer;
		public DateTime		DATE_MODIFY = DateTimeHelper.MinValue_SqlServer;

		public IdName		IdName {
			// A new IdName is built on each read from the current ID and Name.
			get { return new IdName(ID, Name); }
		}

		public ProductDetail() {
		}
		public ProductDetail(DataRow row) {
			LoadFrom(row);
		}

		public override string ToString() {
			// ID 12, Name "Lamp", Model "X1", Specification "10W" and Color "Red" give "[12] Lamp,
			// X1, 10W, Red".
			string fmt = "[{0}] {1}, {2}, {3}, {4}";
			return string.Format(fmt, ID, Name, Model, Specification, Color);
		}

		/// <summary>
		/// Every one of the twenty-one fields is read by column name, so the row must hold all of
		/// them; a missing column makes the DataRow indexer throw.
		/// </summary>
		public void LoadFrom(DataRow row) {
			ID					= ConvertEx.ToLong(row["ID"]);
			SN					= ConvertEx.ToString(row["SN"]);
			Name				= ConvertEx.ToString(row["Name"]);
			Model				= ConvertEx.ToString(row["Model"]);
			Specification		= ConvertEx.ToString(row["Specification"]);
			Color				= ConvertEx.ToString(row["Color"]);
			Units				= ConvertEx.ToString(row["Units"]);
			Price				= ConvertEx.ToFloat(row["Price"]);
			Category			= ConvertEx.ToString(row["Category"]);
			DATE_CREATE			= ConvertEx.ToDateTime(row["DATE_CREATE"]);
			DATE_MODIFY			= ConvertEx.ToDateTime(row["DATE_MODIFY"]);
			Description			= ConvertEx.ToString(row["Description"]);
			FactoryIds			= ConvertEx.ToString(row["FactoryIds"]);
			ImageFilePaths		= ConvertEx.ToString(row["ImageFilePaths"]);
			IsMaterial			= ConvertEx.ToBool(row["IsMaterial"], false);
			IsProduct			= ConvertEx.ToBool(row["IsProduct"], false);
			PublishStatus		= ConvertEx.ToString(row["PublishStatus"]);
			PublishUserId		= ConvertEx.ToLong(row["PublishUserId"]);
			PublishUserName		= ConvertEx.ToString(row["PublishUserName"]);
			ViewCount			= ConvertEx.ToLong(row["ViewCount"]);
			ViewPriority		= ConvertEx.ToInt(row["ViewPriority"]);
		}

		public static Dictionary<long, ProductDetail> LoadFrom(DataTable dt) {
			// An empty table gives an empty dictionary.
			Dictionary<long, ProductDetail> ret = new Dictionary<long,ProductDetail>();
			foreach (DataRow row in dt.Rows) {
				ProductDetail p = new ProductDetail(row);
				// Indexer assignment lets a later row with the same ID replace an earlier one,
				// where Add would throw.
				ret[p.ID] = p;
			}
			return ret;
		}
	}
}
