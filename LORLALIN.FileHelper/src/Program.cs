/*
 * Copies the contents of the program's base directory into a target folder, optionally clears that
 * folder first, and then optionally launches a program from it. Main reads the flags, deletes the
 * target's files and subfolders when -d is given, copies with the recursive CopyDir, and finally
 * starts the named file. It starts that file through mono when IsLinux reports a Unix-like
 * platform. The helper's own folder is kept out of the deletion and its executable out of the
 * copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace LORLALIN.FileHelper
{
    class Program
    {
        static void Main(string[] args)
        {
            System.Threading.Thread.Sleep(2000);
            bool deleteFlag = false;
            bool saveConfig = false;
            // The default target, used unless -t is given, comes from GetParent followed by Parent
            // on the base directory.
            string targetDir = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName;
            bool toStart = false;
            string startFile = "";
            string startArg = "";

            var argsList = args.ToList();
            if (argsList.Contains("-d"))
            {
                deleteFlag = true;
            }
            if (argsList.Contains("-a"))
            {
                saveConfig = true;
            }
            if (argsList.Contains("-t"))
            {
                // A value flag takes the argument after it, and IndexOf finds only its first
                // occurrence; a flag given as the last argument indexes past the list and throws.
                var tIndex = argsList.IndexOf("-t");
                targetDir = argsList[tIndex + 1];
            }
            if (argsList.Contains("-s"))
            {
                toStart = true;
                var tIndex = argsList.IndexOf("-s");
                startFile = argsList[tIndex + 1];
            }
            // Flags are matched as whole arguments, so -sa does not also set -s.
            if (argsList.Contains("-sa"))
            {
                var tIndex = argsList.IndexOf("-sa");
                startArg = argsList[tIndex + 1];
            }

            if (deleteFlag)
            {
                var dir = new DirectoryInfo(targetDir);
                var files = dir.GetFiles();
                if (!saveConfig)
                {
                    // Without -a, files whose extension is exactly .config survive; the comparison
                    // is case-sensitive, so .CONFIG files are deleted.
                    files = files.Where(x => x.Extension != ".config").ToArray();
                }
                foreach (var file in files)
                {
                    file.Delete();
                }

                // Trailing separators are trimmed on both sides so the helper's own folder, if it
                // sits directly inside the target, compares equal and is kept while every other
                // subfolder is deleted recursively.
                var ownDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var directories = dir.GetDirectories().Where(x => x.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) != ownDir).ToArray();
                foreach (var directory in directories)
                {
                    directory.Delete(true);
                }
            }

            // Copying runs whether or not -d was given, and File.Copy overwrites existing files.
            CopyDir(AppDomain.CurrentDomain.BaseDirectory, targetDir);

            if (toStart)
            {
                if (IsLinux)
                {
                    // The path is quoted so spaces in it survive; startArg is appended as it
                    // stands.
                    System.Diagnostics.Process.Start("mono", string.Format("\"{0}\" {1}", Path.Combine(targetDir, startFile), startArg));
                }
                else
                {
                    System.Diagnostics.Process.Start(Path.Combine(targetDir, startFile), startArg);
                }
                
            }
        }

        static void CopyDir(string sourceFolder, string destFolder)
        {
            if (!Directory.Exists(destFolder)) Directory.CreateDirectory(destFolder);
            // The exclusion matches only that exact file name and applies at every level of the
            // recursion.
            string[] files = Directory.GetFiles(sourceFolder).Where(x => Path.GetFileName(x) != "LORLALIN.FileHelper.exe").ToArray();
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                File.Copy(file, dest, true);
            }
            string[] folders = Directory.GetDirectories(sourceFolder);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyDir(folder, dest);
            }
        }
        static bool IsLinux
        {
            get
            {
                var platform = Environment.OSVersion.Platform;
                // 128 is the Unix value used by older Mono runtimes; PlatformID has no name for it.
                return (platform == PlatformID.Unix) || (platform == PlatformID.MacOSX) || ((int)platform == 128);
            }
        }
    }
}
