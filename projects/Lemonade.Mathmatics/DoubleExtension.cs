// Written from its callers (AreEqual, DegreeToRadian, RadianToDegree called on double in 002/031 ZenbeNex and 010/051 CircuitDesignPresentor): no file of the tree declares them.
// Every calling file imports Lemonade.Mathmatics, whose MathUtil holds the same conversions as static methods.
namespace Lemonade.Mathmatics
{
    /// <summary>
    /// Extension methods on double for tolerant comparison and angle conversion.
    /// </summary>
    public static class DoubleExtension
    {
        /// <summary>
        /// True when the two values differ by less than tolerance (absolute difference, as
        /// MathUtil.IsSame, whose default tolerance it shares).
        /// </summary>
        public static bool AreEqual(this double value, double other, double tolerance = 0.0001)
        {
            return MathUtil.IsSame(value, other, tolerance);
        }

        /// <summary>Converts an angle in degrees to radians.</summary>
        public static double DegreeToRadian(this double degree)
        {
            return MathUtil.DegreeToRadian(degree);
        }

        /// <summary>Converts an angle in radians to degrees.</summary>
        public static double RadianToDegree(this double radian)
        {
            return MathUtil.RadianToDegree(radian);
        }
    }
}
