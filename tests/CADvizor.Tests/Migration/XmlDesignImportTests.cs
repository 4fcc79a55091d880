using System.IO;
using System.Linq;
using System.Xml;
using Migration.Logic.Container;
using Migration.Logic.IO;
using Migration.XMLPackage;
using Xunit;

namespace CADvizor.Tests.Migration
{
    // The migration import of a legacy XML design (SmallDesign.xml, made for these tests): XML_Reading
    // turns the project element into the XmlModel the project importer builds its project from —
    // options, name templates, shared pin and conductor libraries, designs with their parts and wires.
    public class XmlDesignImportTests
    {
        private static XmlElement LoadProject()
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Path.GetDirectoryName(typeof(XmlDesignImportTests).Assembly.Location), "Migration", "SmallDesign.xml"));
            return doc.DocumentElement;
        }

        [Fact]
        public void ProjectLevelListsKeepNamedEntriesOnly()
        {
            var root = LoadProject();
            var read = new XML_Reading();

            var options = read.ArrangeOptionmgr(root);
            Assert.Equal(new[] { "LHD", "RHD" }, options.Keys.ToArray());
            Assert.Equal("Right hand drive", options["RHD"].description);

            // Templates come from the HARNESS-DESIGN entry only, with the "WIRING HARNESS-" prefix
            // stripped; a description that was only the prefix is left out.
            var templates = read.ArrangeNameTemplate(root);
            Assert.Equal(new[] { "ENG", "BODY" }, templates.Keys.ToArray());
            Assert.Equal("Engine Room", templates["ENG"].description);
            Assert.Equal("Body", templates["BODY"].description);
        }

        [Fact]
        public void SharedPinLibraryKeepsListsWithAnIdAndTheirPins()
        {
            var mgr = new XML_Reading().Arrangesharedpinmgr(LoadProject());
            Assert.Equal("SPM-1", mgr.baseid);
            var list = Assert.Single(mgr.dic_sharepinlist.Values);
            Assert.Equal("spl1", list.id);
            Assert.Equal("CONN-A", list.name);
            Assert.Equal("PN-100", list.partnumber);
            Assert.Equal("G1", list.groupName);
            Assert.Equal("MATE-9", list.materef);
            Assert.Equal(new[] { "sp1", "sp2" }, list.dic_SharedPin.Keys.ToArray());

            var pin1 = list.dic_SharedPin["sp1"];
            Assert.True(pin1.plugged);
            Assert.True(pin1.Sealed);
            Assert.Equal("male", pin1.pintype);
            var prop = Assert.Single(pin1.propertyList);
            Assert.Equal("terminal", prop.name);
            Assert.Equal("T-1", prop.val);
            Assert.False(list.dic_SharedPin["sp2"].plugged);
        }

        [Fact]
        public void SharedConductorLibraryHoldsWiresAndMulticoreMembers()
        {
            var mgr = new XML_Reading().ArrangeSharedConductorMgr(LoadProject());
            Assert.Equal(new[] { "sc1", "sc2" }, mgr.dic_sharedConductor.Keys.ToArray());
            var w1 = mgr.dic_sharedConductor["sc1"];
            Assert.Equal("W1", w1.name);
            Assert.Equal("R", w1.wirecolor);
            Assert.Equal("1200", w1.wirelength);
            Assert.Equal("ENG", w1.harness);
            Assert.Equal("AVSS", Assert.Single(w1.propertyList).val);

            var twist = Assert.Single(mgr.dic_sharedMulticore.Values);
            Assert.Equal("TWIST", twist.name);
            Assert.Equal(new[] { "sc1", "sc2" }, twist.sharedconductmember.ToArray());
        }

        [Fact]
        public void DesignsComeInDocumentOrderWithTheirSheets()
        {
            var root = LoadProject();
            var designs = new XML_Reading().ArrangeDesign(root);
            Assert.Equal(new[] { "D-1", "D-2" }, designs.Select(d => d.GetAttribute("baseid")).ToArray());
            // The importer takes the design's parts from its connectivity child and a sheet from each diagram child.
            Assert.True(CHS_XmlHelper.IsConnectivity(designs[0].ChildNodes.OfType<XmlElement>().First().Name));
            var sheets = designs[0].ChildNodes.OfType<XmlElement>().Where(e => CHS_XmlHelper.IsDiagram(e.Name)).ToList();
            Assert.Equal("Sheet 1", Assert.Single(sheets).GetAttribute("name"));
            Assert.True(CHS_XmlHelper.IsBaseId("baseid"));
            Assert.True(CHS_XmlHelper.IsName("name"));
            Assert.False(CHS_XmlHelper.IsBaseId("id"));

            // The second design has an empty connectivity: no parts, no wires.
            var empty = new XML_Reading().Arrangeconnectivity(designs[1]);
            Assert.Empty(empty.dic_conn);
            Assert.Empty(empty.dic_wire);
        }

        [Fact]
        public void ConnectivityGivesPartsWithTheirPins()
        {
            var design = new XML_Reading().ArrangeDesign(LoadProject())[0];
            var cvty = new XML_Reading().Arrangeconnectivity(design);

            var conn = Assert.Single(cvty.dic_conn.Values);
            Assert.Equal("J1", conn.name);
            Assert.Equal("spl1", conn.sharedsource);
            Assert.Equal("SYM-J", conn.symbolref);
            Assert.Equal(new[] { "cp1", "cp2" }, conn.dic_pin.Keys.ToArray());
            Assert.Equal("sp2", conn.dic_pin["cp2"].sharedpin);
            Assert.Equal("black", Assert.Single(conn.PropertyList).val);

            // A device keeps the first pin of an id and drops pins without one, and nameless properties.
            var device = Assert.Single(cvty.dic_device.Values);
            Assert.Equal("ECU", device.name);
            Assert.Equal(2.0, device.weight);
            Assert.Equal("DP-1", Assert.Single(device.dic_pin.Values).baseid);
            Assert.Equal("ACME", Assert.Single(device.PropertyList).val);

            var splice = Assert.Single(cvty.dic_splice.Values);
            Assert.Equal("butt", splice.splicetype);
            Assert.Equal(new[] { "spn1", "spn2" }, splice.dic_pin.Keys.ToArray());
            // Nets are left out here: XML_Reading writes a net's name and id into its baseid (see the report).
            Assert.Single(cvty.dic_net);
        }

        [Fact]
        public void WiresConnectPinsAndMulticoresGroupWires()
        {
            var design = new XML_Reading().ArrangeDesign(LoadProject())[0];
            var cvty = new XML_Reading().Arrangeconnectivity(design);

            Assert.Equal(new[] { "w1", "w2" }, cvty.dic_wire.Keys.ToArray());
            var w1 = cvty.dic_wire["w1"];
            Assert.Equal("sc1", w1.sharedconductor);
            Assert.Equal("1200", w1.wirelength);
            Assert.Equal(new[] { "cp1", "dp1" }, w1.connectionPin.ToArray());
            Assert.Equal(new[] { "cp2", "spn1" }, cvty.dic_wire["w2"].connectionPin.ToArray());
            // Every pin a wire names is a pin of a part of this design.
            var pins = cvty.dic_conn.Values.Concat(cvty.dic_device.Values).SelectMany(p => p.dic_pin.Keys)
                .Concat(cvty.dic_splice.Values.SelectMany(s => s.dic_pin.Keys)).ToList();
            Assert.All(cvty.dic_wire.Values.SelectMany(w => w.connectionPin), p => Assert.Contains(p, pins));
            // Wire properties are kept even without a name.
            Assert.Single(cvty.dic_wire["w2"].PropertyList);

            var twist = Assert.Single(cvty.dic_multicore.Values);
            Assert.Equal("smc1", twist.sharedsource);
            Assert.Equal(new[] { "w1", "w2" }, twist.memberList.ToArray());
        }

        [Fact]
        public void ALogicalDesignGivesItsFirstSheetWithWhatIsDrawnOnIt()
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Path.GetDirectoryName(typeof(XmlDesignImportTests).Assembly.Location), "Migration", "SmallSchematic.xml"));
            var sheet = new XML_Reading().ArrangeLogicalDesign(new XML_Reading().ArrangeDesign(doc.DocumentElement)[0]).dic_diargram["dg1"];
            Assert.Equal("Sheet 1", sheet.name);
            Assert.Equal("s-c1", Assert.Single(sheet.list_connector).id);
            Assert.Equal("s-dv1", Assert.Single(sheet.list_device).id);
            Assert.Equal("s-w1", Assert.Single(sheet.list_wire).id);
            Assert.Equal("s-ind1", Assert.Single(sheet.list_twistShield).id);
            // A design with no sheet gives none.
            Assert.Empty(new XML_Reading().ArrangeLogicalDesign(new XML_Reading().ArrangeDesign(LoadProject())[1]).dic_diargram);
        }
    }

    // The containers the project importer fills from the XML: designs keyed by their base id, and
    // sheets (diagrams) owned by the design they were read under; a repeated base id keeps the first.
    public class ImportContainerTests
    {
        [Fact]
        public void DesignsAndSheetsAreKeyedByBaseIdAndOwned()
        {
            var project = new L_Project();
            var design = new L_Design { BaseId = "D-1", Name = "Engine" };
            Assert.True(project.AddDesign(design));
            Assert.Same(design, project.FindDesign("D-1"));
            Assert.Null(project.FindDesign("D-9"));

            var sheet = new L_Diagram { BaseId = "dg1", Name = "Sheet 1" };
            Assert.True(design.AddDiagram(sheet));
            Assert.Equal("D-1", sheet.ParentId);
            design.AddDiagram(new L_Diagram { BaseId = "dg1", Name = "again" });
            Assert.Equal("Sheet 1", Assert.Single(design.Diagrams).Name);

            project.AddDesign(new L_Design { BaseId = "D-1", Name = "again" });
            Assert.Equal("Engine", Assert.Single(project.DesignMap.Values).Name);
            Assert.True(project.RemoveDesign("D-1"));
            Assert.False(project.RemoveDesign(""));
            Assert.Empty(project.DesignMap);
        }
    }
}
