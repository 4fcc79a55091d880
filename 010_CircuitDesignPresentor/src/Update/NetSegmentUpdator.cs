/*
 * Builds undo actions that toggle a dragged net segment between a straight line and a line with a
 * jump arc. Update reads the ghost figure of the segment's controller and compares it with the
 * other net segments on the schematic segment layer. If the ghost has an arc and no longer crosses
 * any of them, the arc is removed. If it is a straight line with exactly one clean orthogonal
 * crossing, an arc is added at that crossing. The result holds zero or one ChangeFigureAction, and
 * the caller runs it.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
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
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Update
{
    public class NetSegmentUpdator
    {
        private ICircuitDesign _design;
        protected double _tor;
        
        public NetSegmentUpdator(ICircuitDesign design)
        {
            _design = design;
            // Tolerance for treating a crossing as a segment endpoint: a tenth of the horizontal
            // grid step, so a grid step of 10 gives 1.0.
            _tor = design.Sheet.GridStepX * 0.1;
        }

        /// <summary>
        /// Returns an empty list when there is no ghost, the ghost is not a NetSegmentFigure, the
        /// arc still crosses something, or no single crossing is found.
        /// </summary>
        public List<AbstractAction> Update(IFigure figure)
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            
            // The ghost is the figure's shape during the edit; only ghosts of figures that have a
            // controller in the selection service are found.
            IFigure ghost = FindGhostFigure(figure);
            if (ghost == null) return actions;

            NetSegmentFigure gf = ghost as NetSegmentFigure;
            if (gf == null) return actions;

            ILayer segLyr = AppHelper.GetLayer(_design, 
                CircuitLayerCategory.SCHEMA_SEG);
            ISelectionService cureser = _design.Presentor.SelectionService;
            IFigureController controller = AppHelper.
                Controller(_design, figure.UniqueName);
            ControllerMaintainAction cma = null;
            // Candidates exclude every selected figure, so the dragged segment never tests against
            // itself.
            List<IFigure> figs = FindNetFigures();

            if (gf.ArcFigure != null)
            {
                //Change arc to line, unless the arc still crosses a segment
                bool crossed = false;
                foreach (IFigure f in figs)
                {
                    ILineSegment seg = f as ILineSegment;
                    if (seg == null) continue;
                    var crossPts = gf.ArcSegmentIntersectionPoints(seg.X1, seg.Y1, seg.X2, seg.Y2);
                    if (crossPts.Count > 0) crossed = true;
                }
                // One crossing with any candidate keeps the arc, so nothing changes.
                if (crossed) return actions;

                // A copy of the ghost is converted, which leaves the ghost itself untouched; the
                // action swaps the real figure for this copy.
                var ngf = gf.Copy() as NetSegmentFigure;
                ngf.ConvertLine();

                // When the figure has a controller, the maintain action is attached so the
                // controller can follow the replaced figure.
                if (controller != null)
                    cma = new ControllerMaintainAction(cureser, controller, figure, ngf);

                actions.Add(new ChangeFigureAction
                    (figure, ngf, segLyr, cureser, null) { ControllerMaintainAction = cma });
            }
            else
            {
                //Change line to jump

                double x1, y1, x2, y2;
                x1 = gf.X1;
                y1 = gf.Y1;
                x2 = gf.X2;
                y2 = gf.Y2;

                // A line whose direction GetCoordinate reports as NON gets no jump.
                var c = DirectionUtil.GetCoordinate(x1, y1, x2, y2);
                if (c == Coordinate.NON)
                    return actions;

                List<PointD> pds = new List<PointD>(); 
               
                foreach (IFigure f in figs)
                {
                    IFigure figure2 = f as IFigure;
                    NetSegmentFigure nf = figure2 as NetSegmentFigure;
                    if (nf == null) continue;
                    double x3, y3, x4, y4;
                    x3 = nf.X1;
                    y3 = nf.Y1;
                    x4 = nf.X2;
                    y4 = nf.Y2;

                    var cc = DirectionUtil.GetCoordinate(x3, y3, x4, y4);
                    // Only segments whose direction is orthogonal to the dragged line are
                    // considered for a jump.
                    if (!DirectionUtil.IsOrthogonal(c, cc))
                        continue;
                    // A segment that already jumps over this line with its own arc is skipped, so
                    // two arcs are not made at one crossing.
                    var arcPts = nf.ArcSegmentIntersectionPoints(x1, y1, x2, y2);
                    if (arcPts.Count > 0) continue;
                    PointD pd = IntersectionAlgorithm.SegmentSegment(
                        x1, y1, x2, y2, x3, y3, x4, y4);
                    if (pd.IsEmpty) continue;
                    // Crossings at the dragged line's own ends, within 0.0001, are connections,
                    // not jumps.
                    if (GeometryUtil.AreEqual(pd, new PointD(x1, y1), 0.0001)) continue;
                    if (GeometryUtil.AreEqual(pd, new PointD(x2, y2), 0.0001)) continue;
                    // Crossings within _tor of the other segment's ends are treated as T-junctions
                    // and skipped.
                    if (GeometryUtil.AreEqual(pd, new PointD(x3, y3), _tor)) continue;
                    if (GeometryUtil.AreEqual(pd, new PointD(x4, y4), _tor)) continue;
                    // The crossing is snapped before use, so the arc sits on a snap point.
                    var sd = AppHelper.GetSnapPoint(_design, pd);
                    pds.Add(sd);
                }
                // Zero crossings or two or more crossings both leave the line as it is.
                if (pds.Count != 1) //not accept complex intersection
                    return actions;

                JumpSegmentCreator jsc = new JumpSegmentCreator(
                    _design, EntityType.NET_SEG);

                // Builds segments from the line's two ends and the one crossing point; only the
                // arc figures among them are used below.
                List<IFigure> xfigs = jsc.CreateNetSegments(new PointD(x1, y1),
                    new PointD(x2, y2), pds);

                List<IFigure> xxfigs = FindArcFigures(xfigs);

                if (xxfigs.Count == 0)
                    return actions;

                // The first arc found is applied to a copy of the ghost, which becomes the
                // replacement figure.
                NetSegmentFigure yy = gf.Copy() as NetSegmentFigure;
                yy.ConvertArcLine(xxfigs[0]);

                if (controller != null)
                    cma = new ControllerMaintainAction(cureser, controller, figure, yy);

                actions.Add(new ChangeFigureAction
                    (figure, yy, segLyr, cureser, null) { ControllerMaintainAction = cma });
            }
            return actions;
        }
        private List<IFigure> FindArcFigures(List<IFigure> elements)
        {
            List<IFigure> aelements = new List<IFigure>();
            foreach (IFigure element in elements)
            {
                var f = element as NetSegmentFigure;
                if (f == null) continue;
                if (f.ArcFigure == null)
                    continue;

                aelements.Add(f.ArcFigure);
            }
            return aelements;
        }
        /// <summary>
        /// Collects figures on the schematic segment layer that are unselected and whose
        /// connectivity record has type NET_SEG; a missing layer gives an empty list.
        /// </summary>
        private List<IFigure> FindNetFigures() 
        {
            List<IFigure> figs = new List<IFigure>();
            ILayer layer = AppHelper.GetLayer(
                _design, CircuitLayerCategory.SCHEMA_SEG);
            if (layer == null) return figs;
            ISelectionService cureser = _design.Presentor.SelectionService;

            foreach (IFigure f in layer.Figures)
            {
                // Figures without a connectivity record, or with another type, are dropped as
                // well.
                if (cureser.SelectionFigures.ContainsKey(f.UniqueName)) continue;
                SchmConn con = FindQueries.Schm(_design, f.UniqueName);
                if (con == null) continue;

                if (!(con.Type).Equals((int)EntityType.NET_SEG)) continue;
                figs.Add(f);
            }

            return figs;
        }
        private IFigure FindGhostFigure(IFigure figure)
        {
            if (figure == null) return null;
            ISelectionService cureser = _design.Presentor.SelectionService;

            IFigure ghost = cureser.FigureControllers.
                ContainsKey(figure.UniqueName) ?  
                cureser.FigureControllers[figure.UniqueName].GhostFigure : null;
            
            return ghost;
        }
        
    }
}
