/*
 * Shared static helpers: paths for a db.sqlite database in the user's local application data
 * folder and the connection string built from that path, a second db.sqlite path beside the
 * executable, a stored update-check result, and web helpers. The web helpers scrape a page
 * heading, open a URL in the browser and probe a URL's HTTP status with a HEAD request. Most
 * network failures are swallowed and become an empty string or NotFound.
 */
namespace Serienjunkies_LinkGrabber
{
    using LORLALIN.Updater;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;

    public class Globe
    {
        public static string ConnetionsString
        {
            get
            {
                // The Data Source comes from Database, so changing that path also changes the
                // connection.
                return string.Format("Data Source={0}; Password=<database-password>; Persist Security Info=False;", Database);
            }
        }

        public static string Database
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Serienjunkies_LinkGrabber", "db.sqlite");
            }
        }

        public static string OLD_Database
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), "db.sqlite");
            }
        }

        /// <summary>
        /// Only code in this assembly can set this; others just read it.
        /// </summary>
        public static LORLALIN.Updater.Updater.CheckUpdateModel Update { get; internal set; }

        /// <summary>
        /// Gets the webpage title.
        /// </summary>
        public static string GetTitle(string url)
        {
            string pageContents = string.Empty;
            // Starts empty so any failure below returns an empty string.
            string result = string.Empty;

            try
            {
                using (var wc = new WebClient{ Encoding = System.Text.Encoding.UTF8 })
                {
                    if (wc.Proxy != null)
                        wc.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                    wc.Headers.Add("User-Agent", "Mozilla/5.0 (compatible; MSIE 10.6; Windows NT 6.1; Trident/5.0; InfoPath.2; SLCC1; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET CLR 2.0.50727) 3gpp-gba UNTRUSTED/1.0");
                    wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    // Decoding first turns entities into real characters, so the en dash split
                    // below can find them.
                    pageContents = WebUtility.HtmlDecode(wc.DownloadString(url));
                }

                var myReg = new Regex("\">.*?</a></h2>");
                // For a line ending `">Show – Season 1</a></h2>`, the markers are stripped to
                // "Show – Season 1", then split at the en dash and trimmed to "Show". With no
                // match, ToString gives an empty string.
                result = myReg.Match(pageContents).ToString().Replace("\">", string.Empty).Replace("</a></h2>", string.Empty).Split(new char[] { '–' })[0].Trim();
            }
            catch (Exception)
            {
            }

            return result;
        }
        /// <summary>
        /// Opens the URL with the default browser. Mono on Linux finds xdg-open for Process.Start(url)
        /// but does not start it, so there xdg-open is started directly.
        /// </summary>
        public static void OpenUrl(string url)
        {
            // The URL is quoted so spaces or ampersands reach xdg-open as one argument.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + url + "\"");
            else
                Process.Start(url);
        }

        public static HttpStatusCode GetStatusCode(string Url)
        {
            // URLs without ".org" report NotFound without any request.
            if (!Url.Contains(".org"))
                return HttpStatusCode.NotFound;


            var request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "HEAD";
            HttpWebResponse responce;
            try
            {
                responce = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                /* A WebException will be thrown if the status of the response is not `200 OK` */
                responce = (HttpWebResponse)ex.Response;
            }
            // Closing releases the connection. StatusCode stays readable afterwards.
            if (responce != null)
                responce.Close();

            // Return NotFound if no response was received
            if (responce == null)
                return HttpStatusCode.NotFound;

            return responce.StatusCode;
        }
    }
}
