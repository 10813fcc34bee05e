using System;
using System.IO;

namespace NorvaNix.Utilities
{
    /// <summary>
    /// File and folder helpers.
    /// </summary>
    public static class InputOutputUtilities
    {
        /// <summary>
        /// False for a null or empty path.
        /// </summary>
        public static bool FileExists(this string path)
        {
            return File.Exists(path);
        }

        public static DateTime GetLastWriteTime(string path)
        {
            return File.GetLastWriteTime(path);
        }

        /// <summary>
        /// Deletes the file when it exists.
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Copies the folder with all its files and sub-folders into the target folder, which is
        /// created when missing.
        /// </summary>
        public static void CopyDirectoryAndSubDirectories(string sourceFolder, string targetFolder, bool overwrite)
        {
            Directory.CreateDirectory(targetFolder);
            foreach (var file in Directory.GetFiles(sourceFolder))
            {
                File.Copy(file, Path.Combine(targetFolder, Path.GetFileName(file)), overwrite);
            }
            foreach (var folder in Directory.GetDirectories(sourceFolder))
            {
                CopyDirectoryAndSubDirectories(folder, Path.Combine(targetFolder, Path.GetFileName(folder)), overwrite);
            }
        }
    }
}
