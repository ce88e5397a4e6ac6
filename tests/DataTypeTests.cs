using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WelreNor.DataType;
using WelreNor.DataType.NetEdu;
using WelreNor.Misc;
using WelreNor.ResMgr;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DataType (Data's binary IO and encryption, PeerPoint/IPEndPointExList, Catalog) and ResMgr/Res,
    /// called as the messages and screens call them; then the rules they rest on.
    /// </summary>
    public class DataTypeTests
    {
        static Course NewCourse(long id, string name)
        {
            Course c = new Course(77);
            c.ID = id;
            c.Name = name;
            c.CreatorID = 5;
            c.CourseType = CourseType.Recorded;
            c.OpenTime = new DateTime(2024, 3, 5, 8, 30, 0);
            c.Teachers = new List<long> { 1, long.MaxValue, -3 };
            c.State = 'v';
            c.CousewareURLs = new List<string> { "http://127.0.0.1/a.ppt", "课件" };
            c.ClickCount = 9;
            return c;
        }

        static Data ReRead(Data written)
        {
            return new Data(written.Stream);
        }

        [Fact]
        public void Data_BinaryIO_RoundTripsARecord_AndFloatDoubleRefuseAtTheLicenceCheck()
        {
            CourseTable table = new CourseTable();
            table.Items.Add(NewCourse(1, "代数"));
            table.Items.Add(NewCourse(2, "Geometry"));
            Data data = new Data();
            table.WriteToNetworkPackage(data);

            CourseTable back = new CourseTable();
            Data read = ReRead(data);
            back.ReadFromNetworkPackage(read);
            Assert.True(read.IsReadEnd);
            Assert.Equal(2, back.Items.Count);
            Course c = back.Items[0];
            Assert.Equal(new object[] { 1L, "代数", 5L, CourseType.Recorded, new DateTime(2024, 3, 5, 8, 30, 0), 77L, 'v', 9 },
                new object[] { c.ID, c.Name, c.CreatorID, c.CourseType, c.OpenTime, c.ClassroomId, c.State, c.ClickCount });
            Assert.Equal(new List<long> { 1, long.MaxValue, -3 }, c.Teachers);
            Assert.Equal(new List<string> { "http://127.0.0.1/a.ppt", "课件" }, c.CousewareURLs);
            Assert.Equal("Geometry", back.Items[1].Name);

            // float and double IO and Data.CreateFrom are behind ConvertEx.Valid, which refuses
            Assert.False(ConvertEx.Valid);
            float f = 1.5f;
            double d = 2.5;
            Assert.Throws<Exception>(() => new Data().WriteFloat(f));
            Assert.Throws<Exception>(() => new Data().WriteDouble(d));
            Assert.Throws<Exception>(() => new Data().IO(ref f, IOMode.WriteIntoData));
            Assert.Throws<Exception>(() => new Data().IO(ref d, IOMode.ReadFromData));
            Assert.Throws<Exception>(() => new Data().Write(new Dictionary<string, float> { { "a", 1f } }));
            Assert.Throws<Exception>(() => Data.CreateFrom(new IdName(1, "x")));
            Assert.Throws<Exception>(() => new Classroom().DataIO(new Data(), IOMode.WriteIntoData));
        }

        [Fact]
        public void Data_Encryption_RoundTrips()
        {
            foreach (int len in new[] { 0, 7, 8, 1000 })
            {
                Data data = new Data();
                data.WriteString(new string('密', len / 3));
                data.WriteBytes(Enumerable.Range(0, len).Select(i => (byte)i).ToArray());
                byte[] plain = data.Stream;

                data.Encrypt();
                Assert.NotEqual(plain, data.Stream);
                Assert.Equal(0, data.Stream.Length % 8);

                Data received = new Data(data.Stream);
                received.Decrypt();
                Assert.Equal(plain, received.Stream);
                Assert.Equal(new string('密', len / 3), received.ReadString());
            }
        }

        [Fact]
        public void Data_ValueKinds_RoundTrip()
        {
            Data w = new Data();
            w.WriteInt(int.MinValue);
            w.WriteUInt(uint.MaxValue);
            w.WriteShort(-2);
            w.WriteLong(long.MinValue);
            w.WriteBool(true);
            w.WriteChar('Z');
            w.WriteBytes(new byte[] { 1, 2, 3 });
            w.WriteBytes(new byte[0]);
            w.WriteString(null);
            w.WriteString(new string('a', 40000));
            w.WriteStringArray(new[] { "a", "" });
            w.WriteLongArray(null);
            w.WriteShortList(new List<short> { -1, 300 });
            w.WriteDateTime(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc));
            w.WriteColor(Color.FromArgb(10, 20, 30, 40));
            w.WritePoint(new Point(-5, 6));
            w.WriteRectangle(new Rectangle(1, 2, 3, 4));
            w.WriteIPEndPoint(null);
            w.WriteIPEndPoint(new IPEndPoint(IPAddress.IPv6Loopback, 8080));
            w.WriteLong2String(new Dictionary<long, string> { { 9, "九" } });
            w.WriteInt2ShortList(new Dictionary<int, List<short>> { { 1, new List<short> { 2 } } });
            using (Bitmap bmp = new Bitmap(3, 2))
            {
                bmp.SetPixel(1, 1, Color.Red);
                w.WriteImage(bmp);
            }
            w.WriteImage(null);
            w.WriteData(new Data().WriteInt(42));
            w.WriteData(new Data());

            Data r = ReRead(w);
            Assert.Equal(int.MinValue, r.ReadInt());
            Assert.Equal(uint.MaxValue, r.ReadUInt());
            Assert.Equal((short)-2, r.ReadShort());
            Assert.Equal(long.MinValue, r.ReadLong());
            Assert.True(r.ReadBool());
            Assert.Equal('Z', r.ReadChar());
            Assert.Equal(new byte[] { 1, 2, 3 }, r.ReadBytes());
            Assert.Null(r.ReadBytes()); // an empty array comes back as null
            Assert.Equal("", r.ReadString()); // null is written as ""
            Assert.Equal(40000, r.ReadString().Length);
            Assert.Equal(new[] { "a", "" }, r.ReadStringArray());
            Assert.Empty(r.ReadLongArray());
            Assert.Equal(new List<short> { -1, 300 }, r.ReadShortList());
            DateTime dt = r.ReadDateTime();
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), dt);
            Assert.Equal(DateTimeKind.Utc, dt.Kind);
            Assert.Equal(Color.FromArgb(10, 20, 30, 40).ToArgb(), r.ReadColor().ToArgb());
            Assert.Equal(new Point(-5, 6), r.ReadPoint());
            Assert.Equal(new Rectangle(1, 2, 3, 4), r.ReadRectangle());
            Assert.Null(r.ReadIPEndPoint());
            Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 8080), r.ReadIPEndPoint());
            Assert.Equal("九", r.ReadLong2String()[9]);
            Assert.Equal(new List<short> { 2 }, r.ReadInt2ShortList()[1]);
            using (Bitmap img = (Bitmap)r.ReadImage())
            {
                Assert.Equal(new Size(3, 2), img.Size);
                Assert.Equal(Color.Red.ToArgb(), img.GetPixel(1, 1).ToArgb());
            }
            Assert.Null(r.ReadImage());
            Assert.Equal(42, r.ReadData().ReadInt());
            Assert.True(r.ReadData().IsReadEnd);
            Assert.True(r.IsReadEnd);

            // reading is not guarded: a float written as text by a licensed peer is read
            Data text = new Data();
            text.WriteString(2.5f.ToString());
            Assert.Equal(2.5f, ReRead(text).ReadFloat());

            // cursors: what has been read can be dropped
            Data part = ReRead(new Data().WriteInt(1).WriteInt(2));
            part.ReadInt();
            part.RemoveBytesWhichHaveBeenReaded();
            Assert.Equal(4, part.Stream.Length);
            Assert.Equal(2, part.ReadInt());
            Assert.Throws<Exception>(() => new Data().WriteBytesByCount(4, new byte[3]));
        }

        [Fact]
        public void Data_ReadFont_OfAMissingFont_WarnsInTheGlobalMessageWindow()
        {
            Data data = new Data();
            data.WriteString("NoSuchFont-" + Guid.NewGuid().ToString("N"));
            data.WriteInt(12);
            data.WriteInt((int)FontStyle.Bold);
            string missing = ReRead(data).ReadString();

            using (Font font = ReRead(data).ReadFont())
            {
                Assert.NotNull(font); // the system's substitute font
                Assert.Equal(12f, font.Size);
            }
            WelreNor.UI.Forms.Form_GlobalMessage form = Application.OpenForms.OfType<WelreNor.UI.Forms.Form_GlobalMessage>().Single();
            try
            {
                Assert.True(form.Visible);
                Assert.Equal("警告", form.Text);
                Assert.Contains("“" + missing + "”", form.Messages);

                // a second warning joins the same window
                WelreNor.UI.Forms.Form_GlobalMessage.AppendMessageAndShowForm("提示", "second", false);
                Assert.Same(form, Application.OpenForms.OfType<WelreNor.UI.Forms.Form_GlobalMessage>().Single());
                Assert.EndsWith("提示：second" + Environment.NewLine, form.Messages);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void PeerPoint_And_IPEndPointExList_RoundTrip()
        {
            IPEndPointExList list = new IPEndPointExList();
            list.Add(new IPEndPointEx(new IPEndPoint(IPAddress.Parse("192.168.1.2"), 5000), new IPEndPoint(IPAddress.Parse("127.0.0.1"), 6000)));
            list.Add(new IPEndPointEx(new IPEndPoint(IPAddress.Parse("192.168.1.2"), 5001), new IPEndPoint(IPAddress.Parse("127.0.0.1"), 6001)));

            PeerPoint pp = new PeerPoint(list);
            Assert.Equal("127.0.0.1-6000;6001;-192.168.1.2-5000;5001;", pp.ToString());
            PeerPoint back = new PeerPoint(pp.ToString());
            Assert.Equal(list, back.Ipports);
            Assert.Equal(new[] { "127.0.0.1", "192.168.1.2", "6000;6001", "5000;5001" }, new[] { back.WanIP, back.LanIP, back.WanPorts, back.LanPorts });
            Assert.True(back.IsInNat);

            string text = list.ToString();
            Assert.Equal("192.168.1.2:5000;127.0.0.1:6000;192.168.1.2:5001;127.0.0.1:6001", text);
            IPEndPointExList fromText = new IPEndPointExList(text);
            Assert.Equal(list, fromText);
            Assert.Equal("5000;5001", fromText.LanPorts);

            Data data = new Data().WriteIPEndPointExList(list);
            Assert.Equal(list, ReRead(data).ReadIPEndPointExList());
        }

        [Fact]
        public void PeerPoint_And_IPEndPointEx_Rules()
        {
            // unequal port counts give no end points
            Assert.Null(new PeerPoint("127.0.0.1-1;2;-10.0.0.1-3;").Ipports);
            Assert.False(new PeerPoint("127.0.0.1-1;-127.0.0.1-1;").IsInNat);

            // odd entry counts are refused and add nothing; the empty text adds nothing and is accepted
            IPEndPointExList l = new IPEndPointExList();
            Assert.False(l.FromString("127.0.0.1:1;127.0.0.1:2;127.0.0.1:3"));
            Assert.True(l.FromString(""));
            Assert.Empty(l);
            Assert.Equal("", l.LanIP);

            IPEndPointEx ex = new IPEndPointEx();
            Assert.False(ex.FromString("127.0.0.1:1"));
            Assert.True(ex.FromString("10.0.0.1:1;127.0.0.1:2"));
            Assert.Equal(new IPEndPoint(IPAddress.Parse("127.0.0.1"), 2), ex.WAN);
            Assert.True(ex.IsInNat);
            Assert.False(new IPEndPointEx().Equals(new IPEndPointEx()));

            // same NAT: the public address alone decides, ports are ignored
            IPEndPointEx other = new IPEndPointEx(new IPEndPoint(IPAddress.Parse("10.0.0.9"), 9), new IPEndPoint(IPAddress.Parse("127.0.0.1"), 99));
            Assert.True(ex.AreInSameNat(other));
            Assert.False(ex.AreInSameNat(new IPEndPointEx()));
            Assert.True(new IPEndPointExList { ex }.AreInSameNat(new IPEndPointExList { new IPEndPointEx(), other }));
            Assert.False(new IPEndPointExList { ex }.AreInSameNat(new IPEndPointExList()));
        }

        [Fact]
        public void Catalog_RoundTripsItsTree()
        {
            Catalog root = new Catalog(1, "全部");
            Catalog math = new Catalog(10, "数学");
            math.Children[100] = new Catalog(100, "代数");
            root.Children[10] = math;
            root.Children[20] = new Catalog(20, "English");

            Data data = root.DataIO(new Data(), IOMode.WriteIntoData);
            Catalog back = new Catalog();
            Data read = ReRead(data);
            back.DataIO(read, IOMode.ReadFromData);

            Assert.True(read.IsReadEnd);
            Assert.Equal("全部", back.ToString());
            Assert.Equal(new long[] { 10, 20 }, back.Children.Keys.OrderBy(k => k).ToArray());
            Assert.Equal("代数", back.Children[10].Children[100].CatalogName);
            Assert.Equal(100, back.Children[10].Children[100].CatalogID);
            Assert.Empty(back.Children[20].Children);
        }

        [Fact]
        public void Res_UnguardedCallsWork_GuardedOnesRefuse()
        {
            string name = "dt-" + Guid.NewGuid().ToString("N");
            string music = Application.StartupPath + @"\Resources\Music\" + name + ".wav";
            string icon = Res.ImagePath + name + ".ico";
            PathHelper.CreateFolderForFile(music);
            PathHelper.CreateFolderForFile(icon);
            try
            {
                File.WriteAllBytes(music, new byte[] { 1, 2, 3 });
                using (Bitmap bmp = new Bitmap(16, 16))
                using (Icon ico = Icon.FromHandle(bmp.GetHicon()))
                using (FileStream fs = File.Create(icon))
                {
                    ico.Save(fs);
                }

                Stream s = Res.GetMusic(name + ".wav");
                Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream)s).ToArray());
                s.Seek(0, SeekOrigin.End);
                Assert.Equal(0, Res.GetMusic(name + ".wav").Position); // cached bytes, a stream of its own for every caller
                Assert.NotNull(Res.GetIcon(name + ".ico"));
                Assert.Null(Res.GetIcon(name)); // icons need their extension
                Assert.Null(Res.GetMusic("none-" + name));
                Assert.Null(Res.GetCursor("none-" + name));
                Assert.True(Directory.Exists(Res.TempPath));

                // the image calls are behind ConvertEx.Valid, which refuses
                Assert.Throws<Exception>(() => Res.GetImage(name + ".ico"));
                Assert.Throws<Exception>(() => Res.GetImageFullPath(name + ".ico"));
                Assert.Throws<Exception>(() => Res.SaveImage(new byte[] { 1 }, name, "png"));
                Assert.Null(Res.GetImage(null));
            }
            finally
            {
                File.Delete(music);
                File.Delete(icon);
            }
        }
    }
}
