// Written from its caller because no file of the tree held it: the backstage's Information tab.
// BackStageMain docks it there. It shows who is logged in, where, in which module, and the
// program's version as Version.ini beside the program gives it (as the information window reads it).
using System.Windows.Forms;
using AccessConfigService;
using Gui.Editor;
using Lemonade;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsAccount : BsPanel
    {
        public BsAccount(PackageEditor pa) : base(pa, "Information")
        {
            Name = "BsAccount";
            AddLine("User: " + AccessConfiguration.User);
            AddLine("Domain: " + AccessConfiguration.Domain);
            AddLine("Module: " + AccessConfiguration.ActiveModule);
            AddLine("Version: " + Version());
        }

        private void AddLine(string text)
        {
            _table.Controls.Add(new Label { Text = text, AutoSize = true, Margin = new Padding(3, 6, 3, 6) });
        }

        private static string Version()
        {
            var ini = new IniUtil(Application.StartupPath + "\\Version.ini");
            string major = ini.GetIniValue("Info", "Major");
            if (string.IsNullOrEmpty(major)) return "-";
            string res = string.Format("{0}.{1}.{2}", major, ini.GetIniValue("Info", "Minor"), ini.GetIniValue("Info", "Small"));
            string optional = ini.GetIniValue("Info", "Optional");
            return string.IsNullOrEmpty(optional) ? res : res + "." + optional;
        }
    }
}
