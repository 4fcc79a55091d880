/*
 * Moves the indicator figures of a multicore entity onto free grid positions along its wire
 * segments. Do climbs two parent levels from the segment id, collects the entity's wire segment
 * groups and their bounding box, and sorts each indicator into a kept set, a parallel set or an
 * orthogonal set. A kept indicator, one whose box a wire crosses, only reserves its snapped
 * coordinate in preSetPoints. The others go through AddUpdatedIndicators, which draws candidate
 * points from SetupPoints and ExtractMultiCollisions and queues a moved copy in the
 * IndicatorReGenerator. The generator's actions are then recorded on the design's ActionManager
 * and the view is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using GL = Lemonade.Mathmatics;
using Lemonade.Mathmatics;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using GuiLabs.Undo;
using CircuitDesignPresentor.Create;

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// Holds only the design and segment id; all working state is local to Do, so each call starts
    /// fresh.
    /// </summary>
    public class IndicatorReArranger
    {
        readonly ICircuitDesign _design;
        readonly string _segmentId;
        /// <summary>
        /// Every tolerance here is GridStepX * 0.125, so a 10-unit grid gives 1.25 for comparing
        /// coordinates, endpoints and occupied points.
        /// </summary>
        const double TorScale = 0.125;

        public IndicatorReArranger(ICircuitDesign design, string segmentId)
        {
            _design = design;
            _segmentId = segmentId;
        }

        /// <summary>
        /// Returns false only when the design or segment id is missing; every other exit, including
        /// no indicators or nothing to move, returns true.
        /// </summary>
        public bool Do()
        {
            if (_design == null || string.IsNullOrEmpty(_segmentId))
                return false;

            // The segment's grandparent (schmC) supplies both the wire layers (ChildIds keys) and
            // the indicators (MatchIds keys); its type drives MulticoreCreator and the generator's
            // geometry queries.
            var schmA = FindQueries.Schm(_design, _segmentId);
            var schmB = FindQueries.Schm(_design, schmA.ParentId);
            var schmC = FindQueries.Schm(_design, schmB.ParentId);
            var mt = (EntityType)schmC.Type;

            MulticoreCreator mc = new MulticoreCreator(_design, new List<IFigure>(), mt);

            List<string> laysInSchmC = new List<string>(schmC.ChildIds.Keys);
            List<string> laysInSchmT = new List<string>(schmC.MatchIds.Keys);

            if (laysInSchmT.Count == 0)
                return true;

            List<List<IFigure>> segmentGroups = mc.WireSegmentGroups(laysInSchmC);
            List<IFigure> segments = mc.Segments(segmentGroups);            
            // bnd encloses all wire segment groups; the HorizontalLong result on it later decides
            // where point-like indicators go.
            Rectangle2D bnd = mc.Bound(segmentGroups, false);
            bool longSegmentGroupBoxHori = mc.HorizontalLong(bnd);                 

            IndicatorReGenInfo info = new IndicatorReGenInfo(schmC.Id);
            IndicatorReGenerator irg = new IndicatorReGenerator(_design, info, null);
           
            // Snapped coordinates of indicators that stay put; ClosestSetupPoint rejects any
            // candidate within tor of these.
            List<double> preSetPoints = new List<double>();
            double gridSpaceX = _design.Sheet.GridStepX;
            double tor = gridSpaceX * TorScale;

            List<IFigure> indicsToOrthNeighbors = new List<IFigure>();
            List<IFigure> indicsToParallelNeighbors = new List<IFigure>();

            foreach (var orgIndiId in laysInSchmT)
            {
                IFigure fo = _design.Presentor.FigureContainer.FindFigure(orgIndiId);
                if (fo == null)
                    continue;

                // FirstItem tells whether the indicator is horizontal, SecondItem is its reference
                // segment; both come from the generator for this entity type.
                Pair<bool, ILineSegment> gInfo = irg.IndicatorGeomInfo(fo, mt);
                IRectangle2D indiBox = fo.FitBox;
                double indiCx = indiBox.CenterX;
                double indiCy = indiBox.CenterY;
                bool indiHorz = gInfo.FirstItem; 

                ILineSegment fs = gInfo.SecondItem;
               
                // Touching the wire box is not enough to keep an indicator: a wire segment must
                // also cross one of the indicator box's four edges.
                if (bnd.Contains(indiBox) || bnd.Contains(indiCx, indiCy) || bnd.Intersect(indiBox)) 
                {
                    if (Intersect(segmentGroups, indiBox))                   
                     
                    {
                        // Marks this indicator as one the generator need not update.
                        irg.NoNeedUpdatedIndicators.Add(fo.UniqueName, 0);

                        // Both coordinates are snapped with GridStepX; a horizontal indicator
                        // reserves its Y, a vertical one its X.
                        double indiCx_s = GeometryUtil.SnapToGrid(indiBox.CenterX, gridSpaceX);
                        double indiCy_s = GeometryUtil.SnapToGrid(indiBox.CenterY, gridSpaceX);

                        // ok, we should not re-arrange the position of indicator
                        if (indiHorz)
                        {
                            preSetPoints.Add(indiCy_s);
                        }
                        else 
                        { 
                            preSetPoints.Add(indiCx_s);
                        }
                        continue;
                    }
                }

                bool onLongSegmentGroupBox = indiHorz;
                ILineSegment refSegOnBox = fs;
                bool closelyP = false;
                // A reference segment collapsed to a point has no direction, so it follows the
                // wire box: parallel list when the box is not horizontally long. Otherwise
                // horizontal indicators go to the parallel list and vertical ones to the
                // orthogonal list.
                if (CloselyPoint(refSegOnBox, tor))
                    closelyP = !longSegmentGroupBoxHori;
                else
                {
                    closelyP = onLongSegmentGroupBox;
                }

                if (closelyP)
                    indicsToParallelNeighbors.Add(fo);
                else
                    indicsToOrthNeighbors.Add(fo);                                  
            }

            if (indicsToParallelNeighbors.Count == 0 && indicsToOrthNeighbors.Count == 0)
                return true;
     

            // Parallel indicators are placed with horiIndicatorAxis true, orthogonal ones with
            // false. A call queues every indicator it does not skip, so once a list is handled all
            // its names are in TobeUpdatedIndicators and the later call on the same list returns
            // at its count check.
            AddUpdatedIndicators(segmentGroups, indicsToParallelNeighbors, preSetPoints, mt, bnd, irg, true);
            AddUpdatedIndicators(segmentGroups, indicsToOrthNeighbors, preSetPoints, mt, bnd, irg, false);
            AddUpdatedIndicators(segmentGroups, indicsToOrthNeighbors, preSetPoints, mt, bnd, irg, true);
            AddUpdatedIndicators(segmentGroups, indicsToParallelNeighbors, preSetPoints, mt, bnd, irg, false);

            // everything finished,
            List<AbstractAction> actions = irg.Do();
            // The generator turns the queued copies into actions; an empty list means no figure
            // changes, so nothing is recorded or redrawn.
            if (actions.Count == 0)
                return true;

            ActionManager actionMgr = _design.ActionManager;
            // Recording inside one Transaction groups all indicator moves; the transaction is
            // committed when the using block disposes it.
            using (Transaction.Create(actionMgr))         
            {                
                foreach (var ac in actions)
                {
                    actionMgr.RecordAction(ac);
                }
            }

            _design.Presentor.View.RenderAll(true);
            return true;
        }

        /// <summary>
        /// Queues a moved copy of each indicator not yet queued. With horiIndicatorAxis true the
        /// indicator's reference center gets the box's snapped center X and a Y chosen among
        /// candidates; with false it gets the snapped center Y and a chosen X.
        /// </summary>
        void AddUpdatedIndicators(List<List<IFigure>> segmentGroups, List<IFigure> orgIndicators, List<double> preSetPoints,
            EntityType mt, Rectangle2D bnd, IndicatorReGenerator irg, bool horiIndicatorAxis)
        {            
            // for remaining indicators which can not be position properly,
            // they should be placed in the middle of the segmentGroupBox in an order!
            int cnt = orgIndicators.Count;
            if (cnt == 0)
            {
                return;
            }

            // If every indicator in the list is already queued there is nothing left to place.
            int containedCnt = 0;
            foreach (var x in orgIndicators)
            {
                if (irg.TobeUpdatedIndicators.ContainsKey(x.UniqueName))
                    containedCnt++;
            }
            if (cnt == containedCnt)
                return;
            

            double grid  = _design.Sheet.GridStepX;
            double tor = grid * TorScale;

            // tor consider that the origin of canvas is very likely on a snap grid ...
            double c = GeometryUtil.SnapToGrid(bnd.CenterY, grid);
            if (horiIndicatorAxis)
                   c = GeometryUtil.SnapToGrid(bnd.CenterX, grid);
            
            // Candidates are only the values that occur at least twice among all setup points; a
            // value produced once is never offered.
            List<double> spointsPrime = SetupPoints(segmentGroups, !horiIndicatorAxis);
            List<double> collisions = ExtractMultiCollisions(spointsPrime);
            // Points taken by earlier indicators in this call, so two of them are not put within
            // tor of each other.
            List<double> addedPoints = new List<double>();
            foreach (IFigure orgIndiF in orgIndicators)
            {                
                if (irg.TobeUpdatedIndicators.ContainsKey(orgIndiF.UniqueName))
                    continue;
                
                Pair< bool, ILineSegment> gInfo = irg.IndicatorGeomInfo(orgIndiF, mt);
                ILineSegment refSegOnBox = gInfo.SecondItem;
                
                double refSegOnBoxCx_s = GeometryUtil.SnapToGrid(refSegOnBox.CenterX, grid);
                double refSegOnBoxCy_s = GeometryUtil.SnapToGrid(refSegOnBox.CenterY, grid);

                // The reference center's coordinate along the chosen axis, used to rank candidates
                // by distance.
                double v = PivotPoint(refSegOnBoxCx_s, refSegOnBoxCy_s, horiIndicatorAxis);

                double closestSp = ClosestSetupPoint(preSetPoints, addedPoints, collisions, v, tor);

                // Example with horiIndicatorAxis false: c=100, closestSp=40 and reference center
                // (30,90) give MoveV(100,40,30,90,true) = (10,10), carrying the center to
                // (40,100).
                Vector2D moveV = MoveV(c, closestSp, refSegOnBoxCx_s, refSegOnBoxCy_s, !horiIndicatorAxis);
                AddUpdatedIndicator(moveV, irg, orgIndiF);

                // A fallback point is recorded too, so later indicators still avoid it.
                addedPoints.Add(closestSp);
            }

        }

        /// <summary>
        /// Y when horiIndicatorAxis is true, otherwise X.
        /// </summary>
        double PivotPoint(double x, double y, bool horiIndicatorAxis)
        {
            if (horiIndicatorAxis)
                return y;
            
            return x;
        }

        /// <summary>
        /// Ranks candidates by distance to v and returns the nearest one not within tor of any
        /// preset or added point. Example: v=22, candidates [20,30,40], preset [20], tor 1.25 gives
        /// 30. If all are taken it returns the middle candidate even if occupied.
        /// </summary>
        double ClosestSetupPoint(List<double> preSetPoints, List<double> addedPoints, List<double> candidatePoints, double v, double tor)
        {
            int cnt = candidatePoints.Count;
            List<Pair<double, double>> distPairs = new List<Pair<double, double>>();
            for (int i = 0; i < cnt; i++)
            {
                double cp = candidatePoints[i];
                double dist = Math.Abs(v - cp);                
                distPairs.Add(new Pair<double, double>(dist, cp));
            }            

            distPairs.Sort(CompareDist);

            foreach (var p in distPairs)
            {
                double d = p.SecondItem;

                if (CanPositioned(preSetPoints, d, tor) && CanPositioned(addedPoints, d, tor))
                    return d;
            }

            // just return a point in the middle, or the indicator's own point when there are no
            // candidates
            double cc = cnt == 0 ? v : candidatePoints[cnt / 2];
            return cc;
        }

        /// <summary>
        /// Orders pairs by ascending distance (FirstItem); equal distances compare as 0.
        /// </summary>
        int CompareDist(Pair<double, double> p1, Pair<double, double> p2)
        {
            double d1 = p1.FirstItem;
            double d2 = p2.FirstItem;

            if (d1 < d2)
                return -1;

            else if (d1 > d2)
                return 1;

            return 0;
        }

        /// <summary>
        /// True when both endpoints coincide within tor on X and on Y, so the segment is
        /// effectively a point.
        /// </summary>
        bool CloselyPoint(ILineSegment ls, double tor)
        {
            if (GeometryUtil.AreEqual(ls.X1, ls.X2, tor) && GeometryUtil.AreEqual(ls.Y1, ls.Y2, tor))
                return true;

            return false;
        }

        /// <summary>
        /// True if any line segment in the groups crosses an edge of the box; a segment lying
        /// wholly inside the box without touching an edge does not count.
        /// </summary>
        bool Intersect(List<List<IFigure>> segGroups, IRectangle2D bnd)
        {
            double l = bnd.Left;
            double r = bnd.Right;
            double t = bnd.Top;
            double b = bnd.Bottom;

            // Bottom, right, top and left edges, built from the box corners.
            LineSegment bl = new LineSegment(l, b, r, b);
            LineSegment br = new LineSegment(r, b, r, t);
            LineSegment tr = new LineSegment(l, t, r, t);
            LineSegment tl = new LineSegment(l, b, l, t);

            List<ILineSegment> boundaries = new List<ILineSegment>() { bl, br, tr, tl };

            foreach (var g in segGroups)
            {
                foreach (var f in g)
                {
                    var ls = f as ILineSegment;
                    if (ls == null)
                        continue;

                    foreach (var bo in boundaries)
                    {
                        if (Intersect(ls, bo))
                            return true;
                    }                    
                }
            }

            return false;
        }

        /// <summary>
        /// A non-empty result from SegmentSegment means the two segments meet.
        /// </summary>
        bool Intersect(ILineSegment l1, ILineSegment l2)
        {
            if (!IntersectionAlgorithm.SegmentSegment(l1.X1, l1.Y1, l1.X2, l1.Y2, l2.X1, l2.Y1, l2.X2, l2.Y2).IsEmpty)
                return true;

            return false;
        }
        
        /// <summary>
        /// Counts wire segments that either ray of irg.RayPair crosses away from their endpoints.
        /// Returns true when that count equals the number of groups or is at least 2; the count is
        /// per segment while fToorgSize counts groups.
        /// </summary>
        bool IntersectAll(List<List<IFigure>> segGroups, double c, double v, bool horiLongSegmentGroupBox, IndicatorReGenerator irg)
        {
            int fToorgSize = segGroups.Count;
            int notinGroupCnt = 0;

            // (v, c) for a horizontally long box, (c, v) otherwise.
            PointD cPoint = new PointD(v, c);
            if (!horiLongSegmentGroupBox)
                cPoint = new PointD(c, v);

            Pair<Ray2D, Ray2D> rays = irg.RayPair(cPoint, !horiLongSegmentGroupBox);
            double grid = _design.Sheet.GridStepX;
            double tor = grid * TorScale;
            
            foreach (var g in segGroups)
            {                
                foreach (var f in g)
                {
                    var ls = f as ILineSegment;
                    if (ls == null)
                        continue;

                    Ray2D hleft = rays.FirstItem;
                    Ray2D hright = rays.SecondItem;

                    // Each segment is counted once at most: a hit by the first ray skips the test
                    // of the second.
                    PointD ip = IntersectionAlgorithm.RayLineSegment(hleft.Origin, hleft.Direction, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.0001);
                    if (CanConsiderIntersect(ip, ls, tor))
                    {
                        notinGroupCnt++;
                        continue;
                    }

                    ip = IntersectionAlgorithm.RayLineSegment(hright.Origin, hright.Direction, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.0001);
                    if (CanConsiderIntersect(ip, ls, tor))
                    {
                        notinGroupCnt++;
                        continue;
                    }
                }
            }

            if (notinGroupCnt == fToorgSize || notinGroupCnt >= 2)
                return true;

            return false;            
        }

        /// <summary>
        /// A hit within tor of either endpoint is treated as merely touching the segment, not
        /// crossing it.
        /// </summary>
        bool CanConsiderIntersect(PointD ip, ILineSegment ls, double tor)
        {
            if (ip.IsEmpty)
                return false;

            if (GeometryUtil.AreEqual(new PointD(ls.X1, ls.Y1), ip, tor))
                return false;

            if (GeometryUtil.AreEqual(new PointD(ls.X2, ls.Y2), ip, tor))
                return false;

            return true;
        }

        /// <summary>
        /// Returns the vector that moves (icx, icy) to (v, c) when horiCollisionAxis is true,
        /// otherwise to (c, v).
        /// </summary>
        Vector2D MoveV(double c, double v, double icx, double icy, bool horiCollisionAxis)
        {
            if (horiCollisionAxis)
            {
                return new Vector2D(v - icx, c - icy);
            }

            return new Vector2D(c - icx, v - icy);
        }

        /// <summary>
        /// The copy keeps the original's UniqueName and is stored under that name; if the name is
        /// already queued the earlier copy wins and this one is dropped.
        /// </summary>
        void AddUpdatedIndicator(Vector2D mv, IndicatorReGenerator irg, IFigure orgIndiF)
        {
            IFigure f = orgIndiF.Copy();
            f.UniqueName = orgIndiF.UniqueName;
            f.Move(mv);

            if (!irg.TobeUpdatedIndicators.ContainsKey(orgIndiF.UniqueName))
                irg.TobeUpdatedIndicators.Add(orgIndiF.UniqueName, f);
        }

        /// <summary>
        /// Lists grid-spaced positions along each line segment, on X when horiCollisionAxis is true
        /// and on Y otherwise, all sorted together.
        /// </summary>
        List<double> SetupPoints(List<List<IFigure>> segmentGroups, bool horiCollisionAxis)
        {
            // Y coordinates are also stepped with GridStepX.
            double gridSpaceY = _design.Sheet.GridStepX;
            double tor = gridSpaceY * TorScale;            

            List<double> setupPoints = new List<double>();

            foreach (var g in segmentGroups)
            {
                foreach (var f in g)
                {
                    var ls = f as ILineSegment;
                    if (ls == null)
                        continue;

                    
                    double begin = ls.X1;
                    double end = ls.X2;

                    
                    if (!horiCollisionAxis)
                    {
                        begin = ls.Y1;
                        end = ls.Y2;
                    }
                    

                    if (begin > end)
                        UsefulUtil.Swap(ref begin, ref end);

                    // Each end is pulled in by one grid step. Example with grid 10, tor 1.25 and a
                    // segment from 0 to 50: begin 10, end 40, points 10, 20, 30, 40. A segment
                    // shorter than two steps leaves begin above end; both are still added.
                    begin += gridSpaceY;
                    end -= gridSpaceY;

                    // in case of small geometry, just set up a single point!
                    // otherwise, split the line in equally taighted points
                    if (GeometryUtil.AreEqual(begin, end, tor))
                    {
                        setupPoints.Add(begin);
                    }
                    else
                    {
                        setupPoints.Add(begin);
                        for (double currePoint = begin + gridSpaceY; currePoint < end - tor; currePoint += gridSpaceY)
                        {
                            setupPoints.Add(currePoint);
                        }
                        setupPoints.Add(end);
                    }
                }
            }

            // Sorting is needed because ExtractMultiCollisions only compares neighbouring values.
            setupPoints.Sort();
            
            return setupPoints;
        }

        /// <summary>
        /// Returns one value per run of equal neighbours (within 0.0001) in the sorted list; [10,
        /// 20, 20, 30, 30, 30] gives [20, 30].
        /// </summary>
        List<double> ExtractMultiCollisions(List<double> sps)
        {
            List<double> multiCollisionPoints = new List<double>();
            int cnt = sps.Count;
            for (int i = 0; i < cnt; i++)
            {
                double currp = sps[i];
                int nextId = i + 1;
                bool multiple = false;
                while (nextId < cnt)
                {
                    double nextp = sps[nextId];
                    if (GeometryUtil.AreEqual(currp, nextp, 0.0001))
                    {
                        multiple = true;
                        nextId++;
                    }
                    else
                        break;
                }
                
                if (multiple)
                {
                    // Jumps to the run's last element so the loop's increment resumes after the
                    // run.
                    i = nextId - 1;
                    multiCollisionPoints.Add(currp);
                }
            }

            return multiCollisionPoints;
        }

        /// <summary>
        /// False when p lies within tor of any point in ps; an empty list always allows it.
        /// </summary>
        bool CanPositioned(List<double> ps, double p, double tor)
        {
            foreach (double s in ps)
            {
                if (GeometryUtil.AreEqual(p, s, tor))
                    return false;
            }

            return true;
        }
    }
}
