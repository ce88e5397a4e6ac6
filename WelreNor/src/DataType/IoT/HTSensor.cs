/*
 * Row-mapped configuration for a temperature and humidity beacon. It holds identity fields, the
 * RSSI calibration at one metre, upper and lower temperature and humidity limits, the working
 * current, the production date and the creation date. LoadFrom converts each same-named column
 * through ConvertEx, and the DataRow constructor only forwards to it.
 */
using System;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.IoT
{
    [Serializable]
    public class HTSensor : IDBIO
    {
        public long ID;
        /// <summary>
        /// 探管 MAC 地址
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
        public int RssiAtOneMeter;
        public float TempUpperLimit;
        public float TempLowerLimit;
        public float HumidityUpperLimit;
        public float HumidityLowerLimit;
        public float WorkingCurrent;
        public DateTime ProductionDate;
        public DateTime DATE_CREATE;

        public HTSensor()
        {
        }

        public HTSensor(DataRow row)
        {
            this.LoadFrom(row);
        }

        /// <summary>
        /// Twelve columns are read, and the row's table must define all of them. Otherwise the
        /// indexer throws ArgumentException partway through, leaving the earlier fields set.
        /// </summary>
        public void LoadFrom(DataRow row)
        {
            this.ID = ConvertEx.ToLong(row["ID"]);
            this.Mac = ConvertEx.ToString(row["Mac"]);
            this.Name = ConvertEx.ToString(row["Name"]);
            this.Description = ConvertEx.ToString(row["Description"]);
            this.RssiAtOneMeter = ConvertEx.ToInt(row["RssiAtOneMeter"]);
            this.TempUpperLimit = ConvertEx.ToFloat(row["TempUpperLimit"]);
            this.TempLowerLimit = ConvertEx.ToFloat(row["TempLowerLimit"]);
            this.HumidityUpperLimit = ConvertEx.ToFloat(row["HumidityUpperLimit"]);
            this.HumidityLowerLimit = ConvertEx.ToFloat(row["HumidityLowerLimit"]);
            this.WorkingCurrent = ConvertEx.ToFloat(row["WorkingCurrent"]);
            this.ProductionDate = ConvertEx.ToDateTime(row["ProductionDate"]);
            this.DATE_CREATE = ConvertEx.ToDateTime(row["DATE_CREATE"]);
        }
    }
}
