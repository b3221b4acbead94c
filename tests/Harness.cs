/*
 * Shared test setup. Sites starts the local server script once per run and points the program's
 * web requests, browser launches and culture at it. ProgramTest gives each test a fresh data
 * folder and default settings, pumps the WinForms loop on the test thread and answers message
 * boxes. Tests reach controls and handlers by reflection, so renaming them in the program breaks
 * tests only at run time. Parallel runs are off because settings, environment variables and
 * captured output are process-wide.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Serienjunkies_LinkGrabber;
using Serienjunkies_LinkGrabber.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SerienjunkiesLinkGrabber.Tests
{
    /// <summary>
    /// Runs stubs/sites.py once for all tests on a copy of stubs/www, and points the program's web
    /// requests, its browser (stubs/bin/xdg-open) and its culture at this machine.
    /// </summary>
    public static class Sites
    {
        public static readonly string Repo;
        public static readonly string Www;
        public static readonly string BrowserLog;
        public static readonly int ProxyPort;
        public static readonly int PyloadPort;
        /// <summary>
        /// Holds the output lines of sites.py after the first one, appended by a reader thread.
        /// Every access locks the list.
        /// </summary>
        private static readonly List<string> lines = new List<string>();

        static Sites()
        {
            Repo = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until a folder holds stubs/sites.py. TrimEnd matters
            // because GetDirectoryName("/r/tests/bin/") gives "/r/tests/bin" itself, while
            // "/r/tests/bin" gives "/r/tests".
            while (!File.Exists(Path.Combine(Repo, "stubs", "sites.py")))
                Repo = Path.GetDirectoryName(Repo.TrimEnd('/'));
            Www = Path.Combine(NewFolder(), "www");
            Copy(Path.Combine(Repo, "stubs", "www"), Www);

            // sites.py runs until the test host ends, which closes its standard input.
            var sites = Process.Start(new ProcessStartInfo("python3", "-u -c \"import os, runpy, sys, threading; threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0))).start(); "
                + $"sys.argv = sys.argv[1:]; runpy.run_path(sys.argv[0], run_name='__main__')\" \"{Path.Combine(Repo, "stubs", "sites.py")}\" \"{Www}\" --proxy 0 --pyload 0 --user pyuser --password geheim")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // Port 0 lets the OS pick free ports, so the first output line must name both
            // addresses, the proxy first and pyLoad second.
            var ports = Regex.Matches(sites.StandardOutput.ReadLine(), @"127\.0\.0\.1:(\d+)");
            ProxyPort = int.Parse(ports[0].Groups[1].Value);
            PyloadPort = int.Parse(ports[1].Groups[1].Value);
            // Keeps draining the output so the server never blocks on a full pipe. Because it is a
            // background thread, it does not keep the test host alive.
            new Thread(() => { string line; while ((line = sites.StandardOutput.ReadLine()) != null) lock (lines) lines.Add(line); }) { IsBackground = true }.Start();

            // With bypassOnLocal set to true, requests to local addresses such as the pyLoad URL
            // go out directly, while other hosts go through the proxy.
            WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{ProxyPort}", true);
            BrowserLog = Path.Combine(NewFolder(), "browser.log");
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", BrowserLog);
            // Putting stubs/bin first on PATH, with a Unix ':' separator, makes the program's
            // browser launches run the xdg-open script, which logs to XDG_OPEN_LOG.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        }

        /// <summary>What sites.py and the browser stand-in printed since the last call, then forgets it.</summary>
        public static string[] Take()
        {
            // A fixed pause lets the reader thread and the browser script finish writing.
            Thread.Sleep(300);
            lock (lines)
            {
                var browser = File.Exists(BrowserLog) ? File.ReadAllLines(BrowserLog).Select(x => "xdg-open: " + x) : new string[0];
                var result = lines.Concat(browser).ToArray();
                lines.Clear();
                // Removing the log restarts the count that WaitForBrowser polls. File.Delete does
                // nothing when the file is missing.
                File.Delete(BrowserLog);
                return result;
            }
        }

        /// <summary>Waits until the browser stand-in has been handed that many URLs.</summary>
        public static void WaitForBrowser(int count)
        {
            // Polls every 100 ms for up to 100 rounds, about 10 s, and returns silently on
            // timeout, leaving any failure to the caller's asserts.
            for (var i = 0; i < 100 && (!File.Exists(BrowserLog) || File.ReadAllLines(BrowserLog).Length < count); i++)
                Thread.Sleep(100);
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sjlg-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void Copy(string from, string to)
        {
            foreach (var dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(from, to));
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(from, to), true);
        }
    }

    /// <summary>
    /// Gives each test its own data folder and settings, runs the WinForms message loop on the test
    /// thread, and answers each message box, keeping its caption and text.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected readonly List<string> Messages = new List<string>();
        protected DialogResult Answer = DialogResult.OK;
        private readonly System.Windows.Forms.Timer boxCloser;
        private readonly List<Form> forms = new List<Form>();

        protected ProgramTest()
        {
            Sites.Take();
            // A fresh XDG_DATA_HOME per test gives the program an empty data folder, and Reset
            // restores every user setting's default.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Sites.NewFolder());
            Settings.Default.Reset();
            // Globe.OLD_Database lies beside the entry assembly, which the test host does not have;
            // Upgrade would bring back the default of CopyOldDbReqired.
            Settings.Default.UpgradeRequired = Settings.Default.CopyOldDbReqired = false;
            Globe.Update = null;
            // With this context on the test thread, BackgroundWorker progress and completion
            // events come back to this thread and run inside the DoEvents calls in WaitFor.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            boxCloser = new System.Windows.Forms.Timer { Interval = 50 };
            // The timer keeps ticking inside a message box's modal loop. It finds the box by its
            // type name, reads the text from the private msgbox_text field and closes the box by
            // setting DialogResult.
            boxCloser.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = Answer;
                }
            };
            boxCloser.Start();
        }

        public void Dispose()
        {
            foreach (var form in forms)
                form.Dispose();
            boxCloser.Dispose();
        }

        /// <summary>Starts the main window as Program.Main does, and waits until its jobs have settled.</summary>
        protected frm_Main StartMain()
        {
            var main = Keep(new frm_Main());
            main.Show();
            WaitIdle(main);
            return main;
        }

        protected T Keep<T>(T form) where T : Form
        {
            forms.Add(form);
            return form;
        }

        protected static void WaitIdle(frm_Main main)
        {
            // The window counts as settled once none of these three named workers is busy.
            WaitFor(() => new[] { "bg_Grabber", "bg_NextPlay", "bg_UpdateCheck" }.All(x => !Get<System.ComponentModel.BackgroundWorker>(main, x).IsBusy));
        }

        protected static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                Application.DoEvents();
                if (condition()) return;
                // Fails once the limit, 30 s by default, has passed with the condition still
                // false.
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(20);
            }
        }

        protected static T Get<T>(object owner, string field)
        {
            // Searches only the runtime type's non-public instance fields. A wrong name makes
            // GetField return null, and GetValue then throws NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        protected static object Call(object owner, string method, params object[] args)
        {
            // Matches the name, the parameter count and each argument's type, where null fits any
            // parameter. NonPublic also finds inherited protected methods, so Call(link,
            // "OnLinkClicked", args) reaches LinkLabel's handler. First throws when nothing
            // matches.
            var m = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                         .First(x => x.Name == method && x.GetParameters().Length == args.Length
                                     && x.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            // Rethrows the program's own exception instead of the reflection wrapper, so asserts
            // see its real type.
            try { return m.Invoke(owner, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        protected static SQLiteConnection Db()
        {
            return new SQLiteConnection(Globe.ConnetionsString);
        }

        /// <summary>Starts the program, adds the series as a user types them, and starts it again.</summary>
        protected frm_Main StartWithSeries(params string[] typed)
        {
            // The series are added after one start, and the second start shows them as a returning
            // user sees them. Messages.Clear drops the boxes raised before that second start.
            StartMain();
            foreach (var series in typed)
                AddSeries(series);
            Messages.Clear();
            return StartMain();
        }

        /// <summary>Adds a series through Serien Verwaltung's "Neu" dialog, as a user types it.</summary>
        protected void AddSeries(string typed)
        {
            using (var add = new frm_AddSerie())
            {
                add.Show();
                Get<TextBox>(add, "tb_Url").Text = typed;
                Get<Button>(add, "btn_Save").PerformClick();
            }
        }

        /// <summary>Fills Downloader Einstellungen with the pyLoad and JDownloader stand-ins and saves.</summary>
        protected void SaveDownloaderSettings(string password, string jdHost = "127.0.0.1")
        {
            using (var options = new frm_Options())
            {
                // Show raises Load, which fills the boxes from the settings. The values typed next
                // replace them before Save.
                options.Show();
                Get<TextBox>(options, "tb_PyloadUrl").Text = $"http://127.0.0.1:{Sites.PyloadPort}";
                Get<TextBox>(options, "tb_User").Text = "pyuser";
                Get<TextBox>(options, "tb_Password").Text = password;
                Get<TextBox>(options, "tb_JDownloaderHost").Text = jdHost;
                Get<Button>(options, "btn_Save").PerformClick();
            }
        }
    }
}
