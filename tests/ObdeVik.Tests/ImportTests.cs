/*
 * UI tests open the import dialog FImport from the main form's MenuImport and then read the
 * written tables straight back from SQLite. DialogWatch collects message box texts in Texts and
 * hands its FilePath to file dialogs. The callback given to FormAnswer fills in the FImport dialog
 * while the menu handler has it open. One test imports a CSV export, the other a device database,
 * including the refused cases of a missing source and a source equal to the target.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ObdeVik.Tests.TestUtil;

namespace ObdeVik.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Pump with a condition that is never true runs the message loop for the full 200 ms, so
        /// the shown form can finish loading before a menu is used.
        /// </summary>
        static FMain Start()
        {
            FMain f = new FMain();
            f.Show();
            Pump(() => false, 200);
            return f;
        }

        /// <summary>
        /// Returns each row's values joined by '|' in id order, so a whole row compares as one
        /// string and empty columns show as nothing between bars.
        /// </summary>
        static string[] Rows(string db, string table)
        {
            SQLiteDatabase d = new SQLiteDatabase();
            d.Init(db, false);
            string[] rows = d.CustomSelect("SELECT * FROM " + table + " ORDER BY id").Values.Select(r => string.Join("|", r)).ToArray();
            d.Deinit();
            return rows;
        }

        [Fact]
        public void ImportOfAnExportedCsvWritesItsRowsIntoTheImportTableOfTheTargetPath()
        {
            string dir = TempDir(), csv = Path.Combine(dir, "export.csv"), target = Path.Combine(dir, "imported.db");
            // The CSV uses the export's German headers and severities. 'Information' and 'Fehler'
            // are expected to become info and error, the Extra field is not imported, and the
            // trailing ';' on the last line must not spoil its row.
            File.WriteAllLines(csv, new[] {
                "Index;Erstellt;Schweregrad;Typ;Subjekt;Benutzer;Meldung;Extra",
                "7;2024-03-01T10:00:00+00:00;Information;System.Alive;wan;smgw;keep-alive;x",
                "8;2024-03-01T10:01:00+00:00;Fehler;Meter.Timeout;lmn;smgw;no answer;y;" });
            using (DialogWatch watch = new DialogWatch())
            {
                FMain f = Start();
                using (new FormAnswer<FImport>(d =>
                {
                    watch.FilePath = csv;
                    Click(d, "B_Source");
                    Find<ComboBox>(d, "CB_Target").Text = target;
                    Click(d, "B_OK");
                }))
                    Menu(f, "MenuImport");
                // The only message box expected is the question whether the target should become
                // the current log database.
                Assert.Equal(new[] { "Select target database as current log database?" }, watch.Texts);
                // Expected order: id, domain import, level, event id, subject, user, created time,
                // message, three empty fields, then the created time as the number from
                // IsoDateStringToLong.
                Assert.Equal(new[] {
                    "7|import|info|System.Alive|wan|smgw|2024-03-01T10:00:00+00:00|keep-alive||||" + "2024-03-01T10:00:00+00:00".IsoDateStringToLong(),
                    "8|import|error|Meter.Timeout|lmn|smgw|2024-03-01T10:01:00+00:00|no answer||||" + "2024-03-01T10:01:00+00:00".IsoDateStringToLong() },
                    Rows(target, "logimport"));
                f.Close();
            }
        }

        [Fact]
        public void ImportOfADeviceDatabaseCopiesItsLogTablesIntoTheNamedStoreDatabase()
        {
            string src = Path.Combine(TempDir(), "device.db"), target = FileIO.PATH_STORE + "imported-device.db";
            FileIO.DeleteFile(target);
            SQLiteDatabase db = new SQLiteDatabase();
            db.Init(src, false);
            // One entry in the system domain and one in the import domain. Each is expected in the
            // log table named after its domain, logsystem and logimport.
            db.AddTableRow(tables.log, "system", new[] { "1", "system", "info", "Han.Login", "han", "tech", "2024-03-01T10:00:00+00:00", "login", "HAN", "d", "s", "1" });
            db.AddTableRow(tables.log, "import", new[] { "2", "import", "error", "Meter.Timeout", "lmn", "smgw", "2024-03-01T10:01:00+00:00", "no answer", "", "", "", "2" });
            db.Deinit();
            using (DialogWatch watch = new DialogWatch())
            {
                FMain f = Start();
                using (new FormAnswer<FImport>(d =>
                {
                    // The first OK, with a file that does not exist, gives 'Source file not
                    // found!' and leaves the dialog open for the second try with the real file.
                    Find<TextBox>(d, "TB_Source").Text = src + ".missing.db";
                    // A bare name in CB_Target is expected to resolve to FileIO.PATH_STORE + name
                    // + ".db", the path the variable target holds.
                    Find<ComboBox>(d, "CB_Target").Text = "imported-device";
                    Click(d, "B_OK");
                    Find<TextBox>(d, "TB_Source").Text = src;
                    Click(d, "B_OK");
                }))
                    Menu(f, "MenuImport");
                Assert.Equal(new[] { "Source file not found!", "Select target database as current log database?" }, watch.Texts);
                Assert.Equal(new[] { "2|import|error|Meter.Timeout|lmn|smgw|2024-03-01T10:01:00+00:00|no answer||||2" }, Rows(target, "logimport"));
                Assert.Equal(new[] { "1|system|info|Han.Login|han|tech|2024-03-01T10:00:00+00:00|login|HAN|d|s|1" }, Rows(target, "logsystem"));
                // the store database named by its bare device id is the source itself
                using (new FormAnswer<FImport>(d =>
                {
                    Find<TextBox>(d, "TB_Source").Text = target;
                    Find<ComboBox>(d, "CB_Target").Text = "imported-device";
                    Click(d, "B_OK");
                    // After the refusal the dialog is still open, so B_CANCEL closes it and lets
                    // the menu call return.
                    Click(d, "B_CANCEL");
                }))
                    Menu(f, "MenuImport");
                Assert.Equal("Target and source are identical!", watch.Texts.Last());
                f.Close();
            }
        }
    }
}
