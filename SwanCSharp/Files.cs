using System;
using System.IO;
using System.IO.Compression;

namespace SwanCSharp
{
    /// <summary>
    /// Zip archives.
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// Writes a new archive holding each file under its own file name; false when a file is
        /// missing or the archive cannot be written.
        /// </summary>
        public static bool Zip(string pstrZipFile, string[] pstrFiles)
        {
            try
            {
                using (ZipArchive lobjZip = new ZipArchive(File.Create(pstrZipFile), ZipArchiveMode.Create))
                {
                    foreach (string lstrFile in pstrFiles)
                    {
                        lobjZip.CreateEntryFromFile(lstrFile, Path.GetFileName(lstrFile));
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Extracts every entry into the folder, replacing files that are there; false when it
        /// fails.
        /// </summary>
        public static bool UnZip(string pstrZipFile, string pstrFolder)
        {
            try
            {
                Directory.CreateDirectory(pstrFolder);
                using (ZipArchive lobjZip = ZipFile.OpenRead(pstrZipFile))
                {
                    foreach (ZipArchiveEntry lobjEntry in lobjZip.Entries)
                    {
                        lobjEntry.ExtractToFile(Path.Combine(pstrFolder, lobjEntry.FullName), true);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
