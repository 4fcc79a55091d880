/*
 * Holds constants for converting between millimetres, inches and points, with a helper for
 * millimetres to points.
 */
namespace CircuitDesignPackage
{
    public class Ratios
    {
        public const double MmToInchScale = 0.0393701;
        public const double InchToMmScale = 25.4;

        public const double PointToMmScale = 0.3528;
        public const double MmToPointScale = 2.8345;

        public const double InchToPointScale = 72;
        public const double PointToInchScale = 0.0138889;

        /// <summary>
        /// For example, 10 mm × 2.8345 gives 28.345 points.
        /// </summary>
        public static double MmToPoint(double mm)
        {
            return mm * MmToPointScale;
        }
    }
}
