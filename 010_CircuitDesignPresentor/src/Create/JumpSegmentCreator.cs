/*
 * Splits a straight, axis-aligned net line into figures that hop over crossing points. Each
 * crossing becomes a half-circle arc, and the line is rebuilt as alternating straight
 * NetSegmentFigures and arc-carrying NetSegmentFigures. CreateNetSegments drives the work:
 * AnglePair picks the arc angles from the line's angle, SortIntersectionPoints orders and
 * de-duplicates crossings along the travel direction, and SwapPoint orients each arc's ends so
 * consecutive pieces join end to start. Every produced figure gets the creator's entity type as
 * its category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Util;
using ZenbeNex.Util;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.Create
{
    public class JumpSegmentCreator
    {
        #region Field
        protected ICircuitDesign _design;
        protected EntityType _type;
        /// <summary>
        /// Radius of every jump arc, three quarters of the sheet's horizontal grid step; a grid
        /// step of 4 gives 3.
        /// </summary>
        protected double _torRadius;
        #endregion
        public JumpSegmentCreator(ICircuitDesign design, EntityType type)
        {
            _design = design;
            _type = type;
            _torRadius = design.Sheet.GridStepX * 0.75;
        }

        /// <summary>
        /// Returns the pieces in order from sp to ep. With n distinct crossings the list holds 2n+1
        /// figures: a straight lead-in and an arc piece per crossing, then one straight piece to
        /// ep. No crossings gives one straight segment, and a line that is neither horizontal nor
        /// vertical gives an empty list.
        /// </summary>
        public List<IFigure> CreateNetSegments(PointD sp, PointD ep, List<PointD> intersectionPoints)
        {
            List<IFigure> figList = new List<IFigure>();
            if (intersectionPoints.Count == 0)
            {
                figList.Add(NetSegment(sp, ep, null)); 
                return figList;
            }

            
            // A null pair means the line is off-axis, so no jump is drawn.
            Pair<double,double> angles = AnglePair(sp, ep);
            if(angles == null) return figList;

            Direction dir = DirectionUtil.GetOrthogonalDirection(sp, ep);
            
            // Jump할 지점을 dir에 따라 정렬 시킴
            List<PointD> jumpPoints = SortIntersectionPoints(intersectionPoints, dir);
            List<ArcFigure> arcFigList = new List<ArcFigure>();
            foreach (PointD pt in jumpPoints)
            {
                ArcFigure arcF = new ArcFigure(pt.X, pt.Y, _torRadius, angles.FirstItem, angles.SecondItem);
                arcF.Category = (int)_type;
                arcFigList.Add(arcF);
            }

            PointD startPoint = new PointD(sp);
            // Only after the last arc, recognized by UniqueName, is the closing segment to ep
            // appended; each earlier arc instead moves the start of the next straight piece to its
            // own end point.
            ArcFigure lastArcF = arcFigList.Last();
            foreach (ArcFigure arcF in arcFigList)
            {
                PointD arcStartPt = new PointD(arcF.StartPoint);
                PointD arcEndPt = new PointD(arcF.EndPoint);

                // Arc start and end follow the arc's angles, not the travel direction, so they are
                // reordered here; otherwise a lead-in would join the far end of its arc.
                SwapPoint(ref arcStartPt, ref arcEndPt, dir);

                figList.Add(NetSegment(startPoint, arcStartPt, null));
                figList.Add(NetSegment(arcStartPt, arcEndPt, arcF));
                if (!arcF.UniqueName.Equals(lastArcF.UniqueName))
                {
                    startPoint = new PointD(arcEndPt);
                }
                else
                {
                    figList.Add(NetSegment(arcEndPt, ep, null));
                }
            }

            return figList;
        }

        /// <summary>
        /// Both points are passed as new PointD instances, and the name is overridden only when a
        /// non-empty one is given.
        /// </summary>
        private IFigure NetSegment(PointD sp, PointD ep, ArcFigure arcF, string uniqueName = "")
        {
            NetSegmentFigure fig = new NetSegmentFigure(new PointD(sp), new PointD(ep), arcF);
            fig.Category = (int)_type;
            if(!string.IsNullOrEmpty(uniqueName))
                fig.UniqueName = uniqueName;
            return fig;
        }

        private Pair<double,double> AnglePair(PointD sp, PointD ep)
        {
            double ang = GeometryUtil.GetAngle(sp.X, sp.Y, ep.X, ep.Y);
            int angle1, angle2;
            if (ang.AreEqual(0,0.0001))
            {
                angle1 = 180; angle2 = 0;
                return new Pair<double,double>(angle1,angle2);
            }
            else if (ang.AreEqual(90,0.0001))
            {
                angle1 = 270; angle2 = 90;
                return new Pair<double,double>(angle1,angle2);
            }
            else if (ang.AreEqual(180,0.0001))
            {
                angle1 = 0; angle2 = 180;
                return new Pair<double,double>(angle1,angle2);
            }
            else if (ang.AreEqual(270,0.0001))
            {
                angle1 = 90; angle2 = 270;
                return new Pair<double,double>(angle1,angle2);
            }
            return null;
        }

        private List<PointD> SortIntersectionPoints(List<PointD> intersectionPoints, Direction dir)
        {
            List<PointD> sortedList = new List<PointD>();

            if(intersectionPoints.Count == 0) return sortedList;

            // Left sorts by increasing X, Right by decreasing X, Up by increasing Y, Down by
            // decreasing Y; any other direction keeps the input order.
            if (dir == Direction.Left)
                intersectionPoints = intersectionPoints.OrderBy((p) => p.X).ToList();
            if (dir == Direction.Right)
                intersectionPoints = intersectionPoints.OrderByDescending((p) => p.X).ToList();
            if (dir == Direction.Up)
                intersectionPoints = intersectionPoints.OrderBy((p) => p.Y).ToList();
            if (dir == Direction.Down)
                intersectionPoints = intersectionPoints.OrderByDescending((p) => p.Y).ToList();

            // The first point is kept and then met again by the loop, where it matches itself and
            // is skipped. Each point is compared only with the last one kept, so a run of
            // crossings within 0.0001 collapses to its first member.
            PointD prePoint = intersectionPoints.First();
            sortedList.Add(prePoint);
            foreach (PointD pt in intersectionPoints)
            {
                if(GeometryUtil.AreEqual(prePoint, pt, 0.0001)) continue;
                sortedList.Add(pt);
                prePoint = pt;
            }

            return sortedList;
        }

        /// <summary>
        /// Applies the sort order to one arc's two ends: the start gets the smaller X for Left, the
        /// larger X for Right, the smaller Y for Up and the larger Y for Down. None leaves them
        /// untouched.
        /// </summary>
        private void SwapPoint(ref PointD startPoint, ref PointD endPoint, Direction dir)
        {
            if (dir == Direction.None) return;

            if (dir == Direction.Left)
            {
                if (startPoint.X > endPoint.X)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }
            if (dir == Direction.Right)
            {
                if (startPoint.X < endPoint.X)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }
            if (dir == Direction.Up)
            {
                if (startPoint.Y > endPoint.Y)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }
            if (dir == Direction.Down)
            {
                if (startPoint.Y < endPoint.Y)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }
        }
    }
}
