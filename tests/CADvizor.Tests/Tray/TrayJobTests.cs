using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorMain;
using CADVizorSetting;
using CADVizorSetting.Module;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using NetDataAccess;
using Xunit;

namespace CADvizor.Tests.Tray
{
    // The tray launcher: after the login, CADVizorMain's tray menu opens the setting program
    // (PnlSetting with its four setting modules) in this process.
    [Collection(ServerStandIn.Collection)]
    public class TrayJobTests
    {
        [Fact]
        public void TrayMenuOpensTheSettingWindowWithItsModules()
        {
            // The login sets the session's domain, which the other tests of the servers may expect
            // unset; it is put back at the end.
            string domain = AccessConfiguration.Domain;
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            // The build puts the permission tree and the default project settings beside
            // CADVizorMain.exe; here the running exe is the test runner.
            string shipped = Path.GetDirectoryName(typeof(PnlSetting).Assembly.Location);
            var copied = new[] { "BasePermissions.xml", "default_logic.psf", "default_mfg.psf" }
                .Select(f => Path.Combine(Application.StartupPath, f)).Where(f => !File.Exists(f)).ToList();
            foreach (string f in copied) File.Copy(Path.Combine(shipped, Path.GetFileName(f)), f);
            try
            {
                using (var tray = new FrmTray())
                    SettingWindowHoldsItsModules(tray);
            }
            finally
            {
                foreach (string f in copied) File.Delete(f);
                AccessConfiguration.Domain = domain;
            }
        }

        private static void SettingWindowHoldsItsModules(FrmTray tray)
        {
            Item(tray, ModuleNames.Setting).PerformClick();
            Form window = Application.OpenForms.Cast<Form>().Single(f => f.Visible && f.Controls.OfType<PnlSetting>().Any());
            try
            {
                var setting = window.Controls.OfType<PnlSetting>().Single();
                Control modules = setting.Controls.Find("menuContainer", false).Single();
                // The user settings come first; each button on the left shows its module, whose
                // command buttons go on the bottom strip.
                Assert.IsType<PnlUserMgr>(modules.Controls.Cast<Control>().Single());
                Show(setting, "btnSettingMgr");
                Assert.IsType<PnlSettingMgr>(modules.Controls.Cast<Control>().Single());
                Show(setting, "btnPluginMgr");
                Assert.IsType<PnlPluginMgr>(modules.Controls.Cast<Control>().Single());
                Show(setting, "btnLicenseMgr");
                Assert.IsType<PnlLicenseMgr>(modules.Controls.Cast<Control>().Single());
                Assert.Equal(new[] { "Save" }, setting.Controls.Find("bottomPanel", false).Single().Controls.Cast<Control>().Select(c => c.Name).ToArray());
                Show(setting, "btnUserMgr");
                Assert.IsType<PnlUserMgr>(modules.Controls.Cast<Control>().Single());

                // Choosing Setting again brings the same window to the front.
                Item(tray, ModuleNames.Setting).PerformClick();
                Assert.Single(Application.OpenForms.Cast<Form>().Where(f => f.Controls.OfType<PnlSetting>().Any()));
            }
            finally
            {
                window.Close();
            }
        }

        private static void Show(PnlSetting setting, string button)
        {
            ((SimpleButton)setting.Controls.Find(button, true).Single()).PerformClick();
        }

        private static ToolStripMenuItem Item(FrmTray tray, string caption)
        {
            var menu = (ContextMenuStrip)typeof(FrmTray).GetField("trayMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tray);
            return menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == caption);
        }
    }
}
