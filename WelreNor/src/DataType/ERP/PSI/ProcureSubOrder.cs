/*
 * Adds freight and other costs to the shared line-item fields, plus an optional byte payload. That
 * payload is read from a file whose path is stored in the row, not from the row itself.
 */
using System;
using WelreNor.Misc;
using System.IO;

namespace WelreNor.DataType.ERP.PSI
{
    [Serializable]
    public class ProcureSubOrder : SubOrderBase
    {
        public float FreightCost;
        public float OtherCost;
        public byte[] ExtensionData;

        public override void LoadData(System.Data.DataRow row)
        {
            base.LoadData(row);

            this.FreightCost = row["FreightCost"].ToFloat();
            this.OtherCost = row["OtherCost"].ToFloat();

            string fileName = ConvertEx.ToString(row["ExtensionDataFilePath"]);
            // When the path is null or the file does not exist, ExtensionData keeps its prior
            // value, which is null on a new object.
            if (fileName != null && File.Exists(fileName))
            {
                this.ExtensionData = File.ReadAllBytes(fileName);
            }
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);

            data.IO(ref FreightCost, io);
            data.IO(ref OtherCost, io);
            data.IO(ref ExtensionData, io);

            return data;
        }
    }
}
