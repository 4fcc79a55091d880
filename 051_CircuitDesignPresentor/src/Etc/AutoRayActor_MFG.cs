/*
 * Draws dotted cyan alignment guides for a moving figure against the wire figures of a design, in
 * the WTIS module only. Build stores the design, uses the full grid step as tolerance and gathers
 * the Wire layer. Do rebuilds guide segments from the moving figure's current box, and Draw
 * renders them. No ids are excluded from comparison, and any non-null figure is accepted because
 * CanDraw returns true. State is static and shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.Common;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex.Interactors;

namespace CircuitDesignPresentor.Etc
{
    public static class AutoRayActor_MFG
    {
        private static ICircuitDesign _design;
        private static double _grid;
        private static double _tor;
        private static Pen _pen;

        /// <summary>
        /// Wire figures compared against the moving figure; refilled by each Build that runs to the
        /// end.
        /// </summary>
        private static List<IFigure> _segmentFigures = new List<IFigure>();
        /// <summary>
        /// Guide segments from the last Do, rendered by Draw.
        /// </summary>
        private static List<SegmentFigure> _raySegments = new List<SegmentFigure>();


        public static void Build(ICircuitDesign design)
        {
            if (design == null) return;
            // Outside WTIS, Build returns before touching any state, so data from an earlier Build
            // stays in place.
            if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.WTIS.ToString()) return;

            _design = design;

            if (design.Sheet != null) _grid = design.Sheet.GridStepX;
            else _grid = 1;

            // Tolerance equals one grid step: with a step of 10, coordinates up to 10 apart count
            // as aligned.
            _tor = _grid;

            _pen = new Pen(Color.Cyan)
            {
                Width = 1,
                DashStyle = System.Drawing.Drawing2D.DashStyle.Dot,
            };

            InitAll();
            SelectionInfo();
            if (_design.CDocument == null) return;

            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.WTIS.ToString())
            {
                _segmentFigures.AddRange(AppHelper.GetLayer(design, CircuitLayerCategory.Wire.ToString()).Figures);
            }
        }

        /// <summary>
        /// Empties both lists; Build calls it before regathering wires.
        /// </summary>
        public static void InitAll()
        {
            _segmentFigures.Clear(); 
            _raySegments.Clear();
        }

        private static void SelectionInfo()
        {
            ISelectionService selectionService = _design.Presentor.SelectionService;
            IFigure cf = selectionService.ClickFigure;
            if (cf == null) cf = selectionService.CollisionFigure;
            if (cf == null) return;
        }

        /// <summary>
        /// Compares the figure's center lines and edges to each wire's box. No ids are skipped, so
        /// the moving figure itself is visited if it is on the Wire layer, but its centers match on
        /// both axes and it adds no points.
        /// </summary>
        public static void Do(IFigure cf, bool canBodyMove)
        {
            if (cf == null) return;
            if (!CanDraw(cf.UniqueName)) return;

            _raySegments.Clear();

            cf.SetBoundBoxes();

            IRectangle2D selectionBox = cf.FitBox;

            double l1 = selectionBox.Left;
            double b1 = selectionBox.Bottom;
            double r1 = selectionBox.Right;
            double t1 = selectionBox.Top;
            double cx1 = selectionBox.CenterX;
            double cy1 = selectionBox.CenterY;

            // Six lists seeded with the selection box's horizontal center, vertical center,
            // bottom, top, left and right lines; matching wires extend them.
            List<PointD> pointsHy1 = new List<PointD> { new PointD(l1, cy1) };
            pointsHy1.Add(new PointD(r1, cy1));

            List<PointD> pointsVx1 = new List<PointD> { new PointD(cx1, b1) };
            pointsVx1.Add(new PointD(cx1, t1));

            List<PointD> points1 = new List<PointD> { new PointD(l1, b1) };
            points1.Add(new PointD(r1, b1));

            List<PointD> points2 = new List<PointD> { new PointD(l1, t1) };
            points2.Add(new PointD(r1, t1));

            List<PointD> points3 = new List<PointD> { new PointD(l1, b1) };
            points3.Add(new PointD(l1, t1));

            List<PointD> points4 = new List<PointD> { new PointD(r1, b1) };
            points4.Add(new PointD(r1, t1));

            foreach (IFigure ff in _segmentFigures)
            {
                if (ff == null) continue;

                IRectangle2D box = ff.FitBox;
                double l = box.Left;
                double b = box.Bottom;
                double r = box.Right;
                double t = box.Top;
                double cx = box.CenterX;
                double cy = box.CenterY;

                if (!cx1.AreEqual(cx, _tor))
                {
                    // With canBodyMove, a wire whose center shares the selection's y only extends
                    // the horizontal center guide; continue skips the edge and vertical tests for
                    // it.
                    if (cy1.AreEqual(cy, _tor) & canBodyMove)
                    {
                        pointsHy1.Add(new PointD(l, cy1));
                        pointsHy1.Add(new PointD(r, cy1));
                        continue;
                    }
                    if (b1.AreEqual(b, _tor) || b1.AreEqual(t, _tor))
                    {
                        points1.Add(new PointD(l, b1));
                        points1.Add(new PointD(r, b1));
                    }

                    if (t1.AreEqual(b, _tor) || t1.AreEqual(t, _tor))
                    {
                        points2.Add(new PointD(l, t1));
                        points2.Add(new PointD(r, t1));
                    }
                }
                if (!cy1.AreEqual(cy, _tor))
                {
                    if (cx1.AreEqual(cx, _tor) & canBodyMove)
                    {
                        pointsVx1.Add(new PointD(cx1, b));
                        pointsVx1.Add(new PointD(cx1, t));
                        continue;
                    }
                    // A left-edge match against either side of a wire extends the left guide over
                    // the wire's full height.
                    if (l1.AreEqual(l, _tor) || l1.AreEqual(r, _tor))
                    {
                        points3.Add(new PointD(l1, b));
                        points3.Add(new PointD(l1, t));
                    }

                    if (r1.AreEqual(l, _tor) || r1.AreEqual(r, _tor))
                    {
                        points4.Add(new PointD(r1, b));
                        points4.Add(new PointD(r1, t));
                    }
                }
            }

            Convert(pointsHy1);
            Convert(pointsVx1);
            Convert(points1);
            Convert(points2);
            Convert(points3);
            Convert(points4);
        }

        public static void Draw(Graphics graphics, IViewHandler vh, IFigure cf)
        {
            if (cf == null) return;
            if (!CanDraw(cf.UniqueName)) return;

            foreach (var p in _raySegments)
                p.HighlightDraw(graphics, vh, _pen, null);
        }

        /// <summary>
        /// Keeps the minimum in x1/y1 and the maximum in x3/y3 along whichever axis LineType
        /// reports; a list of only the two seeds makes no segment. With tolerance 10, the points
        /// (5,0),(17,0),(-3,0) class (17,0) as X and set x3 to 17. The point (-3,0) is only 8 from
        /// x1, so it counts as Y and is ignored, giving (5,0)-(17,0).
        /// </summary>
        private static void Convert(List<PointD> points)
        {
            if (points.Count < 3) return;
            double x1 = points.First().X;
            double y1 = points.First().Y;
            double x3 = points.First().X;
            double y3 = points.First().Y;

            foreach (PointD point in points)
            {
                double x = point.X;
                double y = point.Y;

                Axis ret = LineType(x1, y1, x, y);
                if (ret == Axis.X)
                {
                    if (x < x1) GeometryUtil.Swap(ref x, ref x1);
                    if (x > x3) GeometryUtil.Swap(ref x, ref x3);
                }
                if (ret == Axis.Y)
                {
                    if (y < y1) GeometryUtil.Swap(ref y, ref y1);
                    if (y > y3) GeometryUtil.Swap(ref y, ref y3);
                }
            }
            _raySegments.Add(new SegmentFigure(x1, y1, x3, y3));
        }

        /// <summary>
        /// X only when the y gap is under the tolerance and the x gap exceeds it. With a full grid
        /// step as tolerance, horizontal points within one step of x1 fall through to Y.
        /// </summary>
        private static Axis LineType(double x1, double y1, double x2, double y2)
        {
            double dsY = Math.Abs(x2 - x1);
            double dsX = Math.Abs(y2 - y1);
            if (dsX < _tor && dsY > _tor)
                return Axis.X;
            return Axis.Y;
        }

        /// <summary>
        /// Always true, so Do and Draw run for every non-null figure, whether selected or not.
        /// </summary>
        private static bool CanDraw(string figureId)
        {
            return true;
        }
    }
}
