/*
 * Row-mapped battery report for a gateway. LoadFrom copies the ID, gateway id, gateway MAC and
 * battery percentage from same-named columns through ConvertEx, and the row constructor only
 * forwards to it.
 */
using System;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.IoT
{
    [Serializable]
    public class GatewayStatusLog : IDBIO
    {
        public long ID;
        public long GatewayID;
        public string GatewayMac;
        public int BatteryPercent;
        public GatewayStatusLog()
        {
        }
        
        public GatewayStatusLog(DataRow row)
        {
            this.LoadFrom(row);
        }

        public void LoadFrom(DataRow row)
        {
            this.ID = ConvertEx.ToLong(row["ID"]);
            this.GatewayID = ConvertEx.ToLong(row["GatewayID"]);
            this.GatewayMac = ConvertEx.ToString(row["GatewayMac"]);
            this.BatteryPercent = ConvertEx.ToInt(row["BatteryPercent"]);
        }

    }
}
