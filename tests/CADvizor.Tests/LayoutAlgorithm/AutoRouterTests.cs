using System;
using System.Collections.Generic;
using System.Linq;
using CADvizor.Tests.CircuitDesign;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using Lemonade.Mathmatics;
using LayoutAlgorithm;
using Xunit;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Controller;
using Direction = ZenbeNex.Direction;

namespace CADvizor.Tests.LayoutAlgorithm
{
    // Auto-routing while a part is dragged: wires from the dragged (source) part to a fixed
    // (destination) part are routed orthogonally around both parts, in world coordinates, leaving
    // and entering each part on the side of its pin. The router is static, so these tests share
    // one collection and run one at a time.
    [Collection("AutoRouter")]
    public class AutoRouterTests
    {
        private const double Grid = 2.5;

        private sealed class Presentor : ICadPresentor
        {
            public IView View { get { return null; } }
            public IFigureContainer FigureContainer { get; set; }
            public ISelectionService SelectionService { get; set; }
            public IController Controller { get; set; }
            public ISnapController SnapController { get; set; }
            public string Id { get; set; }
        }

        private readonly SmallDesign _design;
        private readonly DefaultLayer _layer;

        public AutoRouterTests()
        {
            _design = new SmallProject().AddDesign("d1");
            _design.Sheet.GridStepX = Grid;
            var container = new BasicFigureContainer();
            _layer = new DefaultLayer(null, AppHelper.GetLayerCategory((int)EntityType.Device), true);
            container.AddLayer(_layer);
            _design.Presentor = new Presentor { FigureContainer = container };
        }

        // A part: a box on the device layer and its schematic.
        private SchmConn Part(string id, double left, double bottom, double right, double top)
        {
            var f = new RectangleFigure(left, bottom, right, top) { UniqueName = id };
            _layer.AddFigure(f);
            return new SchmConn(id, id, EntityType.Device);
        }

        private RouteInfo Wire(string key, SchmConn src, PointD srcPin, Direction srcSide,
                               SchmConn dst, PointD dstPin, Direction dstSide)
        {
            var r = new RouteInfo
            {
                WireSchmID = key,
                Src = new PortInfo { Parent = src, Location = srcPin, Side = srcSide },
                Dst = new PortInfo { Parent = dst, Location = dstPin, Side = dstSide },
            };
            if (!_design.BatchActionPool.AutoRouteInfoMap.ContainsKey("drag"))
                _design.BatchActionPool.AutoRouteInfoMap.Add("drag", new AutoRouteInfo());
            _design.BatchActionPool.AutoRouteInfoMap["drag"].Paths.Add(key, r);
            return r;
        }

        private static bool Inside(IRectangle2D box, PointD p)
        {
            const double e = 1e-6;
            return p.X > box.Left + e && p.X < box.Right - e && p.Y > box.Bottom + e && p.Y < box.Top - e;
        }

        private static string Show(RouteInfo r)
        {
            return string.Join(" ", r.ResultPath.Select(p => "(" + p.X + "," + p.Y + ")"));
        }

        // Every segment horizontal or vertical, and no segment crosses the inside of a box.
        private static void AssertOrthogonalAround(RouteInfo r, params IRectangle2D[] boxes)
        {
            Assert.True(r.ResultPath.Count >= 2, Show(r));
            for (int i = 0; i + 1 < r.ResultPath.Count; i++)
            {
                var a = r.ResultPath[i];
                var b = r.ResultPath[i + 1];
                Assert.True(Math.Abs(a.X - b.X) < 1e-6 || Math.Abs(a.Y - b.Y) < 1e-6, "segment " + i + ": " + Show(r));
                var mid = new PointD((a.X + b.X) / 2, (a.Y + b.Y) / 2);
                foreach (var box in boxes)
                {
                    Assert.False(Inside(box, mid), "segment " + i + " crosses a part: " + Show(r));
                    if (i > 0) Assert.False(Inside(box, a), "bend " + i + " inside a part: " + Show(r));
                }
            }
        }

        private static IRectangle2D Moved(IRectangle2D box, double dx, double dy)
        {
            return new Rectangle2D(box.Left + dx, box.Bottom + dy, box.Width, box.Height);
        }

        [Fact]
        public void AWireLeavesANorthPinUpwardAndEntersAWestPinFromTheLeft()
        {
            // Source part below left, pin on its top (north); destination part above right, pin on
            // its left side (west). World Y grows upward while the router's view Y grows downward.
            var src = Part("SRC", 0, 0, 10, 10);
            var dst = Part("DST", 30, 30, 40, 40);
            var r = Wire("w1", src, new PointD(5, 10), Direction.N, dst, new PointD(30, 35), Direction.W);

            AutoRouter.SetOwnerId("drag-owner");
            AutoRouter.Build(_design);
            AutoRouter.Update("drag-owner", Grid, 0);

            // The source pin moved with the drag; the wire starts on it and ends on the
            // destination pin, with real bends in between.
            Assert.Equal(5 + Grid, r.Src.Location.X, 6);
            Assert.Equal(10, r.Src.Location.Y, 6);
            Assert.True(r.ResultPath.Count > 2, Show(r));
            Assert.Equal(r.Src.Location.X, r.ResultPath[0].X, 6);
            Assert.Equal(r.Src.Location.Y, r.ResultPath[0].Y, 6);
            Assert.Equal(30, r.ResultPath.Last().X, 6);
            Assert.Equal(35, r.ResultPath.Last().Y, 6);

            // Leaves the north pin upward and enters the west pin from the left.
            Assert.Equal(r.ResultPath[0].X, r.ResultPath[1].X, 6);
            Assert.True(r.ResultPath[1].Y > 10, Show(r));
            var beforeLast = r.ResultPath[r.ResultPath.Count - 2];
            Assert.Equal(35, beforeLast.Y, 6);
            Assert.True(beforeLast.X < 30, Show(r));

            AssertOrthogonalAround(r, Moved(new Rectangle2D(0, 0, 10, 10), Grid, 0), new Rectangle2D(30, 30, 10, 10));
        }

        [Fact]
        public void AWireIntoASouthPinStaysOrthogonal()
        {
            // The last bend lines up with a south pin in X (the pin leaves downward).
            var src = Part("SRC", 0, 0, 10, 10);
            var dst = Part("DST", 30, 30, 40, 40);
            var r = Wire("w1", src, new PointD(5, 10), Direction.N, dst, new PointD(35, 30), Direction.S);

            AutoRouter.SetOwnerId("drag-owner");
            AutoRouter.Build(_design);
            AutoRouter.Update("drag-owner", Grid, 0);

            Assert.True(r.ResultPath.Count > 2, Show(r));
            Assert.Equal(35, r.ResultPath[r.ResultPath.Count - 2].X, 6);
            AssertOrthogonalAround(r, Moved(new Rectangle2D(0, 0, 10, 10), Grid, 0), new Rectangle2D(30, 30, 10, 10));
        }

        [Fact]
        public void SmallMovesAndOtherOwnersDoNotReroute()
        {
            var src = Part("SRC", 0, 0, 10, 10);
            var dst = Part("DST", 30, 30, 40, 40);
            var r = Wire("w1", src, new PointD(5, 10), Direction.N, dst, new PointD(35, 30), Direction.S);

            AutoRouter.SetOwnerId("drag-owner");
            AutoRouter.Build(_design);
            // Less than one grid step in both axes: ignored.
            AutoRouter.Update("drag-owner", Grid * 0.5, -Grid * 0.5);
            Assert.Empty(r.ResultPath);
            Assert.Equal(5, r.Src.Location.X, 6);
            // Another drag session does not own the router.
            AutoRouter.Update("someone-else", Grid, 0);
            Assert.Empty(r.ResultPath);
            Assert.Equal(5, r.Src.Location.X, 6);
        }

        [Fact]
        public void ParallelWiresBetweenTheSamePartsDoNotOverlap()
        {
            var src = Part("SRC", 0, 0, 10, 10);
            var dst = Part("DST", 30, 0, 40, 10);
            var r1 = Wire("w1", src, new PointD(2.5, 10), Direction.N, dst, new PointD(32.5, 10), Direction.N);
            var r2 = Wire("w2", src, new PointD(7.5, 10), Direction.N, dst, new PointD(37.5, 10), Direction.N);

            AutoRouter.SetOwnerId("drag-owner");
            AutoRouter.Build(_design);
            AutoRouter.Update("drag-owner", Grid, 0);

            var boxes = new[] { Moved(new Rectangle2D(0, 0, 10, 10), Grid, 0), new Rectangle2D(30, 0, 10, 10) };
            // Up, across above both parts, and down into the destination pins.
            Assert.True(r1.ResultPath.Count >= 4, Show(r1));
            Assert.True(r2.ResultPath.Count >= 4, Show(r2));
            AssertOrthogonalAround(r1, boxes);
            AssertOrthogonalAround(r2, boxes);
            // No segment of one wire lies on a segment of the other.
            for (int i = 0; i + 1 < r1.ResultPath.Count; i++)
                for (int j = 0; j + 1 < r2.ResultPath.Count; j++)
                    Assert.False(Overlap(r1.ResultPath[i], r1.ResultPath[i + 1], r2.ResultPath[j], r2.ResultPath[j + 1]),
                        Show(r1) + " | " + Show(r2));
        }

        private static bool Overlap(PointD a1, PointD a2, PointD b1, PointD b2)
        {
            const double e = 1e-6;
            bool aH = Math.Abs(a1.Y - a2.Y) < e, bH = Math.Abs(b1.Y - b2.Y) < e;
            bool aV = Math.Abs(a1.X - a2.X) < e, bV = Math.Abs(b1.X - b2.X) < e;
            if (aH && bH && Math.Abs(a1.Y - b1.Y) < e)
                return Math.Min(Math.Max(a1.X, a2.X), Math.Max(b1.X, b2.X)) - Math.Max(Math.Min(a1.X, a2.X), Math.Min(b1.X, b2.X)) > e;
            if (aV && bV && Math.Abs(a1.X - b1.X) < e)
                return Math.Min(Math.Max(a1.Y, a2.Y), Math.Max(b1.Y, b2.Y)) - Math.Max(Math.Min(a1.Y, a2.Y), Math.Min(b1.Y, b2.Y)) > e;
            return false;
        }
    }
}
