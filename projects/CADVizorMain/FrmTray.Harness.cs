// The harness module windows of the tray (FBD and Cost): each connects the harness stores for the
// logged-in user, shows the project tree of its design category and opens the design picked in it
// (FrmModuleScreens); its buttons open the screens of WiringSystem.Presentor that compile and that
// no other screen or design-program command opens, created from the window (its user, tree and
// open design).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;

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
                Screen("Man-hour results", w => new Mh_MainForm(w.User)),
                Screen("Man-hour calculation", w => new ManHour_MainForm(w.Tree.DataSource, w.User)),
                Screen("Crimp man-hours from sublists", w => new ManHourForTalrimexCAD()),
                Screen("Man-hour libraries", w => new ManHourLibraries()),
                Screen("Man-hour automation library", w => new mh_Automation_Library()),
                Screen("Supply full BOM", w => new SupplyFullBOM(w.Design?.Id)),
                Screen("Assembly part report", w => new AssyPartReport(w.Design, new WiringSystem.Presentor.Helper.CacheDB().etcMap)),
                Screen("Location BOM", w => new LocBOMResultForm(HarnessProjectHelper.GetSectionItemByDesignId(w.Design.Id).PartNumber, w.Design.ParentRevisionId, w.Design, true, w.User)),
            }).Show();
        }

        private static KeyValuePair<string, Func<FrmModuleScreens, Form>> Screen(string caption, Func<FrmModuleScreens, Form> create)
        {
            return new KeyValuePair<string, Func<FrmModuleScreens, Form>>(caption, create);
        }
    }
}
