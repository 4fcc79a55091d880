using System;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Network
{
    // Logging in: the client's own NetObjUtil and PersistentNetwork talk to the server
    // stand-in (stubs/CADvizor.Servers) on this machine, as access.ini points them. A wrong
    // password is refused, the right one logs in and sets the domain from the reply, and the
    // licence seat that the start asks the middleware for next is refused, as the stand-in
    // always does. The login form's OK path runs the same login and creates the user detail.
    // The login form's other actions follow; all share one stand-in (ServerStandIn).
    [Collection(ServerStandIn.Collection)]
    public class LoginJobTests
    {
        private readonly ServerStandIn _servers;

        public LoginJobTests(ServerStandIn servers)
        {
            _servers = servers;
        }

        [Fact]
        public void LogsInAndIsRefusedALicenceSeat()
        {
            var password = ServerStandIn.KimPassword;
            Assert.Equal(_servers.Port, AccessConfiguration.GetAccessInfo("Auth").Port);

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

        // The login form's change-password link opens the change dialog with the user and
        // password typed on the form; the new password typed twice and OK find the user's record
        // on the server by the old password and save it there with the new one, and the form
        // keeps the new password for the session.
        [Fact]
        public void ChangesThePasswordOnTheServer()
        {
            const string newPassword = "Fresh#678";
            using (var login = new CircuitDesignMain.frmLogin())
            {
                login.teUser.Text = "lee";
                login.tePW.Text = ServerStandIn.LeePassword;
                login.Show();
                DialogResult result = DialogResult.None;
                ServerStandIn.WhenShown<CircuitDesignPresentor.Gui.Login.frmChangePassword>(f =>
                {
                    f.teChangePW.Text = newPassword;
                    f.teConfirmPW.Text = newPassword;
                    Control(f, "btnOk").PerformClick();
                    result = f.DialogResult;
                });
                typeof(CircuitDesignMain.frmLogin).GetMethod("hleChangePassword_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(login, new object[] { login, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(newPassword, login.tePW.Text);
            }
            Assert.Equal(newPassword, AccessConfiguration.PW);
            var stored = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.SzUser, "lee");
            Assert.Equal(NetObjUtil.EncryptPassword(newPassword), stored.Password);
        }

        // The login form's server-settings button shows the addresses in use; on OK
        // access.ini gets the data, licence and patch servers and the reconnection timeout (typed
        // in seconds, kept in milliseconds), and, an address having changed, the network
        // reconnects to the servers, which answer again.
        [Fact]
        public void ServerSettingsRewriteAccessIniAndReconnect()
        {
            var oldTimeout = NetConfigs.MaxDisconnectionTimeout;
            try
            {
                string shownPort = null;
                using (var login = new CircuitDesignMain.frmLogin())
                {
                    ServerStandIn.WhenShown<CircuitDesignMain.frmServerSettings>(f =>
                    {
                        shownPort = f.teDataPort.Text;
                        f.teUpdatePort.Text = "8081";
                        f.teReconnectionTimeout.Text = "7";
                        Control(f, "btnOk").PerformClick();
                    });
                    // The button's click handler.
                    typeof(CircuitDesignMain.frmLogin).GetMethod("btnServerSettings_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(login, new object[] { login, EventArgs.Empty });
                }
                Assert.Equal(_servers.Port.ToString(), shownPort);

                var ini = new global::Lemonade.IniUtil(_servers.IniFile);
                Assert.Equal(_servers.Port.ToString(), ini.GetIniValue("MServer", "Port"));
                Assert.Equal(_servers.LicensePort.ToString(), ini.GetIniValue("License", "Port"));
                Assert.Equal("8081", ini.GetIniValue("PatchFile", "Port"));
                Assert.Equal("7000", ini.GetIniValue("Settings", "ConnectionTimeout"));
                Assert.Equal(7000, NetConfigs.MaxDisconnectionTimeout);
                Assert.Equal(8081, AccessConfiguration.GetAccessInfo("PS").Port);

                Assert.Equal(Handshakes.FailLogin, NetObjUtil.UserLogin("kim", "Wrong#123", false));
            }
            finally
            {
                NetConfigs.MaxDisconnectionTimeout = oldTimeout;
            }
        }

        // A patch server port that is not a number, confirmed with OK, leaves access.ini and the
        // address in use as they were.
        [Fact]
        public void ServerSettingsWithANonNumericPortChangeNothing()
        {
            var ini = new global::Lemonade.IniUtil(_servers.IniFile);
            string iniPort = ini.GetIniValue("PatchFile", "Port");
            int usedPort = AccessConfiguration.GetAccessInfo("PS").Port;
            using (var login = new CircuitDesignMain.frmLogin())
            {
                ServerStandIn.WhenShown<CircuitDesignMain.frmServerSettings>(f =>
                {
                    f.teUpdatePort.Text = "abc";
                    Control(f, "btnOk").PerformClick();
                });
                typeof(CircuitDesignMain.frmLogin).GetMethod("btnServerSettings_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(login, new object[] { login, EventArgs.Empty });
            }
            Assert.Equal(iniPort, new global::Lemonade.IniUtil(_servers.IniFile).GetIniValue("PatchFile", "Port"));
            Assert.Equal(usedPort, AccessConfiguration.GetAccessInfo("PS").Port);
        }

        private static IButtonControl Control(Form form, string name)
        {
            return (IButtonControl)form.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
