using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.ExtendFigure;
using GuiLabs.Undo;
using Lemonade;
using Xunit;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace CADvizor.Tests.CircuitDesign
{
    // Deleting segments of a manufacturing topology (MfgDeletor, behind the MFG delete command): a
    // node is deleted with the last segment glued to it, and a node that keeps other segments only
    // loses the glue of the deleted one. The drawing has a layer for every MFG layer name, as a new
    // MFG drawing does (DiagramCreator); the nodes stand on the node layer and the segments on the
    // segment layer, where the node and segment creators draw them.
    public class MfgDeleteTests
    {
        private sealed class Presentor : ICadPresentor
        {
            public IView View { get { return null; } }
            public IFigureContainer FigureContainer { get; set; }
            public ISelectionService SelectionService { get; set; }
            public IController Controller { get; set; }
            public ISnapController SnapController { get; set; }
            public string Id { get; set; }
        }

        private readonly SmallDesign _design = new SmallProject().AddDesign("topology");
        private readonly BasicFigureContainer _container = new BasicFigureContainer();
        private readonly Dictionary<string, IFigure> _figures = new Dictionary<string, IFigure>();

        public MfgDeleteTests()
        {
            foreach (string name in Enum.GetNames(typeof(MfgLayerCategory)))
                _container.AddLayer(new DefaultLayer(null, name, true));
            _design.Presentor = new Presentor { FigureContainer = _container };
        }

        private SchmConn Node(string id, double x)
        {
            var f = new CircleFigure(x, 0, 1) { UniqueName = id };
            _container.GetLayer(MfgLayerCategory.Node.ToString()).AddFigure(f);
            _figures.Add(id, f);
            var node = new SchmConn(id, null, EntityType.MfgNode);
            _design.CDocument.SchematicConnMgr.Add(node);
            return node;
        }

        private void Segment(string id, SchmConn from, SchmConn to)
        {
            var f = new SegmentFigure(0, 0, 1, 0) { UniqueName = id };
            _container.GetLayer(MfgLayerCategory.Segment.ToString()).AddFigure(f);
            _figures.Add(id, f);
            var seg = new SchmConn(id, null, EntityType.MfgWhtBundle);
            seg.AddMatchId(from);
            seg.AddMatchId(to);
            _design.CDocument.SchematicConnMgr.Add(seg);
            foreach (var end in new[] { from, to })
            {
                var gp = new GluePoint();
                gp.AddGlue(new GlueElement { GluePointType = end == from ? PointType.Start : PointType.Finish, SchemSegmentId = id });
                end.GluePoints.Add(gp);
            }
        }

        private List<AbstractAction> DeleteSelected(params string[] ids)
        {
            var selected = ids.ToDictionary(id => id, id => _figures[id]);
            return new MfgDeletor(_design, selected, null).Delete();
        }

        private static IEnumerable<string> DeletedFigures(IEnumerable<AbstractAction> actions)
        {
            return actions.OfType<DeleteFigureOnLayerAction>().Select(a => a.Figure.UniqueName).OrderBy(x => x);
        }

        [Fact]
        public void AnEndNodeGoesWithItsSegmentAndAMiddleNodeOnlyLosesTheGlue()
        {
            // A --S1-- B --S2-- C; S1 is deleted.
            var a = Node("A", 0); var b = Node("B", 10); var c = Node("C", 20);
            Segment("S1", a, b);
            Segment("S2", b, c);

            var actions = DeleteSelected("S1");

            Assert.Equal(new[] { "A", "S1" }, DeletedFigures(actions));
            // The updates run in order, as the action manager runs them.
            foreach (var update in actions.OfType<UpdateEntityAction>()) update.Execute();
            var glued = FindQueries.Schm(_design, "B").GluePoints.SelectMany(g => g.Glueiers).Select(g => g.SchemSegmentId);
            Assert.Equal(new[] { "S2" }, glued);
        }

        [Fact]
        public void DeletingEverySegmentOfANodeDeletesTheNode()
        {
            var a = Node("A", 0); var b = Node("B", 10); var c = Node("C", 20);
            Segment("S1", a, b);
            Segment("S2", b, c);

            Assert.Equal(new[] { "A", "B", "C", "S1", "S2" }, DeletedFigures(DeleteSelected("S1", "S2")));
        }

        [Fact]
        public void ATwistedWireSelectedBeforeItsShieldBodyGoesWithIt()
        {
            // The shield body B holds its twisted wire T as a child and as its ObjSymbol follow
            // schematic; T is picked first.
            var body = new SchmConn("B", null, EntityType.Shield);
            var twist = new SchmConn("T", null, EntityType.IsMfgTwistedWire) { ParentId = "B" };
            body.AddChildId("T");
            body.FollowSchms["ObjSymbol"] = "T";
            foreach (var schm in new[] { body, twist })
            {
                var f = new SegmentFigure(0, 0, 1, 0) { UniqueName = schm.Id };
                _container.GetLayer(MfgLayerCategory.Segment.ToString()).AddFigure(f);
                _figures.Add(schm.Id, f);
                _design.CDocument.SchematicConnMgr.Add(schm);
            }

            var actions = DeleteSelected("T", "B");

            Assert.Equal(new[] { "B", "T" }, DeletedFigures(actions));
            // The deleted body gets no update besides its delete.
            Assert.DoesNotContain(actions.OfType<UpdateEntityAction>(), a => a.OrgEntity.Id == "B");
        }

        [Fact]
        public void ADevicePinLeftWithNoGlueAndNoInnerMatchIsShownAgain()
        {
            // Device pin B is hidden under segment S and inner-matched with pin A; S and A are
            // deleted together, the segment's deletor running first as AboveDeletor sorts them.
            var lyr = new DefaultLayer(null, CircuitLayerCategory.SchematicsLayer.ToString(), true);
            _container.AddLayer(lyr);
            var pinB = new PinFigure(0, 0, 4) { UniqueName = "B", CanSee = false };
            lyr.AddFigure(pinB);
            var b = new SchmConn("B", null, EntityType.SCHEM_ITEM_PIN) { ParentId = "D" };
            var a = new SchmConn("A", null, EntityType.SCHEM_ITEM_PIN);
            var s = new SchmConn("S", null, EntityType.SCHEM_ITEM_WIRING_SEGMENT);
            a.AddInnerMatchId("B"); b.AddInnerMatchId("A"); s.AddMatchId("B");
            var gp = new GluePoint();
            gp.AddGlue(new GlueElement { GluePointType = PointType.Start, SchemSegmentId = "S" });
            b.GluePoints.Add(gp);
            foreach (var schm in new[] { new SchmConn("D", null, EntityType.Device), b, a, s })
                _design.CDocument.SchematicConnMgr.Add(schm);

            var del = new Dictionary<string, SchmConn> { { "S", s }, { "A", a } };
            var upti = new UpdateInfo(_design, new Dictionary<string, Pair<SchmConn, SchmConn>>(),
                new Dictionary<string, Pair<EntityConn, EntityConn>>(), new Dictionary<string, Pair<Usage, Usage>>());
            var actions = new List<AbstractAction>();
            new NarrowDeletor(_design, s, new SegmentFigure(0, 0, 1, 0) { UniqueName = "S", Category = (int)EntityType.SCHEM_ITEM_WIRING_SEGMENT }, null, del, upti).Delete(actions);
            new NarrowDeletor(_design, a, new PinFigure(5, 0, 4) { UniqueName = "A", Category = (int)EntityType.SCHEM_ITEM_PIN }, null, del, upti).Delete(actions);

            Assert.Single(actions.OfType<ShowPinFigureAction>()).Execute();
            Assert.True(pinB.CanSee);
        }
    }
}
