/*
 * Places a group's routes on separate vertical runs at smaller X than their source pins. After
 * sorting with CompareUpToDownSrc, points 1 and 2 move to the source X minus an offset, keeping Y,
 * before the vertical pivot step.
 */
using System;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;

namespace LayoutAlgorithm
{
    internal class CalibrateWDS: IRouteCalibrate
    {
        public void Calibrate(CalibrateGroup cg)
        {
            cg.Routes.Sort(RouteCalibrateHelper.CompareUpToDownSrc);
            var routesCount = cg.Routes.Count;
            var grid = cg.Grid;
            var i = 0;
            for (var end = routesCount-1; end >= 0; end--)
            {
                var r = cg.Routes[i];
                // The first sorted route gets the largest offset: three routes at grid 5 get -15,
                // -10 and -5.
                var diff = (end + 1) * grid;
                var step = r.Src.Location.X - diff;
                for (var k = 1; k < 3; k++)
                {
                    var pnt = r.ResultPath[k];
                    var py = pnt.Y;
                    r.ResultPath[k] = new PointD(step, py);
                }
                i++;
            }
            RouteCalibrateHelper.SetPivotTxtVert4Points(cg);
        }
    }
}
