/*
 * Repositions the indicator figures of a multicore group after its wire segments change. Do climbs
 * from one segment to the multicore record and leaves in place any indicator that already crosses
 * the segments; that indicator's snapped centre becomes a preset point. Do then sorts the
 * remaining indicators into two lists. AddUpdatedIndicators runs four passes over those lists and
 * moves each indicator onto a grid position covered by at least two segment ranges, keeping clear
 * of preset and already used positions. The moved copies collect in an IndicatorReGenerator, whose
 * actions are recorded as one undo transaction before the view re-renders.
 */
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;

using LPoint = Lemonade.Mathmatics.PointD;
using CircuitDesignPackage;
using CircuitDesignPresentor.Edit;
using ZenbeNex;
using ZenbeNex.Command;
// using ZenbeNex.ConstraintRouter; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade;
// using Voyager; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Create;

namespace CircuitDesignPresentor.Etc
{
    public class IndicatorReArranger
    {
        /// <summary>
        /// Tolerance is one eighth of the horizontal grid step: with a grid of 10 it is 1.25.
        /// </summary>
        private const double TorScale = 0.125;

        private readonly ICircuitDesign _design;
        private readonly string _segmentId;

        public IndicatorReArranger(ICircuitDesign design, string segmentId)
        {
            _design = design;
            _segmentId = segmentId;
        }

        public bool Do()
        {
            // This is the only false return; every other exit, including the ones where nothing
            // moves, reports true.
            if (_design == null || string.IsNullOrEmpty(_segmentId))
                return false;

            // The segment's parent, then that parent's parent, is taken as the multicore record
            // that owns both the segment ids and the indicator ids.
            SchmConn scm = FindQueries.Schm(_design, _segmentId);

            SchmConn bdb = FindQueries.Schm(_design, scm.ParentId);

            SchmConn multicore = FindQueries.Schm(_design, bdb.ParentId);

            EntityType mt = (EntityType)multicore.Type;

            // The creator gets an empty figure list and serves here only as a helper for grouping
            // segments, bounding them and testing orientation.
            MulticoreCreator mc = new MulticoreCreator(_design, new List<IFigure>(), mt);
            List<string> originalSegments = new List<string>(multicore.ChildIds.Keys);
            List<string> indicators = new List<string>(multicore.MatchIds.Keys);
            
            if (indicators.Count == 0)
                return true;
            

            List<List<IFigure>> segmentGroups
                            = mc.WireSegmentGroups(originalSegments);

            List<IFigure> segments = mc.Segments(segmentGroups);

            Rectangle2D bnd = mc.Bound(segmentGroups, false);
            bool horiLongSegmentGbox = mc.HorizontalLong(bnd);

            IndicatorReGenInfo irinfo = new IndicatorReGenInfo(multicore.Id);

            IndicatorReGenerator irg = new IndicatorReGenerator(_design, irinfo, null);
            List<double> preSetPoints = new List<double>();

            

            // Only GridStepX is used, so snapping and tolerance use the same step on both axes.
            double orgX = _design.Sheet.GridStepX;
            double tor = orgX * TorScale;
            
            List<IFigure> orgIndicatorsCenterInBound = new List<IFigure>();
            List<IFigure> orgIndicatorsOutsideBound = new List<IFigure>();
            foreach (string iid in indicators)
            {
                // Indicators that cannot be found in the figure container are skipped and keep
                // their position.
                IFigure indiF = _design.Presentor.FigureContainer.FindFigure(iid);
                if (indiF == null)
                    continue;
                
                Pair<bool, ILineSegment> indicatorGeomInfo = irg.IndicatorGeomInfo(indiF, mt);
                IRectangle2D indicatorGeomBox = indiF.FitBox;
                double icx = indicatorGeomBox.CenterX;
                double icy = indicatorGeomBox.CenterY;
                // An indicator that touches the segment bounds and whose fit box border crosses a
                // segment stays where it is. It is marked as needing no update, and its snapped
                // centre Y (horizontal indicator) or X is reserved as a preset point so that moved
                // indicators keep away from it.
                if (bnd.Contains(indicatorGeomBox) ||
                    bnd.Contains(icx, icy) ||
                    bnd.Intersect(indicatorGeomBox))  // indicator's point inside bounding box
                {
                    if (Intersect(segmentGroups, indicatorGeomBox))
                    {
                        irg.NoNeedUpdatedIndicators.Add(indiF.UniqueName, 0);

                        double ix = GeometryUtil.SnapToGrid(indicatorGeomBox.CenterX, orgX);
                        double iy = GeometryUtil.SnapToGrid(indicatorGeomBox.CenterY, orgX);

                        if (indicatorGeomInfo.FirstItem)
                        {
                            preSetPoints.Add(iy); // Horizontal preset point
                        }
                        else
                        {
                            preSetPoints.Add(ix);
                        }

                        continue;
                    }
                }
                
                bool horiIndicatorAxis = indicatorGeomInfo.FirstItem;
                ILineSegment orgLs = indicatorGeomInfo.SecondItem;
                // An indicator goes to the first list when its line collapses to a point and the
                // bounds are not horizontally long, or when its line is real and its axis is
                // horizontal; every other indicator goes to the second list.
                if ((CloselyPoint(orgLs, tor)                        
                    && !horiLongSegmentGbox)
                    || (!CloselyPoint(orgLs, tor)
                    && horiIndicatorAxis))
                {
                    orgIndicatorsOutsideBound.Add(indiF);
                }
                else
                {
                    orgIndicatorsCenterInBound.Add(indiF);
                }
            }

            // Nothing to move: either every found indicator already crosses the segments, or none
            // was found.
            if (orgIndicatorsOutsideBound.Count == 0 && orgIndicatorsCenterInBound.Count == 0)
                return true;

            // The first list is tried on the horizontal axis first and the second list on the
            // vertical axis first. Each list then gets a pass on its other axis. A pass either
            // moves every indicator still pending or, when its axis has no shared position,
            // returns at once, so the later pass acts only as a fallback.
            AddUpdatedIndicators(segmentGroups, orgIndicatorsOutsideBound, preSetPoints, mt,
                                    bnd, irg, true);

            AddUpdatedIndicators(segmentGroups, orgIndicatorsCenterInBound, preSetPoints, mt,
                                    bnd, irg, false);

            AddUpdatedIndicators(segmentGroups, orgIndicatorsCenterInBound, preSetPoints, mt,
                                    bnd, irg, true);

            AddUpdatedIndicators(segmentGroups, orgIndicatorsOutsideBound, preSetPoints, mt,
                                    bnd, irg, false);

            // DoAction
            List<AbstractAction> ias = irg.Do();
            // No actions means nothing is recorded or redrawn, which still counts as success.
            if (ias.Count == 0)
                return true;

            ActionManager am = _design.ActionManager;

            using (Transaction transaction = Transaction.Create(am))
            {
                foreach (AbstractAction ia in ias)
                {
                    am.RecordAction(ia);
                }
            }
            _design.Presentor.View.RenderAll(true);

            return true;
        }

        /// <summary>
        /// Moves each indicator in orgIndicators that has no update yet onto the nearest free
        /// shared position along one axis. That indicator's other coordinate is set to the snapped
        /// centre of the bounds. usedPoints is local to this call, so positions chosen in an
        /// earlier pass do not block this pass; only the preset points carry across passes.
        /// </summary>
        private void AddUpdatedIndicators(List<List<IFigure>> segmentGroups,
                                        List<IFigure> orgIndicators,
                                        List<double> preSetPoints,
                                        EntityType mt,
                                        Rectangle2D bnd,
                                        IndicatorReGenerator irg,
                                        bool horiIndicatorAxis)
        {
            int total = orgIndicators.Count;
            if (total == 0)
                return;

            int completeCount = 0;
            foreach (IFigure orgF in orgIndicators)
            {
                if (irg.TobeUpdatedIndicators.ContainsKey(orgF.UniqueName))
                    completeCount++;
            }
            

            // The early return covers a list whose indicators were all placed by an earlier pass.
            if (total == completeCount)
                return;

            double gridSize = _design.Sheet.GridStepX;
            double tor = gridSize * TorScale;


            // haxis is the bounds' snapped centre on the fixed coordinate: Y when indicators slide
            // along X, and X when they slide along Y.
            double haxis = GeometryUtil.SnapToGrid(bnd.CenterY, gridSize);
            
            if (horiIndicatorAxis)
                haxis = GeometryUtil.SnapToGrid(bnd.CenterX, gridSize);

            
            // Positions are taken on the axis the indicators slide along, and only positions
            // shared by at least two segment ranges qualify. An empty result leaves this list for
            // the other-axis pass.
            List<double> collisionAxisPoints = SetupPoints(segmentGroups, !horiIndicatorAxis);
            List<double> multicollisions = ExtractMultiCollisions(collisionAxisPoints);
            if (multicollisions.Count == 0)
                return;

            List<double> usedPoints = new List<double>();
            foreach (IFigure orgF in orgIndicators)
            {
                if (irg.TobeUpdatedIndicators.ContainsKey(orgF.UniqueName))
                    continue;

                Pair<bool, ILineSegment> results = irg.IndicatorGeomInfo(orgF, mt);
                ILineSegment ls = results.SecondItem;
                double orgX = GeometryUtil.SnapToGrid(ls.CenterX, gridSize);
                double orgY = GeometryUtil.SnapToGrid(ls.CenterY, gridSize);

                double v = PivotPoint(orgX, orgY, horiIndicatorAxis);

                double c = ClosestSetupPoint(preSetPoints, usedPoints, multicollisions, v, tor);

                // Example, sliding along X with grid 10: centre (30,70), haxis 40, candidates
                // [30,40]. The nearest candidate is 30, giving the vector (0,-30) and a new centre
                // of (30,40). A second indicator at (30,90) finds 30 already used, takes 40 and
                // moves by (10,-50).
                Vector2D mv = MoveV(haxis, c, orgX, orgY, !horiIndicatorAxis);

                AddUpdatedIndicator(mv, irg, orgF);
                usedPoints.Add(c);
            }
        }

        private double PivotPoint(double x, double y, bool horiIndicatorAxis)
        {
            if (horiIndicatorAxis)
                return y;

            return x;
        }        

        /// <summary>
        /// Picks the candidate nearest v that is not within tor of any preset or already used
        /// point. Ties in distance come out in no fixed order, because List.Sort is not stable. The
        /// caller only calls this with a non-empty candidate list.
        /// </summary>
        private double ClosestSetupPoint(List<double> preSetPoints,
                                        List<double> addedPoints,                                        
                                        List<double> candidatePoints,                                        
                                        double v,                                        
                                        double tor)
        {
            int limit = candidatePoints.Count;
            List<Pair<double, double>> dps = new List<Pair<double, double>>();
            for (int index = 0; index < limit; index++)
            {
                double cp = candidatePoints[index];
                double d = Math.Abs(v - cp);
                dps.Add(new Pair<double, double>(d, cp));
            }

            dps.Sort(CompareDist);
            foreach (Pair<double, double> kvp in dps)
            {
                double p = kvp.SecondItem;
                if (CanPositioned(preSetPoints, p, tor)
                    && CanPositioned(addedPoints, p, tor))
                    return p;
            }

            // When every candidate is blocked, the middle entry of the ascending list is used;
            // with two candidates, index 1 is taken.
            double c = candidatePoints[limit / 2];
            return c;
        }

        /// <summary>
        /// Orders pairs by ascending distance, the first item of each pair.
        /// </summary>
        private int CompareDist(Pair<double, double> p1, Pair<double, double> p2)
        {
            double d1 = p1.FirstItem;
            double d2 = p2.FirstItem;

            if (d1 < d2)
                return -1;
            else if (d1 > d2)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// True when both ends of the line coincide within tor, so the indicator line is
        /// effectively a point: with tor 1.25, the line from (0,0) to (1,1) qualifies.
        /// </summary>
        private bool CloselyPoint(ILineSegment ls, double tor)
        {
            if (GeometryUtil.AreEqual(ls.X1, ls.X2, tor) &&
                GeometryUtil.AreEqual(ls.Y1, ls.Y2, tor))
                return true;

            return false;
        }

        /// <summary>
        /// Tests each segment against the four edges of the box. A segment lying wholly inside the
        /// box without crossing an edge does not count, and figures that are not line segments are
        /// ignored.
        /// </summary>
        private bool Intersect(List<List<IFigure>> segGroups, IRectangle2D bnd)
        {
            double left = bnd.Left;
            double right = bnd.Right;
            double top = bnd.Top;
            double bottom = bnd.Bottom;


            LineSegment b = new LineSegment(left, bottom, right, bottom);
            LineSegment r = new LineSegment(right, bottom, right, top);
            LineSegment t = new LineSegment(left, top, right, top);
            LineSegment l = new LineSegment(left, bottom, left, top);
            List<ILineSegment> bords = new List<ILineSegment>()
                                            {
                                                b,
                                                r,
                                                t,
                                                l
                                            };


            foreach (List<IFigure> segs in segGroups)
            {
                foreach (IFigure f in segs)
                {
                    ILineSegment ls = f as ILineSegment;
                    if (ls == null)
                        continue;

                    foreach (ILineSegment bord in bords)
                    {
                        if (Intersect(ls, bord))
                            return true;
                    }
                }
            }

            return false;
        }

        private bool Intersect(ILineSegment l1, ILineSegment l2)
        {
            return !IntersectionAlgorithm.SegmentSegment(l1.X1, l1.Y1, l1.X2, l1.Y2,
                                                            l2.X1, l2.Y1, l2.X2, l2.Y2).IsEmpty;
        }

        private bool IntersectAll(List<List<IFigure>> segGroups, double c, double v, bool horiLongSegmentGroupBox, IndicatorReGenerator irg)
        {
            int total = segGroups.Count;
            int collisionCount = 0;

            LPoint cp = new LPoint(v, c);
            if (!horiLongSegmentGroupBox)
                cp = new LPoint(c, v);

            Pair<Ray2D, Ray2D> rayPair = irg.RayPair(cp, !horiLongSegmentGroupBox);

            double tor = _design.Sheet.GridStepX * TorScale;

            foreach (List<IFigure> segs in segGroups)
            {
                foreach (IFigure f in segs)
                {
                    ILineSegment ls = f as ILineSegment;
                    if (ls == null)
                        continue;

                    Ray2D fr = rayPair.FirstItem;
                    Ray2D sr = rayPair.SecondItem;

                    LPoint ip = IntersectionAlgorithm.RayLineSegment(fr.Origin, fr.Direction,
                                                                        ls.X1, ls.Y1, ls.X2, ls.Y2,
                                                                        0.0001);

                    if (CanConsiderIntersect(ip, ls, tor))
                    {
                        collisionCount++;
                        continue;
                    }

                    ip = IntersectionAlgorithm.RayLineSegment(sr.Origin, sr.Direction,
                                                                        ls.X1, ls.Y1, ls.X2, ls.Y2,
                                                                        0.0001);

                    if (CanConsiderIntersect(ip, ls, tor))
                    {
                        collisionCount++;
                        continue;
                    }
                }
            }

            if (total == collisionCount || collisionCount >= 2)
                return true;

            return false;
        }

        private bool CanConsiderIntersect(LPoint ip, ILineSegment ls, double tor)
        {
            if (ip.IsEmpty)
                return false;

            if (GeometryUtil.AreEqual(new LPoint(ls.X1, ls.Y1), ip, tor))
                return false;

            if (GeometryUtil.AreEqual(new LPoint(ls.X2, ls.Y2), ip, tor))
                return false;

            return true;

        }

        /// <summary>
        /// Returns the shift that puts the indicator centre (icx,icy) at the target. When
        /// horiCollisionAxis is true, the target is (v, c), with v the chosen position along X.
        /// Otherwise the target is (c, v), with v along Y. The caller passes haxis as c and the
        /// chosen position as v.
        /// </summary>
        private Vector2D MoveV(double c, double v, double icx, double icy, bool horiCollisionAxis)
        {
            if (horiCollisionAxis)
            {
                return new Vector2D(v - icx, c - icy);

            }

            return new Vector2D(c - icx, v - icy);
        }

        private void AddUpdatedIndicator(Vector2D mv, IndicatorReGenerator irg, IFigure orgIndiF)
        {
            // The copy keeps the original unique name so the regenerator can match it to the
            // figure it replaces. The first placement recorded for a name wins.
            IFigure copyF = orgIndiF.Copy();
            copyF.UniqueName = orgIndiF.UniqueName;
            copyF.Move(mv);
            
            if (!irg.TobeUpdatedIndicators.ContainsKey(orgIndiF.UniqueName))
                irg.TobeUpdatedIndicators.Add(orgIndiF.UniqueName, copyF);
        }


        /// <summary>
        /// Collects grid positions along X (horiCollisionAxis) or Y for every segment, kept one
        /// grid step away from each end, then sorts them ascending. Example with grid 10: X ranges
        /// 0–50 and 20–60 give 10,20,30,40 and 30,40,50.
        /// </summary>
        private List<double> SetupPoints(List<List<IFigure>> segmentGroups, bool horiCollisionAxis)
        {
            double gridSize = _design.Sheet.GridStepX;
            double tor = gridSize * TorScale;
            List<double> usablePoints = new List<double>();
            foreach (List<IFigure> srs in segmentGroups)
            {
                foreach (IFigure f in srs)
                {
                    ILineSegment ls = f as ILineSegment;
                    if (ls == null)
                        continue;
                    
                    double start = ls.X1;
                    double end = ls.X2;
                    
                    if (!horiCollisionAxis)
                    {
                        start = ls.Y1;
                        end = ls.Y2;
                    }

                    // Swapping makes start the lower end, whatever direction the segment was drawn
                    // in.
                    if (start > end)
                        UsefulUtil.Swap(ref start, ref end);

                    start = start + gridSize;
                    end = end - gridSize;

                    // A segment shorter than two grid steps gives no point.
                    if (start > end + tor)
                        continue;

                    // A segment exactly two grid steps long gives a single position, added once.
                    if (GeometryUtil.AreEqual(start, end, tor))
                    {
                        usablePoints.Add(start);
                        continue;
                    }
                    
                    usablePoints.Add(start);
                    double i = start + gridSize;
                    // The loop stops tor short of end so the end position is not added twice.
                    for (; i < end - tor; i = i + gridSize)
                    {
                        usablePoints.Add(i);
                    }
                    usablePoints.Add(end);

                }
            }


            usablePoints.Sort();

            return usablePoints;
        }

        /// <summary>
        /// Expects a sorted list and returns each value that appears at least twice, once per
        /// value. The fixed tolerance 0.0001 is used here, not the grid tolerance. Example:
        /// 10,20,30,30,40,40,50 gives 30 and 40.
        /// </summary>
        private List<double> ExtractMultiCollisions(List<double> sps)
        {
            List<double> usablePoints = new List<double>();
            int limit = sps.Count;
            for (int i = 0; i < limit; i++)
            {
                double f = sps[i];
                
                int j = i + 1;
                bool multicollision = false;
                while (j < limit)
                {
                    double next = sps[j];
                    if (GeometryUtil.AreEqual(f, next, 0.0001))
                    {
                        multicollision = true;
                        j++;
                    }
                    else
                        break;
                }
                
                if (multicollision)
                {                    
                    // Skipping to the last equal entry keeps a repeated value from being added
                    // again.
                    i = j - 1;
                    usablePoints.Add(f);
                }
            }

            return usablePoints;
        }

        /// <summary>
        /// False as soon as any point in ps lies within tor of p.
        /// </summary>
        private bool CanPositioned(List<double> ps, double p, double tor)
        {
            foreach (double _p in ps)
            {
                if (GeometryUtil.AreEqual(p, _p, tor))
                    return false;
            }

            return true;
        }
    }
}
