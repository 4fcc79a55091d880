/*
 * Converts a DXF spline into a Bezier spline figure, scaling each point by the insert transform's
 * X and Y factors.
 */
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    public class SplineConvertor : ICadEntityConvertor
    {
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            double sx = iti.SX;
            double sy = iti.SY;

            DxfSpline spline = entity as DxfSpline;

            // Control points are used only when the spline has no fit points; otherwise the fit
            // points define the figure.
            if (spline.FitPoints.Count == 0)
            {
                return new BezierSplineFigure(spline.ControlPoints.Select(cp => new PointD(cp.X * sx, cp.Y * sy)).ToArray());
            }
            else
            {
                return new BezierSplineFigure(spline.FitPoints.Select(fp => new PointD(fp.X * sx, fp.Y * sy)).ToArray());
            }
        }
    }
}
