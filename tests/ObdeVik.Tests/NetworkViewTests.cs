/*
 * Checks the network view. OpenNetwork logs in, opens the view from the menu and waits until its
 * fields exist and the menu bar is enabled again. Box finds a field by the tag of a text box
 * inside the TLP layout. One test writes an NTP server with Set, overwrites the box locally and
 * reloads to see the gateway's value return. The other enters an invalid IP and checks that the
 * field turns red and Set is disabled.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObdeVik.Tests
{
    public class NetworkViewTests
    {
        static TextBox Box(FMain f, string tag)
        {
            // FirstOrDefault returns null when no box has the tag, which lets callers wait for a
            // field to appear.
            return f.P_Body.Controls[0].Controls.Find("TLP", true)[0].Controls.OfType<TextBox>().FirstOrDefault(t => (string)t.Tag == tag);
        }

        static FMain OpenNetwork(GatewayProcess gw)
        {
            FMain f = TestUtil.LoginPem(gw);
            TestUtil.Menu(f, "MenuNetwork");
            // Waits until the body is the network view and its duration box exists.
            Assert.True(TestUtil.Pump(() => f.P_Body.Controls[0] is UCNetwork && Box(f, "duration") != null && f.MenuLeiste.Enabled), "profile read");
            return f;
        }

        [Fact]
        public void NetworkViewWritesAChangedValueAndReadsItBack()
        {
            using (DialogWatch dw = new DialogWatch())
            using (GatewayProcess gw = new GatewayProcess())
            {
                FMain f = OpenNetwork(gw);
                Assert.Equal("192.168.100.100", Box(f, "ip").Text);
                // The port field shows the test gateway's own port.
                Assert.Equal(gw.Port.ToString(), Box(f, "port").Text);
                Assert.Equal("", Box(f, "server2").Text);
                Box(f, "server-ntp").Text = "ntp2.example.org";
                TestUtil.Click(f, "B_Set");
                Assert.True(TestUtil.Pump(() => f.MenuLeiste.Enabled && f.Status.StartsWith("OK")), "set");
                // This text is never sent, so finding the earlier value after reload shows it came
                // from the gateway.
                Box(f, "server-ntp").Text = "not sent";
                TestUtil.Click(f, "B_Reload");
                // ?. keeps the check from throwing while no box carries the tag.
                Assert.True(TestUtil.Pump(() => f.MenuLeiste.Enabled && Box(f, "server-ntp")?.Text == "ntp2.example.org"), "reload");
                Assert.Equal("m2m.example", Box(f, "apn").Text);
                // The view's ToString renders values as tag;value; lines ending in CRLF, as this
                // entry shows.
                Assert.Contains("server-ntp;ntp2.example.org;\r\n", f.P_Body.Controls[0].ToString());
                Assert.Empty(dw.Texts);
                f.Close();
            }
        }

        [Fact]
        public void WrongIpTurnsRedAndKeepsSetDisabled()
        {
            using (new DialogWatch())
            using (GatewayProcess gw = new GatewayProcess())
            {
                FMain f = OpenNetwork(gw);
                Button set = TestUtil.Find<Button>(f, "B_Set");
                Assert.True(set.Enabled);
                // 300 is outside the 0 to 255 range of an IPv4 octet, and the check reacts to the
                // text change alone.
                Box(f, "ip").Text = "192.168.100.300";
                Assert.False(set.Enabled);
                Assert.Equal(Color.Red, Box(f, "ip").ForeColor);
                f.Close();
            }
        }
    }
}
