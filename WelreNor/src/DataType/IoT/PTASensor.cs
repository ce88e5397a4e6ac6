/*
 * Row-mapped configuration for a pressure, temperature and altitude beacon. It holds the MAC, name
 * and description, the RSSI calibration at one metre, upper and lower limits for each of the three
 * quantities, the working current and two dates. LoadFrom reads each field from a same-named
 * column through ConvertEx, and the row constructor forwards to it. Unlike the other IoT records,
 * this class does not declare IDBIO, though its LoadFrom has the same shape.
 */
using System;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.IoT
{
    [Serializable]
    public class PTASensor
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
        public float PressureUpperLimit;
        public float PressureLowerLimit;
        public float TempUpperLimit;
        public float TempLowerLimit;
        public float AltitudeUpperLimit;
        public float AltitudeLowerLimit;
        public float WorkingCurrent;
        public DateTime ProductionDate;
        public DateTime DATE_CREATE;

        public PTASensor()
        {
        }

        public PTASensor(DataRow row)
        {
            this.LoadFrom(row);
        }

        /// <summary>
        /// All fourteen columns must be present in the row. A missing one throws ArgumentException
        /// from the DataRow indexer after the earlier fields are already set.
        /// </summary>
        public void LoadFrom(DataRow row)
        {
            this.ID = ConvertEx.ToLong(row["ID"]);
            this.Mac = ConvertEx.ToString(row["Mac"]);
            this.Name = ConvertEx.ToString(row["Name"]);
            this.Description = ConvertEx.ToString(row["Description"]);
            this.RssiAtOneMeter = ConvertEx.ToInt(row["RssiAtOneMeter"]);
            this.PressureUpperLimit = ConvertEx.ToFloat(row["PressureUpperLimit"]);
            this.PressureLowerLimit = ConvertEx.ToFloat(row["PressureLowerLimit"]);
            this.TempUpperLimit = ConvertEx.ToFloat(row["TempUpperLimit"]);
            this.TempLowerLimit = ConvertEx.ToFloat(row["TempLowerLimit"]);
            this.AltitudeUpperLimit = ConvertEx.ToFloat(row["AltitudeUpperLimit"]);
            this.AltitudeLowerLimit = ConvertEx.ToFloat(row["AltitudeLowerLimit"]);
            this.WorkingCurrent = ConvertEx.ToFloat(row["WorkingCurrent"]);
            this.ProductionDate = ConvertEx.ToDateTime(row["ProductionDate"]);
            this.DATE_CREATE = ConvertEx.ToDateTime(row["DATE_CREATE"]);
        }
    }
}
