// Written from its callers (024_DravoVex/src/Form1.cs, 005_DravoVex/src/frmMain.cs): no file of the
// tree declares DravoVex.Util. Download addresses, downloads and zip handling of the updater.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;

namespace DravoVex
{
    internal static class Util
    {
        public static string GetHttpDownloadUrl(string address, string fileName)
        {
            return "http://" + address + "/" + fileName;
        }

        public static string GetFtpAddress(string address, int port, string fileName)
        {
            return "ftp://" + address + ":" + port + "/" + fileName;
        }

        /// <summary>Downloads http://address/fileName to localPath; false when the download fails.</summary>
        public static bool HttpDownloadFile(string address, string fileName, string localPath)
        {
            return Download(new WebClient(), GetHttpDownloadUrl(address, fileName), localPath);
        }

        /// <summary>Downloads fileName from the FTP server into the folder localDir; false when it fails.</summary>
        public static bool FtpDownloadUsingWebClient(string address, int port, string id, string pw, string fileName, string localDir)
        {
            var client = new WebClient { Credentials = new NetworkCredential(id, pw), Proxy = null };
            return Download(client, GetFtpAddress(address, port, fileName), Path.Combine(localDir, fileName));
        }

        private static bool Download(WebClient client, string url, string localPath)
        {
            try
            {
                using (client)
                {
                    client.DownloadFile(url, localPath);
                }
                return true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>Unpacks the zip file into outFolder (the password may be empty).</summary>
        public static void ExtractZip(string zipPath, string password, string outFolder)
        {
            var zip = new FastZip { Password = string.IsNullOrEmpty(password) ? null : password };
            zip.ExtractZip(zipPath, outFolder, null);
        }

        /// <summary>Appends the full path of every file under the folder and its subfolders.</summary>
        public static void ProcessDirectory(string targetDirectory, List<string> files)
        {
            files.AddRange(Directory.GetFiles(targetDirectory));
            foreach (var sub in Directory.GetDirectories(targetDirectory))
                ProcessDirectory(sub, files);
        }
    }
}
