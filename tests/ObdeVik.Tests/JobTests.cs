using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ObdeVik.Tests.TestUtil;

namespace ObdeVik.Tests
{
    /// <summary>
    /// The jobs of the login, log table, application menu and status bar, each run from the program's menus
    /// against the gateway stand-in.
    /// </summary>
    public class JobTests : IDisposable
    {
        // The options a test changes go back to the defaults of a new settings.db.
        public void Dispose()
        {
            // xUnit creates one instance per test and disposes it afterwards, so this runs after
            // every test, failed ones included.
            Settings(colOptions.tlstimeout, "60", colOptions.countlimit, "100", colOptions.markentry, "true", colOptions.usepemlogin, "false");
        }

        /// <summary>
        /// Opens a new log table view through the menu; the view is the first control in P_Body.
        /// Domain and entry count are only set here; nothing is read yet.
        /// </summary>
        static UCLogTable LogTable(FMain f, string domain, string entries)
        {
            Menu(f, "MenuLogTable");
            UCLogTable v = (UCLogTable)f.P_Body.Controls[0];
            Find<ComboBox>(v, "CB_Domain").Text = domain;
            Find<ComboBox>(v, "CB_Entrys").Text = entries;
            return v;
        }

        static void Read(FMain f, UCLogTable v)
        {
            Click(v, "B_GetEntries");
            // A job is over once the menu bar is enabled again and the feedback panel is hidden;
            // "read" names the wait in the failure message.
            Assert.True(Pump(() => f.MenuLeiste.Enabled && !f.pFeed.Visible), "read");
        }

        static string[] Sent(FMain f)
        {
            // The log runs newest first, so it is reversed to make Last() the newest request. The
            // target is cut from after "SEND: GET " (10 characters) up to " HTTP/1.1". For
            // example, "SEND: GET /smgw/hgp/system?method=update HTTP/1.1" gives
            // "/smgw/hgp/system?method=update".
            return f.tlsMgr.GetLog().Split('\n').Where(l => l.Contains("SEND: GET ")).Reverse()
                .Select(l => { int a = l.IndexOf("SEND: GET ") + 10; return l.Substring(a, l.IndexOf(" HTTP/1.1", a) - a); }).ToArray();
        }

        static long[] Ids(UCLogTable v, bool marked)
        {
            // Gives ids from the first cell in grid order. With marked set, only rows whose first
            // cell has the LightSteelBlue marking colour count.
            return v.DGV.Rows.Cast<DataGridViewRow>().Where(r => !marked || r.Cells[0].Style.BackColor == Color.LightSteelBlue).Select(r => (long)r.Cells[0].Value).ToArray();
        }

        static void Invoke(Control c, string method, object arg)
        {
            // Calls a non-public instance method of Control, such as OnKeyDown or WndProc, by
            // reflection to feed input to a control without a real keyboard or mouse.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new[] { arg });
        }

        [Fact]
        public void PfxLoginLogoutAndCloseKeepTheTypedLoginAndRemoveTheTempPemFiles()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                // The stored IP differs from the one typed below, so a working login shows that
                // the text box, not the stored value, is used. certpfx is emptied so the path
                // field starts blank.
                Settings(colOptions.smgwip, "192.168.168.168", colOptions.smgwport, "5555", colOptions.digest, "false", colOptions.usepemlogin, "false", colOptions.certpfx, "");
                FMain f = new FMain();
                f.Show();
                Pump(() => false, 200);
                Assert.Equal("CERT-PFX-FILE", Find<Label>(f, "L_Cert").Text);
                Find<TextBox>(f, "TB_Cert").Text = gw.File("client.pfx");
                Find<TextBox>(f, "TB_SMGWIp").Text = "127.0.0.1";
                Find<TextBox>(f, "TB_SMGWPort").Text = gw.Port.ToString();
                Find<TextBox>(f, "TB_CertPass").Text = "wrong";
                Click(f, "B_Connect");
                Assert.Equal(new[] { "Wrong password or corrupted certificate file!" }, dw.Texts);
                Assert.False(f.IsConnected);

                Find<TextBox>(f, "TB_CertPass").Text = gw.PfxPassword;
                Click(f, "B_Connect");
                // The status pads OK to eight characters before the code, as in "OK      200".
                Assert.True(Pump(() => f.IsConnected && f.P_Body.Controls[0] is UCSystem && f.MenuLeiste.Enabled && f.Status == "OK      200"), "pfx login");
                string cert = f.tlsMgr.tlsServer.Cert, key = f.tlsMgr.tlsServer.Key;
                Func<string, string> b64 = p => string.Concat(File.ReadAllLines(p).Where(l => !l.StartsWith("-----")).Select(l => l.Trim()));
                Assert.Equal(b64(gw.File("client-cert.pem")), b64(cert));
                Assert.Contains("PRIVATE KEY", File.ReadAllText(key));

                // Yes answers the logout question; afterwards the PFX path and port stay and only
                // the password is cleared.
                dw.Answer = DialogResult.Yes;
                Menu(f, "MenuLogIn");
                Assert.Equal("Are you sure to logout?", dw.Texts.Last());
                Assert.False(f.IsConnected);
                Assert.Equal(gw.File("client.pfx"), Find<TextBox>(f, "TB_Cert").Text);
                Assert.Equal(gw.Port.ToString(), Find<TextBox>(f, "TB_SMGWPort").Text);
                Assert.Equal("", Find<TextBox>(f, "TB_CertPass").Text);

                Find<TextBox>(f, "TB_SMGWIp").Text = "127.0.0.2";
                f.Close();
                // Closing the form is expected to delete both PEM files and to save the IP typed
                // after logout and the PFX path in settings.db.
                Assert.False(File.Exists(cert) || File.Exists(key));
                SQLiteDatabase db = new SQLiteDatabase();
                db.Init(FileIO.PATH_STORE + "settings.db", true);
                Assert.Equal("127.0.0.2", db.GetSetting(colOptions.smgwip));
                Assert.Equal(gw.File("client.pfx"), db.GetSetting(colOptions.certpfx));
                db.Deinit();
            }
        }

        [Fact]
        public void DigestChallengeIsAnsweredWithTypedOrAskedCredentials()
        {
            using (GatewayProcess gw = new GatewayProcess("user:pass"))
            using (DialogWatch dw = new DialogWatch())
            {
                // a certificate login leaves user and password empty: the first 401 asks for them
                FMain f;
                using (FormAnswer<FormCredentials> fa = new FormAnswer<FormCredentials>(c =>
                {
                    Find<TextBox>(c, "TextBoxUser").Text = "user";
                    Find<TextBox>(c, "TextBoxPassword").Text = "pass";
                    Click(c, "ButtonOK");
                }))
                {
                    f = LoginPem(gw);
                    Read(f, LogTable(f, "system", "10"));
                    // Done shows the credentials dialog really opened; the user typed there is
                    // then kept by the TLS manager.
                    Assert.True(fa.Done);
                }
                Assert.Equal("OK      200", f.Status);
                Assert.Equal("user", f.tlsMgr.User);

                dw.Answer = DialogResult.Yes;
                Menu(f, "MenuLogIn");
                // This time the credentials are typed before the login, so no credentials dialog
                // opens and the logout question stays the only message box.
                Find<RadioButton>(f, "RTB_DIGEST").Checked = true;
                Find<TextBox>(f, "TB_User").Text = "user";
                Find<TextBox>(f, "TB_UserPass").Text = "pass";
                Click(f, "B_Connect");
                Assert.True(Pump(() => f.IsConnected && f.P_Body.Controls[0] is UCSystem && f.MenuLeiste.Enabled && f.Status == "OK      200"), "digest login");
                UCLogTable v = LogTable(f, "calibration", "10");
                Read(f, v);
                Assert.Equal("OK      200", f.Status);
                Assert.Equal(10, v.DGV.Rows.Count);
                Assert.Equal(new[] { "Are you sure to logout?" }, dw.Texts);
                f.Close();
            }
        }

        [Fact]
        public void LogTableReadsWithBoundsFiltersMarksAndKeepsColumnWidths()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                FMain f = LoginPem(gw);
                UCLogTable v = LogTable(f, "system", "20");
                // to is the start of the previous hour and from two hours earlier, e.g. at 14:37
                // to is 13:00 and from 11:00. In the first hour of the day, AddHours(-1) lands on
                // 23:00 of the day before.
                DateTime to = DateTime.Today.AddHours(DateTime.Now.Hour - 1), from = to.AddHours(-2);
                // the offset typed is the gateway's; the stand-in runs in this machine's zone
                string off = new DateTimeOffset(to).ToString("zzz");
                Find<CheckBox>(v, "CHB_From").Checked = true;
                Find<CheckBox>(v, "CHB_To").Checked = true;
                Find<DateTimePicker>(v, "DTP_From").Value = from;
                Find<DateTimePicker>(v, "DTP_To").Value = to;
                Find<TextBox>(v, "TB_FromOff").Text = off;
                Find<TextBox>(v, "TB_ToOff").Text = off;
                Read(f, v);
                // Both bounds are sent as ISO times followed by the typed offset, ahead of the
                // count, e.g. from=...+01:00.
                Assert.Equal("/smgw/hgp/log/system?method=read&from=" + from.AsIsoDate() + off + "&to=" + to.AsIsoDate() + off + "&count=20", Sent(f).Last());
                Assert.Equal(20, v.DGV.Rows.Count);
                // The timestamp cell holds a file time as text; every row must fall between the
                // two bounds.
                Assert.All(v.DGV.Rows.Cast<DataGridViewRow>(), r => Assert.InRange(long.Parse((string)r.Cells["timestamp"].Value), from.ToFileTime(), to.ToFileTime()));
                Assert.StartsWith("20 log entries 20 from read request 20 of these marked", f.Job);

                Find<CheckBox>(v, "CHB_From").Checked = false;
                Find<CheckBox>(v, "CHB_To").Checked = false;
                Find<ComboBox>(v, "CB_Entrys").Text = "100";
                // Without bounds and with 100 entries, the grid holds all rows read so far. The
                // level and search filters below only hide rows and are measured against this
                // count.
                Read(f, v);
                int all = v.DGV.Rows.Count;
                Find<ComboBox>(v, "CB_Level").Text = "error";
                Assert.NotEqual(0, v.DGV.Rows.Count);
                Assert.All(v.DGV.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("error", r.Cells["level"].Value));
                Find<ComboBox>(v, "CB_Level").Text = "all";
                Find<ComboBox>(v, "CB_Column").Text = "eventid";
                TextBox search = Find<TextBox>(v, "TB_Search");
                // The search runs on the Return key. "push" is expected to match Meter.Push
                // regardless of case, and with CHB_Not set the grid shows the rest, all minus
                // push.
                search.Text = "push";
                Invoke(search, "OnKeyDown", new KeyEventArgs(Keys.Return));
                int push = v.DGV.Rows.Count;
                Assert.NotEqual(0, push);
                Assert.All(v.DGV.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("Meter.Push", r.Cells["eventid"].Value));
                Find<CheckBox>(v, "CHB_Not").Checked = true;
                Invoke(search, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal(all - push, v.DGV.Rows.Count);
                Find<ComboBox>(v, "CB_Column").Text = "";

                Find<ComboBox>(v, "CB_Entrys").Text = "10";
                Read(f, v);
                // A 10-entry read keeps the rows already read, so the count stays at all. It marks
                // the 10 newest entries, which are the first 10 rows, highest id first.
                Assert.Equal(all, v.DGV.Rows.Count);
                long[] newest = Ids(v, false).Take(10).ToArray();
                Assert.Equal(newest, Ids(v, true));
                // a sort marks the same entries again
                v.DGV.Sort(v.DGV.Columns["eventid"], System.ComponentModel.ListSortDirection.Ascending);
                // OrderByDescending puts the marked ids back into the former grid order, so the
                // marks follow the entries, not the row positions.
                Assert.Equal(newest, Ids(v, true).OrderByDescending(i => i));

                v.DGV.Columns["message"].Width = 333;
                // The width is stored per column in systemDB, restored by a new view, and set back
                // to 100 at the end because Dispose does not reset it.
                Assert.Equal("333", f.systemDB.GetSetting(colLog.message));
                v = LogTable(f, "system", "10");
                Read(f, v);
                Assert.Equal(333, v.DGV.Columns["message"].Width);
                f.systemDB.SetSetting(colLog.message, "100");
                f.Close();
            }
        }

        [Fact]
        public void LogTableAllReadsOnByIdWhileFullBatchesComeBack()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                // A count limit of 50 caps each request of an "all" read.
                Settings(colOptions.countlimit, "50");
                FMain f = LoginPem(gw);
                UCLogTable v = LogTable(f, "manufactor", "all");
                Read(f, v);
                long[] ids = Ids(v, false);
                // The manufactor log is expected to hold 51 to 99 entries with ids down to 1, so
                // exactly two requests go out. For example, with 80 entries the first request
                // gives 80 to 31, and the second asks id=30; its 30 entries, fewer than 50, end
                // the reading.
                Assert.InRange(ids.Length, 51, 99);
                Assert.Equal(Enumerable.Range(1, ids.Length).Reverse().Select(i => (long)i), ids);
                Assert.Equal(new[] { "/smgw/hgp/log/manufactor?method=read&count=50", "/smgw/hgp/log/manufactor?method=read&id=" + (ids.Length - 50) + "&count=50" },
                    Sent(f).Where(s => s.Contains("/log/")));

                // "all" from a time on goes back by id until an entry reaches that time
                Find<ComboBox>(v, "CB_Domain").Text = "system";
                // from is the start of the previous hour as a file time.
                long from = DateTime.Today.AddHours(DateTime.Now.Hour - 1).ToFileTime();
                Find<CheckBox>(v, "CHB_From").Checked = true;
                Find<DateTimePicker>(v, "DTP_From").Value = DateTime.FromFileTime(from);
                Read(f, v);
                Func<long[]> times = () => v.DGV.Rows.Cast<DataGridViewRow>().Select(r => long.Parse((string)r.Cells["timestamp"].Value)).ToArray();
                // With From checked, the grid shows only entries from that time on.
                Assert.True(times().Min() >= from);
                // Unchecking From shows every row read. The reading went past the time in whole
                // batches of 50, so at least one row is at or before it, and the system requests
                // equal the row count divided by 50, e.g. 150 rows from 3 requests.
                Find<CheckBox>(v, "CHB_From").Checked = false;
                long[] read = times();
                Assert.InRange(read.Length, 100, 300);
                Assert.True(read.Min() <= from);
                Assert.Equal(read.Length / 50, Sent(f).Count(s => s.Contains("/log/system")));
                f.Close();
            }
        }

        [Fact]
        public void OptionsTakeEffectAndInfoShowsTheChangelog()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                FMain f = LoginPem(gw);
                string db = Path.Combine(TempDir(), "other.db"), shown = null;
                // An empty file is chosen as the new log database; the read below is expected to
                // store its entries there.
                File.WriteAllBytes(db, new byte[0]);
                using (FormAnswer<FOptions> fa = new FormAnswer<FOptions>(o =>
                {
                    shown = Find<TextBox>(o, "TB_LogDBPath").Text;
                    Find<NumericUpDown>(o, "NUD_Timeout").Value = 30;
                    Find<NumericUpDown>(o, "NUD_CountLimit").Value = 60;
                    Find<CheckBox>(o, "CHB_Mark").Checked = false;
                    dw.FilePath = db;
                    Click(o, "B_SetLogDBPath");
                    Click(o, "B_OK");
                }))
                {
                    Menu(f, "MenuOptions");
                    Assert.True(fa.Done);
                }
                Assert.Equal(FileIO.PATH_STORE + GatewayProcess.Device + ".db", shown);
                // The timeout of 30 seconds is held in milliseconds.
                Assert.Equal(30000, f.tlsMgr.Timeout);
                Assert.Equal("30", f.systemDB.GetSetting(colOptions.tlstimeout));
                UCLogTable v = LogTable(f, "manufactor", "all");
                Read(f, v);
                // The new count limit of 60 replaces 50 in the "all" request. With marking off, no
                // row is marked, and the job text names the new database.
                Assert.Equal("/smgw/hgp/log/manufactor?method=read&count=60", Sent(f).Last());
                Assert.Empty(Ids(v, true));
                Assert.EndsWith("0 of these marked  | Database:" + db, f.Job);
                Assert.Equal(v.DGV.Rows.Count, f.dataDB.GetNumTableRows(tables.log, "manufactor"));
                Assert.Equal(db, f.dataDB.DatabasePath);

                dw.Answer = DialogResult.Yes;
                Menu(f, "MenuLogIn");
                // After logout the label still asks for a PEM file, as left by LoginPem.
                // Unchecking CHB_UsePem in the options switches both labels to the PFX wording.
                Assert.Equal("CERT-PEM-FILE", Find<Label>(f, "L_Cert").Text);
                using (new FormAnswer<FOptions>(o => { Find<CheckBox>(o, "CHB_UsePem").Checked = false; Click(o, "B_OK"); }))
                    Menu(f, "MenuOptions");
                Assert.Equal("CERT-PFX-FILE", Find<Label>(f, "L_Cert").Text);
                Assert.Equal("PFX-PASSWORD", Find<Label>(f, "L_CertPass").Text);

                string info = null;
                using (new FormAnswer<FInfoBox>(b => { info = b.Controls.OfType<TextBox>().Single().Text; b.Controls.OfType<Button>().Single().PerformClick(); }))
                    Menu(f, "MenuInfo");
                // Line endings are evened out before comparing the info box text with the
                // changelog resource.
                Assert.Equal(Properties.Resources.Changelog.Replace("\r\n", "\n"), info.Replace("\r\n", "\n"));
                f.Close();
            }
        }

        [Fact]
        public void SaveViewWritesTheGridAndCopyPutsTheClickedCellOnTheClipboard()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                FMain f = LoginPem(gw);
                UCLogTable v = LogTable(f, "system", "10");
                Read(f, v);
                string path = Path.Combine(TempDir(), "view.csv");
                dw.FilePath = path;
                // No answers the "open saved file now?" question, so nothing is opened.
                dw.Answer = DialogResult.No;
                Menu(f, "MenuSave");
                Assert.Equal("File saved.\n\nOpen saved file now?", dw.Texts.Last());
                Assert.Equal("file saved", f.Job);
                Assert.Equal(path, FileIO.FILEPATH_LASTFILE);
                // The export is read in code page 1252. It is expected to have a header of all log
                // column names, each followed by ';', plus the 10 read rows.
                string[] lines = File.ReadAllLines(path, System.Text.Encoding.GetEncoding(1252));
                Assert.Equal(string.Join(";", SQLiteDatabase.GetArrayOfColumns(tables.log)) + ";", lines[0]);
                Assert.Equal(11, lines.Length);
                Assert.StartsWith(v.DGV[0, 0].Value + ";system;", lines[1]);

                // a right click on a cell opens the grid's context menu from that grid
                Rectangle cell = v.DGV.GetCellDisplayRectangle(3, 2, false);
                // lParam carries y in the high 16 bits and x in the low 16, 5 pixels inside the
                // cell's top-left corner; e.g. a cell at X=40, Y=60 gives (65 << 16) | 45.
                IntPtr at = (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5));
                Invoke(v.DGV, "WndProc", Message.Create(v.DGV.Handle, 0x204, (IntPtr)2, at));
                Invoke(v.DGV, "WndProc", Message.Create(v.DGV.Handle, 0x205, IntPtr.Zero, at));
                Assert.True(Pump(() => f.CMSdgv.Visible, 2000));
                // SourceControl must be this grid, so MenuCMSCopy copies cell (3, 2) of it.
                Assert.Same(v.DGV, f.CMSdgv.SourceControl);
                f.CMSdgv.Items["MenuCMSCopy"].PerformClick();
                Assert.Equal(v.DGV[3, 2].Value, Clipboard.GetText());
                f.Close();
            }
        }

        [Fact]
        public void StatusBarShowsTheDebugLogAndTheLastResponseAndAbortDropsTheNextAnswer()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                FMain f = LoginPem(gw);
                UCLogTable v = LogTable(f, "system", "10");
                Read(f, v);
                f.B_Debug.PerformClick();
                FDebugger debug = Application.OpenForms.OfType<FDebugger>().Single();
                Assert.True(debug.Visible);
                Assert.Contains(debug.DGV.Rows.Cast<DataGridViewRow>(), r => ((string)r.Cells[2].Value).StartsWith("SEND: GET /smgw/hgp/log/system?method=read&count=10"));
                debug.Close();
                // The same FDebugger object is expected to be visible again after it was closed.
                f.B_Debug.PerformClick();
                Assert.True(debug.Visible);
                debug.Hide();

                string xml = Path.Combine(TempDir(), "last.xml");
                // FormAnswer only answers the form titled "last response". Its one button saves
                // the last response to DialogWatch's path, and the file must equal InContent in
                // code page 1252.
                using (new FormAnswer<Form>(x => { dw.FilePath = xml; x.Controls.OfType<Button>().Single().PerformClick(); }, x => x.Text == "last response"))
                    f.B_Watch.PerformClick();
                Assert.Equal(f.tlsMgr.InContent, File.ReadAllText(xml, System.Text.Encoding.GetEncoding(1252)));

                Find<ComboBox>(v, "CB_Domain").Text = "calibration";
                Click(v, "B_GetEntries");
                // Abort is pressed right after the read goes out, and the UI is expected back at
                // once. The answer that still arrives resets bIsAborted and sets OK 200, but none
                // of its entries are stored; only the next read stores its 10.
                f.B_Abort.PerformClick();
                Assert.True(f.bIsAborted && f.MenuLeiste.Enabled && f.P_Body.Enabled && !f.pFeed.Visible);
                Assert.True(Pump(() => f.Status == "OK      200"), "answer");
                Assert.False(f.bIsAborted);
                Assert.Equal(0, f.dataDB.GetNumTableRows(tables.log, "calibration"));
                Read(f, v);
                Assert.Equal(10, f.dataDB.GetNumTableRows(tables.log, "calibration"));
                f.Close();
            }
        }

        [Fact]
        public void NokAnswerShowsTheGatewaysErrorAndNoAnswerEndsInTheTimeout()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                // A 2-second timeout keeps the wait for the unanswered request short.
                Settings(colOptions.tlstimeout, "2");
                FMain f = LoginPem(gw);
                Assert.Equal(2000, f.tlsMgr.Timeout);
                UCLogTable v = LogTable(f, "import", "10");
                Read(f, v);
                Assert.Equal("NOK     404", f.Status);
                // the failed read is sent once more, with its count, and fails again
                string nok = "GETLOGCUSTOM\r\nNOK 404\r\nunknown log domain 'import' (known: system, calibration, manufactor, consumer)";
                Assert.Equal(new[] { nok, nok }, dw.Texts);
                Assert.Equal(new[] { "/smgw/hgp/system?method=update", "/smgw/hgp/log/import?method=read&count=10", "/smgw/hgp/log/import?method=read&count=10" }, Sent(f));

                Find<ComboBox>(v, "CB_Domain").Text = "system";
                gw.Signal("STOP");
                try
                {
                    Click(v, "B_GetEntries");
                    Assert.False(f.MenuLeiste.Enabled);
                    Assert.True(Pump(() => f.Job == "Timeout occured!", 5000), "timeout");
                    Assert.True(f.MenuLeiste.Enabled && f.P_Body.Enabled && f.IsConnected);
                    Assert.Equal("", f.Status);
                    // A timeout only shows in the job text: the status is empty and no message box
                    // is added to the two from before.
                    Assert.Equal(2, dw.Texts.Count);
                }
                finally { gw.Signal("CONT"); }
                f.Close();
            }
        }
    }
}
