/*
 * Main window that lists series stored in a local SQLite database and scrapes the selected series'
 * paged web listing for releases and their hoster links. It sends chosen links to the browser, a
 * pyload server or a JDownloader host. Choosing a series starts bg_Grabber (GetDownloads) and
 * bg_NextPlay. When the grab completes, DownloadList holds every release and the season, episode,
 * crew and hoster lists are rebuilt from it. SetFilter narrows DownloadList into cb_Download, and
 * SetSettings saves per-season filter choices whenever the wired controls are clicked or left.
 * Sent releases go into DownloadedEpisodes, which drives the "Bereits geladen" marker.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Dapper;
using Gurock.SmartInspect;
using LORLALIN.Tools;
using LORLALIN.Updater;
using LORLALIN.Wunschliste_de;
using Serienjunkies_LinkGrabber.Logic;
using Serienjunkies_LinkGrabber.Properties;
using Serienjunkies_LinkGrabber.Table_Datafiles;


namespace Serienjunkies_LinkGrabber
{
    public partial class frm_Main : Form
    {
        #region Variables

        /// <summary>
        /// Full, unfiltered result of the last grab, assigned only in
        /// bg_Grabber_RunWorkerCompleted; SetFilter and Download_Clicked read it, so it is null
        /// until the first grab has finished.
        /// </summary>
        private List<Download> DownloadList;
        private IContainer components;
        private ComboBox cb_Serie;
        private BackgroundWorker bg_Grabber;
        private ComboBox cb_Download;
        private ComboBox cb_Staffel;
        private ComboBox cb_Qualli;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private PictureBox pb_Cover;
        private Label lb_Update;
        private Label lb_version;
        private CheckBox cbo_Browser;
        private CheckBox cbo_Pyload;
        private GroupBox groupBox2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem einstellungenToolStripMenuItem;
        private ToolStripMenuItem pyloadEinstellungenToolStripMenuItem;
        private ToolStripMenuItem serienVerwaltenToolStripMenuItem;
        private ToolStripMenuItem spendenToolStripMenuItem;
        private CheckBox cbo_German;
        private ComboBox cb_Crew;
        private Label label6;
        private CheckBox cbo_JDownloader;
        private Button btn_DownloadStaffel;
        private ComboBox cb_Hoster;
        private GroupBox groupBox3;
        private PictureBox pb_Spenden;
        private GroupBox gb_Downloads;
        private BackgroundWorker bg_UpdateCheck;
        private Label lb_BereitGeladen;
        private BackgroundWorker bg_NextPlay;
        private GroupBox groupBox1;
        private Label lb_NextPlay;
        private PictureBox pb_NetPlayWait;

        /// <summary>
        /// True only until the first cb_Serie selection change, which then replaces the selection
        /// with the index saved in the settings.
        /// </summary>
        private bool appNowStarting = true;

        #endregion

        #region Constructor

        public frm_Main()
        {
            SiAuto.Si.AppName = "Serienjunkies LinkGrabber";
            SiAuto.Si.Enabled = true;
            SiAuto.Main.LogMessage("Starting Serienjunkies LinkGrabber");

            // With "-UpdateOnly" on the command line, GetUpdate runs before any control exists and
            // ends the process with Environment.Exit, so nothing below runs in that case.
            var commandLineArgs = Environment.GetCommandLineArgs();
            if (commandLineArgs.Contains("-UpdateOnly"))
                GetUpdate();

            InitializeComponent();

            // Replaces the designer's placeholder text with the running assembly's version.
            lb_version.Text = $"Version:{Assembly.GetExecutingAssembly().GetName().Version}";

            // The update check runs on a worker; bg_UpdateCheck_RunWorkerCompleted shows lb_Update
            // if a newer version was found.
            bg_UpdateCheck.RunWorkerAsync();
            SiAuto.Main.LogMessage("UpdateCheck");

            // Upgrade pulls values over from the settings of a previous version; clearing and
            // saving the flag keeps this to one run after each install.
            if (Settings.Default.UpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                Settings.Default.Save();
            }

            // Runs before Load, which reads GrabbedSeries, so the tables exist on a first start.
            CheckDatabase();
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Also called with null arguments after the series management dialog closes, so it must
        /// cope with being run again on a filled form.
        /// </summary>
        private void frm_Main_Load(object sender, EventArgs e)
        {

            // Removes whatever an earlier update left in UpdateTemp.
            if (Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateTemp")))
            {
                Files.CleanFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateTemp"), true);
            }

            var serien = new ListGrabbedSeries(false);

            // The index saved in Settings.Default.cb_Serie refers to this name-sorted order.
            var shows = serien.ListOfGrabbedSeries.OrderBy(x => x.Name).ToList();
            if (shows.Count > 0)
            {
                cb_Serie.DataSource = shows;
                // Inputs stay disabled in both branches; only bg_Grabber_RunWorkerCompleted turns
                // them back on.
                SetInputs(false);
            }
            else
            {
                SetInputs(false);

                //Damit ein eventuelles Vorschau-Bild gelöscht wird wenn die Serie entfernt wurde
                this.pb_Cover.Image = null;

                MessageBox.Show("Bitte füge einen Serienjunkies Serien Link hinzu.", @"Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            cb_Serie.Focus();
        }

        #endregion

        #region Funktionen
        /// <summary>
        /// Ensures the database file and its tables exist. A missing file is either copied once
        /// from the old location or created with the two base tables; the checks after that add any
        /// missing table or column, so they are safe to run on every start.
        /// </summary>
        private void CheckDatabase()
        {
            SiAuto.Main.LogMessage("CheckDatabase...");
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Globe.Database));

            if (!File.Exists(Globe.Database))
            {
                // A copied old database may lack newer tables or the Aktiv column; the checks
                // below add them.
                if (Settings.Default.CopyOldDbReqired && File.Exists(Globe.OLD_Database))
                {
                    File.Copy(Globe.OLD_Database, Globe.Database, true);
                    Settings.Default.CopyOldDbReqired = false;
                }
                else
                {
                    // Opening a connection on a missing file makes SQLite create it; Dapper opens
                    // and closes the connection around each Execute.
                    using (var connection = new SQLiteConnection(Globe.ConnetionsString))
                    {
                        connection.Execute(@"create table GrabbedSeries (
                                            ID INTEGER PRIMARY KEY AUTOINCREMENT,
                                            Name TEXT NOT NULL,
                                            URL TEXT NOT NULL)");
                        connection.Execute(@"create table SeriesOptions (
                                            ID INTEGER PRIMARY KEY AUTOINCREMENT,
                                            SeriesID INTEGER,
                                            Season INTEGER,
                                            Quality INTEGER,
                                            German INTEGER,
                                            Crew TEXT)");
                    }

                }
            }

            using (var connection = new SQLiteConnection(Globe.ConnetionsString))
            {
                // Each check counts matching rows in sqlite_master; zero means the table is
                // missing and it is created.
                if (connection.Query<int>(@"SELECT Count(*) FROM sqlite_master WHERE type = 'table' AND name = 'SeriesOptions'").FirstOrDefault() == 0)
                    connection.Execute(@"create table SeriesOptions (
                                            ID INTEGER PRIMARY KEY AUTOINCREMENT,
                                            SeriesID INTEGER,
                                            Season INTEGER,
                                            Quality INTEGER,
                                            German INTEGER,
                                            Crew TEXT)");

                // Detects the column by text in the stored CREATE statement, which SQLite rewrites
                // after ADD COLUMN, so later starts find it; existing rows get Aktiv = 1.
                if (connection.Query<int>(@"SELECT Count(*) FROM sqlite_master WHERE type = 'table' AND name = 'GrabbedSeries' and sql like '%Aktiv INTEGER%'").FirstOrDefault() == 0)
                    connection.Execute(@"ALTER TABLE GrabbedSeries ADD COLUMN Aktiv INTEGER DEFAULT 1");

                if (connection.Query<int>(@"SELECT Count(*) FROM sqlite_master WHERE type = 'table' AND name = 'DownloadedEpisodes'").FirstOrDefault() == 0)
                    connection.Execute(@"create table DownloadedEpisodes (
                                            ID INTEGER PRIMARY KEY AUTOINCREMENT,
                                            Episode TEXT,
                                            Downloaded INTEGER)");

            }
            // This change is written to disk only by a later Settings.Default.Save call, such as
            // the one in SetSettings.
            Settings.Default.CopyOldDbReqired = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs on the bg_Grabber thread. It fetches url/page/1/, url/page/2/, ... and concatenates
        /// the HTML until a request throws, then cuts the text into blocks at
        /// "&lt;p&gt;&lt;strong&gt;". It keeps only blocks that start with indent and end with
        /// "&lt;/p&gt;\n". Each kept block becomes one Download: its first line is the title, and
        /// every later line whose first token starts with "http" becomes a Link (token 0 is the
        /// URL, token 1 the hoster).
        /// </summary>
        private List<Download> GetDownloads(string url, string indent)
        {
            SiAuto.Main.LogMessage("Grabbing Downloadslinks");
            var html = string.Empty;
            try
            {
                // UTF-8 so umlauts in titles are read correctly.
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    if (client.Proxy != null)
                    {
                        client.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    client.Headers.Add("User-Agent",
                        "Mozilla/5.0 (compatible; MSIE 10.6; Windows NT 6.1; Trident/5.0; InfoPath.2; SLCC1; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET CLR 2.0.50727) 3gpp-gba UNTRUSTED/1.0");
                    client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

                    var i = 1;

                    // The only way out is the WebException from the first page that cannot be
                    // loaded; pages read before it stay in html.
                    while (true)
                    {
                        html += client.DownloadString($"{url}/page/{i}/");
                        i++;
                    }
                }
            }
            catch (WebException ex)
            {
                // A 404 is the normal end of paging and is not logged. Other protocol errors are
                // logged, while timeouts or failed name lookups end the loop silently with
                // whatever was read so far.
                if (ex.Status == WebExceptionStatus.ProtocolError && ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode != HttpStatusCode.NotFound)
                {
                    SiAuto.Main.LogException(ex);
                }
            }

            var resultText = WebUtility.HtmlDecode(html);

            try
            {
                // Any failure here, for example when no cover marker is found, is logged and the
                // cover picture is left unchanged.
                pb_Cover.ImageLocation = GetImageLink(resultText).AbsoluteUri;
            }
            catch (Exception ex)
            {
                SiAuto.Main.LogException(ex);
            }

            var myList = resultText.Split(new[] { "<p><strong>" }, StringSplitOptions.None).ToList().Where(x => x.StartsWith(indent)).ToList().Where(x => x.EndsWith("</p>\n")).ToList();
            var temp_list = new List<string>();

            var result_list = new List<Download>();

            foreach (var item in myList)
            {
                temp_list.Add(item.Replace("</strong>", "").Replace("<br />", "").Replace("<strong>", "").Replace("Download:", "").Replace(" <a href=\"", "").Replace("\" target=\"_blank\">hier</a> |", "").Replace("</p>", ""));
            }

            //Links to downloadable URL's
            foreach (var dl in temp_list)
            {
                var temp_dl_item = new Download();

                // Empty entries are dropped, so the trailing newline adds no line; entry 0 is the
                // title.
                var isolation = dl.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                temp_dl_item.Title = isolation[0];
                // index goes to 1 on the title line and stays there, so only the title is skipped.
                var index = 0;
                try
                {
                    foreach (var item in isolation)
                    {
                        if (index > 0)
                        {
                            // A link line without a space makes Split(' ')[1] throw; the catch
                            // below then drops the whole release, not just that line, and logs its
                            // lines.
                            if (item.Split(' ')[0].ToLower().StartsWith("http"))
                            {
                                var link = new Link
                                {
                                    Hoster = item.Split(' ')[1],
                                    Url = new Uri(item.Split(' ')[0])
                                };

                                temp_dl_item.LinkList.Add(link);
                            }
                        }
                        else
                            index++;
                    }
                    result_list.Add(temp_dl_item);
                }
                catch (Exception ex)
                {
                    SiAuto.Main.LogArray("GetDownloads:URL_Array", isolation);
                    SiAuto.Main.LogException(ex);
                }
            }

            return result_list;
        }
        #endregion


        #region Events

        private void cb_Serie_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the saved index differs from the current one, this assignment raises the event
            // again. The nested call saves and starts both workers, and when this call resumes it
            // finds them busy.
            if (appNowStarting)
            {
                appNowStarting = false;
                cb_Serie.SelectedIndex = Settings.Default.cb_Serie;
            }

            // The selection is saved on every change, not only when the form closes.
            Settings.Default.cb_Serie = cb_Serie.SelectedIndex;
            Settings.Default.Save();

            var grabbedShow = (GrabbedSeries)cb_Serie.SelectedItem;
            // Resets quality to "Alle"; the assignment can raise cb_Qualität_SelectedIndexChanged
            // and refilter the previous series' list.
            cb_Qualli.SelectedIndex = 0;

            // A change made while a grab is still running starts no new grab; the result of the
            // running one is shown.
            if (bg_Grabber.IsBusy == false)
            {
                SetInputs(false);
                pb_Cover.SizeMode = PictureBoxSizeMode.CenterImage;
                pb_Cover.Image = Resources.wait;
                // The series object is passed in so the worker does not read controls.
                bg_Grabber.RunWorkerAsync(grabbedShow);
            }

            //Next Playtime
            pb_NetPlayWait.Visible = true;
            // The lookup key is the lowercase series name; pb_NetPlayWait is hidden again in
            // bg_NextPlay_RunWorkerCompleted.
            if (bg_NextPlay.IsBusy == false)
                bg_NextPlay.RunWorkerAsync(grabbedShow.Name.ToLower());
        }

        private void bg_Grabber_DoWork(object sender, DoWorkEventArgs e)
        {
            var grabbedShow = (GrabbedSeries) e.Argument;
            e.Result = GetDownloads(grabbedShow.URL, grabbedShow.Identifi);
        }

        /// <summary>
        /// Reading e.Result rethrows any exception raised in DoWork. Binding cb_Download and
        /// setting cb_Staffel both raise their change handlers, and those rebuild the hoster
        /// buttons and the filter.
        /// </summary>
        private void bg_Grabber_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DownloadList = (List<Download>)e.Result;
            cb_Download.DataSource = DownloadList;
            cb_Staffel.DataSource = GetStaffelCount(DownloadList);
            // GetStaffelCount lists seasons in ascending order after "Alle", so this picks the
            // highest season, or "Alle" when no season was found.
            cb_Staffel.SelectedIndex = cb_Staffel.Items.Count - 1;
            SetInputs(true);
        }
        /// <summary>
        /// Crew is the text after the last '-' of each title, e.g. "Show.S01E01.720p-CREW" gives
        /// "CREW". Titles without '-' are skipped and duplicates removed. Reverse, Add, Reverse
        /// puts "Alle" at index 0 and keeps the order of the rest.
        /// </summary>
        private object GetCrews(List<Download> downloadList)
        {
            var crews = downloadList.Where(x => x.Title.Contains('-')).Select(x => x.Title.Split('-').Last().Trim()).Distinct().ToList();
            crews.Reverse();
            crews.Add("Alle");
            crews.Reverse();
            return crews;
        }

        /// <summary>
        /// Same layout as GetCrews but without Distinct; btn_DownloadStaffel_Click treats index 0,
        /// "Alle Hoster", as no hoster filter.
        /// </summary>
        private object GetHoster(List<Link> linkList)
        {
            var hoster = linkList.Select(x => x.Hoster).ToList();
            hoster.Reverse();
            hoster.Add("Alle Hoster");
            hoster.Reverse();
            return hoster;
        }

        private void cb_Download_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A filter that leaves no releases selects nothing: no hoster buttons, no marker.
            var downloadItem = (Download)cb_Download.SelectedItem ?? new Download();

            cb_Hoster.DataSource = GetHoster(downloadItem.LinkList);
            var offset = 212;
            // The old buttons and their fonts are disposed before clearing, because Clear only
            // removes them from the group.
            foreach (var control in gb_Downloads.Controls.Cast<Control>().ToList()) { control.Dispose(); control.Font.Dispose(); }
            gb_Downloads.Controls.Clear();
            var increaseTop = 0;
            var increaseLeft = 0;

            foreach (var link in downloadItem.LinkList)
            {
                // Buttons step 212 px to the right (202 width plus 10 gap), at x = 8, 220, 432.
                // When the fourth button is added, x restarts at 8 on a row 33 px lower.
                if (gb_Downloads.Controls.Count == 3)
                {
                    increaseTop = 33;
                    increaseLeft = 0;
                }

                var button = new Button
                {
                    BackColor = Color.WhiteSmoke,
                    FlatStyle = FlatStyle.Flat,
                    Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0),
                    Location = new Point(8 + increaseLeft, 15 + increaseTop),
                    Name = "btn_Download"+link.Hoster,
                    Size = new Size(202, 23),
                    TabIndex = 10019,
                    Text = "Download von " + link.Hoster,
                    UseVisualStyleBackColor = false
                };
                // Each lambda captures its own link. The combobox's sender is passed on, and the
                // bool result is not used.
                button.Click += (buttonSender, args) => { Download_Clicked(sender, args, link.Url.AbsoluteUri); };
                gb_Downloads.Controls.Add(button);
                increaseLeft = increaseLeft + offset;
            }

            //Wurde die Folge bereits runtergeladen
            using (var connection = new SQLiteConnection(Globe.ConnetionsString))
            {
                // Exact title match; any row with Downloaded = 1 shows the marker.
                var isAlreadyDownloaded = connection.Query<int>(@"Select count(*) from DownloadedEpisodes where Episode = @name and Downloaded = 1", new { name = downloadItem.Title }).FirstOrDefault();
                lb_BereitGeladen.Visible = isAlreadyDownloaded > 0;
            }
        }

        private void cb_Qualität_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the current crew text, so a quality change does not reset the crew filter.
            SetFilter(sender, cb_Staffel.SelectedIndex, cb_Qualli.SelectedIndex, cbo_German.Checked, cb_Crew.Text);
        }
        private void cb_Staffel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filters first with the crew cleared, then applies the options saved for this series
            // and season, if any.
            SetFilter(sender, cb_Staffel.SelectedIndex, cb_Qualli.SelectedIndex, cbo_German.Checked, "");

            using (var connection = new SQLiteConnection(Globe.ConnetionsString))
            {
                // Season here is the index in cb_Staffel, so 0 stands for "Alle", not for a season
                // number.
                var showsOptions = connection.Query(@"SELECT * FROM SeriesOptions where SeriesID=@sid and Season=@snr", new { sid = ((GrabbedSeries)cb_Serie.SelectedItem).ID, snr = cb_Staffel.SelectedIndex }).FirstOrDefault();
                if (showsOptions != null)
                {
                    SetFilter(sender, cb_Staffel.SelectedIndex, (int)showsOptions.Quality, Convert.ToBoolean(showsOptions.German), showsOptions.Crew);
                    // These assignments can raise their own change handlers, which filter once
                    // more with the restored values.
                    cb_Qualli.SelectedIndex = (int)showsOptions.Quality;
                    cbo_German.Checked = Convert.ToBoolean(showsOptions.German);
                    // IndexOf gives -1 when the saved crew is no longer in the list, which clears
                    // the selection.
                    cb_Crew.SelectedIndex = cb_Crew.Items.IndexOf(showsOptions.Crew);
                }
            }

        }
        private void cb_Crew_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty crew matches every title, because Contains("") is always true.
            if (cb_Crew.Text == "Alle")
                SetFilter(sender, cb_Staffel.SelectedIndex, cb_Qualli.SelectedIndex, cbo_German.Checked, "");
            else
                SetFilter(sender, cb_Staffel.SelectedIndex, cb_Qualli.SelectedIndex, cbo_German.Checked, cb_Crew.Text);
        }

        private void cb_German_CheckedChanged(object sender, EventArgs e)
        {
            SetFilter(sender, cb_Staffel.SelectedIndex, cb_Qualli.SelectedIndex, cbo_German.Checked, cb_Crew.Text);
        }

        /// <summary>
        /// Sends one link to every checked target and records the release that holds it. Any
        /// exception, or no checked target, shows a message and returns false before that.
        /// </summary>
        private bool Download_Clicked(object sender, EventArgs e, string linkURL, bool messageResponse = true)
        {
            try
            {
                if (cbo_Pyload.Checked)
                {
                    using (WebClient client = new WebClient())
                    {
                        // The login reply is used as the session id after its quotes are removed;
                        // a failed login throws into the catch below.
                        client.Headers.Add(HttpRequestHeader.Cookie, "beaker.session.id=" + SendPyloadLoginData(Settings.Default.tb_User, Security.CurrentUserDecrypt(Settings.Default.tb_Password)).Replace("\"", ""));
                        // Adds one package named after the link that holds that single link.
                        string getUrl = HttpUtility.UrlDecode(Settings.Default.tb_PyloadUrl + "/api/addPackage?name=\"" + linkURL + "\"&links=[\"" + linkURL + "\"]&dest=1");
                        client.DownloadString(getUrl);
                    }
                }

                if (cbo_Browser.Checked)
                {
                    Globe.OpenUrl(@linkURL);
                    cb_Download.Focus();
                }

                if (cbo_JDownloader.Checked)
                {
                    using (WebClient c = new WebClient())
                    {
                        var values = new NameValueCollection
                        {
                            {"source", Text},
                            {"urls", linkURL}
                        };

                        // Posts the form fields source (the window title) and urls to port 9666 of
                        // the configured host.
                        c.UploadValues("http://" + Settings.Default.tb_JDownloaderHost + ":9666/flash/add", values);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @"Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SiAuto.Main.LogException(ex);
                return false;
            }

            // Only the API targets get a success box; browser-only sends show none, and batch
            // sends pass false and show one summary instead.
            if (messageResponse)
                if (cbo_Pyload.Checked || cbo_JDownloader.Checked)
                {
                    MessageBox.Show(@"Der Download wurde erfolgreich hinzugefügt!", @"Erfoglreich", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    cb_Download.Focus();
                }

            // This check comes after the try, so in this case nothing was sent and nothing is
            // recorded.
            if (!cbo_Pyload.Checked && !cbo_Browser.Checked && !cbo_JDownloader.Checked)
            {
                MessageBox.Show(@"Es wurde keine Aktion gewählt!", @"Ups!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cbo_Pyload.Focus();
                return false;
            }

            //Episode auf geladen setzen
            using (var connection = new SQLiteConnection(Globe.ConnetionsString))
            {
                // The title comes from the first release in DownloadList that holds this URL.
                // Sending again adds another row, and the marker query only needs a count above
                // zero.
                connection.Execute(@"INSERT INTO DownloadedEpisodes
                                (Episode, Downloaded)
                              VALUES
                                (@episode, 1)", new { episode = DownloadList.First(x => x.LinkList.Any(y => y.Url.AbsoluteUri == linkURL)).Title });
            }

            lb_BereitGeladen.Visible = true;
            return true;
        }

        /// <summary>
        /// Posts url-encoded credentials to the configured pyload URL plus "/api/login" and returns
        /// the raw reply body. Errors from GetRequestStream or GetResponse reach the caller's
        /// catch.
        /// </summary>
        private string SendPyloadLoginData(string username, string password)
        {
            var request = (HttpWebRequest)WebRequest.Create(Settings.Default.tb_PyloadUrl + "/api/login");

            // Set the Method property of the request to POST.            
            CookieContainer cookies = new CookieContainer();
            // A cookie container is needed for the request to take cookies from the reply.
            request.CookieContainer = cookies;
            request.Method = "POST";
            string requestData = "username=" + WebUtility.UrlEncode(username) + "&password=" + WebUtility.UrlEncode(password);
            // Create POST data and convert it to a byte array.                  
            byte[] byteArray = Encoding.UTF8.GetBytes(requestData);
            // Set the ContentType property of the WebRequest.            
            request.ContentType = @"application/x-www-form-urlencoded";
            // Set the ContentLength property of the WebRequest.            
            request.ContentLength = byteArray.Length;
            // Get the request stream.            
            Stream dataStream = request.GetRequestStream();
            // Write the data to the request stream.            
            dataStream.Write(byteArray, 0, byteArray.Length);
            // Close the Stream object.            
            dataStream.Close();
            // Get the response.            
            WebResponse response = request.GetResponse();

            // Get the stream containing content returned by the server.            
            Stream responseStream = response.GetResponseStream();
            // Open the stream using a StreamReader for easy access.            
            StreamReader reader = new StreamReader(responseStream);
            // Read the content.            
            string responseFromServer = reader.ReadToEnd();
            // Cleanup the streams and the response.
            reader.Close();
            responseStream.Close();
            response.Close();

            return responseFromServer;
        }

        /// <summary>
        /// Checks s00 to s99 in the lowercase titles; a title holding "S03E01" adds "Staffel 03".
        /// The result starts with "Alle" and the seasons follow in ascending order. SetFilter later
        /// takes the part after the space ("03") and searches for "s03".
        /// </summary>
        private List<string> GetStaffelCount(List<Download> _list)
        {
            var counter = 0;
            var result = new List<string> {"Alle"};
            while (counter < 100)
            {
                if (_list.FindIndex(x => x.Title.ToLower().Contains(string.Format("s{0:00}", counter))) != -1)
                    result.Add(string.Format("Staffel {0:00}", counter));

                counter++;
            }
            return result;
        }

        private void SetInputs(bool enabled)
        {
            // One chained assignment sets every input to the same state.
            gb_Downloads.Enabled = cb_Staffel.Enabled = btn_DownloadStaffel.Enabled = cb_Hoster.Enabled = cb_Qualli.Enabled = cb_Download.Enabled = cb_Serie.Enabled = cbo_German.Enabled = cb_Crew.Enabled = enabled;

            // On enabling, the target checkboxes are restored from the settings.
            if (enabled)
            {
                cbo_Browser.Enabled = true;
                cbo_Browser.Checked = Settings.Default.cbo_Browser;

                // Without a pyload URL the box is both disabled and unchecked, so Download_Clicked
                // cannot try that target.
                if (string.IsNullOrWhiteSpace(Settings.Default.tb_PyloadUrl))
                {
                    cbo_Pyload.Enabled = cbo_Pyload.Checked = false;
                }
                else
                {
                    cbo_Pyload.Enabled = true;
                    cbo_Pyload.Checked = Settings.Default.cbo_Pyload;
                }

                if (string.IsNullOrWhiteSpace(Settings.Default.tb_JDownloaderHost))
                {
                    cbo_JDownloader.Enabled = cbo_JDownloader.Checked = false;
                }
                else
                {
                    cbo_JDownloader.Enabled = true;
                    cbo_JDownloader.Checked = Settings.Default.cbo_JDonwloader;
                }
            }
            else
            {
                cbo_Browser.Enabled = cbo_Pyload.Enabled = cbo_JDownloader.Enabled = false;
            }
        }

        /// <summary>
        /// Builds the list shown in cb_Download from DownloadList. Quality index 0 is "Alle". Index
        /// 1 ("SD") keeps titles with neither "720p" nor "1080p". Indexes 2 and 3 keep titles
        /// containing the selected item's text. A season above 0 also requires "s" plus its number.
        /// Crew is matched with Contains on the text after the last '-'. Example: "Staffel 02" with
        /// "720p" keeps titles containing both "720p" and "s02".
        /// </summary>
        private void SetFilter(object sender, int filterStaffel, int filterQualli, bool german, string crew)
        {
            List<Download> list = new List<Download>();

            // The crew filter is dropped for "Alle" and whenever the season combobox triggered the
            // call.
            if (crew == "Alle" || sender is ComboBox && ((ComboBox)sender).Name == cb_Staffel.Name)
            {
                crew = string.Empty;
            }

            // When filterStaffel is -1 (nothing selected) no branch matches and the list stays
            // empty.
            if (filterStaffel == 0 && filterQualli == 0)
            {
                list = DownloadList.Where(x => x.Title.Split('-').Last().Contains(crew)).ToList();
            }
            else if (filterQualli == 1 && filterStaffel > 0)
            {
                list = DownloadList.Where(x => (!x.Title.ToLower().Contains("1080p") && !(x.Title.ToLower().Contains("720p"))) && (x.Title.ToLower().Contains("s" + cb_Staffel.SelectedItem.ToString().Split(' ')[1]) && x.Title.Split('-').Last().Contains(crew))).ToList();
            }
            else if ((filterQualli == 2 || filterQualli == 3) && filterStaffel > 0)
            {
                list = DownloadList.Where(x => (x.Title.ToLower().Contains(cb_Qualli.SelectedItem.ToString())) && (x.Title.ToLower().Contains("s" + cb_Staffel.SelectedItem.ToString().Split(' ')[1]) && x.Title.Split('-').Last().Contains(crew))).ToList();
            }
            else if (filterQualli == 1 && filterStaffel == 0)
            {
                list = DownloadList.Where(x => (!x.Title.ToLower().Contains("1080p") && !(x.Title.ToLower().Contains("720p"))) && (x.Title.Split('-').Last().Contains(crew))).ToList();
            }
            else if ((filterQualli == 2 || filterQualli == 3) && filterStaffel == 0)
            {
                list = DownloadList.Where(x => (x.Title.ToLower().Contains(cb_Qualli.SelectedItem.ToString())) && (x.Title.Split('-').Last().Contains(crew))).ToList();
            }
            else if (filterStaffel > 0 && filterQualli == 0)
            {
                list = DownloadList.Where(x => (x.Title.ToLower().Contains("s" + cb_Staffel.SelectedItem.ToString().Split(' ')[1])) && (x.Title.Split('-').Last().Contains(crew))).ToList();
            }

            // The German filter is applied only after cb_Download has been bound once.
            if (german && cb_Download.DataSource != null)
            {
                list = list.Where(x => x.Title.ToLower().Contains("german") && x.Title.Split('-').Last().Contains(crew)).ToList();
            }

            // Descending by title; btn_DownloadStaffel_Click reverses this to send in ascending
            // order.
            cb_Download.DataSource = list.OrderByDescending(x => x.Title).ToList();

            // The crew list is rebuilt for every combobox except cb_Crew itself, so choosing a
            // crew keeps its list. Calls from the German checkbox leave it as it is.
            if (sender is ComboBox && ((ComboBox)sender).Name != cb_Crew.Name)
                cb_Crew.DataSource = GetCrews(list);
        }

        private Uri GetImageLink(string inputHTML)
        {
            // Non-greedy match from a quote to the first " alt=\"Cover\"" on the same line; the
            // suffix and quotes are then stripped, leaving the image address.
            var coverRegex = new Regex("\".*?\" alt=\"Cover\"");
            // With no match the text is empty and the Uri constructor throws; GetDownloads catches
            // and logs that.
            return new Uri(coverRegex.Match(inputHTML).ToString().Replace("\" alt=\"Cover\"", string.Empty).Replace("\"", string.Empty));
        }

        private void pb_Cover_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The wait image was centered; the loaded cover is scaled to fit.
            pb_Cover.SizeMode = PictureBoxSizeMode.Zoom;
        }

        private void lb_Update_Click(object sender, EventArgs e)
        {
            GetReleaseNotes();
        }

        private void GetReleaseNotes()
        {
            string MessageString = string.Empty;
            try
            {
                // If the update check failed, Globe.Update can be null, and this access throws
                // into the catch, which shows the error text instead.
                MessageString = "         For " + Text + " is an update available!\r\n                 (Version: " + Application.ProductVersion + "  -->  Version: " + Globe.Update.Version +")\r\n                            \r\n==============Release Notes==============\r\n" + Globe.Update.ReleaseNotes.Replace("\n", Environment.NewLine) + "\r\n=================End==================\r\n                            \r\n                             Open download page?";
            }
            catch (Exception ex)
            {
                MessageString = "!!!!!!!Error!!!!!!!" + Environment.NewLine + "There is currently no connection " + Environment.NewLine + " to the update server.";
                SiAuto.Main.LogException(ex);
            }

            if (MessageBox.Show(MessageString, Text + " Update check", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                Globe.OpenUrl("https://www.toolsite.example/serienjunkies-linkgrabber/");
            }
        }

        internal static bool IsAdmin()
        {
            return (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator));
        }

        #region Updater
        /// <summary>
        /// Downloads the update into UpdateTemp and starts the helper from there hidden, with "-s"
        /// and the main program's file name. The process then exits at once.
        /// </summary>
        public void GetUpdate()
        {
            Updater.GetUpdateFormsEnglish("Serienjunkies Linkgrabber", Application.ProductVersion, "UpdateTemp");

            var updateInstallProcess = new Process
            {
                StartInfo =
                {
                    FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateTemp", "LORLALIN.FileHelper.exe"),
                    Arguments = "-s \"Serienjunkies Linkgrabber.exe\"",
                    WindowStyle = ProcessWindowStyle.Hidden
                }
            };

            updateInstallProcess.Start();
            Environment.Exit(0);
        }
        #endregion

        /// <summary>
        /// Keeps one SeriesOptions row per series and season index by deleting the old row before
        /// inserting. With a list of strings as the data source, cb_Crew.SelectedValue is the crew
        /// string itself. It needs a selected series.
        /// </summary>
        private void SetSettings()
        {
            using (var connection = new SQLiteConnection(Globe.ConnetionsString))
            {
                connection.Execute("delete from SeriesOptions where SeriesID=@SeriesID and Season=@Season", new { SeriesID = ((GrabbedSeries)cb_Serie.SelectedItem).ID, Season = cb_Staffel.SelectedIndex });
                connection.Execute(@"INSERT INTO SeriesOptions 
                                (SeriesID, Season, Quality, German, Crew)
                              VALUES
                                (@SeriesID, @Season, @Quality, @German, @Crew)", new { SeriesID = ((GrabbedSeries)cb_Serie.SelectedItem).ID, Season = cb_Staffel.SelectedIndex, Quality = cb_Qualli.SelectedIndex, German = Convert.ToInt32(cbo_German.Checked), Crew = cb_Crew.SelectedValue });
            }

            // The target checkboxes are stored globally, not per series.
            Settings.Default.cbo_Browser = cbo_Browser.Checked;
            Settings.Default.cbo_Pyload = cbo_Pyload.Checked;
            Settings.Default.cbo_JDonwloader = cbo_JDownloader.Checked;
            Settings.Default.Save();
        }
        #endregion

        #region GUI

        #region Settings
        private void pyloadEinstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var optionsForm = new frm_Options())
            {
                optionsForm.ShowDialog();
            }
            // Re-reads the settings, so a newly entered pyload URL or JDownloader host enables its
            // checkbox at once.
            SetInputs(true);
        }
        #endregion

        #region Serienverwaltung
        private void serienVerwaltenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var seriesForm = new frm_Serien())
            {
                seriesForm.ShowDialog();
            }
            // Reloads the series list, because the dialog may have added or removed series.
            frm_Main_Load(null, null);
        }
        #endregion

        #region Spendenlink
        private void spendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var seriesForm = new frm_Spenden())
            {
                seriesForm.ShowDialog();
            }
        }

        private void pb_Spenden_Click(object sender, EventArgs e)
        {
            Globe.OpenUrl("https://www.paypal.me/ExampleDonor");
        }
        #endregion

        #region Eventhandler
        /// <summary>
        /// Two overloads let one name serve Leave and Click (EventHandler) and MouseClick
        /// (MouseEventHandler) in the designer wiring.
        /// </summary>
        private void Control_Leave(object sender, EventArgs e)
        {
            SetSettings();
        }

        private void Control_Leave(object sender, MouseEventArgs e)
        {
            SetSettings();
        }

        #endregion



        /// <summary>
        /// Sends every link of the currently filtered episodes. A failed link shows its own error
        /// and the loop continues; the summary shows only when a link was sent.
        /// </summary>
        private void btn_DownloadStaffel_Click(object sender, EventArgs e)
        {
            List<List<Link>> downloadlist;
            
            // Index 0 is "Alle Hoster"; any other choice keeps only links from that hoster, which
            // can leave a release with no links.
            if (cb_Hoster.SelectedIndex != 0)
                downloadlist = ((List<Download>) cb_Download.DataSource).Select(x => x.LinkList.Where(y => y.Hoster == cb_Hoster.SelectedValue.ToString()).ToList()).ToList();
            else
                downloadlist = ((List<Download>) cb_Download.DataSource).Select(x => x.LinkList.ToList()).ToList();

            // cb_Download is sorted by title descending; reversing sends episodes in ascending
            // order, e.g. E01 before E02.
            downloadlist.Reverse();

            var sent = false;
            foreach (var item in downloadlist)
            {
                foreach (var i in item)
                {
                    // Once one send succeeds, sent stays true. Passing false suppresses the
                    // per-link success box, but a missing target still shows its message once per
                    // link.
                    sent |= Download_Clicked(null, null, i.Url.AbsoluteUri, false);
                }
            }

            if (sent)
                MessageBox.Show(@"Der Staffel Download wurde erfolgreich hinzugefügt!", @"Erfoglreich", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            cb_Download.Focus();
        }
        #endregion

        #region BackgroundWorker

        #region bg_UpdateCheck
        private void bg_UpdateCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // On failure the exception is only logged and Globe.Update keeps its earlier
                // value, which may be null.
                Globe.Update = Updater.CheckUpdate("Serienjunkies Linkgrabber", Application.ProductVersion);
            }
            catch (Exception ex)
            {
                SiAuto.Main.LogException(ex);
            }
        }

        private void bg_UpdateCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shows the label only when a check result exists and reports a newer version.
            if (Globe.Update != null && Globe.Update.UpdateAvailable)
                lb_Update.Visible = true;

            SiAuto.Main.LogMessage($"UpdateAvailable = {lb_Update.Visible}");
        }
        #endregion

        #region bg_NextPlay

        private void bg_NextPlay_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = Wunschliste_de.GetSerienNextPlay(e.Argument.ToString());
        }

        private void bg_NextPlay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var result = (NextPlay)e.Result;

            // An empty name means no airing date was found. Otherwise the label shows the weekday,
            // the date and time as dd.MM.yyyy HH:mm, [season|episode] and the episode name.
            if (string.IsNullOrWhiteSpace(result.Name))
                lb_NextPlay.Text = @"Kein Ausstrahlungstermin gefunden.";
            else
                lb_NextPlay.Text = $@"{result.WochenTag}. {result.DatumZeit.ToString("dd.MM.yyyy HH:mm")} [{result.Staffel}|{result.Episode}] {result.Name}";

            pb_NetPlayWait.Visible = false;
        }
        #endregion
        #endregion

        #region Window
        protected override void Dispose(bool disposing)
        {
            // components holds only items registered with it; the controls are disposed through
            // the form's own Controls collection by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
