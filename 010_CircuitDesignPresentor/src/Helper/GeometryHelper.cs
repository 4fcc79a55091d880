using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.ExtendFigure;
// using CircuitDesignPackage.Domain; (no file declares this namespace)
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Report;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Stateless helpers. Numeric categories recur across methods: 1000 marks pin figures, 2000
    /// device outlines, 3000 plug and jack connectors, 3003 the jack styling and pin-bound key, and
    /// 4000 splices.
    /// </summary>
    public static class GeometryHelper
    {
        /// <summary>
        /// 광선 출발지점을 입력받아 세그먼트와의 교점 반환
        /// </summary>
        /// <param name="p"></param>
        /// <param name="segment"></param>
        /// <returns></returns>
        public static PointD ShootingRayToSegment(PointD p, IFigure segment, Direction dir)
        {
            // Any figure that is not a line segment yields PointD.Empty, the same result an
            // unknown direction gives below.
            ILineSegment lineSegment = segment as ILineSegment;
            if (lineSegment == null) return PointD.Empty;
            return ShootingRayToSegment(p, lineSegment, dir);
        }

        public static PointD ShootingRayToSegment(PointD p, ILineSegment lineSegment, Direction dir)
        {
            // A null segment also returns PointD.Empty.
            ILineSegment seg = lineSegment as ILineSegment;
            if (seg == null) return PointD.Empty;
            double rayX = p.X;
            double rayY = p.Y;
            double sx1 = seg.X1;
            double sy1 = seg.Y1;
            double sx2 = seg.X2;
            double sy2 = seg.Y2;
            // Up is +Y and Down is −Y, so the ray directions assume a sheet whose Y axis grows
            // upward, matching the arc angles used by the connector builders.
            Vector2D rayVec = new Vector2D(0, 0);
            switch (dir)
            {
                case Direction.Unknown: return PointD.Empty;
                case Direction.Right: rayVec = new Vector2D(1, 0); break;
                case Direction.Up: rayVec = new Vector2D(0, 1); break;
                case Direction.Left: rayVec = new Vector2D(-1, 0); break;
                case Direction.Down: rayVec = new Vector2D(0, -1); break;
            }
            // The ray starts at p with a unit direction vector. The segment endpoints and a
            // tolerance of 0.0001 go to the library routine, whose result is returned unchanged;
            // for example, p=(0,0) with Right casts along +X toward a segment such as
            // (5,−1)–(5,1).
            var crossPt = IntersectionAlgorithm.RayLineSegment(new Vector2D(rayX, rayY), rayVec, sx1, sy1, sx2, sy2,
                0.0001);
            return crossPt;
        }

        /// <summary>
        /// 도형들에 스타일과 카테고리를 적용시켜주는 코드
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        public static IFigure SetStyleToCompound(ICircuitDesign design, IEnumerable<IFigure> fs, int category)
        {
            // The category number is converted to a system-variable key whose string name looks up
            // both the line colour and the pen decoration, so the same category always yields the
            // same stroke.
            ProjectSetting setting = design.Project.Setting;
            SystemVariables sysVar = FindSettings.SystemVariableConvertor(category);
            Color strokeColor = FindSettings.LineColor(setting, sysVar.ToString());
            PenDecoration penDeco = FindSettings.LineStyle(setting, sysVar.ToString());
            // LinePattern is narrowed to short before it is mapped to a GDI+ DashStyle.
            DashStyle dashStyle = SettingUtility.GetDashStyle((short)penDeco.LinePattern);
            // The children themselves receive the stroke before being wrapped, so the figures
            // passed in are changed. fs is enumerated twice, here and by the CompoundFigure
            // constructor; every caller in this class passes an array.
            foreach (var f in fs)
            {
                f.StrokeColor = strokeColor;
                f.StrokeThickness = penDeco.LineThickness;
                f.StrokeDashStyle = dashStyle;
            }
            // The wrapper carries the category and repeats the children's stroke, so the compound
            // and its members draw identically.
            var compoundFigure = new CompoundFigure(fs)
            {
                Category = category,
                StrokeColor = strokeColor,
                StrokeThickness = penDeco.LineThickness,
                StrokeDashStyle = dashStyle
            };
            return compoundFigure;
        }

        /// <summary>
        /// Device Figure 를 만들어주는 코드 (Rect Figure)
        /// </summary>
        /// <param name="design"></param>
        /// <param name="bndFig"></param>
        /// <param name="dir"></param>
        /// <param name="snap"></param>
        /// <returns></returns>
        public static IFigure GetDeviceFigure(ICircuitDesign design, RectangleFigure bndFig, Direction dir, bool snap = true)
        {
            // Builds a plain rectangular outline for a device. Each corner coordinate is snapped
            // independently, using the X grid step for Y as well.
            BaseFigure[] figs = null;
            var x1 = bndFig.X1;
            var y1 = bndFig.Y1;
            var x2 = bndFig.X2;
            var y2 = bndFig.Y2;

            if (snap)
            {
                double gridSize = design.Sheet.GridStepX;
                x1 = GeometryUtil.SnapToGrid(x1, gridSize);
                y1 = GeometryUtil.SnapToGrid(y1, gridSize);
                x2 = GeometryUtil.SnapToGrid(x2, gridSize);
                y2 = GeometryUtil.SnapToGrid(y2, gridSize);
            }

            // Four segments walk around the box and close back on the starting corner (x1,y1);
            // each child shares its end point with the next one's start.
            figs = new BaseFigure[]
            {
                new SegmentFigure(new PointD(x1, y1), new PointD(x2, y1)),
                new SegmentFigure(new PointD(x2, y1), new PointD(x2, y2)),
                new SegmentFigure(new PointD(x2, y2), new PointD(x1, y2)),
                new SegmentFigure(new PointD(x1, y2), new PointD(x1, y1)),
            };
            if (figs == null) return null;

            // Only Up and Down rotate the figure, by 90 degrees; Left, Right and Unknown leave it
            // unrotated.
            double rotAngle = 0;
            if (dir == Direction.Up || dir == Direction.Down)
                rotAngle = 90;

            // Category 2000 selects the device line style in SetStyleToCompound.
            IFigure compoundFigure = SetStyleToCompound(design, figs, 2000);
            compoundFigure.RotationAngle = rotAngle;

            return compoundFigure;
        }

        /// <summary>
        /// 선로 Plug Connector 그림 만들어 주는 코드
        /// </summary>
        /// <param name="design"></param>
        /// <param name="bndFig"></param>
        /// <param name="dir"></param>
        /// <param name="snap"></param>
        /// <returns></returns>
        public static PlugFigure ConvertPlugConnectorFigure(ICircuitDesign design, RectangleFigure bndFig, Direction dir, bool snap = true)
        {
            // Builds a plug outline whose rounded end faces dir and whose flat back edge lies on
            // the opposite side. The corner radius is half a grid step, so with a grid of 10 each
            // rounded corner has radius 5 and the box needs at least one grid step in each
            // dimension for the arcs to fit.
            BaseFigure[] figs = null;

            var x1 = bndFig.X1;
            var x2 = bndFig.X2;
            var y2 = bndFig.Y2;
            var y1 = bndFig.Y1;

            double gridSize = design.Sheet.GridStepX;
            double cornerRadius = gridSize / 2;

            if (snap)
            {
                x1 = GeometryUtil.SnapToGrid(bndFig.X1, gridSize);
                x2 = GeometryUtil.SnapToGrid(bndFig.X2, gridSize);
                y2 = GeometryUtil.SnapToGrid(bndFig.Y2, gridSize);
                y1 = GeometryUtil.SnapToGrid(bndFig.Y1, gridSize);
            }

            // If both opposite edges snap to the same grid line, the box has no width or height
            // and no plug is built; callers such as the inline converters then return null too.
            if (x1 == x2 || y2 == y1) return null;

            // Every branch produces the same child order: segment, arc, segment, arc, segment,
            // segment. Child 2, between the two arcs, is the rounded face used for pin placement.
            // Child 5, whose cyclic neighbours are both segments, is the flat back edge found by
            // ExtractContactSegmentFromPlug. Reordering these children changes which edges those
            // finders return.
            switch (dir)
            {
                // For Right (taking x1<x2 and y1<y2), the path runs along the top edge, turns down
                // the top-right corner arc (0–90°), runs down the right side from y2−r to y1+r,
                // turns the bottom-right arc (270–0°), returns along the bottom, and closes with
                // the straight left edge at x1.
                case Direction.Right:
                    figs = new BaseFigure[]
                    {
                        new SegmentFigure(x1, y2, x2 - cornerRadius, y2),
                        new ArcFigure(x2-cornerRadius, y2-cornerRadius, cornerRadius, 0, 90){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x2, y2-cornerRadius, x2, y1+cornerRadius),
                        new ArcFigure(x2-cornerRadius, y1+cornerRadius, cornerRadius, 270, 0){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x2-cornerRadius, y1, x1, y1),
                        new SegmentFigure(x1, y1, x1, y2)
                    };
                    break;
                // Left mirrors Right: the rounded corners sit at x1 with arcs of 90–180° and
                // 180–270°, and the straight back edge is at x2.
                case Direction.Left:
                    figs = new BaseFigure[]
                    {
                        new SegmentFigure(x2, y2, x1+cornerRadius, y2),
                        new ArcFigure(x1+cornerRadius, y2-cornerRadius, cornerRadius, 90, 180){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x1, y2-cornerRadius, x1, y1+cornerRadius),
                        new ArcFigure(x1+cornerRadius, y1+cornerRadius, cornerRadius, 180, 270){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x1+cornerRadius, y1, x2, y1),
                        new SegmentFigure(x2, y1, x2, y2)
                    };
                    break;
                // For Up, the arcs sit at the top corners, the face segment runs along y2 from
                // x1+r to x2−r, and the back edge is the bottom line at y1.
                case Direction.Up:
                    figs = new BaseFigure[]
                    {
                        new SegmentFigure(x1, y1, x1, y2-cornerRadius),
                        new ArcFigure(x1+cornerRadius, y2-cornerRadius, cornerRadius, 90, 180){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x1+cornerRadius, y2, x2-cornerRadius, y2),
                        new ArcFigure(x2-cornerRadius, y2-cornerRadius, cornerRadius, 0, 90){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x2, y2-cornerRadius, x2, y1),
                        new SegmentFigure(x2, y1, x1, y1)
                    };
                    break;
                // For Down, the arcs sit at the bottom corners, the face segment runs along y1,
                // and the back edge is the top line at y2.
                case Direction.Down:
                    figs = new BaseFigure[]
                    {
                        new SegmentFigure(x1, y2, x1, y1+cornerRadius),
                        new ArcFigure(x1+cornerRadius, y1+cornerRadius, cornerRadius, 180, 270){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x1+cornerRadius, y1, x2-cornerRadius, y1),
                        new ArcFigure(x2-cornerRadius, y1+cornerRadius, cornerRadius, 270, 0){CanCenterPointHitTestDraw = false},
                        new SegmentFigure(x2, y1+cornerRadius, x2, y2),
                        new SegmentFigure(x2, y2, x1, y2)
                    };
                    break;
            }

            // Reached with figs still null only when dir matched none of the four cases, for
            // example Unknown.
            if (figs == null) return null;

            // Styled inline rather than through SetStyleToCompound because the wrapper must be a
            // PlugFigure; the PlugConnector key supplies colour and pen, and the category is fixed
            // at 3000.
            var setting = design.Project.Setting;
            var strokeColor = FindSettings.LineColor(setting, SystemVariables.PlugConnector.ToString());
            var penDecoration = FindSettings.LineStyle(setting, SystemVariables.PlugConnector.ToString());

            var dashStyle = SettingUtility.GetDashStyle((short)penDecoration.LinePattern);
            foreach (var f in figs)
            {
                f.StrokeColor = strokeColor;
                f.StrokeThickness = penDecoration.LineThickness;
                f.StrokeDashStyle = dashStyle;
            }

            var plugFigure = new PlugFigure(figs)
            {
                Category = 3000,
                StrokeColor = strokeColor,
                StrokeThickness = penDecoration.LineThickness,
                StrokeDashStyle = dashStyle
            };
            return plugFigure;
        }
        /// <summary>
        /// Box 영역을 입력받은 Jack Connectors Figure 생성하여 반환
        /// </summary>
        /// <param name="design"></param>
        /// <param name="bndFig"></param>
        /// <param name="dir">연결 단말 아이템의 방향성</param>
        /// <param name="snap"></param>
        /// <returns></returns>
        public static IFigure ConvertJackConnectorFigureByInnerBnd(ICircuitDesign design, RectangleFigure bndFig, Direction dir,
            bool snap = true)
        {
            // Builds a jack around an inner box: two straight edges of the box plus two
            // bracket-shaped polylines that stick out by cornerRadius, the grid step times
            // JackCornerScale. Unlike the plug, a box that collapses after snapping is not
            // rejected here.
            BaseFigure[] figs = null;

            var x1 = bndFig.X1;
            var x2 = bndFig.X2;
            var y2 = bndFig.Y2;
            var y1 = bndFig.Y1;

            double gridSize = design.Sheet.GridStepX;
            double cornerRadius = gridSize * CircuitAppSettings.JackCornerScale;

            if (snap)
            {
                x1 = GeometryUtil.SnapToGrid(bndFig.X1, gridSize);
                x2 = GeometryUtil.SnapToGrid(bndFig.X2, gridSize);
                y2 = GeometryUtil.SnapToGrid(bndFig.Y2, gridSize);
                y1 = GeometryUtil.SnapToGrid(bndFig.Y1, gridSize);
            }

            switch (dir)
            {
                // Right and Left share one shape. Starting at (x1,y2), a polyline steps out to
                // x1−r, rises to y2+r, crosses to x2+r and drops back to (x2,y2), forming a lip
                // over the top. A second polyline forms the lip under the bottom. The plain
                // vertical segments at x2 and x1 are the only SegmentFigure children.
                case Direction.Right:
                case Direction.Left:
                    figs = new BaseFigure[]
                    {
                        new PolylineFigure(new PointD(x1,y2), new PointD(x1-cornerRadius,y2),new PointD(x1-cornerRadius,y2+cornerRadius),new PointD(x2+cornerRadius,y2+cornerRadius), new PointD(x2+cornerRadius,y2),new PointD(x2,y2)),
                        new SegmentFigure(new PointD(x2,y2),new PointD(x2,y1)),

                        new PolylineFigure(new PointD(x2,y1), new PointD(x2+cornerRadius,y1),new PointD(x2+cornerRadius,y1-cornerRadius),new PointD(x1-cornerRadius,y1-cornerRadius), new PointD(x1-cornerRadius,y1),new PointD(x1,y1)),
                        new SegmentFigure(new PointD(x1,y1),new PointD(x1,y2))
                    };
                    break;
                // Up and Down put the lips on the left and right sides instead, leaving the
                // horizontal edges at y2 and y1 as the only SegmentFigure children.
                case Direction.Up:
                case Direction.Down:
                    figs = new BaseFigure[]
                    {
                        new PolylineFigure(new PointD(x1,y1), new PointD(x1,y1-cornerRadius),new PointD(x1-cornerRadius,y1-cornerRadius),new PointD(x1-cornerRadius,y2+cornerRadius), new PointD(x1,y2+cornerRadius), new PointD(x1,y2)),
                        new SegmentFigure(new PointD(x1,y2),new PointD(x2,y2)),

                        new PolylineFigure(new PointD(x2,y2), new PointD(x2,y2+cornerRadius),new PointD(x2+cornerRadius,y2+cornerRadius),new PointD(x2+cornerRadius,y1-cornerRadius), new PointD(x2,y1-cornerRadius), new PointD(x2,y1)),
                        new SegmentFigure(new PointD(x2,y1),new PointD(x1,y1))
                    };
                    break;
            }
            if (figs == null) return null;

            // Styled with category 3003 so the jack uses that colour and pen, then relabelled 3000
            // so a plug and a jack report the same category.
            var newFig = SetStyleToCompound(design, figs, 3003);
            newFig.Category = 3000;

            return newFig;
        }

        /// <summary>
        /// Splits one box at its centre into a plug half and a jack half. The plug half is on the
        /// side dir points to and the jack half behind it; for example, x from 0 to 40 with dir
        /// Right gives a plug over 20–40 and a jack over 0–20.
        /// </summary>
        public static Pair<IFigure, IFigure> ConvertVirtualInlineConnectorFigure(ICircuitDesign design, RectangleFigure bndFig, Direction dir)
        {
            if (dir == Direction.Unknown) return null;

            // Snapped here to find the centre. Both converters called below snap their box again,
            // so a centre that falls between grid lines moves to a grid line inside each half.
            double gridSize = design.Sheet.GridStepX;
            double x1 = GeometryUtil.SnapToGrid(bndFig.X1, gridSize);
            double x2 = GeometryUtil.SnapToGrid(bndFig.X2, gridSize);
            double y1 = GeometryUtil.SnapToGrid(bndFig.Y1, gridSize);
            double y2 = GeometryUtil.SnapToGrid(bndFig.Y2, gridSize);
            double cx = (x2 + x1) / 2;
            double cy = (y2 + y1) / 2;

            RectangleFigure bndPlugFig = new RectangleFigure(0, 0, 0, 0);
            RectangleFigure bndJackFig = new RectangleFigure(0, 0, 0, 0);
            if (dir == Direction.Right)
            {
                bndPlugFig = new RectangleFigure(cx, y1, x2, y2);
                bndJackFig = new RectangleFigure(x1, y1, cx, y2);

            }
            else if (dir == Direction.Left)
            {
                bndPlugFig = new RectangleFigure(x1, y1, cx, y2);
                bndJackFig = new RectangleFigure(cx, y1, x2, y2);
            }
            else if (dir == Direction.Up)
            {
                // Up puts the plug in the upper half (cy to y2) because +Y is up. The final else
                // also covers any direction other than the three tested, which in practice is
                // Down.
                bndPlugFig = new RectangleFigure(x1, cy, x2, y2);
                bndJackFig = new RectangleFigure(x1, y1, x2, cy);
            }
            else
            {
                bndPlugFig = new RectangleFigure(x1, y1, x2, cy);
                bndJackFig = new RectangleFigure(x1, cy, x2, y2);
            }

            var inlineFigs = new Pair<IFigure, IFigure>();
            var plugConnFig = ConvertPlugConnectorFigure(design, bndPlugFig, dir);
            var jackConnFig = ConvertJackConnectorFigureByInnerBnd(design, bndJackFig, dir);
            // A degenerate plug half, or an unrecognised direction in the jack builder, discards
            // the whole pair; FirstItem is always the plug and SecondItem the jack.
            if (plugConnFig == null || jackConnFig == null) return null;
            inlineFigs.FirstItem = plugConnFig;
            inlineFigs.SecondItem = jackConnFig;

            return inlineFigs;

        }

        /// <summary>
        /// Keeps the plug box as given and places a jack exactly one grid step deep against the
        /// plug's back edge. For example, with a grid of 10 and a Right plug spanning x 20–50, the
        /// jack spans x 10–20, so the jack's right edge and the plug's back edge both lie on x=20.
        /// </summary>
        public static Pair<IFigure, IFigure> ConvertInlineConnectorFigure(ICircuitDesign design, RectangleFigure plugBndFig, Direction plugDir)
        {
            if (plugDir == Direction.Unknown) return null;

            RectangleFigure jackBndFig = new RectangleFigure(0, 0, 0, 0);
            double gridSize = design.Sheet.GridStepX;
            var x1 = GeometryUtil.SnapToGrid(plugBndFig.X1, gridSize);
            var x2 = GeometryUtil.SnapToGrid(plugBndFig.X2, gridSize);
            var y1 = GeometryUtil.SnapToGrid(plugBndFig.Y1, gridSize);
            var y2 = GeometryUtil.SnapToGrid(plugBndFig.Y2, gridSize);

            if (plugDir == Direction.Right)
            {
                jackBndFig = new RectangleFigure(x1 - gridSize, y1, x1, y2);
            }
            else if (plugDir == Direction.Left)
            {
                jackBndFig = new RectangleFigure(x2, y1, x2 + gridSize, y2);

            }
            else if (plugDir == Direction.Up)
            {
                jackBndFig = new RectangleFigure(x1, y1 - gridSize, x2, y1);

            }
            else
            {
                // The else branch handles Down: the jack sits above the plug, from y2 to y2 plus
                // one grid step.
                jackBndFig = new RectangleFigure(x1, y2, x2, y2 + gridSize);
            }

            var inlineFigs = new Pair<IFigure, IFigure>();
            // The unsnapped plug box is passed on, and ConvertPlugConnectorFigure snaps it itself,
            // giving the same coordinates used above.
            var plugConnFig = ConvertPlugConnectorFigure(design, plugBndFig, plugDir);
            var jackConnFig = ConvertJackConnectorFigureByInnerBnd(design, jackBndFig, plugDir);
            if (plugConnFig == null || jackConnFig == null) return null;
            inlineFigs.FirstItem = plugConnFig;
            inlineFigs.SecondItem = jackConnFig;

            return inlineFigs;
        }

        /// <summary>
        /// Draws a splice as a closed, filled six-sided path around the snapped centre. Its size is
        /// a fixed 3 sheet units, independent of the grid: the points lie at ±1.5 on the horizontal
        /// axis and at (±1.2, ±0.6). The first point is repeated at the end to close the outline.
        /// </summary>
        public static FillPolylineFigure ConvertSplitSpliceFigure(ICircuitDesign design, PointD centerPoint)
        {
            double gridSize = design.Sheet.GridStepX;
            var x1 = GeometryUtil.SnapToGrid(centerPoint.X, gridSize);
            var y1 = GeometryUtil.SnapToGrid(centerPoint.Y, gridSize);
            var pathList = new List<PointD>();
            double realSize = 3;
            pathList.Add(new PointD(x1 - (realSize / 2), y1));
            pathList.Add(new PointD(x1 - (realSize / 2 * 0.8), y1 + (realSize / 2 * 0.4)));
            pathList.Add(new PointD(x1 + (realSize / 2 * 0.8), y1 + (realSize / 2 * 0.4)));
            pathList.Add(new PointD(x1 + (realSize / 2), y1));
            pathList.Add(new PointD(x1 + (realSize / 2 * 0.8), y1 - (realSize / 2 * 0.4)));
            pathList.Add(new PointD(x1 - (realSize / 2 * 0.8), y1 - (realSize / 2 * 0.4)));
            pathList.Add(new PointD(x1 - (realSize / 2), y1));
            
            // Line colour, pen and fill all come from the Splice key; the figure's category is
            // 4000.
            var si = design.Project.Setting;
            var strokeColor = FindSettings.LineColor(si, SystemVariables.Splice.ToString());
            var penDecoration = FindSettings.LineStyle(si, SystemVariables.Splice.ToString());
            var dashStyle = SettingUtility.GetDashStyle((short)penDecoration.LinePattern);
            var fillColor = FindSettings.FillColor(si, SystemVariables.Splice.ToString());

            var figs = new FillPolylineFigure(pathList.ToArray(), fillColor)
            {
                Category = 4000,
                StrokeColor = strokeColor,
                FillColor = fillColor,
                StrokeThickness = penDecoration.LineThickness,
                StrokeDashStyle = dashStyle
            };
            return figs;
        }

        /// <summary>
        /// Draws a light-grey bar running 6 units left from the snapped point, 1 unit thick, with a
        /// round end, plus a pin figure at the snapped point itself.
        /// </summary>
        public static List<IFigure> ConvertUltraSonicFigure(ICircuitDesign design, PointD centerPoint)
        {
            double gridSize = design.Sheet.GridStepX;
            var x1 = GeometryUtil.SnapToGrid(centerPoint.X, gridSize);
            var y1 = GeometryUtil.SnapToGrid(centerPoint.Y, gridSize);
            double pinRadius = CircuitAppSettings.PinPixelRadius;
            
            double fillXSize = 6;
            double lineWidth = 1;

            double lineEndPosX = x1 - fillXSize;
            double lineEndPosY = y1;

            // The round end is an arc of radius lineWidth centred at the bar's far end, spanning
            // 90–270°, which is the left half. FigureItemUtil.GetPolygon turns it into points that
            // are spliced into the outline between the upper and lower bar edges.
            var arc = new Arc(lineEndPosX, lineEndPosY, lineWidth, 90, 270);
            var arcPts = FigureItemUtil.GetPolygon(arc);

            var pathList = new List<PointD>();
            // The path starts and ends at the anchor point, so the filled polyline closes on
            // itself.
            pathList.Add(new PointD(x1, y1));
            pathList.Add(new PointD(x1, y1 + lineWidth / 2));
            pathList.Add(new PointD(lineEndPosX, y1 + lineWidth / 2));
            pathList.AddRange(arcPts);
            pathList.Add(new PointD(lineEndPosX, y1 - lineWidth / 2));
            pathList.Add(new PointD(x1, y1 - lineWidth / 2));
            pathList.Add(new PointD(x1, y1));
            return new List<IFigure>(){
                new FillPolylineFigure(pathList.ToArray(), Color.LightGray),
                new PinFigure(new PointD(x1, y1), pinRadius)
            };
        }
        /// <summary>
        /// Draws a ring terminal: a near-complete circle around the snapped point, a smaller inner
        /// circle, a light-grey shank to the left and a pin at the centre.
        /// </summary>
        public static List<IFigure> ConvertRingTerminalFigure(ICircuitDesign design, PointD centerPoint)
        {
            Color backgroundColor = design.Presentor.View.SurfaceColor;
            double gridSize = design.Sheet.GridStepX;
            double x1 = GeometryUtil.SnapToGrid(centerPoint.X, gridSize);
            double y1 = GeometryUtil.SnapToGrid(centerPoint.Y, gridSize);
            double pinRadius = CircuitAppSettings.PinPixelRadius;

            double fillXSize = 6;
            double fillYSize = 1;
            // The ring's open ends are at (x1−0.87, y1±0.5). Their distance from the centre is
            // √(0.87²+0.5²) ≈ 1.003, which becomes the ring radius, so the gap where the shank
            // joins faces left.
            double anchorXOffset = 0.87;
            PointD diagonalPt1 = new PointD(x1 - anchorXOffset, y1 + (fillYSize / 2));
            PointD diagonalPt2 = new PointD(x1 - anchorXOffset, y1 - (fillYSize / 2));

            // arcFig 위치 구하기
            double arcRadius = GeometryUtil.GetDistance(diagonalPt1.X, diagonalPt1.Y, x1, y1);
            double arcSa = GeometryUtil.CircularRotateAngle(x1, y1, arcRadius, diagonalPt1.X, diagonalPt1.Y);
            double arcEa = GeometryUtil.CircularRotateAngle(x1, y1, arcRadius, diagonalPt2.X, diagonalPt2.Y);

            // 세타 값 이상하게 만들어놨으니 수정해주는 코드
            PointD startPt = new PointD(x1 + arcRadius, y1);
            // The arc must pass through the point at angle 0 (straight right of the centre) so
            // that it wraps around the right side. If the computed start and end angles describe
            // the short left-hand arc instead, they are swapped to take the complementary arc.
            if (!GeometryUtil.IsPointOnArc(startPt.X, startPt.Y, x1, y1, arcRadius, arcSa, arcEa))
            {
                GeometryUtil.Swap(ref arcSa, ref arcEa);
            }
            var arcFig = new ArcFigure(x1, y1, arcRadius, arcSa, arcEa);
            // The inner circle has half the ring's radius.
            var circleFig = new CircleFigure(x1, y1, arcRadius / 2);
            // The shank runs from 6 units left of the centre to the ring's open ends, 1 unit high,
            // between the two gap points' Y values.
            var fillRectFig = new FillRectFigure(x1 - fillXSize, diagonalPt2.Y, diagonalPt1.X, diagonalPt1.Y, Color.LightGray);
            return new List<IFigure>(){
                arcFig, circleFig, fillRectFig,
                new PinFigure(new PointD(x1, y1), pinRadius)
            };
        }
        /// <summary>
        /// Combines the arrows for several directions into one compound. Directions that produce no
        /// arrow are skipped, and null is returned if none produced any.
        /// </summary>
        public static CompoundFigure GetArrowDirectFigure(ICircuitDesign design, RectangleFigure ghostBndFig, List<Direction> dirList)
        {
            List<IFigure> figs = new List<IFigure>();
            foreach (var dir in dirList)
            {
                var arrowSegments = GetArrowDirectSegments(design, ghostBndFig, dir);
                if (arrowSegments == null) continue;
                figs.AddRange(arrowSegments);
            }

            if (figs.Count != 0) return new CompoundFigure(figs);
            return null;
        }

        public static CompoundFigure GetArrowDirectFigure(ICircuitDesign design, RectangleFigure ghostBndFig, Direction dir)
        {
            // Single-direction form; null when dir yields no segments.
            var segments = GetArrowDirectSegments(design, ghostBndFig, dir);
            if (segments != null) return new CompoundFigure(segments);
            return null;
        }
        /// <summary>
        /// Each arrow is a shaft half a grid step long leaving the snapped box edge at the centre
        /// line, plus two head strokes a quarter grid step back and to either side. For example,
        /// with a grid of 10 and a box from (0,0) to (20,10), Right gives a shaft from (20,5) to
        /// (25,5) and head strokes to (22.5,7.5) and (22.5,2.5).
        /// </summary>
        public static List<IFigure> GetArrowDirectSegments(ICircuitDesign design, RectangleFigure ghostBndFig,
            Direction dir)
        {
            List<IFigure> figs = new List<IFigure>();

            SegmentFigure seg1 = null;
            SegmentFigure seg2 = null;
            SegmentFigure seg3 = null;

            double gridSize = design.Sheet.GridStepX;
            // The centre line is taken from the unsnapped box, while the edges the arrow starts
            // from are snapped, so an off-grid box gets an arrow on its true centre line.
            double cx = ghostBndFig.X2 - ghostBndFig.Width / 2;
            double cy = ghostBndFig.Y2 - ghostBndFig.Height / 2;
            var x1 = GeometryUtil.SnapToGrid(ghostBndFig.X1, gridSize);
            var x2 = GeometryUtil.SnapToGrid(ghostBndFig.X2, gridSize);
            var y2 = GeometryUtil.SnapToGrid(ghostBndFig.Y2, gridSize);
            var y1 = GeometryUtil.SnapToGrid(ghostBndFig.Y1, gridSize);

            switch (dir)
            {
                case Direction.Left:
                    var leftStartPt = new PointD(x1, cy);
                    var leftEndPt = new PointD(leftStartPt.X - gridSize/2, leftStartPt.Y);
                    seg1 = new SegmentFigure(leftStartPt, leftEndPt);
                    seg2 = new SegmentFigure(leftEndPt, new PointD(leftEndPt.X + gridSize/4, leftEndPt.Y + gridSize/4));
                    seg3 = new SegmentFigure(leftEndPt, new PointD(leftEndPt.X + gridSize/4, leftEndPt.Y - gridSize/4));
                    break;
                case Direction.Right:
                    var rightStartPt = new PointD(x2, cy);
                    var rightEndPt = new PointD(rightStartPt.X + gridSize/2, rightStartPt.Y);
                    seg1 = new SegmentFigure(rightStartPt, rightEndPt);
                    seg2 = new SegmentFigure(rightEndPt, new PointD(rightEndPt.X - gridSize/4, rightEndPt.Y + gridSize/4));
                    seg3 = new SegmentFigure(rightEndPt, new PointD(rightEndPt.X - gridSize/4, rightEndPt.Y - gridSize/4));
                    break;
                case Direction.Up:
                    var upStartPt = new PointD(cx, y2);
                    var upEndPt = new PointD(upStartPt.X, upStartPt.Y + gridSize/2);
                    seg1 = new SegmentFigure(upStartPt, upEndPt);
                    seg2 = new SegmentFigure(upEndPt, new PointD(upEndPt.X + gridSize/4, upEndPt.Y - gridSize/4));
                    seg3 = new SegmentFigure(upEndPt, new PointD(upEndPt.X - gridSize/4, upEndPt.Y - gridSize/4));
                    break;
                case Direction.Down:
                    var underStartPt = new PointD(cx, y1);
                    var underEndPt = new PointD(underStartPt.X, underStartPt.Y - gridSize/2);
                    seg1 = new SegmentFigure(underStartPt, underEndPt);
                    seg2 = new SegmentFigure(underEndPt, new PointD(underEndPt.X + gridSize/4, underEndPt.Y + gridSize/4));
                    seg3 = new SegmentFigure(underEndPt, new PointD(underEndPt.X - gridSize/4, underEndPt.Y + gridSize/4));
                    break;
            }
            // Unknown or any unlisted direction leaves all three segments null and the method
            // returns null.
            if (seg1 != null) figs.Add(seg1);
            if (seg2 != null) figs.Add(seg2);
            if (seg3 != null) figs.Add(seg3);
            if (figs.Count != 0) return figs;
            return null;
        }
        
        /// <summary>
        /// Bounding rectangle of line segments from their endpoint extremes. Every element must be
        /// an ILineSegment, because the cast result is dereferenced without a check. For example,
        /// segments (0,0)–(10,0) and (10,0)–(10,5) give X 0–10 and Y 0–5, a 10×5 rectangle at
        /// (0,0).
        /// </summary>
        public static Rectangle2D Bound(List<IFigure> segments, double scale = 1)
        {
            double minx = Double.MaxValue;
            double maxx = Double.MinValue;
            double miny = Double.MaxValue;
            double maxy = Double.MinValue;

            foreach (var seg in segments)
            {
                ILineSegment lineSegment = seg as ILineSegment;
                if (lineSegment.X1 < minx) minx = lineSegment.X1;
                if (lineSegment.X2 < minx) minx = lineSegment.X2;
                if (lineSegment.X1 > maxx) maxx = lineSegment.X1;
                if (lineSegment.X2 > maxx) maxx = lineSegment.X2;
                if (lineSegment.Y1 < miny) miny = lineSegment.Y1;
                if (lineSegment.Y2 < miny) miny = lineSegment.Y2;
                if (lineSegment.Y1 > maxy) maxy = lineSegment.Y1;
                if (lineSegment.Y2 > maxy) maxy = lineSegment.Y2;
            }
            var rectangle = new Rectangle2D(minx, miny, maxx - minx, maxy - miny);
            // Scaling is applied after the extremes are found; the default factor 1 returns the
            // plain bound.
            rectangle.Scale(scale);
            return rectangle;
        }

        // lineSegment 를 입력받아 FitPlug And Device 의 각각 변에 넣느다.
        public static IFigure FitPlugEdge(IFigure edge, Direction dir, IRectangle2D fit)
        {
            // Stretches a copy of an edge across a fit box. Horizontal directions set the copy's Y
            // ends to the box bottom and top. Vertical directions set its X ends to the box right
            // and left. Unknown returns the copy unchanged. The copy must be a SegmentFigure, or
            // the property writes fail.
            var transform = edge.Copy();

            if (dir == Direction.Right || dir == Direction.Left)
            {
                (transform as SegmentFigure).Y2 = fit.Bottom;
                (transform as SegmentFigure).Y1 = fit.Top;
            }
            else if (dir == Direction.Up || dir == Direction.Down)
            {
                (transform as SegmentFigure).X2 = fit.Left;
                (transform as SegmentFigure).X1 = fit.Right;
            }

            return transform;
        }
        
        // Pin 배치 영역(Bound)을 반환해주는 코드
        public static Rectangle2D ExtractPinPlacementBound(IFigure pinOwnerFig, int subType)
        {
            // Returns the area pins may occupy inside a compound. For subtype 3003 (a jack), only
            // the straight segment children count, so the bracket lips are left out and the result
            // is the jack's inner box. For any other subtype, the whole FitBox is used.
            if (pinOwnerFig == null) return null;

            var compoundFigure = pinOwnerFig as CompoundFigure;
            if (compoundFigure == null) return null;

            if (subType == 3003)
            {
                List<IFigure> segments = new List<IFigure>();
                foreach (var f in compoundFigure.Figures)
                {
                    var segment = f as SegmentFigure;
                    if (segment == null) continue;
                    segments.Add(segment);
                }
                return Bound(segments);
            }
            else
            {
                return new Rectangle2D(compoundFigure.FitBox);
            }
        }
        /// <summary>
        /// Joins the straight segments of a plug and a jack into one bound covering the pair. Both
        /// arguments must be CompoundFigure instances, since neither cast is checked before use;
        /// arcs and polylines are ignored.
        /// </summary>
        public static Rectangle2D ExtractPinPlacementBoundFromInline(IFigure plugFig, IFigure jackFig)
        {
            var plugCompoundFigure = plugFig as CompoundFigure;
            var jackCompoundFigure = jackFig as CompoundFigure;
            List<IFigure> segments = new List<IFigure>();
            foreach (var f in plugCompoundFigure.Figures)
            {
                var segment = f as SegmentFigure;
                if (segment == null) continue;
                segments.Add(segment);
            }
            foreach (var f in jackCompoundFigure.Figures)
            {
                var segment = f as SegmentFigure;
                if (segment == null) continue;
                segments.Add(segment);
            }
            return Bound(segments);
        }

        /// <summary>
        /// Finds the first segment child whose previous and next children (wrapping around) are
        /// both arcs. In the plug layout built above, that is child 2, the rounded face: for a
        /// Right plug, the vertical line at x2 from y2−r to y1+r. Returns null when the figure is
        /// not a compound or has no such child.
        /// </summary>
        public static IFigure ExtractPinPlacementSegmentFromPlug(IFigure plugFig)
        {
            var plugCompoundFigure = plugFig as CompoundFigure;
            SegmentFigure segFig = null;
            if (plugCompoundFigure == null) return segFig;

            var bnd = plugCompoundFigure.FitBox;
            var childs = plugCompoundFigure.Figures.ToArray();
            for (int i = 0; i < childs.Length; i++)
            {
                // Index 0 wraps to the last child and the last index wraps to child 0, so the
                // children are treated as a closed ring.
                if (i == 0)
                {
                    if (childs[i] is SegmentFigure)
                    {
                        if (childs[childs.Length - 1] is ArcFigure && childs[i + 1] is ArcFigure)
                        {
                            segFig = childs[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else if (i == childs.Length - 1)
                {
                    if (childs[i] is SegmentFigure)
                    {
                        if (childs[i - 1] is ArcFigure && childs[0] is ArcFigure)
                        {
                            segFig = childs[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else
                {
                    if (childs[i] is SegmentFigure)
                    {
                        if (childs[i - 1] is ArcFigure && childs[i + 1] is ArcFigure)
                        {
                            segFig = childs[i] as SegmentFigure;
                            break;
                        }
                    }
                }
            }

            return segFig;

        }

        /// <summary>
        /// Same cyclic scan, but for a segment flanked by two segments. In the plug layout, that is
        /// child 5, the flat back edge: for a Right plug, the line at x1.
        /// GetPinFiguresOfSegmentFigures treats it as the plug's contact line.
        /// </summary>
        public static IFigure ExtractContactSegmentFromPlug(IFigure plugFig)
        {
            var plugCompoundFigure = plugFig as CompoundFigure;
            SegmentFigure segFig = null;
            if (plugCompoundFigure == null) return segFig;

            var childs = plugCompoundFigure.Figures.ToArray();
            for (int i = 0; i < childs.Length; i++)
            {
                if (i == 0)
                {
                    if (childs[i] is SegmentFigure)
                    {
                        if (childs[childs.Length-1] is SegmentFigure && childs[i + 1] is SegmentFigure)
                        {
                            segFig = childs[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else if (i == childs.Length - 1)
                {
                    if (childs[i] is SegmentFigure)
                    {
                        if (childs[i - 1] is SegmentFigure && childs[0] is SegmentFigure)
                        {
                            segFig = childs[i] as SegmentFigure;
                            break;
                        }
                    }
                }
                else
                {
                    if (childs[i] is SegmentFigure)
                    {
                        if (childs[i - 1] is SegmentFigure && childs[i + 1] is SegmentFigure)
                        {
                            segFig = childs[i] as SegmentFigure;
                            break;
                        }
                    }
                }
            }

            return segFig;
        }
        // 교차된 선이 없는 바운딩 BOX의 PIN FIGURE 리스트를 반환
        public static List<IFigure> ExtractPinPlacementSegmentFromCompoundFig(IFigure compoundFig, Direction dir)
        {
            // With Unknown, every segment child is returned. Otherwise, only the first matching
            // segment is returned, as a one-element list. Right picks a vertical segment at or
            // left of the FitBox centre (the left edge), Left the right edge, Up a horizontal edge
            // at or below the centre (the bottom), and Down the top. An empty list means no match.
            var pinPlacementSegFigs = new List<IFigure>();
            var compoundFigure = compoundFig as CompoundFigure;
            if (compoundFigure == null) return pinPlacementSegFigs;

            var childs = compoundFigure.Figures.ToArray();
            for (int i = 0; i < childs.Length; ++i)
            {
                if (!childs.IsValidIndex(i)) continue;
                var seg = childs[i] as SegmentFigure;
                if (seg == null) continue;

                double x1 = seg.X1;
                double y1 = seg.Y1;
                double x2 = seg.X2;
                double y2 = seg.Y2;
                // The centre comes from the whole compound's FitBox, so for a jack it includes the
                // lips, which stick out equally on both sides and leave the centre unchanged.
                double centerX = compoundFig.FitBox.CenterX;
                double centerY = compoundFig.FitBox.CenterY;

                switch (dir)
                {
                    case Direction.Unknown:
                        pinPlacementSegFigs.Add(seg);
                        break;
                    case Direction.Right:
                        if (GeometryUtil.AreEqual(x1, x2) && centerX >= x1)
                        {
                            var leftPinPlacementFigs = new List<IFigure> { seg };
                            return leftPinPlacementFigs;
                        }
                        break;
                    case Direction.Up:
                        if (GeometryUtil.AreEqual(y1, y2) && centerY >= y1)
                        {
                            var upPinPlacementFigs = new List<IFigure> { seg };
                            return upPinPlacementFigs;
                        }
                        break;
                    case Direction.Left:
                        if (GeometryUtil.AreEqual(x1, x2) && centerX <= x1)
                        {
                            var rightPinPlacementFigs = new List<IFigure> { seg };
                            return rightPinPlacementFigs;
                        }
                        break;
                    case Direction.Down:
                        if (GeometryUtil.AreEqual(y1, y2) && centerY <= y1)
                        {
                            var downPinPlacementFigs = new List<IFigure> { seg };
                            return downPinPlacementFigs;
                        }
                        break;
                }
            }
            return pinPlacementSegFigs;
        }

        // Pin Figure of Device 를 넘겨주는 코드 
        public static List<PinFigure> GetPinFiguresOfSegmentFigure(ICircuitDesign design, IFigure segment)
        {
            // Places candidate pins at grid points along one horizontal or vertical line. A grid
            // point is kept only if it lies at least 0.1 grid step inside both ends, so the line's
            // own endpoints (box corners) never get pins. A sloped line gets none.
            List<PinFigure> pinFigs = new List<PinFigure>();
            if (segment == null) return pinFigs;

            var line = segment as ILineSegment;
            if (line == null) return pinFigs;

            double margin = CircuitAppSettings.PinPixelRadius;
            double x1 = line.X1;
            double y1 = line.Y1;
            double x2 = line.X2;
            double y2 = line.Y2;

            double gridSize = design.Sheet.GridStepX;
            double offset = 0.1 * gridSize;

            // The ends are ordered first so that the stepping loops below always run upward.
            if (x1 > x2) GeometryUtil.Swap(ref x1, ref x2);
            if (y1 > y2) GeometryUtil.Swap(ref y1, ref y2);
            var pinPtList = new List<PointD>();

            // Vertical case. For example, with a grid of 10 and x=0 from y=0 to y=40, the grid
            // points are 0 through 40; the limits 1 and 39 keep 10, 20 and 30.
            if (GeometryUtil.AreEqual(x1, x2))
            {
                var endPos = GeometryUtil.SnapToGrid(y1, gridSize);
                var leastPos = GeometryUtil.SnapToGrid(y2, gridSize);
                while (endPos <= leastPos)
                {
                    pinPtList.Add(new PointD(x1, endPos));
                    endPos += gridSize;
                }

                var min = y1 + offset;
                var max = y2 - offset;
                foreach (var pt in pinPtList)
                {
                    if (min <= pt.Y && pt.Y <= max)
                    {
                        pinFigs.Add(new PinFigure(pt, margin));
                    }
                }

                // Vertical pins are reversed into top-to-bottom order (30, 20, 10), while
                // horizontal pins stay left to right. GetPinGroupOfOneToOneInline pairs plug and
                // jack pins by these indexes.
                pinFigs.Reverse();
            }

            pinPtList = new List<PointD>();
            if (GeometryUtil.AreEqual(y1, y2))
            {
                var endPos = GeometryUtil.SnapToGrid(x1, gridSize);
                var leastPos = GeometryUtil.SnapToGrid(x2, gridSize);
                while (endPos <= leastPos)
                {
                    pinPtList.Add(new PointD(endPos, y1));
                    endPos += gridSize;
                }

                var min = x1 + offset;
                var max = x2 - offset;
                foreach (var pt in pinPtList)
                {
                    if (min <= pt.X && pt.X <= max)
                    {
                        pinFigs.Add(new PinFigure(pt, margin));
                    }
                }
            }


            return pinFigs;
        }

        // 추천되는 Pin 만드는 코드임
        public static List<PinFigure> GetPinFiguresOfSegmentFigures(ICircuitDesign design, List<IFigure> segments, SchmConn parentSchm)
        {
            // Collects candidate pins from every segment. When a parent schematic is given, pins
            // touching any sibling plug's contact line, or covering any sibling contact circle's
            // centre, are removed.
            List<PinFigure> pinFigs = new List<PinFigure>();
            IFigure segment;
            foreach (var f in segments)
            {
                segment = f;
                pinFigs.AddRange(GetPinFiguresOfSegmentFigure(design, segment));
            }
            // With no candidates or no parent, the unfiltered list is returned.
            if (pinFigs.Count == 0 || parentSchm == null) return pinFigs;
            
            var contLayer = AppHelper.GetLayer(design, CircuitLayerCategory.CONTACT);
            var plugConnLayer = AppHelper.GetLayer(design, CircuitLayerCategory.PLUG_CONNECTOR);
            var segmentList = new List<ILineSegment>(); // Plug-Connector barcode 라인의 연접을 피하기 위해
            var circleList = new List<ICircle>(); // Contact 의 Circle 과 중첩되는 핀이 생기지 않게 하기 위한 핀
            // Each child id is looked up on both the plug-connector layer and the contact layer.
            foreach (var childKey in parentSchm.ChildIds.Keys)
            {
                IFigure tempFig1 = plugConnLayer.FindFigure(childKey);
                if (tempFig1 != null)
                {
                    segment = ExtractContactSegmentFromPlug(tempFig1);
                    // These continue statements also skip the contact-layer lookup for the same id
                    // when a plug figure was found but yielded no contact line.
                    if (segment == null) continue;
                    var lSeg = segment as ILineSegment;
                    if (lSeg == null) continue;
                    segmentList.Add(lSeg);
                }

                IFigure tempFig2 = contLayer.FindFigure(childKey);
                if (tempFig2 != null)
                {
                    ICircle cir = tempFig2 as ICircle;
                    if (cir == null) continue;
                    circleList.Add(cir);
                }
            }

            List<PinFigure> refinePinFigs = new List<PinFigure>();
            // A pin survives only if it meets no plug contact line and contains no contact-circle
            // centre; the order of the surviving pins is preserved.
            foreach (var pinFig in pinFigs)
            {
                bool isValid = true;
                foreach (var seg in segmentList)
                {
                    var segFig = seg;
                    if (CircuitCheckHelper.IsIntersectedWithSegment(design, pinFig, segFig))
                    {
                        isValid = false;
                        break;
                    }
                }

                foreach (var cir in circleList)
                {
                    var circle = cir;
                    var center = new PointD(circle.CenterX, circle.CenterY);
                    if (CircuitCheckHelper.IsPointInPinFigure(design, pinFig, center))
                    {
                        isValid = false;
                        break;
                    }
                }
                if (isValid) refinePinFigs.Add(pinFig);
            }
            return refinePinFigs;
        }

        // 일대일 INLINE PIN그룹을 만든다,추천되는 Pin을 넘겨주는 코드
        public static List<Pair<IFigure, IFigure>> GetPinGroupOfOneToOneInline(ICircuitDesign design, IFigure plugConnFigure,
            IFigure jackConnFigure, Direction plugDir)
        {
            // Pairs plug pins with jack pins one to one. The plug's pins come from its rounded
            // face. The jack's pins come from the edge facing the plug, chosen with the reversed
            // direction. Null is returned when the two counts differ.
            List<Pair<IFigure, IFigure>> inlinePinFigList = new List<Pair<IFigure, IFigure>>();
            Direction jackDir = plugDir.ReverseDirection();
            var plugPinPlacementFig = ExtractPinPlacementSegmentFromPlug(plugConnFigure);
            // The jack must yield at least one placement segment, because First() below is called
            // without a check.
            var jackPinPlacementFigs = ExtractPinPlacementSegmentFromCompoundFig(jackConnFigure, jackDir);
            var plugPinFigs = GetPinFiguresOfSegmentFigure(design, plugPinPlacementFig);
            var jackPinFigs = GetPinFiguresOfSegmentFigure(design, jackPinPlacementFigs.First());
            // For example, with a grid of 10, a plug corner radius of 5 and both connectors
            // spanning y 0–30: the plug face runs 5–25, so its pins fall within 6–24; the jack
            // edge runs 0–30, so its pins fall within 1–29. Both give pins at 10 and 20, and the
            // counts match.
            if (plugPinFigs.Count() != jackPinFigs.Count()) return null;
            for (int i = 0; i < plugPinFigs.Count(); ++i)
            {
                if (!plugPinFigs.IsValidIndex(i)) continue;
                Pair<IFigure, IFigure> pinFigs = new Pair<IFigure, IFigure>();
                pinFigs.FirstItem = plugPinFigs[i] as IFigure;
                // The pin figures themselves are marked category 1000 and stroked white; that
                // category is what GetSelectedPinFigs filters on.
                pinFigs.FirstItem.Category = 1000;
                pinFigs.FirstItem.StrokeColor = Color.White;


                pinFigs.SecondItem = jackPinFigs[i] as IFigure;
                pinFigs.SecondItem.Category = 1000;
                pinFigs.SecondItem.StrokeColor = Color.White;
                inlinePinFigList.Add(pinFigs);
            }
            return inlinePinFigList;
        }
        /// <summary>
        /// Returns the selected figures whose category is 1000, the pin category. Null is returned
        /// both when nothing is selected and when no selected figure is a pin.
        /// </summary>
        public static List<IFigure> GetSelectedPinFigs(ICircuitDesign design)
        {
            var selFigs = design.Presentor.SelectionService.SelectionFigures;
            if (selFigs.Count == 0) return null;
            var pinFigs =
                selFigs.Values.Where(f => f.Category == 1000).ToList();
            if (pinFigs.Count == 0) return null;
            return pinFigs;
        }

        /// <summary>
        /// Gathers the centres of the compound's arc children. If there are not exactly two, the
        /// FitBox width rounded to a whole number is returned. Exactly two arcs, or a figure that
        /// is not a compound, gives 0.
        /// </summary>
        public static double GetIndicator(IFigure f)
        {
            List<PointD> pts = new List<PointD>();
            var indiFig = f as CompoundFigure;
            if (indiFig == null) return 0;
            foreach (var mem in indiFig.Figures)
            {
                var arc = mem as ArcFigure;
                if (arc == null) continue;
                pts.Add(new PointD(arc.CenterX, arc.CenterY));
            }

            if (pts.Count != 2)
            {
                var width = Math.Round(f.FitBox.Width);
                var height = Math.Round(f.FitBox.Height);
                return width;
            }

            return 0;
        }

        /// <summary>
        /// With exactly two arc children, returns the distance between their centres. Otherwise it
        /// returns the longer FitBox side; for example, width 30 and height 10 give 30. A figure
        /// that is not a compound gives 0.
        /// </summary>
        public static double GetIndicatorPivotLineLength(IFigure f)
        {
            var indiFig = f as CompoundFigure;
            if (indiFig == null) return 0;

            List<PointD> pts = new List<PointD>();
            foreach (var mem in indiFig.Figures)
            {
                var arc = mem as ArcFigure;
                if (arc == null) continue;
                pts.Add(new PointD(arc.CenterX, arc.CenterY));
            }

            if (pts.Count != 2)
            {
                var width = f.FitBox.Width;
                var height = f.FitBox.Height;
                if (width > height) return width;
                return height;
            }


            return GeometryUtil.GetDistance(pts[0], pts[1]);

        }

        /// <summary>
        /// Takes the second endpoints (X2,Y2) of the compound's first and last children as the left
        /// and right pivots. Null is returned if either child is not a line segment.
        /// </summary>
        public static Pair<PointD, PointD> GetIndicatorPivotPoint(IFigure f)
        {
            var indiFig = f as CompoundFigure;
            if (indiFig == null) return null;

            var leftPart = indiFig.Figures.First() as ILineSegment;
            var rightPart = indiFig.Figures.Last() as ILineSegment;
            if (leftPart == null || rightPart == null) return null;

            PointD leftPoint = new PointD(leftPart.X2, leftPart.Y2);
            PointD rightPoint = new PointD(rightPart.X2, rightPart.Y2);
            return new Pair<PointD, PointD>(leftPoint, rightPoint);
        }

        /// <summary>
        /// Builds one closed border whose height leaves room for bands below it. The height loses
        /// two BorderIntervals, one BorderInterval plus NameInterval, and BorderSideTor. The bottom
        /// is raised by BorderInterval plus BorderInterval plus NameInterval plus BorderSideTor,
        /// and the top is one BorderInterval below the bottom plus that height. For example, with
        /// bh=100, BorderInterval=5, NameInterval=3 and BorderSideTor=2: the height is 80, the
        /// bottom 15 and the top 90.
        /// </summary>
        public static List<IFigure> GetFitToSymbolDrawingBorders(double bw, double bh)
        {
            var figs = new List<IFigure>();
            var loc = new Location();

            double borderW = bw;
            double borderH = bh - (SymbolDrawingSize.BorderInterval + SymbolDrawingSize.BorderInterval) -
                             (SymbolDrawingSize.BorderInterval + SymbolDrawingSize.NameInterval) -
                             SymbolDrawingSize.BorderSideTor;

            loc.Width = borderW;
            loc.Height = borderH;

            loc.Left = 0;
            loc.Right = loc.Left + borderW;
            loc.Bottom = 0 + SymbolDrawingSize.BorderInterval + (SymbolDrawingSize.BorderInterval + SymbolDrawingSize.NameInterval) +
                SymbolDrawingSize.BorderSideTor;
            loc.Top = loc.Bottom + borderH - SymbolDrawingSize.BorderInterval;

            PointD[] pts = new PointD[4]
            {
                new PointD(loc.Left, loc.Top), 
                new PointD(loc.Right, loc.Top),
                new PointD(loc.Right,loc.Bottom),
                new PointD(loc.Left,loc.Bottom)
            };


            // The true argument closes the four-point polyline, as the scale method's IsClosed
            // pass-through shows.
            PolylineFigure figBorder = new PolylineFigure(pts, true); // define border figure.
            figs.Add(figBorder);
            return figs;
        }
        /// <summary>
        /// Lays out a symbol drawing frame inside a bw×bh box at the origin. The outer rectangle
        /// comes from BorderInfo. A header line sits one BorderInterval below its top, a footer
        /// line one BorderInterval above its bottom, and a vertical divider splits the footer band
        /// in half. All frame lines are white and tagged with sysVarTags[0].
        /// </summary>
        public static List<IFigure> GetSymbolDrawingBorders(IViewHandler vh, double bw, double bh, List<string> sysVarTags)
        {
            var loc = new Location();

            loc.Width = bw;
            loc.Height = bh;

            loc.Left = 0;
            loc.Right = loc.Left + bw;
            loc.Bottom = 0;
            loc.Top = loc.Bottom + bh;

            BorderInfo borderInfo = new BorderInfo(loc);  // 경계선 Location 정의
            Location borderLoc = borderInfo.BorderLoc;

            List<IFigure> figs = new List<IFigure>();

            PointD[] pts = new PointD[4]
            {
                new PointD(borderLoc.Left, borderLoc.Top), 
                new PointD(borderLoc.Right, borderLoc.Top),
                new PointD(borderLoc.Right,borderLoc.Bottom),
                new PointD(borderLoc.Left,borderLoc.Bottom)
            };
            PolylineFigure figBorder = new PolylineFigure(pts, true){StrokeColor = Color.White}; // define border figure.
            // sysVarTags needs at least five entries: index 0 for the frame lines and indexes 1–4
            // for the texts placed in GetSymbolDrawingTexts.
            figBorder.Tag = sysVarTags[0];

            SegmentFigure segEdgeBorder = new SegmentFigure(
                new PointD(borderLoc.Left, borderLoc.Top - SymbolDrawingSize.BorderInterval),
                new PointD(borderLoc.Right, borderLoc.Top - SymbolDrawingSize.BorderInterval)){StrokeColor = Color.White};
            segEdgeBorder.Tag = sysVarTags[0];

            SegmentFigure segNameBorder = new SegmentFigure(
                new PointD(borderLoc.Left, borderLoc.Bottom + SymbolDrawingSize.BorderInterval),
                new PointD(borderLoc.Right, borderLoc.Bottom + SymbolDrawingSize.BorderInterval)){StrokeColor = Color.White};
            segNameBorder.Tag = sysVarTags[0];

            SegmentFigure segVerticalBorder = new SegmentFigure(
                new PointD((borderLoc.Left + borderLoc.Right) / 2, borderLoc.Bottom + SymbolDrawingSize.BorderInterval),
                new PointD((borderLoc.Left + borderLoc.Right) / 2, borderLoc.Bottom)){StrokeColor = Color.White};
            segVerticalBorder.SetBoundBoxes();
            segVerticalBorder.Tag = sysVarTags[0];

            figs.Add(figBorder);
            figs.Add(segEdgeBorder);
            figs.Add(segNameBorder);
            figs.Add(segVerticalBorder);

            IRectangle2D floFitBox = figBorder.FitBox;
            // The text bands are measured from the outer border's FitBox, so they line up with the
            // frame lines above.
            List<AlignBoxTextFigure> textFigs = GetSymbolDrawingTexts(vh, floFitBox, sysVarTags);
            if (textFigs != null) figs.AddRange(textFigs);

            return figs;
        }

        /// <summary>
        /// Lays out four text boxes, each one BorderInterval high. Series spans the full width in
        /// the header band. Customer PN and Vendor PN share the footer band as its left and right
        /// halves, matching the divider. Name sits just above the footer band, with a NameInterval
        /// gap between them.
        /// </summary>
        private static List<AlignBoxTextFigure> GetSymbolDrawingTexts(IViewHandler vh, IRectangle2D bndFig,
            List<string> sysVarTags)
        {
            var textFigs = new List<AlignBoxTextFigure>();

            double boundWidth = bndFig.Width;
            double height = SymbolDrawingSize.BorderInterval;
            double x1 = bndFig.Left;
            double y2 = bndFig.Top - height;

            //ㅁ 1. Series 기본 이름 정보 입력부
            var seriesBnd = new Rectangle2D(x1, y2, boundWidth, height);

            //ㅁ2. Customer PN 고객 Device 번호 입력부
            boundWidth = bndFig.Width * 0.5;
            y2 = bndFig.Bottom;
            var custBnd = new Rectangle2D(x1, y2, boundWidth, height);

            //ㅁ 3. Vendor PN 자사 Device 번호 입력부
            x1 += boundWidth;
            var vendorBnd = new Rectangle2D(x1, y2, boundWidth, height);

            //ㅁ 6.Device 이름 정보 출력부 - INSERT DEVICE NAME
            x1 = bndFig.Left;
            boundWidth = bndFig.Width;
            // The Name band starts one band height plus NameInterval above the border bottom,
            // which leaves the footer band and a gap beneath it.
            y2 += height + SymbolDrawingSize.NameInterval;
            var nameBnd = new Rectangle2D(x1, y2, boundWidth, height);

            // Tag indexes are not in layout order: Series gets 2, Customer 3, Vendor 4 and Name 1.
            var txtSeries = ABTF(vh, seriesBnd, "Series");
            txtSeries.Tag = sysVarTags[2];
            var txtCustomer = ABTF(vh, custBnd, "Customer PN");
            txtCustomer.Tag = sysVarTags[3];
            var txtVendor = ABTF(vh, vendorBnd, "Vendor PN");
            txtVendor.Tag = sysVarTags[4];
            var txtName = ABTF(vh, nameBnd, "Name");
            txtName.Tag = sysVarTags[1];

            textFigs.Add(txtSeries);
            textFigs.Add(txtCustomer);
            textFigs.Add(txtVendor);
            textFigs.Add(txtName);

            return textFigs;
        }

        /// <summary>
        /// Places a text figure so that it is centred in oBnd. It is created at the box's
        /// lower-left, measured through the view handler, then moved by the gap between the two
        /// centres. For example, a box centre of (50,10) and a measured centre of (20,8) give a
        /// move of (30,2).
        /// </summary>
        private static AlignBoxTextFigure ABTF(IViewHandler vh, Rectangle2D oBnd, string text)
        {
            var figText = new AlignBoxTextFigure(
                text,
                new PointD(oBnd.Left, oBnd.Bottom),
                SymbolDrawingSize.TxtHeight)
            {
                AlignCategory = 5
            };
            var fitbox = FigureItemUtil.GetTextBoundBox(figText, vh);
            // The measured box is stored before the move, so the move shifts a box that matches
            // the rendered text.
            figText.SetBoundBoxes(fitbox);
            var ov = new Vector2D(oBnd.CenterX - fitbox.CenterX, oBnd.CenterY - fitbox.CenterY);
            figText.Move(ov);


            // The alignment box is set to oBnd itself, not to the measured text box.
            figText.AlignBoxX1 = oBnd.X;
            figText.AlignBoxY1 = oBnd.Y;
            figText.AlignBoxX2 = oBnd.Right;
            figText.AlignBoxY2 = oBnd.Top;

            return figText;
        }

        /// <summary>
        /// Rebuilds a segment scaled about the origin; fig must be a SegmentFigure. For example,
        /// fx=2 and fy=0.5 turn (1,4)–(3,8) into (2,2)–(6,4). The category and stroke style are
        /// carried over.
        /// </summary>
        public static IFigure GetScaleSegmentFigure(IFigure fig, double fx, double fy)
        {
            var tf = fig as SegmentFigure;
            var org = GeometryUtil.SegmentToPointArray(tf);
            var npt = new PointD[org.Length];
            for (var i = 0; i < org.Length; i++)
            {
                npt[i].X = org[i].X * fx;
                npt[i].Y = org[i].Y * fy;
            }

            var x1 = npt[0].X;
            var y1 = npt[0].Y;
            var x2 = npt[1].X;
            var y2 = npt[1].Y;

            var newSeg = new SegmentFigure(x1, y1, x2, y2);
            newSeg.Category = tf.Category;
            newSeg.SetStrokeStyle(tf);
            return newSeg;
        }

        /// <summary>
        /// Scales each polyline point by fx and fy and keeps the closed flag, category and stroke;
        /// fig must be a PolylineFigure.
        /// </summary>
        public static IFigure GetScalePolylineFigure(IFigure fig, double fx, double fy)
        {
            var polyline = fig as PolylineFigure;
            var npt = new PointD[polyline.Points.Length];

            for (var i = 0; i < polyline.Points.Length; i++)
            {
                npt[i].X = polyline.Points[i].X * fx;
                npt[i].Y = polyline.Points[i].Y * fy;
            }

            var newPolyline = new PolylineFigure(npt, polyline.IsClosed);
            newPolyline.Category = polyline.Category;
            newPolyline.SetStrokeStyle(polyline);

            return newPolyline;
        }

        /// <summary>
        /// Scales the centre by both factors, the major radius by fx and the minor radius by fy,
        /// and keeps the rotation angle. fig must be an EllipseFigure.
        /// </summary>
        public static IFigure GetScaleEllipseFigure(IFigure fig, double fx, double fy)
        {
            var tf = fig as EllipseFigure;
            var org = new[] {new PointD(tf.CenterX, tf.CenterY)};

            var npt = new PointD[org.Length];
            for (var i = 0; i < org.Length; i++)
            {
                npt[i].X = org[i].X * fx;
                npt[i].Y = org[i].Y * fy;
            }

            var radiusX = tf.Major * fx;
            var radiusY = tf.Minor * fy;

            var newEllipse = new EllipseFigure(npt[0].X, npt[0].Y, radiusX, radiusY, tf.RotationAngle);
            newEllipse.Category = tf.Category;
            newEllipse.SetStrokeStyle(tf);

            return newEllipse;
        }

        /// <summary>
        /// The centre is scaled by both factors, but the radius only by fx, so the result stays a
        /// circle. A pin keeps the fixed PinPixelRadius at every scale. Any other ICircle returns
        /// null.
        /// </summary>
        public static IFigure GetScaleCircleFigure(IFigure fig, double fx, double fy)
        {
            var tf = fig as ICircle;
            var org = new[] { new PointD(tf.CenterX, tf.CenterY) };
            
            var r = tf.Radius * fx;
            var npt = new PointD[org.Length];
            for (var i = 0; i < org.Length; i++)
            {
                npt[i].X = org[i].X * fx;
                npt[i].Y = org[i].Y * fy;
            }

            if (tf is CircleFigure)
            {
                var cf = new CircleFigure(npt[0].X, npt[0].Y, r);
                cf.Category = fig.Category;
                cf.SetStrokeStyle(fig);
                cf.Tag = fig.Tag;
                return cf;
            }
            else if (tf is PinFigure)
            {
                var pf = new PinFigure(npt[0].X, npt[0].Y, CircuitAppSettings.PinPixelRadius);
                pf.Category = fig.Category;
                pf.SetStrokeStyle(fig);
                pf.Tag = fig.Tag;
                return pf;
            }
            return null;
        }

        /// <summary>
        /// Scales the arc's centre by both factors and its radius by fx only; the start and end
        /// angles are kept, so the arc stays circular.
        /// </summary>
        public static IFigure GetScaleArcFigure(IFigure fig, double fx, double fy)
        {
            var tf = fig as ArcFigure;
            var sa = tf.StartAngle;
            var ea = tf.EndAngle;
            var radius = tf.Radius * fx;

            var org = new[] { new PointD(tf.CenterX, tf.CenterY) };
            var npt = new PointD[org.Length];
            for (var i = 0; i < org.Length; i++)
            {
                npt[i].X = org[i].X * fx;
                npt[i].Y = org[i].Y * fy;
            }

            var newArc = new ArcFigure(npt[0].X, npt[0].Y, radius, sa, ea);
            newArc.Category = fig.Category;
            newArc.SetStrokeStyle(fig);

            return newArc;
        }

        /// <summary>
        /// Scales the text anchor and the four corners of its hit-test rectangle. The fit box of
        /// the scaled corners becomes both the FitBox and the VisibleBox. The text height is
        /// multiplied by fy while the width ratio, rotation and fill are kept; fig must be a
        /// TextFigure.
        /// </summary>
        public static IFigure GetScaleTextFigure(IFigure fig, double fx, double fy)
        {
            var tf = fig as TextFigure;
            var org = new[] { new PointD(tf.X, tf.Y) };
            for (var i = 0; i < org.Length; i++)
            {
                org[i].X *= fx;
                org[i].Y *= fy;
            }
            var pts = GeometryUtil.GetTextHitTestRect4Points(tf.FitBox);
            for (var i = 0; i < pts.Length; i++)
            {
                pts[i].X *= fx;
                pts[i].Y *= fy;
            }

            var oriH = tf.Height;
            var newH = oriH * fy;
            var oriFitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(pts));
            var newText = new TextFigure(tf.Text, tf.FontFamilyName, tf.FontStyle, org[0], newH)
            {
                FillColor = tf.FillColor,
                RotationAngle = tf.RotationAngle,
                FitBox = new Rectangle2D(oriFitBox),
                VisibleBox = new Rectangle2D(oriFitBox)
            };
            newText.FontWidthRatio = tf.FontWidthRatio;
            newText.Category = tf.Category;

            var txtTag = tf.Tag as string;
            // The tag is copied only when it is a non-empty string.
            if (!string.IsNullOrEmpty(txtTag)) newText.Tag = txtTag;
            return newText;
        }

        /// <summary>
        /// Scales every control point and rebuilds the spline with a null first argument, copying
        /// the category and stroke; fig must be a BezierSplineFigure.
        /// </summary>
        public static IFigure GetScaleBeizerSplineFigure(IFigure fig, double factorX, double factorY)
        {
            var tf = fig as BezierSplineFigure;
            var pts = new PointD[tf.Points.Length];

            for (var i = 0; i < tf.Points.Length; i++)
            {
                pts[i].X = tf.Points[i].X * factorX;
                pts[i].Y = tf.Points[i].Y * factorY;
            }

            var figure = new BezierSplineFigure(null, pts);
            figure.Category = tf.Category;
            figure.SetStrokeStyle(tf);

            return figure;
        }

        /// <summary>
        /// Any figure can be passed in, because only its FitBox is used. The lower-left and
        /// upper-right corners are scaled and a plain rectangle is built from them, so the figure's
        /// shape is replaced by its scaled bounding box. The category, stroke and tag are carried
        /// over.
        /// </summary>
        public static IFigure GetScaleRectangeFigure(IFigure fig, double factorX, double factorY)
        {
            var tf = fig.FitBox;
            var org = new[] { new PointD(tf.Left, tf.Bottom), new PointD(tf.Right, tf.Top) };

            for (var i = 0; i < org.Length; i++)
            {
                org[i].X *= factorX;
                org[i].Y *= factorY;
            }

            var x1 = org[0].X;
            var x2 = org[1].X;
            var y1 = org[0].Y;
            var y2 = org[1].Y;

            var figure = new RectangleFigure(x1, y1, x2, y2);
            figure.Category = fig.Category;
            figure.SetStrokeStyle(fig);
            figure.Tag = fig.Tag;

            return figure;
        }


    }
}
