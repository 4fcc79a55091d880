using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Algorithm;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Helper.MFG;
using Xunit;

namespace CADvizor.Tests.CircuitDesign
{
    // Joints of a manufacturing wire list: a wire whose end connector is named after another wire
    // ("W1", or "W1_<n>" with a one-character suffix) ends at a joint on that main wire, unless the
    // connector list holds a real connector of that name. The MFG grids, the joint tables and the
    // wire path views rest on these rules (MFGHelper, MFGJointHelper).
    public class MfgJointRuleTests
    {
        private static MFGWireData Wire(string name, string from, string to)
        {
            return new MFGWireData { WIRE = name, FROM_CONNECTOR = from, TO_CONNECTOR = to };
        }

        private static SmallDesign Design(IEnumerable<MFGWireData> wires, params string[] connectors)
        {
            var design = new SmallProject().AddDesign("mfg");
            foreach (var w in wires) design.CDocument.WireListMgr.Add(w);
            foreach (var c in connectors) design.CDocument.ConnectorListMgr.Add(new MFGConnectorData { Name = c });
            return design;
        }

        private static readonly MFGWireData[] JointWires =
        {
            Wire("W1", "CN1", "CN2"),   // the main wire
            Wire("W2", "W1", "CN3"),    // a branch at the joint on W1
            Wire("W3", "W1_2", "CN4"),  // a second branch, through a suffixed joint name
            Wire("W4", "CN5", "CN6"),   // a wire without joints
        };

        [Fact]
        public void JointMainNameDropsOnlyAOneCharacterSuffixOfAListedWire()
        {
            var wires = JointWires.ToList();
            Assert.Equal("W1", MFGHelper.GetJointMainName("W1_2", wires));
            Assert.Equal("W1_12", MFGHelper.GetJointMainName("W1_12", wires));  // suffix too long
            Assert.Equal("W9_1", MFGHelper.GetJointMainName("W9_1", wires));    // no wire W9
            Assert.Equal("CN1", MFGHelper.GetJointMainName("CN1", wires));
        }

        [Fact]
        public void BranchesFindTheirJointAndTheWiresLinkedThroughIt()
        {
            MFGHelper.JointConnectorMap = null;   // built again from this design on first use
            var design = Design(JointWires, "CN1", "CN2", "CN3", "CN4", "CN5", "CN6");

            Assert.Equal("W1", MFGHelper.GetJointMainWireByWireName(design, "W2"));
            Assert.Equal(string.Empty, MFGHelper.GetJointMainWireByWireName(design, "W4"));
            Assert.Equal(new[] { "W2", "W3" }, MFGHelper.CenterStripJointMap["W1"].OrderBy(x => x));

            var linked = MFGJointHelper.GetLinkedJointWire_WireList(design, "W2");
            Assert.Equal(new[] { "W1", "W2", "W3" }, linked.OrderBy(x => x));
            Assert.Equal(new[] { "W4" }, MFGJointHelper.GetLinkedJointWire_WireList(design, "W4"));
        }

        [Fact]
        public void AConnectorOfTheConnectorListIsNoJoint()
        {
            MFGHelper.JointConnectorMap = null;
            var design = Design(JointWires, "W1", "CN1", "CN2", "CN3", "CN4", "CN5", "CN6");

            Assert.Equal(string.Empty, MFGHelper.GetJointMainWireByWireName(design, "W2"));
            Assert.Equal(new[] { "W2" }, MFGJointHelper.GetLinkedJointWire_WireList(design, "W2"));
        }

        // Lengths and costs are typed into the grids as text: a leading '+', brackets and thousands
        // separators are allowed; zero is shown empty and whole units are shown by default.
        [Fact]
        public void LengthTextIsReadAndWrittenAsTheGridsShowIt()
        {
            Assert.Equal(1234.5, MFGHelper.StringToDouble("+(1,234.5)"));
            Assert.Equal(0, MFGHelper.StringToDouble("abc"));
            Assert.Equal(0, MFGHelper.StringToDouble(""));
            Assert.Equal("", MFGHelper.DoubleToString(0));
            Assert.Equal(1235.ToString("n0"), MFGHelper.DoubleToString(1234.6));
            Assert.Equal("+" + 12.5.ToString("n2"), MFGHelper.DoubleToString(12.5, true, true));
            Assert.Equal((-3).ToString("n0"), MFGHelper.DoubleToString(-3, true));
        }
    }

    // Route lengths of a manufacturing topology, built the way NODEWITHSEGMENTCREATOR builds it:
    // node schematics glue the segments at their ends, a segment's schematic matches its two nodes,
    // and the segment's bundle (WhtBundle) holds its length. The best-path report of the topology
    // tools compares the length a wire group takes with the shortest route joining its end nodes.
    public class MfgRouteLengthTests
    {
        private readonly SmallDesign _design = new SmallProject().AddDesign("topology");

        private SchmConn Node(string id)
        {
            var node = new SchmConn(id, null, EntityType.MfgNode);
            _design.CDocument.SchematicConnMgr.Add(node);
            return node;
        }

        private void Segment(string id, SchmConn from, SchmConn to, double length)
        {
            var seg = new SchmConn(id, null, EntityType.MfgWhtBundle);
            seg.AddMatchId(from);
            seg.AddMatchId(to);
            _design.CDocument.SchematicConnMgr.Add(seg);
            foreach (var end in new[] { from, to })
            {
                var gp = new GluePoint();
                gp.AddGlue(new GlueElement { GluePointType = end == from ? PointType.Tail : PointType.Head, SchemSegmentId = id });
                end.GluePoints.Add(gp);
            }
            _design.CDocument.EntityMgr.Add(new WhtBundle { Id = id, Length = length });
        }

        [Fact]
        public void ShortestJoinOfTheEndNodesAndItsLength()
        {
            // A --10-- B --10-- C, and a direct A --25-- C; D hangs off B with 5.
            var a = Node("A"); var b = Node("B"); var c = Node("C"); var d = Node("D");
            Segment("AB", a, b, 10);
            Segment("BC", b, c, 10);
            Segment("AC", a, c, 25);
            Segment("BD", b, d, 5);

            var routes = DFSRoute.FindPath_Multi(_design, "A", "C", true);
            Assert.Equal(2, routes.SecondItem.Count);
            Assert.Equal(new[] { 20.0, 25.0 }, routes.SecondItem.Select(r => DFSRoute.GetLenth(_design, r)).OrderBy(x => x));

            var best = DFSRoute.FindPath_Single(_design, new List<string> { "A", "C" });
            Assert.Equal(new[] { "AB", "BC" }, best.SecondItem);
            Assert.Equal(20.0, DFSRoute.GetLenth(_design, best.SecondItem));

            // Three ends: the route to D branches off the one already found.
            var three = DFSRoute.FindPath_Single(_design, new List<string> { "A", "C", "D" });
            Assert.Equal(new[] { "AB", "BC", "BD" }, three.SecondItem.OrderBy(x => x));
            Assert.Equal(25.0, DFSRoute.GetLenth(_design, three.SecondItem));

            // One end, or an end no segment reaches, joins nothing.
            Assert.Empty(DFSRoute.FindPath_Single(_design, new List<string> { "A" }).SecondItem);
            Node("E");
            Assert.Equal(new[] { "AB", "BC" }, DFSRoute.FindPath_Single(_design, new List<string> { "A", "C", "E" }).SecondItem);
        }

        [Fact]
        public void RouteLengthOfTwoPinPointsRunsBetweenTheNodesTheirPinsHangOn()
        {
            // RA --10-- RB --5-- RC; a pin point's parent is a pin, and the pin's parent the node.
            var a = Node("RA"); var b = Node("RB"); var c = Node("RC");
            Segment("RAB", a, b, 10);
            Segment("RBC", b, c, 5);
            foreach (var node in new[] { "RA", "RC" })
            {
                _design.CDocument.SchematicConnMgr.Add(new SchmConn("pin" + node) { ParentId = node });
                _design.CDocument.SchematicConnMgr.Add(new SchmConn("pp" + node) { Type = (int)EntityType.PinPoint, ParentId = "pin" + node });
            }

            Assert.Equal(15.0, FindQueries.RouteLength(_design, "ppRA", "ppRC"));
        }
    }

    // The connection table of a manufacturing drawing: a grid of Rows by Cols cells laid out over
    // the extent it is given, put on the connect table layer.
    public class MfgConnectionTableTests
    {
        [Fact]
        public void TheGridSpansTheExtentItIsGiven()
        {
            var design = new SmallProject { Setting = new CircuitDesignPackage.Setting.ProjectSetting() }.AddDesign("d");
            var op = new CircuitDesignPresentor.Create.MFG.ConnectionTableCreator(design, new global::ZenbeNex.Controller.TableCreationInfo(2, 3),
                new global::ZenbeNex.RectangleFigure(0, 0, 90, 40)).Operate();

            var table = Assert.IsType<global::ZenbeNex.TableFigure>(Assert.Single(op.CreateFigures).FirstItem);
            Assert.Equal(30, table.TableInfos.First(t => t.TableCatg == global::ZenbeNex.TableCatg.Col && t.Index == 1).Figure.X1, 6);
            Assert.Equal(20, table.TableInfos.First(t => t.TableCatg == global::ZenbeNex.TableCatg.Row && t.Index == 1).Figure.Y1, 6);
        }
    }
}
