/*
 * Shared helpers for the UI tests: they pump the WinForms message loop, make temporary folders,
 * certificates and free ports, write login settings, start the gateway as a child dotnet process
 * and answer modal dialogs from timers. A test usually starts a GatewayProcess, opens a
 * DialogWatch, then calls LoginPem, which writes the settings database under FileIO.PATH_STORE
 * before it creates FMain. The WinForms timers tick only while a message loop runs, either Pump or
 * the modal loop of a dialog the program shows, so dialogs are answered while the program waits on
 * them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
            // The condition is checked before any pumping, so a condition that already holds
            // returns at once. The final DoEvents and re-check give it one more chance after the
            // timeout.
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
            // Reading Handle creates the window handle without showing the form; BeginInvoke on
            // the form or its children needs that handle.
            IntPtr h = f.Handle;
            return f;
        }

        public static string TempDir()
        {
            // A new GUID per call keeps the folders of successive tests apart; nothing here
            // deletes them.
            string dir = Path.Combine(Path.GetTempPath(), "obdevik-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Openssl(string dir, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                // Standard error is read to its end before WaitForExit so that a full pipe cannot
                // block openssl. Its text goes into the assertion message when the exit code is
                // nonzero.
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
            // The certificate is valid for 30 days. subject is passed without quotes, so it must
            // not contain spaces.
            Openssl(dir, "req -new -x509 -key " + name + ".key -out " + name + ".pem -days 30 -subj " + subject);
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused loopback port. Stopping the listener frees the
            // port for the server the test starts next.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string RepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "ObdeVik.csproj")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Takes the first match from the recursive search and throws if no control has that
            // name or it is not a T.
            return (T)root.Controls.Find(name, true)[0];
        }

        public static void Click(Control root, string button)
        {
            Find<Button>(root, button).PerformClick();
        }

        public static void Menu(FMain f, string name)
        {
            // Searches the top-level items and their direct drop-down items only, one level deep,
            // and clicks the first item with the given name.
            f.MenuLeiste.Items.Cast<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(i.DropDownItems.OfType<ToolStripMenuItem>())).First(i => i.Name == name).PerformClick();
        }

        /// <summary>
        /// Writes the login settings the login view loads, as a previous session would have left them.
        /// </summary>
        public static void Settings(params object[] pairs)
        {
            FileIO.CheckOrCreateDir(FileIO.PATH_STORE);
            SQLiteDatabase db = new SQLiteDatabase();
            db.Init(FileIO.PATH_STORE + "settings.db", true);
            // The pairs alternate a colOptions key and its string value.
            for (int i = 0; i < pairs.Length; i += 2)
                db.SetSetting((colOptions)pairs[i], (string)pairs[i + 1]);
            db.Deinit();
        }

        /// <summary>
        /// Starts the program with a new data database, logs in to the gateway with its PEM pair and waits for the System view to have read the system data.
        /// </summary>
        public static FMain LoginPem(GatewayProcess gw)
        {
            // Deleting the device's data database makes each login start with a new one.
            FileIO.DeleteFile(FileIO.PATH_STORE + GatewayProcess.Device + ".db");
            Settings(colOptions.smgwip, "127.0.0.1", colOptions.smgwport, gw.Port.ToString(), colOptions.digest, "false",
                colOptions.usepemlogin, "true", colOptions.pemcert, gw.File("client-cert.pem"), colOptions.pemkey, gw.File("client-key.pem"));
            FMain f = new FMain();
            f.Show();
            // Runs the loop for 200 ms so the form finishes loading the settings before Connect is
            // clicked.
            Pump(() => false, 200);
            Click(f, "B_Connect");
            // Login counts as done once the program is connected, the System view is in the body,
            // the menu bar is enabled and the data database path is set.
            Assert.True(Pump(() => f.IsConnected && f.P_Body.Controls[0] is UCSystem && f.MenuLeiste.Enabled && f.dataDB.DatabasePath != null), "login");
            return f;
        }
    }

    /// <summary>
    /// The gateway stand-in, started on a free port with its own state folder.
    /// </summary>
    public sealed class GatewayProcess : IDisposable
    {
        public const string Device = "EDNT0012345678";
        /// <summary>
        /// Field initializers run before the constructor body, so Port and State are ready for the
        /// command line.
        /// </summary>
        public readonly int Port = TestUtil.FreePort();
        public readonly string State = TestUtil.TempDir();
        readonly Process process;

        public GatewayProcess(string digest = null)
        {
            string dll = Path.Combine(TestUtil.RepoRoot(), "stubs", "Gateway", "bin", "Release", "net10.0", "Gateway.dll");
            ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + Port + " --state \"" + State + "\"" + (digest == null ? "" : " --digest " + digest))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            process = Process.Start(psi);
            string line;
            // Reads lines until the gateway prints one containing listening. A null line means its
            // output ended first, and the assertion below then fails.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            Assert.NotNull(line);
            // A background thread keeps draining standard output so the gateway cannot block on a
            // full pipe.
            new Thread(() => { while (process.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
        }

        public string File(string name) { return Path.Combine(State, name); }

        public void Signal(string sig)
        {
            // Sends the named signal through the kill command and waits for that command to
            // finish.
            Process.Start("kill", "-" + sig + " " + process.Id).WaitForExit();
        }
        public string PfxPassword { get { return System.IO.File.ReadAllText(File("client-pfx-password.txt")).Trim(); } }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited; the wait
            // afterwards is bounded to 5 seconds.
            try { process.Kill(); } catch (InvalidOperationException) { }
            process.WaitForExit(5000);
        }
    }

    /// <summary>
    /// Answers the program's message boxes and file dialogs while a test runs, and keeps the texts shown.
    /// </summary>
    public sealed class DialogWatch : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string FilePath;

        public DialogWatch()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            // The list is copied first because answering a dialog can close it and change
            // OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    // The message text is read by reflection from the private msgbox_text field of
                    // the box's form.
                    Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Setting DialogResult closes the modal box with Answer, which is OK unless
                    // the test sets another value.
                    f.DialogResult = Answer;
                }
                else if (f.GetType().Name == "DialogForm" && FilePath != null)
                {
                    List<Control> all = new List<Control>();
                    Collect(f, all);
                    // The path goes into the editable combo box and Open or Save is clicked.
                    // FilePath is then cleared, so each path answers one dialog only.
                    all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FilePath;
                    all.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                    FilePath = null;
                }
            }
        }

        static void Collect(Control c, List<Control> all)
        {
            // Collects depth-first, so nested children in the dialog's panels are searched too.
            foreach (Control child in c.Controls) { all.Add(child); Collect(child, all); }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Runs answer once on the first shown form of type T, a modal dialog the program opens.
    /// </summary>
    sealed class FormAnswer<T> : IDisposable where T : Form
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public bool Done;
        public Exception Error;

        public FormAnswer(Action<T> answer, Func<T, bool> which = null)
        {
            timer.Tick += (s, e) =>
            {
                // Only a visible form of type T that also passes which is taken.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (which == null || which(x)));
                if (f == null)
                    return;
                // The timer stops before answer runs, so answer runs at most once even if it pumps
                // messages itself.
                timer.Stop();
                try { answer(f); Done = true; }
                catch (Exception ex) { Error = ex; f.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
        }

        public void Dispose() { timer.Dispose(); }
    }
}
