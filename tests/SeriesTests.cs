/*
 * Drives the main form and the series dialogs through whole user flows: adding a series by slug or
 * URL, deactivating and deleting it, loading cover, seasons, releases and hoster buttons,
 * filtering releases, and showing the next air date. Each test sets up its state through the
 * inherited start helpers and then asserts on control texts and items, mostly read back through
 * Items. The filter test reloads the settings and starts the form again to prove that choices were
 * saved. The last three tests call private form methods by name to check the download paging, the
 * filter branches and the title parsing case by case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LORLALIN.Wunschliste_de;
using Serienjunkies_LinkGrabber;
using Serienjunkies_LinkGrabber.Logic;
using Serienjunkies_LinkGrabber.Properties;
using Serienjunkies_LinkGrabber.Table_Datafiles;
using Xunit;

namespace SerienjunkiesLinkGrabber.Tests
{
    /// <summary>
    /// Series, grab, filter and air-date jobs against the stand-in sites.
    /// </summary>
    public class SeriesTests : ProgramTest
    {
        /// <summary>
        /// Turns a combo box's items into strings: with no member it uses each item's ToString,
        /// otherwise it reads that property by reflection, so bound lists of GrabbedSeries or
        /// Download can be compared by Name or Title; a property that is missing or not a string
        /// makes the call throw.
        /// </summary>
        private static string[] Items(ComboBox box, string member = null)
        {
            return box.Items.Cast<object>().Select(x => member == null ? x.ToString() : (string)x.GetType().GetProperty(member).GetValue(x)).ToArray();
        }

        [Fact]
        public void NewSeriesIsRecognisedStoredAndRefusedTwice()
        {
            StartMain();
            // Clears what the first start reported, so the assertion below sees exactly the four
            // answers from the saves and AddSeries calls.
            Messages.Clear();
            using (var add = Keep(new frm_AddSerie()))
            {
                add.Show();
                // A bare slug is accepted, and Check only resolves the title into the label
                // without saving, since the later save of the same slug gets no duplicate message.
                Get<TextBox>(add, "tb_Url").Text = "sternenfahrer";
                Get<Button>(add, "btn_Check").PerformClick();
                Assert.Equal("Erkannt als: Sternenfahrer", Get<Label>(add, "lb_SerienTitel").Text);
                // An unknown slug is refused on save, giving the first "Nicht gültig!".
                Get<TextBox>(add, "tb_Url").Text = "gibtsnicht";
                Get<Button>(add, "btn_Save").PerformClick();
                // This save stores Sternenfahrer without any message, which is why the full URL
                // added below counts as already stored.
                Get<TextBox>(add, "tb_Url").Text = "sternenfahrer";
                Get<Button>(add, "btn_Save").PerformClick();
            }
            // A full URL with a trailing slash is stored silently, the same series without the
            // slash is a duplicate, and the same path on another host is not valid.
            AddSeries("http://serienjunkies.org/serie/hafenkante-hamburg/");
            AddSeries("http://serienjunkies.org/serie/sternenfahrer");
            AddSeries("gibtsnicht");
            AddSeries("http://example.com/serie/sternenfahrer");

            // Only the text before the first colon is compared; the sequence shows that successful
            // saves add no message.
            Assert.Equal(new[] { "Nicht gültig!", "Schon vorhanden!", "Nicht gültig!", "Nicht gültig!" }, Messages.Select(x => x.Split(':')[0]));
            var main = StartMain();
            // Hafenkante Hamburg comes first although it was stored second.
            Assert.Equal(new[] { "Hafenkante Hamburg", "Sternenfahrer" }, Items(Get<ComboBox>(main, "cb_Serie"), "Name"));
        }

        [Fact]
        public void InactiveSeriesLeavesTheMainListAndDeleteRemovesIt()
        {
            StartWithSeries("sternenfahrer", "hafenkante-hamburg");
            using (var serien = Keep(new frm_Serien()))
            {
                serien.Show();
                var list = Get<ComboBox>(serien, "cb_Serien");
                // Index 1 is Sternenfahrer, because Hafenkante Hamburg is listed first.
                list.SelectedIndex = 1;
                Get<CheckBox>(serien, "cb_Aktiv").Checked = false;
                // Switching away and back reloads the check box, proving the inactive flag stays
                // with the series and not just in the box.
                list.SelectedIndex = 0;
                list.SelectedIndex = 1;
                Assert.False(Get<CheckBox>(serien, "cb_Aktiv").Checked);
                Assert.Equal(new[] { "Hafenkante Hamburg" }, new ListGrabbedSeries().ListOfGrabbedSeries.Select(x => x.Name));

                list.SelectedIndex = 0;
                // Deleting Hafenkante Hamburg at index 0 leaves only the inactive Sternenfahrer.
                Get<Button>(serien, "btn_Delete").PerformClick();
                Assert.Equal(new[] { "Sternenfahrer" }, Items(list, "Name"));
                Assert.False(((GrabbedSeries)list.SelectedItem).Aktiv);
            }
            StartMain();
            // With only an inactive series left, the start asks for a series link as if none were
            // stored.
            Assert.Contains("Information: Bitte füge einen Serienjunkies Serien Link hinzu.", Messages);
        }

        [Fact]
        public void ChosenSeriesIsGrabbedWithCoverSeasonsReleasesAndHosterButtons()
        {
            var main = StartWithSeries("sternenfahrer");

            Assert.Equal("http://serienjunkies.org/media/sternenfahrer.png", Get<PictureBox>(main, "pb_Cover").ImageLocation);
            Assert.Equal(new[] { "Alle", "Staffel 01", "Staffel 02" }, Items(Get<ComboBox>(main, "cb_Staffel")));
            // The highest season is preselected, so the release list holds only season 02, newest
            // episode first.
            Assert.Equal("Staffel 02", Get<ComboBox>(main, "cb_Staffel").Text);
            Assert.Equal(new[]
            {
                "Sternenfahrer.S02E02.German.WEB.x264-WELLE", "Sternenfahrer.S02E02.German.720p.WEB.x264-NORDLICHT",
                "Sternenfahrer.S02E02.German.1080p.WEB.x264-NORDLICHT", "Sternenfahrer.S02E01.German.720p.WEB.x264-NORDLICHT",
                "Sternenfahrer.S02E01.720p.WEB.x264-WELLE"
            }, Items(Get<ComboBox>(main, "cb_Download"), "Title"));
            // One button per hoster of the release shown in the download box, in the order its
            // links are listed.
            Assert.Equal(new[] { "Download von uploaded", "Download von filer", "Download von rapidgator" },
                         Get<GroupBox>(main, "gb_Downloads").Controls.Cast<Button>().Select(x => x.Text));
            Assert.Equal(new[] { "Alle Hoster", "uploaded", "filer", "rapidgator" }, Items(Get<ComboBox>(main, "cb_Hoster")));
        }

        [Fact]
        public void FiltersAreStoredPerSeasonAndComeBackAfterARestart()
        {
            var main = StartWithSeries("hafenkante-hamburg", "sternenfahrer");
            var staffel = Get<ComboBox>(main, "cb_Staffel");
            var qualli = Get<ComboBox>(main, "cb_Qualli");
            var crew = Get<ComboBox>(main, "cb_Crew");
            // Sternenfahrer is the second entry; the filters below act on its releases.
            Get<ComboBox>(main, "cb_Serie").SelectedIndex = 1;
            WaitIdle(main);

            // Quality index 2 is 720p: of the five season 02 releases, the untagged WEB one and
            // the 1080p one drop out.
            qualli.SelectedIndex = 2;
            Assert.Equal(new[] { "Sternenfahrer.S02E02.German.720p.WEB.x264-NORDLICHT", "Sternenfahrer.S02E01.German.720p.WEB.x264-NORDLICHT", "Sternenfahrer.S02E01.720p.WEB.x264-WELLE" },
                         Items(Get<ComboBox>(main, "cb_Download"), "Title"));
            Assert.Equal(new[] { "Alle", "NORDLICHT", "WELLE" }, Items(crew));
            Get<CheckBox>(main, "cbo_German").Checked = true;
            // Index 2 is WELLE; with German on, nothing is left, because the only 720p WELLE
            // release has no German tag.
            crew.SelectedIndex = 2;
            // Calling OnLeave plays the user leaving the crew box after choosing.
            Call(crew, "OnLeave", EventArgs.Empty);
            Assert.Empty(Items(Get<ComboBox>(main, "cb_Download"), "Title"));
            // Windows raises SelectedIndexChanged when the list empties; Mono does not.
            Call(Get<ComboBox>(main, "cb_Download"), "OnSelectedIndexChanged", EventArgs.Empty);
            Assert.Empty(Get<GroupBox>(main, "gb_Downloads").Controls);
            // NORDLICHT with German gives the two German 720p releases, which are expected again
            // after the season switch and the restart.
            crew.SelectedIndex = 1;
            var filtered = new[] { "Sternenfahrer.S02E02.German.720p.WEB.x264-NORDLICHT", "Sternenfahrer.S02E01.German.720p.WEB.x264-NORDLICHT" };
            Assert.Equal(filtered, Items(Get<ComboBox>(main, "cb_Download"), "Title"));

            // Mono raises Click, not MouseClick, when the season combo is clicked to change it.
            Call(staffel, "OnClick", EventArgs.Empty);
            // Season 01 shows nothing under the filters, and returning to season 02 brings back
            // that season's filtered list.
            staffel.SelectedIndex = 1;
            Assert.Empty(Items(Get<ComboBox>(main, "cb_Download"), "Title"));
            staffel.SelectedIndex = 2;
            Assert.Equal(filtered, Items(Get<ComboBox>(main, "cb_Download"), "Title"));

            // Reload drops in-memory settings, so the new start can only show what was saved:
            // series, quality, German box, crew and the resulting list.
            Settings.Default.Reload();
            main = StartMain();
            Assert.Equal("Sternenfahrer", Get<ComboBox>(main, "cb_Serie").Text);
            Assert.Equal("720p", Get<ComboBox>(main, "cb_Qualli").Text);
            Assert.True(Get<CheckBox>(main, "cbo_German").Checked);
            Assert.Equal("NORDLICHT", Get<ComboBox>(main, "cb_Crew").Text);
            Assert.Equal(filtered, Items(Get<ComboBox>(main, "cb_Download"), "Title"));
        }

        [Fact]
        public void AirDateComesFromWunschlisteOrIsReportedMissing()
        {
            var main = StartWithSeries("sternenfahrer", "hafenkante-hamburg");
            var label = Get<Label>(main, "lb_NextPlay");
            // Hafenkante Hamburg, shown first, has no known air date, so the fallback text is
            // shown.
            Assert.Equal("Kein Ausstrahlungstermin gefunden.", label.Text);

            Get<ComboBox>(main, "cb_Serie").SelectedIndex = 1;
            WaitIdle(main);
            // The text joins weekday, date and time, season and episode in brackets, then the
            // episode title; the wait picture is hidden once it is filled.
            Assert.Equal("Mi. 16.12.2026 20:15 [2|3] Die dunkle Seite", label.Text);
            Assert.False(Get<PictureBox>(main, "pb_NetPlayWait").Visible);

            // Reading the date under en-US must give the same value as under de-DE; the culture is
            // set back before asserting, so a failed date check does not leave en-US in place.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            var next = Wunschliste_de.GetSerienNextPlay("sternenfahrer");
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal(new DateTime(2026, 12, 16, 20, 15, 0), next.DatumZeit);
        }

        [Fact]
        public void GetDownloadsKeepsWholeReleaseBlocksAndStopsAtTheFirstMissingPage()
        {
            var main = StartMain();
            // Taking the request log here leaves only the requests made by GetDownloads for the
            // check at the end.
            Sites.Take();

            var downloads = (List<Download>)Call(main, "GetDownloads", "http://serienjunkies.org/serie/hafenkante-hamburg/", "Hafenkante.");

            // The result has seasons 03 and 01 but no season 02 release, newest season first; each
            // release keeps all of its versions together.
            Assert.Equal(new[]
            {
                "Hafenkante.S03E01.German.720p.HDTV.x264-WELLE", "Hafenkante.S03E01.German.HDTV.x264-WELLE", "Hafenkante.S01E02.German.1080p.WEB.x264-NORDLICHT",
                "Hafenkante.S01E01.German.HDTV.x264-NORDLICHT", "Hafenkante.S01E01.720p.HDTV.x264-WELLE"
            }, downloads.Select(x => x.Title));
            // Each link pairs the hoster name with its URL, in page order.
            Assert.Equal(new[] { "uploaded http://uploaded.example/file/hafenkante-s03e01we0", "filer http://filer.example/file/hafenkante-s03e01we1", "rapidgator http://rapidgator.example/file/hafenkante-s03e01we2" },
                         downloads[0].LinkList.Select(x => x.Hoster + " " + x.Url));
            // Paging reads page/1/ and page/2/ and stops at the 404 of page/3/ without trying
            // further pages.
            Assert.Equal(new[] { "page/1/ 200", "page/2/ 200", "page/3/ 404" },
                         Sites.Take().Where(x => x.Contains("/page/")).Select(x => x.Substring(x.IndexOf("page/"))));
        }

        [Fact]
        public void SetFilterBranches()
        {
            var main = StartWithSeries("hafenkante-hamburg");
            // Five titles cover two seasons, German and untagged language, HDTV, 720p and 1080p,
            // and crews AAA and BBB.
            var list = new[] { "X.S01E01.German.HDTV-AAA", "X.S01E01.720p-BBB", "X.S02E01.German.1080p-AAA", "X.S02E01.German.720p-AAA", "X.S02E02.HDTV-BBB" }
                .Select(x => new Download { Title = x }).ToList();
            // Setting the private DownloadList makes SetFilter work on these titles instead of
            // grabbed releases.
            typeof(frm_Main).GetField("DownloadList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, list);
            var staffel = Get<ComboBox>(main, "cb_Staffel");
            // GetStaffelCount gives Alle, Staffel 01, Staffel 02, so season index 1 is season 01
            // and index 2 is season 02.
            staffel.DataSource = Call(main, "GetStaffelCount", list);
            // Sets the season and quality boxes, calls SetFilter with the same values, and returns
            // the shown titles without their "X." prefix, joined by spaces.
            Func<object, int, int, bool, string, string> filter = (sender, season, quality, german, crew) =>
            {
                staffel.SelectedIndex = season;
                Get<ComboBox>(main, "cb_Qualli").SelectedIndex = quality;
                Call(main, "SetFilter", sender, season, quality, german, crew);
                return string.Join(" ", Items(Get<ComboBox>(main, "cb_Download"), "Title").Select(x => x.Substring(2)));
            };

            // With no filter all five come back in reverse list order.
            Assert.Equal("S02E02.HDTV-BBB S02E01.German.720p-AAA S02E01.German.1080p-AAA S01E01.German.HDTV-AAA S01E01.720p-BBB", filter(null, 0, 0, false, ""));
            Assert.Equal("S02E02.HDTV-BBB S01E01.720p-BBB", filter(null, 0, 0, false, "BBB"));
            // Quality index 1 is HDTV, 2 is 720p and 3 is 1080p, here applied within season 02.
            Assert.Equal("S02E02.HDTV-BBB", filter(null, 2, 1, false, ""));
            Assert.Equal("S02E01.German.720p-AAA", filter(null, 2, 2, false, ""));
            Assert.Equal("S02E02.HDTV-BBB S01E01.German.HDTV-AAA", filter(null, 0, 1, false, ""));
            Assert.Equal("S02E01.German.1080p-AAA", filter(null, 0, 3, false, ""));
            // Season 01 with crew AAA keeps only the AAA release.
            Assert.Equal("S01E01.German.HDTV-AAA", filter(null, 1, 0, false, "AAA"));
            // With the season box as sender, the crew filter is not applied and both season 01
            // releases come back.
            Assert.Equal("S01E01.German.HDTV-AAA S01E01.720p-BBB", filter(staffel, 1, 0, false, "AAA"));
            // German keeps the three German titles, and crew "Alle" filters nothing, like an empty
            // crew.
            Assert.Equal("S02E01.German.720p-AAA S02E01.German.1080p-AAA S01E01.German.HDTV-AAA", filter(null, 0, 0, true, "Alle"));
            // Quality index -1 matches no release.
            Assert.Equal("", filter(null, 0, -1, false, ""));
        }

        [Fact]
        public void SeasonsCrewsAndIdentifierFromTitles()
        {
            var main = StartMain();
            var list = new[] { "X.s03e01-AAA", "X.S10E01 - BBB ", "X.S1E01", "X.S03E02-AAA" }.Select(x => new Download { Title = x }).ToList();

            // Seasons are read from SxxEyy in either case, a duplicate appears once, and "S1E01"
            // with one digit adds no season.
            Assert.Equal(new[] { "Alle", "Staffel 03", "Staffel 10" }, (List<string>)Call(main, "GetStaffelCount", list));
            // The crew is the text after the dash with spaces trimmed; a title without a dash adds
            // none.
            Assert.Equal(new[] { "Alle", "AAA", "BBB" }, (List<string>)Call(main, "GetCrews", list));
            // Identifi is one word of the name followed by a dot: "Grey’s Anatomy" loses the
            // apostrophe, giving "Greys.", and "Disney Micky Maus Wunderhaus" gives "Micky.".
            Assert.Equal("Sternenfahrer.", new GrabbedSeries { Name = "Sternenfahrer" }.Identifi);
            Assert.Equal("Greys.", new GrabbedSeries { Name = "Grey’s Anatomy" }.Identifi);
            Assert.Equal("Micky.", new GrabbedSeries { Name = "Disney Micky Maus Wunderhaus" }.Identifi);
        }
    }
}
