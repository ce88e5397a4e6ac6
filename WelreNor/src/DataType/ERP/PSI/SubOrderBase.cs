/*
 * Holds the fields common to every order line item. LoadData maps them from a DataRow and DataIO
 * transfers them by position. ProcureSubOrder and SaleSubOrder override both, calling this version
 * first and then appending their own fields.
 */
using System;
using WelreNor.Misc;
using System.Data;

namespace WelreNor.DataType.ERP.PSI
{
    [Serializable]
    public class SubOrderBase : IDataIO
    {
        public long ID;
        public long ParentOrderId;
        public long ProductId;
        public float UnitPrice;
        public int Quantity;
        public string Unit;
        public string ShippingHistory;
        public int DamagedQuantity;
        public float ProductTotalPrice;
        public string Note;
        public string UrlLink;

        /// <summary>
        /// Only the product reference is checked: a line with a zero or negative ProductId is
        /// invalid, whatever its price or quantity.
        /// </summary>
        public bool CheckDataValid()
        {
            return this.ProductId > 0;
        }

        public virtual void LoadData(DataRow row)
        {
            this.ID = row["ID"].ToLong();
            // The row's OrderId column maps to ParentOrderId.
            this.ParentOrderId = row["OrderId"].ToInt();
            this.ProductId = row["ProductId"].ToInt();
            this.UnitPrice = row["UnitPrice"].ToFloat();
            this.Quantity = row["Quantity"].ToInt();
            this.Unit = ConvertEx.ToString(row["Unit"]);
            this.ShippingHistory = ConvertEx.ToString(row["ShippingHistory"]);
            this.DamagedQuantity = row["DamagedQuantity"].ToInt();
            this.ProductTotalPrice = row["ProductTotalPrice"].ToFloat();
            this.Note = ConvertEx.ToString(row["Note"]);
            this.UrlLink = ConvertEx.ToString(row["UrlLink"]);
        }

        /// <summary>
        /// Subclass streams depend on this exact sequence of eleven fields, so changing it shifts
        /// every field they write after it.
        /// </summary>
        public virtual Data DataIO(Data data, IOMode io)
        {
            data.IO(ref this.ID, io);
            data.IO(ref this.ParentOrderId, io);
            data.IO(ref this.ProductId, io);
            data.IO(ref this.UnitPrice, io);
            data.IO(ref this.Quantity, io);
            data.IO(ref this.Unit, io);
            data.IO(ref this.ShippingHistory, io);
            data.IO(ref this.DamagedQuantity, io);
            data.IO(ref this.ProductTotalPrice, io);
            data.IO(ref this.Note, io);
            data.IO(ref this.UrlLink, io);

            return data;
        }
    }
}
