/*
 * Checks what the main form's start sets up or clears: the SQLite schema it creates or completes,
 * the downloader settings with their encrypted password, and the UpdateTemp folder. Database state
 * is read with Dapper queries over Db, and settings are saved and reloaded before a second start
 * so the checks see stored values rather than form fields.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using LORLALIN.Tools;
using Serienjunkies_LinkGrabber;
using Serienjunkies_LinkGrabber.Properties;
using Xunit;

namespace SerienjunkiesLinkGrabber.Tests
{
    /// <summary>
    /// The program's start: database schema, downloader settings and the leftovers of an update.
    /// </summary>
    public class StartTests : ProgramTest
    {
        [Fact]
        public void FreshStartCreatesTheSchemaAndAsksForASeries()
        {
            StartMain();

            // An empty database makes the start ask for a series link.
            Assert.Contains("Information: Bitte füge einen Serienjunkies Serien Link hinzu.", Messages);
            using (var db = Db())
            {
                // The name filter leaves out SQLite's internal tables, so exactly these three
                // tables must exist.
                Assert.Equal(new[] { "DownloadedEpisodes", "GrabbedSeries", "SeriesOptions" },
                             db.Query<string>("select name from sqlite_master where type = 'table' and name not like 'sqlite%' order by name"));
                Assert.Equal(new[] { "ID", "Name", "URL", "Aktiv" }, db.Query("pragma table_info(GrabbedSeries)").Select(x => (string)x.name));
            }
            // The file on disk does not begin with the header an ordinary SQLite file has.
            Assert.NotEqual("SQLite format 3", new string(File.ReadAllBytes(Globe.Database).Take(15).Select(b => (char)b).ToArray()));
        }

        [Fact]
        public void OlderDatabaseGetsTheMissingTablesAndAktivColumn()
        {
            // Builds a database with only GrabbedSeries, lacking Aktiv, and one row, before the
            // first start.
            Directory.CreateDirectory(Path.GetDirectoryName(Globe.Database));
            using (var db = Db())
            {
                db.Execute("create table GrabbedSeries (ID INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT NOT NULL, URL TEXT NOT NULL)");
                db.Execute("insert into GrabbedSeries (Name, URL) values ('Sternenfahrer', 'http://serienjunkies.org/serie/sternenfahrer')");
            }

            var main = StartMain();

            Assert.Equal("Sternenfahrer", Get<ComboBox>(main, "cb_Serie").Text);
            using (var db = Db())
            {
                // The start added both missing tables and the Aktiv column, filling 1 for the
                // existing row so it stays listed.
                Assert.Equal(2, db.Query<int>("select count(*) from sqlite_master where name in ('SeriesOptions', 'DownloadedEpisodes')").Single());
                Assert.Equal(1, db.Query<int>("select Aktiv from GrabbedSeries").Single());
            }
        }

        [Fact]
        public void DownloaderSettingsStoreThePasswordEncryptedAndEnableTheTargets()
        {
            var main = StartMain();
            // Without downloader settings the target boxes are disabled.
            Assert.False(Get<CheckBox>(main, "cbo_Pyload").Enabled);

            SaveDownloaderSettings("geheim");
            // SetInputs is called again so the boxes reflect the settings just saved.
            Call(main, "SetInputs", true);

            // The stored value is not the password; Security.CurrentUserDecrypt turns it back, and
            // the options dialog shows it decrypted.
            Assert.NotEqual("geheim", Settings.Default.tb_Password);
            Assert.Equal("geheim", Security.CurrentUserDecrypt(Settings.Default.tb_Password));
            Assert.True(Get<CheckBox>(main, "cbo_Pyload").Enabled);
            Assert.True(Get<CheckBox>(main, "cbo_JDownloader").Enabled);
            using (var options = Keep(new frm_Options()))
            {
                options.Show();
                Assert.Equal("geheim", Get<TextBox>(options, "tb_Password").Text);
            }

            // The chosen targets come back at the next start; an empty host keeps its box off.
            Settings.Default.cbo_Pyload = Settings.Default.cbo_JDonwloader = true;
            Settings.Default.Save();
            // The second save keeps the password but leaves jdHost empty, while both stored flags
            // are true.
            SaveDownloaderSettings("geheim", jdHost: "");
            Settings.Default.Reload();
            main = StartMain();
            Call(main, "SetInputs", true);
            // The box with a host stays checked; the one with an empty host is unchecked and
            // disabled although its flag was saved as true.
            Assert.True(Get<CheckBox>(main, "cbo_Pyload").Checked);
            Assert.False(Get<CheckBox>(main, "cbo_JDownloader").Checked);
            Assert.False(Get<CheckBox>(main, "cbo_JDownloader").Enabled);
        }

        [Fact]
        public void StartEmptiesUpdateTemp()
        {
            // UpdateTemp next to the program files, with files both at the top level and in a
            // subfolder.
            var updateTemp = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UpdateTemp");
            Directory.CreateDirectory(Path.Combine(updateTemp, "sub"));
            File.WriteAllText(Path.Combine(updateTemp, "old.dll"), "");
            File.WriteAllText(Path.Combine(updateTemp, "sub", "old.txt"), "");

            StartMain();

            // The folder itself stays and only its contents are removed.
            Assert.True(Directory.Exists(updateTemp));
            Assert.Empty(Directory.GetFileSystemEntries(updateTemp));
        }
    }
}
