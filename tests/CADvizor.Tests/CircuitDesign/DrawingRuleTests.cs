using System;
using System.IO;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.ExtendFigure;
using Lemonade;
using Lemonade.Mathmatics;
using Xunit;
using ZenbeNex;

namespace CADvizor.Tests.CircuitDesign
{
    // Linking the two pins of a pair (an inline plug pin and its jack pin, a device's inner pin and
    // its partner): each pin's schematic and connectivity records name the other as an inner match,
    // whether the pin is new or an update of an existing one.
    public class PinPairLinkTests
    {
        private static PinCreationResult NewPin(string id)
        {
            return new PinCreationResult { Schm = new SchmConn(id), Cvty = new EntityConn(id + "-entity") };
        }

        [Fact]
        public void BothPinsOfAPairNameEachOtherInSchematicAndConnectivity()
        {
            var created = NewPin("p1");
            var existing = new PinUpdateInfo(null, new SchmConn("p2"), new EntityConn("p2-entity"));

            var linked = new PinPairLinker(new SmallProject().AddDesign("d"), null, created, existing).Link();

            Assert.Same(created, linked.FirstItem);
            Assert.Same(existing, linked.SecondItem);
            Assert.True(created.Schm.InnerMatchIds.ContainsKey("p2"));
            Assert.True(existing.UptSchm.InnerMatchIds.ContainsKey("p1"));
            Assert.True(created.Cvty.InnerMatchIds.ContainsKey(existing.UptCvty.Id));
            Assert.True(existing.UptCvty.InnerMatchIds.ContainsKey(created.Cvty.Id));
        }

        [Fact]
        public void APinWithoutPartnerComesBackAloneAndUnlinked()
        {
            var lone = NewPin("p1");

            var linked = new PinPairLinker(new SmallProject().AddDesign("d"), null, lone, null).Link();

            Assert.Same(lone, linked.FirstItem);
            Assert.Null(linked.SecondItem);
            Assert.Empty(lone.Schm.InnerMatchIds);
            Assert.Empty(lone.Cvty.InnerMatchIds);
        }
    }

    // Where a wire end may touch a device to place a pin: only on an edge of the device box, within
    // a tenth of the grid of it, and never on a corner, which touches two edges at once.
    public class PinPlaceOnDeviceTests
    {
        [Fact]
        public void ACornerOrAPointAwayFromTheEdgesGivesNoPinPlace()
        {
            var design = new SmallProject().AddDesign("d");
            design.Sheet.GridStepX = 1;
            design.CDocument.SchematicConnMgr.Add(new SchmConn("dev") { Type = MfgConstant.CT_D });
            var box = new RectangleFigure(0, 0, 10, 10) { UniqueName = "dev" };
            box.SetBoundBoxes();

            Assert.True(new IntersectPinPointChecker(design, box, new PointD(0, 0)).HitPoint().IsEmpty);
            Assert.True(new IntersectPinPointChecker(design, box, new PointD(10.02, 9.98)).HitPoint().IsEmpty);
            Assert.True(new IntersectPinPointChecker(design, box, new PointD(5, 5)).HitPoint().IsEmpty);
            Assert.True(new IntersectPinPointChecker(design, box, new PointD(5, 10.5)).HitPoint().IsEmpty);
        }

        // A plug's pin edge is the segment between its two arcs; a point near it snaps to the grid
        // along the edge and stays on it.
        [Fact]
        public void APointNearAPlugsPinEdgeSnapsAlongThatEdge()
        {
            var design = new SmallProject().AddDesign("d");
            design.Sheet.GridStepX = 1;
            design.CDocument.SchematicConnMgr.Add(new SchmConn("plug") { Type = MfgConstant.CT_PLUG });
            var plug = new CompoundFigure(new IFigure[]
            {
                new SegmentFigure(0, 0, 10, 0), new ArcFigure(10, 2, 2, 270, 360), new SegmentFigure(12, 2, 12, 6),
                new SegmentFigure(12, 6, -2, 6), new SegmentFigure(-2, 6, -2, 2), new ArcFigure(0, 2, 2, 180, 270),
            }) { UniqueName = "plug" };

            PointD hit = new IntersectPinPointChecker(design, plug, new PointD(3.02, 0.03)).HitPoint();

            Assert.Equal(3, hit.X, 6);
            Assert.Equal(0, hit.Y, 6);
        }

        // A jack takes its pin edge from its matched plug; before it has one there is no pin place.
        [Fact]
        public void AJackWithoutAMatchedPlugGivesNoPinPlace()
        {
            var design = new SmallProject().AddDesign("d");
            design.Sheet.GridStepX = 1;
            design.CDocument.SchematicConnMgr.Add(new SchmConn("jack") { Type = MfgConstant.CT_JK });
            var jack = new RectangleFigure(0, 0, 10, 10) { UniqueName = "jack" };

            Assert.True(new IntersectPinPointChecker(design, jack, new PointD(0, 5)).HitPoint().IsEmpty);
        }
    }

    // The length rules of the segment drawing tools: a drawn segment is cut to a whole number of
    // units from its fixed end (the start, or the end while the start is dragged), and a segment
    // drawn parallel keeps its own length along the reference's direction.
    public class SegmentLengthRuleTests
    {
        [Fact]
        public void ASegmentIsCutToWholeUnitsFromItsFixedEnd()
        {
            var seg = new SegmentFigure(0, 0, 7.3, 0);

            PointD end = EditHelper.FitToUnitLengthPoint(seg, 2, false);
            Assert.Equal(8, end.X, 6);
            Assert.Equal(0, end.Y, 6);

            PointD start = EditHelper.FitToUnitLengthPoint(seg, 2, true);
            Assert.Equal(7.3 - 8, start.X, 6);
            Assert.Equal(0, start.Y, 6);

            PointD diagonal = EditHelper.FitToUnitLengthPoint(new SegmentFigure(1, 1, 4, 5), 2, false);
            Assert.Equal(1 + 6 * 0.6, diagonal.X, 6);
            Assert.Equal(1 + 6 * 0.8, diagonal.Y, 6);
        }

        [Fact]
        public void AParallelSegmentKeepsItsLengthAlongTheReference()
        {
            var reference = new SegmentFigure(0, 0, 0, 10);
            var drawn = new SegmentFigure(2, 3, 5, 7);

            PointD fromStart = EditHelper.ParallelPoint(reference, drawn, false);
            Assert.Equal(2, fromStart.X, 6);
            Assert.Equal(8, fromStart.Y, 6);

            PointD fromEnd = EditHelper.ParallelPoint(reference, drawn, true);
            Assert.Equal(5, fromEnd.X, 6);
            Assert.Equal(12, fromEnd.Y, 6);
        }

        [Fact]
        public void AVerticalMoveIsReportedAsSouthOrNorth()
        {
            Assert.Equal(Direction.South, CircuitDesignPresentor.Util.DirectionUtil.CheckVerticalDirection(new PointD(0, 0), new PointD(0, 5)));
            Assert.Equal(Direction.North, CircuitDesignPresentor.Util.DirectionUtil.CheckVerticalDirection(new PointD(0, 5), new PointD(0, 0)));
        }
    }

    // The link data that a wire or pin-owner link gathers before its actions run: pins are keyed
    // by their place, so a pin asked for twice at one place is made once; the parent records each
    // new pin as a child in one update per parent; a device and its plug name each other.
    public class LinkDataRuleTests
    {
        private static PinCreationResult PinAt(string id, double x, double y, bool notConnected,
                                               SchmConn parentSchm = null, EntityConn parentCvty = null)
        {
            return new PinCreationResult
            {
                Schm = new SchmConn(id),
                Cvty = new EntityConn(id + "-entity") { Id = id + "-c" },
                SelfFig = new PinFigure(x, y, 3),
                Pci = new PinCreationInfo { Location = new PointD(x, y), NotConnected = notConnected, ParentSchm = parentSchm, ParentCvty = parentCvty },
            };
        }

        [Fact]
        public void APinAskedForTwiceAtOnePlaceIsMadeOnceAndShowsOnlyWhileFree()
        {
            var lad = new LinkActionData();
            var first = PinAt("p1", 1.0002, 2, true);
            var figure = (PinFigure)first.SelfFig;

            Assert.Same(first, LinkDataGen.Pcr(lad, first, false));
            // 1.0001/2.0004 and 1.0002/2 are one place to a thousandth: the first pin comes back.
            Assert.Same(first, LinkDataGen.Pcr(lad, PinAt("p2", 1.0001, 2.0004, false), false));
            Assert.Single(lad.PinCreateMap);
            Assert.False(figure.CanSee);
            LinkDataGen.Pcr(lad, PinAt("p3", 1, 2, true), false);
            Assert.True(figure.CanSee);

            // Once a segment is glued to it, the pin stays hidden whatever a later request says.
            first.Schm.AddGlueElement(new GlueElement { SchemSegmentId = "s1" }, 0);
            LinkDataGen.Pcr(lad, PinAt("p4", 1, 2, true), false);
            Assert.False(figure.CanSee);

            var elsewhere = PinAt("p5", 1.01, 2, true);
            Assert.Same(elsewhere, LinkDataGen.Pcr(lad, elsewhere, false));
            Assert.Equal(2, lad.PinCreateMap.Count);
        }

        [Fact]
        public void PinsMadeOnOneParentMergeIntoOneUpdateOfThatParent()
        {
            var lad = new LinkActionData();
            var devSchm = new SchmConn("dev", "dev-c");
            var devCvty = new EntityConn("dev-entity") { Id = "dev-c" };
            foreach (var pin in new[] { "p1", "p2" })
            {
                var pcr = PinAt(pin, pin == "p1" ? 0 : 5, 0, true, devSchm, devCvty);
                pcr.UptParentSchm = new SchmConn("dev", "dev-c");
                pcr.UptParentSchm.AddChildId(pin);
                pcr.UptParentCvty = new EntityConn("dev-entity") { Id = "dev-c" };
                pcr.UptParentCvty.AddChildId(pin + "-c");
                LinkDataGen.Pcr(lad, pcr, true);
            }
            // A pin made without a parent update leaves the parent alone.
            LinkDataGen.Pcr(lad, PinAt("p3", 9, 0, true, devSchm, devCvty), false);

            var update = Assert.Single(lad.PinOwnerUpdateMap).Value;
            Assert.Equal(new[] { "p1-c", "p2-c" }, update.UptCvty.ChildIds.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "p1", "p2" }, update.UptSchmMap["dev"].ChildIds.Keys.OrderBy(k => k));
            // The stored parent changes only when the link actions run.
            Assert.Empty(devSchm.ChildIds);
            Assert.Empty(devCvty.ChildIds);
        }

        [Fact]
        public void ADeviceAndItsPlugNameEachOtherAsChildAndParent()
        {
            var design = new SmallProject().AddDesign("d");
            var devSchm = new SchmConn("dev", "dev-c");
            var plugSchm = new SchmConn("plug", "plug-c");
            design.CDocument.EntityConnMgr.Add(new EntityConn("dev-entity") { Id = "dev-c" });
            design.CDocument.EntityConnMgr.Add(new EntityConn("plug-entity") { Id = "plug-c" });
            var lad = new LinkActionData();

            LinkDataGen.DeviceAndPlugRelationUpdator(design, lad, devSchm, plugSchm);

            var dev = lad.PinOwnerUpdateMap["dev-c"];
            Assert.True(dev.UptCvty.ChildIds.ContainsKey("plug-c"));
            Assert.True(dev.UptSchmMap["dev"].ChildIds.ContainsKey("plug"));
            var plug = lad.PinOwnerUpdateMap["plug-c"];
            Assert.Equal("dev-c", plug.UptCvty.ParentId);
            Assert.Equal("dev", plug.UptSchmMap["plug"].ParentId);
            Assert.Empty(devSchm.ChildIds);
            Assert.True(plugSchm.Root);
        }

        // Updates of one record that separate links make on one mouse-up, each from the stored
        // record, fold into one update that keeps what each adds, a child both add included.
        [Fact]
        public void UpdatesOfOneRecordFoldIntoOneKeepingWhatEachAdds()
        {
            var org = new EntityConn("dev-entity") { Id = "dev-c" };
            var first = new EntityConn(org);
            first.AddChildId("p1-c");
            first.AddChildId("p3-c");
            var second = new EntityConn(org);
            second.AddChildId("p2-c");
            second.AddChildId("p3-c");
            var upts = new[] { first, second }.Select((u, i) =>
                new Pair<int, CircuitDesignPresentor.Action.UpdateEntityAction>(i, new CircuitDesignPresentor.Action.UpdateEntityAction(null, org, u))).ToList();

            var merge = typeof(CircuitDesignPresentor.Util.UpdatedConnectivityMerger).GetMethod("MergeUptAction", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var merged = (CircuitDesignPresentor.Action.UpdateEntityAction)merge.Invoke(new CircuitDesignPresentor.Util.UpdatedConnectivityMerger(null, null), new object[] { upts });

            Assert.Same(org, merged.OrgEntity);
            Assert.Equal(new[] { "p1-c", "p2-c", "p3-c" }, ((EntityConn)merged.UptEntity).ChildIds.Keys.OrderBy(k => k));
        }
    }

    // Collision rules of the wire and pin-owner tools: a segment end with something glued to it is
    // a link point, not a free end to draw on from (the checker names the ends FIRST and SECOND,
    // and NONE for neither, as its callers compare them); a pin goes on a device edge, never on
    // its corner, and only owners that carry pins have edges for it.
    public class CollisionRuleTests
    {
        [Fact]
        public void AGluedSegmentEndIsALinkPointNotAFreeEnd()
        {
            var design = new SmallProject().AddDesign("d");
            design.Sheet.GridStepX = 1;
            var checker = new WireCollisionChecker(design);
            var seg = new SegmentFigure(0, 0, 10, 0) { UniqueName = "s" };
            var schm = new SchmConn("s");
            schm.AddGlueElement(new GlueElement { SchemSegmentId = "next" }, 1);

            var start = new Pair<IFigure, PointD>(seg, new PointD(0.05, 0));
            var end = new Pair<IFigure, PointD>(seg, new PointD(10, 0.05));
            var middle = new Pair<IFigure, PointD>(seg, new PointD(5, 0));

            Assert.Equal(PointType.FIRST, checker.IsSegmentEndPoint(start, 0.1, schm));
            Assert.Equal(PointType.NONE, checker.IsSegmentLinkPoint(start, 0.1, schm));
            Assert.Equal(PointType.NONE, checker.IsSegmentEndPoint(end, 0.1, schm));
            Assert.Equal(PointType.SECOND, checker.IsSegmentLinkPoint(end, 0.1, schm));
            Assert.Equal(PointType.NONE, checker.IsSegmentEndPoint(middle, 0.1, schm));
            Assert.Equal(PointType.NONE, checker.IsSegmentLinkPoint(middle, 0.1, schm));
        }

        [Fact]
        public void APinGoesOnADeviceEdgeNeverOnItsCornerAndNotOnAWire()
        {
            var design = new SmallProject().AddDesign("d");
            design.Presentor = new CadControl();
            design.CDocument.SchematicConnMgr.Add(new SchmConn("dev") { Type = (int)EntityType.Devc });
            design.CDocument.SchematicConnMgr.Add(new SchmConn("wire") { Type = (int)EntityType.Wire });
            var box = new RectangleFigure(0, 0, 10, 20) { UniqueName = "dev" };
            box.SetBoundBoxes();
            var checker = new PinOwnerCollisionChecker(design);

            var west = checker.ExcutePointContactor(box, new PointD(0, 7));
            Assert.Equal(Direction.West, west.FirstItem.Dir);
            Assert.Equal("dev", west.FirstItem.OwnerFigureId);
            Assert.Equal(Direction.North, checker.ExcutePointContactor(box, new PointD(4, 20)).FirstItem.Dir);
            Assert.Null(checker.ExcutePointContactor(box, new PointD(10, 20)));
            Assert.Null(checker.ExcutePointContactor(box, new PointD(5, 5)));

            var wire = new RectangleFigure(0, 0, 10, 20) { UniqueName = "wire" };
            wire.SetBoundBoxes();
            Assert.Null(checker.ExcutePointContactor(wire, new PointD(0, 7)));
        }
    }

    // What a copy takes along (the paste filter's input): a pin only with its selected parent, a
    // figure without schematic as a plain primitive, a wire's selected segments only when they
    // hang together; and in the paste's id table, schematics that share one connection-wide
    // connectivity keep sharing one new connectivity, while a schematic without one gets none.
    public class CopySelectionRuleTests : IDisposable
    {
        private readonly SmallDesign _design = new SmallProject().AddDesign("d");
        private readonly CadControl _cad = new CadControl();
        private readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public CopySelectionRuleTests()
        {
            _design.Presentor = _cad;
            _design.Sheet.GridStepX = 1;
            // The copy asks AccessConfiguration for the active module, which reads access.ini from
            // the user's settings folder: give it one pointing at this machine.
            var config = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(config, "CADVizor"));
            File.WriteAllText(Path.Combine(config, "CADVizor", "access.ini"),
                "[AServer]\nIP=127.0.0.1\nPort=9050\n[MServer]\nIP=127.0.0.1\nPort=9050\n[License]\nIP=127.0.0.1\nPort=9051\n");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
        }

        private SegmentFigure Figure(string id, double y, EntityType type, string parentId = null, string cvtyId = "")
        {
            var f = new SegmentFigure(0, y, 10, y) { UniqueName = id, Category = (int)type };
            _cad.FigureContainer.AddFigure(f);
            var schm = new SchmConn(id, cvtyId) { Type = (int)type, ParentId = parentId };
            _design.CDocument.SchematicConnMgr.Add(schm);
            return f;
        }

        private SegmentFigure WireSegment(string id, double y)
        {
            return Figure(id, y, EntityType.WireSignal, "w1");
        }

        // The end of one segment glued to the start of the next, each naming the other.
        private void Glue(string first, string next)
        {
            FindQueries.Schm(_design, first).AddGlueElement(new GlueElement { SchemSegmentId = next }, 1);
            FindQueries.Schm(_design, next).AddGlueElement(new GlueElement { SchemSegmentId = first }, 0);
        }

        private CopyInfo Copy(params IFigure[] selected)
        {
            _cad.SelectionService.Selects(selected);
            return new CopyInfo(_design);
        }

        [Fact]
        public void APinGoesOnlyWithItsParentAndAFigureWithoutSchematicAsPrimitive()
        {
            _design.CDocument.SchematicConnMgr.Add(new SchmConn("w1") { Type = (int)EntityType.Wire });
            var s1 = WireSegment("s1", 0);
            var dev = Figure("dev", 10, EntityType.Device);
            var p1 = Figure("p1", 11, EntityType.Pin, "dev");
            var p2 = Figure("p2", 12, EntityType.Pin, "other");
            var line = new SegmentFigure(0, 30, 10, 30) { UniqueName = "line" };
            _cad.FigureContainer.AddFigure(line);

            var ci = Copy(s1, dev, p1, p2, line);

            Assert.Equal(new[] { "dev", "line", "p1", "s1" }, ci.Figures.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "line" }, ci.PrimitiveFigureIds.Keys);
            Assert.False(ci.OnlyPrimitive);
            Assert.False(ci.Document.SchmMgr.Contains("p2"));
        }

        [Fact]
        public void AWiresSelectedSegmentsGoOnlyWhenTheyHangTogether()
        {
            _design.CDocument.SchematicConnMgr.Add(new SchmConn("w1") { Type = (int)EntityType.Wire });
            var s1 = WireSegment("s1", 0);
            var s2 = WireSegment("s2", 1);
            var s3 = WireSegment("s3", 2);
            Glue("s1", "s2");

            Assert.Equal(new[] { "s1", "s2" }, Copy(s1, s2).Figures.Keys.OrderBy(k => k));
            _cad.SelectionService.ClearAllSelections();
            Assert.Empty(Copy(s1, s3).Figures);
        }

        [Fact]
        public void SchematicsOfOneSharedConnectivityKeepSharingOneNewConnectivity()
        {
            _design.CDocument.EntityConnMgr.Add(new EntityConn("", EntityCharacter.CONVI) { Id = "convi" });
            _design.CDocument.EntityConnMgr.Add(new EntityConn("") { Id = "dev-c" });
            _design.CDocument.SchematicConnMgr.Add(new SchmConn("w1") { Type = (int)EntityType.Wire });
            var s1 = WireSegment("s1", 0);
            var dev = Figure("dev", 10, EntityType.Device, cvtyId: "dev-c");
            var a = Figure("a", 11, EntityType.Device, cvtyId: "convi");
            var b = Figure("b", 12, EntityType.Device, cvtyId: "convi");

            var pfr = new PasterFilterResult(_design, Copy(s1, dev, a, b));

            string A = pfr.PastedSchmId("a"), B = pfr.PastedSchmId("b"), Dev = pfr.PastedSchmId("dev");
            Assert.NotEqual(A, B);
            Assert.Equal(pfr.PastedCvtyId(A), pfr.PastedCvtyId(B));
            Assert.NotEqual(pfr.PastedCvtyId(A), pfr.PastedCvtyId(Dev));
            Assert.Equal("", pfr.PastedCvtyId(pfr.PastedSchmId("s1")));
            Assert.Null(pfr.PastedSchmId("not-copied"));

            // A schematic taken out of the paste loses both of its new ids.
            Assert.True(pfr.RemoveSchm("a"));
            Assert.Null(pfr.PastedSchmId("a"));
            Assert.Null(pfr.PastedCvtyId(A));
        }

        [Fact]
        public void ASymbolConnectionsFollowTextSelectedBeforeItIsTakenOnce()
        {
            _design.SymDocument = new CircuitDesignPackage.Document.SymbolDocument();
            var text = new SegmentFigure(0, 5, 10, 5) { UniqueName = "text" };
            var conn = new SegmentFigure(0, 0, 10, 0) { UniqueName = "conn" };
            _cad.FigureContainer.AddFigure(text);
            _cad.FigureContainer.AddFigure(conn);
            var schm = new SchmConn("conn");
            schm.FollowTexts.Add("Name", "text");
            _design.SymDocument.EntityMgr.Add(new CircuitDesignPackage.Entity.DeviceEntity { Id = "conn" });
            _design.SymDocument.SchematicConnMgr.Add(schm);

            _cad.SelectionService.Selects(new IFigure[] { text, conn });
            var ci = new CopyInfoFromSymbolModule(_design);

            Assert.Equal(new[] { "conn", "text" }, ci.Figures.Keys.OrderBy(k => k));
        }

        // A pasted hole whose number text already holds a hole is skipped, and so is its undo.
        [Fact]
        public void UndoingASkippedHoleKeepsTheHoleThatWasThere()
        {
            _design.SymDocument = new CircuitDesignPackage.Document.SymbolDocument();
            var held = new CircuitDesignPackage.Foundation.SymbolHoleNumber { Number = "1" };
            _design.SymDocument.Holes.Add("text", held);

            var add = new CircuitDesignPresentor.Action.AddHoleNumberAction(_design, "text", new CircuitDesignPackage.Foundation.SymbolHoleNumber());
            add.Execute();
            add.UnExecute();

            Assert.Same(held, _design.SymDocument.Holes["text"]);
        }
    }
}
