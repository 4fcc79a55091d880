/*
 * Turns an ellipse given by its centre, semi-axes and a rotation in degrees into an Ellipse2D with
 * unit axis directions. It samples GeometryUtil.GetEllipsePoint at parameter angles 0 and 90
 * degrees and normalises each offset from the centre to get the first and second axis. The values
 * a and b pass through unchanged.
 */
using System;

using Lemonade.Mathmatics;
using ZenbeNex.Kernel;

namespace ZenbeNex.Util
{
    public class GeometryConvertUtil
    {
        /// <summary>
        /// The private constructor means no instances can be created from outside.
        /// </summary>
        private GeometryConvertUtil()
        {
        }

        /// <summary>
        /// 转换椭圆代数方程形式到三角函数方程形式
        /// </summary>
        /// <param name="ef">椭圆代数方程</param>
        /// <returns>转换后的椭圆</returns>
        /// <remarks>计算出椭圆的长轴和短轴方向</remarks>
        public static Ellipse2D Convert(IEllipse ef)   
        {
            return Convert(ef.CenterX, ef.CenterY, ef.Major, ef.Minor, ef.RotationAngle);
        }

        /// <summary>
        /// 转换椭圆代数方程形式到三角函数方程形式
        /// </summary>
        /// <param name="cx">椭圆中心的坐标</param>
        /// <param name="cy">椭圆中心的坐标</param>
        /// <param name="a">椭圆的长半轴长</param>
        /// <param name="b">椭圆的短半轴长</param>
        /// <param name="rotAngle">椭圆旋转角度</param>
        /// <returns>转换后的椭圆</returns>
        /// <remarks>计算出椭圆的长轴和短轴方向</remarks>
        public static Ellipse2D Convert(double cx, double cy, double a, double b, double rotAngle) 
        {
            Vector2D center = new Vector2D(cx, cy);
            // Despite its name, deg holds radians, and the same x and y are reused for the second
            // sample.
            double deg = MathUtil.DegreeToRadian(0);
            double rotRad = MathUtil.DegreeToRadian(rotAngle);

            double x = 0;
            double y = 0;
            GeometryUtil.GetEllipsePoint(cx, cy, a, b, rotRad, deg, ref x, ref y);

            Vector2D xaxis = new Vector2D(x - cx, y - cy);
            xaxis.ToNormalize();

            deg = MathUtil.DegreeToRadian(90);
            GeometryUtil.GetEllipsePoint(cx, cy, a, b, rotRad, deg, ref x, ref y);

            Vector2D yaxis = new Vector2D(x - cx, y - cy);
            yaxis.ToNormalize();

            return new Ellipse2D(center, xaxis, yaxis, a, b);
        }
    }
}
