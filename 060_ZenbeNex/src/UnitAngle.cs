/*
 * Shared angle constants: multiples of 45 degrees in degrees, and the same angles in radians
 * through MathUtil.DegreeToRadian, evaluated once when the class is first used.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    public static class UnitAngle
    {
        /// <summary>
        /// These are static readonly rather than const, so they cannot appear in switch labels,
        /// attribute arguments or other constant expressions.
        /// </summary>
        public static readonly double Degree0 = 0;
        public static readonly double Degree45 = 45;
        public static readonly double Degree90 = 90;
        public static readonly double Degree135 = 135;
        public static readonly double Degree180 = 180;
        public static readonly double Degree225 = 225;
        public static readonly double Degree270 = 270;
        public static readonly double Degree315 = 315;
        public static readonly double Degree360 = 360;

        /// <summary>
        /// Only the zero radian value is a literal, and the radian list stops at 315 with no 360
        /// entry.
        /// </summary>
        public static readonly double Degree0ToRadian = 0;
        public static readonly double Degree45ToRadian = MathUtil.DegreeToRadian(45);
        public static readonly double Degree90ToRadian = MathUtil.DegreeToRadian(90);
        public static readonly double Degree135ToRadian = MathUtil.DegreeToRadian(135);
        public static readonly double Degree180ToRadian = MathUtil.DegreeToRadian(180);
        public static readonly double Degree225ToRadian = MathUtil.DegreeToRadian(225);
        public static readonly double Degree270ToRadian = MathUtil.DegreeToRadian(270);
        public static readonly double Degree315ToRadian = MathUtil.DegreeToRadian(315);
    }
}
