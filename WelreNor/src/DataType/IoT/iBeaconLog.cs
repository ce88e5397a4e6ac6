/*
 * Sighting of an iBeacon by a gateway, with its UUID, major and minor numbers, signal strength and
 * battery level. LoadFrom maps a row whose beacon columns carry an "iBeacon" prefix onto the
 * Beacon-named fields, and ToStringWithBasicFields renders one log line.
 */
using System;
using System.Data;
using WelreNor.Misc;

namespace WelreNor.DataType.IoT
{
    [Serializable]
    public class iBeaconLog : IDBIO
    {
        public long ID;
        public long GatewayID;
        public long BeaconID;

        public string GatewayMac;
        public string BeaconMac;

        public string GatewayName;
        public string BeaconName;

        public int BeaconRSSI;
        public int BeaconBatteryPercent;

        public DateTime DATE_CREATE;

        #region iBeacon的属性

        public string UUID;
        public int Major;
        public int Minor;
        public int RssiAtOneMeter;

        #endregion

        public iBeaconLog()
        {
        }

        public iBeaconLog(DataRow row)
        {
            this.LoadFrom(row);
        }

        

        public void LoadFrom(DataRow row)
        {
            // Only seven fields are read. The ids, the names, DATE_CREATE and RssiAtOneMeter keep
            // their defaults, so a row-loaded object prints its date as 0001-01-01 00:00:00.000.
            this.GatewayMac = ConvertEx.ToString(row["GatewayMac"]);
            // The column names differ from the field names: iBeaconMac, iBeaconRSSI and
            // iBeaconBatteryPercent feed BeaconMac, BeaconRSSI and BeaconBatteryPercent.
            this.BeaconMac = ConvertEx.ToString(row["iBeaconMac"]);
            this.BeaconRSSI = ConvertEx.ToInt(row["iBeaconRSSI"]);

            this.UUID = ConvertEx.ToString(row["UUID"]);
            this.Major = ConvertEx.ToInt(row["Major"]);
            this.Minor = ConvertEx.ToInt(row["Minor"]);
            this.BeaconBatteryPercent = ConvertEx.ToInt(row["iBeaconBatteryPercent"]);

        }

        public string ToStringWithBasicFields()
        {
            string format = "Date={0}, GatewayMac={1}, BeaconMac={2}, UUID={3}, MajorID={4}, MinorID={5}, RssiAtOneMeter={6}BeaconRSSI={7}, BeaconBattery={8}%";
            return string.Format(format,
                this.DATE_CREATE.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.GatewayMac, this.BeaconMac,
                this.UUID, this.Major,this.Minor, this.RssiAtOneMeter,
                this.BeaconRSSI,
                this.BeaconBatteryPercent);
        }
    }
}
