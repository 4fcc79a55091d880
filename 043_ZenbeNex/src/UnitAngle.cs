/*
 * Holds fixed angles at each 45-degree step as static fields, both in degrees and, through
 * MathUtil.DegreeToRadian, in radians, so callers read precomputed values instead of converting
 * each time.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    public static class UnitAngle
    {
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
        /// Zero degrees is zero radians, so this value is set directly instead of being converted.
        /// </summary>
        public static readonly double Degree0ToRadian =0;
        /// <summary>
        /// These are computed once, when the class is first initialized; a method call cannot be a
        /// compile-time constant, so they are readonly rather than const.
        /// </summary>
        public static readonly double Degree45ToRadian = MathUtil.DegreeToRadian(45);
        public static readonly double Degree90ToRadian = MathUtil.DegreeToRadian(90);
        public static readonly double Degree135ToRadian = MathUtil.DegreeToRadian(135);
        public static readonly double Degree180ToRadian = MathUtil.DegreeToRadian(180);
        public static readonly double Degree225ToRadian = MathUtil.DegreeToRadian(225);
        public static readonly double Degree270ToRadian = MathUtil.DegreeToRadian(270);
        public static readonly double Degree315ToRadian = MathUtil.DegreeToRadian(315);
      
    }
}
