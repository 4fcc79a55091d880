/*
 * Builds and measures the vector figures a circuit sheet uses. It draws device outlines, plug and
 * jack connector outlines, paired inline connectors, splice, ultrasonic and ring-terminal symbols,
 * and direction arrows, and it finds the segments that pins sit on and places grid-spaced pin
 * figures along them. The sheet's X grid step (`design.Sheet.GridStepX`) drives snapping, corner
 * radii and pin spacing on both axes, and stroke styles come from the project settings. Pin
 * extraction depends on the child order that the connector builders produce, so connectors must be
 * built here before their segments, bounds or pivots are queried. The scale helpers rebuild one
 * figure type each, with separate x and y factors applied to raw coordinates.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Reporting;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Collections; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.ProjFigure;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using GuiLabs.Undo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Util.CircuitSym;
using System.Windows.Forms;
using DevExpress.Data.Extensions;
using CircuitDesignPresentor.KeepLayout;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Holds no state: every method works only on its arguments and on the design, sheet and
    /// settings reached through them.
    /// </summary>
    public static class GeometryHelper
    {
        /// <summary>
        /// Accepts any figure but returns `PointD.Empty` unless the figure is an `ILineSegment`;
        /// otherwise it defers to the typed overload.
        /// </summary>
        public static PointD ShootingRayToSegment(PointD p, IFigure segment, ZenbeNex.Direction dir)
        {
            var e = segment as ILineSegment;
            if (e == null) return PointD.Empty;

            return ShootingRayToSegment(p, e, dir);
        }

        /// <summary>
        /// Converts `dir` into a unit ray and intersects it with the segment using a tolerance of
        /// 0.0001, returning whatever `IntersectionAlgorithm.RayLineSegment` yields. The mapping is
        /// Left to (1,0), Right to (−1,0), Up to (0,1) and Down to (0,−1). None returns
        /// `PointD.Empty`, and a `dir` outside these five cases leaves the ray at (0,0).
        /// </summary>
        public static PointD ShootingRayToSegment(PointD p, ILineSegment lineSegment, ZenbeNex.Direction dir)
        {
            ILineSegment seg = lineSegment;

            if (seg is null)
            {
                return PointD.Empty;
            }

            double x0 = p.X;
            double y0 = p.Y;

            double x1 = seg.X1;
            double y1 = seg.Y1;
            double x2 = seg.X2;
            double y2 = seg.Y2;

            Vector2D ray = new Vector2D(0.0, 0.0);

            switch (dir)
            {
                case ZenbeNex.Direction.None:
                    return PointD.Empty;
                case ZenbeNex.Direction.Left:
                    ray = new Vector2D(1, 0);
                    break;
                case ZenbeNex.Direction.Up:
                    ray = new Vector2D(0, 1);
                    break;
                case ZenbeNex.Direction.Right:
                    ray = new Vector2D(-1, 0);
                    break;
                case ZenbeNex.Direction.Down:
                    ray = new Vector2D(0, -1);
                    break;
            }

            PointD pt = IntersectionAlgorithm.RayLineSegment(new Vector2D(x0, y0), ray, x1, y1, x2, y2, 0.0001);

            return pt;
        }

        /// <summary>
        /// Turns `category` into a system-variable key and reads both the line colour and the line
        /// style from the project settings under that key. It then writes the same colour,
        /// thickness and dash style onto every child and onto the new `CompoundFigure`, which also
        /// records `category`.
        /// </summary>
        public static IFigure SetStyleToCompound(ICircuitDesign design, IEnumerable<IFigure> fs, int category)
        {
            var prjSetting = design.Project.Setting;
            var sysVar = FindSettings.SystemVariableConvertor(category);
            // Colour and pen are both looked up by the string form of the system variable, so they
            // come from the same settings entry.
            var color = FindSettings.LineColor(prjSetting, sysVar.ToString());
            var pen = FindSettings.LineStyle(prjSetting, sysVar.ToString());
            var style = SettingUtility.GetDashStyle((short)pen.LinePattern);

            foreach (var i in fs)
            {
                i.StrokeColor = color;
                i.StrokeThickness = pen.LineThickness;
                i.StrokeDashStyle = style;
            }

            var cf = new CompoundFigure(fs)
            {
                Category = category,
                StrokeColor = color,
                StrokeThickness = pen.LineThickness,
                StrokeDashStyle = style,
            };

            return cf;
        }

        /// <summary>
        /// Snaps the bounding box to the grid, then draws its outline as four segments in one
        /// closed loop. For example, (0,0)-(10,5) gives (0,0)→(10,0), (10,0)→(10,5), (10,5)→(0,5)
        /// and (0,5)→(0,0). The compound is styled under category 2000.
        /// </summary>
        public static IFigure GetDeviceFigure(ICircuitDesign design, RectangleFigure bndFig, ZenbeNex.Direction dir, bool snap = true)
        {
            BaseFigure[] figs = null;
            double x1 = bndFig.X1;
            double y1 = bndFig.Y1;
            double x2 = bndFig.X2;
            double y2 = bndFig.Y2;

            if (snap)
            {
                // Only the X grid step is used, so the vertical edges are snapped with the
                // horizontal spacing too.
                var step = design.Sheet.GridStepX;
                x1 = GeometryUtil.SnapToGrid(x1, step);
                y1 = GeometryUtil.SnapToGrid(y1, step);
                x2 = GeometryUtil.SnapToGrid(x2, step);
                y2 = GeometryUtil.SnapToGrid(y2, step);
            }

            figs = new BaseFigure[]
            {
                new SegmentFigure(new PointD(x1,y1), new PointD(x2,y1)),
                new SegmentFigure(new PointD(x2,y1), new PointD(x2,y2)),
                new SegmentFigure(new PointD(x2,y2), new PointD(x1,y2)),
                new SegmentFigure(new PointD(x1,y2), new PointD(x1,y1)),
            };

            if (figs == null) return null;

            var rot = 0.0;
            // Up and Down set a 90° rotation angle on the compound; Left, Right and None keep 0.
            if (dir == ZenbeNex.Direction.Up || dir == ZenbeNex.Direction.Down) rot = 90.0;

            var cf = SetStyleToCompound(design, figs, 2000);

            cf.RotationAngle = rot;

            return cf;
        }

        /// <summary>
        /// Draws a plug as six children in a fixed order: segment, arc, segment, arc, segment,
        /// segment. The two arcs round the corners on the side that `dir` names, and the last
        /// segment closes the flat opposite side. Left rounds the x2 corners, Right the x1 corners,
        /// Up the y2 corners and Down the y1 corners. Each arc is centred r in from its corner.
        /// Index 2, the side between the arcs, and index 5, the flat side, are what the extract
        /// helpers later find by neighbour type.
        /// </summary>
        public static PlugFigure ConvertPlugConnectorFigure(ICircuitDesign design, RectangleFigure bndFig, ZenbeNex.Direction dir, bool snap = true)
        {
            BaseFigure[] figs = null;
            double x1 = bndFig.X1;
            double x2 = bndFig.X2;
            double y2 = bndFig.Y2;
            double y1 = bndFig.Y1;
            var step = design.Sheet.GridStepX;
            // With a grid step of 10 the corner radius is 5, so a plug needs at least one step on
            // each side to fit two arcs.
            var r = step / 2;

            if (snap)
            {
                x1 = GeometryUtil.SnapToGrid(bndFig.X1, step);
                x2 = GeometryUtil.SnapToGrid(bndFig.X2, step);
                y2 = GeometryUtil.SnapToGrid(bndFig.Y2, step);
                y1 = GeometryUtil.SnapToGrid(bndFig.Y1, step);
            }

            // A box that collapses to zero width or height after snapping, for example when both x
            // edges snap to the same grid line, yields no plug.
            if (x1 == x2 || y2 == y1) return null;

            switch (dir)
            {
                case ZenbeNex.Direction.Left:
                    figs = new BaseFigure[]
                    { new SegmentFigure(x1, y2, x2 - r, y2),
                    new ArcFigure(x2 - r, y2 - r, r, 0, 90){ CanCenterPointHitTestDraw = false,},
                    new SegmentFigure(x2, y2 - r, x2, y1 + r),
                    new ArcFigure(x2 - r, y1 + r, r, 270, 0) { CanCenterPointHitTestDraw = false,},
                    new SegmentFigure(x2 - r, y1, x1, y1),
                    new SegmentFigure(x1, y1, x1, y2),};
                    break;
                case ZenbeNex.Direction.Right:
                    figs = new BaseFigure[]
                    { new SegmentFigure(x2, y2, x1 + r, y2),
                    new ArcFigure(x1 + r, y2 - r, r, 90, 180) { CanCenterPointHitTestDraw = false, },
                    new SegmentFigure(x1, y2 - r, x1, y1 + r),
                    new ArcFigure(x1 + r, y1 + r, r, 180, 270) { CanCenterPointHitTestDraw = false, },
                    new SegmentFigure(x1 + r, y1, x2, y1),
                    new SegmentFigure(x2, y1, x2, y2),};
                    break;
                case ZenbeNex.Direction.Up:
                    figs = new BaseFigure[]
                    { new SegmentFigure(x1, y1, x1, y2 - r),
                    new ArcFigure(x1 + r, y2 - r, r, 90, 180) { CanCenterPointHitTestDraw = false, },
                    new SegmentFigure(x1 + r, y2, x2 - r, y2),
                    new ArcFigure(x2 - r, y2 - r, r, 0, 90) { CanCenterPointHitTestDraw = false, },
                    new SegmentFigure(x2, y2 - r, x2, y1),
                    new SegmentFigure(x2, y1, x1, y1),};
                    break;
                case ZenbeNex.Direction.Down:
                    figs = new BaseFigure[]
                    { new SegmentFigure(x1, y2, x1, y1 + r),
                    new ArcFigure(x1 + r, y1 + r, r, 180, 270) { CanCenterPointHitTestDraw = false, },
                    new SegmentFigure(x1 + r, y1, x2 - r,y1),
                    new ArcFigure(x2 - r, y1 + r, r,270,0) { CanCenterPointHitTestDraw = false, },
                    new SegmentFigure(x2, y1 + r, x2, y2),
                    new SegmentFigure(x2, y2, x1, y2),};
                    break;
            }

            // Reached with `figs` still null when `dir` is None or any value outside the four
            // handled cases.
            if (figs == null) return null;

            var design1 = design.Project.Setting;
            // Plugs are always styled from the `CommFigureLineColor` entry, not from a category,
            // and the finished `PlugFigure` is given category 3000.
            var color = FindSettings.LineColor(design1, SystemVariables.CommFigureLineColor.ToString());
            var pen = FindSettings.LineStyle(design1, SystemVariables.CommFigureLineColor.ToString());
            var style = SettingUtility.GetDashStyle((short)pen.LinePattern);

            foreach (var fig in figs)
            {
                fig.StrokeColor = color;
                fig.StrokeThickness = pen.LineThickness;
                fig.StrokeDashStyle = style;
            }

            var convertedFig = new PlugFigure(figs)
            {
                Category = 3000,
                StrokeColor = color,
                StrokeThickness = pen.LineThickness,
                StrokeDashStyle = style,
            };

            return convertedFig;
        }

        /// <summary>
        /// Treats `bndFig` as the jack's inner box. It draws the two box edges on the axis that
        /// `dir` selects as plain segments, and the other two edges as polyline brackets that bulge
        /// r outside the box. Children come in the order polyline, segment, polyline, segment. Left
        /// and Right share one shape, and so do Up and Down. No degenerate-box check is made, and
        /// None or any other value returns null.
        /// </summary>
        public static IFigure ConvertJackConnectorFigureByInnerBnd(ICircuitDesign design, RectangleFigure bndFig, ZenbeNex.Direction dir, bool snap = true)
        {
            BaseFigure[] figs = null;
            double x1 = bndFig.X1;
            double x2 = bndFig.X2;
            double y2 = bndFig.Y2;
            double y1 = bndFig.Y1;
            var step = design.Sheet.GridStepX;
            // The bracket offset is the grid step times `CircuitAppSettings.JackCornerScale`,
            // unlike the plug's fixed half step.
            var r = step * CircuitAppSettings.JackCornerScale;

            if (snap)
            {
                x1 = GeometryUtil.SnapToGrid(bndFig.X1, step);
                x2 = GeometryUtil.SnapToGrid(bndFig.X2, step);
                y2 = GeometryUtil.SnapToGrid(bndFig.Y2, step);
                y1 = GeometryUtil.SnapToGrid(bndFig.Y1, step);
            }

            switch (dir)
            {
                case ZenbeNex.Direction.Left:
                case ZenbeNex.Direction.Right:
                    // For Left/Right the brackets wrap the y2 and y1 edges, for example from
                    // (x1,y2) out to x1−r, over to y2+r, across to x2+r and back down, while the
                    // segments are the x2 and x1 edges.
                    figs = new BaseFigure[]
                    { new PolylineFigure(new PointD[]
                    {
                        new PointD(x1, y2),
                        new PointD(x1-r, y2),
                        new PointD(x1-r, y2+r),
                        new PointD(x2+r, y2+r),
                        new PointD(x2+r, y2),
                        new PointD(x2, y2),
                    }),
                    new SegmentFigure(new PointD(x2, y2), new PointD(x2, y1)),
                    new PolylineFigure(new PointD[]
                    {
                        new PointD(x2, y1),
                        new PointD(x2+r, y1),
                        new PointD(x2+r, y1-r),
                        new PointD(x1-r, y1-r),
                        new PointD(x1-r, y1),
                        new PointD(x1, y1),
                    }),
                    new SegmentFigure(new PointD(x1, y1), new PointD(x1, y2))
                    };
                    break;
                case ZenbeNex.Direction.Up:
                case ZenbeNex.Direction.Down:
                    figs = new BaseFigure[]
                    {
                        new PolylineFigure(new PointD[]
                    {
                            new PointD(x1,y1),
                            new PointD(x1, y1-r),
                            new PointD(x1-r, y1-r),
                            new PointD(x1-r, y2+r),
                            new PointD(x1, y2+r),
                            new PointD(x1, y2),
                    }),
                        new SegmentFigure(new PointD(x1,y2), new PointD(x2,y2)),
                        new PolylineFigure(new PointD[]
                        {
                            new PointD(x2, y2),
                            new PointD(x2, y2+r),
                            new PointD(x2+r, y2+r),
                            new PointD(x2+r, y1-r),
                            new PointD(x2, y1-r),
                            new PointD(x2, y1),
                        }),
                        new SegmentFigure(new PointD(x2, y1),new PointD(x1,y1))
                    };
                    break;
                default:
                    figs = null;
                    break;
            }

            if (figs == null) return null;

            // The style is looked up under category 3003, and then the category is overwritten to
            // 3000. The jack therefore shares the plug's category but draws with the 3003
            // settings.
            var connector = SetStyleToCompound(design, figs, 3003);
            connector.Category = 3000;

            return connector;
        }

        /// <summary>
        /// Splits one snapped box at its midpoint into a plug half and a jack half. Left puts the
        /// plug in the x2 half, Right in the x1 half, Up in the y2 half, and anything else (Down)
        /// in the y1 half. For example, x 0..20 with Left gives a plug box of 10..20 and a jack box
        /// of 0..10.
        /// </summary>
        public static Pair<IFigure, IFigure> ConvertVirtualInlineConnectorFigure(ICircuitDesign design, RectangleFigure bndFig, ZenbeNex.Direction dir)
        {
            // None is rejected here because the final else branch would otherwise treat it like
            // Down.
            if (dir == ZenbeNex.Direction.None) return null;

            var step = design.Sheet.GridStepX;
            double x1 = GeometryUtil.SnapToGrid(bndFig.X1, step);
            double x2 = GeometryUtil.SnapToGrid(bndFig.X2, step);
            double y1 = GeometryUtil.SnapToGrid(bndFig.Y1, step);
            double y2 = GeometryUtil.SnapToGrid(bndFig.Y2, step);
            double midX = (x2 + x1) / 2.0;
            double midY = (y2 + y1) / 2.0;
            RectangleFigure plugInnerBnd = new RectangleFigure(0, 0, 0, 0);
            RectangleFigure jackInnerBnd = new RectangleFigure(0, 0, 0, 0);
            if (dir == ZenbeNex.Direction.Left)
            {
                plugInnerBnd = new RectangleFigure(midX, y1, x2, y2);
                jackInnerBnd = new RectangleFigure(x1, y1, midX, y2);
            }
            else if (dir == ZenbeNex.Direction.Right)
            {
                plugInnerBnd = new RectangleFigure(x1, y1, midX, y2);
                jackInnerBnd = new RectangleFigure(midX, y1, x2, y2);
            }
            else if (dir == ZenbeNex.Direction.Up)
            {
                plugInnerBnd = new RectangleFigure(x1, midY, x2, y2);
                jackInnerBnd = new RectangleFigure(x1, y1, x2, midY);
            }
            else
            {
                plugInnerBnd = new RectangleFigure(x1, y1, x2, midY);
                jackInnerBnd = new RectangleFigure(x1, midY, x2, y2);
            }

            Pair<IFigure, IFigure> connectors = new Pair<IFigure, IFigure>();

            // The plug builder snaps again with its default `snap`, so an off-grid midpoint can
            // move. A half that then collapses makes the plug null and the whole pair null.
            var plugCnt = ConvertPlugConnectorFigure(design, plugInnerBnd, dir);
            var jackCnt = ConvertJackConnectorFigureByInnerBnd(design, jackInnerBnd, dir);

            if (plugCnt == null || jackCnt == null) return null;

            connectors.FirstItem = plugCnt;
            connectors.SecondItem = jackCnt;

            return connectors;
        }

        /// <summary>
        /// 두 Connector로 한개의 Inline을 표현하는 경우
        /// </summary>
        /// <param name="plugBndFig">plug의 Bound Box임</param>
        public static Pair<IFigure, IFigure> ConvertInlineConnectorFigure(ICircuitDesign design, RectangleFigure plugBndFig, ZenbeNex.Direction plugDir)
        {
            if (plugDir == ZenbeNex.Direction.None) return null;

            RectangleFigure jackBnd = new RectangleFigure(0, 0, 0, 0);
            double step = design.Sheet.GridStepX;
            double x1 = GeometryUtil.SnapToGrid(plugBndFig.X1, step);
            double x2 = GeometryUtil.SnapToGrid(plugBndFig.X2, step);
            double y1 = GeometryUtil.SnapToGrid(plugBndFig.Y1, step);
            double y2 = GeometryUtil.SnapToGrid(plugBndFig.Y2, step);

            if (plugDir == ZenbeNex.Direction.Left)
            {
                jackBnd = new RectangleFigure(x1 - step, y1, x1, y2);
            }
            else if (plugDir == ZenbeNex.Direction.Right)
            {
                jackBnd = new RectangleFigure(x2, y1, x2 + step, y2);
            }
            else if (plugDir == ZenbeNex.Direction.Up)
            {
                jackBnd = new RectangleFigure(x1, y1 - step, x2, y1);
            }
            else
            {
                jackBnd = new RectangleFigure(x1, y2, x2, y2 + step);
            }

            Pair<IFigure, IFigure> connectors = new Pair<IFigure, IFigure>();

            // The plug is built from the caller's unsnapped box; its own builder does the
            // snapping, while the jack box here is already built from snapped edges.
            var plugCnt = ConvertPlugConnectorFigure(design, plugBndFig, plugDir);
            var jackCnt = ConvertJackConnectorFigureByInnerBnd(design, jackBnd, plugDir);

            if (plugCnt == null || jackCnt == null) return null;

            connectors.FirstItem = plugCnt;
            connectors.SecondItem = jackCnt;

            return connectors;
        }

        /// <summary>
        /// Draws a splice as a fixed-size filled outline around the snapped centre, independent of
        /// the grid step. For centre (10,20) the points are (8.5,20), (8.8,20.6), (11.2,20.6),
        /// (11.5,20), (11.2,19.4), (8.8,19.4), then (8.5,20) again. Repeating the first point
        /// closes the outline.
        /// </summary>
        public static FillPolylineFigure ConvertSplitSpliceFigure(ICircuitDesign design, PointD centerPoint)
        {
            var step = design.Sheet.GridStepX;
            var x = GeometryUtil.SnapToGrid(centerPoint.X, step);
            var y = GeometryUtil.SnapToGrid(centerPoint.Y, step);
            List<PointD> points = new List<PointD>();
            double xScale = 3.0;
            points.Add(new PointD(x - (xScale) / 2.0, y));
            points.Add(new PointD(x - (0.4 * xScale), y + (xScale * 0.2)));
            points.Add(new PointD(x + (0.4 * xScale), y + (xScale * 0.2)));
            points.Add(new PointD(x + (xScale) / 2.0, y));
            points.Add(new PointD(x + (0.4 * xScale), y - (xScale * 0.2)));
            points.Add(new PointD(x - (0.4 * xScale), y - (xScale * 0.2)));
            points.Add(new PointD(x - (xScale) / 2.0, y));
            var design1 = design.Project.Setting;
            // Stroke colour, line style and fill colour all come from the `SpliceFigureLineColor`
            // settings entry, and the figure is given category 4000.
            var color = FindSettings.LineColor(design1, SystemVariables.SpliceFigureLineColor.ToString());
            var pen = FindSettings.LineStyle(design1, SystemVariables.SpliceFigureLineColor.ToString());
            var style = SettingUtility.GetDashStyle((short)pen.LinePattern);
            var fillColor = FindSettings.FillColor(design1, SystemVariables.SpliceFigureLineColor.ToString());
            var convertedFig = new FillPolylineFigure(points.ToArray(), fillColor)
            {
                Category = 4000,
                StrokeColor = color,
                FillColor = fillColor,
                StrokeThickness = pen.LineThickness,
                StrokeDashStyle = style,
            };

            return convertedFig;
        }

        /// <summary>
        /// Builds a light-grey filled outline plus a pin at the snapped centre. The outline starts
        /// at the centre, runs along a strip of height `maxInterval` (±0.5) to x − 6, follows the
        /// points `FigureItemUtil.GetPolygon` gives for the 90°–270° arc built at (x − 6, y), and
        /// comes back to the centre. The pin uses `CircuitAppSettings.PinPixelRadius`, and the
        /// result lists the outline first and the pin second.
        /// </summary>
        public static List<IFigure> ConvertUltraSonicFigure(ICircuitDesign design, PointD centerPoint)
        {
            var step = design.Sheet.GridStepX;
            var x = GeometryUtil.SnapToGrid(centerPoint.X, step);
            var y = GeometryUtil.SnapToGrid(centerPoint.Y, step);
            var pinDia = CircuitAppSettings.PinPixelRadius;
            var r = 6;
            var maxInterval = 1;
            double ArcPointX = x - r;
            double ArcPointY = y;
            Arc arc = new Arc(ArcPointX, ArcPointY, maxInterval, 90, 270);
            List<PointD> arcPoints = FigureItemUtil.GetPolygon(arc);
            List<PointD> polygonPoints = new List<PointD>();
            polygonPoints.Add(new PointD(x, y));
            polygonPoints.Add(new PointD(x, y + (maxInterval / 2.0)));
            polygonPoints.Add(new PointD(ArcPointX, y + (maxInterval / 2.0)));
            polygonPoints.AddRange(arcPoints);
            polygonPoints.Add(new PointD(ArcPointX, y - (maxInterval / 2.0)));
            polygonPoints.Add(new PointD(x, y - (maxInterval / 2.0)));
            polygonPoints.Add(new PointD(x, y));

            List<IFigure> retList = new List<IFigure>();
            retList.Add(new FillPolylineFigure(polygonPoints.ToArray(), System.Drawing.Color.LightGray));
            retList.Add(new PinFigure(new PointD(x, y), pinDia));
            return retList;
        }

        /// <summary>
        /// Builds a ring terminal around the snapped centre from four parts: an open ring arc, an
        /// inner circle of half its radius, a light-grey barrel rectangle, and a pin at the centre.
        /// </summary>
        public static List<IFigure> ConvertRingTerminalFigure(ICircuitDesign design, PointD centerPoint)
        {
            var backGroundColor = design.Presentor.View.SurfaceColor;
            var step = design.Sheet.GridStepX;
            var x = GeometryUtil.SnapToGrid(centerPoint.X, step);
            var y = GeometryUtil.SnapToGrid(centerPoint.Y, step);
            var pinDia = CircuitAppSettings.PinPixelRadius;
            var r = 6;                          //Spec상의 원래 사이즈
            var lineWidth = 1.0;                //Spec상의 원래 Line Width
            var topXofc = 0.87;                 //Spec상의 원래 RingTerminal 윗쪽의 x 값pos
            // The cut line sits 0.87 left of the centre and is 1.0 tall, so its ends are (x −
            // 0.87, y ± 0.5).
            var pt1OfCutLine = new PointD(x - topXofc, y + (lineWidth / 2.0));
            var pt2OfCutLine = new PointD(x - topXofc, y - (lineWidth / 2.0));
            // The ring radius is the distance from the centre to a cut-line end: √(0.87² + 0.5²) =
            // √1.0069 ≈ 1.0034. The ring therefore passes exactly through both ends of the cut.
            var dia = GeometryUtil.GetDistance(pt1OfCutLine.X, pt1OfCutLine.Y, x, y);

            var pt1OfCutLine2 = GeometryUtil.CircularRotateAngle(x, y, dia, pt1OfCutLine.X, pt1OfCutLine.Y);
            var pt2OfCutLine2 = GeometryUtil.CircularRotateAngle(x, y, dia, pt2OfCutLine.X, pt2OfCutLine.Y);

            PointD firstRingPoint = new PointD(x + dia, y);
            // (x + dia, y) lies on the ring opposite the cut. If the arc between the two converted
            // cut points does not include it, swapping the two points makes the arc run the long
            // way round, away from the barrel.
            if (!GeometryUtil.IsPointOnArc(firstRingPoint.X, firstRingPoint.Y, x, y, dia, pt1OfCutLine2, pt2OfCutLine2))
            {
                GeometryUtil.Swap<double>(ref pt1OfCutLine2, ref pt2OfCutLine2);                //swap해야 한다.
            }

            var ring = new ArcFigure(x, y, dia, pt1OfCutLine2, pt2OfCutLine2);
            var nut = new CircleFigure(x, y, dia / 2.0);
            // The barrel spans from x − 6 to the cut line at x − 0.87 and between y − 0.5 and y +
            // 0.5, so it meets the ring where the arc is open.
            var filledRect = new FillRectFigure(x - r, pt2OfCutLine.Y, pt1OfCutLine.X, pt1OfCutLine.Y, System.Drawing.Color.LightGray);
            List<IFigure> retList = new List<IFigure>();
            retList.Add(ring);
            retList.Add(nut);
            retList.Add(filledRect);
            retList.Add(new PinFigure(new PointD(x, y), pinDia));
            return retList;
        }

        /// <summary>
        /// Concatenates the arrow segments for every direction in the list, skipping directions
        /// that produce none. It returns null rather than an empty compound when the list is empty
        /// or nothing was drawn.
        /// </summary>
        public static CompoundFigure GetArrowDirectFigure(ICircuitDesign design, RectangleFigure ghostBndFig, List<ZenbeNex.Direction> dirList)
        {
            List<IFigure> segments = new List<IFigure>();
            foreach (var dir in dirList)
            {
                var tempSegments = GetArrowDirectSegments(design, ghostBndFig, dir);
                if (tempSegments is null) continue;
                segments.AddRange(tempSegments);
            }

            if (segments.Count != 0) return new CompoundFigure(segments);
            return null;
        }

        public static CompoundFigure GetArrowDirectFigure(ICircuitDesign design, RectangleFigure ghostBndFig, ZenbeNex.Direction dir)
        {
            var segments = GetArrowDirectSegments(design, ghostBndFig, dir);

            if (segments != null) return new CompoundFigure(segments);
            return null;
        }

        /// <summary>
        /// Draws an arrow of three segments, a shaft and two barbs, at the middle of one edge of
        /// the snapped box. Right starts at x1 and Left at x2, both at the vertical centre. Up
        /// starts at y2 and Down at y1, both at the horizontal centre. The shaft runs half a step
        /// outward, and both barbs run back a quarter step from its outer end, so the tip is the
        /// outer end. None yields null.
        /// </summary>
        public static List<IFigure> GetArrowDirectSegments(ICircuitDesign design, RectangleFigure ghostBndFig, ZenbeNex.Direction dir)
        {
            List<IFigure> segments = new List<IFigure>();
            SegmentFigure seg = null;
            SegmentFigure segL = null;
            SegmentFigure segR = null;
            var step = design.Sheet.GridStepX;
            // These are the unsnapped centre lines of the box (X2 − Width/2 and Y2 − Height/2),
            // used for the arrow's position along the edge, while the edges themselves are
            // snapped.
            var mvOffset = ghostBndFig.X2 - ghostBndFig.Width / 2.0;
            var mvOffsetY = ghostBndFig.Y2 - ghostBndFig.Height / 2.0;
            var x1 = GeometryUtil.SnapToGrid(ghostBndFig.X1, step);
            var x2 = GeometryUtil.SnapToGrid(ghostBndFig.X2, step);
            var y2 = GeometryUtil.SnapToGrid(ghostBndFig.Y2, step);
            var y1 = GeometryUtil.SnapToGrid(ghostBndFig.Y1, step);

            switch (dir)
            {
                case ZenbeNex.Direction.Right:
                    // For example, with step 10, x1 = 0 and centre y 5, the shaft is (0,5)→(−5,5)
                    // and the barbs end at (−2.5,7.5) and (−2.5,2.5).
                    var npt = new PointD(x1, mvOffsetY);
                    var opt = new PointD(npt.X - step / 2.0, npt.Y);
                    seg = new SegmentFigure(npt, opt);
                    segL = new SegmentFigure(opt, new PointD(opt.X + step / 4.0, opt.Y + step / 4.0));
                    segR = new SegmentFigure(opt, new PointD(opt.X + step / 4.0, opt.Y - step / 4.0));
                    break;
                case ZenbeNex.Direction.Left:
                    npt = new PointD(x2, mvOffsetY);
                    opt = new PointD(npt.X + step / 2.0, npt.Y);
                    seg = new SegmentFigure(npt, opt);
                    segL = new SegmentFigure(opt, new PointD(opt.X - step / 4.0, opt.Y + step / 4.0));
                    segR = new SegmentFigure(opt, new PointD(opt.X - step / 4.0, opt.Y - step / 4.0));
                    break;
                case ZenbeNex.Direction.Up:
                    npt = new PointD(mvOffset, y2);
                    opt = new PointD(npt.X, npt.Y + step / 2.0);
                    seg = new SegmentFigure(npt, opt);
                    segL = new SegmentFigure(opt, new PointD(opt.X + step / 4.0, opt.Y - step / 4.0));
                    segR = new SegmentFigure(opt, new PointD(opt.X - step / 4.0, opt.Y - step / 4.0));
                    break;
                case ZenbeNex.Direction.Down:
                    npt = new PointD(mvOffset, y1);
                    opt = new PointD(npt.X, npt.Y - step / 2.0);
                    seg = new SegmentFigure(npt, opt);
                    segL = new SegmentFigure(opt, new PointD(opt.X + step / 4.0, opt.Y + step / 4.0));
                    segR = new SegmentFigure(opt, new PointD(opt.X - step / 4.0, opt.Y + step / 4.0));
                    break;
            }
            if (!(seg is null)) segments.Add(seg);
            if (!(segL is null)) segments.Add(segL);
            if (!(segR is null)) segments.Add(segR);

            if (segments.Count != 0) return segments;
            return null;
        }

        /// <summary>
        /// Takes the min/max of both end points of every segment and builds a rectangle from the
        /// minimum corner with width and height equal to the spans, then applies `scale` through
        /// `Rectangle2D.Scale`. Every item must be an `ILineSegment`, because the cast result is
        /// read without a null check. With an empty list the extremes keep their initial
        /// `MaxValue`/`MinValue`.
        /// </summary>
        public static ZenbeNex.Kernel.Rectangle2D Bound(List<IFigure> segments, double scale = 1.0)
        {
            var rMinX = double.MaxValue;
            var rMaxX = double.MinValue;
            var rMinY = double.MaxValue;
            var rMaxY = double.MinValue;

            foreach (var fig in segments)
            {
                var seg = fig as ILineSegment;
                if (seg.X1 < rMinX)
                    rMinX = seg.X1;
                if (seg.X2 < rMinX)
                    rMinX = seg.X2;
                if (seg.X1 > rMaxX)
                    rMaxX = seg.X1;
                if (seg.X2 > rMaxX)
                    rMaxX = seg.X2;
                if (seg.Y1 < rMinY)
                    rMinY = seg.Y1;
                if (seg.Y2 < rMinY)
                    rMinY = seg.Y2;
                if (seg.Y1 > rMaxY)
                    rMaxY = seg.Y1;
                if (seg.Y2 > rMaxY)
                    rMaxY = seg.Y2;
            }

            // For example, segments (0,0)-(0,20) and (10,0)-(10,20) give x 0, y 0, width 10 and
            // height 20.
            var bnd = new ZenbeNex.Kernel.Rectangle2D(rMinX, rMinY, rMaxX - rMinX, rMaxY - rMinY);
            bnd.Scale(scale);

            return bnd;
        }

        /// <summary>
        /// Stretches a copy of a plug edge to the bounds in `fit`. For Left/Right the copy's Y1/Y2
        /// become Top/Bottom. For Up/Down the copy's X1 becomes Right and X2 becomes Left. `edge`
        /// must copy to a `SegmentFigure`, and only the copy is edited.
        /// </summary>
        public static IFigure FitPlugEdge(IFigure edge, ZenbeNex.Direction dir, ZenbeNex.Kernel.IRectangle2D fit)
        {
            var copy = edge.Copy();
            if (dir == ZenbeNex.Direction.Left || dir == ZenbeNex.Direction.Right)
            {
                (copy as SegmentFigure).Y2 = fit.Bottom;
                (copy as SegmentFigure).Y1 = fit.Top;
            }
            else if (dir == ZenbeNex.Direction.Up || dir == ZenbeNex.Direction.Down)
            {
                (copy as SegmentFigure).X2 = fit.Left;
                (copy as SegmentFigure).X1 = fit.Right;
            }

            return copy;
        }

        /// <summary>
        /// Returns null for a null or non-compound owner. Subtype 3003 is bounded by the owner's
        /// `SegmentFigure` children alone; every other subtype uses the owner's whole FitBox.
        /// </summary>
        public static ZenbeNex.Kernel.Rectangle2D ExtractPinPlacementBound(IFigure pinOwnerFig, int subType)
        {
            if (pinOwnerFig == null) return null;
            var jackFig = pinOwnerFig as CompoundFigure;
            if (jackFig == null) return null;
            if (subType == 3003)
            {
                //pin 검색을 위한 Bound는 J1의 fitBox(회색빗금 외부영역)를 이용하는 것이 아니라 Sub-Base Figure 4개 Segment로부터 계산해서 사용함.
                List<IFigure> segments = new List<IFigure>();
                // On a jack built by `ConvertJackConnectorFigureByInnerBnd` the only segments are
                // the two inner-box edges, so the bracket overhang r is excluded. For example, an
                // inner box (0,0)-(10,20) built Left/Right gives back exactly (0,0,10,20).
                foreach (var fig in jackFig.Figures)
                {
                    var seg = fig as SegmentFigure;
                    if (seg == null) continue;
                    segments.Add(seg);
                }

                return Bound(segments);
            }
            else
            {
                //하단 J윗쪽 일부와 Plug의 전체 영역에서 Pin을 찾는 것이므로 Plug의 FitBox(회색빗금) 전체 영역을 이용함.
                return new ZenbeNex.Kernel.Rectangle2D(jackFig.FitBox);
            }

        }

        /// <summary>
        /// Bounds the `SegmentFigure` children of both connectors together, so the result covers
        /// the plug and jack as one area. Both arguments must be `CompoundFigure`, because the
        /// casts are used without null checks.
        /// </summary>
        public static ZenbeNex.Kernel.Rectangle2D ExtractPinPlacementBoundFromInline(IFigure plugFig, IFigure jackFig)
        {
            var p = plugFig as CompoundFigure;
            var j = jackFig as CompoundFigure;
            List<IFigure> segments = new List<IFigure>();

            foreach (var fig in p.Figures)
            {
                var seg = fig as SegmentFigure;
                if (seg == null) continue;
                segments.Add(seg);
            }

            foreach (var fig in j.Figures)
            {
                var seg = fig as SegmentFigure;
                if (seg == null) continue;
                segments.Add(seg);
            }

            return Bound(segments);
        }

        /// <summary>
        /// Returns the first `SegmentFigure` whose neighbours on both sides are `ArcFigure`s,
        /// wrapping from the last child to the first and back. For a plug from
        /// `ConvertPlugConnectorFigure` this is index 2, the rounded side; for Left that is x2 from
        /// y2 − r to y1 + r. It returns null for a non-compound figure, an empty one, or one with
        /// no such segment.
        /// </summary>
        public static IFigure ExtractPinPlacementSegmentFromPlug(IFigure plugFig)
        {
            var p = plugFig as CompoundFigure;
            SegmentFigure seg = null;
            if (p == null) return seg;
            var pfitBox = p.FitBox;
            var f = p.Figures.ToArray();
            for (int i = 0; i < f.Length; i++)
            {
                if (i == 0)
                {
                    if (f[i] is SegmentFigure)
                    {
                        if (f[f.Length - 1] is ArcFigure && f[i + 1] is ArcFigure)
                        {
                            seg = f[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else if (i == f.Length - 1)
                {
                    if (f[i] is SegmentFigure)
                    {
                        if (f[i - 1] is ArcFigure && f[0] is ArcFigure)
                        {
                            seg = f[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else
                {
                    if (f[i] is SegmentFigure)
                    {
                        if (f[i - 1] is ArcFigure && f[i + 1] is ArcFigure)
                        {
                            seg = f[i] as SegmentFigure;
                            break;
                        }
                    }
                }
            }

            return seg;
        }

        /// <summary>
        /// Same walk as the arc test above, but both neighbours must be `SegmentFigure`s. On a
        /// six-child plug, index 0 has an arc after it, index 2 has arcs on both sides, and index 4
        /// has an arc before it. Only index 5, the flat side with segments at 4 and 0, matches.
        /// </summary>
        public static IFigure ExtractContactSegmentFromPlug(IFigure plugFig)
        {
            var p = plugFig as CompoundFigure;
            SegmentFigure seg = null;
            if (p == null) return seg;
            var f = p.Figures.ToArray();
            for (int i = 0; i < f.Length; i++)
            {
                if (i == 0)
                {
                    if (f[i] is SegmentFigure)
                    {
                        if (f[f.Length - 1] is SegmentFigure && f[i + 1] is SegmentFigure)
                        {
                            seg = f[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else if (i == f.Length - 1)
                {
                    if (f[i] is SegmentFigure)
                    {
                        if (f[i - 1] is SegmentFigure && f[0] is SegmentFigure)
                        {
                            seg = f[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else
                {
                    if (f[i] is SegmentFigure)
                    {
                        if (f[i - 1] is SegmentFigure && f[i + 1] is SegmentFigure)
                        {
                            seg = f[i] as SegmentFigure;
                            break;
                        }
                    }
                }
            }

            return seg;
        }

        /// <summary>
        /// With None, collects every `SegmentFigure` child. With a direction, returns a one-item
        /// list holding the first segment that is vertical (Left/Right) or horizontal (Up/Down)
        /// within 0.0001 and on the matching side of the compound's FitBox centre. An empty list
        /// means no match or a non-compound figure.
        /// </summary>
        public static List<IFigure> ExtractPinPlacementSegmentFromCompoundFig(IFigure compoundFig, ZenbeNex.Direction dir)
        {
            List<IFigure> ret = new List<IFigure>();
            if (!(compoundFig is CompoundFigure cftemp)) return ret;

            var cf = cftemp.Figures.ToArray();
            for (int i = 0; i < cf.Length; i++)
            {
                if (!cf.IsValidIndex(i))
                    continue;

                if (!(cf[i] is SegmentFigure seg))
                    continue;

                var x1 = seg.X1;
                var y1 = seg.Y1;
                var x2 = seg.X2;
                var y2 = seg.Y2;
                var fitCenterX = compoundFig.FitBox.CenterX;
                var fitCenterY = compoundFig.FitBox.CenterY;

                switch (dir)
                {
                    case ZenbeNex.Direction.None:
                        ret.Add(seg);
                        break;
                    case ZenbeNex.Direction.Left:
                        // Left wants a vertical segment beyond the centre, at larger x, and Right
                        // one before it. For example, with centre x 5 and edges at 0 and 10, Left
                        // picks x = 10 and Right picks x = 0. Up and Down do the same with y.
                        if (GeometryUtil.AreEqual(x1, x2, 0.0001) && fitCenterX < x1)
                        {
                            List<IFigure> v = new List<IFigure>();
                            v.Add(seg);
                            return v;
                        }

                        break;
                    case ZenbeNex.Direction.Up:
                        if (GeometryUtil.AreEqual(y1, y2, 0.0001) && fitCenterY < y1)
                        {
                            List<IFigure> v = new List<IFigure>();
                            v.Add(seg);
                            return v;
                        }

                        break;
                    case ZenbeNex.Direction.Right:
                        if (GeometryUtil.AreEqual(x1, x2, 0.0001) && fitCenterX > x1)
                        {
                            List<IFigure> v = new List<IFigure>();
                            v.Add(seg);
                            return v;
                        }

                        break;
                    case ZenbeNex.Direction.Down:
                        if (GeometryUtil.AreEqual(y1, y2, 0.0001) && fitCenterY > y1)
                        {
                            List<IFigure> v = new List<IFigure>();
                            v.Add(seg);
                            return v;
                        }

                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Places one pin on each grid line the segment crosses, keeping only lines more than a
        /// tenth of a step inside either end. Only vertical or horizontal segments yield pins;
        /// others, null or non-line input give an empty list. For example, x = 0, y 0..30, step 10:
        /// candidates 0, 10, 20, 30; the padded range 1..29 keeps 10 and 20.
        /// </summary>
        public static List<PinFigure> GetPinFiguresOfSegmentFigure(ICircuitDesign design, IFigure segment)
        {
            List<PinFigure> retPins = new List<PinFigure>();
            if (segment == null) return retPins;
            var seg = segment as ILineSegment;
            if (seg == null) return retPins;
            var pinDia = CircuitAppSettings.PinPixelRadius;
            var x1 = seg.X1;
            var y1 = seg.Y1;
            var x2 = seg.X2;
            var y2 = seg.Y2;
            var step = design.Sheet.GridStepX;
            var unitpPinPadding = step * 0.1;
            // Ordering the ends first lets both loops walk upward from the smaller grid line
            // regardless of how the segment was drawn.
            if (x1 > x2) GeometryUtil.Swap<double>(ref x1, ref x2);
            if (y1 > y2) GeometryUtil.Swap<double>(ref y1, ref y2);

            List<PointD> pointListX = new List<PointD>();
            if (GeometryUtil.AreEqual(x1, x2, 0.0001))
            {
                // The walk starts and ends on snapped grid lines, not on the segment ends, so pins
                // stay grid-aligned even if the segment is not.
                var vi = GeometryUtil.SnapToGrid(y1, step);
                var vf = GeometryUtil.SnapToGrid(y2, step);
                while (vi <= vf)
                {
                    pointListX.Add(new PointD(x1, vi));
                    vi += step;
                }

                var y1Pad = y1 + unitpPinPadding;
                var y2Pad = y2 - unitpPinPadding;
                foreach (var pt in pointListX)
                {
                    if (y1Pad <= pt.Y && pt.Y <= y2Pad)
                    {
                        retPins.Add(new PinFigure(pt, pinDia));
                    }
                }

                // Vertical pins are returned top-first, highest y first, while horizontal pins
                // stay in increasing x order. Pairing in `GetPinGroupOfOneToOneInline` relies on
                // both sides using this same order.
                retPins.Reverse();
            }

            List<PointD> pointListY = new List<PointD>();
            // A zero-length segment passes both the vertical and the horizontal test, but its
            // padded range is empty, so it still yields no pins.
            if (GeometryUtil.AreEqual(y1, y2, 0.0001))
            {
                var ui = GeometryUtil.SnapToGrid(x1, step);
                var uf = GeometryUtil.SnapToGrid(x2, step);
                while (ui <= uf)
                {
                    pointListY.Add(new PointD(ui, y1));
                    ui += step;
                }

                var x1Pad = x1 + unitpPinPadding;
                var x2Pad = x2 - unitpPinPadding;
                foreach (var pt in pointListY)
                {
                    if (x1Pad <= pt.X && pt.X <= x2Pad)
                    {
                        retPins.Add(new PinFigure(pt, pinDia));
                    }
                }
            }

            return retPins;
        }

        /// <summary>
        /// Collects pins along every segment. When `parentSchm` is given, it then drops pins that
        /// cross a child connector's contact side (Device layer) or that contain the centre of a
        /// child circle (Schematic layer).
        /// </summary>
        public static List<PinFigure> GetPinFiguresOfSegmentFigures(ICircuitDesign design, List<IFigure> segments, SchmConn parentSchm)
        {
            List<PinFigure> retPins = new List<PinFigure>();

            foreach(var seg in segments)
            {
                retPins.AddRange(GetPinFiguresOfSegmentFigure(design, seg));
            }

            if (retPins.Count == 0 || parentSchm == null) return retPins;

            var layer1 = AppHelper.GetLayer(design, CircuitLayerCategory.Schematic);
            var layer2 = AppHelper.GetLayer(design, CircuitLayerCategory.Device);

            //J1 J2의 핵심 Segment
            List<ILineSegment> bndSegs = new List<ILineSegment>();
            List<ZenbeNex.Kernel.ICircle> bndCircles = new List<ZenbeNex.Kernel.ICircle>();
            // Each child id is looked up on both layers. A Device-layer figure without a contact
            // segment hits `continue`, so that id's Schematic-layer circle is not checked.
            foreach (var id in parentSchm.ChildIds.Keys)
            {
                var bnd = layer2.FindFigure(id);
                if (!(bnd is null))
                {
                    var bmdtemp = ExtractContactSegmentFromPlug(bnd);
                    if (bmdtemp is null) continue;
                    var bnd1 = bmdtemp as ZenbeNex.Kernel.ILineSegment;
                    if (bnd1 is null) continue;
                    bndSegs.Add(bnd1);
                }

                var cnt = layer1.FindFigure(id);
                if (!(cnt is null))
                {
                    var cnt1 = cnt as ZenbeNex.Kernel.ICircle;
                    if (cnt1 is null) continue;
                    bndCircles.Add(cnt1);
                }
            }

            List<PinFigure> tempPins = new List<PinFigure>();
            foreach (var pin in retPins)
            {
                // A pin is kept only if neither test, segment crossing or circle centre inside the
                // pin, matches any of the gathered shapes.
                bool contain = true;
                foreach (var segment in bndSegs)
                {
                    if (CircuitCheckHelper.IsIntersectedWithSegment(design, pin, segment))
                    {
                        contain = false;
                        break;
                    }
                }

                foreach (var circle in bndCircles)
                {
                    var cp = new PointD(circle.CenterX, circle.CenterY);
                    if (CircuitCheckHelper.IsPointInPinFigure(design, pin, cp))
                    {
                        contain = false;
                        break;
                    }
                }

                if (contain) tempPins.Add(pin);
            }

            return tempPins;
        }

        /// <summary>
        /// Pairs plug pins and jack pins by position after generating each side's pins. The plug
        /// side is the segment between its arcs; the jack side is the first segment found for the
        /// reversed plug direction. It returns null when the counts differ. The jack must yield at
        /// least one segment, because `First` throws on an empty list.
        /// </summary>
        public static List<Pair<IFigure, IFigure>> GetPinGroupOfOneToOneInline(ICircuitDesign design, IFigure plugConnFigure, IFigure jackConnFigure, ZenbeNex.Direction plugDir)
        {
            List<Pair<IFigure, IFigure>> ret = new List<Pair<IFigure, IFigure>>();

            var dir = DirectionUtil.ReverseDirection(plugDir);

            var plugSeg = ExtractPinPlacementSegmentFromPlug(plugConnFigure);
            var jackSegs = ExtractPinPlacementSegmentFromCompoundFig(jackConnFigure, dir);
            var plugPins = GetPinFiguresOfSegmentFigure(design, plugSeg);
            var jackPins = GetPinFiguresOfSegmentFigure(design, jackSegs.First());
            if (plugPins.Count() != jackPins.Count())
                return null;
            for (int i = 0; i < plugPins.Count(); i++)
            {
                if (!plugPins.IsValidIndex(i))
                    continue;
                Pair<IFigure, IFigure> group = new Pair<IFigure, IFigure>();
                group.FirstItem = plugPins[i];
                // Category 1000 and a white stroke mark these as pin figures, and
                // `GetSelectedPinFigs` finds selected pins by the same category.
                group.FirstItem.Category = 1000;
                group.FirstItem.StrokeColor = System.Drawing.Color.White;
                group.SecondItem = jackPins[i];
                group.SecondItem.Category = 1000;
                group.SecondItem.StrokeColor = System.Drawing.Color.White;
                ret.Add(group);
            }

            return ret;
        }


        /// <summary>
        /// Returns the selected figures of category 1000, or null, not an empty list, when nothing
        /// is selected or none of the selection is a pin.
        /// </summary>
        public static List<IFigure> GetSelectedPinFigs(ICircuitDesign design)
        {
            var selectFigs = design.Presentor.SelectionService.SelectionFigures;

            if (selectFigs.Count == 0) return null;
            List<IFigure> retList = selectFigs.Values.Where(f => f.Category == 1000).ToList();

            if (retList.Count == 0) return null;
            return retList;
        }

        /// <summary>
        /// Returns 0 for non-compound figures and for compounds with exactly two arcs, such as a
        /// plug. Any other compound returns its FitBox width rounded to a whole number; for
        /// example, a jack 12.4 wide gives 12.
        /// </summary>
        public static double GetIndicator(IFigure f)
        {
            List<PointD> arcCenters = new List<PointD>();
            var cf = f as CompoundFigure;
            if (cf == null) return 0.0;
            foreach (var fig in cf.Figures)
            {
                var a = fig as ArcFigure;
                if (a == null) continue;

                arcCenters.Add(new PointD(a.CenterX, a.CenterY));
            }

            if (arcCenters.Count != 2)
            {
                var fr = Math.Round(f.FitBox.Width);
                var tr = Math.Round(f.FitBox.Height);

                return fr;
            }

            return 0.0;
        }

        /// <summary>
        /// With exactly two arc children it returns the distance between their centres. For
        /// example, a Left plug with y 0..20 and r = 5 has centres at y 15 and 5, giving 10.
        /// Otherwise it returns the larger of the FitBox width and height, or 0 for a non-compound
        /// figure.
        /// </summary>
        public static double GetIndicatorPivotLineLength(IFigure f)
        {
            var cf = f as CompoundFigure;
            if (cf == null) return 0.0;
            List<PointD> arcCenters = new List<PointD>();
            foreach (var fig in cf.Figures)
            {
                var a = fig as ArcFigure;
                if (a == null) continue;
                arcCenters.Add(new PointD(a.CenterX, a.CenterY));
            }

            if (arcCenters.Count != 2)
            {
                var fr = f.FitBox.Width;      
                var tr = f.FitBox.Height;

                return fr > tr ? fr : tr;
            }
            else
            {
                return GeometryUtil.GetDistance(arcCenters[0], arcCenters[1]);
            }
        }

        /// <summary>
        /// Returns the end points (X2, Y2) of the compound's first and last children, or null if
        /// either is not a line segment. For a Left plug these are (x2 − r, y2) and (x1, y2). An
        /// empty compound makes `First` throw.
        /// </summary>
        public static Pair<PointD, PointD> GetIndicatorPivotPoint(IFigure f)
        {
            var cf = f as CompoundFigure;
            if (cf == null) return null;
            var segFig = cf.Figures.First() as ILineSegment;
            var segFigFin = cf.Figures.Last() as ILineSegment;
            if (segFig == null || segFigFin == null) return null;
            PointD p1 = new PointD(segFig.X2, segFig.Y2);
            PointD p2 = new PointD(segFigFin.X2, segFigFin.Y2);

            return new Pair<PointD, PointD>(p1, p2);
        }

        /// <summary>
        /// Builds one closed rectangle for fitting a symbol drawing. It spans the full width and
        /// starts above the reserved bottom bands. Working through the values gives top = bh −
        /// 2·BorderInterval. For example, BorderInterval 2, NameInterval 3, BorderSideTor 1 and bh
        /// 50 give bottom 8, height 40 and top 46.
        /// </summary>
        public static List<IFigure> GetFitToSymbolDrawingBorders(double bw, double bh)
        {
            List<IFigure> geometry = new List<IFigure>();

            Location loc = new Location();

            var width = bw;
            var height = bh - SymbolDrawingSize.BorderInterval - SymbolDrawingSize.BorderInterval - SymbolDrawingSize.BorderInterval - SymbolDrawingSize.NameInterval - SymbolDrawingSize.BorderSideTor;

            loc.Width = width;
            loc.Height = height;
            loc.Left = 0.0;
            loc.Right = loc.Left + width;
            loc.Bottom = 0.0 + SymbolDrawingSize.BorderInterval + SymbolDrawingSize.BorderInterval + SymbolDrawingSize.NameInterval + SymbolDrawingSize.BorderSideTor;
            loc.Top = loc.Bottom + height - SymbolDrawingSize.BorderInterval;

            var pointArray = new PointD[]
                {
                    new PointD(loc.Left,        loc.Top ),
                    new PointD(loc.Right,      loc.Top ),
                    new PointD(loc.Right,      loc.Bottom ),
                    new PointD(loc.Left,        loc.Bottom )
                };

            PolylineFigure main = new PolylineFigure(pointArray, true);
            geometry.Add(main);

            return geometry;
        }

        /// <summary>
        /// Draws the symbol border from the rectangle `BorderInfo` derives from a bw × bh location.
        /// It adds bands one `BorderInterval` below the top and above the bottom, plus a vertical
        /// line at the horizontal centre through the bottom band. All are white and tagged with
        /// `sysVarTags[0]`. It then appends the four label texts placed relative to the outer
        /// rectangle's FitBox. `sysVarTags` needs at least five entries.
        /// </summary>
        public static List<IFigure> GetSymbolDrawingBorders(IViewHandler vh, double bw, double bh, List<string> sysVarTags)
        {
            Location loc = new Location();

            loc.Width = bw;
            loc.Height = bh;
            loc.Left = 0.0;
            loc.Right = loc.Left + bw;
            loc.Bottom = 0.0;
            loc.Top = loc.Bottom + bh;
            var bodrInfo = new BorderInfo(loc);

            Location temploc = bodrInfo.BorderLoc;
            List<IFigure> geometry = new List<IFigure>();

            var pointArray = new PointD[]
                {
                    new PointD(temploc.Left,        temploc.Top ),
                    new PointD(temploc.Right,      temploc.Top ),
                    new PointD(temploc.Right,      temploc.Bottom ),
                    new PointD(temploc.Left,        temploc.Bottom )
                };

            PolylineFigure main = new PolylineFigure(pointArray, true) { StrokeColor = System.Drawing.Color.White };
            main.Tag = sysVarTags[0];
            SegmentFigure mtop = new SegmentFigure(new PointD(temploc.Left, temploc.Top - SymbolDrawingSize.BorderInterval), new PointD(temploc.Right, temploc.Top - SymbolDrawingSize.BorderInterval)) { StrokeColor = System.Drawing.Color.White };
            mtop.Tag = sysVarTags[0];
            SegmentFigure mbottom = new SegmentFigure(new PointD(temploc.Left, temploc.Bottom + SymbolDrawingSize.BorderInterval), new PointD(temploc.Right, temploc.Bottom + SymbolDrawingSize.BorderInterval)) { StrokeColor = System.Drawing.Color.White };
            mbottom.Tag = sysVarTags[0];
            SegmentFigure pin = new SegmentFigure(new PointD((temploc.Left + temploc.Right) / 2.0, temploc.Bottom + SymbolDrawingSize.BorderInterval), new PointD((temploc.Left + temploc.Right) / 2.0, temploc.Bottom)) { StrokeColor = System.Drawing.Color.White };
            pin.SetBoundBoxes();
            pin.Tag = sysVarTags[0];

            geometry.Add(main);
            geometry.Add(mtop);
            geometry.Add(mbottom);
            geometry.Add(pin);

            var fBox = main.FitBox;
            var abtexts = GetSymbolDrawingTexts(vh, fBox, sysVarTags);
            if (abtexts != null) geometry.AddRange(abtexts);

            return geometry;
        }

        /// <summary>
        /// Cuts label boxes, each one `BorderInterval` tall, from the border bounds. "Series" spans
        /// the top band. "Customer PN" and "Vendor PN" split the bottom band in half, for example
        /// 0..50 and 50..100 when the width is 100. "Name" sits one band plus `NameInterval` above
        /// the bottom. The tags go in the order Name [1], Series [2], Customer PN [3], Vendor PN
        /// [4].
        /// </summary>
        private static List<AlignBoxTextFigure> GetSymbolDrawingTexts(IViewHandler vh, ZenbeNex.Kernel.IRectangle2D bndFig, List<string> sysVarTags)
        {
            List<AlignBoxTextFigure> texts = new List<AlignBoxTextFigure>();

            var w = bndFig.Width;
            var h = SymbolDrawingSize.BorderInterval;
            var x = bndFig.Left;
            double y = bndFig.Top - h;

            ZenbeNex.Kernel.Rectangle2D abtfBoxTop = new ZenbeNex.Kernel.Rectangle2D(x, y, w, h);

            w = bndFig.Width * 0.5;
            y = bndFig.Bottom;
            ZenbeNex.Kernel.Rectangle2D abtfBoxBottomLeft = new ZenbeNex.Kernel.Rectangle2D(x, y, w, h);
            x += w;

            ZenbeNex.Kernel.Rectangle2D abtfBoxBottomRight = new ZenbeNex.Kernel.Rectangle2D(x, y, w, h);
            x = bndFig.Left;
            w = bndFig.Width;
            y = y + h + SymbolDrawingSize.NameInterval;
            ZenbeNex.Kernel.Rectangle2D abtfBoxBottom = new ZenbeNex.Kernel.Rectangle2D(x, y, w, h);

            var seriesTxt = ABTF(vh, abtfBoxTop, "Series");
            seriesTxt.Tag = sysVarTags[2];
            var cuPNTxt = ABTF(vh, abtfBoxBottomLeft, "Customer PN");
            cuPNTxt.Tag = sysVarTags[3];
            var veNTxt = ABTF(vh, abtfBoxBottomRight, "Vendor PN");
            veNTxt.Tag = sysVarTags[4];
            var nameTxt = ABTF(vh, abtfBoxBottom, "Name");
            nameTxt.Tag = sysVarTags[1];

            texts.Add(seriesTxt);
            texts.Add(cuPNTxt);
            texts.Add(veNTxt);
            texts.Add(nameTxt);

            return texts;
        }

        /// <summary>
        /// Centres a text in a box. It creates the text at the box's bottom-left, measures it
        /// through the view handler, then moves it by the offset between the two centres. For
        /// example, a box centre (50,5) and a text centre (12,3) give a move of (38,2). The box
        /// corners are stored as the align box.
        /// </summary>
        private static AlignBoxTextFigure ABTF(IViewHandler vh, ZenbeNex.Kernel.Rectangle2D oBnd, string text)
        {
            var abtf = new AlignBoxTextFigure(text, new PointD(oBnd.Left, oBnd.Bottom), SymbolDrawingSize.TxtHeight);
            abtf.AlignCategory = 5;
            var textBnd = FigureItemUtil.GetTextBoundBox(abtf, vh);

            abtf.SetBoundBoxes(textBnd);
            Vector2D delta = new Vector2D(oBnd.CenterX - textBnd.CenterX, oBnd.CenterY - textBnd.CenterY);
            abtf.Move(delta);
            abtf.AlignBoxX1 = oBnd.X;
            abtf.AlignBoxY1 = oBnd.Y;
            abtf.AlignBoxX2 = oBnd.Right;
            abtf.AlignBoxY2 = oBnd.Top;

            return abtf;
        }

        /// <summary>
        /// Scales both end points about the origin rather than about the segment, so the figure
        /// also moves. For example, (2,3)-(4,5) with fx 2 and fy 0.5 becomes (4,1.5)-(8,2.5).
        /// Category and stroke style carry over to the new segment. `fig` must be a
        /// `SegmentFigure`.
        /// </summary>
        public static IFigure GetScaleSegmentFigure(IFigure fig, double fx, double fy)
        {
            var segFig = fig as SegmentFigure;
            var pointArray = GeometryUtil.SegmentToPointArray(segFig);
            var newPoints = new PointD[pointArray.Length];

            for (int i = 0; i < pointArray.Length; ++i)
            {                
                newPoints[i].X = pointArray[i].X * fx;
                newPoints[i].Y = pointArray[i].Y * fy;
            }

            var x1 = newPoints[0].X;
            var y1 = newPoints[0].Y;
            var x2 = newPoints[1].X;
            var y2 = newPoints[1].Y;

            var newFigure = new SegmentFigure(x1, y1, x2, y2);
            newFigure.Category = segFig.Category;
            newFigure.SetStrokeStyle(segFig);
            
            return newFigure;
        }

        /// <summary>
        /// Scales every vertex about the origin and keeps `IsClosed`, Category and stroke style.
        /// `fig` must be a `PolylineFigure`.
        /// </summary>
        public static IFigure GetScalePolylineFigure(IFigure fig, double fx, double fy)
        {
            var polyFig = fig as PolylineFigure;

            var newPoints = new PointD[polyFig.Points.Length];

            for (int i = 0; i < polyFig.Points.Length; ++i)
            {
                newPoints[i].X = polyFig.Points[i].X * fx;
                newPoints[i].Y = polyFig.Points[i].Y * fy;
            }

            var newFigure = new PolylineFigure(newPoints, polyFig.IsClosed);

            newFigure.Category = polyFig.Category;
            newFigure.SetStrokeStyle(polyFig);

            return newFigure;
        }

        /// <summary>
        /// Scales the centre about the origin, multiplies Major by fx and Minor by fy, and keeps
        /// the rotation angle, so the axes scale by the x and y factors whatever the rotation.
        /// </summary>
        public static IFigure GetScaleEllipseFigure(IFigure fig, double fx, double fy)
        {
            var EllipseFig = fig as EllipseFigure;

            var pointArray = new PointD[1]
            {
                    new PointD(EllipseFig.CenterX, EllipseFig.CenterY),
            };

            var newPoints = new PointD[pointArray.Length];
            for (int i = 0; i < pointArray.Length; ++i)
            {
                newPoints[i].X = pointArray[i].X * fx;
                newPoints[i].Y = pointArray[i].Y * fy;
            }

            var newMajor = EllipseFig.Major * fx;
            var newMinor = EllipseFig.Minor * fy;

            var newFigure = new EllipseFigure(newPoints[0].X, newPoints[0].Y, newMajor, newMinor, EllipseFig.RotationAngle);

            newFigure.Category = EllipseFig.Category;
            newFigure.SetStrokeStyle(EllipseFig);

            return newFigure;
        }

        /// <summary>
        /// Scales the centre by both factors but the radius by fx alone, so the result stays round.
        /// A `CircleFigure` gets the scaled radius, while a `PinFigure` is reset to
        /// `PinPixelRadius` so pins keep their size. Category, stroke style and Tag carry over, and
        /// any other circle type returns null.
        /// </summary>
        public static IFigure GetScaleCircleFigure(IFigure fig, double fx, double fy)
        {
            var circleFig = fig as ICircle;

            var r = circleFig.Radius * fx;
            var pointArray = new PointD[1]
            {
                    new PointD(circleFig.CenterX, circleFig.CenterY),
            };

            var newPoints = new PointD[pointArray.Length];
            for (int i = 0; i < pointArray.Length; ++i)
            {
                newPoints[i].X = pointArray[i].X * fx;
                newPoints[i].Y = pointArray[i].Y * fy;
            }

            if(circleFig is CircleFigure)
            {
                var newFigure = new CircleFigure(newPoints[0].X, newPoints[0].Y, r);

                newFigure.Category = fig.Category;
                newFigure.SetStrokeStyle(fig);
                newFigure.Tag = fig.Tag;
                
                return newFigure;
            }
            else if(circleFig is PinFigure)
            {
                var newFigure = new PinFigure(newPoints[0].X, newPoints[0].Y, CircuitAppSettings.PinPixelRadius);

                newFigure.Category = fig.Category;
                newFigure.SetStrokeStyle(fig);
                newFigure.Tag = fig.Tag;

                return newFigure;
            }

            return null;
        }

        /// <summary>
        /// Scales the centre about the origin and the radius by fx alone, keeping the start and end
        /// angles, so an arc stays circular even when fx and fy differ.
        /// </summary>
        public static IFigure GetScaleArcFigure(IFigure fig, double fx, double fy)
        {
            var arcFig = fig as ArcFigure;
            var startDegree = arcFig.StartAngle;    //이 부분은 단지 공식상 필요하니 변경되지 않을 듯..
            var endDegree = arcFig.EndAngle;        //이 부분은 단지 공식상 필요하니 변경되지 않을 듯..
            var r = arcFig.Radius * fx;

            var pointArray = new PointD[1]
            {
                    new PointD(arcFig.CenterX, arcFig.CenterY),
            };

            var newPoints = new PointD[pointArray.Length];

            for (int i = 0; i < pointArray.Length; ++i)
            {
                newPoints[i].X = pointArray[i].X * fx;
                newPoints[i].Y = pointArray[i].Y * fy;
            }

            var newFigure = new ArcFigure(newPoints[0].X, newPoints[0].Y, r, startDegree, endDegree);

            newFigure.Category = arcFig.Category;
            newFigure.SetStrokeStyle(arcFig);

            return newFigure;
        }

        /// <summary>
        /// Scales the anchor point and the four corners of the old FitBox, and uses the bound of
        /// those corners as both the new FitBox and VisibleBox. Height scales by fy. Font,
        /// rotation, fill, width ratio and Category carry over.
        /// </summary>
        public static IFigure GetScaleTextFigure(IFigure fig, double fx, double fy)
        {
            var textFig = fig as TextFigure;

            var pointArray = new PointD[1]
            {
                    new PointD(textFig.X, textFig.Y),
            };

            for (int i = 0; i < pointArray.Length; ++i)
            {
                pointArray[i].X *= fx;
                pointArray[i].Y *= fy;
            }

            var pointArray2 = GeometryUtil.GetTextHitTestRect4Points(textFig.FitBox);

            for (int i = 0; i < pointArray2.Length; ++i)
            {
                pointArray2[i].X *= fx;
                pointArray2[i].Y *= fy;
            }

            var newHeight = textFig.Height * fy;

            var newFitBoxStyle = new ZenbeNex.Kernel.Rectangle2D(GeometryUtil.GetFitBoundBox(pointArray2));

            var newFigure = new TextFigure(textFig.Text, textFig.FontFamilyName, textFig.FontStyle, pointArray[0], newHeight)
            {
                FillColor = textFig.FillColor,
                RotationAngle = textFig.RotationAngle,
                FitBox = new ZenbeNex.Kernel.Rectangle2D(newFitBoxStyle),
                VisibleBox = new ZenbeNex.Kernel.Rectangle2D(newFitBoxStyle),
            };

            newFigure.FontWidthRatio = textFig.FontWidthRatio;
            newFigure.Category = textFig.Category;

            // Tag is copied only when it is a non-empty string; other tag objects are dropped.
            var strTag = textFig.Tag as string;
            if (!string.IsNullOrEmpty(strTag))
                newFigure.Tag = strTag;

            return newFigure;
        }

        /// <summary>
        /// Scales every control point about the origin and keeps Category and stroke style; the
        /// first constructor argument is passed as null.
        /// </summary>
        public static IFigure GetScaleBeizerSplineFigure(IFigure fig, double factorX, double factorY)
        {
            var bezierFig = fig as BezierSplineFigure;

            var newPoints = new PointD[bezierFig.Points.Length];

            for (int i = 0; i < bezierFig.Points.Length; ++i)
            {
                newPoints[i].X = bezierFig.Points[i].X * factorX;
                newPoints[i].Y = bezierFig.Points[i].Y * factorY;
            }

            var newFigure = new BezierSplineFigure(null, newPoints);

            newFigure.Category = bezierFig.Category;
            newFigure.SetStrokeStyle(bezierFig);

            return newFigure;
        }

        /// <summary>
        /// Rebuilds the rectangle from its FitBox's bottom-left and top-right corners multiplied by
        /// the factors, so rotation is not carried over. Category, stroke style and Tag are kept.
        /// </summary>
        public static IFigure GetScaleRectangeFigure(IFigure fig, double factorX, double factorY)
        {
            var fitBox = fig.FitBox;
            var pointArray = new PointD[2]
            {
                    new PointD(fitBox.Left, fitBox.Bottom),
                    new PointD(fitBox.Right, fitBox.Top),
            };

            for (int i = 0; i < pointArray.Length; ++i)
            {
                pointArray[i].X *= factorX;
                pointArray[i].Y *= factorY;
            }

            var newFigure = new RectangleFigure(pointArray[0].X, pointArray[0].Y, pointArray[1].X, pointArray[1].Y);
            newFigure.Category = fig.Category;
            newFigure.SetStrokeStyle(fig);
            newFigure.Tag = fig.Tag;

            return newFigure;
        }
    }
}
