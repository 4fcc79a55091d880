/*
 * Keeps one process-wide list of value pairs and reports whether the X and Y of every pair agree
 * within 0.0001. Callers first store pairs by index and set NumOfParameter, then call Equals.
 * Because the state is static and never cleared, every caller shares it, and entries left from
 * earlier use stay in place until overwritten.
 */
using System;
using System.Collections.Generic;

using Lemonade.Mathmatics;

namespace ZenbeNex.Util
{
    public static class GeomParamComparer
    {
        #region Fields & Variablies..

        private static readonly List<PointD> m_parameters;
        #endregion

        static GeomParamComparer()
        {
            m_parameters = new List<PointD>();
            for (int i = 0; i < 100; i++)
            {
                m_parameters.Add(new PointD(0, 0));
            }
        }

        #region Methods..

        public static int NumOfParameter { get; set; }

        public static bool AddCompareParameter(int parameterIdx, double param0, double param1)
        {
            if (parameterIdx < 0)   return false;

            // Grows the list with zero pairs until the index fits. For example, index 105 on 100
            // entries gives addLength 6 and a new Count of 106.
            int length = m_parameters.Count-1;
            if (parameterIdx > length)
            {
                int addLength = parameterIdx - length;
                for (int i = 0; i < addLength; i++)
                {
                    m_parameters.Add(new PointD(0, 0));
                }
            }

            // The pair is read, changed and written back, because the list indexer returns a copy
            // when PointD is a value type.
            var pt = m_parameters[parameterIdx];
            pt.X = param0;
            pt.Y = param1;
            m_parameters[parameterIdx] = pt;
            return true;
        }

        public static bool AddCompareParameter(int parameterIdx, PointD param)
        {
            return AddCompareParameter(parameterIdx, param.X, param.Y);
        }

        /// <summary>
        /// Only the first NumOfParameter entries are checked; a count above the list size makes the
        /// indexer throw.
        /// </summary>
        public static bool Equals()
        {
            int length = NumOfParameter;
            for (int i = 0; i < length; i++)
            {
                double p0 = m_parameters[i].X;
                double p1 = m_parameters[i].Y;

                var diff = Math.Abs(p1 - p0);
                if (diff > 0.0001f)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
