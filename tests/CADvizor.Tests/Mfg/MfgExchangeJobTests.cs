using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    // MFG layouts exchanged with files.
    [Collection(ServerStandIn.Collection)]
    public class MfgExchangeJobTests
    {
        public MfgExchangeJobTests(ServerStandIn servers) { }


        // The layout file: two bundle segments N1-N2 (120) and N2-N3 (80).
        static string LayoutFile()
        {
            string json = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
            File.WriteAllText(json, "{\"WireList\":[],\"ConnectorList\":[],\"SegmentList\":[" +
                "{\"fromNodeId\":\"N1\",\"toNodeId\":\"N2\",\"length\":\"120\"},{\"fromNodeId\":\"N2\",\"toNodeId\":\"N3\",\"length\":\"80\"}]}");
            return json;
        }

        // Imports the layout file with the CATIA button (the MFG library cache is loaded when the
        // MFG module is activated).
        static void Import(MfgDiagram mfg, string json)
        {
            Library.LibraryTool.WhenFileAsked(json);
            mfg.Click("bar_btn_CatiaIntegration");
        }

        // Import a flattened layout from CATIA (JSON): the CATIA button reads the layout file
        // picked in the open dialog and draws its nodes and bundle segments (with their lengths)
        // into the active drawing; saved, the bundles are stored. The same file imported again
        // (its nodes already in the drawing) adds nothing.
        [Fact]
        public void FlattenedLayoutFromJsonIsDrawnOnce()
        {
            string json = LayoutFile();
            try
            {
                using (var mfg = new MfgDiagram("Harness CATIA layout"))
                {
                    Import(mfg, json);
                    mfg.Click("bar_btn_save");
                    var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                    var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, mfg.Design.CDocument.EntityMgr.Id);
                    Assert.Equal(new[] { 80.0, 120.0 }, stored.Convert<WhtBundle>().Select(b => b.Length).OrderBy(l => l));

                    int figures = mfg.Cad.FigureContainer.TotalFigures;
                    Import(mfg, json);
                    Assert.Equal(figures, mfg.Cad.FigureContainer.TotalFigures);
                }
            }
            finally { File.Delete(json); }
        }

        // An IXF file read back from CATIA: an object without an id and a link end without an
        // href are passed over, and the rest of the file is read.
        [Fact]
        public void IxfObjectsWithoutAnIdOrHrefArePassedOver()
        {
            string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(xml, "<r xmlns:ixf=\"urn:ixf\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                "<ixf:object xsi:type=\"tns:Connector\"/><ixf:object xsi:type=\"tns:Connector\" id=\"C1\"/>" +
                "<ixf:object xsi:type=\"tns:DeviceLink\" id=\"L1\"><link><object1/><object2 href=\"#C1\"/></link></ixf:object></r>");
            try
            {
                Assert.NotNull(new CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF(xml).getObjectByID("C1"));
            }
            finally { File.Delete(xml); }
        }

        // A wire tied to a connector pin by fill order: each tie to a free end reports success,
        // and a third tie, with both ends taken, reports failure.
        [Fact]
        public void WireTiedInFillOrderReportsEachTie()
        {
            var ixf = new CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF(new CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5.CatiaObjToIXF.Harness("H1"));
            ixf.AddConnector("C1", "P1", 2);
            ixf.AddWire("W1", "", "", "");
            Assert.True(ixf.RelationWireConnector("W1", "C1", 1));
            Assert.True(ixf.RelationWireConnector("W1", "C1", 2));
            Assert.False(ixf.RelationWireConnector("W1", "C1", 1));
        }
    }
}
