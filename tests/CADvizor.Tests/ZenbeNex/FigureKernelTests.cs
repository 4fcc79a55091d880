/*
 * Tests of the ZenbeNex drawing kernel. They cover intersections between each pair of figure
 * types, hit testing and window clipping, rebuilding colour ids, picking by layer, the transforms
 * and their bounding boxes, MessagePack and XML round trips, text and fill edits through the
 * editor's actions, and DXF import of hatches, text and multileaders. Figures are built straight
 * from coordinates. Results are compared to 4, 6 or 9 decimals, so a 90 degree turn may leave tiny
 * rounding remainders. Every class sits in one xUnit collection, so they run one after another
 * rather than in parallel. Hit tests use a square collision window centred on the point under
 * test, and import tests use a converter built on a fresh CadControl.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Xunit;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace CADvizor.Tests.ZenbeNex
{
    // Intersections between figures, which grip snapping to crossings and the harness design rule
    // checks rest on:
    // Intersectors picks the handler by the pair of geometry types, in either order.
    // (The kernel keeps shared state — the intersector table, GeomParamComparer — so the kernel test
    // classes share one collection and run one at a time.)
    [Collection("ZenbeNex kernel")]
    public class IntersectorTests
    {
        /// <summary>
        /// Intersectors.Intersect adds the crossing points to a list it is given. A new list per
        /// call keeps the results of one call apart from another's.
        /// </summary>
        private static List<PointD> Intersect(IFigure a, IFigure b)
        {
            var ips = new List<PointD>();
            Intersectors.Intersect(a, b, ips);
            return ips;
        }

        /// <summary>
        /// The points are sorted by X, then Y, before comparing, so the order an intersector
        /// reports them in does not matter. The expected pairs in xy must be given in that same
        /// sorted order. The count is checked first, so a missing or extra point fails before any
        /// coordinate is compared.
        /// </summary>
        private static void AssertPoints(IEnumerable<PointD> actual, params double[] xy)
        {
            var got = actual.OrderBy(p => p.X).ThenBy(p => p.Y).ToList();
            Assert.Equal(xy.Length / 2, got.Count);
            for (int i = 0; i < got.Count; i++)
            {
                Assert.Equal(xy[2 * i], got[i].X, 6);
                Assert.Equal(xy[2 * i + 1], got[i].Y, 6);
            }
        }

        [Fact]
        public void SegmentsCrossOnlyWhereBothRun()
        {
            // The two diagonals of the 10 by 10 square cross at their shared midpoint (5,5).
            var a = new SegmentFigure(0, 0, 10, 10);
            AssertPoints(Intersect(a, new SegmentFigure(0, 10, 10, 0)), 5, 5);
            // The lines would cross at (5,5), but this segment stops short of it.
            Assert.Empty(Intersect(a, new SegmentFigure(0, 10, 4, 6)));
        }

        [Fact]
        public void SegmentAndCircleInEitherOrder()
        {
            // The horizontal diameter meets the radius-5 circle at x = -5 and x = 5, and swapping
            // the two arguments must give the same points.
            var seg = new SegmentFigure(-10, 0, 10, 0);
            var circle = new CircleFigure(0, 0, 5);
            AssertPoints(Intersect(seg, circle), -5, 0, 5, 0);
            AssertPoints(Intersect(circle, seg), -5, 0, 5, 0);
            // A segment that ends inside the circle meets the outline once.
            AssertPoints(Intersect(new SegmentFigure(0, 0, 10, 0), circle), 5, 0);
        }

        [Fact]
        public void CirclesMeetInTwoPointsOrNone()
        {
            // For two radius-5 circles 6 apart, the common chord lies at x = 3, and 3² + y² = 25
            // gives y = ±4. At 20 apart the centres are more than 10 apart, so the circles do not
            // meet.
            AssertPoints(Intersect(new CircleFigure(0, 0, 5), new CircleFigure(6, 0, 5)), 3, -4, 3, 4);
            Assert.Empty(Intersect(new CircleFigure(0, 0, 5), new CircleFigure(20, 0, 5)));
        }

        [Fact]
        public void EllipseIsMetWhereItLiesAfterRotation()
        {
            // The ellipse's rotation is in degrees: turned by 90 its 10-long axis stands upright,
            // so a horizontal segment meets it at x = +-5.
            AssertPoints(Intersect(new SegmentFigure(-20, 0, 20, 0), new EllipseFigure(0, 0, 10, 5, 90)), -5, 0, 5, 0);
            // Unrotated, the ellipse is x²/100 + y²/25 = 1. With y = 1 this gives x² = 100·24/25 =
            // 96, so x = ±√96.
            AssertPoints(Intersect(new EllipseFigure(0, 0, 10, 5, 0), new SegmentFigure(-20, 1, 20, 1)),
                -System.Math.Sqrt(96), 1, System.Math.Sqrt(96), 1);
            // A circle and an off-centre ellipse cross in four points, each on both outlines.
            var pts = Intersect(new CircleFigure(0, 0, 7), new EllipseFigure(1, 1, 10, 5, 0));
            // Each point is checked against both equations, the radius-7 circle about the origin
            // and the ellipse with semi-axes 10 and 5 about (1,1), rather than against fixed
            // coordinates.
            Assert.Equal(4, pts.Count);
            foreach (var p in pts)
            {
                Assert.Equal(49, p.X * p.X + p.Y * p.Y, 4);
                Assert.Equal(1, (p.X - 1) * (p.X - 1) / 100 + (p.Y - 1) * (p.Y - 1) / 25, 4);
            }
        }

        [Fact]
        public void CircleMeetsARotatedEllipseWhereItLies()
        {
            // Turned by 90 degrees the ellipse's 10-long axis stands upright; the circle crosses
            // it in four points, each on both outlines.
            var pts = Intersect(new CircleFigure(0, 0, 7), new EllipseFigure(1, 1, 10, 5, 90));
            Assert.Equal(4, pts.Count);
            foreach (var p in pts)
            {
                Assert.Equal(49, p.X * p.X + p.Y * p.Y, 4);
                // After the turn the semi-axes swap: 5 along x and 10 along y, hence the divisors
                // 25 and 100.
                Assert.Equal(1, (p.X - 1) * (p.X - 1) / 25 + (p.Y - 1) * (p.Y - 1) / 100, 4);
            }
        }

        [Fact]
        public void ArcKeepsOnlyCrossingsOnItsSpan()
        {
            // Quarter arc from 0 to 90 degrees: of the circle's crossings (-4,3) and (4,3) only (4,3) lies on it.
            var arc = new ArcFigure(0, 0, 5, 0, 90);
            // The line y = 3 meets the radius-5 circle at x = ±4. Only (4,3), at about 37 degrees,
            // lies within 0..90.
            AssertPoints(Intersect(new SegmentFigure(-10, 3, 10, 3), arc), 4, 3);
            // The circle about (0,6) meets the arc's circle where -12y + 36 = 0, that is y = 3, at
            // x = ±4. Again only (4,3) is kept.
            AssertPoints(Intersect(arc, new CircleFigure(0, 6, 5)), 4, 3);
        }

        [Fact]
        public void ClosedPolylineAlsoCrossesOnItsClosingEdge()
        {
            var pts = new[] { new PointD(0, 0), new PointD(10, 0), new PointD(10, 10), new PointD(0, 10) };
            // The vertical segment at x = 5 crosses the bottom edge and the top edge (10,10)-(0,10);
            // the segment at x = -1..1 only the closing edge (0,10)-(0,0).
            var cut = new SegmentFigure(5, -5, 5, 15);
            // Open, the polyline has the bottom, right and top edges only. The cut at x = 5
            // crosses the bottom at (5,0) and the top at (5,10).
            AssertPoints(Intersect(cut, new PolylineFigure(pts, false)), 5, 0, 5, 10);
            var left = new SegmentFigure(-1, 5, 1, 5);
            // The short segment at y = 5 reaches only x = 0, the left side, which exists only when
            // the polyline is closed. The reversed argument order finds the same point.
            Assert.Empty(Intersect(left, new PolylineFigure(pts, false)));
            AssertPoints(Intersect(left, new PolylineFigure(pts, true)), 0, 5);
            AssertPoints(Intersect(new PolylineFigure(pts, true), left), 0, 5);
            // A rectangle is met along its outline, all four sides.
            var rect = new RectangleFigure(0, 0, 4, 2);
            // The rectangle starts at corner (0,0) with width 4 and height 2. The segment at y = 1
            // from x -1 to 1 meets only the left side, while the vertical line x = 2 meets the
            // bottom and the top.
            AssertPoints(Intersect(new SegmentFigure(-1, 1, 1, 1), rect), 0, 1);
            AssertPoints(Intersect(rect, new SegmentFigure(2, -5, 2, 5)), 2, 0, 2, 2);
        }
    }

    // Hit testing and window selection, which picking a figure with the mouse rests on.
    [Collection("ZenbeNex kernel")]
    public class FigureHitTests
    {
        /// <summary>
        /// The window is a square of side collisionWidth centred on (x, y), so a figure within half
        /// that width of the point is hit. The screen point is left at (0,0).
        /// </summary>
        private static HitTestInfo At(double x, double y, double collisionWidth = 1.0)
        {
            return new HitTestInfo(new Point(0, 0), new PointD(x, y),
                new Rectangle2D(x - collisionWidth / 2, y - collisionWidth / 2, collisionWidth, collisionWidth));
        }

        [Fact]
        public void SegmentIsHitWithinHalfTheCollisionWidth()
        {
            // With the default width 1, a distance of 0.3 from the line is within 0.5 and 0.8 is
            // not. The point (12,0) lies beyond the end at x = 10, so the segment is not treated
            // as an endless line.
            var seg = new SegmentFigure(0, 0, 10, 0);
            Assert.True(seg.HitTest(At(5, 0.3), null));
            Assert.False(seg.HitTest(At(5, 0.8), null));
            Assert.False(seg.HitTest(At(12, 0), null));
        }

        [Fact]
        public void CircleIsHitOnItsOutlineNotInside()
        {
            // Only the outline is hit. Points 0.3 off the radius-10 circle, inside or outside it,
            // count; the centre, a point halfway in and a point far outside do not.
            var circle = new CircleFigure(0, 0, 10);
            Assert.True(circle.HitTest(At(10.3, 0), null));
            Assert.True(circle.HitTest(At(0, -9.7), null));
            Assert.False(circle.HitTest(At(0, 0), null));
            Assert.False(circle.HitTest(At(5, 0), null));
            Assert.False(circle.HitTest(At(30, 0), null));
        }

        [Fact]
        public void PolylineIsHitOnItsClosingEdgeOnlyWhenClosed()
        {
            // The three points make two edges. (10.2,5) lies beside the right edge, while (5,5.2)
            // lies beside the diagonal from (10,10) back to (0,0), which only the closed polyline
            // has.
            var pts = new[] { new PointD(0, 0), new PointD(10, 0), new PointD(10, 10) };
            Assert.True(new PolylineFigure(pts, false).HitTest(At(10.2, 5), null));
            Assert.False(new PolylineFigure(pts, false).HitTest(At(5, 5.2), null));
            Assert.True(new PolylineFigure(pts, true).HitTest(At(5, 5.2), null));
        }

        [Fact]
        public void RectangleIsHitInsideItsRotatedOutline()
        {
            // Unlike the circle, the rectangle is hit anywhere in its area; (2,1) is its centre.
            var rect = new RectangleFigure(0, 0, 4, 2);
            Assert.True(rect.HitTest(At(2, 1), null));
            Assert.False(rect.HitTest(At(5, 1), null));
            // A quarter turn about its corner (4,2) puts it over x 4..6, y -2..2.
            var turned = rect.RotateAt(90, new PointD(4, 2));
            // The turned rectangle records 90 degrees as its RotationAngle. Its hit area and
            // FitBox follow the turned corners, so (2,1), the centre of the original, now misses.
            Assert.Equal(90, turned.RotationAngle, 9);
            Assert.True(turned.HitTest(At(5, 0), null));
            Assert.True(turned.HitTest(At(5.5, -1.5), null));
            Assert.False(turned.HitTest(At(2, 1), null));
            Assert.Equal(4, turned.FitBox.Left, 6);
            Assert.Equal(6, turned.FitBox.Right, 6);
            Assert.Equal(-2, turned.FitBox.Bottom, 6);
            Assert.Equal(2, turned.FitBox.Top, 6);
        }

        [Fact]
        public void SegmentClipTestNeedsAnEdgeCrossing()
        {
            // ClipTest is true when the window crosses the figure. The window from (4,4) to
            // (14,14) cuts the diagonal, while the one from (20,20) to (25,25) lies past its end.
            // corners is passed as null.
            var seg = new SegmentFigure(0, 0, 10, 10);
            PointD[] corners = null;
            Assert.True(seg.ClipTest(new Rectangle2D(4, 4, 10, 10), ref corners));
            Assert.False(seg.ClipTest(new Rectangle2D(20, 20, 5, 5), ref corners));
        }

        [Fact]
        public void CircleClipTestNeedsTheOutlineInTheWindow()
        {
            var circle = new CircleFigure(0, 0, 10);
            PointD[] corners = null;
            Assert.True(circle.ClipTest(new Rectangle2D(8, -1, 4, 2), ref corners));     // over the right of the outline
            Assert.True(circle.ClipTest(new Rectangle2D(-20, -20, 40, 40), ref corners)); // window holds the whole circle
            Assert.False(circle.ClipTest(new Rectangle2D(-2, -2, 4, 4), ref corners));   // window inside the circle
            Assert.False(circle.ClipTest(new Rectangle2D(8, 8, 4, 4), ref corners));     // beside the circle, past its corner
        }

        [Fact]
        public void CircleClipTestSeesAWindowWithOneCornerOutside()
        {
            // Corners (-4,-1), (1,4) and (1,-1) lie inside the circle, (-4,4) outside it.
            PointD[] corners = null;
            // The window spans x -4..1 and y -1..4. Three of its corners lie inside the circle and
            // one outside, so the outline must run through the window even though no corner is on
            // it.
            Assert.True(new CircleFigure(0, 0, 5).ClipTest(new Rectangle2D(-4, -1, 5, 5), ref corners));
        }

        [Fact]
        public void RebuiltColourIdsKeepOneFigureEach()
        {
            // Each container gets its own CadControl, so the tests here share no figures.
            var container = new BasicFigureContainer(new CadControl());
            var first = new CircleFigure(0, 0, 5);
            var second = new CircleFigure(20, 0, 5);
            container.FigureList.Add(first);
            container.FigureList.Add(second);
            // The second figure still holds the id a freshly reset generator hands out first.
            second.HashId = new ColorHashGenerator().Generate();
            // RebuildColorHashs must leave the two figures with different ids, and FindFigure must
            // then map each id back to its own figure.
            container.RebuildColorHashs();
            Assert.NotEqual(first.HashId, second.HashId);
            Assert.Same(first, container.FindFigure(first.HashId));
            Assert.Same(second, container.FindFigure(second.HashId));
        }

        [Fact]
        public void FiguresOfALayerMadeReadOnlyAreNotPicked()
        {
            var container = new BasicFigureContainer(new CadControl());
            // The third constructor argument is false here, and its figures are left out of
            // HitTestableFigures. The text layer in the edit tests passes true instead.
            var layer = new DefaultLayer(null, "Guide", false);
            container.AddLayer(layer);
            layer.AddFigure(new CircleFigure(0, 0, 5));
            Assert.Empty(container.HitTestableFigures);
        }
    }

    // Move, rotate, scale and mirror of figures, which the edit commands and symbol placement rest on:
    // the transforms give new figures and leave the source alone; Move changes the figure and its boxes.
    [Collection("ZenbeNex kernel")]
    public class FigureTransformTests
    {
        /// <summary>
        /// Coordinates are compared to 9 decimals, so rotated values may differ from whole numbers
        /// only by rounding.
        /// </summary>
        private static void AssertSegment(IFigure f, double x1, double y1, double x2, double y2)
        {
            var s = Assert.IsType<SegmentFigure>(f);
            Assert.Equal(x1, s.X1, 9);
            Assert.Equal(y1, s.Y1, 9);
            Assert.Equal(x2, s.X2, 9);
            Assert.Equal(y2, s.Y2, 9);
        }

        [Fact]
        public void SegmentMirrorsRotatesAndScalesIntoANewFigure()
        {
            var seg = new SegmentFigure(2, 2, 3, 1) { Category = 7, StrokeColor = Color.Red };
            // MirrorX(1) reflects across y = 1, so y becomes 2 - y, and MirrorY(0) reflects across
            // x = 0, so x becomes -x. RotateAt(90) about the origin maps (x, y) to (-y, x): (2,2)
            // goes to (-2,2) and (3,1) to (-1,3).
            AssertSegment(seg.MirrorX(1), 2, 0, 3, 1);
            AssertSegment(seg.MirrorY(0), -2, 2, -3, 1);
            AssertSegment(seg.RotateAt(90, new PointD(0, 0)), -2, 2, -1, 3);
            // ScaleAt(2) about (1,1) doubles each point's offset from that centre: (2,2) becomes
            // (3,3), and (3,1), offset (2,0), becomes (5,1).
            var scaled = seg.ScaleAt(2, new PointD(1, 1));
            AssertSegment(scaled, 3, 3, 5, 1);
            // The new figure keeps category and stroke; the source is unchanged.
            Assert.Equal(7, scaled.Category);
            Assert.Equal(Color.Red.ToArgb(), scaled.StrokeColor.ToArgb());
            AssertSegment(seg, 2, 2, 3, 1);
            // The new figure's bounds follow its geometry.
            Assert.Equal(3, scaled.FitBox.Left, 9);
            Assert.Equal(5, scaled.FitBox.Right, 9);
            Assert.Equal(1, scaled.FitBox.Bottom, 9);
            Assert.Equal(3, scaled.FitBox.Top, 9);
        }

        [Fact]
        public void CircleTransformsMoveTheCentreAndScaleTheRadius()
        {
            var circle = new CircleFigure(3, 1, 2);
            // Mirroring across the line through (0,0) and (1,1) swaps x and y, so the centre (3,1)
            // becomes (1,3) and the radius stays 2. Rotating by 90 about the origin takes (3,1) to
            // (-1,3).
            var mirrored = (CircleFigure)circle.Mirror(new PointD(0, 0), new PointD(1, 1));
            Assert.Equal(1, mirrored.CenterX, 9);
            Assert.Equal(3, mirrored.CenterY, 9);
            Assert.Equal(2, mirrored.Radius, 9);
            var rotated = (CircleFigure)circle.RotateAt(90, new PointD(0, 0));
            Assert.Equal(-1, rotated.CenterX, 9);
            Assert.Equal(3, rotated.CenterY, 9);
            // Scaling by 2 about (1,1) moves the centre offset (2,0) to (4,0), giving (5,1), and
            // doubles the radius to 4. The box then runs from x 1 to 9.
            var scaled = (CircleFigure)circle.ScaleAt(2, new PointD(1, 1));
            Assert.Equal(5, scaled.CenterX, 9);
            Assert.Equal(1, scaled.CenterY, 9);
            Assert.Equal(4, scaled.Radius, 9);
            Assert.Equal(1, scaled.FitBox.Left, 9);
            Assert.Equal(9, scaled.FitBox.Right, 9);
        }

        [Fact]
        public void RectangleMirroredAboutItsOwnEdgeLandsOnTheOtherSide()
        {
            // The axis y = 0 runs along the bottom edge, so the mirror image spans y -2..0.
            var mirrored = new RectangleFigure(0, 0, 4, 2).MirrorX(0);
            Assert.Equal(0, mirrored.FitBox.Left, 6);
            Assert.Equal(4, mirrored.FitBox.Right, 6);
            Assert.Equal(-2, mirrored.FitBox.Bottom, 6);
            Assert.Equal(0, mirrored.FitBox.Top, 6);
        }

        [Fact]
        public void RectangleMirroredAcrossALineThroughItLandsOnTheOtherSide()
        {
            // The line y = 1 crosses the 4x6 rectangle, so the mirror image spans y -4..2.
            var mirrored = new RectangleFigure(0, 0, 4, 6).Mirror(new PointD(0, 1), new PointD(1, 1));
            Assert.Equal(0, mirrored.FitBox.Left, 6);
            Assert.Equal(4, mirrored.FitBox.Right, 6);
            Assert.Equal(-4, mirrored.FitBox.Bottom, 6);
            Assert.Equal(2, mirrored.FitBox.Top, 6);
        }

        [Fact]
        public void PolylineTransformsEveryVertexAndKeepsClosure()
        {
            var poly = new PolylineFigure(new[] { new PointD(1, 0), new PointD(3, 0), new PointD(3, 1) }, true);
            // Rotating by 90 about the origin maps (1,0), (3,0) and (3,1) to (0,1), (0,3) and
            // (-1,3). The values are rounded to 9 places because the sine and cosine may leave
            // tiny remainders.
            var rotated = (PolylineFigure)poly.RotateAt(90, new PointD(0, 0));
            Assert.True(rotated.IsClosed);
            Assert.Equal(new[] { 0.0, 0.0, -1.0 }, rotated.Points.Select(p => System.Math.Round(p.X, 9)).ToArray());
            Assert.Equal(new[] { 1.0, 3.0, 3.0 }, rotated.Points.Select(p => System.Math.Round(p.Y, 9)).ToArray());
            // MirrorY(0) negates every x. The last check shows that the source polyline keeps its
            // own points.
            var mirrored = (PolylineFigure)poly.MirrorY(0);
            Assert.Equal(new[] { -1.0, -3.0, -3.0 }, mirrored.Points.Select(p => p.X).ToArray());
            Assert.Equal(-3, mirrored.FitBox.Left, 9);
            Assert.Equal(3, poly.Points[1].X);
        }

        [Fact]
        public void BackFillTextKeepsItsWidthRatioThroughCopyScaleAndRotate()
        {
            // FontWidthRatio is set through the initializer. Copy, ScaleAt and RotateAt must each
            // keep it and return a TextFigure.
            var text = new BackFillTextFigure("PIN 12", "Arial", new PointD(3, 4), 2.5, Color.Yellow) { FontWidthRatio = 0.8f };
            Assert.Equal(0.8f, ((TextFigure)text.Copy()).FontWidthRatio);
            Assert.Equal(0.8f, ((TextFigure)text.ScaleAt(2, new PointD(0, 0))).FontWidthRatio);
            Assert.Equal(0.8f, ((TextFigure)text.RotateAt(90, new PointD(0, 0))).FontWidthRatio);
        }

        [Fact]
        public void MoveShiftsGeometryAndBoundsInPlace()
        {
            // Move shifts both ends by (10,-1) and brings FitBox along at once, with no
            // SetBoundBoxes call.
            var seg = new SegmentFigure(0, 0, 4, 2);
            seg.Move(new Vector2D(10, -1));
            Assert.Equal(10, seg.X1, 9);
            Assert.Equal(-1, seg.Y1, 9);
            Assert.Equal(14, seg.X2, 9);
            Assert.Equal(1, seg.Y2, 9);
            Assert.Equal(10, seg.FitBox.Left, 9);
            Assert.Equal(14, seg.FitBox.Right, 9);
            // The moved figure is hit where it now lies.
            var hit = new HitTestInfo(new Point(0, 0), new PointD(12, 0), new Rectangle2D(11.5, -0.5, 1, 1));
            Assert.True(seg.HitTest(hit, null));

            var circle = new CircleFigure(0, 0, 1);
            circle.Move(new Vector2D(5, 5));
            Assert.Equal(5, circle.CenterX, 9);
            Assert.Equal(4, circle.FitBox.Left, 9);
            Assert.Equal(6, circle.FitBox.Top, 9);
        }

        [Fact]
        public void BoundsOfFiguresEncloseTheirGeometry()
        {
            // The box takes the extremes of each coordinate over all vertices, not just the first
            // and last point.
            var poly = new PolylineFigure(new[] { new PointD(1, 5), new PointD(-3, 2), new PointD(4, -1) });
            Assert.Equal(-3, poly.FitBox.Left, 9);
            Assert.Equal(4, poly.FitBox.Right, 9);
            Assert.Equal(-1, poly.FitBox.Bottom, 9);
            Assert.Equal(5, poly.FitBox.Top, 9);
            // The visible box is the fit box grown about its centre, so it encloses it.
            Assert.True(poly.VisibleBox.Contains(poly.FitBox));

            // Quarter arc 0..90 about the origin, radius 5: its box is [0,5] x [0,5], not the full circle.
            var arc = new ArcFigure(0, 0, 5, 0, 90);
            Assert.Equal(0, arc.FitBox.Left, 6);
            Assert.Equal(5, arc.FitBox.Right, 6);
            Assert.Equal(0, arc.FitBox.Bottom, 6);
            Assert.Equal(5, arc.FitBox.Top, 6);

            // Save copies geometry only; SetBoundBoxes then brings the boxes to it.
            var circle = new CircleFigure(0, 0, 1);
            circle.Save(new CircleFigure(10, 10, 2));
            circle.SetBoundBoxes();
            // After SetBoundBoxes the box is the saved centre 10 ± radius 2.
            Assert.Equal(8, circle.FitBox.Left, 9);
            Assert.Equal(12, circle.FitBox.Top, 9);
        }

        [Fact]
        public void ClosedPolylineNeedsThreePoints()
        {
            // Two points cannot make a closed outline, and a null point array is refused even for
            // an open polyline. Both cases throw ArgumentException.
            Assert.Throws<System.ArgumentException>(() => new PolylineFigure(new[] { new PointD(0, 0), new PointD(1, 1) }, true));
            Assert.Throws<System.ArgumentException>(() => new PolylineFigure((PointD[])null, false));
        }

        [Fact]
        public void SameGeometryComparesCoordinatesAndKind()
        {
            // IsSameGeometry compares the figure's kind as well as its numbers, so the circle is
            // no match for the segment.
            var seg = new SegmentFigure(0, 0, 4, 2);
            Assert.True(seg.IsSameGeometry(new SegmentFigure(0, 0, 4, 2)));
            Assert.False(seg.IsSameGeometry(new SegmentFigure(0, 0, 4, 3)));
            Assert.False(seg.IsSameGeometry(new CircleFigure(0, 0, 4)));
            Assert.True(new CircleFigure(1, 1, 2).IsSameGeometry(new CircleFigure(1, 1, 2)));
            Assert.False(new CircleFigure(1, 1, 2).IsSameGeometry(new CircleFigure(1, 1, 3)));
        }
    }

    // Figures are stored packed with MessagePack by member (the Map layout MsgPackSzrUtil uses):
    // geometry, stroke and identity come back, and the boxes are rebuilt with SetBoundBoxes.
    [Collection("ZenbeNex kernel")]
    public class FigureSerialisationTests
    {
        private static T RoundTrip<T>(T figure)
        {
            // With the Map method each member is packed under its name. The stream is rewound to 0
            // so that Unpack reads what Pack just wrote.
            var szr = MessagePackSerializer.Get<T>(new SerializationContext { SerializationMethod = SerializationMethod.Map });
            var stream = new MemoryStream();
            szr.Pack(stream, figure);
            stream.Position = 0;
            return szr.Unpack(stream);
        }

        [Fact]
        public void SegmentAndCircleRoundTrip()
        {
            var seg = new SegmentFigure(1, 2, 3, 4) { StrokeColor = Color.Blue, StrokeThickness = 2.5f, DataId = "d1", Category = 42 };
            // Stroke colour, thickness, DataId, Category and UniqueName all come back with the
            // geometry. The box is checked only after SetBoundBoxes has rebuilt it.
            var back = RoundTrip(seg);
            Assert.True(back.IsSameGeometry(seg));
            Assert.Equal(seg.UniqueName, back.UniqueName);
            Assert.Equal(Color.Blue.ToArgb(), back.StrokeColor.ToArgb());
            Assert.Equal(2.5f, back.StrokeThickness);
            Assert.Equal("d1", back.DataId);
            Assert.Equal(42, back.Category);
            back.SetBoundBoxes();
            Assert.Equal(3, back.FitBox.Right, 9);

            var circle = RoundTrip(new CircleFigure(5, 6, 7));
            Assert.True(circle.IsSameGeometry(new CircleFigure(5, 6, 7)));
        }

        [Fact]
        public void TextRoundTripsThroughItsOwnUnpacker()
        {
            // TextFigure reads itself back field by field (UnpackFromMessage).
            var text = new TextFigure("PIN 12", "Arial", FontStyle.Bold, new PointD(3, 4), 2.5)
            {
                StrokeColor = Color.Green, FillColor = Color.Red, Category = 11, DataId = "t1", RotationAngle = 90, FontWidthRatio = 0.8f,
            };
            // Each stored member is compared on its own, including the font style, the font family
            // and the 90 degree rotation.
            var back = RoundTrip(text);
            Assert.Equal("PIN 12", back.Text);
            Assert.Equal(3, back.X);
            Assert.Equal(4, back.Y);
            Assert.Equal(2.5, back.Height);
            Assert.Equal(text.UniqueName, back.UniqueName);
            Assert.Equal(Color.Green.ToArgb(), back.StrokeColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), back.FillColor.ToArgb());
            Assert.Equal(FontStyle.Bold, back.FontStyle);
            Assert.Equal("Arial", back.FontFamilyName);
            Assert.Equal(11, back.Category);
            Assert.Equal("t1", back.DataId);
            Assert.Equal(90, back.RotationAngle);
            Assert.Equal(0.8f, back.FontWidthRatio);
        }

        [Fact]
        public void TextTagLoadedBackIsKeptByACopy()
        {
            // The Tag must come back from the stream and then also survive Copy.
            var back = RoundTrip(new TextFigure("PIN 12", new PointD(3, 4), 2.5) { Tag = "PinLabel" });
            Assert.Equal("PinLabel", back.Copy().Tag);
        }

        [Fact]
        public void FilledCircleKeepsItsFillThroughXml()
        {
            // The figure is written to an XML string and read back with the same XmlSerializer,
            // and only the fill colour is compared.
            var szr = new XmlSerializer(typeof(FillCircleFigure));
            var writer = new StringWriter();
            szr.Serialize(writer, new FillCircleFigure(1, 2, 3, Color.Red));
            var back = (FillCircleFigure)szr.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(Color.Red.ToArgb(), back.FillColor.ToArgb());
        }

        [Fact]
        public void PolylineRoundTripKeepsPointsAndClosure()
        {
            var poly = new PolylineFigure(new[] { new PointD(0, 0), new PointD(4, 0), new PointD(4, 3) }, true);
            // Closure and all three points come back. The boxes are rebuilt with SetBoundBoxes
            // before FitBox is checked.
            var back = RoundTrip(poly);
            Assert.True(back.IsClosed);
            Assert.Equal(3, back.Points.Length);
            Assert.Equal(4, back.Points[2].X, 9);
            Assert.Equal(3, back.Points[2].Y, 9);
            back.SetBoundBoxes();
            Assert.Equal(4, back.FitBox.Right, 9);
            Assert.Equal(3, back.FitBox.Top, 9);
        }
    }

    // Edits of placed figures through the drawing editor's actions, on a bare CadControl.
    [Collection("ZenbeNex kernel")]
    public class FigureEditTests
    {
        [Fact]
        public void ChangedTextKeepsItsFigureType()
        {
            // A bare CadControl is enough here: the action takes the control, its
            // SelectionService, the figure and the new text.
            var cad = new CadControl();
            var text = new BackFillTextFigure("PIN 12", new PointD(3, 4), 2.5, Color.Yellow);
            cad.FigureContainer.AddFigure(text);
            // Run returns true. Afterwards the container holds one figure, still a
            // BackFillTextFigure with its yellow background, carrying the new text.
            Assert.True(new global::ZenbeNex.CompoundCommand.SimpleChangeTextAction<BackFillTextFigure>(cad, cad.SelectionService, text, "PIN 13").Run());
            var changed = Assert.IsType<BackFillTextFigure>(cad.FigureContainer.AllFigures.Single());
            Assert.Equal("PIN 13", changed.Text);
            Assert.Equal(Color.Yellow.ToArgb(), changed.BackgroundColor.ToArgb());
        }

        [Fact]
        public void TextChangedOnItsLayerKeepsItsFigureType()
        {
            var cad = new CadControl();
            var layer = new DefaultLayer(null, "Text", true);
            cad.FigureContainer.AddLayer(layer);
            var text = new BackFillTextFigure("PIN 12", new PointD(3, 4), 2.5, Color.Yellow);
            layer.AddFigure(text);
            // The same change applied to a figure that sits on a layer, with 0 as the last
            // argument. The layer afterwards holds one BackFillTextFigure with the new text.
            Assert.True(new global::ZenbeNex.CompoundCommand.ChangeTextOnLayerAction<BackFillTextFigure>(cad, cad.SelectionService, text, "PIN 13", 0).Run());
            Assert.Equal("PIN 13", Assert.IsType<BackFillTextFigure>(layer.Figures.Single()).Text);
        }

        [Fact]
        public void FillColourChangeOfAFigureWithoutFillIsUndone()
        {
            // A fill colour change is recorded against a segment, which has a stroke but no fill.
            // After one Undo nothing is left to undo, and the stroke is still blue.
            var manager = new GuiLabs.Undo.ActionManager();
            var segment = new SegmentFigure(0, 0, 4, 2) { StrokeColor = Color.Blue };
            manager.RecordAction(new global::ZenbeNex.Command.ChangeFillColorAction(segment, Color.Red));
            manager.Undo();
            Assert.False(manager.CanUndo);
            Assert.Equal(Color.Blue.ToArgb(), segment.StrokeColor.ToArgb());
        }
    }

    // DXF entities read into the drawing: every way a hatch is turned into figures scales its
    // outlines by the insert's scale, text is as wide as its style makes it, and each leader of a
    // multileader keeps its filled arrowhead.
    [Collection("ZenbeNex kernel")]
    public class HatchImportTests
    {
        /// <summary>
        /// Builds a closed square of four line edges running counter-clockwise from (x,y), each
        /// edge ending where the next one starts.
        /// </summary>
        private static WW.Cad.Model.Entities.DxfHatch.BoundaryPath Square(double x, double y, double size)
        {
            var path = new WW.Cad.Model.Entities.DxfHatch.BoundaryPath();
            var c = new[] { new WW.Math.Point2D(x, y), new WW.Math.Point2D(x + size, y), new WW.Math.Point2D(x + size, y + size), new WW.Math.Point2D(x, y + size) };
            for (int i = 0; i < 4; i++) path.Edges.Add(new WW.Cad.Model.Entities.DxfHatch.BoundaryPath.LineEdge(c[i], c[(i + 1) % 4]));
            return path;
        }

        [Fact]
        public void HatchWithTwoSeparateLoopsIsScaledByTheInsert()
        {
            // Two loops side by side: the second is no hole of the first, so it cannot be
            // triangulated and the loops are kept as outlines.
            var hatch = new WW.Cad.Model.Entities.DxfHatch();
            hatch.BoundaryPaths.Add(Square(0, 0, 10));
            hatch.BoundaryPaths.Add(Square(20, 0, 10));
            // The insert scales by 2 in x and y, so the far corner (30,10) of the second square
            // lands at (60,20).
            var iti = new global::ZenbeNex.IO.InsertTransformInfo(0, 0, 2, 2, 0, true);
            using (var convertor = new global::ZenbeNex.IO.HatchConvertor(new CadControl()))
            {
                // Here every part of the CompoundFigure is a PolylineFigure; the Cast would throw
                // on any other kind.
                var figure = Assert.IsAssignableFrom<CompoundFigure>(convertor.Convert(hatch, iti, new List<IFigure>()));
                var points = figure.Figures.Cast<PolylineFigure>().SelectMany(f => f.Points).ToList();
                Assert.Equal(60, points.Max(p => p.X), 6);
                Assert.Equal(20, points.Max(p => p.Y), 6);
            }
        }

        [Fact]
        public void TextTakesTheWidthFactorOfItsStyle()
        {
            // The same DxfText is converted twice, with the style's WidthFactor set to 0.5 between
            // the two calls. The second box comes out half as wide as the first.
            var style = new WW.Cad.Model.Tables.DxfTextStyle("Narrow", "arial.ttf");
            var text = new WW.Cad.Model.Entities.DxfText("PIN 1", new WW.Math.Point3D(0, 0, 0), 4) { Style = style };
            var iti = new global::ZenbeNex.IO.InsertTransformInfo(0, 0, 1, 1, 0, true);
            var convertor = new global::ZenbeNex.IO.TextConvertor(new CadControl());
            var full = convertor.GetText(text, text.Text, Color.White, iti, new List<IFigure>());
            style.WidthFactor = 0.5;
            var narrow = convertor.GetText(text, text.Text, Color.White, iti, new List<IFigure>());
            Assert.Equal(full.FitBox.Width / 2, narrow.FitBox.Width, 6);
        }

        [Fact]
        public void MultiLeaderFillsTheArrowheadOfEachLeader()
        {
            // Each leader gives its line, then its arrowhead; the last polyline of all is left out.
            var line = new List<WW.Math.Point3D> { new WW.Math.Point3D(0, 0, 0), new WW.Math.Point3D(5, 5, 0) };
            var arrow = new List<WW.Math.Point3D> { new WW.Math.Point3D(0, 0, 0), new WW.Math.Point3D(1, 0, 0), new WW.Math.Point3D(0, 1, 0) };
            var mleader = new WW.Cad.Model.Entities.DxfMLeader { Color = WW.Cad.Model.EntityColor.CreateFromColorIndex(1) };
            // Two leader nodes each get the same line and arrow polylines. The second node then
            // gets one more line, which is the last polyline of all.
            for (int l = 0; l < 2; l++)
            {
                var node = new WW.Cad.Model.Entities.DxfMLeaderAnnotationContext.LeaderNode();
                node.LeaderLines.Add(line);
                node.LeaderLines.Add(arrow);
                mleader.Content.LeaderNodes.Add(node);
            }
            mleader.Content.LeaderNodes[1].LeaderLines.Add(line);
            var iti = new global::ZenbeNex.IO.InsertTransformInfo(0, 0, 1, 1, 0, true);
            using (var convertor = new global::ZenbeNex.IO.MultiLeaderConvertor(new CadControl()))
            {
                var figure = Assert.IsAssignableFrom<CompoundFigure>(convertor.Convert(mleader, iti, new List<IFigure>()));
                // The result is four figures: two lines and two filled arrowheads, with the extra
                // line left out.
                Assert.Equal(4, figure.Figures.Count);
                Assert.Equal(2, figure.Figures.OfType<FillPolylineFigure>().Count());
            }
        }
    }
}
