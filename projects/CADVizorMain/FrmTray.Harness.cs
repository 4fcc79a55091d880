// The harness module windows of the tray (FBD and Cost): the screens of WiringSystem.Presentor that
// compile and that no other screen or design-program command opens. The screens that work on an open
// harness design (an IHarnessDesign argument) or on the harness program's part database
// (HarnessAppSettings.PartDB, as the layout dialog does) stay with the design program; the README
// lists them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Gui.FBD_UI;

namespace CADVizorMain
{
    public partial class FrmTray
    {
        partial void OpenFBD()
        {
            new FrmModuleScreens(ModuleNames.FBD, new[]
            {
                Screen("Circuit check", () => new CircuitCheckInputForm()),
                Screen("Connector extraction", () => new ConnectorExtractionFom()),
                Screen("Insert clip", () => new InsertClipForm()),
            }).Show();
        }

        partial void OpenCost()
        {
            new FrmModuleScreens(ModuleNames.Cost, new[]
            {
                Screen("BOM download", () => new BOMDownloadForm()),
                Screen("Compare BOM", () => new CompareBom_Form()),
                Screen("MFG data download", () => new MFGDataDownloadForm()),
            }).Show();
        }

        private static KeyValuePair<string, Func<Form>> Screen(string caption, Func<Form> create)
        {
            return new KeyValuePair<string, Func<Form>>(caption, create);
        }
    }
}
