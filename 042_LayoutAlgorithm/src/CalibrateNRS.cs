/*
 * Places a group's routes on separate horizontal runs at larger Y than their source pins. After
 * sorting with CompareLeftToRightSrc, points 1 and 2 move to the source Y plus an offset, keeping
 * X, before the horizontal pivot step.
 */
using System;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;

namespace LayoutAlgorithm
{
    internal class CalibrateNRS: IRouteCalibrate
    {
        public void Calibrate(CalibrateGroup cg)
        {
            cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightSrc);
            var routesCount = cg.Routes.Count;
            var grid = cg.Grid;
            var i = 0;
            for (var end = routesCount-1; end >= 0; end--)
            {
                var r = cg.Routes[i];
                // The first sorted route gets the largest offset: three routes at grid 5 get 15,
                // 10 and 5.
                var diff = (end + 1) * grid;
                var step = r.Src.Location.Y + diff;
                for (var k = 1; k < 3; k++)
                {
                    var pnt = r.ResultPath[k];
                    var px = pnt.X;
                    r.ResultPath[k] = new PointD(px, step);
                }
                i++;
            }
            RouteCalibrateHelper.SetPivotTxtHori4Points(cg);
        }
    }
}
