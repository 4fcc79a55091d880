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

        // J-37 Set pin plating: with a pin selected, the gold item (bar_btn_make_gold_plate, G)
        // gives the pin the gold plate code "*" and a plate text beside it. With no pin selected
        // the item asks for a pin.
        [Fact]
        public void SelectedPinIsGoldPlated()
        {
            using (var open = new OpenDiagram("Schematic J37"))
            {
                open.Click("bar_btn_add_device");
                Clicks(open, 100, 100, 200, 160);
                Clicks(open, 100, 130); // the device is selected on its side
                open.Click("bar_btn_add_pin");
                Clicks(open, 200, 130);
                open.Key(Keys.Escape); // back to selection
                open.Click("bar_btn_make_gold_plate");
                Assert.Contains(Caption(open, MenuStrings.MenuItem_SelectPlate), open.App.Guis.OutputTxtBox.Text);

                Clicks(open, 190, 126); // the pin is selected on its ring
                open.Click("bar_btn_make_gold_plate");
                open.SaveAndReopen();
                var reopened = open.Design;
                var pin = Schms(reopened, MfgConstant.CT_P).Single();
                Assert.Equal("*", Entities<PinEntity>(reopened, MfgConstant.CT_P).Single().PlateCode);
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(pin.FollowTexts["Plate"]));
            }
        }

        // Two devices joined by a wire drawn with the wire tool at the height y.
        internal static void WiredDevices(OpenDiagram open, int y = 130)
        {
            TwoDevices(open);
            open.Click("bar_btn_add_wire");
            Clicks(open, 200, y, 400, y);
        }

        // J-35 Add splices: the centre-strip item (bar_btn_add_centerstrip, S) sets the splice
        // tool; a click on the middle of a wire puts a centre-strip splice on it. A click off any
        // wire places nothing.
        [Fact]
        public void CenterStripSpliceIsPutOnAWire()
        {
            using (var open = new OpenDiagram("Schematic J35"))
            {
                WiredDevices(open);
                open.Click("bar_btn_add_centerstrip");
                Clicks(open, 300, 250);
                Assert.Empty(Schms(open.Design, MfgConstant.CT_CENTERSTRIP_SPLICE));
                Clicks(open, 300, 130);

                open.SaveAndReopen();
                var reopened = open.Design;
                var splice = Schms(reopened, MfgConstant.CT_CENTERSTRIP_SPLICE).Single();
                Assert.IsType<SpliceEntity>(FindQueries.EntityBySchmId<EntityPack>(reopened, splice.Id));
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(splice.Id));
            }
        }

        // Two devices joined by two nets drawn with the net tool.
        internal static void TwoNets(OpenDiagram open)
        {
            TwoDevices(open);
            foreach (int y in new[] { 120, 140 })
            {
                open.Click("bar_btn_add_net");
                Clicks(open, 200, y, 400, y);
            }
        }

        // J-36 Create multicore cables: with the nets selected (Ctrl+A), the twist item
        // (bar_btn_add_twist) groups them into a twisted multicore with an indicator across them.
        // With no net selected the item says the multicore can't be made.
        [Fact]
        public void SelectedNetsAreTwisted()
        {
            using (var open = new OpenDiagram("Schematic J36"))
            {
                TwoNets(open);
                open.Key(Keys.Escape);
                open.Click("bar_btn_add_twist");
                Assert.Contains(Caption(open, MenuStrings.MulticoreFailure), open.App.Guis.OutputTxtBox.Text);

                open.Key(Keys.Control | Keys.A);
                open.Click("bar_btn_add_twist");
                open.SaveAndReopen();
                var reopened = open.Design;
                var multicore = Schms(reopened, (int)EntityType.Twist).Single();
                Assert.Equal((int)EntityType.Multicore_Twist, Assert.IsType<MulticoreEntity>(FindQueries.EntityBySchmId<EntityPack>(reopened, multicore.Id)).SubType);
                Assert.Equal(2, Schms(reopened, MfgConstant.CT_INDICATOR).Length);
            }
        }
    }
}
