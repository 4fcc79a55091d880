using System;
using System.Collections.Generic;

namespace Lemonade.Mathmatics
{
#if DUPLICATE_COPY // MathUtil builds from 046_LemonadeMathmatics/src/MathUtil.cs
    public class MathUtil
    {
        public const double PI = 3.141592653589793;

        private MathUtil()
        {
        }

        public static double DegreeToRadian(double angle)
        {
            return (angle * PI / 180.0);
        }

        public static double RadianToDegree(double radian)
        {
            return (radian * 180.0 / PI);
        }

        /// <summary>
        /// values[0] is read first, so an empty array throws. On ties the first occurrence is kept.
        /// </summary>
        public static T GetMinValue<T>(T[] values) where T : IComparable
        {
            int numValue = values.Length;
            T min = values[0];
            for (int i = 1; i < numValue; ++i)
            {
                if (min.CompareTo(values[i]) > 0)
                    min = values[i];
            }

            return min;
        }

        /// <summary>
        /// Only the first numberOfValue items are scanned. A count of 1 or less returns values[0].
        /// </summary>
        public static T GetMinValue<T>(IList<T> values, int numberOfValue) where T : IComparable
        {
            T min = values[0];
            for(int i = 1; i < numberOfValue; i++)
            {
                if (min.CompareTo(values[i]) > 0)
                    min = values[i];
            }

            return min;
        }

        public static T GetMaxValue<T>(T[] values) where T : IComparable
        {
            int numValue = values.Length;
            T max = values[0];
            for (int i = 1; i < numValue; ++i)
            {
                if (max.CompareTo(values[i]) < 0)
                    max = values[i];
            }

            return max;
        }

        public static T GetMaxValue<T>(IList<T> values, int numberOfValue) where T : IComparable
        {
            T max = values[0];
            for (int i = 1; i < numberOfValue; i++)
            {
                if (max.CompareTo(values[i]) < 0)
                    max = values[i];
            }

            return max;
        }

        /// <summary>
        /// Approximates 1/sqrt(x) by reinterpreting the float's bits, then refines it with one
        /// Newton step. The result is approximate, and it needs unsafe compilation.
        /// </summary>
        public static unsafe float FastInvSqrt(float x)
        {
            float halfX = 0.5f * x;
            int i = (int)(*(int*)&x);
            i = 0x5f3759df - (i >> 1);
            x = (float)(*(float*)&i);
            x *= 1.5f - halfX * x * x;
            return x;
        }

        /// <summary>
        /// Under unchecked arithmetic int.MinValue negates to itself, so its result stays negative.
        /// </summary>
        public static int IntAbs(int val)
        {
            int ret = val;
            if (ret > 0 || ret == 0) return ret;
            else return -ret;
        }

        /// <summary>
        /// The comparison is strict, so a difference exactly equal to tor returns false.
        /// </summary>
        public static bool IsSame(double val1, double val2, double tor = 0.0001)
        {
            var diff = Math.Abs(val2 - val1);
            if (diff < tor)
                return true;

            return false;
        }

        /// <summary>
        /// Math.Truncate rounds toward zero: Truncate(-2.567, 2) = -256 / 100 = -2.56.
        /// </summary>
        public static double Truncate(double val, int numOfDecimalPoints)
        {
            var delta = Math.Pow(10, numOfDecimalPoints);
            var newVal = Math.Truncate(val * delta);
            return newVal / delta;
        }
    }
#endif

    public interface IPoint
    {
        double X { get; set; }
        double Y { get; set; }
    }

    public static class MathScalars
    {
        public const double HalfPi = 1.5707963705062866;
        public const double FullAngle = 360.0;
        public const double CurveTension = 0.5;
        public const double Tolerance = 0.0001f;
        public const double CloseToZeroAngle = 0.0001f;
        /// <summary>
        /// pi/20 is 9 degrees, so 40 steps cover a full turn.
        /// </summary>
        public const double AngleStep = Math.PI / 20.0;
        public const double AllowUnitAngleGap = 2.0;
        public const double AllowUnit90AngleGap = 360.0 / 8.0;
        public const int AllowOrthogonalSnapGapPixel = 8;
    }
}
