/*
 * Turns an ellipse given by center, axis lengths and rotation in degrees into a Kernel.Ellipse2D
 * carrying unit direction vectors for both axes. The interface overload only unpacks fields; the
 * numeric overload samples two ellipse points with GeometryUtil.GetEllipsePoint, at parameters 0
 * and 90 degrees, and normalizes their offsets from the center.
 */
using System;
using Lemonade.Mathmatics;

namespace ZenbeNex.Util
{
    /// <summary>
    /// 지겨운 캐스팅을 위해 이 것을 넣어줌
    /// </summary>
    public class GeometryConvertUtil
    {
        /// <summary>
        /// Private constructor keeps this static-only helper from being instantiated.
        /// </summary>
        private GeometryConvertUtil() { }

        public static Kernel.Ellipse2D Convert(Kernel.IEllipse ef)
        {
            return Convert(ef.CenterX, ef.CenterY, ef.Major, ef.Minor, ef.RotationAngle);
        }

        /// <summary>
        /// 타원이 가져야 될 주축방향의 벡터와 부축 방향의 벡터를 계산한다.
        /// unit vector
        /// </summary>
        public static Kernel.Ellipse2D Convert(double cx, double cy, double a, double b, double rotAngle)
        {
            Vector2D c = new Vector2D(cx, cy);

            double radian = MathUtil.DegreeToRadian(0);

            // rotAngle arrives in degrees; it is converted once and reused for both samples.
            double rotateAngle = MathUtil.DegreeToRadian(rotAngle);

            double x = 0;
            double y = 0;

            GeometryUtil.GetEllipsePoint(cx, cy, a, b, rotateAngle, radian, ref x, ref y);

            //주축의 방향이다.
            Vector2D majorVec = new Vector2D(x - cx, y - cy);
            majorVec.ToNormalize();


            radian = MathUtil.DegreeToRadian(90);

            // This call overwrites x and y, so the major vector must be built before it.
            GeometryUtil.GetEllipsePoint(cx, cy, a, b, rotateAngle, radian, ref x, ref y);

            //부축의 방향이다.
            Vector2D minorVec = new Vector2D(x - cx, y - cy);
            minorVec.ToNormalize();


            // The lengths a and b are passed separately because both direction vectors were
            // normalized.
            return new Kernel.Ellipse2D(c, majorVec, minorVec, a, b);
        }
    }
}
