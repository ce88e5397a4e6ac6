using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Data.Sqlite;
using WelreNor.DataMgr;
using WelreNor.DataType;
using WelreNor.DataType.ERP.Company;
using WelreNor.DataType.ERP.PSI;
using WelreNor.DataType.ERP.User;
using WelreNor.DataType.NetEdu;
using WelreNor.DBService;
using Xunit;

namespace Tests
{
    // The database layer. SQL Server can't be had here: Db's SQL is checked as text, its
    // guarded calls refuse, and a Db on a closed loopback port cannot connect. DBDataMapper runs on SQLite.
    public class DatabaseTests
    {
        static string ClosedLoopbackServer()
        {
            return "127.0.0.1," + LocalPorts.Free();
        }

        static string UnreachableConnectionString()
        {
            return Db.CreateConnectionString(DBVersion.SqlServer2019, ClosedLoopbackServer(), "TestDB", "sample_user", "pwd") + "Connect Timeout=2;";
        }

        // ---- jobs ----

        [Fact]
        public void Db_OnAnUnreachableServer_CannotConnect()
        {
            using (var db = new Db(UnreachableConnectionString()))
            {
                Assert.False(db.CanConnect());
            }
        }

        [Fact]
        public void Db_DeleteRow_KeepsEachIdToKeep()
        {
            using (var server = new TdsCapture())
            using (var db = new Db(Db.CreateConnectionString(DBVersion.SqlServer2019, server.Server, "TestDB", "sample_user", "pwd") + "Pooling=false;"))
            {
                Assert.Equal(1, db.DeleteRow("Person", new object[] { "Company", 3 }, new long[] { 1, 2 }, DbRowDeleteMode.RealDelete));
                Assert.Equal(new[] { "DELETE FROM [Person] WHERE ((Company='3')) AND (ID<>'1' AND ID<>'2')" }, server.Batches);
            }
        }

        [Fact]
        public void Db_GuardedCalls_RefuseAsTheLicenceCheckSays()
        {
            using (var db = new Db(DBVersion.SqlServer2019, "127.0.0.1", "TestDB", "sample_user", "pwd"))
            {
                Assert.Throws<Exception>(() => db.GetAllTableNames());
                Assert.Null(db.GetAllViewNames());
                Assert.Null(db.GetAllColumns("Person"));
                Assert.Null(db.GetAllTableAndViewInfos());
                Assert.Throws<Exception>(() => db.Select_All("Person", OrderMode.None, null, DbRowSelectMode.AllRow));
                Assert.Throws<Exception>(() => db.SelectID("Person", new object[] { "Name", "a" }, DbRowSelectMode.MarkNotDeletedRow));
                // DataDBIO goes through Db.ExistTable, which selects behind the same check
                Assert.Throws<Exception>(() => DataDBIO.UpdateDataTableStructure_FromDataType<Person>(db));
            }
        }

        [Fact]
        public void SQLMam_BuildsTheWhereTextDbSends()
        {
            Assert.Equal("(Name='O''Brien' AND Age='5')", SQLMam.Generate_EqualAnd_ForWhere("Name", "O'Brien", "Age", 5));
            Assert.Equal("Name='a',Age='5'", SQLMam.GenerateColumnValueString(new object[] { "Name", "a", "Age", 5 }));
            Assert.Equal("'1','it''s'", SQLMam.GenerateValueString(new object[] { 1, "it's" }));
            Assert.Equal("  (Name='a')  AND ((CHARINDEX('x', Note) > 0 OR CHARINDEX('x', Addr) > 0))  AND (Age>='1' AND Age<='9') ",
                SQLMam.GenerateWhereFullString(SqlLogicOp.AND, new object[] { "Name", "a" }, SqlLogicOp.AND, null,
                    SqlLogicOp.OR, new[] { "Note", "Addr" }, SqlLogicOp.AND, new[] { "x" }, SqlLogicOp.AND, new object[] { "Age", 1, 9 }));
            // a brace in a value is text, not a placeholder for the next filter
            Assert.Equal("  (Name='{0}')  AND ((CHARINDEX('x', Note) > 0)) ",
                SQLMam.GenerateWhereFullString(SqlLogicOp.AND, new object[] { "Name", "{0}" }, SqlLogicOp.AND, null,
                    SqlLogicOp.OR, new[] { "Note" }, SqlLogicOp.AND, new[] { "x" }, SqlLogicOp.AND, null));
        }

        [Fact]
        public void Db_Convert_FillsDbColumnInfoFromTheColumnListingAliases()
        {
            // the row shape of GetAllColumns' SELECT: smallint length, int flags, a NULL remark
            var dt = new DataTable();
            dt.Columns.Add("ColName", typeof(string));
            dt.Columns.Add("ColTypeName", typeof(string));
            dt.Columns.Add("ColLength", typeof(short));
            dt.Columns.Add("Mark", typeof(object));
            dt.Columns.Add("AllowNull", typeof(int));
            dt.Columns.Add("IsPK", typeof(int));
            dt.Columns.Add("IsIdentity", typeof(int));
            dt.Rows.Add("ID", "bigint", (short)8, DBNull.Value, 0, 1, 1);
            dt.Rows.Add("Name", "nvarchar", (short)-1, "名字", 1, 0, 0);
            using (var db = new Db("Server=127.0.0.1"))
            {
                var cols = db.Convert<DbColumnInfo>(dt);
                Assert.Equal(2, cols.Count);
                Assert.True(cols[0].IsPK && cols[0].IsIdentity && !cols[0].AllowNull);
                Assert.Equal(8, cols[0].ColLength);
                Assert.Null(cols[0].Mark);
                Assert.Equal("nvarchar", cols[1].ColTypeName);
                Assert.Equal("名字", cols[1].Mark);
                Assert.True(cols[1].AllowNull);
            }
        }

        [Fact]
        public void DatabaseSchemaGenerator_OnAnUnreachableServer_FailsAtConnecting()
        {
            var gen = new DatabaseSchemaGenerator(UnreachableConnectionString());
            Assert.Throws<System.Data.SqlClient.SqlException>(() => gen.GenerateDatabaseConstants());
        }

        [Table("people")]
        public class MappedPerson
        {
            [Key] public long Id { get; set; }
            [Column("full_name")] public string Name { get; set; }
            public int Age { get; set; }
            [NotMapped] public string Scratch { get; set; }
        }

        public class KeylessRow
        {
            public string Name { get; set; }
        }

        static SqliteConnection OpenPeopleDb()
        {
            var c = new SqliteConnection("Data Source=:memory:");
            c.Open();
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE people (Id INTEGER PRIMARY KEY AUTOINCREMENT, full_name TEXT, Age INTEGER); CREATE TABLE KeylessRow (Name TEXT)";
                cmd.ExecuteNonQuery();
            }
            return c;
        }

        [Fact]
        public void DBDataMapper_InsertsReadsAndUpdatesOnSqlite()
        {
            using (var c = OpenPeopleDb())
            {
                var mapper = new DBDataMapper<MappedPerson>(c);
                mapper.Insert(new MappedPerson { Name = "张三", Age = 30, Scratch = "not stored" });
                mapper.Insert(new MappedPerson { Name = "Li", Age = 41 });

                var all = mapper.GetAll().ToList();
                Assert.Equal(new[] { "张三", "Li" }, all.Select(p => p.Name));
                Assert.Null(all[0].Scratch);

                var li = mapper.GetById(2L);
                li.Age = 42;
                mapper.Update(li);
                Assert.Equal(42, mapper.GetById(2L).Age);
                Assert.Null(mapper.GetById(99L));
            }
        }

        [Fact]
        public void ConfigMgr_SavesAndLoadsTheAccountsSettingsFile()
        {
            const long id = 9051001;
            ConfigMgr.Items.HashedPassword = "hashed";
            ConfigMgr.Items.AddFriend(new List<long> { 7, 8, 7 });
            ConfigMgr.Save(id);
            Assert.Null(ConfigMgr.Items);

            ConfigMgr.Load(id);
            Assert.Equal("hashed", ConfigMgr.Items.HashedPassword);
            Assert.Equal(new List<long> { 7, 8 }, ConfigMgr.Items.MyFriendsIDs);
        }

        [Fact]
        public void LoginHistroyMgr_SavesTheHistoryAndReadsItBackAtStart()
        {
            LoginHistroyMgr.Clear();
            LoginHistroyMgr.Add("alice");
            LoginHistroyMgr.Add("bob");
            LoginHistroyMgr.Add("alice");
            Assert.Equal(new[] { "alice", "bob" }, LoginHistroyMgr.LoginSuccessAccountHistroy);
            LoginHistroyMgr.Save();

            // the file is read when the class starts: start it again in a new domain
            var domain = AppDomain.CreateDomain("history", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ReadHistoryInThisDomain);
                Assert.Equal("alice;bob", domain.GetData("history"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static void ReadHistoryInThisDomain()
        {
            AppDomain.CurrentDomain.SetData("history", string.Join(";", LoginHistroyMgr.LoginSuccessAccountHistroy));
        }

        [Fact]
        public void DBSafer_FiltersOutTextWithSqlKeywordsOrSymbols()
        {
            Assert.Equal("hello world", DBSafer.FilterOutSqlInjection("hello world"));
            Assert.Null(DBSafer.FilterOutSqlInjection("x' OR 1=1"));
            Assert.Equal(new[] { "ab", "ef" }, DBSafer.FilterOutSqlInjection(new[] { "ab", "Select * from t", "ef" }));
            Assert.Equal("ab;ef", DBSafer.FilterOutSqlInjection("ab;c(d);ef", ";"));
            Assert.True(DBSafer.ContainsUnsafeKeywords("ok", new object[] { 1, "drop table" }));
            Assert.False(DBSafer.ContainsUnsafeKeywords(new object[] { "ok", null, 5 }));
            // a field left blank holds no keyword
            Assert.False(DBSafer.ContainsUnsafeKeywords("ok", ""));
        }

        [Fact]
        public void XmlDB_BuildsNodesAndSavesThemUnderItsNameOnDispose()
        {
            string name = "dbtest_" + Guid.NewGuid().ToString("N");
            using (var xdb = new XmlDB(name))
            {
                string id = xdb.EnsureExist_Node("root/users/alice");
                Assert.Equal(id, xdb.EnsureExist_Node(new[] { "root", "users", "alice" }));
                xdb.SetAttribute("/root/users/alice", "mail", "a@example.com");
                Assert.Equal(new List<string> { "alice" }, xdb.GetChildNodeNames("/root/users/*"));
            }
            // (mono answers File.Exists false for the "D:\DB\" path, so XmlDB's constructor can't reload it here)
            var saved = new XML();
            saved.XmlDoc.LoadXml(XmlDB.ReadXmlFile(name));
            Assert.Equal("a@example.com", saved.GetAttribute(new[] { "root", "users", "alice" }, "mail"));
            File.Delete(XmlDB.GetXmlFilePath(name).Replace('\\', Path.DirectorySeparatorChar));
        }

        [Fact]
        public void ErpRecord_DataIORoundTrip()
        {
            var p = new Person
            {
                ID = 12, Name = "张三", Sex = "男", IDCardNo = "110", Mobile = "13800000000", Phone = "1", Fax = "2",
                Website = "w", Email = "a@b.c", QQ = "3", MSN = "m", Skype = "s", Country = "CN", Addr = "addr", Note = "note",
                CompanyName = "co", DateCreating = new DateTime(2024, 1, 2, 3, 4, 5), Birthday = new DateTime(1990, 5, 6)
            };
            var data = new Data();
            p.DataIO(data, IOMode.WriteIntoData);
            var q = new Person();
            q.DataIO(new Data(data.Stream), IOMode.ReadFromData);
            Assert.Equal(p.ToString(), q.ToString());
            Assert.Equal(p.DateCreating, q.DateCreating);
            Assert.Equal(p.Birthday, q.Birthday);
        }

        [Fact]
        public void ErpRecord_LoadDataFromDataRows()
        {
            var orders = new DataTable();
            foreach (var col in new[] { "ID", "Date", "DateToPull", "CustomerId", "UserId", "BankAccountId", "MoneyReceived", "MoneyType", "MoneyExchangeDate",
                "MoneyExchangeRate", "ShippingCharge", "BankCharge", "ProductCharge_RMB", "Commission_RMB", "ExpressCompanyId", "CourierReceiptNumber", "OrderStatusId" })
            {
                orders.Columns.Add(col, typeof(object));
            }
            orders.Rows.Add(5L, new DateTime(2024, 3, 1), new DateTime(2024, 3, 2), 7L, 8L, 9L, 100.5f, "USD", new DateTime(2024, 3, 1),
                7.1f, 10f, 1.5f, 700f, 35f, 3L, "SF123", 2L);
            var subs = new DataTable();
            foreach (var col in new[] { "ID", "OrderId", "ProductId", "UnitPrice", "Quantity", "Unit", "ShippingHistory", "DamagedQuantity", "ProductTotalPrice",
                "Note", "UrlLink", "FreightGet", "FreightCost", "Tax", "TradCost", "OtherCost", "ExtensionType" })
            {
                subs.Columns.Add(col, typeof(object));
            }
            subs.Rows.Add(1L, 5, 40, 2.5f, 4, "pcs", DBNull.Value, 0, 10f, "n", "", 1f, 1f, 0f, 0f, 0f, DBNull.Value);

            var order = new SaleOrder();
            order.LoadData(orders.Rows[0], subs);
            Assert.Equal(5, order.ID);
            Assert.Equal("SF123", order.CourierReceiptNumber);
            Assert.Equal(700f, order.ProductChargeRMB);
            Assert.Single(order.SubOrders);
            Assert.Equal(5, order.SubOrders[0].ParentOrderId);
            Assert.Equal(4, order.SubOrders[0].Quantity);
            Assert.Equal(0, order.SubOrders[0].ExtensionType);
        }

        [Fact]
        public void AccountAndClassroomMgr_KeepWhatTheMessagesBring()
        {
            AccountMgr.Me = new User { ID = 501, Name = "me" };
            AccountMgr.Set(new UserList(new List<User> { new User { ID = 502, Name = "Li", PeerName = "127.0.0.1:7001" } }));
            AccountMgr.Set(new UserOnlineInfoList { new UserOnlineInfo { UserID = 503, PeerName = "", OnlineStatus = (int)OnlineStatus.Login } });
            ClassroomMgr.Set(new List<Classroom> { new Classroom { ClassroomId = 77, CurrentMembers = new List<long> { 501, 502, 503 } } });

            Assert.Equal("Li(502)", AccountMgr.GetAccountName(502));
            Assert.Equal("504", AccountMgr.GetAccountName(504));
            Assert.Equal(502, AccountMgr.GetAccount("127.0.0.1:7001").ID);
            Assert.True(AccountMgr.IsOnline(503));
            Assert.False(AccountMgr.IsOnline(502));
            // me left out; a member without a known peer is reached through the server
            var peers = ClassroomMgr.GetMemberPeerNameExceptMyself(77);
            Assert.Equal(new long[] { 502, 503 }, peers.Keys.OrderBy(k => k));
            Assert.Equal("127.0.0.1:7001", peers[502]);
            Assert.Equal(PeerNames.Server, peers[503]);

            ClassroomMgr.DestroyClassroom(new List<long> { 77 });
            Assert.Null(ClassroomMgr.Get(77));
            AccountMgr.Me = null;
        }

        // ---- the rules these jobs rest on ----

        [Fact]
        public void SQLMam_RejectsMalformedColumnValueLists()
        {
            Assert.Throws<Exception>(() => SQLMam.Generate_MaxMinAnd_ForWhere("Age", 1));
            Assert.Equal("", SQLMam.Generate_Equal_ForWhere(SqlLogicOp.AND, null));
            Assert.Equal("", SQLMam.GenerateWhereFullString(SqlLogicOp.AND, null, SqlLogicOp.AND, null, SqlLogicOp.OR, null, SqlLogicOp.AND, null, SqlLogicOp.AND, null));
            Assert.Equal("ID<>'1' AND ID<>'2'", SQLMam.Generate_NotEqual_ForWhere(SqlLogicOp.AND, "ID", 1, 2));
            using (var db = new Db("Server=127.0.0.1"))
            {
                // an odd column/value list is refused before any SQL is built
                Assert.Equal(-1L, db.InsertRow("Person", new object[] { "Name", "a", "Age" }));
            }
        }

        [Fact]
        public void DBDataMapper_NeedsAKeyToUpdateOrFindAndAnEntityToWrite()
        {
            using (var c = OpenPeopleDb())
            {
                var keyless = new DBDataMapper<KeylessRow>(c);
                keyless.Insert(new KeylessRow { Name = "x" });
                Assert.Single(keyless.GetAll());
                Assert.Throws<InvalidOperationException>(() => keyless.Update(new KeylessRow { Name = "y" }));
                Assert.Throws<InvalidOperationException>(() => keyless.GetById(1));
                Assert.Throws<ArgumentNullException>(() => new DBDataMapper<MappedPerson>(c).Insert(null));
                Assert.Throws<ArgumentNullException>(() => new DBDataMapper<MappedPerson>(null));
            }
        }

        [Fact]
        public void ConfigMgr_RefusesAFileHoldingTypesOutsideTheConfig()
        {
            const long id = 9051002;
            ConfigMgr.Save(id);
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, new List<DateTime> { DateTime.Now });
                var data = new Data(ms.ToArray());
                data.Encrypt();
                File.WriteAllBytes(PathConst.GetUserDataFilePath_ConfigFile(id), data.Stream);
            }
            ConfigMgr.Load(id);
            Assert.NotNull(ConfigMgr.Items);
            Assert.Null(ConfigMgr.Items.HashedPassword);
            Assert.Empty(ConfigMgr.Items.MyFriendsIDs);
        }

        [Fact]
        public void DataDBIO_CopiesMatchingRowColumnsIntoFields()
        {
            var dt = new DataTable();
            dt.Columns.Add("ID", typeof(long));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Unrelated", typeof(string));
            dt.Columns.Add("Note", typeof(string)); // a column added after the row was saved
            dt.Rows.Add(3L, "Zhang", "skip", DBNull.Value);
            var p = new Person { Note = "kept" };
            DataDBIO.UpdateDataObjectFiledValue_FromDataRow(p, dt.Rows[0]);
            Assert.Equal(3, p.ID);
            Assert.Equal("Zhang", p.Name);
            Assert.Equal("kept", p.Note);
            // the full conversion wants every field as a column
            Assert.Throws<ArgumentException>(() => DataDBIO.ConvertDataRowToDataObject<Person>(dt.Rows[0]));
        }
    }
}
