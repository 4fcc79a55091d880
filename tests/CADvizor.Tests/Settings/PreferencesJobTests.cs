using System;
using System.IO;
using System.Linq;
using CircuitDesignMain;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace CADvizor.Tests.Settings
{
    // The user's look: the main window's AppSettingsService saves the chosen skin
    // (AppSettings.ini [Ui] SkinName) and the quick-access toolbar the user arranged
    // (QuickAccessMenus.xml) in the user's CADVizor folder when the window closes, and the next
    // start puts both back.
    public class PreferencesJobTests
    {
        [Fact]
        public void SkinAndQuickAccessToolbarComeBackAfterARestart()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "CADVizor"));
            var oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            var oldSkin = UserLookAndFeel.Default.SkinName;
            try
            {
                // The per-user copy of AppSettings.ini, as the first start leaves it (named as the
                // service names it).
                var ini = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CADVizor\AppSettings.ini";
                File.WriteAllText(ini, "[Ui]\nSkinName=Office 2019 Colorful\nLanguage=en\n");

                var ribbon = NewRibbon();
                var service = new AppSettingsService(null, ribbon);
                service.LoadSkin();
                Assert.Equal("Office 2019 Colorful", UserLookAndFeel.Default.SkinName);

                // The user picks another skin and puts redo and save on the toolbar; the window closes.
                UserLookAndFeel.Default.SetSkinStyle("Visual Studio 2013 Dark");
                ribbon.Toolbar.ItemLinks.Add(ribbon.Items.Cast<BarItem>().Single(i => i.Name == "bar_btn_redo"));
                ribbon.Toolbar.ItemLinks.Add(ribbon.Items.Cast<BarItem>().Single(i => i.Name == "bar_btn_save"));
                service.SaveSkinName();
                service.SaveQuickAccessMenus();

                // The next start.
                UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
                var next = NewRibbon();
                var nextService = new AppSettingsService(null, next);
                nextService.LoadSkin();
                nextService.LoadQuickAccessMenus();
                Assert.Equal("Visual Studio 2013 Dark", UserLookAndFeel.Default.SkinName);
                Assert.Equal(new[] { "bar_btn_redo", "bar_btn_save" }, next.Toolbar.ItemLinks.Cast<BarItemLink>().Select(l => l.Item.Name).ToArray());
                Assert.Contains("Language=en", File.ReadAllText(ini));
            }
            finally
            {
                UserLookAndFeel.Default.SetSkinStyle(oldSkin);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Directory.Delete(root, true);
            }
        }

        private static RibbonControl NewRibbon()
        {
            var ribbon = new RibbonControl();
            foreach (var name in new[] { "bar_btn_save", "bar_btn_undo", "bar_btn_redo" })
                ribbon.Items.Add(new BarButtonItem { Name = name, Caption = name });
            return ribbon;
        }
    }
}
