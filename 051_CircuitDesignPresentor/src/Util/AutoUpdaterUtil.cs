/*
 * File helpers that compare files, pick a folder by dialog, collect files recursively, and pack or
 * unpack zip archives with SharpZipLib. GetFilesOnSelectDlg returns a chosen folder and its full
 * file list in the form Zip takes, since Zip strips that folder prefix from each path to name the
 * entries. ExtractZip writes only the entries that resolve inside its output folder.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Util
{
    public static class AutoUpdaterUtil 
    {
        /// <summary>
        /// Identical path strings return true without opening either file; files of different
        /// length return false before any byte is read.
        /// </summary>
        public static bool FileCompare(string file1, string file2)
        {
            if (file1 == file2)
            {
                return true;
            }

            int file1byte;
            int file2byte;
            FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read);
            FileStream fs2 = new FileStream(file2, FileMode.Open, FileAccess.Read);

            if (fs1.Length != fs2.Length)
            {
                fs1.Close();
                fs2.Close();
                return false;
            }

            // The loop stops at the first differing byte or at end of stream (-1); equal files
            // both reach -1, so the difference is 0 and the result is true.
            do
            {
                file1byte = fs1.ReadByte();
                file2byte = fs2.ReadByte();
            }

            while (file1byte == file2byte && file1byte != -1);

            fs1.Close();
            fs2.Close();
            return ((file1byte - file2byte) == 0);
        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled or the selection is blank.
        /// </summary>
        public static string SelectPathOnSelectDlg()
        {
            string path = "";
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(dialog.SelectedPath))
                {
                    path = dialog.SelectedPath;
                }
            }
            return path;
        }

        /// <summary>
        /// path and the list stay empty unless a folder is chosen; the list then holds every file
        /// beneath it, at any depth.
        /// </summary>
        public static List<string> GetFilesOnSelectDlg(out string path)
        {
            path = "";
            var files = new List<string>();
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(dialog.SelectedPath))
                {
                    path = dialog.SelectedPath;
                    ProcessDirectory(dialog.SelectedPath, files);
                }
            }

            return files;
        }

        /// <summary>
        /// Files of a directory are added before recursing into its subdirectories, so each
        /// folder's files precede its children's.
        /// </summary>
        public static void ProcessDirectory(string targetDirectory, List<string> files)
        {
            string[] fileEntries = Directory.GetFiles(targetDirectory);
            files.AddRange(fileEntries);
            string[] subdirectoryEntries =  Directory.GetDirectories(targetDirectory);
            foreach (string subdirectory in subdirectoryEntries) ProcessDirectory(subdirectory, files);
        }

        /// <summary>
        /// An existing archive at path is replaced; the returned list holds each relative path
        /// before it is normalised to a zip entry name.
        /// </summary>
        public static List<string> Zip(List<string> files, string folderName, string path)
        {
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);

            FileStream fileStreamOut = System.IO.File.Create(path);
            ZipOutputStream zipOutStream = new ZipOutputStream(fileStreamOut);
            zipOutStream.SetLevel(3); //0-9, 9 being the highest level of compression

            // Example: folderName "C:\data" gives an offset of 8, so "C:\data\sub\a.txt" becomes
            // "sub\a.txt"; with a trailing backslash the length alone already covers the
            // separator. Each file must lie under folderName.
            int folderOffset = folderName.Length + (folderName.EndsWith("\\") ? 0 : 1);
            List<string> relativeFilePaths = new List<string>();
            foreach (string file in files)
            {
                var fi = new System.IO.FileInfo(file);
                string relativeFilePath = file.Substring(folderOffset);
                relativeFilePaths.Add(relativeFilePath);
                relativeFilePath = ICSharpCode.SharpZipLib.Zip.ZipEntry.CleanName(relativeFilePath);
                ZipEntry zipEntry = new ZipEntry(relativeFilePath);
                zipEntry.DateTime = fi.LastWriteTime;
                zipEntry.Size = fi.Length;

                zipOutStream.PutNextEntry(zipEntry);
                byte[] buffer = new byte[4096];
                using (FileStream fileStream = System.IO.File.OpenRead(file))
                {
                    ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(fileStream, zipOutStream, buffer);
                }
                zipOutStream.CloseEntry();
            }

            // Owning the stream makes Close also close the underlying file stream, so the archive
            // is flushed to disk.
            zipOutStream.IsStreamOwner = true; 
            zipOutStream.Close();
            return relativeFilePaths;
        }

        public static void ExtractZip(string archiveFilenameIn, string password, string outFolder)
        {
            ZipFile archive = null;
            try
            {
                FileStream fs = System.IO.File.OpenRead(archiveFilenameIn);
                archive = new ZipFile(fs);
                // The trailing separator keeps the prefix check below from accepting a sibling
                // folder, e.g. "C:\out2\x" against "C:\out\".
                string outFullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(outFolder) ? "." : outFolder);
                if (!outFullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    outFullPath += System.IO.Path.DirectorySeparatorChar;
                // The password is set only when one is given.
                if (!string.IsNullOrEmpty(password))
                {
                    archive.Password = password;
                }
                foreach (ZipEntry entry in archive)
                {
                    if (!entry.IsFile)
                    {
                        continue; // Ignore directories
                    }
                    string entryFileName = entry.Name;
                    // With an empty outFolder the entry name stays relative and resolves against
                    // the current directory, matching the "." used for outFullPath.
                    string fullZipToPath = System.IO.Path.Combine(outFolder, entryFileName);
                    if (!System.IO.Path.GetFullPath(fullZipToPath).StartsWith(outFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue; // Ignore entries outside the output folder
                    }
                    byte[] buffer = new byte[4096]; // 4K is optimum
                    Stream zipStream = archive.GetInputStream(entry);
                    string directoryName = System.IO.Path.GetDirectoryName(fullZipToPath);
                    // GetDirectoryName is empty for a bare relative file name, and then no
                    // directory is created.
                    if (directoryName.Length > 0)
                                System.IO.Directory.CreateDirectory(directoryName);

                    // Unzip file in buffered chunks. This is just as fast as unpacking to a buffer the full size
                    // of the file, but does not waste memory.
                    // The "using" will close the stream even if an exception occurs.
                    using (FileStream streamWriter = System.IO.File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (archive != null)
                {
                    // Owning the stream lets Close release the file stream opened for the archive
                    // as well.
                    archive.IsStreamOwner = true; 
                    archive.Close();
                }
            }
        }
    }
}
