/*
 * Holds conversion factors between millimetres, inches and points at 72 per inch, with one helper
 * that turns millimetres into points.
 */
using System;

namespace CircuitDesignPackage
{
    public class Ratios
    {
        public const Double MmToInchScale = 0.0393701;
        public const Double InchToMmScale = 25.4;
        public const Double PointToMmScale = 0.3528;
        public const Double MmToPointScale = 2.8345;
        public const Double InchToPointScale = 72;
        public const Double PointToInchScale = 0.0138889;

        /// <summary>
        /// For example, 10 mm gives 10 × 2.8345 = 28.345 points.
        /// </summary>
        public static Double MmToPoint(Double mm)
        {
            return (mm * MmToPointScale);
        }
    }
}
