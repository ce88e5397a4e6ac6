/*
 * Row-mapped record for a gateway: MAC, name, description, coordinates, street address and owning
 * company id. The row constructor only delegates to LoadFrom, which reads every column by name
 * through ConvertEx.
 */
using System;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.IoT
{
    [Serializable]
    public class Gateway : IDBIO
    {
        public long ID;
        /// <summary>基于 MQTT 的 IoT Gateway 的 MAC 地址</summary>
        public string Mac;
        /// <summary>网关名称</summary>
        public string Name;
        /// <summary>描述</summary>
        public string Description;
        /// <summary>纬度</summary>
        public float Latitude;
        /// <summary>经度</summary>
        public float Longitude;
        /// <summary>物理地址</summary>
        public string Address;
        /// <summary>网关所有者</summary>
        public long COMPANY_ID;
        
        public Gateway()
        {
        }

        public Gateway(DataRow row)
        {
            this.LoadFrom(row);
        }

        /// <summary>
        /// The row must contain all eight columns. A missing name makes the DataRow indexer throw
        /// ArgumentException partway through, and the fields read before it stay assigned.
        /// </summary>
        public void LoadFrom(DataRow row)
        {
            this.ID = ConvertEx.ToLong(row["ID"]);
            this.Mac = ConvertEx.ToString(row["Mac"]);
            this.Name = ConvertEx.ToString(row["Name"]);
            this.Description = ConvertEx.ToString(row["Description"]);
            // Latitude and Longitude are stored as float, so coordinates keep only about seven
            // significant digits.
            this.Latitude = ConvertEx.ToFloat(row["Latitude"]);
            this.Longitude = ConvertEx.ToFloat(row["Longitude"]);
            this.Address = ConvertEx.ToString(row["Address"]);
            this.COMPANY_ID = ConvertEx.ToLong(row["COMPANY_ID"]);
        }
    }
}
