/*
 * Adds sale-side costs, an extension type and a payload to the shared line-item fields. DataIO
 * calls the base first, so these fields always follow the base ones in the stream.
 */
using System;
using WelreNor.Misc;

namespace WelreNor.DataType.ERP.PSI
{
    [Serializable]
    public class SaleSubOrder : SubOrderBase
    {
        public float FreightGet;
        public float FreightCost;
        public float Tax;
        public float TradCost;
        public float OtherCost;
        public int ExtensionType;

        public byte[] ExtensionData;

        /// <summary>
        /// ExtensionData is not read from the row, so after LoadData it keeps its prior value. Of
        /// the methods here, only DataIO sets it.
        /// </summary>
        public override void LoadData(System.Data.DataRow row)
        {
            base.LoadData(row);

            this.FreightGet = row["FreightGet"].ToFloat();
            this.FreightCost = row["FreightCost"].ToFloat();
            this.Tax = row["Tax"].ToFloat();
            this.TradCost = row["TradCost"].ToFloat();
            this.OtherCost = row["OtherCost"].ToFloat();
            this.ExtensionType = row["ExtensionType"].ToInt(0);
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);

            data.IO(ref this.FreightGet, io);
            data.IO(ref this.FreightCost, io);
            data.IO(ref this.Tax, io);
            data.IO(ref this.TradCost, io);
            data.IO(ref this.OtherCost, io);
            data.IO(ref this.ExtensionType, io);
            data.IO(ref this.ExtensionData, io);

            return data;
        }
    }
}
