using System.IO;
using System.Linq;
using CADvizor.Tests.Network;
using CADvizor.Tests.Projects;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using LocalizationPackage;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgDsiJobTests
    {
        public MfgDsiJobTests(ServerStandIn servers) { }

        // Picks the open drawing's node in the MFG tree and clicks an item of its context menu; the
        // file dialog it shows is answered with the path (null: cancelled).
        static void Menu(MfgDiagram mfg, MenuStrings item, string path)
        {
            var tree = (DevxMfgMainTree)mfg.App.ProjectTree;
            tree.FocusedNode = tree.GetNodeById(mfg.Design.Id);
            Library.LibraryTool.WhenFileAsked(path);
            DiagramJobTests.DiagramMenu(mfg.App, item).GenerateClickEvent();
        }

        // Export or import DSI files: a bundle segment drawn with the segment tool is written
        // by the drawing node's Export DSI item into CADvizor.dsi as a branch between two nodes
        // (positions scaled by 3, its length); a cancelled save dialog writes nothing. The file's
        // Import DSI item on another drawing draws the branch there; saved and reopened, it keeps
        // the bundle with its length.
        [Fact]
        public void TopologyExportedToDsiIsImportedIntoAnotherDrawing()
        {
            string dsi = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "CADvizor.dsi");
            Directory.CreateDirectory(Path.GetDirectoryName(dsi));
            try
            {
                using (var mfg = new MfgDiagram("Harness DSI"))
                {
                    MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                    int boxes = mfg.Answered;
                    Menu(mfg, MenuStrings.ExportDSI_MFG, null);
                    Assert.Equal(boxes, mfg.Answered);
                    Assert.False(File.Exists(dsi));

                    Menu(mfg, MenuStrings.ExportDSI_MFG, dsi);
                    var lines = File.ReadAllLines(dsi);
                    var branch = lines[System.Array.IndexOf(lines, "% Harness branch configuration") + 1].Split(':');
                    Assert.Equal("250.00", branch[6]);
                    Assert.Equal(new[] { "N5401", "N5402" }, new[] { branch[0], branch[3] }.OrderBy(s => s));
                    Assert.Equal(MfgLayoutJobTests.Nodes(mfg).Select(c => string.Format("x{0:0.00}y{1:0.00}z0.00", c.CenterX * 3, c.CenterY * 3)).OrderBy(s => s),
                        new[] { branch[2], branch[5] }.OrderBy(s => s));
                }
                using (var mfg = new MfgDiagram("Harness DSI import"))
                {
                    Menu(mfg, MenuStrings.ImportDSI_MFG, dsi);
                    Assert.Single(AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Segment).Figures);
                    MfgLayoutJobTests.SaveAndReopen(mfg);
                    Assert.Equal(new[] { 250.0 }, mfg.Design.CDocument.EntityMgr.Convert<WhtBundle>().Select(b => b.Length));
                }
            }
            finally { Directory.Delete(Path.GetDirectoryName(dsi), true); }
        }

        // A DSI file with a blank line before each section, as edited files have, imports the same.
        [Fact]
        public void DsiFileWithBlankLinesIsImported()
        {
            string dsi = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "CADvizor.dsi");
            Directory.CreateDirectory(Path.GetDirectoryName(dsi));
            try
            {
                using (var mfg = new MfgDiagram("Harness DSI blank"))
                {
                    MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                    Menu(mfg, MenuStrings.ExportDSI_MFG, dsi);
                }
                File.WriteAllLines(dsi, File.ReadAllLines(dsi).SelectMany(l => l.StartsWith("%") ? new[] { "", l } : new[] { l }));
                using (var mfg = new MfgDiagram("Harness DSI blank import"))
                {
                    Menu(mfg, MenuStrings.ImportDSI_MFG, dsi);
                    Assert.Single(AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Segment).Figures);
                }
            }
            finally { Directory.Delete(Path.GetDirectoryName(dsi), true); }
        }

        // Edit the layout (relation): with a node selected, the relation button lets a click on another node
        // make that node its parent (EditCmdMgr compared the connector code, so it never started).
        [Fact]
        public void RelationButtonMakesTheClickedNodeTheParentOfTheSelectedOne()
        {
            using (var mfg = new MfgDiagram("Harness relation"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                MfgLayoutJobTests.Key(mfg, System.Windows.Forms.Keys.Escape);
                var nodes = MfgLayoutJobTests.Nodes(mfg);
                var at = MfgLayoutJobTests.At(mfg, nodes[1]);
                mfg.Cad.SelectionService.Selects(new[] { (global::ZenbeNex.IFigure)nodes[0] });
                mfg.Click("bar_btn_relation");
                mfg.Mouse("Move", at.X, at.Y);
                mfg.Mouse("Down", at.X, at.Y);
                Assert.Equal(((global::ZenbeNex.IFigure)nodes[1]).UniqueName, FindQueries.Schm(mfg.Design, ((global::ZenbeNex.IFigure)nodes[0]).UniqueName).ParentId);
            }
        }

        // Place manufacturing components (tube): the tube button opens the tube window beside the drawing (the button passed a
        // kind the object command did not compare, so nothing opened); a second press opens no second one.
        [Fact]
        public void TubeButtonOpensTheTubeWindowOnce()
        {
            using (var mfg = new MfgDiagram("Harness tube"))
            {
                CircuitDesignPresentor.MFGMemCachedLib.DBSetting(); // the library cache, as MfgExchangeJobTests fills it
                mfg.Click("bar_btn_tube");
                mfg.Click("bar_btn_tube");
                Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<CircuitDesignPresentor.Gui.MFG.Component.FrmAddTube>());
            }
        }
    }
}
