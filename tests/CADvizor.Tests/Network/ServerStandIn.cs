using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using Xunit;

namespace CADvizor.Tests.Network
{
    /// <summary>
    /// The server stand-in (stubs/CADvizor.Servers) on this machine with the users kim and lee of
    /// domain acme, and an access.ini in a temporary settings folder pointing at it. The stand-in
    /// also listens on the [Database] port (that of the shipped config.ini too), and the client's
    /// legacy-driver stand-in reads its data folder (CADVIZOR_MONGO_DATA). The client's
    /// AccessConfiguration reads that file once a process, so the tests that talk to the servers
    /// share one stand-in.
    /// </summary>
    public sealed class ServerStandIn : IDisposable
    {
        /// <summary>The collection of the test classes that share the stand-in.</summary>
        public const string Collection = "Server stand-in";
        public const string KimPassword = "Secret#12";
        public const string LeePassword = "Hello#345";
        public const int DatabasePort = 27017;

        public readonly string Root;
        public readonly string IniFile;
        public readonly int Port;
        public readonly int LicensePort;
        private readonly Process _server;
        private readonly string _oldConfig;
        private readonly string _oldData;

        public ServerStandIn()
        {
            Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var data = Path.Combine(Root, "data");
            var config = Path.Combine(Root, "config", "CADVizor");
            Directory.CreateDirectory(config);
            Port = FreePort();
            LicensePort = FreePort();
            IniFile = Path.Combine(config, "access.ini");
            File.WriteAllText(IniFile,
                $"[AServer]\nIP=127.0.0.1\nPort={Port}\n[MServer]\nIP=127.0.0.1\nPort={Port}\n[License]\nIP=127.0.0.1\nPort={LicensePort}\n[PatchFile]\nIP=127.0.0.1\nPort=8080\n[Database]\nIP=127.0.0.1\nPort={DatabasePort}\n");
            // AccessConfiguration reads the user's copy of access.ini from the application data
            // folder, which Mono takes from XDG_CONFIG_HOME.
            _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            // It reads the file once a process, as a program start does; a test that ran before
            // may have loaded its own, so it is made to read this one.
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            typeof(AccessConfiguration).GetField("_ini", flags).SetValue(null, null);
            ((IDictionary)typeof(AccessConfiguration).GetField("_accs", flags).GetValue(null)).Clear();
            AccessConfiguration.Set();
            _oldData = Environment.GetEnvironmentVariable("CADVIZOR_MONGO_DATA");
            Environment.SetEnvironmentVariable("CADVIZOR_MONGO_DATA", data);

            var exe = ServerExe();
            Assert.Equal(0, Run(exe, $"--data \"{data}\" --add-user acme kim {NetObjUtil.EncryptPassword(KimPassword)} SuperAdmin"));
            Assert.Equal(0, Run(exe, $"--data \"{data}\" --add-user acme lee {NetObjUtil.EncryptPassword(LeePassword)} SuperAdmin"));

            var psi = new ProcessStartInfo("mono", $"\"{exe}\" --port {Port} --license-port {LicensePort} --db-port {DatabasePort} --data \"{data}\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            var listening = new ManualResetEventSlim();
            _server = Process.Start(psi);
            _server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
            _server.BeginOutputReadLine();
            if (!listening.Wait(30000))
            {
                Dispose();
                throw new TimeoutException("the server stand-in did not start");
            }
        }

        /// <summary>
        /// Runs <paramref name="answer"/> on the dialog of type T once it is shown modally, as a
        /// user would fill it in and close it.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
            Environment.SetEnvironmentVariable("CADVIZOR_MONGO_DATA", _oldData);
            try { _server.Kill(); } catch (InvalidOperationException) { }
            _server.WaitForExit(10000);
            _server.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static string ServerExe()
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(ServerStandIn).Assembly.Location));
            for (; dir != null; dir = dir.Parent)
            {
                var exe = Path.Combine(dir.FullName, "stubs", "CADvizor.Servers", "bin", "Debug", "CADvizor.Servers.exe");
                if (File.Exists(exe)) return exe;
            }
            throw new FileNotFoundException("CADvizor.Servers.exe is not built");
        }

        private static int Run(string exe, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {args}") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }

    /// <summary>
    /// The test classes that talk to the servers run one after another against one stand-in: the
    /// client's network connects once a process, to the ports of the first access.ini it reads.
    /// </summary>
    [CollectionDefinition(ServerStandIn.Collection)]
    public class ServerStandInCollection : ICollectionFixture<ServerStandIn>
    {
    }
}
