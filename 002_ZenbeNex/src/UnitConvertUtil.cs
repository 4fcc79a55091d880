/*
 * Converts between typographic points, screen pixels and inches at 72 points and 96 pixels per
 * inch; for example 12 points become 16 pixels, and 16 pixels become 12 points.
 */
namespace ZenbeNex
{
    public static class UnitConvertUtil
    {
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
            return inch * 72.0f;
        }

        public static double PointToInch(double point)
        {
            // The constant is 1/72 at single precision, so 72 points give very nearly, not
            // exactly, 1 inch.
            return point * ONEUNIT_POINT_TO_INCH;
        }

        #region 变量

        private const double ONEUNIT_POINT_TO_INCH = 0.013888888992369175;//1/72
        private const double DPI = 96;// 每1英寸的像素个数，记录理论值
        private const double PIXEL_TO_POINT_RATIO = 96.0 / 72.0;
        private const double POINT_TO_PIXEL_RATIO = 72.0 / 96.0;
        #endregion
    }
}
