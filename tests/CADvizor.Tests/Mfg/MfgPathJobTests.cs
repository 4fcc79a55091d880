using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.MFG.Component;
using LocalizationPackage;
using ZenbeNex;
using Xunit;
using HilightTool = global::WiringSystem.Presentor.Tool.HilightTool;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgPathJobTests
    {
        public MfgPathJobTests(ServerStandIn servers) { }

        // Connector `name` selected, its context menu's Connector Path > Connector Path clicked:
        // the figures the highlight tool then draws in red (`_fs`) and as end-node marks (`_ts`).
        static List<IFigure> ViewPath(MfgDiagram mfg, string name, string list = "_fs", params object[] item)
        {
            Select(mfg, name);
            MfgConnectorJobTests.Menu(mfg, item.Length > 0 ? item : new object[] { MenuStrings.ConnectorPath, MenuStrings.ConnectorPath }).GenerateClickEvent();
            return (List<IFigure>)typeof(HilightTool).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Assert.IsType<HilightTool>(mfg.Cad.Controller));
        }

        static void Select(MfgDiagram mfg, string name)
        {
            mfg.Cad.SelectionService.ClearAllSelections();
            mfg.Cad.SelectionService.Selects(new List<IFigure> { MfgConnectorJobTests.Connector(mfg, name) });
        }

        // Analyse paths and connections (connector path, wire list): wire W1 runs from C1 to
        // C2; with both placed on the two end nodes of a segment, C1's Connector Path selects and
        // highlights the segment and both connectors and marks the path's two end nodes; its wire
        // list shows W1. While C2 is not placed yet, C1's path is C1 alone.
        [Fact]
        public void ConnectorPathHighlightsTheSegmentToTheOtherConnector()
        {
            MfgConnectorJobTests.LibraryConnector("CN-82", 2);
            using (var mfg = new MfgDiagram("Harness connector path"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                MfgConnectorJobTests.Ecd(mfg, ("C1", "CN-82"), ("C2", "CN-82"));
                MfgConnectorJobTests.Place(mfg, "C1", MfgLayoutJobTests.At(mfg, MfgLayoutJobTests.Nodes(mfg)[0]));
                Assert.Equal(new[] { MfgConnectorJobTests.Connector(mfg, "C1") }, ViewPath(mfg, "C1"));

                MfgConnectorJobTests.Place(mfg, "C2", MfgLayoutJobTests.At(mfg, MfgLayoutJobTests.Nodes(mfg)[1]));   // the path view zoomed
                var path = ViewPath(mfg, "C1");
                var segment = CircuitDesignPackage.AppHelper.GetLayer(mfg.Design, CircuitDesignPackage.MfgLayerCategory.Segment).Figures.Single();
                Assert.Equal(new[] { segment, MfgConnectorJobTests.Connector(mfg, "C1"), MfgConnectorJobTests.Connector(mfg, "C2") }.ToHashSet(), path.ToHashSet());
                Assert.Equal(path.ToHashSet(), mfg.Cad.SelectionService.SelectionFigures.Select(f => f.Value).ToHashSet());
                Assert.Equal(2, ViewPath(mfg, "C1", "_ts").Count);

                List<MFGWireData> rows = null;
                ServerStandIn.WhenShown<FrmMFGSimpleWireList>(f => { rows = (List<MFGWireData>)f.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single().DataSource; f.Close(); });
                Select(mfg, "C1");
                MfgConnectorJobTests.Menu(mfg, MenuStrings.MConnViewWireList).GenerateClickEvent();
                Assert.Equal(new[] { "W1" }, rows.Select(w => w.WIRE));
                foreach (var item in new[] { new object[] { MenuStrings.WirePath, "W1", MenuStrings.WirePath }, new object[] { MenuStrings.WirePath, "W1", MenuStrings.LinkedWirePath }, new object[] { MenuStrings.ConnectorPath, MenuStrings.LinkedConnectorPath } })
                    Assert.Equal(path.ToHashSet(), ViewPath(mfg, "C1", "_fs", item).ToHashSet());   // W1's wire paths and C1's linked path
            }
        }
    }
}
