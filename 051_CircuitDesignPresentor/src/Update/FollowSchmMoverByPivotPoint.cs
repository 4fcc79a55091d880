/*
 * Builds move actions that shift the schematic figures following a figure by the same offset that
 * figure has relative to its ghost figure. The offset is measured at one of nine pivot points on
 * the bounding box. Do first makes sure there are followers, either the list passed in or ones
 * looked up through SetSchmFigures. It then picks the pivot of the original figure nearest the
 * first follower's center and takes the vector from that pivot to the pivot at the same index on
 * the ghost. Every follower gets a MoveAction by that one vector, so the followers keep their
 * spacing to each other. An empty list means there was nothing to move.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Update
{
    public class FollowSchmMoverByPivotPoint
    {
        private readonly ICircuitDesign _design;
        private readonly IFigure _f;
        /// <summary>
        /// Null or empty until SetSchmFigures fills it; a non-empty list given to the constructor
        /// is used as is and never replaced.
        /// </summary>
        private List<IFigure> _schmFs;
        private readonly IFigure _ghostF;

        public FollowSchmMoverByPivotPoint(ICircuitDesign design, IFigure f, IFigure ghostF, List<IFigure> schmFs = null)
        {
            _design = design;
            _f = f;
            _ghostF = ghostF;
            _schmFs = schmFs;
        }

        public List<AbstractAction> Do()
        {
            var ret = new List<AbstractAction>();
            if (!SetSchmFigures())
                return ret;

            // Only the first follower decides the pivot, so every other follower moves by whatever
            // offset suits it.
            var schmF = _schmFs.First();
            var pt1 = new PointD(schmF.FitBox.CenterX, schmF.FitBox.CenterY);
            var pivotPoints = PivotPoints(_f);
            if (pivotPoints.Count == 0)
                return ret;
            var ghostPivotPts = PivotPoints(_ghostF);
            // Both pivot lists come from PivotPoints in the same order, so one index names the
            // same box position on the original and on the ghost.
            int index = NearPointIndex(pivotPoints, pt1);
            // The result is ghost pivot minus original pivot. For example, an original pivot at
            // (10, 0) and a ghost pivot at (14, 3) give a move of (4, 3).
            var mv = VectorFromTwoPoints(ghostPivotPts[index], pivotPoints[index]);
            foreach (var schmFigure in _schmFs)
            {
                var action = new MoveAction(schmFigure, new Vector2D(mv));
                ret.Add(action);
            }

            return ret;
        }

        private Vector2D VectorFromTwoPoints(PointD pt2,PointD pt1)
        {
            var ret = new Vector2D(0,0);
            var x = pt2.X - pt1.X;
            var y = pt2.Y - pt1.Y;

            ret = new Vector2D(x, y);
            return ret;
        }

        /// <summary>
        /// Returns the index of the point closest to pt by Euclidean distance, or -1 for an empty
        /// list. A tie keeps the earlier index because the comparison is strict. For example, with
        /// a box from (0,0) to (10,10) and pt at (12,1), index 2 at (10,0) is about 2.24 away and
        /// wins over index 5 at (10,5), which is about 4.47 away.
        /// </summary>
        private int NearPointIndex(List<PointD> pivotPts, PointD pt)
        {
            int ret = -1;
            double dis = 0;
            int i = 0;
            foreach (var p in pivotPts)
            {
                double d = System.Math.Sqrt(System.Math.Pow(p.X - pt.X, 2) + System.Math.Pow(p.Y - pt.Y, 2));
                if (i == 0)
                {
                    dis = d;
                    ret = i;
                }

                if (dis > d)
                {
                    dis = d;
                    ret = i;
                }
                i++;
            }

            return ret;
        }

        /// <summary>
        /// Nine points in rows of top, center Y and bottom, each row running left, center X, right,
        /// so index 4 is the box center. A null figure gives an empty list.
        /// </summary>
        private List<PointD> PivotPoints(IFigure f)
        {
            var ret = new List<PointD>();
            if (f == null)
                return ret;

            IRectangle2D rt = f.FitBox;
            ret.Add(new PointD(rt.Left, rt.Top));
            ret.Add(new PointD(rt.CenterX, rt.Top));
            ret.Add(new PointD(rt.Right, rt.Top));
            
            ret.Add(new PointD(rt.Left, rt.CenterY));
            ret.Add(new PointD(rt.CenterX, rt.CenterY));
            ret.Add(new PointD(rt.Right, rt.CenterY));

            ret.Add(new PointD(rt.Left, rt.Bottom));
            ret.Add(new PointD(rt.CenterX, rt.Bottom));
            ret.Add(new PointD(rt.Right, rt.Bottom));
            return ret;
        }

        /// <summary>
        /// Returns false when no follower figure can be found, which makes Do return no actions.
        /// </summary>
        private bool SetSchmFigures()
        {
            if (_schmFs != null && _schmFs.Count > 0)
                return true;
            _schmFs = new List<IFigure>();
            var textLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Schematic.ToString());
            var l = FindQueries.Schm(_design, _f.UniqueName);
            foreach (var schm in l.FollowSchms.Values)
            {
                // Entries for which AppHelper.NotSelected returns false are skipped.
                if (!AppHelper.NotSelected(_design, schm))
                    continue;
                var f = textLayer.FindFigure(schm);
                // Follow entries that have no figure on the schematic layer are dropped silently.
                if (f == null)
                    continue;
                _schmFs.Add(f);
            }

            if (_schmFs.Count == 0)
                return false;
            return true;
        }
    }
}
