/*
 * Sorts edge points by the value GeometryUtil.LinearParameter gives for each point against the
 * segment from _sp1 to _sp2, smaller first; PointGroupCandidateGetter uses it to order crossings
 * from a segment's start to its end.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.Etc
{
    public class SegmentPointComparer : IComparer<EdgePoint>
    {
        PointD _sp1;
        PointD _sp2;

        public SegmentPointComparer(PointD sp1, PointD sp2)
        {
            _sp1 = sp1;
            _sp2 = sp2;
        }

        public int Compare(EdgePoint x, EdgePoint y)
        {
            var p1 = x.Point;
            var p2 = y.Point;

            double a = GeometryUtil.LinearParameter(p1, _sp1, _sp2);
            double b = GeometryUtil.LinearParameter(p2, _sp1, _sp2);

            if (a < b)
                return -1;
            else if (a > b)
                return 1;
            else return 0;
        }
    }
}
