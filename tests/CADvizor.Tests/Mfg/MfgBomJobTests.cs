using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Gui.MFG.Component;
using DevExpress.XtraGrid;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgBomJobTests
    {
        public MfgBomJobTests(ServerStandIn servers) { }

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // View the MFG BOM and sub-list: the BOM button opens the material BOM of the drawing
        // (a new drawing has no material); each tab builds its list when first shown, the sub list
        // only after its question is answered Yes (No leaves it unbuilt, to be asked again).
        [Fact]
        public void MfgBomTabsBuildTheirListsWhenFirstShown()
        {
            using (var mfg = new MfgDiagram("Harness BOM"))
            {
                mfg.Click("bar_btn_MFGBom");
                var bom = Application.OpenForms.OfType<FrmMFGSubList>().Single();
                var tabs = Field<DevExpress.XtraTab.XtraTabControl>(bom, "xtraTabControl1");
                Assert.Empty((IList)Field<GridControl>(bom, "gridControl_MaterialBOM").DataSource);
                Assert.Null(Field<GridControl>(bom, "gridControl_WireBOM").DataSource);

                tabs.SelectedTabPageIndex = 1;
                Assert.Empty((IList)Field<GridControl>(bom, "gridControl_WireBOM").DataSource);

                mfg.BoxAnswer = DialogResult.No;
                tabs.SelectedTabPageIndex = 2;
                Assert.Null(Field<GridControl>(bom, "gridControl_SubList").DataSource);
                tabs.SelectedTabPageIndex = 0;
                mfg.BoxAnswer = DialogResult.Yes;
                tabs.SelectedTabPageIndex = 2;
                Assert.NotNull(Field<GridControl>(bom, "gridControl_SubList").DataSource);
            }
        }
    }
}
