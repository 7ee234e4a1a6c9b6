/*
 * Two xUnit tests check the database classes against files on disk. The first expects an older
 * settings database to be upgraded on a second Init without losing its stored values. The second
 * expects a failed row update to leave the row as it was, and a settings database reopened with
 * more defaults to gain the new key. Both work on files in FileIO.PATH_STORE (settings.db, sys.db)
 * and delete them first, so a previous run leaves nothing behind.
 */
using System.Collections.Generic;
using System.IO;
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

        [Fact]
        public void AFailedColumnUpdateRollsTheRowBackAndANewSettingGetsItsDefault()
        {
            SQLiteDB db = new SQLiteDB(Path.Combine(TestUtil.TempDir(), "t.db"));
            db.AddTable("t", new List<string> { "id", "name" });
            db.AddTableRow(0, new Dictionary<string, string> { { "name", "a" } });
            db.AddTableRow(0, new Dictionary<string, string> { { "name", "b" } });
            using (DialogWatch dw = new DialogWatch())
                db.UpdateTableRow(0, new Dictionary<string, string> { { "name", "c" }, { "id", "1" } }, "id=2");
            Assert.Equal("b", db.GetColumnValue(0, 1, "id=2"));
            db.Close();

            FileIO.CheckOrCreateDir(FileIO.PATH_STORE);
            FileIO.DeleteFile(FileIO.PATH_STORE + "sys.db");
            // The first open creates sys.db at version 1 with only key a. Reopening at the same
            // version with key b added is expected to insert b with its default '2'.
            new SQLiteSettingsDatabase(FileIO.PATH_STORE + "sys.db", 1, new Dictionary<string, string> { { "a", "1" } }, true).Close();
            SQLiteSettingsDatabase sys = new SQLiteSettingsDatabase(FileIO.PATH_STORE + "sys.db", 1, new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }, true);
            Assert.Equal("2", sys.GetSys("b"));
            sys.Close();
        }
    }
}
