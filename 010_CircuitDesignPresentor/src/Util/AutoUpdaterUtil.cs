/*
 * Static helpers for an update workflow: a byte-by-byte file comparison, folder pickers that
 * return a path or all files beneath it, and zip creation and extraction built on SharpZipLib.
 * GetFilesOnSelectDlg feeds ProcessDirectory. Zip strips a common folder prefix, so each entry
 * name and each returned key is relative to that folder. ExtractZip does the reverse and resolves
 * entry names under an output folder. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Core;

namespace CircuitDesignPresentor.Util
{
    public static class AutoUpdaterUtil
    {
        /// <summary>Compares two files for equality.</summary>
        /// <param name="file1">The first file.</param>
        /// <param name="file2">The second file.</param>
        /// <returns>True if equal, false if not.</returns>
        public static bool FileCompare(string file1, string file2)
        {
            // Equal path strings return true without opening anything; two different strings
            // naming the same file still go through the byte comparison.
            if (file1 == file2)
            {
                return true;
            }

            // Compare size.
            int file1byte;
            int file2byte;

            System.IO.FileStream fileStream1 = new System.IO.FileStream(file1, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.FileStream fileStream2 = new System.IO.FileStream(file2, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            // A length mismatch returns false before any byte is read.
            if (fileStream1.Length != fileStream2.Length)
            {
                fileStream1.Close();
                fileStream2.Close();

                return false;
            }

            // Compare content.
            do
            {
                // Read one byte from each file.
                file1byte = fileStream1.ReadByte();
                // The loop stops at the first differing byte, or when both streams return -1 at
                // end; since the lengths already match, both ends arrive together. For contents
                // "AB" and "AC" it stops on 66 versus 67.
                file2byte = fileStream2.ReadByte();
            }
            while ((file1byte == file2byte) && (file1byte != -1));

            fileStream1.Close();
            fileStream2.Close();

            // The difference is zero only when the loop ended on -1 for both, so equal files give
            // true, while the "AB"/"AC" case gives 66 - 67 and false.
            return ((file1byte - file2byte) == 0);
        }

        public static string SelectPathOnSelectDlg()
        {
            // An empty string means the dialog was cancelled or returned a blank path.
            string path = "";

            using (var dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                var result = dlg.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.SelectedPath))
                {
                    path = dlg.SelectedPath;
                }
            }

            return path;
        }

        public static List<string> GetFilesOnSelectDlg(out string path)
        {
            // The out path is assigned first, so callers get an empty string and an empty list on
            // cancel.
            path = "";

            List<string> lstAllFilesFromDir = new List<string>();

            using (var dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                var result = dlg.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.SelectedPath))
                {
                    path = dlg.SelectedPath;

                    ProcessDirectory(dlg.SelectedPath, lstAllFilesFromDir);
                }
            }

            return lstAllFilesFromDir;
        }

        /// <summary>
        /// Appends rather than replaces: a directory's own files come before those of its
        /// subdirectories, searched depth first, and the caller's list keeps whatever it already
        /// held.
        /// </summary>
        public static void ProcessDirectory(string targetDirectory, List<string> files)
        {
            // Process the list of files found in the directory.
            string[] fileEntries = System.IO.Directory.GetFiles(targetDirectory);
            files.AddRange(fileEntries);

            // Recurse into subdirectories of this directory.
            string[] subdirectoryEntries = System.IO.Directory.GetDirectories(targetDirectory);
            foreach (string subdirectory in subdirectoryEntries)
                ProcessDirectory(subdirectory, files);
        }

        public static List<string> Zip(List<string> files, string folderName, string path)
        {
            // An existing archive at path is replaced, not appended to.
            if (System.IO.File.Exists(path)) System.IO.File.Delete(path);

            System.IO.FileStream stream = System.IO.File.Create(path);
            ZipOutputStream fs = new ZipOutputStream(stream);

            fs.SetLevel(3);

            // Number of leading characters to cut from each file path: the folder plus a
            // separator, unless it already ends in a backslash. With folderName "C:\a" the length
            // is 5, so "C:\a\b\c.txt" becomes "b\c.txt"; every path in files must start with
            // folderName for this to hold.
            int length = folderName.Length + (!folderName.EndsWith("\\") ? 1 : 0);

            List<string> ret = new List<string>();

            foreach (string s in files)
            {
                System.IO.FileInfo fif = new System.IO.FileInfo(s);
                string key = s.Substring(length);

                // The key goes into the returned list before ZipEntry.CleanName rewrites it into
                // zip form, so callers get the backslash-separated relative path.
                ret.Add(key);

                key = ZipEntry.CleanName(key);
                ZipEntry zipEntry = new ZipEntry(key);

                zipEntry.DateTime = fif.LastWriteTime;
                // Date and size come from the file on disk and are set before PutNextEntry writes
                // the entry header.
                zipEntry.Size = fif.Length;
                fs.PutNextEntry(zipEntry);

                byte[] array = new byte[4096];
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(s))
                {
                    StreamUtils.Copy(fileStream, fs, array);
                }

                fs.CloseEntry();
            }

            // Owning the stream makes Close also close the FileStream created above.
            fs.IsStreamOwner = true;
            fs.Close();

            return ret;
        }

        public static void ExtractZip(string archiveFilenameIn, string password, string outFolder)
        {
            ZipFile zf = null;

            try
            {
                using (System.IO.FileStream fileStream = System.IO.File.OpenRead(archiveFilenameIn))
                {
                    zf = new ZipFile(fileStream);

                    if (!String.IsNullOrEmpty(password))
                    {
                        zf.Password = password;
                    }

                    // Absolute output root with a trailing separator; an empty outFolder means the
                    // current directory.
                    string baseFolder = System.IO.Path.GetFullPath(string.IsNullOrEmpty(outFolder) ? "." : outFolder);
                    if (!baseFolder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                        baseFolder += System.IO.Path.DirectorySeparatorChar;

                    foreach (ZipEntry zipEntry in zf)
                    {
                        if (!zipEntry.IsFile)
                        {
                            continue;           // Ignore directories
                        }

                        String entryFileName = zipEntry.Name;

                        byte[] buffer = new byte[4096];

                        // Manipulate the output filename here as desired.
                        String fullZipToPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(outFolder, entryFileName));
                        // Entry names are resolved against outFolder and kept only if the full
                        // path still begins with baseFolder, compared ignoring case. A name such
                        // as "..\x.txt" that climbs above the output root is skipped.
                        if (!fullZipToPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;           // Ignore entries outside the output folder
                        }

                        System.IO.Stream zipStream = zf.GetInputStream(zipEntry);

                        string directoryName = System.IO.Path.GetDirectoryName(fullZipToPath);

                        // Parent folders are created from file paths because directory entries
                        // were skipped above.
                        if (directoryName.Length > 0)
                            System.IO.Directory.CreateDirectory(directoryName);

                        // File.Create overwrites any file already at the target.
                        using (System.IO.FileStream streamWriter = System.IO.File.Create(fullZipToPath))
                        {
                            StreamUtils.Copy(zipStream, streamWriter, buffer);
                        }
                    }
                }
            }
            finally
            {
                // Runs even when an entry fails, so the archive is closed on both success and
                // error.
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close(); // Ensure we release resources
                }
            }
        }
    }
}
