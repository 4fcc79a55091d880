using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Gui.MFG.Component;
using LocalizationPackage;
using ZenbeNex;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgCircuitJobTests
    {
        public MfgCircuitJobTests(ServerStandIn servers) { }

        // Add or edit circuits (wires) and cavity rows in an MFG drawing: the MFG command pool
        // binds Ctrl+1 (insert a cavity row) and Ctrl+2 (remove one). A connector with cavity rows 1
        // and 2 on a node, made as the object manager's connector add makes it (CreationHelper is
        // the only writer of cavity rows; no built command reaches that manager, and a connector
        // placed from the connector list has none). Ctrl+1 on it asks for the cavity number (1)
        // and adds a second row 1, which the save stores with the connector's outline; Ctrl+2 on
        // that row after the reopen removes it. Ctrl+1 with a bundle segment selected only writes
        // its message.
        [Fact]
        public void CavityRowInsertedWithCtrl1IsRemovedWithCtrl2()
        {
            using (var mfg = new MfgDiagram("Harness cavity"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                MfgLayoutJobTests.Key(mfg, Keys.Escape);
                var segment = AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Segment).Figures.Single();
                Select(mfg, segment);
                MfgLayoutJobTests.Key(mfg, Keys.Control | Keys.D1);
                Assert.Contains(mfg.App.Localizer.GetCaption(MenuStrings.None_Connector), mfg.App.Guis.OutputTxtBox.Text);

                var node = (IFigure)MfgLayoutJobTests.Nodes(mfg)[0];
                var conn = new CircuitDesignPackage.Entity.MFG.WhpaNodeAttachment { Name = "C1", Type = (int)EntityType.WireHarnessPartAttachement };
                var made = CircuitDesignPresentor.Create.CreationHelper.CreateConnector(mfg.Design, new PartAdditionInfo("", conn, node),
                    new List<PartAdditionInfo> { new PartAdditionInfo(), new PartAdditionInfo() }, FindQueries.Schm(mfg.Design, node.UniqueName));
                new MfgComponentCreation(mfg.Design, made).Execute();
                Assert.Equal("1,2", Rows(mfg, conn.Id));

                IFigure Outline() => AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Connector).FindFigure(conn.Id);
                Select(mfg, Outline());
                ServerStandIn.WhenShown<FrmAddMulbindCavityRowInfo>(f => f.DialogResult = DialogResult.OK);
                MfgLayoutJobTests.Key(mfg, Keys.Control | Keys.D1);
                Assert.Equal("1,2,1", Rows(mfg, conn.Id));
                Assert.Equal(18.9, Outline().FitBox.Height, 6);   // the header and 3 rows of 4.5, 0.45 margins
                MfgLayoutJobTests.SaveAndReopen(mfg);
                Assert.Equal("1,2,1", Rows(mfg, conn.Id));
                Assert.Equal(18.9, Assert.IsType<RectangleFigure>(Outline()).FitBox.Height, 6);

                Select(mfg, CircuitDesignPresentor.Edit.EditHelper.GetCavityFs(mfg.Design, conn.Id).Last());
                MfgLayoutJobTests.Key(mfg, Keys.Control | Keys.D2);
                Assert.Equal("1,2", Rows(mfg, conn.Id));
            }
        }

        // The connector table redrawn at a set location, as the connector conversion redraws
        // it: with the location off the outline's centre in X only, the redrawn outline is centred
        // on the location and the header row moves with it, inside the outline. (A redrawn outline
        // starts one 0.45 margin up and left of the old one, so its centre is 0.45 higher.)
        [Fact]
        public void ConnectorTableRedrawnAtLocationKeepsOutlineAndHeaderTogether()
        {
            using (var mfg = new MfgDiagram("Harness cavity location"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                MfgLayoutJobTests.Key(mfg, Keys.Escape);
                var node = (IFigure)MfgLayoutJobTests.Nodes(mfg)[0];
                var conn = new CircuitDesignPackage.Entity.MFG.WhpaNodeAttachment { Name = "C1", Type = (int)EntityType.WireHarnessPartAttachement };
                var made = CircuitDesignPresentor.Create.CreationHelper.CreateConnector(mfg.Design, new PartAdditionInfo("", conn, node),
                    new List<PartAdditionInfo> { new PartAdditionInfo(), new PartAdditionInfo() }, FindQueries.Schm(mfg.Design, node.UniqueName));
                new MfgComponentCreation(mfg.Design, made).Execute();
                IFigure outline = AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Connector).FindFigure(conn.Id);

                var cm = new CircuitDesignPackage.Document.ConnectorManager
                {
                    ConnectorId = conn.Id,
                    ConnectorFig = outline,
                    ConnectorM = new CircuitDesignPackage.Entity.MFG.Whpa { Name = "C1", Type = (int)EntityType.WireHarnessPartAttachement },
                    NodeSchm = FindQueries.Schm(mfg.Design, node.UniqueName),
                    Location = new global::Lemonade.Mathmatics.PointD(outline.FitBox.CenterX + 40, outline.FitBox.CenterY + 0.45)
                };
                cm.Cavities.Add("1", new List<CircuitDesignPackage.Report.WireData>());
                cm.Cavities.Add("2", new List<CircuitDesignPackage.Report.WireData>());
                var actions = new List<GuiLabs.Undo.AbstractAction>();
                CircuitDesignPresentor.Create.CreationHelper.CreateConnectorCircuit(mfg.Design, cm, actions);

                var figs = actions.OfType<global::ZenbeNex.Command.CreateFigureOnLayerAction>().Select(a => a.Figure).ToList();
                var redrawn = figs[0].FitBox;
                Assert.Equal(cm.Location.X, redrawn.CenterX, 6);
                Assert.Equal(cm.Location.Y, redrawn.CenterY, 6);
                var header = figs.Single(f => f.Category == (int)EntityType.CavityInfomationTable_TopSubjectRow).FitBox;
                Assert.InRange(header.Left, redrawn.Left, redrawn.Right);
                Assert.InRange(header.Right, redrawn.Left, redrawn.Right);
                Assert.InRange(header.Top, redrawn.Bottom, redrawn.Top);
            }
        }

        // The connector conversion (the ribbon's convert button) run on two connector tables of
        // one library part, selected together, runs to its end.
        [Fact]
        public void TwoConnectorTablesOfOnePartAreConvertedTogether()
        {
            using (var mfg = new MfgDiagram("Harness conversion"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                MfgLayoutJobTests.Key(mfg, Keys.Escape);
                var outlines = new List<IFigure>();
                foreach (IFigure node in MfgLayoutJobTests.Nodes(mfg).Cast<IFigure>().Take(2))
                {
                    var conn = new CircuitDesignPackage.Entity.MFG.WhpaNodeAttachment { Name = "C" + (outlines.Count + 1), LibraryId = "CN-82", Type = (int)EntityType.WireHarnessPartAttachement };
                    var made = CircuitDesignPresentor.Create.CreationHelper.CreateConnector(mfg.Design, new PartAdditionInfo("", conn, node),
                        new List<PartAdditionInfo> { new PartAdditionInfo() }, FindQueries.Schm(mfg.Design, node.UniqueName));
                    new MfgComponentCreation(mfg.Design, made).Execute();
                    outlines.Add(AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Connector).FindFigure(conn.Id));
                }
                mfg.Cad.SelectionService.ClearAllSelections();
                mfg.Cad.SelectionService.Selects(outlines);
                Assert.True(new CircuitDesignCommands.DrawingCommand.MFG.ConvertConnectorCommand(mfg.Design).Run());
            }
        }

        static void Select(MfgDiagram mfg, IFigure f)
        {
            mfg.Cad.SelectionService.ClearAllSelections();
            mfg.Cad.SelectionService.Selects(new[] { f });
        }

        // The cavity numbers of the connector's rows, in the order the rows were added.
        static string Rows(MfgDiagram mfg, string connId) =>
            string.Join(",", CircuitDesignPresentor.Edit.EditHelper.GetCavityFs(mfg.Design, connId).Select(t => t.Text));
    }
}
