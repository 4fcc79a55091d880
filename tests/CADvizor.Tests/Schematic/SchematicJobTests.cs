using System.Linq;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using Xunit;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class SchematicJobTests
    {
        public SchematicJobTests(ServerStandIn servers) { }

        internal static SchmConn[] Schms(ICircuitDesign d, int type) =>
            d.CDocument.SchematicConnMgr.Entities.Values.OfType<SchmConn>().Where(s => s.Type == type).ToArray();

        // Place an electrical device: the device command (bar_btn_add_device, D) sets the
        // device tool; two clicks span the device's box. A box under two grid steps is no device.
        // A device drawn against the back of a connector takes the connector as its child.
        [Fact]
        public void DeviceIsPlacedWithTwoClicks()
        {
            using (var open = new OpenDiagram("Schematic device"))
            {
                open.Click("bar_btn_add_plug");
                open.Mouse("Down", 200, 100);
                open.Mouse("Move", 260, 160);
                open.Mouse("Down", 260, 160);
                open.Click("bar_btn_add_device");
                open.Mouse("Down", 100, 100);
                open.Mouse("Down", 102, 101);
                Assert.Empty(Schms(open.Design, MfgConstant.CT_D));
                open.Mouse("Move", 200, 160);
                open.Mouse("Down", 200, 160);
                Assert.Single(Schms(open.Design, MfgConstant.CT_D));

                int n = open.Cad.FigureContainer.TotalFigures;
                open.SaveAndReopen();
                var reopened = open.Design;
                Assert.Equal(n, reopened.Presentor.FigureContainer.TotalFigures);
                var device = Schms(reopened, MfgConstant.CT_D).Single();
                Assert.IsType<DeviceEntity>(FindQueries.EntityBySchmId<EntityPack>(reopened, device.Id));
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(device.Id));
                Assert.Equal(device.Id, Schms(reopened, MfgConstant.CT_PLUG).Single().ParentId);
            }
        }

        // Place a connector: the connector item (bar_btn_add_plug, C) sets the connector tool
        // in the Logic module; two clicks span the connector's box. A box under two grid steps is
        // no connector. A connector over one the device already holds is not linked to it.
        [Fact]
        public void ConnectorIsPlacedWithTwoClicks()
        {
            using (var open = new OpenDiagram("Schematic connector"))
            {
                open.Click("bar_btn_add_device");
                open.Mouse("Down", 0, 100);
                open.Mouse("Move", 100, 200);
                open.Mouse("Down", 100, 200);
                open.Click("bar_btn_add_plug");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 160, 160);
                open.Mouse("Down", 160, 160);
                open.Click("bar_btn_add_plug");
                open.Mouse("Down", 100, 130);
                open.Mouse("Move", 102, 131);
                open.Mouse("Down", 102, 131);
                Assert.Single(Schms(open.Design, MfgConstant.CT_PLUG));
                open.Mouse("Move", 200, 190);
                open.Mouse("Down", 200, 190);
                Assert.Equal(2, Schms(open.Design, MfgConstant.CT_PLUG).Length);

                open.SaveAndReopen();
                var reopened = open.Design;
                var plug = Schms(reopened, MfgConstant.CT_PLUG).Single(p => string.IsNullOrEmpty(p.ParentId));
                Assert.Equal(Schms(reopened, MfgConstant.CT_D).Single().Id, Schms(reopened, MfgConstant.CT_PLUG).Single(p => p != plug).ParentId);
                Assert.IsType<ConnectorEntity>(FindQueries.EntityBySchmId<EntityPack>(reopened, plug.Id));
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(plug.Id));
            }
        }

        // Add pins: with a device selected, the pin item (bar_btn_add_pin, K) sets the pin
        // tool; a click on a spot of the device's side adds a pin to the device. With nothing
        // selected the item says there is no target object.
        [Fact]
        public void PinIsAddedToSelectedDevice()
        {
            using (var open = new OpenDiagram("Schematic pin"))
            {
                open.Click("bar_btn_add_pin");
                Assert.Contains(open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.None_TargetObj), open.App.Guis.OutputTxtBox.Text);

                open.Click("bar_btn_add_device");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 200, 160);
                open.Mouse("Down", 200, 160);
                open.Mouse("Move", 100, 130); // the device is selected on its side
                open.Mouse("Down", 100, 130);
                open.Mouse("Up", 100, 130);
                open.Click("bar_btn_add_pin");
                open.Mouse("Move", 200, 130);
                open.Mouse("Down", 200, 130);
                open.Mouse("Up", 200, 130);

                open.SaveAndReopen();
                var reopened = open.Design;
                var pin = Schms(reopened, MfgConstant.CT_P).Single();
                Assert.Equal(Schms(reopened, MfgConstant.CT_D).Single().Id, FindQueries.ParentSchmId(reopened, pin.Id));
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(pin.Id));
            }
        }
    
        // A pin placed with the pin tool on a device's top side gets its name text outside the
        // device, beyond that side.
        [Fact]
        public void PinOnADevicesTopSideHasItsNameOutsideTheDevice()
        {
            using (var open = new OpenDiagram("Schematic pin name"))
            {
                open.Click("bar_btn_add_device");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 200, 160);
                open.Mouse("Down", 200, 160);
                open.Mouse("Move", 100, 130);
                open.Mouse("Down", 100, 130);
                open.Mouse("Up", 100, 130);
                open.Click("bar_btn_add_pin");
                open.Mouse("Move", 150, 100);
                open.Mouse("Down", 150, 100);
                open.Mouse("Up", 150, 100);

                var box = open.Cad.FigureContainer.FindFigure(Schms(open.Design, MfgConstant.CT_D).Single().Id).FitBox;
                var pin = Schms(open.Design, MfgConstant.CT_P).Single();
                var pinBox = open.Cad.FigureContainer.FindFigure(pin.Id).FitBox;
                var text = open.Cad.FigureContainer.FindFigure(pin.FollowTexts["Name"]).FitBox;
                Assert.Equal(box.Top, pinBox.CenterY, 3);
                Assert.True(text.Bottom > box.Top, "the name lies above the device, not inside it");
            }
        }

        // Two devices placed with the device tool, side by side.
        internal static void TwoDevices(OpenDiagram open)
        {
            foreach (int x in new[] { 100, 400 })
            {
                open.Click("bar_btn_add_device");
                open.Mouse("Down", x, 100);
                open.Mouse("Move", x + 100, 160);
                open.Mouse("Down", x + 100, 160);
            }
            Assert.Equal(2, Schms(open.Design, MfgConstant.CT_D).Length);
        }

        // Draw a wire between two pins: the wire item (bar_btn_add_wire, W) sets the wire
        // tool; a click on each device's side gives each a pin and joins them with a wire. A wire
        // that comes back to where it started is refused ("wire already exists").
        [Fact]
        public void WireJoinsTwoDevices()
        {
            using (var open = new OpenDiagram("Schematic wire"))
            {
                TwoDevices(open);
                open.Click("bar_btn_add_wire");
                foreach (int x in new[] { 200, 300, 200 })
                {
                    open.Mouse("Move", x, 130);
                    open.Mouse("Down", x, 130);
                }
                Assert.Empty(Schms(open.Design, MfgConstant.CT_WIRE));
                Assert.Contains(open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.MM_WIRE_ALREADY_EXIST), open.App.Guis.OutputTxtBox.Text);

                open.Click("bar_btn_add_wire");
                foreach (int x in new[] { 200, 400 })
                {
                    open.Mouse("Move", x, 130);
                    open.Mouse("Down", x, 130);
                }
                open.SaveAndReopen();
                var reopened = open.Design;
                // One wire entity (its other schematic is the wire's segment).
                Assert.IsType<WireEntity>(Schms(reopened, MfgConstant.CT_WIRE).Select(w => FindQueries.EntityBySchmId<EntityPack>(reopened, w.Id)).Single(e => e != null));
                // The wire's two ends are the pins the clicks made on the two devices.
                var pins = Schms(reopened, MfgConstant.CT_P);
                Assert.Equal(2, pins.Length);
                Assert.Equal(Schms(reopened, MfgConstant.CT_D).Select(d => d.Id).OrderBy(i => i), pins.Select(p => FindQueries.ParentSchmId(reopened, p.Id)).OrderBy(i => i));
            }
        }
    }
}
