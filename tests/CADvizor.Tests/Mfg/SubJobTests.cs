using System;
using System.Collections.Generic;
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
    // The Work (sub-assembly) module (J-94..J-96) on an MFG drawing: the ribbon switched to the
    // Work pool as in J-97, the part number entered through the drawing's ECD table (J-87).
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

        // An MFG drawing with the part number typed into its ECD table and stored, then the Work pool.
        static MfgDiagram WorkDrawing(string project, string partNumber)
        {
            var mfg = new MfgDiagram(project);
            mfg.Click("bar_btn_ECD");
            var ecd = Application.OpenForms.OfType<FrmECDTable>().Last();
            var view = Field<GridView>(ecd, "gridView_partlist");
            typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("EditCell", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { 0, view.Columns["P/NO"], partNumber });
            Field<DevExpress.XtraBars.BarButtonItem>(ecd, "barButtonItem_designUpdate").PerformClick();
            ecd.Close();
            mfg.Package.CustomizeVisibility(CommPackage.Apps.Sub);
            mfg.Package.ActivateCmdPool((int)CommPackage.Apps.Sub);
            return mfg;
        }

        // J-95 Check the sub-assembly: the check button asks for the part numbers (OK with none
        // ticked only tells so and keeps asking), then shows one summary row per part number.
        [Fact]
        public void SubCheckGivesOneRowPerChosenPartNumber()
        {
            using (var mfg = WorkDrawing("Harness J95", "PN-95"))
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
    }
}
