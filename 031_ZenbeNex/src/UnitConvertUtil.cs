/*
 * Converts lengths between points, pixels and inches, using 72 points per inch and a fixed 96
 * pixels per inch rather than the display's actual DPI.
 */
namespace ZenbeNex
{
    public static class UnitConvertUtil
    {
        private const double ONEUNIT_POINT_TO_INCH = 1 / 72f;

        private const double DPI = 96;
        /// <summary>
        /// 픽셀 포인트 변환비율
        /// </summary>
        private const double PIXEL_TO_POINT_RATIO = DPI / 72;

        /// <summary>
        /// 포인트 픽셀 변환비율
        /// </summary>
        private const double POINT_TO_PIXEL_RATIO = 72 / DPI;

        /// <summary>
        /// Multiplies by 96/72, so 12 points gives 16 pixels; PixelToPoint applies the inverse
        /// factor 72/96.
        /// </summary>
        public static double PointToPixel(double point)
        {
            return point * PIXEL_TO_POINT_RATIO;
        }

        public static double PixelToPoint(double pixel)
        {
            return pixel * POINT_TO_PIXEL_RATIO;
        }

        public static double InchToPoint(double inch)
        {
            return inch * 72;
        }

        public static double PointToInch(double point)
        {
            return point * ONEUNIT_POINT_TO_INCH;
        }
    }
}
