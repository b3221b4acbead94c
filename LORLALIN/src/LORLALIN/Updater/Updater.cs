using LORLALIN.Tools;

using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
namespace LORLALIN.Updater
{
	/// <summary>
	/// Update server protocol: below UpdateServer each application has a folder named after it with
	/// version.txt (first line the newest version, the rest its release notes) and update.zip (the
	/// files of that version).
	/// </summary>
	public class Updater
	{
		public const string UpdateServer = "http://www.toolsite.example/update/";

		public class CheckUpdateModel
		{
			public bool UpdateAvailable { get; set; }
			public string Version { get; set; }
			public string ReleaseNotes { get; set; }
		}

		private static Uri AppFile(string appName, string file)
		{
			return new Uri(UpdateServer + Uri.EscapeDataString(appName) + "/" + file);
		}

		/// <summary>
		/// Reads the newest version from the server; a failed request throws.
		/// </summary>
		public static CheckUpdateModel CheckUpdate(string appName, string version)
		{
			using (var client = new WebClient { Encoding = Encoding.UTF8 })
			{
				var lines = client.DownloadString(AppFile(appName, "version.txt")).Replace("\r", "").Split('\n');
				var newest = lines[0].Trim();
				return new CheckUpdateModel
				{
					UpdateAvailable = new Version(newest) > new Version(version),
					Version = newest,
					ReleaseNotes = string.Join("\n", lines.Skip(1)).Trim()
				};
			}
		}

		/// <summary>
		/// Downloads update.zip while a small window shows the progress, then unpacks it into the
		/// emptied tempFolder under the program's folder. A failed download throws.
		/// </summary>
		public static void GetUpdateFormsEnglish(string appName, string version, string tempFolder)
		{
			var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, tempFolder);
			var zipFile = Path.GetTempFileName();
			Exception error = null;

			using (var form = new Form { Text = appName + " Update", ClientSize = new Size(360, 70), FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, StartPosition = FormStartPosition.CenterScreen, BackColor = Color.White })
			using (var progress = new ProgressBar { Location = new Point(12, 38), Size = new Size(336, 20) })
			using (var client = new WebClient())
			{
				form.Controls.Add(new Label { Text = "Downloading the update of version " + version + "...", Location = new Point(12, 12), AutoSize = true });
				form.Controls.Add(progress);
				client.DownloadProgressChanged += (s, e) => form.BeginInvoke((Action)(() => progress.Value = e.ProgressPercentage));
				client.DownloadFileCompleted += (s, e) =>
				{
					error = e.Error;
					form.BeginInvoke((Action)form.Close);
				};
				form.Shown += (s, e) => client.DownloadFileAsync(AppFile(appName, "update.zip"), zipFile);
				form.ShowDialog();
			}

			if (error != null)
				throw error;

			Directory.CreateDirectory(folder);
			Files.CleanFolder(folder, true);
			ZipFile.ExtractToDirectory(zipFile, folder);
			File.Delete(zipFile);
		}
	}
}
