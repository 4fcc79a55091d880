using System.IO;
using System.Linq;
using DevExpress.XtraBars;
using ProjectSystem;
using PythonScriptSupport;
using Xunit;

namespace CADvizor.Tests.DesignProgram
{
    public class ScriptJobTests
    {
        // J-72: each file of <exe>\PythonScripts becomes an item of the script menu; clicking it
        // runs the file in the script console, where the script reaches the app as _app.
        [Fact]
        public void ScriptMenuItemRunsTheFileAgainstTheApp()
        {
            string exeDir = Path.Combine(Path.GetTempPath(), "j72-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(exeDir, "PythonScripts"));
            File.WriteAllText(Path.Combine(exeDir, "PythonScripts", "clear_localizer.py"), "_app.Localizer = None\n");
            try
            {
                var app = (AboveApp)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AboveApp));
                app.Localizer = Localization.LocalizerUtil.GetMenuLocalizer();
                var python = new PythonService();
                python.SetVariable("_app", app);
                var barMgr = new BarManager();
                var scripts = new BarSubItem();
                var adder = System.Activator.CreateInstance(typeof(CircuitDesignMain.CircuitEditorApp).Assembly.GetType("CircuitDesignMain.ScriptMenuAdder"),
                    scripts, barMgr, python.Control as IConsoleTextBox, exeDir);
                adder.GetType().GetMethod("Register").Invoke(adder, null);

                var item = barMgr.Items.OfType<BarButtonItem>().Single(i => i.Caption == "clear_localizer.py");
                item.PerformClick();
                Assert.Null(app.Localizer);
            }
            finally
            {
                Directory.Delete(exeDir, true);
            }
        }
    }
}
