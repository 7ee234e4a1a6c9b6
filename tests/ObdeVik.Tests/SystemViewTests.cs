/*
 * Drives the System view end to end against a gateway started as a separate process. A PEM login
 * fills the info table, then each button sends one command, and the test reads the answer rows by
 * control name. Answer waits until the answer label shows the command and the menu bar is enabled,
 * so each step starts only after the previous request has finished. DialogWatch records every
 * message box, so the tests can check that no error text appeared or read the gateway's error.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ObdeVik.Tests
{
    public class SystemViewTests
    {
        /// <summary>
        /// An EVP id the gateway answers for; the second test contrasts it with one the gateway
        /// rejects.
        /// </summary>
        const string EvpId = "1EMH0011223344";

        /// <summary>
        /// Rows are found by the control name table_key anywhere below v. Returning null instead of
        /// throwing lets Pump poll before the row exists.
        /// </summary>
        static string Row(Control v, string table, string key)
        {
            Control[] c = v.Controls.Find(table + "_" + key, true);
            return c.Length == 0 ? null : c[0].Text;
        }

        static void Answer(FMain f, Control v, string button, string command)
        {
            TestUtil.Click(v, button);
            // The command string is also the assertion message, so a timeout names the step that
            // hung.
            Assert.True(TestUtil.Pump(() => TestUtil.Find<Label>(v, "L_Answer").Text == command && f.MenuLeiste.Enabled), command);
        }

        [Fact]
        public void LoginFillsTheSystemViewAndEachButtonShowsItsAnswer()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch { Answer = DialogResult.Yes })
            using (FMain f = TestUtil.LoginPem(gw))
            {
                // After login the System view is the first control in the body panel, which
                // LoginPem has already waited for.
                Control v = f.P_Body.Controls[0];
                Assert.True(TestUtil.Pump(() => Row(v, "TLP_Info", "device-id") == "EDNT0012345678"), "system info");
                // The data database is named after the device id read from the gateway.
                Assert.EndsWith("EDNT0012345678.db", f.dataDB.DatabasePath);
                Assert.Equal("2.4.0", Row(v, "TLP_Info", "smgw"));

                Answer(f, v, "B_Status", "GETSYSTEMSTATI");
                Assert.Equal("operational", Row(v, "TLP_Answer", "state"));
                Assert.Equal("1073741824", Row(v, "TLP_Answer", "total"));

                // With TB_Scope set to time, the self-test answer holds a time row that reads
                // passed.
                TestUtil.Find<TextBox>(v, "TB_Scope").Text = "time";
                Answer(f, v, "B_Selftest", "SELFTEST");
                Assert.Equal("passed", Row(v, "TLP_Answer", "time"));

                Answer(f, v, "B_Reboot", "REBOOT");
                Assert.Equal("1", Row(v, "TLP_Answer", "reboots"));

                string fw = Path.Combine(TestUtil.TempDir(), "fw-2.5.0.bin");
                // "firmware image" is 14 ASCII characters, which is the size the update answer
                // reports below.
                File.WriteAllText(fw, "firmware image");
                // DialogWatch types this path into the next file dialog and then clears it, so
                // B_ChooseFile fills TB_File.
                dw.FilePath = fw;
                TestUtil.Click(v, "B_ChooseFile");
                Assert.Equal(fw, TestUtil.Find<TextBox>(v, "TB_File").Text);
                Answer(f, v, "B_Update", "UPDATEFIRMWARE");
                Assert.Equal("fw-2.5.0.bin", Row(v, "TLP_Answer", "filename"));
                Assert.Equal("14", Row(v, "TLP_Answer", "size"));

                TestUtil.Find<TextBox>(v, "TB_EvpId").Text = EvpId;
                Answer(f, v, "B_EvpStatus", "GETEVPSTATUS");
                Assert.Equal("TL", Row(v, "TLP_Answer", "evp-status[4] list"));
                Assert.Equal("1000", Row(v, "TLP_Answer", "evp-status[4] max"));
                // The EVP id used for the request is also stored as a setting in the system
                // database.
                Assert.Equal(EvpId, f.systemDB.GetSetting(colOptions.evpid));

                Answer(f, v, "B_EvpCurrent", "GETEVPCURRENT");
                Assert.Equal("1-0:1.8.0*255", Row(v, "TLP_Answer", "measurement-entry[1] obis-id"));
                // ToString renders the view as key;value; lines, which is the text these checks
                // search.
                Assert.Contains("measurement-entry[4] value;", v.ToString());
                Assert.Contains("device-id;EDNT0012345678;\r\n", v.ToString());
                // No message box text contains NOK, so no request was answered with an error.
                Assert.Empty(dw.Texts.FindAll(t => t.Contains("NOK")));
                f.Close();
            }
        }

        [Fact]
        public void AnUnknownEvpIdShowsTheGatewaysErrorAndTheViewStaysUsable()
        {
            using (GatewayProcess gw = new GatewayProcess())
            using (DialogWatch dw = new DialogWatch())
            using (FMain f = TestUtil.LoginPem(gw))
            {
                Control v = f.P_Body.Controls[0];
                Assert.True(TestUtil.Pump(() => Row(v, "TLP_Info", "device-id") != null), "system info");
                TextBox evpid = TestUtil.Find<TextBox>(v, "TB_EvpId");
                evpid.Text = EvpId;
                Answer(f, v, "B_EvpStatus", "GETEVPSTATUS");
                Assert.Contains("evp-status", v.ToString());
                // The gateway answers an id it does not know with NOK 404, and the program shows
                // that in a message box.
                evpid.Text = "EVP-1";
                TestUtil.Click(v, "B_EvpStatus");
                Assert.True(TestUtil.Pump(() => dw.Texts.Count > 0 && f.MenuLeiste.Enabled), "error box");
                Assert.StartsWith("GETEVPSTATUS\r\nNOK 404\r\nunknown evp-id 'EVP-1'", dw.Texts[0]);
                // After the error, the body stays enabled, the earlier EVP status rows are
                // cleared, and a following status request still completes.
                Assert.True(f.P_Body.Enabled);
                Assert.DoesNotContain("evp-status", v.ToString());
                Answer(f, v, "B_Status", "GETSYSTEMSTATI");
                f.Close();
            }
        }
    }
}
