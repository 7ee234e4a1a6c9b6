using Xunit;

namespace ObdeVik.Tests
{
    public class DatabaseTests
    {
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
    }
}
