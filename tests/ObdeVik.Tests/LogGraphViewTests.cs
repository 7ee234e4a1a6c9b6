/*
 * Drives the log graph view through the main form in two xUnit tests. One test logs in against a
 * GatewayProcess, opens the view from the menu and reads entries with a from bound set in the
 * FBlocksize dialog. The other imports a semicolon CSV through FImport, which opens the view.
 * Chart and Points find a panel's chart by name so the checks can count plotted points across all
 * series and read axis bounds and labels. An empty DialogWatch text list at the end shows that no
 * dialog appeared.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace ObdeVik.Tests
{
    public class LogGraphViewTests
    {
        /// <summary>
        /// Takes the first control named chart anywhere under the named panel; the index throws if
        /// the panel holds none.
        /// </summary>
        static Chart Chart(UCLogGraph v, string panel)
        {
            return (Chart)TestUtil.Find<Panel>(v, panel).Controls.Find("chart", true)[0];
        }

        /// <summary>
        /// Sums points over every series of the panel's chart, so a chart with several series
        /// counts as drawn once any one of them has a point.
        /// </summary>
        static int Points(UCLogGraph v, string panel)
        {
            return Chart(v, panel).Series.Cast<Series>().Sum(s => s.Points.Count);
        }

        [Fact]
        public void ReadThroughTheBlocksizeDialogDrawsTheGraphsOnOneTimespan()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            {
                FMain f = TestUtil.LoginPem(gw);
                TestUtil.Menu(f, "MenuLogGraph");
                UCLogGraph v = (UCLogGraph)f.P_Body.Controls[0];
                Assert.Equal("system", v.CB_Domain.Text);
                // From bound on a whole hour, three hours before the current hour: at 14:25 this
                // gives today 11:00. Before 03:00 the negative offset reaches back into yesterday,
                // for example 22:00 at 01:10.
                DateTime from = DateTime.Today.AddHours(DateTime.Now.Hour - 3);
                // FormAnswer handles the FBlocksize dialog when it opens: it sets and checks the
                // from picker and accepts the dialog, and fa.Done and fa.Error report how that
                // went.
                using (FormAnswer<FBlocksize> fa = new FormAnswer<FBlocksize>(d =>
                {
                    DateTimePicker dtp = TestUtil.Find<DateTimePicker>(d, "DTP_From");
                    dtp.Value = from;
                    dtp.Checked = true;
                    d.AcceptButton.PerformClick();
                }))
                {
                    TestUtil.Click(v, "B_GetEntries");
                    // The wait succeeds only once the dialog handler has run, the menu bar is
                    // enabled again and the first panel has points. The failure text carries the
                    // handler's error and any dialog texts.
                    Assert.True(TestUtil.Pump(() => fa.Done && f.MenuLeiste.Enabled && Points(v, "P_1") > 0), "ssin points " + fa.Error + string.Join("|", dw.Texts));
                }
                // The gateway got the from bound with the dialog's offset.
                DateTimeOffset since = DateTimeOffset.Parse(from.AsIsoDate() + "+01:00", CultureInfo.InvariantCulture);
                // Every audit-record in tlsMgr.InContent must carry an audit-time at or after that
                // instant, so the gateway returned nothing older than the bound.
                Assert.All(XmlIO.GetXmlNodeListByName(f.tlsMgr.InContent, "audit-record").Values,
                    r => Assert.True(DateTimeOffset.Parse(r["audit-time"], CultureInfo.InvariantCulture) >= since));
                Assert.True(Points(v, "P_3") > 0, "error points");
                // the error graph's Y is the level column, its series the event id column
                Assert.Equal(new[] { "error" }, Chart(v, "P_3").ChartAreas[0].AxisY.CustomLabels.Select(l => l.Text));
                // The read raised no dialog.
                Assert.Empty(dw.Texts);
                // One time span: every graph's axis starts at the earliest point of all four.
                string[] panels = { "P_1", "P_2", "P_3", "P_4" };
                // Earliest X over every point of all four charts.
                double first = panels.Min(p => Chart(v, p).Series.Cast<Series>().SelectMany(s => s.Points).Min(pt => pt.XValue));
                // Each chart's X axis must start exactly there, so a chart whose data begins later
                // still shares the same time span.
                Assert.All(panels, p => Assert.Equal(first, Chart(v, p).ChartAreas[0].AxisX.Minimum));
                f.Close();
            }
        }

        [Fact]
        public void ImportOpensTheGraphOnImport()
        {
            string csv = Path.Combine(TestUtil.TempDir(), "log.csv");
            // Two keep-alive entries a quarter hour apart with the same rssi of -71 but different
            // rat values, under a header row.
            File.WriteAllLines(csv, new[] {
                "Index;Erstellt;Schweregrad;Typ;Meldung",
                "1;2024-03-01T10:00:00+01:00;Information;System.Alive;keep-alive {rat=LTE, rssi=-71}",
                "2;2024-03-01T10:15:00+01:00;Information;System.Alive;keep-alive {rat=LTE-M, rssi=-71}" });
            // Any dialog that DialogWatch catches during the import is answered Yes.
            using (new DialogWatch { Answer = DialogResult.Yes })
            using (FMain f = new FMain())
            {
                // No login here: the import runs on a fresh form that is only shown.
                f.Show();
                using (FormAnswer<FImport> fa = new FormAnswer<FImport>(d =>
                {
                    TestUtil.Find<TextBox>(d, "TB_Source").Text = csv;
                    // The target loggraph-import sends the data into the log graph view, whose
                    // domain box then reads import.
                    TestUtil.Find<ComboBox>(d, "CB_Target").Text = "loggraph-import";
                    TestUtil.Click(d, "B_OK");
                }))
                {
                    TestUtil.Menu(f, "MenuImport");
                    Assert.True(fa.Done, "import dialog " + fa.Error);
                }
                UCLogGraph v = Assert.IsType<UCLogGraph>(f.P_Body.Controls[0]);
                Assert.Equal("import", v.CB_Domain.Text);
                // rssi graph: one point in each of LTE and LTE-M, as points and as line
                Assert.All(Chart(v, "P_2").Series.Cast<Series>(), s => Assert.Single(s.Points));
                // auto zoom widens the flat -71 around it
                ComboBox zoom = (ComboBox)TestUtil.Find<Panel>(v, "P_2").Controls.Find("CB_YZoom", true)[0];
                // Setting the combo box text alone is enough to switch the zoom before the axis is
                // read.
                zoom.Text = "auto";
                Axis y = Chart(v, "P_2").ChartAreas[0].AxisY;
                // With both points at -71, the range must lie strictly around the value rather
                // than collapse onto it.
                Assert.True(y.Minimum < -71 && -71 < y.Maximum, y.Minimum + ".." + y.Maximum);
                zoom.Text = "manual";
                f.Close();
            }
        }
    }
}
