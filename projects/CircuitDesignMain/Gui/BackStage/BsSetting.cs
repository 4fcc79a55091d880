// Written from its caller because no file of the tree held it: the backstage's Setting tab.
// BackStageMain docks it there. It shows the drawing options the ribbon's setting check items
// (SettingController) switch: automatic wire routing, wire colours on symbols and the reinforcement
// edit mode.
using System.Windows.Forms;
using CircuitDesignPackage;
using Gui.Editor;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsSetting : BsPanel
    {
        public BsSetting(PackageEditor pa) : base(pa, "Settings")
        {
            Name = "BsSetting";
            AddOption("Route wires automatically", CircuitAppSettings.OnAutoRoute, v => CircuitAppSettings.OnAutoRoute = v);
            AddOption("Show wire colours on symbols", App != null && App.ViewWireColor, v => { if (App != null) App.ViewWireColor = v; });
            AddOption("Reinforcement edit mode", App != null && App.EditReinforcementMode, v => { if (App != null) App.EditReinforcementMode = v; });
        }

        private void AddOption(string caption, bool value, System.Action<bool> set)
        {
            var box = new CheckBox { Text = caption, Checked = value, AutoSize = true, Margin = new Padding(3, 6, 3, 6) };
            box.CheckedChanged += (s, e) => set(box.Checked);
            _table.Controls.Add(box);
        }
    }
}
