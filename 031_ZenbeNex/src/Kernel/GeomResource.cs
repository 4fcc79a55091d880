using System.Drawing;

using System.Collections.Generic;

using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// The GeomResource class defines static parameters
    /// </summary>
    public static class GeomResource
    {
        /// <summary>
        /// The list starts with 100 zero entries, so indexes 0 to 99 read as 0.0 before anything is
        /// set.
        /// </summary>
        static GeomResource()
        {
            for(int i=0;i<100;i++)
            {
                m_mirrorParameters.Add(0.0);
            }
        }

        #region validate
        /// <summary>
        /// Negative indexes are refused with false. An index past the end grows the list with zeros
        /// up to that index, so setting index 150 on a 100-entry list adds 51 entries.
        /// </summary>
        public static bool SetMirrorParameter(int parameterIdx, double mirrorParam)
        {
            if (parameterIdx < 0) return false;

            int sizeParam = m_mirrorParameters.Count-1;
            if (parameterIdx > sizeParam)
            {
                // With Count 100, sizeParam is 99; for index 150 this adds 51 zeros, so index 150
                // becomes the last valid slot.
                int loopCountToMake = parameterIdx - sizeParam;
                for (int i = 0; i < loopCountToMake; i++)
                {
                    m_mirrorParameters.Add(0.0);
                }
            }

            m_mirrorParameters[parameterIdx] = mirrorParam;
            return true;
        }

        /// <summary>
        /// Out-of-range indexes return 0.0 and never throw, which matches the zero padding used
        /// when the list grows.
        /// </summary>
        public static double GetMirrorParameter(int parameterIdx)
        {
            int sizeParam = m_mirrorParameters.Count - 1;
            if (parameterIdx < 0 || parameterIdx > sizeParam) return 0.0;
            else return m_mirrorParameters[parameterIdx];
        }

        /// <summary>
        /// It returns mirror parameters.
        /// </summary>
        /// <returns>mirror parameter</returns>
        public static IList<double> GetMirrorParameters()
        {
            // This hands out the live list, not a copy, so callers that change it change the
            // stored parameters.
            return m_mirrorParameters;
        }

        /// <summary>
        /// Copies the four control points of one cubic segment into the shared LogicalBezierPoints
        /// array. Each segment takes four consecutive figure points, so segment 2 reads points 8 to
        /// 11. Calls overwrite each other's results.
        /// </summary>
        public static void SetBezierPoints(BezierSplineFigure bsf, int subBzrIdx)
        {
            for (int i = 0; i < 4; i++)
            {
                // Segments do not share end points in this layout; each takes its own block of
                // four.
                int figIdx = subBzrIdx * 4 + i;

                double x = bsf.GetPointX(figIdx);
                double y = bsf.GetPointY(figIdx);

                LogicalBezierPoints[i].X = x;
                LogicalBezierPoints[i].Y = y;
            }
        }

        /// <summary>
        /// It returns a set of control points for sub bezier spline
        /// </summary>
        /// <param name="bsf">target bezier spline</param>
        /// <param name="subBzrIdx">sub bezier spline ID</param>
        /// <returns>a set of control points</returns>
        public static PointD[] GetBezierPoints(BezierSplineFigure bsf, int subBzrIdx)
        {
            // A fresh array per call, unlike SetBezierPoints, so results from earlier calls are
            // not overwritten.
            PointD[] pnts = new PointD[]{
                        new PointD(0,0), new PointD(0,0),
                        new PointD(0,0), new PointD(0,0)
            };

            for (int i = 0; i < 4; i++)
            {
                int figIdx = subBzrIdx * 4 + i;

                double x = bsf.GetPointX(figIdx);
                double y = bsf.GetPointY(figIdx);

                pnts[i].X = x;
                pnts[i].Y = y;
            }

            return pnts;
        }

        /// <summary>
        /// It splits sub bezier spline at position because split position's sub bezier spline is first the target bezier spline.
        /// </summary>
        /// <param name="bsf">target bezier spline</param>
        /// <param name="t">split parameter</param>
        /// <param name="paramIdx">sub bezier spline's index</param>
        /// <returns>a set of control points</returns>
        public static PointD[] GetSplitBezierSplinePointsAtFirst(BezierSplineFigure bsf,
            double t, int paramIdx)
        {
            /* split position is first */

            List<PointD> pnts = new List<PointD>();

            /* first, make 'left one' */
            if (paramIdx > 0)
            {
                // Whole segments before the split segment are copied unchanged and come first in
                // the result.
                for (int i = 0; i < paramIdx; i++)
                {
                    PointD[] lftPnts = GetBezierPoints(bsf, i);
                    AddPoints(pnts, ref lftPnts);
                }
            }

            PointD[] originPnts = GetBezierPoints(bsf, paramIdx);
            PointD[] lftSplit = GetEmptyBezierPoints();
            PointD[] rgtSplit = GetEmptyBezierPoints();

            // Only the part before t is kept. The part after t is discarded.
            GeometryUtil.CubicBezierSubdivision(ref originPnts, ref lftSplit, ref rgtSplit, t);

            /* if only split sub bezier spline was only one */
            if (paramIdx == 0) return lftSplit;
            
            AddPoints(pnts, ref lftSplit);
            return pnts.ToArray();
        }

        /// <summary>
        /// It splits sub bezier spline around two positions because split position's sub bezier spline the one in the middle.
        /// </summary>
        /// <param name="bsf">target bezier spline</param>
        /// <param name="t0">split parameter at start position </param>
        /// <param name="paramIdx0">affected sub bezier spline's index at the start position</param>
        /// <param name="t1">split parameter at the end position</param>
        /// <param name="paramIdx1">affected sub bezier spline's index at the end position</param>
        /// <returns>a set of control points</returns>
        public static PointD[] GetSpllitBezierSplinePointsAtMiddle(BezierSplineFigure bsf,
            double t0, int paramIdx0, double t1, int paramIdx1)
        {
            
            /* two split positions are in the same sub bezier spline */
            if (paramIdx0 == paramIdx1)
            {
                // Both split positions fall in one segment, so that segment is cut twice. Only the
                // piece between t0 and t1 is returned.
                PointD[] origin = GetBezierPoints(bsf, paramIdx0);

                PointD[] lftSplit = GetEmptyBezierPoints();
                PointD[] rgtSplit = GetEmptyBezierPoints();
                PointD[] rgtSplit1 = GetEmptyBezierPoints();

                GeometryUtil.CubicBezierSubdivision(ref origin, 
                                                        ref lftSplit, ref rgtSplit, ref rgtSplit1,
                                                        t0, t1);
                return rgtSplit;
            }


            /* two split positions are in different sub bezier spline */
            List<PointD> pnts=new List<PointD>();

            // The result is built as: the tail of the first segment after t0, then the whole
            // segments strictly between, then the head of the last segment before t1.
            PointD[] spla = GetBezierPoints(bsf, paramIdx0);

            PointD[] spla_lft = GetEmptyBezierPoints();
            PointD[] spla_rgt = GetEmptyBezierPoints();

            GeometryUtil.CubicBezierSubdivision(ref spla, ref spla_lft, ref spla_rgt, t0);

            AddPoints(pnts, ref spla_rgt);

            // When paramIdx1 is paramIdx0 + 1 this loop adds nothing and only the two partial
            // pieces remain.
            for (int i = paramIdx0 + 1; i < paramIdx1; i++)
            {
                PointD[] lftPnts = GetBezierPoints(bsf, i);
                AddPoints(pnts, ref lftPnts);
            }

            PointD[] splb = GetBezierPoints(bsf, paramIdx1);

            PointD[] splb_lft = GetEmptyBezierPoints();
            PointD[] splb_rgt = GetEmptyBezierPoints();

            GeometryUtil.CubicBezierSubdivision(ref splb, ref splb_lft, ref splb_rgt, t1);

            AddPoints(pnts, ref splb_lft);

            return pnts.ToArray();

        }

        /// <summary>
        /// It splits sub bezier spline at position because split position's sub bezier spline is the last.
        /// </summary>
        /// <param name="bsf">target bezier spline</param>
        /// <param name="t">split parameter</param>
        /// <param name="paramIdx">sub bezier spline's index ,that is for last</param>
        /// <returns>a set of control points</returns>
        public static PointD[] GetSplitBezierSplinePointsAtLast(BezierSplineFigure bsf,
            double t, int paramIdx)
        {

            // The result keeps the part after t, followed by every later segment unchanged.
            PointD[] originPnts = GetBezierPoints(bsf, paramIdx);
            PointD[] lftSplit = GetEmptyBezierPoints();
            PointD[] rgtSplit = GetEmptyBezierPoints();

            GeometryUtil.CubicBezierSubdivision(ref originPnts, ref lftSplit, ref rgtSplit, t);

            // Integer division: the figure holds four points per segment, so 12 points give 3
            // segments and last index 2.
            int numOfSplineCurve = bsf.NumOfPoints / 4;
            int lastParamInx = numOfSplineCurve - 1;

            // When the split lies in the final segment, only its right half is returned.
            if (lastParamInx == paramIdx) return rgtSplit;

            List<PointD> pnts = new List<PointD>();
            AddPoints(pnts, ref rgtSplit);

            for (int i = paramIdx + 1; i < numOfSplineCurve; i++)
            {
                PointD[] lftPnts = GetBezierPoints(bsf, i);
                AddPoints(pnts, ref lftPnts);
            }

            return pnts.ToArray();
        }

        /// <summary>
        /// Builds a new four-point array each time, so each caller gets its own storage for the
        /// subdivision output.
        /// </summary>
        public static PointD[] GetEmptyBezierPoints()
        {
            PointD[] rtnPnts=new PointD[]{
                        new PointD(0,0), new PointD(0,0),
                        new PointD(0,0), new PointD(0,0)
            };

            return rtnPnts;
        }

        /// <summary>
        /// Appends the array elements in order. The array is only read here.
        /// </summary>
        private static void AddPoints(List<PointD> pnts, ref PointD[] arryPnts)
        {
            int len = arryPnts.Length;
            for (int i = 0; i < len; i++)
            {
                pnts.Add(arryPnts[i]);
            }
        }
        #endregion

        private static readonly List<double> m_mirrorParameters=new List<double>();
 
        public static double[] SegmentMirrorParameters = new double[2];
        public static Point[] PhysicalBezierPoints = new Point[] { Point.Empty, Point.Empty, Point.Empty, Point.Empty };
        public static PointD[] LogicalBezierPoints = new PointD[] { PointD.Empty, PointD.Empty, PointD.Empty, PointD.Empty };
        public static PointF[] DrawKnots = new PointF[] { PointF.Empty, PointF.Empty, PointF.Empty, PointF.Empty };
        public static Point[] HitTestPoints = new Point[] { Point.Empty };
 
    }
}
