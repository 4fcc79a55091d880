using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using LocalizationPackage;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class SchematicJobTests2
    {
        public SchematicJobTests2(ServerStandIn servers) { }

        private static string Caption(OpenDiagram open, MenuStrings s) => open.App.Localizer.GetCaption(s);

        // The entities of the diagram's schematics of that type.
        private static T[] Entities<T>(CircuitDesignPackage.Document.ICircuitDesign d, int type) where T : EntityPack =>
            Schms(d, type).Select(s => FindQueries.EntityBySchmId<EntityPack>(d, s.Id)).OfType<T>().ToArray();

        // Clicks (a move, then a press) at the points, as the drawing tools take them.
        private static void Clicks(OpenDiagram open, params int[] xy)
        {
            for (int i = 0; i < xy.Length; i += 2)
            {
                open.Mouse("Move", xy[i], xy[i + 1]);
                open.Mouse("Down", xy[i], xy[i + 1]);
                open.Mouse("Up", xy[i], xy[i + 1]);
            }
        }

        // J-34 Draw a net: the net item (bar_btn_add_net, N) sets the net tool; a click on each
        // device's side joins them with a net. A net that ends where it started is refused
        // ("same point").
        [Fact]
        public void NetJoinsTwoDevices()
        {
            using (var open = new OpenDiagram("Schematic J34"))
            {
                TwoDevices(open);
                open.Click("bar_btn_add_net");
                Clicks(open, 200, 130, 300, 130, 200, 130);
                Assert.Empty(Schms(open.Design, MfgConstant.CT_NET));
                Assert.Contains(Caption(open, MenuStrings.SamePointError), open.App.Guis.OutputTxtBox.Text);

                open.Click("bar_btn_add_net");
                Clicks(open, 200, 130, 400, 130);
                open.SaveAndReopen();
                var reopened = open.Design;
                Assert.NotEmpty(Schms(reopened, MfgConstant.CT_NET));
                Assert.Single(Entities<NetEntity>(reopened, MfgConstant.CT_NET));
            }
        }
    }
}
