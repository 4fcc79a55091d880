// The harness module windows of the tray (FBD and Cost): each connects the harness stores for the
// logged-in user, shows the project tree of its design category and opens the design picked in it
// (FrmModuleScreens); its buttons open the screens of WiringSystem.Presentor that compile and that
// no other screen or design-program command opens, created from the window (its user, tree and
// open design).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Gui.FBD_UI;

namespace CADVizorMain
{
    public partial class FrmTray
    {
        partial void OpenFBD()
        {
            new FrmModuleScreens(ModuleNames.FBD, DesignCategory.FBD.ToString(), new[]
            {
                Screen("Circuit check", w => new CircuitCheckInputForm()),
                Screen("Connector extraction", w => new ConnectorExtractionFom()),
                Screen("Insert clip", w => new InsertClipForm()),
            }).Show();
        }

        partial void OpenCost()
        {
            new FrmModuleScreens(ModuleNames.Cost, DesignCategory.COST.ToString(), new[]
            {
                Screen("BOM download", w => new BOMDownloadForm()),
                Screen("Compare BOM", w => new CompareBom_Form()),
                Screen("MFG data download", w => new MFGDataDownloadForm()),
            }).Show();
        }

        private static KeyValuePair<string, Func<FrmModuleScreens, Form>> Screen(string caption, Func<FrmModuleScreens, Form> create)
        {
            return new KeyValuePair<string, Func<FrmModuleScreens, Form>>(caption, create);
        }
    }
}
