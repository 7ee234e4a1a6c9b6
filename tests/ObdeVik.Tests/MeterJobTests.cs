/*
 * Exercises the meter views of the main form against a GatewayProcess. The tests cover the status
 * tree with a current reading and polling, the meter table reading an EVP list in pages and
 * filtering it by a from date, and the meter graph's automatic polling. Each test logs in with
 * LoginPem, opens a view from the menu and waits with Pump until the menu bar is enabled again and
 * the grid holds the expected rows. It then checks cells through Cell and the dialog texts
 * DialogWatch recorded. Two tests store a non-numeric column width to show that only one filter
 * update fails.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using static ObdeVik.Tests.TestUtil;

namespace ObdeVik.Tests
{
    public class MeterJobTests
    {
        /// <summary>
        /// Meter id for the table tests; a read stores it as the evpid option, and with the OML
        /// suffix it names the stored data table.
        /// </summary>
        const string Meter = "1EMH0011223344";

        /// <summary>
        /// Reads a cell as text; Convert.ToString turns a null cell into an empty string.
        /// </summary>
        static string Cell(DataGridView dgv, int row, string col) { return Convert.ToString(dgv.Rows[row].Cells[col].Value); }

        /// <summary>
        /// Opens the table view and picks the meter by typing its id into the combo box, then
        /// returns the grid found anywhere on the form.
        /// </summary>
        static DataGridView OpenTable(FMain f, string meter)
        {
            Menu(f, "MenuMeterTable");
            Find<ComboBox>(f, "CB_Meter").Text = meter;
            return Find<DataGridView>(f, "DGV");
        }

        [Fact]
        public void MeterStatusListsBothInterfacesAndPollsAConfiguredMeter()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch watch = new DialogWatch())
            {
                FMain f = LoginPem(gw);
                Control system = f.P_Body.Controls[0];
                Menu(f, "MenuMeterStatus");
                // Switching views disposes the body control shown after login.
                Assert.True(system.IsDisposed);
                TreeView tv = Find<TreeView>(f, "tvMeter");
                // Waits until the connected RF868 list holds two meters; the other three lists are
                // checked only after that.
                Assert.True(Pump(() => tv.Nodes["RF868"].Nodes["connectedRF868"].Nodes.Count == 2 && f.MenuLeiste.Enabled), "meter lists");
                Assert.Equal(2, tv.Nodes["RS485"].Nodes["configuredRS485"].Nodes.Count);
                Assert.Equal(2, tv.Nodes["RS485"].Nodes["connectedRS485"].Nodes.Count);
                Assert.Single(tv.Nodes["RF868"].Nodes["configuredRF868"].Nodes);

                DataGridView dgv = Find<DataGridView>(f, "DGV");
                // Selecting the first configured RS485 meter reads its current values into the
                // grid.
                tv.SelectedNode = tv.Nodes["RS485"].Nodes["configuredRS485"].Nodes[0];
                Assert.True(Pump(() => dgv.Visible && dgv.Rows.Count == 2 && f.MenuLeiste.Enabled), "readings");
                Assert.Equal("1-0:1.8.0*255", Cell(dgv, 0, "Cobis_id"));
                Assert.Equal("1-0:16.7.0*255", Cell(dgv, 1, "Cobis_id"));
                Assert.Equal("OK      200", f.Status);

                // Measurement time of the first reading, kept to see polling replace it.
                string time = Cell(dgv, 0, "Cmeasurement_time");
                // Mono raises no ValueChanged for the check box alone: the user checks it and sets the seconds
                DateTimePicker poll = Find<DateTimePicker>(f, "DTP_Poll");
                poll.Checked = true;
                // Moving the time by one second after checking starts polling; the 5000 limit
                // leaves room for a poll to arrive.
                poll.Value = poll.Value.AddSeconds(1);
                Assert.True(Pump(() => dgv.Rows.Count == 2 && Cell(dgv, 0, "Cmeasurement_time") != time, 5000), "polling");
                // Polling is stopped the same way it was started: uncheck, then step the second
                // back.
                poll.Checked = false;
                poll.Value = poll.Value.AddSeconds(-1);
                Assert.True(Pump(() => f.MenuLeiste.Enabled));

                // The second configured RS485 meter answers NOK 503, which shows as exactly one
                // dialog and leaves the grid hidden.
                tv.SelectedNode = tv.Nodes["RS485"].Nodes["configuredRS485"].Nodes[1];
                Assert.True(Pump(() => watch.Texts.Count == 1 && f.MenuLeiste.Enabled), "not connected");
                Assert.StartsWith("GETLMNMETERCURRENT\r\nNOK 503\r\nmeter ", watch.Texts[0]);
                Assert.False(dgv.Visible);
                f.Close();
            }
        }

        [Fact]
        public void MeterTableReadsAnEvpListAndFiltersItByRecordingTime()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch watch = new DialogWatch())
            {
                FMain f = LoginPem(gw);
                DataGridView dgv = OpenTable(f, Meter);
                Click(f, "B_GetEntries");
                // A read with the default settings fills 50 rows.
                Assert.True(Pump(() => dgv.Rows.Count == 50 && f.MenuLeiste.Enabled), "read");
                Assert.Equal("1-0:1.8.0*255", Cell(dgv, 0, "obisid"));
                Assert.Equal("OML", Cell(dgv, 0, "source"));
                // time_rt holds the recording time as a long made from the ISO timestamp_rt; the
                // picker below turns it back with DateTime.FromFileTime.
                Assert.Equal(Cell(dgv, 0, "timestamp_rt").IsoDateStringToLong().ToString(), Cell(dgv, 0, "time_rt"));
                Assert.StartsWith("50 meter entries 50 from read request 50 of these marked", f.Job);
                Assert.Equal(Meter, f.systemDB.GetSetting(colOptions.evpid));

                // Setting the bound to the tenth row's recording time leaves exactly rows 0 to 9,
                // so the filter keeps rows at or after the bound.
                Find<DateTimePicker>(f, "DTP_From").Value = DateTime.FromFileTime(long.Parse(Cell(dgv, 9, "time_rt")));
                Find<CheckBox>(f, "CHB_From").Checked = true;
                Assert.Equal(10, dgv.Rows.Count);
                Assert.Empty(watch.Texts);

                // a stored width that is no number fails one update, not every later one
                string width = f.systemDB.GetSetting(colMeters.value);
                f.systemDB.SetSetting(colMeters.value, "wide");
                Find<CheckBox>(f, "CHB_From").Checked = false;
                // Exactly one dialog for the failed update.
                Assert.Single(watch.Texts);
                f.systemDB.SetSetting(colMeters.value, width);
                // With the width restored, the next update filters to ten rows again.
                Find<CheckBox>(f, "CHB_From").Checked = true;
                Assert.Equal(10, dgv.Rows.Count);
                f.Close();
            }
        }

        [Fact]
        public void MeterTableReadsAllBackToTheFromDateInPagesAndTheNextReadStillCounts()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch watch = new DialogWatch())
            {
                FMain f = LoginPem(gw);
                DataGridView dgv = OpenTable(f, Meter);
                // From bound cut to a whole minute and taken 150 minutes back: at 14:25:40 this
                // gives 11:55:00.
                DateTime now = DateTime.Now, from = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddMinutes(-150);
                // all reads back to the from date instead of a fixed count of entries.
                Find<ComboBox>(f, "CB_Entrys").Text = "all";
                // the user gives the page bound the gateway's offset (the box starts at +01:00)
                Find<TextBox>(f, "TB_ToOff").Text = DateTimeOffset.Now.ToString("zzz");
                Find<DateTimePicker>(f, "DTP_From").Value = from;
                Find<CheckBox>(f, "CHB_From").Checked = true;
                Click(f, "B_GetEntries");
                // 100 a page: the second page reaches past the from date and ends the read
                Assert.True(Pump(() => dgv.Rows.Count > 100 && f.MenuLeiste.Enabled, 15000), "pages");
                // The grid shows only rows after the from bound, while the stored table keeps both
                // pages with more than 190 rows.
                Assert.InRange(dgv.Rows.Count, 151, 152);
                Assert.True(f.dataDB.GetNumTableRows(tables.meters, Meter + "OML") > 190);

                // A following read of ten from the ATL list, with no from bound, must still return
                // exactly ten rows after the paged read.
                Find<ComboBox>(f, "CB_TAFList").Text = "ATL";
                Find<ComboBox>(f, "CB_Entrys").Text = "10";
                Find<CheckBox>(f, "CHB_From").Checked = false;
                Click(f, "B_GetEntries");
                Assert.True(Pump(() => dgv.Rows.Count == 10 && f.MenuLeiste.Enabled), "next read");
                Assert.Empty(watch.Texts);
                f.Close();
            }
        }

        [Fact]
        public void MeterGraphPollsAnEvpListAndNamesTheGraphByItsObisId()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch watch = new DialogWatch())
            {
                // Sets the evpid option before login; the graph polls this id.
                Settings(colOptions.evpid, "7ELS0044556677");
                FMain f = LoginPem(gw);
                Menu(f, "MenuMeterGraph");
                UCMeterGraph g = (UCMeterGraph)f.P_Body.Controls[0];
                // timerAutoGet is private, so it is read by reflection to shorten its interval.
                Timer poll = (Timer)typeof(UCMeterGraph).GetField("timerAutoGet", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g);
                poll.Interval = 1000; // 20 s in the program
                // Checking auto continue starts polling; unchecking it later must disable the
                // timer.
                Find<CheckBox>(g, "CHB_AutoContinue").Checked = true;
                Assert.True(Pump(() => g.DGV.Rows.Count == 10 && f.MenuLeiste.Enabled), "poll");
                Control first = Find<Panel>(g, "P_1").Controls[0];
                // The first graph panel is titled with the obis id followed by a description and
                // unit.
                Assert.Equal("7-0:3.0.0*255 Gas volume [m3]", Find<TextBox>(first, "TB_Title").Text);
                Assert.Equal(10, Find<Chart>(first, "chart").Series[0].Points.Count);

                Find<CheckBox>(g, "CHB_AutoContinue").Checked = false;
                Assert.False(poll.Enabled);
                // A bound at the fifth row's recording time leaves five rows.
                Find<DateTimePicker>(g, "DTP_From").Value = DateTime.FromFileTime(long.Parse(Cell(g.DGV, 4, "time_rt")));
                Find<CheckBox>(g, "CHB_From").Checked = true;
                Assert.Equal(5, g.DGV.Rows.Count);
                // Resizing the value column stores its width as text under colMeters.value.
                g.DGV.Columns["value"].Width = 77;
                Assert.Equal("77", f.systemDB.GetSetting(colMeters.value));
                g.DGV.CurrentCell = g.DGV[(int)colMeters.obisid, 0];
                // OnCellContentDoubleClick is protected, so it is invoked by reflection to
                // simulate a double click on the obis id cell; the view answers with a dialog
                // showing that id.
                typeof(DataGridView).GetMethod("OnCellContentDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g.DGV, new object[] { new DataGridViewCellEventArgs((int)colMeters.obisid, 0) });
                Assert.Equal(new[] { "7-0:3.0.0*255" }, watch.Texts);

                // The same check as in the table test: the bad width adds one dialog, and with 77
                // back the filter leaves five rows again.
                f.systemDB.SetSetting(colMeters.value, "wide");
                Find<CheckBox>(g, "CHB_From").Checked = false;
                Assert.Equal(2, watch.Texts.Count);
                f.systemDB.SetSetting(colMeters.value, "77");
                Find<CheckBox>(g, "CHB_From").Checked = true;
                Assert.Equal(5, g.DGV.Rows.Count);
                f.Close();
            }
        }
    }
}
