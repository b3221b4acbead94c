/*
 * Runs the update path end to end: Updater.CheckUpdate and the update label, downloading and
 * unpacking a zip with GetUpdateFormsEnglish, the LORLALIN.FileHelper copy tool, and a full
 * -UpdateOnly run of a copied program. ServeUpdate zips a folder into the site tree under the
 * update path, where the request log shows it being fetched. Mono starts child processes with
 * http_proxy pointed at the local proxy so they reach the same server as the tests. Results are
 * checked on disk, in Messages and in the request log taken from Sites.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using LORLALIN.Updater;
using Xunit;

namespace SerienjunkiesLinkGrabber.Tests
{
    /// <summary>
    /// Update check, the update download and LORLALIN.FileHelper against the stand-in update server.
    /// </summary>
    public class UpdateTests : ProgramTest
    {
        /// <summary>
        /// Folder the tests run from; the program files and LORLALIN.FileHelper.exe are copied out
        /// of it.
        /// </summary>
        private static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Zips the given folder as update/&lt;appName&gt;/update.zip, deleting any earlier zip
        /// first because CreateFromDirectory refuses to overwrite; a space in the name appears
        /// URL-encoded in the log, e.g. Test%20App.
        /// </summary>
        private static string ServeUpdate(string appName, string files)
        {
            var zip = Path.Combine(Sites.Www, "www.toolsite.example", "update", appName, "update.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(zip));
            File.Delete(zip);
            ZipFile.CreateFromDirectory(files, zip);
            return zip;
        }

        /// <summary>
        /// The exe path is quoted so paths with spaces survive, and no_proxy keeps loopback traffic
        /// off the proxy; the process is returned without waiting.
        /// </summary>
        private static Process Mono(string exe, string args)
        {
            var start = new ProcessStartInfo("mono", $"\"{exe}\" {args}") { UseShellExecute = false };
            start.EnvironmentVariables["http_proxy"] = $"http://127.0.0.1:{Sites.ProxyPort}";
            start.EnvironmentVariables["no_proxy"] = "localhost,127.0.0.1";
            return Process.Start(start);
        }

        [Fact]
        public void NewerVersionShowsTheLabelAndItsReleaseNotesLeadToTheDownloadPage()
        {
            var main = StartMain();
            var label = Get<Label>(main, "lb_Update");
            // The served version 1.1.0 is newer than the running 1.0.0, so the label is shown at
            // start.
            Assert.True(label.Visible);
            Messages.Clear();
            // Answering Yes to the release notes makes the program open the download page.
            Answer = DialogResult.Yes;

            Call(label, "OnClick", EventArgs.Empty);

            // The page is opened through xdg-open; the test waits for that call before reading the
            // messages and the log.
            Sites.WaitForBrowser(1);
            var message = Assert.Single(Messages);
            Assert.Contains("(Version: 1.0.0  -->  Version: 1.1.0)", message);
            Assert.Contains("Die Staffelfilter merken sich jetzt die Crew." + Environment.NewLine + "Kleinere Fehler behoben.", message);
            Assert.Contains("xdg-open: https://www.toolsite.example/serienjunkies-linkgrabber/", Sites.Take());
        }

        [Fact]
        public void SameVersionOrNoServerLeavesTheLabelHidden()
        {
            // An equal version is no update, and 1.0.10 counts as older than 1.1.0.
            Assert.False(Updater.CheckUpdate("Serienjunkies Linkgrabber", "1.1.0").UpdateAvailable);
            Assert.True(Updater.CheckUpdate("Serienjunkies Linkgrabber", "1.0.10").UpdateAvailable);

            var proxy = WebRequest.DefaultWebProxy;
            // An unreachable proxy makes the update check fail; the start must still succeed with
            // the label hidden, and the old proxy is restored afterwards.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                Assert.False(Get<Label>(StartMain(), "lb_Update").Visible);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void GetUpdateFormsEnglishUnpacksTheServedUpdateIntoTheEmptiedFolder()
        {
            var files = Sites.NewFolder();
            Directory.CreateDirectory(Path.Combine(files, "sub"));
            File.WriteAllText(Path.Combine(files, "a.txt"), "neu");
            File.WriteAllText(Path.Combine(files, "sub", "b.txt"), "b");
            ServeUpdate("Test App", files);
            // The target folder already holds alt.txt, whose absence afterwards shows the folder
            // was emptied before unpacking.
            var folder = Path.Combine(Base, "UpdateTempTest");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "alt.txt"), "");

            // The last argument is a folder name under the program folder, here UpdateTempTest.
            Updater.GetUpdateFormsEnglish("Test App", "1.0.0", "UpdateTempTest");

            Assert.Equal(new[] { "a.txt", "sub" }, Names(folder));
            Assert.Equal("neu", File.ReadAllText(Path.Combine(folder, "a.txt")));
            Assert.True(File.Exists(Path.Combine(folder, "sub", "b.txt")));
            Assert.Contains("GET http://www.toolsite.example/update/Test%20App/update.zip 200", Sites.Take());
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FileHelperCopiesItsFolderAfterDeletingTheTargetAndStartsTheProgram()
        {
            var root = Sites.NewFolder();
            var target = Path.Combine(root, "Mein Programm");
            // The helper runs from UpdateTemp inside the program folder and is copied twice, once
            // under its own name and once as "Neu Start.exe" for the later start.
            var helper = Path.Combine(target, "UpdateTemp");
            var other = Path.Combine(root, "Anderes Ziel");
            foreach (var dir in new[] { Path.Combine(target, "sub"), Path.Combine(helper, "lib"), other })
                Directory.CreateDirectory(dir);
            foreach (var file in new[] { "sub/x.txt", "old.txt", "keep.config", "UpdateTemp/new.txt", "UpdateTemp/lib/y.txt" })
                File.WriteAllText(Path.Combine(target, file), file);
            File.WriteAllText(Path.Combine(other, "a.config"), "");
            File.Copy(Path.Combine(Base, "LORLALIN.FileHelper.exe"), Path.Combine(helper, "LORLALIN.FileHelper.exe"));
            File.Copy(Path.Combine(Base, "LORLALIN.FileHelper.exe"), Path.Combine(helper, "Neu Start.exe"));
            var exe = Path.Combine(helper, "LORLALIN.FileHelper.exe");

            // Without -t the parent of the helper's folder is the target: -d clears it except
            // UpdateTemp and keep.config, the helper's folder is copied in without the helper's
            // own exe, and "Neu Start.exe" is started with the -sa text as its arguments.
            Mono(exe, $"-d -s \"Neu Start.exe\" -sa \"-t {root}/gestartet\"").WaitForExit();
            // With -t the named folder is the target, and with -a its .config file is deleted as
            // well.
            Mono(exe, $"-t \"{other}\" -d -a").WaitForExit();

            Assert.Equal(new[] { "Neu Start.exe", "UpdateTemp", "keep.config", "lib", "new.txt" }, Names(target));
            Assert.Equal(new[] { "Neu Start.exe", "lib", "new.txt" }, Names(other));
            Assert.True(File.Exists(Path.Combine(other, "lib", "y.txt")));
            // The started copy copies its folder into root/gestartet; new.txt appearing there
            // shows the -s start happened, and since that process is not waited for, the test
            // polls.
            WaitFor(() => File.Exists(Path.Combine(root, "gestartet", "new.txt")));
        }

        /// <summary>
        /// Ordinal sorting makes the order independent of the file system; capitals sort first,
        /// which is why "Neu Start.exe" and "UpdateTemp" come before "keep.config".
        /// </summary>
        private static string[] Names(string folder)
        {
            var names = Array.ConvertAll(Directory.GetFileSystemEntries(folder), Path.GetFileName);
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        [Fact]
        public void UpdateOnlyInstallsTheUpdateAndTheRestartedProgramEmptiesUpdateTemp()
        {
            // A full copy of the test binaries serves as the installed program, and a second copy
            // plus update-only.txt is served as the update.
            var app = Path.Combine(Sites.NewFolder(), "Serienjunkies Linkgrabber");
            var update = Sites.NewFolder();
            Directory.CreateDirectory(app);
            foreach (var file in Directory.GetFiles(Base))
            {
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
                File.Copy(file, Path.Combine(update, Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(update, "update-only.txt"), "1.1.0");
            ServeUpdate("Serienjunkies Linkgrabber", update);
            var updateTemp = Path.Combine(app, "UpdateTemp");

            try
            {
                // The -UpdateOnly run must end within 30 seconds and must have fetched the served
                // zip.
                Assert.True(Mono(Path.Combine(app, "Serienjunkies Linkgrabber.exe"), "-UpdateOnly").WaitForExit(30000));
                Assert.Contains("GET http://www.toolsite.example/update/Serienjunkies%20Linkgrabber/update.zip 200", Sites.Take());
                // Installing continues after that process ends, so the test polls for
                // update-only.txt in the program folder and for an UpdateTemp emptied by the
                // restarted program.
                WaitFor(() => File.Exists(Path.Combine(app, "update-only.txt")) && Directory.Exists(updateTemp) && Directory.GetFileSystemEntries(updateTemp).Length == 0, 60);
            }
            finally
            {
                // pkill -f ends every process whose command line contains the program path,
                // including the restarted program, even when an assertion failed.
                Process.Start("pkill", $"-f \"{app}\"").WaitForExit();
            }
        }
    }
}
