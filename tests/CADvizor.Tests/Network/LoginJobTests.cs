using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Network
{
    // J-01, logging in: the client's own NetObjUtil and PersistentNetwork talk to the server
    // stand-in (stubs/CADvizor.Servers) on this machine, as access.ini points them. A wrong
    // password is refused, the right one logs in and sets the domain from the reply, and the
    // licence seat that the start asks the middleware for next is refused, as the stand-in
    // always does. The login form's OK path runs the same login and creates the user detail.
    public class LoginJobTests
    {
        [Fact]
        public void LogsInAndIsRefusedALicenceSeat()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var data = Path.Combine(root, "data");
            var config = Path.Combine(root, "config", "CADVizor");
            Directory.CreateDirectory(config);
            int port = FreePort(), licensePort = FreePort();
            File.WriteAllText(Path.Combine(config, "access.ini"),
                $"[AServer]\nIP=127.0.0.1\nPort={port}\n[MServer]\nIP=127.0.0.1\nPort={port}\n[License]\nIP=127.0.0.1\nPort={licensePort}\n");
            // AccessConfiguration reads the user's copy of access.ini from the application data
            // folder, which Mono takes from XDG_CONFIG_HOME.
            var oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));

            var password = "Secret#12";
            var exe = ServerExe();
            Assert.Equal(0, Run(exe, $"--data \"{data}\" --add-user acme kim {NetObjUtil.EncryptPassword(password)} SuperAdmin"));

            var psi = new ProcessStartInfo("mono", $"\"{exe}\" --port {port} --license-port {licensePort} --data \"{data}\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            var listening = new ManualResetEventSlim();
            using (var server = Process.Start(psi))
            {
                server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
                server.BeginOutputReadLine();
                try
                {
                    Assert.True(listening.Wait(30000), "the server stand-in did not start");
                    Assert.Equal(port, AccessConfiguration.GetAccessInfo("Auth").Port);

                    Assert.Equal(Handshakes.FailLogin, NetObjUtil.UserLogin("kim", "Wrong#123", false));
                    Assert.Null(AccessConfiguration.Domain);

                    Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", password, false));
                    Assert.Equal("kim", AccessConfiguration.User);
                    Assert.Equal("acme", AccessConfiguration.Domain);
                    Assert.True(NetObjBool.Logined("kim"));

                    // The start's login form: its OK button logs in, keeps the password for the
                    // session, creates the user's detail record on the server and leaves the
                    // dialog result OK, which lets Program go on to the licence check.
                    using (var form = new CircuitDesignMain.frmLogin())
                    {
                        form.teUser.Text = "kim";
                        form.tePW.Text = password;
                        form.Show();
                        ((Button)typeof(CircuitDesignMain.frmLogin).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                        Assert.Equal(DialogResult.OK, form.DialogResult);
                    }
                    Assert.Equal(password, AccessConfiguration.PW);
                    Assert.NotNull(NetObjGetter.FindDocument<SzUserDtl>("auth", CollectionNames.UserDtl, "kim"));

                    Assert.Equal(Handshakes.Fail, NetObjUtil.ConnectLicenseOnMiddleware("kim", "Circuit"));
                    Assert.False(AccessConfiguration.LicenseConnectionApplications.ContainsKey("Circuit"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                    server.Kill();
                    server.WaitForExit(10000);
                    try { Directory.Delete(root, true); } catch (IOException) { }
                }
            }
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
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(LoginJobTests).Assembly.Location));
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
}
