/*
 * Process-wide table of value pairs for a tolerance check. Callers store pairs by index with
 * AddCompareParameter and set NumOfParameter. Equals() then reports whether the two values in each
 * of the first NumOfParameter pairs differ by at most 1.0E-4. Nothing clears the table, so pairs
 * from an earlier check stay in place.
 */
using System;
using System.Collections.Generic;

using Lemonade.Mathmatics;

namespace ZenbeNex.Util
{
    /// <summary>
    /// 几何参数比较器
    /// </summary>
    public static class GeomParamComparer
    {
        private static readonly List<PointD> m_parameters;

        //最大参数数
        static GeomParamComparer()
        {
            // Starts with 100 zero pairs, so indices 0 to 99 need no growth.
            m_parameters = new List<PointD>();

            for (int i = 0; i < 100; i++)
            {
                m_parameters.Add(new PointD(0, 0));
            }
        }

        private static int m_numOfParameter;

        public static int NumOfParameter
        {
            get { return m_numOfParameter; }
            set { m_numOfParameter = value; }
        }

        public static bool AddCompareParameter(int parameterIdx, double param0, double param1)
        {
            if (parameterIdx < 0)
                return false;

            int dif = m_parameters.Count - 1;
            if (parameterIdx > dif)
            {
                // Grows the list just enough; for example, Count 100 and index 105 give dif 99 and
                // remainder 6, making Count 106.
                int remainder = parameterIdx - dif;
                for (int i = 0; i < remainder; i++)
                {
                    m_parameters.Add(new PointD(0, 0));
                }
            }

            PointD pointD = m_parameters[parameterIdx];
            pointD.X = param0;
            pointD.Y = param1;
            m_parameters[parameterIdx] = pointD;

            return true;
        }

        public static bool AddCompareParameter(int parameterIdx, PointD param)
        {
            return AddCompareParameter(parameterIdx, param.X, param.Y);
        }

        public static bool Equals()
        {
            int count = NumOfParameter;
            // A NumOfParameter above the list count makes the indexer throw
            // ArgumentOutOfRangeException, while 0 or a negative count returns true.
            for (int i = 0; i < count; i++)
            {
                double a0 = m_parameters[i].X;
                double a1 = m_parameters[i].Y;

                double dif = Math.Abs(a1 - a0);
                if (dif > 1.0E-4f)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
