/*
 * Rebuilds a net segment from its ghost figure by switching it between a plain line and a line
 * with an arc, depending on how the ghost crosses unselected net segments. If the ghost already
 * has an arc and crosses no other line, Update replaces the figure with a line version. If it is a
 * straight segment crossing exactly one orthogonal net at an interior point, it asks
 * JumpSegmentCreator for segments and uses the first arc produced. Each result is a single
 * ChangeFigureAction, paired with a ControllerMaintainAction when a controller exists. Any other
 * situation returns an empty list.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Update
{
    public class NetSegmentUpdator
    {
        private ICircuitDesign _design;
        protected double _tor;
        public NetSegmentUpdator(ICircuitDesign design)
        {
            _design = design;
            // Tolerance equals one tenth of the horizontal grid step; a grid step of 10 gives 1.0.
            // It is used to match crossings against the other net's endpoints.
            _tor = design.Sheet.GridStepX * 0.1;
        }

        public List<AbstractAction> Update(IFigure figure)
        {
            var ret = new List<AbstractAction>();
            // Without a ghost, or when the ghost is not a NetSegmentFigure, no action is produced.
            var ghost = FindGhostFigure(figure);
            if (ghost == null)
                return ret;
            NetSegmentFigure segFig = ghost as NetSegmentFigure;
            if (segFig == null)
                return ret;
            var layer = AppHelper.GetLayer(_design, CircuitLayerCategory.NetLine);
            var ss = _design.Presentor.SelectionService;
            var controller = AppHelper.Controller(_design, figure.UniqueName);
            ControllerMaintainAction action = null;
            // Only unselected net segments are taken as crossing candidates.
            var netFigures = FindNetFigures();
            //for Arch NetSegment
            if (segFig.ArcFigure != null)
            {
                bool doNothing = false;
                // A crossing with any single line keeps the arc, so the figure is left unchanged.
                foreach (var f in netFigures)
                {
                    ILineSegment lineSeg = f as ILineSegment;
                    if (lineSeg == null)
                        continue;
                    var intersectionPts = segFig.ArcSegmentIntersectionPoints(lineSeg.X1, lineSeg.Y1, lineSeg.X2, lineSeg.Y2);
                    if (intersectionPts.Count > 0)
                        doNothing = true;
                }
                if (doNothing)
                    return ret;
                
                // ConvertLine is applied to the object that Copy returns, and that object becomes
                // the replacement for figure on the net layer.
                NetSegmentFigure newSeg = ((BaseFigure)segFig).Copy() as NetSegmentFigure;
                newSeg.ConvertLine();
                if (controller != null)
                    action = new ControllerMaintainAction(ss, controller, figure, newSeg);
                var changeAction = new ChangeFigureAction(figure, newSeg, layer, ss)
                {
                    ControllerMaintainAction = action,
                };
                ret.Add(changeAction);
            }
            else //for line NetSegment
            {
                double x1 = segFig.X1;
                double y1 = segFig.Y1;
                double x2 = segFig.X2;
                double y2 = segFig.Y2;
                var cd = DirectionUtil.GetCoordinate(x1,y1,x2,y2);
                // Segments whose direction DirectionUtil reports as Coordinate.None get no arc.
                if (cd == Coordinate.None)
                    return ret;
                List<PointD> intersectionPts = new List<PointD>();

                foreach (var f in netFigures)
                {
                    var net = f as NetSegmentFigure;
                    if (net == null)
                        continue;
                    var netCd = DirectionUtil.GetCoordinate(net.X1, net.Y1, net.X2, net.Y2);
                    bool isOrthogonal = DirectionUtil.IsOrthogonal(cd, netCd);
                    if (!isOrthogonal) // both of them should be orthogonal
                        continue;
                    var netIntersectionPts =
                        net.ArcSegmentIntersectionPoints(x1, y1, x2, y2); //first exclude net.ArcSegment
                    // A net whose arc part already meets the ghost line is not counted as a
                    // crossing.
                    if (netIntersectionPts.Count > 0)
                        continue;
                    var intersectionPt = IntersectionAlgorithm.SegmentSegment(x1, y1, x2, y2, net.X1, net.Y1, net.X2, net.Y2);
                    if (intersectionPt.IsEmpty)
                        continue;

                    // Crossings at the ghost's own endpoints use a tight 0.0001 tolerance, while
                    // those near the other net's endpoints use _tor. In both cases only interior
                    // crossings remain.
                    if (GeometryUtil.AreEqual(intersectionPt, new PointD(x1,y1), 0.0001))
                        continue;
                    if (GeometryUtil.AreEqual(intersectionPt, new PointD(x2,y2), 0.0001))
                        continue;
                    if (GeometryUtil.AreEqual(intersectionPt, new PointD(net.X1, net.Y1), _tor))
                        continue; 
                    if (GeometryUtil.AreEqual(intersectionPt, new PointD(net.X2, net.Y2), _tor))
                        continue;
                    // The crossing point is snapped to the grid before it is passed to the
                    // creator.
                    var gridPt = AppHelper.GetSnapPoint(_design, intersectionPt);
                    intersectionPts.Add(gridPt);
                }

                // Zero crossings or several crossings both leave the segment unchanged; only one
                // crossing produces an arc.
                if (intersectionPts.Count != 1)
                    return ret;
                JumpSegmentCreator creator = new JumpSegmentCreator(_design,EntityType.NetSegment);
                var returnedFigs = creator.CreateNetSegments(new PointD(x1,y1), new PointD(x2,y2),
                    intersectionPts);
                // Only the first arc that comes out of the created segments is used for
                // ConvertArcLine.
                var arcFigures = FindArcFigures(returnedFigs);
                if (arcFigures.Count == 0)
                    return ret;
                var newNetSeg = ((BaseFigure)segFig).Copy() as NetSegmentFigure;
                newNetSeg.ConvertArcLine(arcFigures[0]);
                if (controller != null)
                    action = new ControllerMaintainAction(ss, controller, figure, newNetSeg);
                var changeAction = new ChangeFigureAction(figure, newNetSeg, layer, ss)
                {
                    ControllerMaintainAction = action,
                };
                ret.Add(changeAction);

            }
            return ret;
        }

        /// <summary>
        /// Keeps the non-null ArcFigure of each NetSegmentFigure in input order; other figure types
        /// are ignored.
        /// </summary>
        private List<IFigure> FindArcFigures(List<IFigure> elements)
        {
            List<IFigure> ret = new List<IFigure>();
            foreach (var fig in elements)
            {
                NetSegmentFigure segmentFigure = fig as NetSegmentFigure;
                if (segmentFigure == null)
                    continue;
                if (segmentFigure.ArcFigure == null)
                    continue;
                ret.Add(segmentFigure.ArcFigure);
            }

            return ret;
        }

        /// <summary>
        /// Returns figures on the NetLine layer whose record type is NetSegment and which are not
        /// selected. The list is empty when the layer is missing.
        /// </summary>
        private List<IFigure> FindNetFigures()
        {
            List<IFigure> ret = new List<IFigure>();
            var layer = AppHelper.GetLayer(_design, CircuitLayerCategory.NetLine);
            if (layer == null)
                return ret;
            var ss = _design.Presentor.SelectionService;
            foreach (IFigure figure in layer.Figures)
            {
                if (ss.SelectionFigures.ContainsKey(figure.UniqueName))
                    continue;
                var schm = FindQueries.Schm(_design, figure.UniqueName);
                if (schm == null)
                    continue;
                if (!schm.Type.Equals(EntityType.NetSegment))
                    continue;
                ret.Add(figure);
            }

            return ret;
        }
        /// <summary>
        /// The ghost is the GhostFigure of the selection service's controller stored under the
        /// figure's unique name. It is null when the figure is null or no such controller exists.
        /// </summary>
        private IFigure FindGhostFigure(IFigure figure)
        {
            if (figure == null)
                return null;
            var ss = _design.Presentor.SelectionService;
            var ghost = ss.FigureControllers.ContainsKey(figure.UniqueName) ? ss.FigureControllers[figure.UniqueName].GhostFigure : null;
            return ghost;
        }

    }
}
