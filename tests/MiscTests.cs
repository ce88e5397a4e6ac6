using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using NPOI.XSSF.UserModel;
using sharpPDFTest;
using WelreNor.Bluetooth;
using WelreNor.Collections;
using WelreNor.Misc;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The foundation's helpers of Misc, Collections, Bluetooth and sharpPDFTest, called as their callers do,
    /// then ConvertEx's cell defaults, joins, end points and hashing that the library's callers use.
    /// </summary>
    public class MiscTests
    {
        static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), "misc-" + Guid.NewGuid().ToString("N") + ext);
        }

        [Fact]
        public void MoneyFormat_WritesAmountInChineseAndEnglishWords()
        {
            Assert.Equal("壹千贰百叁拾肆元零伍角陆分", MoneyFormat.ToChineseMoney(1234.56));
            Assert.Equal("One Thousand Two Hundred And Thirty-Four And Cents Fifty-Six", MoneyFormat.ToEnglishMoney(1234.56));

            // zeros inside and at the end of a group
            Assert.Equal("壹千零伍元", MoneyFormat.ToChineseMoney(1005));
            Assert.Equal("壹百元", MoneyFormat.ToChineseMoney(100));
            Assert.Equal("壹百零壹万元", MoneyFormat.ToChineseMoney(1010000));
            Assert.Equal("壹亿元", MoneyFormat.ToChineseMoney(100000000));
            Assert.Equal("壹拾元零伍分", MoneyFormat.ToChineseMoney(10.05));
            Assert.Equal("One Thousand", MoneyFormat.ToEnglishMoney(1000));
            Assert.Equal("Two Million", MoneyFormat.ToEnglishMoney(2000000));
            Assert.Equal("One Thousand And One", MoneyFormat.ToEnglishMoney(1001));
            Assert.Equal("Zero", MoneyFormat.ToEnglishMoney(0));
            Assert.Equal("零元", MoneyFormat.ToChineseMoney(0));
            // a tiny amount, whose plain ToString has an exponent
            Assert.Equal("零元", MoneyFormat.ToChineseMoney(0.00001));

            InCommaDecimalCulture(() =>
            {
                Assert.Equal("壹千贰百叁拾肆元零伍角陆分", MoneyFormat.ToChineseMoney(1234.56));
                Assert.Equal("One Thousand Two Hundred And Thirty-Four And Cents Fifty-Six", MoneyFormat.ToEnglishMoney(1234.56));
            });
        }

        /// <summary>Runs the action under de-DE, a culture whose decimal separator is a comma.</summary>
        static void InCommaDecimalCulture(Action action)
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                action();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Zip_RoundTrips()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 5000) + "尾巴xyz");
            byte[] packed = Zip.Compress(data);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, Zip.Decompress(packed));
        }

        [Fact]
        public void MD5Helper_HashesFile()
        {
            string f = TempFile(".bin");
            File.WriteAllText(f, "abc");
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", MD5Helper.FileMD5(f));
            File.Delete(f);
        }

        [Fact]
        public void QuotedPrintable_EncodesGb2312AndDecodesBack()
        {
            string qp = Encoding_QuotedPrintable.Encode("Hello 你好 a=b");
            Assert.Equal("Hello =C4=E3=BA=C3 a=3Db", qp);
            Assert.Equal("Hello 你好 a=b", Encoding_QuotedPrintable.Decode(qp));
        }

        [Fact]
        public void EmailExtractor_FindsAddressesByRegexAndBySplit()
        {
            string[] expected = { "john.doe@example.com", "jane.smith@company.org", "bob@test.net", "alice@domain.co.uk" };
            Assert.Equal(expected, EmailExtractor.ExtractEmails(EmailExtractor.DEMO_STR));
            Assert.Equal(expected, EmailExtractor.ExtractEmailsBySplit(EmailExtractor.DEMO_STR));
            Assert.Empty(EmailExtractor.ExtractEmails("user@host"));
        }

        [Fact]
        public void DateTimeHelper_SplitsPeriods()
        {
            DateTime b, e;
            DateTimeHelper.GetDayBeginEnd(new DateTime(2016, 10, 10, 15, 0, 0), out b, out e);
            Assert.True(new DateTime(2016, 10, 10) >= b && new DateTime(2016, 10, 10) <= e);   // midnight belongs to its day
            DateTimeHelper.GetLatestThreeMonthBeginEnd(new DateTime(2016, 10, 10), out b, out e);
            Assert.Equal(new DateTime(2016, 8, 1), b);
            Assert.Equal(new DateTime(2016, 10, 31, 23, 59, 59, 999), e);
            DateTimeHelper.GetPrevMonthBeginEnd(new DateTime(2016, 3, 31), out b, out e);
            Assert.Equal(new DateTime(2016, 2, 29, 23, 59, 59, 999), e);

            List<WelreNor.DataType.Month> months;
            DateTimeHelper.GetMonthBeginEnd(new DateTime(2015, 11, 30), new DateTime(2016, 2, 1), out months);
            Assert.Equal(new[] { 11, 12, 1, 2 }, months.Select(m => m.Begin.Month).ToArray());

            Assert.Equal(29, DateTimeHelper.GetDaysListOfMonth(2000, 2).Count);
            Assert.Equal(28, DateTimeHelper.GetDaysListOfMonth(1900, 2).Count);
            Assert.Equal(DateTimeHelper.MinValue_SqlServer, DateTimeHelper.MakeSafeForSQLServer(DateTime.MinValue));
        }

        [Fact]
        public void ImageHelper_CutsOutStampAndLimitsSize()
        {
            // a red stamp whose lower bar reaches further left, and less far right, than the upper one
            var bmp = new Bitmap(80, 60);
            using (var g = Graphics.FromImage(bmp))
            using (var red = new SolidBrush(Color.FromArgb(204, 51, 51)))
            {
                g.Clear(Color.White);
                g.FillRectangle(red, 40, 10, 20, 10);
                g.FillRectangle(red, 20, 20, 30, 10);
            }
            string f = TempFile(".png");
            bmp.Save(f);
            Bitmap stamp = ImageHelper.GetGongzhang(f);
            Assert.NotNull(stamp);
            Assert.InRange(stamp.Width, 49, 50);     // 20..59 plus 5 on each side
            Assert.InRange(stamp.Height, 29, 30);    // 20 high plus 5 on each side

            Image small = ImageHelper.LimitImageSize(new Bitmap(4000, 1000), 800, 600);
            Assert.Equal(new Size(800, 200), small.Size);
            Assert.Null(ImageHelper.GetSubImage(new Bitmap(10, 10), 0, 0.6f, 0.5f));
        }

        [Fact]
        public void Ring_WrapsAround()
        {
            var ring = new Ring<string>(new[] { "a", "b" });
            ring.InsertAfter("c", "b");
            var seen = new List<string>();
            for (int i = 0; i < 4; i++) { seen.Add(ring.Current); ring.MoveToNext(); }
            Assert.Equal(new[] { "a", "b", "c", "a" }, seen);
            Assert.Throws<ArgumentOutOfRangeException>(() => new Ring<string>(new string[0]).Current);
        }

        [Fact]
        public void ListHelper_FindsIndexByEquals()
        {
            var items = new List<string> { "x", new string('y', 1) };
            Assert.Equal(1, ListHelper<string>.FindIndex(items, "y"));
            Assert.Equal(-1, ListHelper<string>.FindIndex(items, "z"));
        }

        [Fact]
        public void BLEHelper_DistanceFromRssi()
        {
            Assert.Equal(10.0, BLEHelper.CalculateDistance(-59, 2f, -79), 3);
            Assert.Equal(1.0, BLEHelper.CalculateDistance(-59, BLEHelper.RSSI_DECREASE_FACTOR, -59), 3);
        }

        [Fact]
        public void Logger_WritesItsFile()
        {
            Logger.WriteLine("one-arg line");
            Logger.WriteLine("three-arg line", true, "E");
            Logger.WriteLine("named line", withDateTime: false, "W", false);
            Logger.SaveLogFile("MiscTests", false);
            string log = File.ReadAllText(PathHelper.AppDataFolder() + "\\log\\MiscTests.log", Encoding.Default);
            Assert.Contains("one-arg line", log);
            Assert.Contains(" [E]three-arg line", log);
            Assert.Contains(" [W]named line", log);
        }

        [Fact]
        public void ExcelHelper_WritesXlsxThatNpoiReadsBack()
        {
            string template = TempFile(".xlsx"), output = TempFile(".xlsx"), png = TempFile(".png");
            var wb = new XSSFWorkbook();
            wb.CreateSheet("S").CreateRow(0).CreateCell(0).SetCellValue("标题");
            using (var fs = File.Create(template)) wb.Write(fs, false);
            new Bitmap(8, 8).Save(png, System.Drawing.Imaging.ImageFormat.Png);

            var excel = new ExcelHelper(template);
            Assert.Equal((0, 0), excel.FindCellByValue("标题", ExcelHelper.FindCellOption.Equal));
            Assert.Equal((-1, -1), excel.FindCellByValue("大标题", ExcelHelper.FindCellOption.EndWith));
            excel.SetCellValue(2, 1, "数据");
            excel.SetCellImage(png, 3, 1);
            Assert.True(excel.SaveFile(output));

            using (var fs = File.OpenRead(output))
            {
                var back = new XSSFWorkbook(fs);
                Assert.Equal("数据", back.GetSheetAt(0).GetRow(2).GetCell(1).StringCellValue);
                Assert.Single(back.GetAllPictures());
            }
        }

        [Fact]
        public void ExcelHelper_ShiftRowsPreserveHeight_KeepsTheRowsHeight()
        {
            string template = TempFile(".xlsx"), output = TempFile(".xlsx");
            var wb = new XSSFWorkbook();
            wb.CreateSheet("S").CreateRow(1).HeightInPoints = 30;
            using (var fs = File.Create(template)) wb.Write(fs, false);

            var excel = new ExcelHelper(template);
            excel.ShiftRowsPreserveHeight(1, 1, 2);
            Assert.True(excel.SaveFile(output));
            using (var fs = File.OpenRead(output))
                Assert.Equal(30f, new XSSFWorkbook(fs).GetSheetAt(0).GetRow(3).HeightInPoints);
        }

        [Fact]
        public void EpsExport_WritesEpsThatGhostscriptRenders()
        {
            string eps = TempFile(".eps"), png = TempFile(".png");
            InCommaDecimalCulture(() =>
            {
                var e = new EpsExport(eps, 100, 50);
                e.Line(10, 10, 90, 40);
                e.RectFill(20, 20, 30, 10, new ColorAttribute(1, 0, 0));
                e.Circle(70, 25, 10);
                e.Print(10, 45, "step 1) (Hello EPS)");
                // a triangle with a relative (straight) curve from (60,5) to (90,5), then up to (90,15)
                e.StartPath(60, 5);
                e.AddRelativeCurve(10, 0, 20, 0, 30, 0);
                e.AddRelativeLine(0, 10);
                e.EndPath(DrawMode.FILL);
                e.Release();
            });
            string[] lines = File.ReadAllLines(eps);
            Assert.Equal("%!PS-Adobe-3.0 EPSF-3.0", lines[0]);
            Assert.Equal("%%BoundingBox: 0 0 283 141", lines[1]);
            Assert.Contains(lines, l => l.StartsWith("(step 1\\) \\(Hello EPS\\))"));

            var p = Process.Start(new ProcessStartInfo("gs", $"-q -dSAFER -dBATCH -dNOPAUSE -dEPSCrop -sDEVICE=png16m -r72 -sOutputFile={png} {eps}") { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            using (var bmp = new Bitmap(png))
            {
                Assert.Equal(new Size(283, 142), bmp.Size);
                // the red rectangle (20..50 x 20..30 mm) lands where it was drawn
                Color c = bmp.GetPixel((int)(35 * 72 / 25.4), bmp.Height - (int)(25 * 72 / 25.4));
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), c.ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel((int)(88 * 72 / 25.4), bmp.Height - (int)(8 * 72 / 25.4)).ToArgb());
            }
        }

        [Fact]
        public void MacAddressHelper_AcceptsOnlyAWholeMacAddress()
        {
            Assert.True(MacAddressHelper.IsValidMacAddress("A1:B2:C3:D4:E5:F6"));
            Assert.True(MacAddressHelper.IsValidMacAddress("a1b2.c3d4.e5f6"));
            Assert.True(MacAddressHelper.IsValidMacAddress("A1B2C3D4E5F6"));
            Assert.False(MacAddressHelper.IsValidMacAddress("zzA1B2C3D4E5F6"));
            Assert.False(MacAddressHelper.IsValidMacAddress("A1:B2:C3:D4:E5:F6:77:88"));
        }

        [Fact]
        public void ReadonlyForm_LocksNestedInputs()
        {
            using (var form = new System.Windows.Forms.Form())
            {
                var panel = new System.Windows.Forms.Panel();
                var tb = new System.Windows.Forms.TextBox();
                var cb = new System.Windows.Forms.ComboBox();
                panel.Controls.Add(tb);
                panel.Controls.Add(cb);
                form.Controls.Add(panel);
                ReadonlyForm.MakeReadly(form, true);
                Assert.True(tb.ReadOnly);
                Assert.False(cb.Enabled);
                ReadonlyForm.MakeReadly(form, false);
                Assert.False(tb.ReadOnly);
            }
        }

        [Fact]
        public void Win32APIs_SideCallsDoNotThrowWithoutWindows()
        {
            Win32APIs.FlashWindow(IntPtr.Zero, true);
            Assert.Equal(0x00FF8040u, Win32APIs.RGB(0x40, 0x80, 0xFF));
        }

        [Serializable]
        class Rec { public int A; public string B; }

        [Fact]
        public void ConvertEx_CellDefaultsJoinsEndPointsAndHashing()
        {
            // defaults for empty cells, text and numbers
            Assert.Equal(9L, ConvertEx.ToLong(DBNull.Value, 9));
            Assert.True(DBNull.Value.ToBool(true));
            Assert.True("1".ToBool(false));
            Assert.True("True".ToBool(false));
            Assert.False(((object)0).ToBool(true));
            Assert.True("abc".ToBool(true));

            // joins and their round trips
            Assert.Equal("a;b", ConvertEx.ToString(new object[] { "a", "b" }));
            Assert.Equal("x y", ConvertEx.ToString(new[] { "x", "y" }, " "));
            var ids = new SortedSet<long> { 30, 2, 10000000000 };
            Assert.Equal(ids, ConvertEx.ToLongSortedSet(ConvertEx.ToString(ids)));
            Assert.Null(ConvertEx.ToLongSortedSet(""));
            Assert.Equal(new[] { 5000, 5001 }, "5000;5001;".ToIntList());
            Assert.Equal(new[] { "a", "b" }, "a  b".ToStringList(" "));

            // cells and end points
            var rect = new Rectangle(1, -2, 30, 40);
            Assert.Equal(rect, ConvertEx.ToRectangle(rect.ToString()));
            Assert.Equal(rect, ConvertEx.ToRectangle("1, -2, 30, 40"));
            Assert.Equal(Rectangle.Empty, ConvertEx.ToRectangle(DBNull.Value));
            var ep = new IPEndPoint(IPAddress.Loopback, 8080);
            Assert.Equal(ep, ep.ToString().ToIPEndPoint());
            Assert.Null("nohost".ToIPEndPoint());
            Assert.Null("127.0.0.1:99999".ToIPEndPoint());

            // hashing, column types, serialization
            Assert.Equal("pwd".ToHashString(), ConvertEx.ToHashString("pwd"));
            Assert.NotEqual("pwd".ToHashString(), "Pwd".ToHashString());
            Assert.Equal(64, "pwd".ToHashString().Length);
            Assert.Equal("bigint", ConvertEx.ToDbColumnType(typeof(long)));
            Assert.Equal("bit", ConvertEx.ToDbColumnType(typeof(bool)));
            Assert.Equal("ntext", ConvertEx.ToDbColumnType(typeof(string)));
            Rec r = new Rec { A = 3, B = "三" }.Serialize().Deserialize<Rec>();
            Assert.Equal(3, r.A);
            Assert.Equal("三", r.B);
        }
    }
}
