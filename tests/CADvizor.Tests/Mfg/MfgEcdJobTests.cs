using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.MFG.Component;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataAccess;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    // The ECD table of an MFG drawing and its read-only reference in the Work module.
    [Collection(ServerStandIn.Collection)]
    public class MfgEcdJobTests
    {
        public MfgEcdJobTests(ServerStandIn servers) { }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static FrmECDTable Shown() => Application.OpenForms.OfType<FrmECDTable>().Last();

        // Show the ECD for the MFG drawing: the ECD button opens the table with the part list
        // a new drawing gets (one "FullOption" row); a part number typed into it and saved with the
        // design-update button (answered Yes) is stored in the drawing's part-number list.
        [Fact]
        public void EcdPartNumberTypedIntoTheTableIsStoredWithTheDrawing()
        {
            using (var mfg = new MfgDiagram("Harness ECD"))
            {
                mfg.Click("bar_btn_ECD");
                var ecd = Shown();
                var parts = Field<GridControl>(ecd, "gridControl_partlist");
                Assert.Equal("FullOption", ((DataTable)parts.DataSource).Rows[0]["P/NO"]);
                // The update button stays off until a row is edited (the harmless mistake: nothing to save).
                Assert.False(Field<DevExpress.XtraBars.BarButtonItem>(ecd, "barButtonItem_designUpdate").Enabled);

                var view = Field<GridView>(ecd, "gridView_partlist");
                typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("EditCell", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { 0, view.Columns["P/NO"], "PN-100" });
                Field<DevExpress.XtraBars.BarButtonItem>(ecd, "barButtonItem_designUpdate").PerformClick();

                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var stored = NetObjGetter.FindDocument<ReportManager>(db, CollectionNames.Report, mfg.Design.CDocument.PartnumberListMgr.Id);
                Assert.Equal(new[] { "PN-100" }, stored.Values<MFGPartNumberData>().Select(p => p.PartNumber));
            }
        }

        // A part-number row deleted with the part list's context menu (answered Yes) marks the
        // table changed, so the design-update button is on to store the deletion.
        [Fact]
        public void EcdPartNumberRowDeletedFromTheTableCanBeSaved()
        {
            using (var mfg = new MfgDiagram("Harness ECD delete"))
            {
                mfg.Click("bar_btn_ECD");
                var ecd = Shown();
                Field<DevExpress.XtraTab.XtraTabControl>(ecd, "xtraTabControl_parent").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(ecd, "xtraTabPage_partlist");
                typeof(FrmECDTable).GetMethod("InitCTMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ecd, null);
                Field<ContextMenu>(ecd, "_cxtMenu").MenuItems[1].PerformClick();
                Assert.Equal(0, Field<GridView>(ecd, "gridView_partlist").RowCount);
                Assert.True(Field<DevExpress.XtraBars.BarButtonItem>(ecd, "barButtonItem_designUpdate").Enabled);
            }
        }

        // The part list opened in the spreadsheet form before it is saved carries the part
        // number just typed into the table.
        [Fact]
        public void EcdPartListOpenedAsASheetCarriesTheUnsavedEdit()
        {
            using (var mfg = new MfgDiagram("Harness ECD sheet"))
            {
                mfg.Click("bar_btn_ECD");
                var ecd = Shown();
                var view = Field<GridView>(ecd, "gridView_partlist");
                typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("EditCell", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { 0, view.Columns["P/NO"], "PN-300" });
                Field<DevExpress.XtraTab.XtraTabControl>(ecd, "xtraTabControl_parent").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(ecd, "xtraTabPage_partlist");
                mfg.BoxAnswer = DialogResult.No;
                Field<DevExpress.XtraBars.BarButtonItem>(ecd, "bti_excelFigureInsert").PerformClick();

                var sheet = Application.OpenForms.OfType<FrmSpreadSheet>().Single();
                Assert.Equal("PN-300", Field<DataTable>(sheet, "_table").Rows[0]["P/NO"]);
            }
        }

        // Look up the ECD reference for the work drawing: in the Work module the ECD button
        // opens the same table read-only, always on top; an edit closed with the window is
        // neither asked about nor stored.
        [Fact]
        public void EcdReferenceInTheWorkModuleIsReadOnly()
        {
            using (var mfg = new MfgDiagram("Harness work ECD"))
            {
                mfg.OpenInWork();
                mfg.Click("bar_btn_subECD");
                var ecd = Shown();
                Assert.Equal("ECD Reference", ecd.Text);
                Assert.True(ecd.TopMost);
                Assert.False(Field<DevExpress.XtraBars.Ribbon.RibbonControl>(ecd, "ribbonControl1").Enabled);

                var view = Field<GridView>(ecd, "gridView_partlist");
                typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("EditCell", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { 0, view.Columns["P/NO"], "PN-200" });
                int asked = mfg.Answered;
                ecd.Close();
                Application.DoEvents();
                Assert.Equal(asked, mfg.Answered);
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var stored = NetObjGetter.FindDocument<ReportManager>(db, CollectionNames.Report, mfg.Design.CDocument.PartnumberListMgr.Id);
                Assert.Empty(stored.Values<MFGPartNumberData>());
            }
        }
    }
}
