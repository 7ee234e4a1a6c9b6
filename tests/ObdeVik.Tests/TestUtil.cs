using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObdeVik.Tests
{
    static class TestUtil
    {
        /// <summary>
        /// Runs the UI message loop until cond holds or ms pass; the program raises its events through BeginInvoke.
        /// </summary>
        public static bool Pump(Func<bool> cond, int ms = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
            return cond();
        }

        public static Form NewParent()
        {
            Form f = new Form();
            IntPtr h = f.Handle;
            return f;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obdevik-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Openssl(string dir, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "openssl " + args + ": " + err);
            }
        }

        /// <summary>
        /// An ECDSA key name.key and a self-signed certificate name.pem with the given subject.
        /// </summary>
        public static void MakeCert(string dir, string name, string subject)
        {
            Openssl(dir, "ecparam -name prime256v1 -genkey -noout -out " + name + ".key");
            Openssl(dir, "req -new -x509 -key " + name + ".key -out " + name + ".pem -days 30 -subj " + subject);
        }
    }
}
