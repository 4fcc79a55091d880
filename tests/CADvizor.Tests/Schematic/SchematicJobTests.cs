using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using Xunit;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class SchematicJobTests
    {
        public SchematicJobTests(ServerStandIn servers) { }

        // The diagram saved with the ribbon's save item, its tab closed (nothing left to save,
        // so no prompt) and the diagram loaded again from the store.
        internal static ICircuitDesign SaveAndReopen(OpenDiagram open)
        {
            string id = open.Design.Id;
            open.Click("bar_btn_save");
            Assert.Equal(DialogResult.Ignore, open.App.CloseDesignTab(open.App.Guis.TabView.Documents.Single(d => d.Control == open.Cad)));
            Assert.True(open.App.LoadDesign(id, false), "load " + open.App.Guis.OutputTxtBox.Text);
            return open.App.ActiveDesign;
        }

        internal static SchmConn[] Schms(ICircuitDesign d, int type) =>
            d.CDocument.SchematicConnMgr.Entities.Values.OfType<SchmConn>().Where(s => s.Type == type).ToArray();

        // J-29 Place an electrical device: the device command (bar_btn_add_device, D) sets the
        // device tool; two clicks span the device's box. A box under two grid steps is no device.
        [Fact]
        public void DeviceIsPlacedWithTwoClicks()
        {
            using (var open = new OpenDiagram("Schematic J29"))
            {
                open.Click("bar_btn_add_device");
                open.Mouse("Down", 100, 100);
                open.Mouse("Down", 102, 101);
                Assert.Empty(Schms(open.Design, MfgConstant.CT_D));
                open.Mouse("Move", 200, 160);
                open.Mouse("Down", 200, 160);
                Assert.Single(Schms(open.Design, MfgConstant.CT_D));

                int n = open.Cad.FigureContainer.TotalFigures;
                var reopened = SaveAndReopen(open);
                Assert.Equal(n, reopened.Presentor.FigureContainer.TotalFigures);
                var device = Schms(reopened, MfgConstant.CT_D).Single();
                Assert.IsType<CircuitDesignPackage.Entity.DeviceEntity>(FindQueries.EntityBySchmId<CircuitDesignPackage.Entity.EntityPack>(reopened, device.Id));
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(device.Id));
            }
        }
    }
}
