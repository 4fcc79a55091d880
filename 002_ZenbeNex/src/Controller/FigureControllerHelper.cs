/*
 * Computes three control points of an arc on its circle: at the start angle, at the end angle and
 * halfway along the sweep.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public static class FigureControllerHelper
    {
        public static void SetArcControlPoints(IArc arc,
            ref PointD s, ref PointD m, ref PointD e)
        {
            double cx = arc.CenterX;
            double cy = arc.CenterY;
            double r = arc.Radius;
            double startAngle = arc.StartAngle;
            double endAngle = arc.EndAngle;
            s = GeometryUtil.GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(startAngle));
            e = GeometryUtil.GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(endAngle));

            double sweepAngle = GeometryUtil.GetSweepAngle(arc.StartAngle, arc.EndAngle);
            // 计算中间角度
            double betweenAngle = startAngle + 0.5 * sweepAngle;
            // The midpoint angle is wrapped once to stay below 360. For example, start 300 with a
            // sweep of 120 gives 360, which becomes 0.
            if (betweenAngle >= 360.0) betweenAngle = betweenAngle - 360.0;
            m = GeometryUtil.GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(betweenAngle));
        }
    }
}
