/*
 * Finds where a point lands on a device, plug or jack figure's pin edge. HitPoint looks up the
 * figure's schematic record and picks a candidate edge by its kind: a side of a device's fit box,
 * a plug's pin placement segment, or, for an inline jack, the side that faces its matched plug. An
 * edge counts when a circle of radius one tenth of the grid step around the point meets it. The
 * point is then moved onto that edge, with the coordinate along the edge snapped to grid. It is
 * returned only if it still lies on the segment; otherwise the result is PointD.Empty.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Collision
{
    public class IntersectPinPointChecker
    {
        private readonly ICircuitDesign _design;
        private readonly IFigure _figure;
        /// <summary>
        /// HitPoint overwrites _point, so a second call starts from the already adjusted point
        /// rather than the one passed in.
        /// </summary>
        private PointD _point;
        private double _grid;
        private double _tor;
        private double _minTor;

        public IntersectPinPointChecker(ICircuitDesign design, IFigure f, PointD p)
        {
            _design = design;
            _figure = f;
            _point = p;
            _grid = _design.Sheet.GridStepX;
            // This is the hit radius for edge tests: with a GridStepX of 5, _tor is 0.5. _minTor
            // is based on the application's minimum grid and is used only for the corner test.
            _tor = _grid * 0.1;
            _minTor = CircuitAppSettings.MinGrid * 0.1;
        }

        public PointD HitPoint()
        {
            if (_figure == null)
                return PointD.Empty;

            SchmConn schm = FindQueries.Schm(_design,_figure.UniqueName);
            Pair<Direction, ILineSegment> pr = null;
            // Some kinds leave pr null, which yields PointD.Empty: an inline Connector that is
            // neither Plug nor Jack, NotPlug, and any kind not listed here.
            switch (schm.Type)
            {
                case CircuitKinds.Device:
                    pr = ContactLineSegmentToDevice(_figure, _point);
                    break;
                case CircuitKinds.Connector:
                case CircuitKinds.Plug:
                case CircuitKinds.Jack:
                    if (schm.Inline)
                    {
                        if (schm.Type == CircuitKinds.Plug)
                            pr = ContactLineSegmentToPlug(_figure, _point);
                        if (schm.Type == CircuitKinds.Jack)
                            pr = ContactLineSegmentToJack(_figure, _point);
                    }
                    else
                    {
                        // A connector, plug or jack that is not inline is always handled like a
                        // plug, so its pin placement segment is what gets tested.
                        pr = ContactLineSegmentToPlug(_figure, _point);
                    }
                    break;
                case CircuitKinds.NotPlug:
                    break;
            }
            if (pr == null)
                return PointD.Empty;

            // On a vertical edge X is set to the edge's X1 and Y is snapped to grid; horizontal
            // edges swap the roles.
            if (pr.FirstItem == Direction.Left || pr.FirstItem == Direction.Right)
            {
                _point.X = pr.SecondItem.X1;
                _point.Y = GeometryUtil.SnapToGrid(_point.Y, _grid);
            }

            if (pr.FirstItem == Direction.Bottom || pr.FirstItem == Direction.Top)
            {
                _point.X = GeometryUtil.SnapToGrid(_point.X, _grid);
                _point.Y = pr.SecondItem.Y1;
            }

            // The adjusted point is accepted only if it still lies within the edge's span after
            // the axis swap and snapping.
            if (CircuitCheckHelper.IsPointOnSegmentRange(_point, pr.SecondItem,false))
                return _point;

            return PointD.Empty;
        }

        /// <summary>
        /// Tests the fit box edges in the order left, right, top, bottom (Get4Points gives bottom left,
        /// top left, top right, bottom right); the first edge within tolerance wins.
        /// </summary>
        private Pair<Direction,ILineSegment> ContactLineSegmentToDevice(IFigure f, PointD p)
        {
            IRect rect=new RectangleFigure(f.FitBox);
            PointD[] pts = GeometryUtil.Get4Points(rect);

            for (int i = 0; i < 4; i++)
            {
                PointD thePoint = pts[i];
                // A point within _minTor of a corner in both X and Y returns null, so a corner hit
                // never picks an edge.
                if (GeometryUtil.AreEqual(thePoint.X, p.X,_minTor) 
                    && GeometryUtil.AreEqual(thePoint.Y, p.Y,_minTor))
                {
                    return null;
                }
            }
            PointD pResult1 = PointD.Empty;
            PointD pResult2 = PointD.Empty;
            // Only the true/false result of each SegmentCircleIntersection call is used, and the
            // intersection points are never read. For example, a point 0.3 from the left edge with
            // _tor at 0.5 matches Left before right, top or bottom are tried.
            if (IntersectionAlgorithm.SegmentCircleIntersection(pts[0],pts[1], p, _tor, ref pResult1, ref pResult2))
                return new Pair<Direction, ILineSegment>(Direction.Left, new LineSegment(pts[0], pts[1]));

            if (IntersectionAlgorithm.SegmentCircleIntersection(pts[3],pts[2], p, _tor, ref pResult1, ref pResult2))
                return new Pair<Direction, ILineSegment>(Direction.Right, new LineSegment(pts[3], pts[2]));

            if (IntersectionAlgorithm.SegmentCircleIntersection(pts[1],pts[2], p, _tor, ref pResult1, ref pResult2))
                return new Pair<Direction, ILineSegment>(Direction.Top, new LineSegment(pts[1], pts[2]));

            if (IntersectionAlgorithm.SegmentCircleIntersection(pts[0], pts[3], p, _tor, ref pResult1, ref pResult2))
                return new Pair<Direction, ILineSegment>(Direction.Bottom, new LineSegment(pts[0], pts[3]));

            return null;
        }

        private Pair<Direction, ILineSegment> ContactLineSegmentToPlug(IFigure f, PointD p)
        {
            // The plug's pin placement segment is the only candidate edge. The returned direction
            // comes from the plug's orientation, not from which side the point was near.
            ILineSegment pinPlacement = GeometryHelper.ExtractPinPlacementSegmentFromPlug(f) as ILineSegment;
            PointD lineStartPos = new PointD(pinPlacement.X1, pinPlacement.Y1);
            PointD lineEndPos = new PointD(pinPlacement.X2, pinPlacement.Y2);

            PointD pReuslt1 = PointD.Empty;
            PointD pResult2 = PointD.Empty;
            if (!IntersectionAlgorithm.SegmentCircleIntersection(lineStartPos, lineEndPos, p,_tor,ref pReuslt1,ref pResult2))
                return null;

            Direction dir = DirectionUtil.GetPlugDirection(f);
            return new Pair<Direction, ILineSegment> (dir,pinPlacement);
        }

        private Pair<Direction, ILineSegment> ContactLineSegmentToJack(IFigure f, PointD p)
        {
            SchmConn schm = FindQueries.Schm(_design,f.UniqueName);
            if (!schm.Inline)
                return null;

            // Uses the first matched id only; a jack with no matched plug yet has no pin edge.
            if (schm.MatchIds.Count == 0)
                return null;
            SchmConn toSchm = FindQueries.Schm(_design,schm.MatchIds.Keys.First());
            if (toSchm == null)
                return null;
            // The matched plug is looked up on the plug model layer. GetRealFig may swap it for a
            // ghost figure, and the direction is read from the figure it returns.
            IFigure toPlug = CircuitFindHelper.FindFigure(_design, toSchm.Id, CircuitLayerCategory.PlugModelObjLayer);
            IFigure realFig = GetRealFig(toPlug);
            if (realFig == null)
            {
                return null;
            }

            Direction plugDir = DirectionUtil.GetPlugDirection(realFig);
            // The jack's candidate side is the reverse of the plug's direction. Only the first
            // segment extracted for that side is tested.
            Direction dir = DirectionUtil.ReverseDirection(plugDir);
            List<IFigure>pFigs=GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(f,dir);
            if (pFigs.Count == 0)
                return null;

            ILineSegment pinPlacement = pFigs[0] as ILineSegment;
            PointD lineStartPos = new PointD(pinPlacement.X1, pinPlacement.Y1);
            PointD lineEndPos = new PointD(pinPlacement.X2, pinPlacement.Y2);

            PointD pReuslt1 = PointD.Empty;
            PointD pResult2 = PointD.Empty;
            if (!IntersectionAlgorithm.SegmentCircleIntersection(lineStartPos, lineEndPos, p, _tor, ref pReuslt1, ref pResult2))
                return null;

            return new Pair<Direction, ILineSegment>(dir, pinPlacement);
        }

        private IFigure GetRealFig(IFigure fig)
        {
            if (fig == null)
                return null;

            ISelectionService ss = _design.Presentor.SelectionService;
            // A figure that has a controller in the selection service is replaced by that
            // controller's GhostFigure; any other figure is returned unchanged.
            var realFigure = ss.FigureControllers.ContainsKey(fig.UniqueName)
                ? ss.FigureControllers[fig.UniqueName].GhostFigure
                : fig;

            return realFigure;
        }
    }
}
