/*
 * Temperature and humidity reading from a beacon, relayed by a gateway. It is built either from an
 * MQTT message, which LoadFromMqttTopicMsg checks and decodes, or from a report row through
 * LoadFrom, which also fills the joined gateway and beacon names. RoundSensorValues trims the
 * decoded floats, and the two ToString methods render one log line with either the basic or the
 * full set of fields.
 */
using System;
using System.Data;
using WelreNor.Misc;
using WelreNor.Net;

namespace WelreNor.DataType.IoT
{
    [Serializable]
    public class HTLog : IDBIO
    {
        public long ID;
        public long GatewayID;
        public long BeaconID;

        /// <summary>
        /// 探管的 Rssi
        /// </summary>
        public int BeaconRSSI;
        /// <summary>
        /// 温度，单位 °C
        /// </summary>
        public float Temperature;
        /// <summary>
        /// 相对湿度，单位 %RH
        /// </summary>
        public float Humidity;
        /// <summary>
        /// 电池剩余电量 [0%-100%]
        /// </summary>
        public int BeaconBatteryPercent;
        /// <summary>
        /// 网关接收到探管数据包的时间
        /// </summary>
        public DateTime DATE_CREATE;
        
        #region 关联属性，用于查询报表的 JOIN 和 显示

        public string GatewayMac;
        public string GatewayName;
        public string BeaconMac;
        public string BeaconName;

        #endregion

        public HTLog()
        {
        }

        public HTLog(DataRow row)
        {
            this.LoadFrom(row);
        }

        /// <summary>
        /// 通过 Mqtt 消息的主题和内容解析为 HTLog 对象
        /// </summary>
        /// <param name="mm"></param>
        public static HTLog LoadFromMqttTopicMsg(MqttMsg mm)
        {
            // The topic must have exactly three levels: the literal "SE", then the gateway MAC,
            // then the beacon MAC, both valid in short form. "SE/a/b/" splits into four levels and
            // is rejected, and any failed check returns null.
            string[] levels = mm.Topic.Split(new char[] { '/' });
            bool ok = levels.Length == 3 && levels[0] == "SE" &&
                MacAddressHelper.IsValidShortMacAddress(levels[1]) && MacAddressHelper.IsValidShortMacAddress(levels[2]);
            if (!ok)
            {
                return null;
            }

            HTLog hl = new HTLog();
            // Only the time and the normalized MACs come from the message; ID, GatewayID, BeaconID
            // and the names stay at their defaults.
            hl.DATE_CREATE = mm.Time;
            hl.GatewayMac = MacAddressHelper.NormalMac(levels[1]);
            hl.BeaconMac = MacAddressHelper.NormalMac(levels[2]);

            // The payload is "rssi|hex" and empty pieces are dropped. "-60|" yields one entry and
            // returns null, while "-60||ABCD" still yields two.
            string[] values = mm.Payload.Split(new string[]{"|"}, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length != 2)
            {
                // | 应该有一个
                return null;
            }
            hl.BeaconRSSI = ConvertEx.ToInt(values[0]);
            
            byte[] data = ConvertEx.HexString_to_ByteArray(values[1]);
            // A length of at least 12 keeps indexes up to 11 in range, and the first five bytes
            // must equal the fixed header values or null is returned.
            ok = data != null && data.Length >= 12 && data[0] == 0x0B && data[1] == 0x16 && data[2] == 0x05 && data[3] == 0x18 && data[4] == 1;
            if (!ok)
            {
                return null;
            }
        
            int offset = 5;
            // Bytes 5 and 6 form a big-endian 16-bit raw value scaled to the range -45 to 130 °C.
            // For example, raw 26214 gives 26214*175/65535 - 45 = 25.0.
            double dh = (double)((data[offset + 0] & 0xFF) * 256 + (data[offset + 1] & 0xFF));
            hl.Temperature = (float)((dh * 175 / (Math.Pow(2, 16) - 1)) - 45);
            // Byte 7 is skipped. Bytes 8 and 9 scale to 0..100 %RH, so raw 32768 gives about 50.0.
            dh = (double)((data[offset + 3] & 0xFF) * 256 + (data[offset + 4] & 0xFF));
            hl.Humidity = (float)(dh * 100.0 / (Math.Pow(2, 16) - 1));
            // Byte 11 is the battery percent, taken as is (0..255) without clamping.
            hl.BeaconBatteryPercent = (data[offset + 6] & 0xFF);

            return hl;
        }

        /// <summary>
        /// The row must also carry the joined GatewayMac, GatewayName, BeaconMac and BeaconName
        /// columns, or the indexer throws ArgumentException.
        /// </summary>
        public void LoadFrom(DataRow row)
        {
            this.ID = ConvertEx.ToLong(row["ID"]);
            this.GatewayID = ConvertEx.ToLong(row["GatewayID"]);
            this.BeaconID = ConvertEx.ToLong(row["BeaconID"]);
            this.BeaconRSSI = ConvertEx.ToInt(row["BeaconRSSI"]);
            this.Temperature = ConvertEx.ToFloat(row["Temperature"]);
            this.Humidity = ConvertEx.ToFloat(row["Humidity"]);
            this.BeaconBatteryPercent = ConvertEx.ToInt(row["BeaconBatteryPercent"]);
            this.DATE_CREATE = ConvertEx.ToDateTime(row["DATE_CREATE"]);
            this.GatewayMac = ConvertEx.ToString(row["GatewayMac"]);
            this.GatewayName = ConvertEx.ToString(row["GatewayName"]);
            this.BeaconMac = ConvertEx.ToString(row["BeaconMac"]);
            this.BeaconName = ConvertEx.ToString(row["BeaconName"]);
        }

        public void RoundSensorValues()
        {
            // Rounding goes through double with Math.Round's default to-even mode and then back to
            // float, so 25.004 becomes the float nearest 25.0.
            this.Temperature = (float)Math.Round(this.Temperature, 2);
            this.Humidity = (float)Math.Round(this.Humidity, 2);
        }

        /// <summary>
        /// 包含时间、Mac、关键数据属性
        /// </summary>
        /// <returns></returns>
        public string ToStringWithBasicFields()
        {
            // The date prints with milliseconds, and the floats use the current culture's
            // formatting.
            string format = "Date={0}, GatewayMac={1}, BeaconMac={2}, Temperature={3}, Humidity={4}, BeaconRSSI={5}, BeaconBattery={6}%";
            return string.Format(format,
                this.DATE_CREATE.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.GatewayMac, this.BeaconMac,
                this.Temperature,
                this.Humidity, this.BeaconRSSI,
                this.BeaconBatteryPercent);
        }

        /// <summary>
        /// 包含所有属性
        /// </summary>
        /// <returns></returns>
        public string ToStringWithAllFields()
        {
            string format = "Date={0}, ID={1}, GatewayID={2}, GatewayMac={3}, GatewayName={4}, BeaconID={5}, BeaconMac={6}, BeaconName={7}, BeaconRSSI={8}, Temperature={9}, Humidity={10}, BeaconBattery={11}%";
            return string.Format(format,
                this.DATE_CREATE.ToString("yyyy-MM-dd HH:mm:ss.fff"), this.ID, this.GatewayID, this.GatewayMac, this.GatewayName, this.BeaconID, this.BeaconMac, this.BeaconName, this.BeaconRSSI,
                this.Temperature,
                this.Humidity, this.BeaconBatteryPercent);
        }
        
    }
}
