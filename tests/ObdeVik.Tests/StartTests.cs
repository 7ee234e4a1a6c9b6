/*
 * Covers start-up and input checking of the main form without a gateway. The first test deletes
 * the settings store and the default obis file, then shows a fresh form. It checks that both files
 * and the certificate store file exist and that the login view opens with the default address,
 * port, timeout, count limit and flags. The second test calls IsCorrect with tag and value pairs
 * to pin which values each tag accepts at its bounds.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ObdeVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramStartsToTheLoginViewFilledFromNewDefaults()
        {
            // Deleting both files first means their presence afterwards shows the form created
            // them on start.
            FileIO.DeleteFile(FileIO.PATH_STORE + "settings.db");
            FileIO.DeleteFile(FileIO.FILEPATH_DEFAULT_STOREOBIS);
            using (FMain f = new FMain())
            {
                f.Show();
                // A condition that never holds, with the result ignored, so this call only gives
                // the form its 300 limit of time to run before the checks.
                TestUtil.Pump(() => false, 300);
                Assert.True(File.Exists(FileIO.PATH_STORE + "settings.db"));
                Assert.True(File.Exists(FileIO.FILEPATH_DEFAULT_STOREOBIS));
                Assert.True(File.Exists(FileIO.FILEPATH_DEFAULT_STORECERT));
                Assert.IsType<UCLogIn>(f.P_Body.Controls[0]);
                Assert.Equal("192.168.168.168", TestUtil.Find<TextBox>(f, "TB_SMGWIp").Text);
                Assert.Equal("5555", TestUtil.Find<TextBox>(f, "TB_SMGWPort").Text);
                Assert.Equal(60000, f.tlsMgr.Timeout);
                Assert.Equal(100, f.iCountLimit);
                Assert.True(f.bDoMark);
                Assert.True(f.IsServiceTool);
                Assert.Equal("ObdeVik V" + FileIO.APP_ATTRIBUTE_VERSION, f.Text);
                f.Close();
            }
        }

        [Fact]
        public void IsCorrectChecksEachTagTheViewsUse()
        {
            using (FMain f = new FMain())
            {
                // Tag checks pass an empty third argument; an empty tag with text as the third
                // argument fails.
                Assert.True(f.IsCorrect("ip", "127.0.0.1", ""));
                Assert.False(f.IsCorrect("ip", "256.0.0.1", ""));
                // 65535 is the largest TCP port; 65536 is one past it.
                Assert.True(f.IsCorrect("port", "65535", ""));
                Assert.False(f.IsCorrect("port", "65536", ""));
                Assert.False(f.IsCorrect("", "", "text"));
                Assert.True(f.IsCorrect("evpid", "EVP-1.a", ""));
                Assert.False(f.IsCorrect("evpid", "EVP 1", ""));
                // A 14-character id passes and the same id one character shorter fails; 00AB12
                // passes only in upper case.
                Assert.True(f.IsCorrect("hostname", "EDNT0112345678", ""));
                Assert.False(f.IsCorrect("hostname", "EDNT011234567", ""));
                Assert.True(f.IsCorrect("hostname", "00AB12", ""));
                Assert.False(f.IsCorrect("hostname", "00ab12", ""));
                // interval accepts an empty value and values up to 86400, but not 86401.
                Assert.True(f.IsCorrect("interval", "", ""));
                Assert.True(f.IsCorrect("interval", "86400", ""));
                Assert.False(f.IsCorrect("interval", "86401", ""));
                // priority accepts leading zeros and fails at 256.
                Assert.True(f.IsCorrect("priority", "007", ""));
                Assert.False(f.IsCorrect("priority", "256", ""));
                // delay takes 15m but rejects inf, which duration accepts.
                Assert.True(f.IsCorrect("delay", "15m", ""));
                Assert.False(f.IsCorrect("delay", "inf", ""));
                Assert.True(f.IsCorrect("duration", "inf", ""));
                Assert.True(f.IsCorrect("gateway", "", ""));
                Assert.False(f.IsCorrect("pin", "12345", ""));
                f.Close();
            }
        }
    }
}
