/*
 * Orders edge points by their linear parameter along the segment from _sp1 to _sp2, so a sort
 * lists them from _sp1 toward _sp2. Equal parameters compare as 0, and List.Sort is unstable, so
 * such ties keep no fixed order.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Etc
{
    public class SegmentPointComparer : IComparer<EdgePoint>
    {
        private readonly PointD _sp1;
        private readonly PointD _sp2;
        public SegmentPointComparer(PointD sp1 , PointD sp2)
        {
            _sp1 = sp1;
            _sp2 = sp2;
        }

        public int Compare(EdgePoint x, EdgePoint y)
        {
            var p1 = x.Point; var p2 = y.Point;

            var param1 = GeometryUtil.LinearParameter(p1, _sp1, _sp2);
            var param2 = GeometryUtil.LinearParameter(p2, _sp1, _sp2);

            if (param1 < param2) return -1;
            else if (param1 > param2) return 1;
            else return 0;
        }
    }
}
