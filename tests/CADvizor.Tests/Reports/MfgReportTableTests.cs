using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using CADvizor.Tests.CircuitDesign;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Create.MFG;
using ReportFindHelper = CircuitDesignPresentor.Gui.Report.ReportFindHelper;
using Lemonade;
using Lemonade.Mathmatics;
using Xunit;
using ZenbeNex;

namespace CADvizor.Tests.Reports
{
    // The MFG report tables on a small manufacturing design: two nodes joined by a 2350 mm bundle
    // (drawn by the MFG node-and-segment creator), connector CN1 on one node and CN2 on the other
    // (as the connector tool hangs them on a node), and wire W1 of the wire list from CN1 cavity 1
    // (adjusting length 100) to CN2 cavity 2 (50). The report document is arranged from the design
    // as GetReportDocument arranges it; the DRARIREL and IXBELOR plug-ins' BOM tables, taken from their
    // DLLs in the Plugins folder, run on it for part numbers whose drawing removes nothing. The creator and
    // the table read the session's module and domain (access.ini), which the server stand-in's
    // fixture sets up, so the class runs in its collection.
    [Collection(ServerStandIn.Collection)]
    public class MfgReportTableTests
    {
        private readonly SmallDesign _design = new SmallProject { Setting = new CircuitDesignPackage.Setting.ProjectSetting() }.AddDesign("mfg");

        public MfgReportTableTests() => EnglishCaptions.Install();

        private static readonly string PluginsDir = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(MfgReportTableTests).Assembly.Location),
            "..", "..", "..", "..", "projects", "CircuitDesignMain", "bin", "Debug", "Plugins"));

        // The creator's result applied to the design's managers, as CircuitComponentCreation
        // applies models and schematics.
        private void Apply(EntityOperationInfo eoi)
        {
            foreach (var m in eoi.CreateModels) _design.CDocument.EntityMgr.Add(m);
            foreach (var s in eoi.CreateSchemCvties) _design.CDocument.SchematicConnMgr.Add(s);
            foreach (var u in eoi.UpdateSchemCvties)
            {
                _design.CDocument.SchematicConnMgr.Rmv(u.FirstItem.Id);
                _design.CDocument.SchematicConnMgr.Add(u.SecondItem);
            }
        }

        // A connector on a node, as ConnectorTool's location connector is stored.
        private void Connector(SchmConn node, string name, string libraryId)
        {
            var whpa = new Whpa { Name = name, LibraryId = libraryId, Type = (int)EntityType.Location };
            _design.CDocument.EntityMgr.Add(whpa);
            _design.CDocument.SchematicConnMgr.Add(new SchmConn { Id = whpa.Id, Type = (int)EntityType.Location, ParentId = node.Id });
            node.AddChildId(whpa.Id);
        }

        private static LibraryInfo Library(string id, string partNo, string type)
        {
            var li = new LibraryInfo();
            li.LibBase.Id = id;
            li.LibBase.PARTNo = partNo;
            li.LibBase.Type = type;
            return li;
        }

        // The report document's libraries (the connectors' and the wire's) and its part number
        // PN-1 (and any more given), whose drawing of the design removes nothing.
        private static void AddLibrariesAndPartNumber(ReportDocument doc, string designId, params string[] more)
        {
            doc._libMap = new Dictionary<string, LibraryInfo>
            {
                { "conn-lib", Library("conn-lib", "C-100", "Connector") },
                { "wire-lib", Library("wire-lib", "AVSS-0.5-B", "Wire") },
            };
            foreach (var pn in new[] { "PN-1" }.Concat(more))
            {
                var output = new PartNumberDesingOutput(designId, 0);
                output.SetRemoveIds(new RemovePartIdContainer());
                doc.OutputDesigns.Add(pn, new Pair<RemoveFigureContainer, PartNumberDesingOutput>(new RemoveFigureContainer(), output));
            }
        }

        [Fact]
        public void BomCountsTheConnectorsAndTheWireLengthOfThePartNumber() => Bom();

        // A second part number drawing the same design lists the same parts and quantities,
        // under its own number.
        [Fact]
        public void BomListsEachPartNumberOnItsOwn() => Bom("PN-2");

        private void Bom(params string[] more)
        {
            TwoConnectorsAndWireW1();
            var bundle = _design.CDocument.EntityMgr.Entities.Values.OfType<WhtBundle>().Single();
            var cachedWires = MFGMemCachedLib.LibWire;
            MFGMemCachedLib.LibWire = LibraryWire();
            try
            {
                Run(bundle, more);
            }
            finally
            {
                MFGMemCachedLib.LibWire = cachedWires;
            }
        }

        // A design without a project draws its bundle with the default line colour and style.
        [Fact]
        public void NodesAndBundleAreDrawnOnADesignWithoutAProject()
        {
            _design.Sheet.GridStepX = 2.5;
            _design.Presentor = new CadControl();
            _design.Project = null;
            var creator = new NodeWithSegmentCreator(_design, new SegmentFigure(new PointD(0, 0), new PointD(100, 0)),
                new Pair<PointD, IFigure>(new PointD(0, 0), null), new Pair<PointD, IFigure>(new PointD(100, 0), null),
                false, true, true, 2350);
            Apply(creator.Operate());
            Assert.Equal(2, _design.CDocument.SchematicConnMgr.Entities.Values.Cast<SchmConn>().Count(s => s.Type == (int)EntityType.MfgNode));
            Assert.Single(_design.CDocument.EntityMgr.Entities.Values.OfType<WhtBundle>());
        }

        // The DRARIREL wire table on the same design with a joint on the CN1 node that holds W1's
        // end and names W1 as its bridge wire, with no main wire: the joint is grouped (its digit
        // gives group 1) and the table is made.
        [Fact]
        public void WireTableGroupsAJointThatNamesABridgeWireAndNoMainWire()
        {
            var nodes = TwoConnectorsAndWireW1();

            // The joint (named after the wire it joins, as the joint rule names joints), its
            // terminal and the wire end in that terminal.
            var joint = new WhpaNodeAttachment { Name = "W1", Type = (int)EntityType.Joint };
            joint.Attributes.Add("BRIDGE_CIRCUIT", new CircuitDesignPackage.Entity.AttributeEntity("W1", CircuitDesignPackage.Entity.AttributeType.String));
            var end = new WhpaContact { Name = "W1", CavityNumber = "1" };
            _design.CDocument.EntityMgr.Add(joint);
            _design.CDocument.EntityMgr.Add(end);
            var jointSchm = new SchmConn { Id = joint.Id, Type = (int)EntityType.Joint, ParentId = nodes[0].Id };
            var terminal = new SchmConn { Id = "t1", ParentId = joint.Id };
            var endSchm = new SchmConn { Id = end.Id, Type = (int)EntityType.Connector, ParentId = "t1" };
            jointSchm.AddChildId(terminal.Id);
            terminal.AddChildId(endSchm.Id);
            _design.CDocument.SchematicConnMgr.Add(jointSchm);
            _design.CDocument.SchematicConnMgr.Add(terminal);
            _design.CDocument.SchematicConnMgr.Add(endSchm);
            nodes[0].AddChildId(joint.Id);

            var cachedWires = MFGMemCachedLib.LibWire;
            MFGMemCachedLib.LibWire = LibraryWire();
            // The wire table reads the domain's compression table, so kim logs in.
            string domain = AccessConfigService.AccessConfiguration.Domain;
            Assert.Equal(NetDataAccess.Handshakes.Success, CircuitDesignPresentor.Network.NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            try
            {
                // The wire table reads its captions through the program's application object.
                var doc = new ReportDocument(new ProjectSystem.AboveApp(new ProjectSystem.AppGuis { OutputTabControl = new DevExpress.XtraTab.XtraTabControl() }), "p1", string.Empty, new List<string> { _design.Id }, new List<ReportType> { ReportType.PartNumberLabel }) { RecentData = true };
                ReportFindHelper.ArrangeMfgObjects(doc, _design);
                Assert.Contains(doc.JointSchms, s => s.Id == joint.Id);
                AddLibrariesAndPartNumber(doc, _design.Id);

                var asm = Assembly.Load(AssemblyName.GetAssemblyName(Path.Combine(PluginsDir, "PlugInDRARIRELReport.dll")));
                var wires = (AboveReport)System.Activator.CreateInstance(asm.GetType("PlugInDRARIRELReport.Execute.WiringTable", true), doc, _design);
                Assert.Equal(string.Empty, wires.Do(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null)));

                var row = Assert.Single(wires.SubListMap["PN-1"]);
                Assert.Equal(("W1", "CN1", "CN2", "G1"), (row.WireName, row.FromConnector, row.ToConnector, row.SUBGROUP));
            }
            finally
            {
                MFGMemCachedLib.LibWire = cachedWires;
                AccessConfigService.AccessConfiguration.Domain = domain;
            }
        }

        // A 2350-long bundle between two nodes on the drawing canvas, connectors CN1 and CN2 on the
        // nodes, and wire W1 from CN1 pin 1 to CN2 pin 2 in the wire list. Returns the two nodes.
        private List<SchmConn> TwoConnectorsAndWireW1()
        {
            _design.Sheet.GridStepX = 2.5;
            // The drawing canvas the creators draw on.
            _design.Presentor = new CadControl();
            var creator = new NodeWithSegmentCreator(_design, new SegmentFigure(new PointD(0, 0), new PointD(100, 0)),
                new Pair<PointD, IFigure>(new PointD(0, 0), null), new Pair<PointD, IFigure>(new PointD(100, 0), null),
                false, true, true, 2350);
            Apply(creator.Operate());
            var nodes = _design.CDocument.SchematicConnMgr.Entities.Values.Cast<SchmConn>().Where(s => s.Type == (int)EntityType.MfgNode).ToList();
            Connector(nodes[0], "CN1", "conn-lib");
            Connector(nodes[1], "CN2", "conn-lib");
            _design.CDocument.WireListMgr.Add(new MFGWireData
            {
                WIRE = "W1", FROM_CONNECTOR = "CN1", PIN_ID1 = "1", TO_CONNECTOR = "CN2", PIN_ID2 = "2",
                MAT = "AVSS", SQUA = "0.5", COL = "B", F_adj = "100", T_adj = "50",
            });
            return nodes;
        }

        // The library wire W1 names, as the manufacturing library cache holds it.
        private static Dictionary<string, NetDataPkg.NewLibData.Wire> LibraryWire()
        {
            var wireLib = new NetDataPkg.NewLibData.Wire { Id = "wire-lib", Material = "AVSS", CrossSectionArea = 0.5, OutsideDiameter = 1.6 };
            wireLib.Color.Abbreviation = "B";
            return new Dictionary<string, NetDataPkg.NewLibData.Wire> { { wireLib.Id, wireLib } };
        }

        private void Run(WhtBundle bundle, string[] more)
        {

            var doc = new ReportDocument(null, "p1", string.Empty, new List<string> { _design.Id }, new List<ReportType> { ReportType.PartNumberBOM }) { RecentData = true };
            ReportFindHelper.ArrangeMfgObjects(doc, _design);
            AddLibrariesAndPartNumber(doc, _design.Id, more);

            // The wire's two ends go into the connectors, each with its cavity and adjusting length.
            var ends = doc._objCircuitMap.Values.OrderBy(o => o.parentEnties[0].Name).ToList();
            Assert.Equal(new[] { "CN1/1/100", "CN2/2/50" }, ends.Select(o => o.parentEnties[0].Name + "/" + ((WhpaContact)o.enty).CavityNumber + "/" + ((WhpaContact)o.enty).AdjLen));
            Assert.All(ends, o => Assert.Equal("wire-lib", o.enty.LibraryId));

            var asm = Assembly.Load(AssemblyName.GetAssemblyName(Path.Combine(PluginsDir, "PlugInDRARIRELReport.dll")));
            var bom = (AboveReport)System.Activator.CreateInstance(asm.GetType("PlugInDRARIRELReport.Execute.MFG.BomTable", true), doc, _design);
            Assert.Equal(string.Empty, bom.Do(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null)));
            // The IXBELOR plug-in's BOM table too, whose result view shows its ReportMap.
            var ix = (AboveReport)System.Activator.CreateInstance(Assembly.Load(AssemblyName.GetAssemblyName(Path.Combine(PluginsDir, "PlugInIXBELORReport.dll")))
                .GetType("PlugInIXBELOReport.Execute.MFG.BomTable", true), doc, _design);
            Assert.Equal(string.Empty, ix.Do(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null)));
            var ixMap = (Dictionary<string, List<ReportData>>)ix.GetType().GetField("ReportMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ix);

            // One row per library: the two connectors, and the wire's route plus both adjusting
            // lengths in metres ((2350 + 100 + 50) / 1000).
            foreach (var map in new[] { bom.BomListMap, ixMap })
            foreach (var pn in new[] { "PN-1" }.Concat(more))
            {
                var rows = map[pn].OrderBy(r => r.PartNumber).Select(r => r.ItemNo + " " + r.PartNumber + " " + r.Qty + " " + r.Unit);
                Assert.Equal(new[] { pn + " AVSS-0.5-B 2.5 M", pn + " C-100 2 EA" }, rows);
            }
            Assert.False(bom.ErrResult.ExistError || ix.ErrResult.ExistError);
            // The bundle carries the one wire: its diameter is the wire's outside diameter.
            Assert.Equal(1.6, doc.SegmentContainCircuitInfoMap[bundle.Id].SegmentDiameter);
        }
    }
}
