/*
 * The test builds a temporary install folder from the test output and seeds it with an old
 * NewFile.txt. It makes a one-entry patch zip in memory and a manifest announcing it, and serves
 * both over HttpListener on a free loopback port. It then writes the two ini files the updater
 * reads and runs DravoVex.exe under mono. Finally it checks the replaced file and the recorded
 * version.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace CADvizor.Tests.DravoVex
{
    // Update the program
    // The updater job: DravoVex reads its settings, fetches the patch list and the patch zip from
    // the configured server (here one on this machine), copies the patch over the install folder
    // and records the new version. The program runs as its own process, as a user starts it.
    public class UpdaterJobTests
    {
        [Fact]
        public void DownloadsAndAppliesANewPatch()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var app = Path.Combine(root, "app");
            Directory.CreateDirectory(app);
            // Every file next to the test assembly is copied, so DravoVex.exe must be among them
            // for the process below to start.
            foreach (var f in Directory.GetFiles(Path.GetDirectoryName(typeof(UpdaterJobTests).Assembly.Location)))
                File.Copy(f, Path.Combine(app, Path.GetFileName(f)));
            File.WriteAllText(Path.Combine(app, "NewFile.txt"), "old");

            var zip = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after the archive is disposed. The archive
            // must be disposed before zip.ToArray() is called, because the zip's closing directory
            // is written only then.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var w = new StreamWriter(archive.CreateEntry("NewFile.txt").Open()))
                w.Write("new file from patch 1");
            // The manifest announces patch 1 and version 1.2.3. Version.ini starts at patch 0 and
            // version 1.0.0, so the patch counts as new and the assertions expect 1, 2 and 3.
            var manifest = "{\"last_patch_file_name\":\"patch1.zip\",\"last_patch_num\":1,\"patch_files\":[{\"name\":\"patch1.zip\",\"number\":1}]," +
                           "\"last_major_ver\":1,\"last_minor_ver\":2,\"last_small_ver\":3,\"last_opt_ver\":\"a\"}";

            // Binding port 0 makes the system pick a free port; the probe is stopped so
            // HttpListener can take the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            // GetContext throws once server.Stop is called, and the catch then ends the thread. As
            // a background thread it cannot keep the test process alive.
            var serving = new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = server.GetContext(); } catch { return; }
                    // Only the manifest and patch paths get a body; any other path is answered
                    // with 404.
                    var body = ctx.Request.Url.AbsolutePath == "/torroro_patch.json" ? Encoding.UTF8.GetBytes(manifest)
                             : ctx.Request.Url.AbsolutePath == "/patch1.zip" ? zip.ToArray() : null;
                    ctx.Response.StatusCode = body == null ? 404 : 200;
                    if (body != null)
                    {
                        ctx.Response.ContentLength64 = body.Length;
                        // A HEAD request gets the content length but no body.
                        if (ctx.Request.HttpMethod != "HEAD") ctx.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    ctx.Response.Close();
                }
            }) { IsBackground = true };
            serving.Start();

            // ServerIP carries the port as well as the separate Port key; AutoStart=0 and the
            // empty app names leave nothing to start or check after updating.
            File.WriteAllText(Path.Combine(app, "AutoUpdateSetting.ini"),
                $"[Address]\nServerIP=127.0.0.1:{port}\nPort={port}\n[Exe]\nCheckAppNames=\nAutoStart=0\nStartAppName=\n[Del]\nFolders=\nDesktopLinks=\n");
            File.WriteAllText(Path.Combine(app, "Version.ini"),
                "[Patch]\nPatchFileManagerFile=torroro_patch.json\nPatchNumber=0\nName=\n[Info]\nMajor=1\nMinor=0\nSmall=0\nOptional=\n");

            try
            {
                var psi = new ProcessStartInfo("mono", "DravoVex.exe") { WorkingDirectory = app, UseShellExecute = false };
                // MONO_IOMAP=all has mono match file names regardless of case. XDG_CONFIG_HOME
                // points into root, so anything the updater writes there is removed with the
                // folder.
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(root, "config");
                using (var p = Process.Start(psi))
                {
                    // After 90 seconds the process is killed and the test fails.
                    if (!p.WaitForExit(90000)) { p.Kill(); Assert.True(false, "the updater did not finish"); }
                }

                Assert.Equal("new file from patch 1", File.ReadAllText(Path.Combine(app, "NewFile.txt")));
                var version = File.ReadAllText(Path.Combine(app, "Version.ini"));
                Assert.Contains("PatchNumber=1", version);
                Assert.Contains("Name=patch1.zip", version);
                Assert.Contains("Minor=2", version);
                Assert.Contains("Small=3", version);
            }
            finally
            {
                server.Stop();
                // Deleting root recursively also removes the copied install folder.
                Directory.Delete(root, true);
            }
        }
    }
}
