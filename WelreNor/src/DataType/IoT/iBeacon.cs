using System;
using System.Data;
using WelreNor.Misc;
using WelreNor.Net;

namespace WelreNor.DataType.IoT
{
    /// <summary>
    /// iBeacon device record, keyed by Mac and by UUID, Major and Minor.
    /// </summary>
    [Serializable]
    public class iBeacon : IDBIO
    {
        public long ID;
        /// <summary>
        /// iBeacon 的 MAC 地址
        /// </summary>
        public string Mac;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description;
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID;
        /// <summary>
        /// Major 
        /// </summary>
        public int Major;
        /// <summary>
        /// Minor
        /// </summary>
        public int Minor;
        /// <summary>
        /// RSSI AT 1 Meter / Calibration Value
        /// </summary>
        public int RssiAtOneMeter;
        /// <summary>
        /// Production Date
        /// </summary>
        public DateTime ProductionDate;
        public DateTime DATE_CREATE;

        /// <summary>
        /// 在 3V 供电下的工作电流
        /// </summary>
        public float WorkingCurrent;

        public iBeacon()
        {
        }

        public iBeacon(DataRow row)
        {
            this.LoadFrom(row);
        }

        /// <summary>
        /// All eleven columns must be in the row. Major and Minor are int, so their range is not
        /// checked against the iBeacon field size.
        /// </summary>
        public void LoadFrom(DataRow row)
        {
            this.ID = ConvertEx.ToLong(row["ID"]);
            this.Mac = ConvertEx.ToString(row["Mac"]);
            this.Name = ConvertEx.ToString(row["Name"]);
            this.Description = ConvertEx.ToString(row["Description"]);
            this.UUID = ConvertEx.ToString(row["UUID"]);
            this.Major = ConvertEx.ToInt(row["Major"]);
            this.Minor = ConvertEx.ToInt(row["Minor"]);
            this.RssiAtOneMeter = ConvertEx.ToInt(row["RssiAtOneMeter"]);
            this.ProductionDate = ConvertEx.ToDateTime(row["ProductionDate"]);
            this.DATE_CREATE = ConvertEx.ToDateTime(row["DATE_CREATE"]);
            this.WorkingCurrent = ConvertEx.ToFloat(row["WorkingCurrent"]);
        }
    }
}
