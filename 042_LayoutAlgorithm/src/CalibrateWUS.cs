/*
 * Places a group's routes on separate vertical runs at smaller X than their source pins. After
 * sorting with CompareUpToDownSrc, points 1 and 2 of the i-th route move to the source X minus (i
 * + 1) grid steps, keeping Y.
 */
using System;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;

namespace LayoutAlgorithm
{
    internal class CalibrateWUS: IRouteCalibrate
    {
        public void Calibrate(CalibrateGroup cg)
        {
            cg.Routes.Sort(RouteCalibrateHelper.CompareUpToDownSrc);
            var routesCount = cg.Routes.Count;
            var grid = cg.Grid;
            // 取的最下面的route，是step最小的
            for (var i = 0; i < routesCount; i++)
            {
                var r = cg.Routes[i];
                // Three routes at grid 5 get X offsets -5, -10 and -15; each path needs a point at
                // index 2.
                var diff = (i + 1) * grid;
                var step = r.Src.Location.X - diff;
                for (var k = 1; k < 3; k++)
                {
                    var pnt = r.ResultPath[k];
                    var py = pnt.Y;
                    r.ResultPath[k] = new PointD(step, py);
                }
                RouteCalibrateHelper.SetPivotTxtVert4Points(cg);
            }
        }
    }
}
