/*
 * Holds shared geometry buffers and a growable list of mirror parameters, and cuts a cubic Bezier
 * spline into sub-splines. The spline is read in independent four-point segments, where segment n
 * uses points 4n to 4n+3. The three split methods copy whole segments with GetBezierPoints and
 * subdivide only the segment that holds a cut, through GeometryUtil.CubicBezierSubdivision. The
 * public static arrays are single shared instances, so each caller that fills them overwrites what
 * an earlier caller left there.
 */
using System.Collections.Generic;
using System.Drawing;

using Lemonade.Mathmatics;
using ZenbeNex.Util;

namespace ZenbeNex.Kernel
{
    public static class GeomResource
    {
        /// <summary>
        /// Filled with 100 zeros by the static constructor, so indices 0 to 99 read as 0.0 until
        /// they are set.
        /// </summary>
        private static readonly List<double> m_mirrorParameters;
        public static double[] SegmentMirrorParameters = new double[2];
        public static Point[] PhysicalBezierPoints = new Point[]{
            Point.Empty, Point.Empty, Point.Empty, Point.Empty
        };
        public static PointD[] LogicalBezierPoints = new PointD[]{
            PointD.Empty, PointD.Empty, PointD.Empty, PointD.Empty
        };
        public static PointF[] DrawKnots = new PointF[]{
            PointF.Empty, PointF.Empty, PointF.Empty, PointF.Empty
        };
        public static Point[] HitTestPoints = new Point[]{Point.Empty};
        //-------------------------------------------------------------------------------------
        // Constructor(s)
        //-------------------------------------------------------------------------------------
        static GeomResource()
        {
            m_mirrorParameters = new List<double>();
            for (int i = 0; i < 100; i++) {
                m_mirrorParameters.Add(0.0);
            }
        }
        //-------------------------------------------------------------------------------------
        // Public Method(s)
        //-------------------------------------------------------------------------------------
        public static bool SetMirrorParameter(int parameterIdx, double mirrorParam)
        {
            // A negative index is refused; an index past the end grows the list instead.
            if (parameterIdx < 0) return false;
            int lastIdx = m_mirrorParameters.Count - 1;
            if (parameterIdx > lastIdx) {
                // Pads with zeros so the index becomes the new last slot: with Count 100 (lastIdx
                // 99) and index 102, iSub is 3 and Count ends at 103.
                int iSub = parameterIdx - lastIdx;
                for (int i = 0; i < iSub; i++) {
                    m_mirrorParameters.Add(0.0);
                }
            }
            m_mirrorParameters[parameterIdx] = mirrorParam;
            return true;
        }
        public static double GetMirrorParameter(int parameterIdx)
        {
            int lastIdx = m_mirrorParameters.Count - 1;
            // An index outside the list reads as 0, the same value as an unset slot, and the list
            // never grows on a read.
            if (parameterIdx < 0 || parameterIdx > lastIdx) return 0;
            return m_mirrorParameters[parameterIdx];
        }
        public static IList<double> GetMirrorParameters()
        {
            // Returns the internal list itself, so changes made through it change the stored
            // parameters.
            return m_mirrorParameters;
        }
        //-------------------------------------------------------------------------------------
        // Public Method(s) - Util
        //-------------------------------------------------------------------------------------
        public static void SetBezierPoints(BezierSplineFigure bsf, int subBzrIdx)
        {
            for (int i = 0; i < 4; i++) {
                // Segments do not share end points, so segment 2 reads points 8 to 11.
                int k = (subBzrIdx * 4) + i;
                double px = bsf.GetPointX(k);
                double py = bsf.GetPointY(k);
                LogicalBezierPoints[i].X = px;
                LogicalBezierPoints[i].Y = py;
            }
        }
        public static PointD[] GetBezierPoints(BezierSplineFigure bsf, int subBzrIdx)
        {
            // Builds a fresh array on every call, unlike SetBezierPoints, so the result belongs to
            // the caller.
            PointD[] pnts = new PointD[]{
                new PointD(0.0, 0.0), new PointD(0.0, 0.0), new PointD(0.0, 0.0), new PointD(0.0, 0.0)
            };
            for (int i = 0; i < 4; i++) {
                int k = (subBzrIdx * 4) + i;
                double px = bsf.GetPointX(k);
                double py = bsf.GetPointY(k);
                pnts[i].X = px;
                pnts[i].Y = py;
            }
            return pnts;
        }
        /// <summary>
        /// Returns the spline from its start up to parameter t within segment paramIdx: all earlier
        /// segments whole, then the left part of the cut segment, four points per segment.
        /// </summary>
        public static PointD[] GetSplitBezierSplinePointsAtFirst(BezierSplineFigure bsf, double t, int paramIdx)
        {
            List<PointD> pnts = new List<PointD>();
            if (paramIdx > 0) {
                // For paramIdx 2 this copies segments 0 and 1 (8 points), and the left part of the
                // split adds 4 more for 12 in all.
                for (int i = 0; i < paramIdx; i++) {
                    PointD[] bzrPnts = GetBezierPoints(bsf, i);
                    AddPoints(pnts, ref bzrPnts);
                }
            }
            PointD[] splitPoints = GetBezierPoints(bsf, paramIdx);
            PointD[] leftPoints = GetEmptyBezierPoints();
            PointD[] rightPoints = GetEmptyBezierPoints();
            GeometryUtil.CubicBezierSubdivision(ref splitPoints, ref leftPoints, ref rightPoints, t);
            // With no earlier segments the left piece is the whole result, so the list is skipped.
            if (paramIdx == 0) return leftPoints;
            AddPoints(pnts, ref leftPoints);
            return pnts.ToArray();
        }
        public static PointD[] GetSpllitBezierSplinePointsAtMiddle(BezierSplineFigure bsf, double t0, int paramIdx0, double t1, int paramIdx1)
        {
            // When both cuts fall in the same segment, one two-parameter subdivision yields the
            // piece between t0 and t1 directly.
            if (paramIdx0 == paramIdx1) {
                PointD[] splitPoints = GetBezierPoints(bsf, paramIdx0);
                PointD[] leftPoints = GetEmptyBezierPoints();
                PointD[] middlePoint = GetEmptyBezierPoints();
                PointD[] rightPnts = GetEmptyBezierPoints();
                GeometryUtil.CubicBezierSubdivision(ref splitPoints, ref leftPoints, ref middlePoint, ref rightPnts, t0, t1);
                return middlePoint;
            } else {
                List<PointD> pnts = new List<PointD>();
                // Split at first. Right
                PointD[] firstPoints = GetBezierPoints(bsf, paramIdx0);
                PointD[] left0 = GetEmptyBezierPoints();
                PointD[] right0 = GetEmptyBezierPoints();
                // The first cut segment keeps its right part, from t0 to its end.
                GeometryUtil.CubicBezierSubdivision(ref firstPoints, ref left0, ref right0, t0);
                AddPoints(pnts, ref right0);
                // Middle
                for (int i = paramIdx0 + 1; i < paramIdx1; i++) {
                    PointD[] bzrPnts = GetBezierPoints(bsf, i);
                    AddPoints(pnts, ref bzrPnts);
                }
                // Split at last. Left
                PointD[] lastPoints = GetBezierPoints(bsf, paramIdx1);
                PointD[] left1 = GetEmptyBezierPoints();
                PointD[] right1 = GetEmptyBezierPoints();
                // t1 is applied to the original last segment, which has not been split, so it
                // keeps its own parameter scale.
                GeometryUtil.CubicBezierSubdivision(ref lastPoints, ref left1, ref right1, t1);
                AddPoints(pnts, ref left1);
                return pnts.ToArray();
            }
        }
        public static PointD[] GetSplitBezierSplinePointsAtLast(BezierSplineFigure bsf, double t, int paramIdx)
        {
            PointD[] splitPoints = GetBezierPoints(bsf, paramIdx);
            PointD[] leftPoints = GetEmptyBezierPoints();
            PointD[] rightPoints = GetEmptyBezierPoints();
            GeometryUtil.CubicBezierSubdivision(ref splitPoints, ref leftPoints, ref rightPoints, t);
            // The segment count comes from the point count: 12 points give 3 segments and a last
            // index of 2.
            int numOfSegments = bsf.NumOfPoints / 4;
            int lastIndex = numOfSegments - 1;
            // Cutting in the last segment leaves only its right part, so that array is returned as
            // it is.
            if (lastIndex == paramIdx) return rightPoints;
            List<PointD> pnts = new List<PointD>();
            AddPoints(pnts, ref rightPoints);
            // With 3 segments and paramIdx 1, the right part of segment 1 plus all of segment 2
            // gives 8 points.
            for (int i = paramIdx + 1; i < numOfSegments; i++) {
                PointD[] bzrPnts = GetBezierPoints(bsf, i);
                AddPoints(pnts, ref bzrPnts);
            }
            return pnts.ToArray();
        }
        public static PointD[] GetEmptyBezierPoints()
        {
            // Gives the subdivision outputs four separate points to fill.
            PointD[] pnts = new PointD[]{ new PointD(0.0, 0.0), new PointD(0.0, 0.0), new PointD(0.0, 0.0), new PointD(0.0, 0.0) };
            return pnts;
        }
        //-------------------------------------------------------------------------------------
        // Private Method(s) - Util
        //-------------------------------------------------------------------------------------
        private static void AddPoints(List<PointD> pnts, ref PointD[] arryPnts)
        {
            int count = arryPnts.Length;
            for (int i = 0; i < count; i++) {
                pnts.Add(arryPnts[i]);
            }
        }
    }
}
