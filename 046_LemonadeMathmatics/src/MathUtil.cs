using System;
using System.Collections.Generic;

namespace Lemonade.Mathmatics
{
    /// <summary>
    /// MathUtil 클래스는 기본적인 수학 연산을 정의한다.
    /// </summary>
    public class MathUtil
    {
        /// <summary>
        /// PI 상수
        /// </summary>
        public const double PI = 3.141592653589793d;

        /// <summary>
        /// MathUtil 클래스의 새 인스턴스를 초기화 한다 - 의미없다.
        /// </summary>
        private MathUtil()
        {
        }

        /// <summary>
        /// 각도(degree)를 호도(radian)으로 변환한다.
        /// </summary>
        /// <param name="angle">degree</param>
        public static double DegreeToRadian(double angle)
        {
            // The 180.0f literal converts exactly, so results are still double precision.
            return angle * MathUtil.PI / 180.0f;
        }

        /// <summary>
        /// 호도(radian)을 각도로(degree) 변환한다.
        /// </summary>
        /// <param name="radian">호도(radian)</param>
        public static double RadianToDegree(double radian)
        {
            return radian * 180.0f / MathUtil.PI;
        }

        /// <summary>
        /// 최소값을 얻는다.
        /// </summary>
        public static T GetMinValue<T>(T[] values) where T : IComparable
        {
            // An empty array throws because values[0] is read first.
            int length = values.Length;
            T minValue = values[0];

            for (int i = 1; i < length; ++i)
            {
                if (minValue.CompareTo(values[i]) > 0)
                {
                    minValue = values[i];
                }
            }

            return minValue;
        }

        /// <summary>
        /// 최소값을 얻는다.
        /// </summary>
        public static T GetMinValue<T>(IList<T> values, int numberOfValue) where T : IComparable
        {
            // numberOfValue limits the scan to the first entries; the list must not be empty.
            T minValue = values[0];

            for (int i = 1; i < numberOfValue; ++i)
            {
                if (minValue.CompareTo(values[i]) > 0)
                {
                    minValue = values[i];
                }
            }

            return minValue;
        }

        /// <summary>
        /// 최대값을 얻는다.
        /// </summary>
        public static T GetMaxValue<T>(T[] values) where T : IComparable
        {
            int length = values.Length;
            T maxValue = values[0];

            for (int i = 1; i < length; ++i)
            {
                if (maxValue.CompareTo(values[i]) < 0)
                {
                    maxValue = values[i];
                }
            }

            return maxValue;
        }

        /// <summary>
        /// 최대값을 얻는다.
        /// </summary>
        public static T GetMaxValue<T>(IList<T> values, int numberOfValue) where T : IComparable
        {
            T maxValue = values[0];

            for (int i = 1; i < numberOfValue; ++i)
            {
                if (maxValue.CompareTo(values[i]) < 0)
                {
                    maxValue = values[i];
                }
            }

            return maxValue;
        }

        // 제곱근 역수 구하기
        public unsafe static float FastInvSqrt(float x)
        {
            // A single Newton step after the bit-level guess; the result is approximate, so it is
            // not a replacement for 1/Math.Sqrt.
            float xhalf = 0.5f * x;
            int i = *(int*)&x;            // get bits for floating value
            i = 0x5f3759df - (i >> 1);  // gives initial guess y0
            x = *(float*)&i;            // convert bits back to float
            x = x * (1.5f - (xhalf * x * x));// Newton step, repeating increases accuracy
            return x;
        }

        // 절대값 구하기
        public static int IntAbs(int val)
        {
            int absVal = val;
            // int.MinValue has no positive counterpart, so negating it stays negative.
            if (absVal > 0 || absVal == 0)
                return absVal;
            else
                return (-1) * absVal;
        }

        // 두 값이 같은지 따졌을 떄는 floating point 오차가 발생할 수 있으므로 오차범위를 두어서 판정을 한다
        public static bool IsSame(double val1, double val2, double tor = 0.0001)
        {
            // Strictly below the tolerance; absolute, not relative, so large magnitudes need a
            // larger tol.
            double val = Math.Abs(val2 - val1);
            if (val < tor)
                return true;
            else
                return false;
        }

        // 원하는 빠른 자리수까지 값을 짤라낸다
        public static double Truncate(double val, int numOfDecimalPoints)
        { 
            double shifter = Math.Pow(10, numOfDecimalPoints);
            // Math.Truncate rounds toward zero; for example 2.567 with 2 decimals gives
            // 256/100 = 2.56, and -2.567 gives -2.56.
            double truc = Math.Truncate(val * shifter);

            return truc / shifter;
        }

    }
}
