/*
 * Places a group's routes on separate horizontal runs at smaller Y than their source pins. After
 * sorting with CompareLeftToRightSrc, points 1 and 2 of the i-th route move to the source Y minus
 * (i + 1) grid steps, keeping X.
 */
using System;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;

namespace LayoutAlgorithm
{
    internal class CalibrateSLS: IRouteCalibrate
    {
        public void Calibrate(CalibrateGroup cg)
        {
            cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightSrc);
            var routesCount = cg.Routes.Count;
            var grid = cg.Grid;
            for (var i = 0; i < routesCount; i++)
            {
                var r = cg.Routes[i];
                // Three routes at grid 5 get Y offsets -5, -10 and -15; each path needs a point at
                // index 2.
                var diff = (i + 1) * grid;
                var step = r.Src.Location.Y - diff;
                for (var k = 1; k < 3; k++)
                {
                    var pnt = r.ResultPath[k];
                    var px = pnt.X;
                    r.ResultPath[k] = new PointD(px, step);
                }
            }
            RouteCalibrateHelper.SetPivotTxtHori4Points(cg);
        }
    }
}
