using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Edit;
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
    }
}
