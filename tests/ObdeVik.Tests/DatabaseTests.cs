using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObdeVik.Tests
{
    class TestRequest : Request
    {
        public TestRequest(FMain f) : base(f) { }
        public override void OnRequest() { }
        public override void OnSuccess() { }
        public override void OnTimeout() { }
        public override void OnFailed() { }
    }

    public class DatabaseTests
    {
        [Fact]
        public void NewSettingsDatabaseHoldsTheDefaultsTheViewsRead()
        {
            FileIO.CheckOrCreateDir(FileIO.PATH_STORE);
            FileIO.DeleteFile(FileIO.PATH_STORE + "settings.db");
            SQLiteDatabase db = new SQLiteDatabase();
            db.Init(FileIO.PATH_STORE + "settings.db", true);
            Assert.Equal("192.168.168.168", db.GetSetting(colOptions.smgwip));
            Assert.Equal("5555", db.GetSetting(colOptions.smgwport));
            Assert.Equal(60, db.GetLongSetting(colOptions.tlstimeout));
            Assert.Equal(100, db.GetLongSetting(colOptions.maxseries));
            Assert.Equal("audittime", db.GetSetting(colGraph.xcolumn, 0));
            Assert.Equal("rssi", db.GetSetting(colGraph.ykeyword, 1));
            Assert.Equal("timestamp_rt", db.GetSetting(colGraph.xcolumn, 4));
            Assert.True(db.GetTableRow(tables.log).Values.All(v => v == "100"));
            Assert.True(db.GetTableRow(tables.meters).Values.All(v => v == "100"));
            Assert.Equal("5", db.GetSetting(colVersion.dbversion, 0));
            db.Deinit();
        }

        [Fact]
        public void OlderSettingsDatabaseIsUpgradedAndKeepsItsValues()
        {
            FileIO.CheckOrCreateDir(FileIO.PATH_STORE);
            FileIO.DeleteFile(FileIO.PATH_STORE + "settings.db");
            SQLiteDatabase db = new SQLiteDatabase();
            db.Init(FileIO.PATH_STORE + "settings.db", true);
            // the layout of version 1: the options table without the columns later versions add
            db.CustomSelect("DROP TABLE options");
            db.CustomSelect("CREATE TABLE options (id BIGINT NOT NULL PRIMARY KEY, smgwip TEXT, smgwport TEXT, mdmid TEXT, tlstimeout TEXT, usessl TEXT, maxseries TEXT, usesocks TEXT, sensetooltip TEXT, evpid TEXT, certpfx TEXT)");
            db.CustomSelect("INSERT INTO options (id, smgwip, smgwport, tlstimeout, maxseries) VALUES (0, '127.0.0.1', '5557', '20', '50')");
            db.CustomSelect("UPDATE version SET dbversion = '1'");
            db.Init(FileIO.PATH_STORE + "settings.db", true);
            Assert.Equal("127.0.0.1", db.GetSetting(colOptions.smgwip));
            Assert.Equal(20, db.GetLongSetting(colOptions.tlstimeout));
            Assert.Equal(50, db.GetLongSetting(colOptions.maxseries));
            Assert.True(db.GetBoolSetting(colOptions.markentry));
            Assert.Equal(100, db.GetLongSetting(colOptions.countlimit));
            Assert.Equal(5, db.GetNumTableRows(tables.version, ""));
            db.Deinit();
        }

        static DateTimePicker Picker(DateTime value, bool enabled)
        {
            return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Value = value, Enabled = enabled, Tag = "timestamp" };
        }

        [Fact]
        public void GetFilteredAppliesLevelSearchNegationAndTimeSpan()
        {
            string path = Path.Combine(TestUtil.TempDir(), "TEST0001.db");
            SQLiteDatabase db = new SQLiteDatabase();
            db.Init(path, false);
            string[] times = { "2026-03-01T10:00:00Z", "2026-03-02T10:00:00Z", "2026-03-03T10:00:00Z" };
            for (int i = 0; i < 3; i++)
                db.AddTableRow(tables.log, "system", new[] { i.ToString(), "system", i == 1 ? "error" : "info", "7", "", "", times[i], i == 2 ? "rssi -70" : "rat lte", "", "", "", times[i].IsoDateStringToLong().ToString() });
            DateTimePicker off = Picker(DateTime.Now, false);
            DataTable all = db.GetFiltered(tables.log, "system", "level", "all", "", "", false, off, off);
            Assert.Equal(new long[] { 2, 1, 0 }, all.Rows.Cast<DataRow>().Select(r => (long)r[0]));
            Assert.Equal(1, db.GetFiltered(tables.log, "system", "level", "error", "", "", false, off, off).Rows.Count);
            Assert.Equal(2, db.GetFiltered(tables.log, "system", "level", "all", "message", "rat", false, off, off).Rows.Count);
            Assert.Equal(1, db.GetFiltered(tables.log, "system", "level", "info", "message", "rat", true, off, off).Rows.Count);
            DataTable span = db.GetFiltered(tables.log, "system", "level", "all", "", "", false,
                Picker(times[1].IsoDateStringToDateTime().AddHours(-1), true), Picker(times[1].IsoDateStringToDateTime().AddHours(1), true));
            Assert.Equal(1L, span.Rows.Cast<DataRow>().Single()[0]);
            db.Deinit();
        }

        [Fact]
        public void CreateRequestBuildsPathMethodFilterAndFileParameters()
        {
            using (FMain f = new FMain())
            {
                TestRequest r = new TestRequest(f) { Content = "" };
                Assert.Equal("GET /smgw/hgp/system?method=status&scope=all", r.CreateRequest(Request.eType.GET, Request.ePath.SYSTEM, Request.eMethod.STATUS, "", "all", Request.eFilter.SCOPE));
                Assert.Equal("GET /smgw/hgp/log/system?method=read&id=5&count=100", r.CreateRequest(Request.eType.GET, Request.ePath.LOG, Request.eMethod.READ, "system", "5&count=100", Request.eFilter.ID));
                Assert.Equal("GET /smgw/hgp/network?", r.CreateRequest(Request.eType.GET, Request.ePath.NETWORK, Request.eMethod.EMPTY, "", ""));
                r.Content = "FILE:" + Path.Combine(Path.GetTempPath(), "fw.bin");
                Assert.Equal("POST /smgw/hgp/system?method=update&filename=fw.bin&reboot=true", r.CreateRequest(Request.eType.POST, Request.ePath.SYSTEM, Request.eMethod.UPDATE, "", ""));
                f.Close();
            }
        }
    }
}
