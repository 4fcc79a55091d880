using System.IO;
using System.Linq;
using System.Xml;
using Migration.Logic.Container;
using Migration.Logic.IO;
using Migration.Logic.IO.Import;
using Migration.Logic.SchemConnectivity;
using Xunit;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace CADvizor.Tests.Migration
{
    // The migration import end to end (SmallSchematic.xml, made for this test): the project importer
    // builds the project with its designs, parts, wires and sheets from the legacy XML, then the sheet
    // importer draws each sheet and joins its pins, segments and hookups into schematic nodes.
    public class SchematicImportTests
    {
        private static L_Project Import()
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Path.GetDirectoryName(typeof(SchematicImportTests).Assembly.Location), "Migration", "SmallSchematic.xml"));
            return new CHS_ProjectImporter().CreateProject(doc);
        }

        private static LSC_Node NodeOf(L_Diagram sheet, string componentId)
        {
            return sheet.SchemConnectivity.LSC_Nodes.Values.Single(n => n.FindComponent(componentId) != null);
        }

        public SchematicImportTests()
        {
            // The sheet importer draws on a CadControl, whose constructor loads its cursor from
            // ZenbeNex's resources; the .cur files are not in the tree (the resource set is empty),
            // so the cursor is put in the cursor cache first, where the control looks before.
            GraphicsFactory.AddCursor("MainCursor", System.Windows.Forms.Cursors.Default.Handle);
        }

        [Fact]
        public void ADrawnDesignComesBackWithItsSheetPartsAndWires()
        {
            var project = Import();
            Assert.Equal("P-7", project.BaseId);
            Assert.Equal("Schematic Harness", project.Name);

            var design = Assert.Single(project.DesignMap.Values);
            Assert.Equal("Engine", design.Name);
            var cvty = design.ConnectivityDocument;
            Assert.Equal(new[] { "c1", "c2" }, cvty.LC_Connectors.Keys.ToArray());
            Assert.Equal(new[] { "dv1" }, cvty.LC_Devices.Keys.ToArray());
            Assert.Equal(new[] { "cp1", "cp2", "dp1", "dp2", "dp3", "c2p1" }, cvty.LC_Pins.Keys.ToArray());
            Assert.Equal(new[] { "w1", "w2" }, cvty.LC_Wires.Keys.ToArray());
            var wire = cvty.LC_Wires["w1"];
            Assert.Equal("cp1", wire.FromPinId);
            Assert.Equal("dp1", wire.ToPinId);
            Assert.Equal("J1", design.ModelDocument.L_Connectors["c1"].Name);

            Assert.Equal(new[] { "Sheet 1", "Sheet 2" }, design.Diagrams.Select(d => d.Name).ToArray());
            var sheet = design.Diagrams.First();
            Assert.Equal("dg1", sheet.BaseId);
            // Sheet 1 loads although the pins of W2 are drawn only on sheet 2, not loaded yet.
            Assert.True(new CHS_Importer().LoadDiagramGraphics(project, design, sheet));

            // The sheet's parts and conductors, each tied to the connectivity entry it shows.
            var schem = sheet.SchemConnectivity;
            Assert.Equal(new[] { "s-cp1", "s-cp2" }, schem.LSC_Connectors["s-c1"].SchemPinIds.Keys.ToArray());
            Assert.Equal(new[] { "s-dp1", "s-dp2" }, schem.LSC_Devices["s-dv1"].SchemPinIds.Keys.ToArray());
            Assert.Equal("cp1", sheet.FindSchemReference("s-cp1").ConnectivityId);
            Assert.Equal("w1", sheet.FindSchemReference("s-w1").ConnectivityId);
            Assert.Equal(new[] { "s-w1" }, wire.FindSchemOccurence("dg1").SchemIds.ToArray());
            Assert.Equal(new[] { "s-w1-1", "s-w1-2" }, schem.LSC_Conductors["s-w1"].SegmentSchemIds.ToArray());

            // Pins are drawn where their part's location puts them; the wire runs from J1-1 to ECU-A1.
            var figures = ((ICadPresentor)sheet.GraphicPresentor).FigureContainer;
            var pin = (ICircle)figures.FindFigure("s-dp2");
            Assert.Equal(50, pin.CenterX, 6);
            Assert.Equal(15, pin.CenterY, 6);

            // The wire ends sit on its pins, which it hides; its two segments meet in one node.
            var startNode = NodeOf(sheet, "s-cp1");
            Assert.Equal(startNode.BaseId, schem.LSC_Segments["s-w1-1"].StartNodeId);
            Assert.Equal(startNode.BaseId, schem.LSC_Pins["s-cp1"].NodeId);
            Assert.Equal(schem.LSC_Segments["s-w1-2"].EndNodeId, NodeOf(sheet, "s-dp1").BaseId);
            Assert.Equal(schem.LSC_Segments["s-w1-1"].EndNodeId, schem.LSC_Segments["s-w1-2"].StartNodeId);
            Assert.False(((IVisible)figures.FindFigure("s-cp1")).CanSee);
            Assert.False(((IVisible)figures.FindFigure("s-dp1")).CanSee);

            // The twist indicator's hookup reaches the shield of its multicore where the shield's
            // first segment ends.
            var hook = schem.LSC_Hooks["s-hook1"];
            Assert.Equal(new[] { 30.0, 10.0, 30.0, 15.0 }, new[] { hook.X1, hook.Y1, hook.X2, hook.Y2 });
            var hookNode = NodeOf(sheet, "s-hook1");
            Assert.Equal(hookNode.BaseId, hook.NodeId);
            Assert.Equal(LSC_PointLocation.End, hookNode.FindComponent("s-sh1-1").Location);
        }

        [Fact]
        public void EachSheetJoinsOnlyTheWiresDrawnOnIt()
        {
            var project = Import();
            var design = Assert.Single(project.DesignMap.Values);
            var sheets = design.Diagrams.ToArray();
            foreach (var sheet in sheets)
                Assert.True(new CHS_Importer().LoadDiagramGraphics(project, design, sheet));

            // The ECU is drawn on both sheets: one occurrence per sheet.
            var ecu = design.ConnectivityDocument.LC_Devices["dv1"];
            Assert.Equal(new[] { "s-dv1" }, ecu.FindSchemOccurence("dg1").SchemIds.ToArray());
            Assert.Equal(new[] { "s2-dv1" }, ecu.FindSchemOccurence("dg2").SchemIds.ToArray());

            // Sheet 2 joins W2 to its pins and nothing of W1, which is drawn on sheet 1.
            var schem = sheets[1].SchemConnectivity;
            Assert.Equal(NodeOf(sheets[1], "s2-c2p1").BaseId, schem.LSC_Segments["s2-w2-1"].StartNodeId);
            Assert.Equal(NodeOf(sheets[1], "s2-dp3").BaseId, schem.LSC_Segments["s2-w2-1"].EndNodeId);
            Assert.Equal(2, schem.LSC_Nodes.Count);
            Assert.Equal(3, sheets[0].SchemConnectivity.LSC_Nodes.Values.Count(n => n.FindComponent("s-w1-1") != null || n.FindComponent("s-w1-2") != null));
        }

        [Fact]
        public void TheMulticoreIsSharedUnderTheSharedMulticoreItNames()
        {
            var share = Import().ShareMap["smc1"];
            Assert.Equal("smc1", share.BaseId);
            Assert.Equal(new[] { "m1" }, share.Occurences.Select(o => o.ConnectivityId).ToArray());
        }

        [Fact]
        public void APolygonInAGroupIsPlacedByTheGroupTransform()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<polygon><point x='1' y='2'/><point x='3' y='2'/><point x='3' y='4'/></polygon>");
            var f = (PolylineFigure)new CHS_PolygonConverter().Convert(doc.DocumentElement, new L_Diagram(), new CHS_Matrix(1, 0, 0, 1, 10, 20));
            Assert.True(f.IsClosed);
            Assert.Equal(new[] { 11.0, 22.0, 13.0, 24.0 }, new[] { f.GetPointX(0), f.GetPointY(0), f.GetPointX(2), f.GetPointY(2) });
        }
    }
}
