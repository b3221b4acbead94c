/*
 * Checks the main window's send paths end to end. Each test starts with one added series and saved
 * downloader settings, checks the targets, and clicks a hoster or season button. It then compares
 * what the local server and the xdg-open log recorded, the message boxes shown and the
 * DownloadedEpisodes table.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using Serienjunkies_LinkGrabber;
using Xunit;

namespace SerienjunkiesLinkGrabber.Tests
{
    /// <summary>
    /// Sending links to the browser, pyLoad and JDownloader stand-ins.
    /// </summary>
    public class SendTests : ProgramTest
    {
        /// <summary>
        /// Only the password varies, and the server accepts only the one on its command line. The
        /// final Take drops setup output so asserts see just the click.
        /// </summary>
        private frm_Main StartWithTargets(string password, bool browser, bool pyload, bool jdownloader)
        {
            var main = StartWithSeries("sternenfahrer");
            SaveDownloaderSettings(password);
            Call(main, "SetInputs", true);
            Get<CheckBox>(main, "cbo_Browser").Checked = browser;
            Get<CheckBox>(main, "cbo_Pyload").Checked = pyload;
            Get<CheckBox>(main, "cbo_JDownloader").Checked = jdownloader;
            Sites.Take();
            return main;
        }

        /// <summary>
        /// The cast goes by position, so index must point at a Button among the controls of
        /// gb_Downloads.
        /// </summary>
        private static void ClickHoster(frm_Main main, int index)
        {
            ((Button)Get<GroupBox>(main, "gb_Downloads").Controls[index]).PerformClick();
        }

        [Fact]
        public void HosterButtonSendsItsLinkToEveryChosenTarget()
        {
            var main = StartWithTargets("geheim", true, true, true);

            ClickHoster(main, 0);
            // The browser script logs from a separate process, so the test waits for its entry
            // before reading output.
            Sites.WaitForBrowser(1);

            const string link = "http://uploaded.example/file/sternenfahrer-s02e02we0";
            var output = Sites.Take();
            Assert.Contains("pyLoad login pyuser accepted", output);
            // Expects exactly one package, whatever its id, named after the link and holding only
            // that link.
            Assert.Single(output, x => x.StartsWith("pyLoad package ") && x.EndsWith($" name \"{link}\" links [\"{link}\"] dest 1"));
            Assert.Contains($"JDownloader from Serienjunkies Linkgrabber urls {link}", output);
            Assert.Contains($"xdg-open: {link}", output);
            // Shows one success box even though three targets received the link.
            Assert.Equal(new[] { "Erfoglreich: Der Download wurde erfolgreich hinzugefügt!" }, Messages);
        }

        [Fact]
        public void WrongPyloadPasswordOrNoTargetIsReported()
        {
            var main = StartWithTargets("falsch", false, true, false);

            ClickHoster(main, 0);

            var output = Sites.Take();
            Assert.Contains("pyLoad login pyuser refused", output);
            // A refused login still leads to an addPackage call, which the server refuses. The
            // program shows one error and records nothing.
            Assert.Contains("pyLoad addPackage refused: no valid session", output);
            Assert.StartsWith("Fehler!: ", Assert.Single(Messages));
            using (var db = Db())
                Assert.Equal(0, db.Query<int>("select count(*) from DownloadedEpisodes").Single());

            Get<CheckBox>(main, "cbo_Pyload").Checked = false;
            ClickHoster(main, 0);
            Assert.Equal("Ups!: Es wurde keine Aktion gewählt!", Messages.Last());
        }

        [Fact]
        public void SentReleaseStaysMarkedAsLoaded()
        {
            var main = StartWithTargets("geheim", true, false, false);
            var releases = Get<ComboBox>(main, "cb_Download");
            var marker = Get<Label>(main, "lb_BereitGeladen");
            // The marker follows the selected release, and after a restart with the same data
            // folder it still shows for the sent one.
            releases.SelectedIndex = 2;
            Assert.False(marker.Visible);

            ClickHoster(main, 1);
            Assert.True(marker.Visible);
            releases.SelectedIndex = 1;
            Assert.False(marker.Visible);
            releases.SelectedIndex = 2;
            Assert.True(marker.Visible);

            main = StartMain();
            Get<ComboBox>(main, "cb_Download").SelectedIndex = 2;
            Assert.True(Get<Label>(main, "lb_BereitGeladen").Visible);
        }

        [Fact]
        public void StaffelDownloadSendsTheFilteredSeasonOldestFirst()
        {
            var main = StartWithTargets("geheim", false, false, true);
            Get<ComboBox>(main, "cb_Staffel").SelectedIndex = 1;
            var hoster = Get<ComboBox>(main, "cb_Hoster");
            var download = Get<Button>(main, "btn_DownloadStaffel");

            // Index 2 here is the filer hoster. Season 1 sends three links in the asserted order,
            // and the database holds those three release names.
            hoster.SelectedIndex = 2;
            Assert.Equal("filer", hoster.Text);
            download.PerformClick();
            Assert.Equal(new[] { "sternenfahrer-s01e01we1", "sternenfahrer-s01e01no1", "sternenfahrer-s01e02we1" },
                         Sites.Take().Where(x => x.StartsWith("JDownloader")).Select(x => x.Split('/').Last()));
            using (var db = Db())
                Assert.Equal(new[] { "Sternenfahrer.S01E01.720p.HDTV.x264-WELLE", "Sternenfahrer.S01E01.German.1080p.BluRay.x264-NORDLICHT", "Sternenfahrer.S01E02.German.WEB.x264-WELLE" },
                             db.Query<string>("select distinct Episode from DownloadedEpisodes order by Episode"));

            // Index 0 sends seven links. Each season download shows one success box, so there are
            // two in all.
            hoster.SelectedIndex = 0;
            download.PerformClick();
            Assert.Equal(7, Sites.Take().Count(x => x.StartsWith("JDownloader")));
            Assert.Equal(new[] { "Erfoglreich: Der Staffel Download wurde erfolgreich hinzugefügt!" }, Messages.Distinct());
            Assert.Equal(2, Messages.Count);
        }

        [Fact]
        public void DonationPictureAndLinksOpenTheBrowser()
        {
            var main = StartMain();
            // OnClick and OnLinkClicked are protected, so Call invokes them by reflection and
            // raises the same events a real click would.
            Call(Get<PictureBox>(main, "pb_Spenden"), "OnClick", EventArgs.Empty);
            using (var spenden = Keep(new frm_Spenden()))
            {
                spenden.Show();
                Call(Get<PictureBox>(spenden, "pictureBox1"), "OnClick", EventArgs.Empty);
                foreach (var name in new[] { "linkLabel1", "linkLabel2" })
                {
                    var link = Get<LinkLabel>(spenden, name);
                    Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                }
            }

            // Expects four URLs: two from the pictures, which share one address, and one from each
            // link. Ordinal sorting makes the check independent of launch order.
            Sites.WaitForBrowser(4);
            Assert.Equal(new[] { "http://artwork.example/?p=8119", "https://code.example/linkgrabber/LICENSE.md", "https://www.paypal.me/ExampleDonor", "https://www.paypal.me/ExampleDonor" },
                         Sites.Take().Where(x => x.StartsWith("xdg-open: ")).Select(x => x.Substring(10)).OrderBy(x => x, StringComparer.Ordinal));
        }
    }
}
