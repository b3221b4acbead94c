using System.IO;

namespace LORLALIN.Tools
{
	public static class Files
	{
		/// <summary>
		/// Deletes the files of the folder and, with subFolders, its subfolders; the folder itself stays.
		/// </summary>
		public static void CleanFolder(string folder, bool subFolders)
		{
			var dir = new DirectoryInfo(folder);
			foreach (var file in dir.GetFiles())
				file.Delete();

			if (subFolders)
				foreach (var subDir in dir.GetDirectories())
					subDir.Delete(true);
		}
	}
}
