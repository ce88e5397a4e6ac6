using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using GatewayServer_Core;
using WelreNor.DataType.IoT;
using WelreNor.Misc;
using WelreNor.Net;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The gateway's job: a reading published to the broker reaches a registered ICoreEventHandler
    /// through Core, decoded.
    /// </summary>
    public class GatewayTests
    {
        static readonly System.Configuration.ApplicationSettingsBase Settings = (System.Configuration.ApplicationSettingsBase)typeof(Core)
            .Assembly.GetType("GatewayServer_Core.Properties.Settings").GetProperty("Default").GetValue(null);

        static GatewayTests()
        {
            // The broker setting points at this machine's broker (the exe takes it from its config file).
            Settings["MqttBrokerHost"] = "127.0.0.1";
        }

        public const string HT_PAYLOAD = "-60|0B1605180166660080000064";
        public const string PTA_PAYLOAD = "-70|0E160518000009D0018BCD0004D264";

        class Handler : ICoreEventHandler
        {
            public BlockingCollection<object> Logs = new BlockingCollection<object>();
            public void OnGatewayStatusLog(GatewayStatusLog log) { Logs.Add(log); }
            public void OnHTLog(HTLog htData) { Logs.Add(htData); }
            public void OnPTALog(PTALog ptaData) { Logs.Add(ptaData); }
            public void OnIBeaconLog(iBeaconLog log) { Logs.Add(log); }
        }

        static void Publish(string topic, string payload)
        {
            var p = Process.Start(new ProcessStartInfo("mosquitto_pub", $"-h 127.0.0.1 -p 1883 -q 1 -t {topic} -m \"{payload}\"") { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        [Fact]
        public void PublishedReadingsReachHandlerDecoded_AndStopStartWorks()
        {
            var h = new Handler();
            for (int round = 0; round < 2; round++)
            {
                Core.Instance.Create();
                Core.Instance.AddEventHandler(h);
                try
                {
                    Publish("SE/AABBCCDDEEFF/112233445566", "garbage");
                    Publish("SE/AABBCCDDEEFF/112233445566", HT_PAYLOAD);
                    Publish("SE/AABBCCDDEEFF/665544332211", PTA_PAYLOAD);

                    object first, second;
                    Assert.True(h.Logs.TryTake(out first, 10000));
                    Assert.True(h.Logs.TryTake(out second, 10000));
                    var ht = Assert.IsType<HTLog>(first);
                    Assert.Equal("AA:BB:CC:DD:EE:FF", ht.GatewayMac);
                    Assert.Equal("11:22:33:44:55:66", ht.BeaconMac);
                    Assert.Equal(-60, ht.BeaconRSSI);
                    Assert.Equal(25.0f, ht.Temperature, 2);
                    Assert.Equal(50.0f, ht.Humidity, 2);
                    Assert.Equal(100, ht.BeaconBatteryPercent);

                    var pta = Assert.IsType<PTALog>(second);
                    Assert.Equal("66:55:44:33:22:11", pta.BeaconMac);
                    Assert.Equal(25.12f, pta.Temperature, 2);
                    Assert.Equal(1013.25f, pta.Pressure, 2);
                    Assert.Equal(12.34f, pta.Altitude, 2);
                    Assert.Equal(-70, pta.BeaconRSSI);
                }
                finally
                {
                    // Form_Main's Stop: unregister, then dispose the core.
                    Core.Instance.RemoveEventHandler(h);
                    Core.Instance.Dispose();
                }
            }
        }

        [Fact]
        public void Create_WithTheBrokerUnreachable_TellsTheCaller()
        {
            Settings["MqttBrokerPort"] = LocalPorts.Free();
            try
            {
                Assert.ThrowsAny<Exception>(() => Core.Instance.Create());
            }
            finally
            {
                Settings["MqttBrokerPort"] = 1883;
                Core.Instance.Dispose();
            }
        }
    }

    public class MqttLogParseTests
    {
        static MqttMsg M(string topic, string payload) { return new MqttMsg(new DateTime(2026, 1, 2, 3, 4, 5), topic, payload); }

        [Fact]
        public void HTLog_TakesTimeFromMessageAndCopiesBattery()
        {
            var ht = HTLog.LoadFromMqttTopicMsg(M("SE/aabbccddeeff/112233445566", "-1|0B16051801000000000000C8"));
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), ht.DATE_CREATE);
            Assert.Equal("aa:bb:cc:dd:ee:ff", ht.GatewayMac);
            Assert.Equal(-45f, ht.Temperature, 2);
            Assert.Equal(200, ht.BeaconBatteryPercent);
        }

        [Theory]
        [InlineData("GS/AABBCCDDEEFF/112233445566", GatewayTests.HT_PAYLOAD)]   // not SE
        [InlineData("SE/AABBCCDDEEFF", GatewayTests.HT_PAYLOAD)]                // two levels
        [InlineData("SE/AA:BB:CC:DD:EE:FF/112233445566", GatewayTests.HT_PAYLOAD)] // long MAC form
        [InlineData("SE/AABBCCDDEEFF/112233445566", "0B1605180166660080000064")]  // no rssi part
        [InlineData("SE/AABBCCDDEEFF/112233445566", "-60|")]                    // empty data
        [InlineData("SE/AABBCCDDEEFF/112233445566", "-60|0B16051801ZZ660080000064")] // not hex
        [InlineData("SE/AABBCCDDEEFF/112233445566", "-60|0B16051801666600800000")] // 11 bytes
        [InlineData("SE/AABBCCDDEEFF/112233445566", "-60|0B1605180066660080000064")] // byte 4 is 0
        public void HTLog_RejectsMalformed(string topic, string payload)
        {
            Assert.Null(HTLog.LoadFromMqttTopicMsg(M(topic, payload)));
        }

        [Theory]
        [InlineData(GatewayTests.HT_PAYLOAD)]                          // HT header
        [InlineData("-70|0E160518000009D0018BCD0004D26400")]           // 16 bytes
        [InlineData("-70|0E160518010009D0018BCD0004D264")]             // byte 4 is 1
        public void PTALog_RejectsOtherFormats(string payload)
        {
            Assert.Null(PTALog.LoadFromMqttTopicMsg(M("SE/AABBCCDDEEFF/112233445566", payload)));
        }

        [Fact]
        public void PTALog_DecodesNegativeTwentyBitValues()
        {
            // 0xFFF63C is -2500 in the HP203B's 20-bit two's complement: -25.00 °C.
            var pta = PTALog.LoadFromMqttTopicMsg(M("SE/AABBCCDDEEFF/112233445566", "-70|0E16051800FFF63C018BCD0004D264"));
            Assert.Equal(-25.0f, pta.Temperature, 2);
        }
    }

    public class ConvertExGatewayTests
    {
        [Fact]
        public void Valid_RefusesTheProgramsKeyAndNoKey()
        {
            string old = ConvertEx.KEY;
            try
            {
                ConvertEx.KEY = null;
                Assert.False(ConvertEx.Valid);
                ConvertEx.KEY = "00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00";
                Assert.False(ConvertEx.Valid);
            }
            finally { ConvertEx.KEY = old; }
        }

        [Fact]
        public void NumberConversions_TolerateDBNullAndBadText()
        {
            Assert.Equal(0, ConvertEx.ToInt(DBNull.Value));
            Assert.Equal(-70, " -70 ".ToInt());
            Assert.Equal(7, "x".ToInt(7));
            Assert.Equal(12345678901L, ConvertEx.ToLong("12345678901"));
            Assert.Equal(25.5f, ConvertEx.ToFloat("25.5"));
            Assert.Equal(DateTime.MinValue, ConvertEx.ToDateTime(DBNull.Value));
            Assert.Equal(new DateTime(2023, 12, 13), ConvertEx.ToDateTime("2023-12-13"));
            Assert.Equal("", ConvertEx.ToString(DBNull.Value));
        }

        [Fact]
        public void HexString_NullUnlessEvenHexDigits()
        {
            Assert.Equal(new byte[] { 0x0B, 0x16, 0xFF }, ConvertEx.HexString_to_ByteArray("0b 16FF"));
            Assert.Null(ConvertEx.HexString_to_ByteArray("0B1"));
            Assert.Null(ConvertEx.HexString_to_ByteArray("0G"));
        }

        [Fact]
        public void BeaconFields_ReadAtOffsets()
        {
            byte[] b = ConvertEx.HexString_to_ByteArray("00112233445566" + "591FCD82FD55460B86D5296B1B1E5496" + "0102" + "FFFE");
            Assert.Equal("11:22:33:44:55:66", ConvertEx.ToString_MacAddr(b, 1, false));
            Assert.Equal("66:55:44:33:22:11", ConvertEx.ToString_MacAddr(b, 1, true));
            Assert.Equal("591FCD82-FD55-460B-86D5-296B1B1E5496", ConvertEx.ToString_iBeaconUUID(b, 7));
            Assert.Equal("258", ConvertEx.ToString_iBeaconMajorOrMinor(b, 23));
            Assert.Equal("65534", ConvertEx.ToString_iBeaconMajorOrMinor(b, 25));
        }
    }
}

namespace Tests
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GatewayServer_EXE;

    /// <summary>
    /// Form_Main hands each reading to the open readings window, whose device filter limits what it shows.
    /// </summary>
    public class ReadingsWindowTests
    {
        static MqttMsg M(string beacon, string payload) { return new MqttMsg(DateTime.Now, "SE/AABBCCDDEEFF/" + beacon, payload); }

        static int Shown(DataGridView dgv) { return dgv.Rows.GetRowCount(DataGridViewElementStates.Visible); }

        [Fact]
        public void MainFormForwardsReadings_AndMacFilterLimitsThem()
        {
            using (var main = new Form_Main())
            {
                main._tsensorDlg = new Form_HT(main);
                main._ptaDlg = new Form_PTA(main);
                main.OnHTLog(HTLog.LoadFromMqttTopicMsg(M("112233445566", GatewayTests.HT_PAYLOAD)));
                main.OnHTLog(HTLog.LoadFromMqttTopicMsg(M("665544332211", GatewayTests.HT_PAYLOAD)));
                main.OnPTALog(PTALog.LoadFromMqttTopicMsg(M("112233445566", GatewayTests.PTA_PAYLOAD)));

                var ht = main._tsensorDlg;
                Assert.Equal(2, Shown(ht._dgv));
                Assert.Equal("25.00", ht._dgv.Rows[0].Cells[3].Value);
                Assert.Equal(new List<string> { "11:22:33:44:55:66", "66:55:44:33:22:11" }, ht._scannedMacs);
                Assert.Equal(1, Shown(main._ptaDlg._dgv));

                // Partial with one MAC hides the rows already there and the later ones of other MACs.
                ht.SetShowMode(DgvShowMode.Partial, new List<string> { "66:55:44:33:22:11" });
                Assert.Equal(1, Shown(ht._dgv));
                main.OnHTLog(HTLog.LoadFromMqttTopicMsg(M("112233445566", GatewayTests.HT_PAYLOAD)));
                Assert.Equal(1, Shown(ht._dgv));
                ht.SetShowMode(DgvShowMode.All, new List<string>());
                Assert.Equal(3, Shown(ht._dgv));

                ht.Show();
                ht.Close();
                Assert.Null(main._tsensorDlg);
            }
        }

        [Fact]
        public void BeaconWindow_OldProtocolShowsBatteryAndTheScansOwnRssi()
        {
            using (var main = new Form_Main())
            using (var beacons = new Form_iBeacon(main))
            {
                var msg = new byte[34];
                msg[32] = 80;   // battery percent
                msg[33] = 0xC5; // the scan's RSSI, -58
                beacons.DealWithReceviedBytes_iBeacon_oldProtocal(msg);
                var received = (TextBox)typeof(Form_iBeacon).GetField("_tbReceived", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(beacons);
                Assert.Contains("BatterPercent=80, RSSI= -58", received.Text);
            }
        }
    }
}
