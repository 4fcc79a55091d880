using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Sub;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    // The Work (sub-assembly) module on an MFG drawing, the part number entered
    // through the drawing's ECD table, then opened in the Work module as the ECD reference test does.
    [Collection(ServerStandIn.Collection)]
    public class SubJobTests
    {
        public SubJobTests(ServerStandIn servers) { }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        static T Wait<T>(Func<T> found) where T : class
        {
            for (var end = DateTime.Now.AddSeconds(20); DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                Application.DoEvents();
                var r = found();
                if (r != null) return r;
            }
            return null;
        }

        // An MFG drawing with the part number typed into its ECD table and stored, then opened in the Work module.
        static MfgDiagram WorkDrawing(string project, string partNumber, Action<MfgDiagram> draw = null)
        {
            var mfg = new MfgDiagram(project);
            draw?.Invoke(mfg);
            MfgPartReportJobTests.EcdPartNumber(mfg, partNumber);
            mfg.OpenInWork();
            return mfg;
        }

        // Check the sub-assembly: the check button asks for the part numbers (OK with none
        // ticked only tells so and keeps asking), then shows one summary row per part number.
        [Fact]
        public void SubCheckGivesOneRowPerChosenPartNumber()
        {
            using (var mfg = WorkDrawing("Harness sub check", "PN-95"))
            {
                int asked = -1;
                ServerStandIn.WhenShown<FrmSelectSubPart_Drc>(f =>
                {
                    asked = mfg.Answered;
                    Field<SimpleButton>(f, "btnOk").PerformClick();
                    asked = mfg.Answered - asked;
                    var parts = Field<CheckedListBoxControl>(f, "clbParts");
                    parts.SetItemChecked(1, true);
                    Field<SimpleButton>(f, "btnOk").PerformClick();
                });
                mfg.Click("bar_btn_subCheck");
                var result = Wait(() => Application.OpenForms.OfType<FrmSubCheckResult>().FirstOrDefault());
                Assert.NotNull(result);
                Assert.Equal(1, asked);
                var rows = (List<GroupDetailData>)Field<DevExpress.XtraGrid.GridControl>(result, "gridControl1").DataSource;
                Assert.Equal(new[] { "PN-95" }, rows.Select(r => r.Partnumber));
            }
        }

        // Create, view and save the sub drawings per part number: the view button asks for
        // the part number (OK with none chosen only tells so) and shows that part number's work
        // drawing in a window of its own; the DXF button writes the drawing's figures to the file
        // picked in the save dialog.
        [Fact]
        public void SubDrawingIsViewedPerPartNumberAndSavedAsDxf()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "work.dxf");
            try
            {
                using (var mfg = WorkDrawing("Harness sub view", "PN-96", m => MfgLayoutJobTests.Segment(m, 100, 100, 300, 100, 250)))
                {
                    int asked = -1;
                    ServerStandIn.WhenShown<FrmSelectSubPart_View>(f =>
                    {
                        var parts = Field<GridView>(f, "gridView1");
                        parts.FocusedRowHandle = DevExpress.XtraGrid.GridControl.InvalidRowHandle;
                        asked = mfg.Answered;
                        Field<SimpleButton>(f, "OKButton").PerformClick();
                        asked = mfg.Answered - asked;
                        parts.FocusedRowHandle = 1;
                        Field<SimpleButton>(f, "OKButton").PerformClick();
                    });
                    mfg.Click("bar_btn_ViewSubDrawing");
                    var shown = Wait(() => Application.OpenForms.OfType<FrmMFGPartDrawing_Single>().FirstOrDefault());
                    Assert.Equal(1, asked);
                    Assert.EndsWith("_Sheet 1_" + mfg.Design.Project.PDB.Revision + "_PN-96", shown.Text);

                    Library.LibraryTool.WhenFileAsked(file);
                    // The command then opens the folder in the desktop's file browser, which Mono
                    // can't start (its shell-open fallback never runs): that is all it throws for.
                    try { mfg.Click("bar_btn_saveDrawing_DXF"); } catch (System.ComponentModel.Win32Exception) { }
                    var model = WW.Cad.IO.DxfReader.Read(file);
                    // The bundle segment drawn before is among the entities written.
                    Assert.Contains(model.Entities, e => e is WW.Cad.Model.Entities.DxfLine);
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        // Group a sub-assembly: the save-group button stores the drawing's group records on
        // the server with the texts typed in (a group count that is no whole number is only told
        // about); the load-group button lists the drawing's stored records and applies the one
        // picked, after asking.
        [Fact]
        public void GroupRecordsAreStoredAndLoadedBack()
        {
            using (var mfg = WorkDrawing("Harness sub group", "PN-94"))
            {
                int asked = -1;
                ServerStandIn.WhenShown<FrmSaveGroup>(f =>
                {
                    f.textEdit_info.Text = "Line 1";
                    f.textEdit_cnt.Text = "one";
                    asked = mfg.Answered;
                    ((SimpleButton)f.AcceptButton).PerformClick();
                    asked = mfg.Answered - asked;
                    f.textEdit_cnt.Text = "0";
                    ((SimpleButton)f.AcceptButton).PerformClick();
                });
                mfg.Click("bar_btn_saveGroup");
                Assert.Equal(1, asked);
                var db = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CIRCUITDESIGN.ToString());
                bool found;
                var stored = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<NetDataPkg.Sub.SubGroupData>(db, NetDataPkg.CollectionNames.SubGroup,
                    MongoDB.Driver.Builders.Query.EQ("DesignId", mfg.Design.Id), out found).Values.Single();
                Assert.Equal(new[] { "Sheet 1", "Line 1", AccessConfigService.AccessConfiguration.User }, new[] { stored.Name, stored.Info, stored.User });

                FrmLoadGroup load = null;
                ServerStandIn.WhenShown<FrmLoadGroup>(f =>
                {
                    load = f;
                    var table = (DataGridView)typeof(DevExpress.XtraGrid.GridControl).GetProperty("Table", BindingFlags.NonPublic | BindingFlags.Instance)
                        .GetValue(Field<DevExpress.XtraGrid.GridControl>(f, "gridControl_current"));
                    var cell = table.GetCellDisplayRectangle(table.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, 0, false);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
                    asked = mfg.Answered;
                    Field<SimpleButton>(f, "OKButton").PerformClick();
                });
                mfg.Click("bar_btn_loadGroup");
                Assert.Equal(stored.Id, load._result.Id);
                Assert.Equal(2, mfg.Answered - asked);
            }
        }

        // Closes the drawing's tab without saving (No to the question) and opens it again from the
        // Work project tree.
        static void ReopenUnsaved(MfgDiagram mfg)
        {
            string id = mfg.Design.Id;
            mfg.BoxAnswer = DialogResult.No;
            var tabs = mfg.App.Guis.TabView;
            Assert.True(tabs.Controller.Close(tabs.Documents.Single(d => d.Control == mfg.Cad)));
            mfg.BoxAnswer = DialogResult.Yes;
            CADvizor.Tests.Drawing.OpenDiagram.PressNode((DevExpress.XtraTreeList.TreeList)mfg.App.ProjectTree, id, DevExpress.XtraTreeList.HitInfoType.RowIndent, "Down", "Up", "DoubleClick");
            Assert.Equal(id, mfg.Design?.Id);
        }

        // Group a sub-assembly (G): connectors C1, C2 placed and the drawing saved in the MFG
        // module; in the Work module the insert-group button with only the segment selected asks
        // nothing (no connector or circuit reference to group); the G key with both connectors
        // selected asks for the group and puts them into it; the text and Excel saves write the
        // groups, which the text load applies again to the drawing reopened (the Work module saves
        // no drawing). The Excel load needs Excel itself (COM automation).
        [Fact]
        public void ConnectorsGroupedWithGAreWrittenAndLoadedAgain()
        {
            MfgConnectorJobTests.LibraryConnector("CN-82", 2);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            using (var mfg = WorkDrawing("Harness sub group G", "PN-94G", m =>
            {
                MfgConnectorJobTests.PlaceConnectors(m, 2);
                m.Click("bar_btn_save");
            }))
            {
                string Groups() => string.Join(" ", mfg.Design.CDocument.EntityMgr.Convert<CircuitDesignPackage.Entity.MFG.Whpa>().Where(w => w.Type == MFGType.CONNECTORS).OrderBy(w => w.Name).Select(w => w.Name + ":" + w.Group));
                var sel = mfg.Cad.SelectionService;
                int asked = 0;
                ServerStandIn.WhenShown<FrmGrouping>(f => { asked++; f.te_group.Text = "0102"; ((SimpleButton)f.AcceptButton).PerformClick(); });
                sel.Selects(CircuitDesignPackage.AppHelper.GetLayer(mfg.Design, CircuitDesignPackage.MfgLayerCategory.Segment).Figures.ToList());
                mfg.Click("bar_btn_insertGroup");
                Assert.Equal(0, asked);
                sel.ClearAllSelections();
                sel.Selects(CircuitDesignPackage.AppHelper.GetLayer(mfg.Design, CircuitDesignPackage.MfgLayerCategory.Assembly).Figures.ToList());
                MfgLayoutJobTests.Key(mfg, Keys.G);
                Assert.Equal(1, asked);
                Assert.Equal("C1:0102 C2:0102", Groups());
                // Each connector figure is replaced by its regrouped copy in its place, not doubled.
                Assert.Equal(2, mfg.Cad.FigureContainer.Layers.Sum(l => l.Figures.Count(f => f.Category == MFGType.CONNECTORS)));

                Library.LibraryTool.WhenFileAsked(file);
                mfg.Click("bar_btn_saveGroupByTxt");
                Assert.Equal(new[] { "CONN,0102,C1", "CONN,0102,C2" }, File.ReadAllLines(file));
                Library.LibraryTool.WhenFileAsked(file + ".xlsx");
                mfg.Click("bar_btn_saveGroupByExcel");
                using (var xs = File.OpenRead(file + ".xlsx"))
                    Assert.Equal(File.ReadAllLines(file), Enumerable.Range(0, 2).Select(new NPOI.XSSF.UserModel.XSSFWorkbook(xs).GetSheetAt(0).GetRow).Select(r => string.Join(",", r.Cells)));
                ReopenUnsaved(mfg);
                Assert.Equal("C1: C2:", Groups());
                Library.LibraryTool.WhenFileAsked(file);
                mfg.Click("bar_btn_loadGroupByTxt");
                Assert.Equal("C1:0102 C2:0102", Groups());
            }
            File.Delete(file);
            File.Delete(file + ".xlsx");
        }

        // The wire sub list of a work drawing runs on in tables of 50 rows, each next table two
        // units left of the one before: of 120 rows, the third table stands left of the second.
        [Fact]
        public void AThirdSubListTableStandsLeftOfTheSecond()
        {
            var rows = Enumerable.Range(1, 120).Select(i => new GSubData { Wire = "W" + i }).ToList();
            var tables = new GSubList(rows, 1).CreateFigures();
            Assert.True(tables[1].FitBox.Right < tables[0].FitBox.Left, tables[1].FitBox.Right + " >= " + tables[0].FitBox.Left);
        }
    }
}
