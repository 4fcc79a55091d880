using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    /// <summary>Faults on job paths: each test goes the job's way to the place that was wrong.</summary>
    [Collection(ServerStandIn.Collection)]
    public class FaultJobTests
    {
        public FaultJobTests(ServerStandIn servers) { }

        // J-36/J-38: a net of a twisted multicore dragged with the mouse regenerates the
        // multicore's indicators, which lie on the layer the twist put them on.
        [Fact]
        public void DraggedMulticoreNetKeepsItsIndicators()
        {
            using (var open = new OpenDiagram("Fault indicator"))
            {
                SchematicJobTests2.TwoNets(open);
                open.Key(Keys.Control | Keys.A);
                open.Click("bar_btn_add_twist");
                open.Key(Keys.Escape);
                open.Mouse("Move", 250, 120);
                open.Mouse("Down", 250, 120);
                open.Mouse("Up", 250, 120);
                open.Mouse("Down", 250, 120);
                open.Mouse("Move", 250, 110);
                open.Mouse("Move", 250, 100);
                open.Mouse("Up", 250, 100);

                open.SaveAndReopen();
                var reopened = open.Design;
                var indicators = Schms(reopened, MfgConstant.CT_INDICATOR);
                Assert.Equal(2, indicators.Length);
                Assert.All(indicators, i => Assert.NotNull(AppHelper.GetLayer(reopened, CircuitLayerCategory.DIRECTION).FindFigure(i.Id)));
            }
        }
    }
}
