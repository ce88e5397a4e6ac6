/*
 * Pressure, temperature and altitude reading from a beacon, relayed by a gateway.
 * LoadFromMqttTopicMsg builds it from an MQTT message, and LoadFrom builds it from a report row
 * that carries joined gateway and beacon names. The parser fills only the time, the MACs and the
 * sensor values; the database ids stay at their defaults. RoundSensorValues and the two ToString
 * methods prepare the values for storage or logging.
 */
using System;
using System.Data;
using WelreNor.Misc;
using WelreNor.Net;

namespace WelreNor.DataType.IoT
{
    [Serializable]
    public class PTALog : IDBIO
    {
        public long ID;
        public long GatewayID;
        public long BeaconID;

        public string GatewayMac;
        public string BeaconMac;

        public string GatewayName;
        public string BeaconName;

        /// <summary>
        /// 探管的 Rssi
        /// </summary>
        public int BeaconRSSI;
        public int BeaconBatteryPercent;
        /// <summary>
        /// 网关收到探管数据包的时间
        /// 时区使用为 +8
        /// </summary>
        public DateTime DATE_CREATE;

        /// <summary>
        /// 气压，单位 hPa（百帕）
        /// </summary>
        public float Pressure;
        /// <summary>
        /// 温度，单位 °C
        /// </summary>
        public float Temperature;
        /// <summary>
        /// 海拔，单位 m（米）
        /// </summary>
        public float Altitude;

        public PTALog()
        {
        }

        public PTALog(DataRow row)
        {
            this.LoadFrom(row);
        }

        /// <summary>
        /// 通过 Mqtt 消息的主题和内容解析为 PTALog 对象
        /// </summary>
        /// <param name="mm"></param>
        public static PTALog LoadFromMqttTopicMsg(MqttMsg mm)
        {
            // The topic rule is the same as in HTLog: exactly "SE/<gateway>/<beacon>" with valid
            // short MACs, otherwise null.
            string[] levels = mm.Topic.Split(new char[] { '/' });
            bool ok = levels.Length == 3 && levels[0] == "SE" &&
                MacAddressHelper.IsValidShortMacAddress(levels[1]) && MacAddressHelper.IsValidShortMacAddress(levels[2]);
            if (!ok)
            {
                return null;
            }

            PTALog pl = new PTALog();
            pl.DATE_CREATE = mm.Time;
            pl.GatewayMac = MacAddressHelper.NormalMac(levels[1]);
            pl.BeaconMac = MacAddressHelper.NormalMac(levels[2]);

            // The payload must split into exactly two non-empty pieces, the RSSI text and the hex
            // packet. "-70|" gives one piece and returns null.
            string[] values = mm.Payload.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length != 2)
            {
                // | 应该有一个
                return null;
            }
            pl.BeaconRSSI = ConvertEx.ToInt(values[0]); 
            
            byte[] data = ConvertEx.HexString_to_ByteArray(values[1]);
            // The packet must be exactly 15 bytes, with fixed header bytes and byte 4 equal to 0.
            // HTLog requires a different first byte and 1 at byte 4, so each parser rejects the
            // other's packets.
            ok = data != null && data.Length == 15 && data[0] == 0x0E && data[1] == 0x16 && data[2] == 0x05 && data[3] == 0x18 && data[4] == 0;
            if (!ok)
            {
                return null;
            }

            byte[] packetRaw = data;
            int offset = 5;
            // Bytes 5-7, 8-10 and 11-13 each go through HP203xHelper.CalculateYuanma_HP203B and
            // are then divided by 100. A helper result of 2512 becomes 25.12, read as °C, hPa or m
            // depending on position.
            float tempC = HP203xHelper.CalculateYuanma_HP203B(packetRaw[offset + 0], packetRaw[offset + 1], packetRaw[offset + 2]) / 100.0f;
            float pressureHPa = HP203xHelper.CalculateYuanma_HP203B(packetRaw[offset + 3], packetRaw[offset + 4], packetRaw[offset + 5]) / 100.0f;
            float altitudeM = HP203xHelper.CalculateYuanma_HP203B(packetRaw[offset + 6], packetRaw[offset + 7], packetRaw[offset + 8]) / 100.0f;
            // Byte 14, the last one allowed by the exact length check, is the battery percent,
            // copied without clamping.
            int beaconBatteryPercent = (packetRaw[offset + 9] & 0xFF);

            pl.Pressure = pressureHPa;
            pl.Temperature = tempC;
            pl.Altitude = altitudeM;
            pl.BeaconBatteryPercent = beaconBatteryPercent;
            return pl;
        }

        /// <summary>
        /// The row must hold the joined GatewayMac, GatewayName, BeaconMac and BeaconName columns
        /// as well as the sensor columns. Each missing name throws ArgumentException from the
        /// DataRow indexer.
        /// </summary>
        public void LoadFrom(DataRow row)
        {
            this.ID = ConvertEx.ToLong(row["ID"]);
            this.GatewayID = ConvertEx.ToLong(row["GatewayID"]);
            this.BeaconID = ConvertEx.ToLong(row["BeaconID"]);
            this.GatewayMac = ConvertEx.ToString(row["GatewayMac"]);
            this.BeaconMac = ConvertEx.ToString(row["BeaconMac"]);
            this.GatewayName = ConvertEx.ToString(row["GatewayName"]);
            this.BeaconName = ConvertEx.ToString(row["BeaconName"]);
            this.BeaconRSSI = ConvertEx.ToInt(row["BeaconRSSI"]);
            this.BeaconBatteryPercent = ConvertEx.ToInt(row["BeaconBatteryPercent"]);
            this.DATE_CREATE = ConvertEx.ToDateTime(row["DATE_CREATE"]);
            this.Pressure = ConvertEx.ToFloat(row["Pressure"]);
            this.Temperature = ConvertEx.ToFloat(row["Temperature"]);
            this.Altitude = ConvertEx.ToFloat(row["Altitude"]);
        }

        /// <summary>
        /// 包含时间、Mac、关键数据属性
        /// </summary>
        /// <returns></returns>
        public string ToStringWithBasicFields()
        {
            // The output order here is pressure, altitude, then temperature, which differs from
            // the order in which the fields are declared.
            string format = "Date={0}, GatewayMac={1}, BeaconMac={2}, Pressure={3}, Altitude={4}, Temperature={5}, BeaconRSSI={6}, BeaconBattery={7}%";
            return string.Format(format,
                this.DATE_CREATE.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.GatewayMac, this.BeaconMac,
                this.Pressure, this.Altitude, this.Temperature, this.BeaconRSSI,
                this.BeaconBatteryPercent);
        }

        /// <summary>
        /// 包含所有属性
        /// </summary>
        /// <returns></returns>
        public string ToStringWithAllFields()
        {
            string format = "Date={0}, ID={1}, GatewayID={2}, GatewayMac={3}, GatewayName={4}, BeaconID={5}, BeaconMac={6}, BeaconName={7}, BeaconRSSI={8}, Pressure={9}, Altitude={10}, Temperature={11}, BeaconBattery={12}%";
            return string.Format(format,
                this.DATE_CREATE.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.ID, this.GatewayID, this.GatewayMac, this.GatewayName, this.BeaconID, this.BeaconMac, this.BeaconName,
                this.BeaconRSSI, this.Pressure, this.Altitude, this.Temperature, this.BeaconBatteryPercent);
        }

        public void RoundSensorValues()
        {
            // Each value is rounded through double to two decimals with to-even midpoint handling,
            // so 1013.256 becomes 1013.26 before it is cast back to float.
            this.Pressure = (float)Math.Round(this.Pressure, 2);
            this.Temperature = (float)Math.Round(this.Temperature, 2);
            this.Altitude = (float)Math.Round(this.Altitude, 2);
        }
    }
}
