using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic;
using Simulation.Class;
using Simulation.Function;
using Simulation.Table;
using Simulation.UC;
using Xunit;

namespace CADvizor.Tests.Simulation
{
    // A one-sheet circuit built from the model classes as the drawing tools store it: a power
    // distributor PD whose output pin po feeds fuse F (fa-fb), lamp L (la-lb) and the ground G (g)
    // through three wires of one segment each (w1/s1 po-fa, w2/s2 fb-la, w3/s3 lb-g). Fuse and
    // lamp pass current between their two pins (inner matches). Library data: PD 12 V, fuse
    // 0.5 ohm / 10 A, lamp 24 W at 12 V (6 ohm), each wire 500 mm at 0.001 ohm/mm (0.5 ohm).
    internal sealed class SmallCircuit
    {
        public readonly ProjectDB Project = new ProjectDB { EntityMgrId = "pem", ShareConnMgrId = "psc" };
        public readonly DesignDB Design = new DesignDB { Id = "d1", EntityMgrId = "em", EntityConnMgrId = "ecm", SchematicConnMgrId = "scm", DesignUsageMgrId = "um" };
        public readonly Dictionary<string, EntityManager> Ems = new Dictionary<string, EntityManager>();
        public readonly Dictionary<string, LibInfo> Lib = new Dictionary<string, LibInfo>();
        private readonly EntityManager _schm = new EntityManager(), _conn = new EntityManager(), _ent = new EntityManager();

        public SmallCircuit()
        {
            Ems.Add("pem", new EntityManager());
            Ems.Add("scm", _schm);
            Ems.Add("ecm", _conn);
            Ems.Add("em", _ent);

            Device("pd", "PD", (int)EntityType.ElectricDevice, ("po", (int)EntityType.Output));
            Device("f", "F1", (int)EntityType.Fuse, ("fa", -1), ("fb", -1));
            Device("l", "LAMP", (int)EntityType.Bulb, ("la", -1), ("lb", -1));
            Device("g-dev", "GND", (int)EntityType.GND, ("g", (int)EntityType.Ground));
            Inner("fa", "fb");
            Inner("la", "lb");
            Wire("w1", "s1", "po", "fa");
            Wire("w2", "s2", "fb", "la");
            Wire("w3", "s3", "lb", "g");

            Lib.Add("pd", new LibInfo { RatedVoltage = 12 });
            Lib.Add("f", new LibInfo { UnitResistance = 0.5, AllowableCurrent = 10 });
            Lib.Add("l", new LibInfo { Watt = 24, RatedVoltage = 12 });
            foreach (var w in new[] { "w1", "w2", "w3" }) Lib.Add(w, new LibInfo { UnitResistance = 0.001 });
            foreach (var s in new[] { "s1", "s2", "s3" }) Lib.Add(s, new LibInfo { CrossSectionArea = 0.5 });
        }

        public Dictionary<string, DesignDB> Designs => new Dictionary<string, DesignDB> { { Design.Id, Design } };

        internal void Device(string id, string name, int kind, params (string id, int kind)[] pins)
        {
            var schm = new SchmConn(id, "ec-" + id) { Type = RTObjectTypeInner.Device };
            _schm.Add(schm);
            _conn.Add(new EntityConn("e-" + id) { Id = "ec-" + id });
            _ent.Add(new DeviceEntity { Id = "e-" + id, Name = name, SubType = kind });
            foreach (var p in pins)
            {
                schm.AddChildId(p.id);
                _schm.Add(new SchmConn(p.id, "ec-" + p.id) { Type = RTObjectTypeInner.Pin, ParentId = id });
                _conn.Add(new EntityConn("e-" + p.id) { Id = "ec-" + p.id, ParentId = "ec-" + id });
                _ent.Add(new PinEntity { Id = "e-" + p.id, Name = p.id.ToUpperInvariant(), SubType = p.kind });
            }
        }

        private void Inner(string a, string b)
        {
            ((SchmConn)_schm.Entities[a]).AddInnerMatchId(b);
            ((SchmConn)_schm.Entities[b]).AddInnerMatchId(a);
        }

        internal void Wire(string id, string seg, string from, string to, int fromPoint = 0)
        {
            var wire = new SchmConn(id, "ec-" + id) { Type = RTObjectTypeInner.Wire };
            wire.AddChildId(seg);
            _schm.Add(wire);
            var s = new SchmConn(seg, "") { Type = RTObjectTypeInner.Wire, ParentId = id };
            s.AddMatchId(from);
            s.AddMatchId(to);
            _schm.Add(s);
            _conn.Add(new EntityConn("e-" + id) { Id = "ec-" + id });
            _ent.Add(new WireEntity { Id = "e-" + id, Name = id.ToUpperInvariant(), Length = 500 });
            ((SchmConn)_schm.Entities[from]).AddGlueElement(new GlueElement(seg, PointType.Start), fromPoint);
            ((SchmConn)_schm.Entities[to]).AddGlueElement(new GlueElement(seg, PointType.End), 0);
        }
    }

    // The connection analysis traces one route through the circuit, and the
    // voltage-drop and wire-protection grids compute their rows from the route and the library data.
    public class SimulationJobTests
    {
        // The result tables are named and laid out by their captions (SimulationCol), which the
        // program reads from menu_languages beside its exe; the test runner's folder has none, so
        // the shipped English captions are installed as the program's localizer first.
        static SimulationJobTests()
        {
            var loc = new Localization.MenuLocalizer();
            loc.Load(Path.Combine(Path.GetDirectoryName(typeof(SimulationJobTests).Assembly.Location), "menu_languages", "en.csv"));
            typeof(Localization.LocalizerUtil).GetField("_ml", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, loc);
        }

        private static double Num(DataRow row, string col) => double.Parse(row[col].ToString(), CultureInfo.CurrentCulture);

        [Fact]
        public void ConnectionAnalysisTracesThePowerPinThroughFuseAndLampToGround()
        {
            var c = new SmallCircuit();
            var emdesign = Arrange.GetEMDesignsMap(c.Designs);
            var pindesign = Arrange.GetPinDesignMap(c.Designs, c.Ems);

            var route = CircuitRouting.FIndPinBaseRouting("po", c.Project, c.Design, c.Designs, c.Ems, emdesign, pindesign);

            // Pins are reached in rounds from po; each wire's segment is recorded when the walk
            // crosses it, and the last pin reached is marked as the end.
            Assert.Equal(new[] { "po", "s1", "fa", "fb", "s2", "la", "lb", "s3", "g" }, route.Keys.ToArray());
            Assert.Equal(new[] { RTObjectType.startpin, RTObjectType.conductor, RTObjectType.pin, RTObjectType.pin, RTObjectType.conductor,
                                 RTObjectType.pin, RTObjectType.pin, RTObjectType.conductor, RTObjectType.lastpin }, route.Values.ToArray());
        }

        [Fact]
        public void VoltageDropAndShortCircuitRowsOfTheLampRoute()
        {
            var c = new SmallCircuit();
            var designs = c.Designs;
            var project = c.Project;
            var emdesign = Arrange.GetEMDesignsMap(designs);
            var pindesign = Arrange.GetPinDesignMap(designs, c.Ems);
            var conductordesign = Arrange.GetConductorDesignMap(designs, c.Ems);

            // The route runs back from the ground pin to the distributor's output pin, which keys it.
            var route = CircuitRouting.FindLoadPinBaseRouting("g", project, designs, c.Ems, pindesign, conductordesign);
            Assert.Equal(new[] { "g@1" }, route.Keys.ToArray());
            Assert.Equal(new[] { "g", "s3", "lb", "la", "s2", "fb", "fa", "s1", "po" }, route["g@1"].Keys.ToArray());
            Assert.Equal(RTObjectType.gndpin, route["g@1"]["g"]);
            Assert.Equal(RTObjectType.outpin, route["g@1"]["po"]);

            var routings = new Dictionary<string, Dictionary<string, Dictionary<string, string>>> { { "po", route } };
            Arrange.Removepath(route, project, designs, c.Ems, pindesign, conductordesign);

            var volt = new DataTable(ConnectionAnaylsisCol.DTVoltageDropResult);
            var shortc = new DataTable(ConnectionAnaylsisCol.DTShortCurrentResult);
            var normal = new DataTable(ConnectionAnaylsisCol.DTNormalCircuitCurrentResult);
            var shortcircuit = new DataTable(ConnectionAnaylsisCol.DTShortCircuitCurrentResult);
            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTVoltageDropResult, volt);
            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTShortCurrentResult, shortc);
            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTNormalCircuitCurrentResult, normal);
            ConnectionAnaylsisCol.ColumnSetting(ConnectionAnaylsisCol.DTShortCircuitCurrentResult, shortcircuit);
            var sheets = new Dictionary<string, CircuitSheet>();

            using (new PnlSimulationGrid(null, ConnectionAnaylsisCol.DTVoltageDropResult, volt, ref normal, routings, c.Lib, ref project, ref designs, c.Ems, sheets, ref pindesign, ref emdesign))
            using (new PnlSimulationGrid(null, ConnectionAnaylsisCol.DTShortCurrentResult, shortc, ref shortcircuit, routings, c.Lib, ref project, ref designs, c.Ems, sheets, ref pindesign, ref emdesign))
            {
            }

            // Series loop: wires 3 x 0.5 + fuse 0.5 + lamp 6 = 8 ohm, plus the two correction
            // resistances the grid puts on every row (0.002 and 0.01): 8.012 ohm at 12 V.
            double i = 12 / 8.012;
            var v = volt.Rows.Cast<DataRow>().Single();
            Assert.Equal("LAMP", v[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName]);
            Assert.Equal("l", v[ConnectionAnaylsisCol.VoltageDropTableCol.LoadId]);
            // Pin 1 of the lamp sits behind w1, the fuse and w2 (1.5 ohm); pin 2 also behind the lamp.
            Assert.Equal(12 - i * 1.5, Num(v, ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin1Voltage), 5);
            Assert.Equal(12 - i * 7.5, Num(v, ConnectionAnaylsisCol.VoltageDropTableCol.LoadPin2Voltage), 5);
            Assert.Equal(i * 6, Num(v, ConnectionAnaylsisCol.VoltageDropTableCol.Voltagedrop), 5);
            Assert.Equal(8.012, Num(v, ConnectionAnaylsisCol.TotalR), 5);
            // One row per wire of the route for the allowable-current check.
            Assert.Equal(3, normal.Rows.Count);

            // Short across the lamp: the loop keeps the wires and the fuse, 2 + 0.012 ohm; the short
            // current is taken at 85 % and compared with the 10 A fuse.
            var s = shortc.Rows.Cast<DataRow>().Single();
            Assert.Equal("F1", s[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName]);
            Assert.Equal("lb", s[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortId]);
            Assert.Equal(i, Num(s, ConnectionAnaylsisCol.ShortCurrentTableCol.Currnet), 5);
            Assert.Equal(12 / 2.012 * 0.85, Num(s, ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnet), 5);
            Assert.Equal(12 / 2.012 * 0.85 / 10 * 100, Num(s, ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetPercent), 5);
            Assert.Equal(2.012, Num(s, ConnectionAnaylsisCol.TotalR), 5);
        }

        [Fact]
        public void ARouteFromAPinWithTwoGluedWiresFollowsOneWireAtATime()
        {
            // The ground pin also holds a second wire (w4/s4) on its second glue point, to the pin
            // hx of a second lamp.
            var c = new SmallCircuit();
            c.Device("h", "LAMP2", (int)EntityType.Bulb, ("hx", -1));
            c.Wire("w4", "s4", "g", "hx", fromPoint: 1);

            var designs = c.Designs;
            var pindesign = Arrange.GetPinDesignMap(designs, c.Ems);
            var conductordesign = Arrange.GetConductorDesignMap(designs, c.Ems);

            // The walk leaves the ground pin by its first wire only and reaches the distributor.
            var route = CircuitRouting.FindLoadPinBaseRouting("g", c.Project, designs, c.Ems, pindesign, conductordesign);
            Assert.Equal(new[] { "g@1" }, route.Keys.ToArray());
            Assert.Equal(new[] { "g", "s3", "lb", "la", "s2", "fb", "fa", "s1", "po" }, route["g@1"].Keys.ToArray());
            Assert.Equal(RTObjectType.outpin, route["g@1"]["po"]);
        }

        [Fact]
        public void SmallCrossSectionsGetTheSpecOfTheirOwnBand()
        {
            Assert.Equal("16/.2", ECalculation.GetWireSpec(0.5));
            Assert.Equal("32/.2", ECalculation.GetWireSpec(1));
            Assert.Equal("18/.3", ECalculation.GetWireSpec(1.25));
        }
    }
}
