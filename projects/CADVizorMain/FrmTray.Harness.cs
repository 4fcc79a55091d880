// The harness module windows of the tray (FBD and Cost): each connects the harness stores for the
// logged-in user, shows the project tree of its design category and opens the design picked in it
// (FrmModuleScreens); its buttons open the screens of WiringSystem.Presentor that compile and that
// no other screen or design-program command opens, created from the window (its user, tree and
// open design).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lemonade;
using MongoDB.Driver.Builders;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.Gui.CostReal_UI;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Gui.ProjectUI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using PartCache = WiringSystem.Presentor.Helper.CacheDB;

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
                // Screens of the open design, with the part maps of the library
                // (CacheDB, keyed by part id) and the logged-in user.
                Screen("Circuit check data", w => new CircuitCheckDataGenForm(w.Tree.DataSource, w.Design, new PartCache())),
                Screen("Tooling list", w => { var cache = new PartCache(); return new ToolingListForm(w.Design, HarnessProjectHelper.GetDesignByDesignId(w.Design.Id).Name, w.User.UserNm, cache.connMap, cache.etcMap); }),
                Screen("CCJ tooling list", w => { var cache = new PartCache(); return new CCJToolingListForm(w.Design, cache.connMap, cache.etcMap, w.User.UserNm); }),
                // The specification of the connector selected on the canvas; the form looks the
                // connectors up by internal number.
                Screen("Specification", w => new SpecificationManagementForm(
                    w.Design.Presentor.SelectionService.SelectionFigures.Keys.Select(id => w.Design.Document.PartAssignments.FindItem<ConnectorAssignment>(id)).First(c => c != null).InternalNumber,
                    w.User, new PartCache().connMap.Values.Where(c => !string.IsNullOrEmpty(c.InternalNumber)).GroupBy(c => c.InternalNumber).ToDictionary(g => g.Key, g => g.First()))),
                Screen("Connector convert", w => new ConnectorConvertForm(w.Design)),
                Screen("Insert template", w => new InsertTemplateForm(w.Design)),
                Screen("Share design", w => { var form = new UserListForm(w.Design.Id, w.User); form.SetUserTree(); return form; }),
                Screen("Clip of design", w => new Insert_Clip(w.Design)),
                Screen("Joint circuit name", w => new Insert_GeneralJoint_CircuitName(w.Design, new PartCache().etcMap)),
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
                Screen("Assembly part report", w => new AssyPartReport(w.Design, new PartCache().etcMap)),
                Screen("Location BOM", w => new LocBOMResultForm(HarnessProjectHelper.GetSectionItemByDesignId(w.Design.Id).PartNumber, w.Design.ParentRevisionId, w.Design, true, w.User)),
                // Compare revisions and MFG data, cost rates and cost data, data utilities;
                // those of the open design take its revision's first part number, which the BOM tree focuses (HarnessProjectHelper.InitBomTree).
                Screen("Compare revisions", w => new SelectRevCompareForm(w.Tree.DataSource, "Rev")),
                Screen("Compare full BOMs", w => new SelectRevCompareForm(w.Tree.DataSource, "FullBOM")),
                Screen("Compare MFG data", w => new EditCompareListForm(w.Tree.DataSource)),
                Hosted("Cost rates", w => new CostRateSettingPanel()),
                Screen("Cost data", w => CostView(w.Design)),
                Screen("MFG data viewer", w => new MFGDataViewer(HarnessProjectHelper.GetRevision(w.Design).PartList[0].PartNumber, w.Design.ParentRevisionId, w.Design)),
                Screen("Custom codes", w => new CustomCodeManagerForm()),
                Screen("Virtual part number", w => new VirtualPartNumberForm(HarnessProjectHelper.GetProjectByDesignId(w.Design.Id), HarnessProjectHelper.GetSectionItemByDesignId(w.Design.Id), HarnessProjectHelper.GetRevision(w.Design))),
                Screen("Tape families", w => new FrmTapeFamilysManager("")),
                Screen("Wire table", w => new UI_addWireTable()),
                Screen("Part number select", w => PartNumberSelect(w.Design)),
                Screen("Real cost", w => new RealCostEmptyForm(new RealCostMainPanel(), "Real Cost", false)),
            }).Show();
        }

        private static KeyValuePair<string, Func<FrmModuleScreens, Form>> Screen(string caption, Func<FrmModuleScreens, Form> create)
        {
            return new KeyValuePair<string, Func<FrmModuleScreens, Form>>(caption, create);
        }

        /// <summary>A screen that is a UserControl, shown filling a form of its caption.</summary>
        private static KeyValuePair<string, Func<FrmModuleScreens, Form>> Hosted(string caption, Func<FrmModuleScreens, Control> create)
        {
            return Screen(caption, w =>
            {
                var form = new XtraForm { Text = caption, ClientSize = new Size(1000, 640), StartPosition = FormStartPosition.CenterScreen };
                Control screen = create(w);
                screen.Dock = DockStyle.Fill;
                form.Controls.Add(screen);
                return form;
            });
        }

        /// <summary>The usage, sub and cost data of the part number, read as the MFG data viewer reads them.</summary>
        private static Form CostView(IHarnessDesign design)
        {
            Revision revision = HarnessProjectHelper.GetRevision(design);
            string partNumber = revision.PartList[0].PartNumber;
            var key = Query.EQ("ManufacturingPartNumber", partNumber + "-" + revision.ManufacturingRevision);
            var store = HarnessAppSettings.BomManagerDB;
            return new cstView(partNumber,
                store.FindQuery<MFGBomDataPool>(key).Find(m => m.RevisionId == revision.Id),
                store.FindQuery<MFGSubDataPool>(key).Find(m => m.RevisionId == revision.Id),
                store.FindQuery<MFGCstDataPool>(key).Find(m => m.RevisionId == revision.Id),
                store.FindQuery<MFGCst2DataPool>(key).Find(m => m.RevisionId == revision.Id), revision.WireList);
        }

        /// <summary>The part number choice of the open design, listing its revision's part numbers.</summary>
        private static Form PartNumberSelect(IHarnessDesign design)
        {
            Revision revision = HarnessProjectHelper.GetRevision(design);
            var form = new DefaultPartNumberSelectForm(design, revision, new Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>>(), false, null, null);
            foreach (PartList part in revision.PartList) form.AddSelectItem(part);
            return form;
        }
    }
}
