/*
 * Writes a one-line Python script into the PythonScripts folder beside the program, opens the main
 * window through DesignSession, clicks the script menu item captioned with the file's name and
 * checks the window's output text; afterwards it removes the file and any folder the test created.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using DevExpress.XtraBars;
using Gui.Editor;
using Xunit;

namespace CADvizor.Tests.DesignProgram
{
    [Collection(ServerStandIn.Collection)]
    public class ScriptJobTests
    {
        // Each file of <exe>\PythonScripts becomes an item of the main window's script menu;
        // clicking it runs the file in the script console, where the script reaches the app as _app.
        [Fact]
        public void ScriptMenuItemRunsTheFileAgainstTheApp()
        {
            string scripts = Path.Combine(Application.StartupPath, "PythonScripts");
            // The folder may already hold scripts, so only a folder this test creates is deleted
            // in the finally block.
            bool made = !Directory.Exists(scripts);
            Directory.CreateDirectory(scripts);
            string file = Path.Combine(scripts, "script_output.py");
            File.WriteAllText(file, "_app.AppendOutputTxt('script ran')\n");
            // Read before login so that End can restore the domain the session changes.
            string domain = AccessConfigService.AccessConfiguration.Domain;
            Form main = null;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = main.Controls.OfType<PackageEditor>().Single();
                // Single fails the test when no item, or more than one, carries the file's name as
                // its caption.
                var item = package.Controls.OfType<DevExpress.XtraBars.Ribbon.RibbonControl>().Single().Manager.Items.OfType<BarButtonItem>().Single(i => i.Caption == "script_output.py");
                item.PerformClick();
                Assert.Contains("script ran", package.App.Guis.OutputTxtBox.Text);
            }
            finally
            {
                DesignSession.End(main, domain);
                File.Delete(file);
                if (made) Directory.Delete(scripts, true);
            }
        }
    }
}
