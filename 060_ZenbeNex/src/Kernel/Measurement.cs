/*
 * Records one measured result: a point, the Q0 and Q1 values, a norm, an angle and a transverse
 * flag. It also acts as an IComparer, so a list of results can be sorted with transverse entries
 * first and, within each group, by ascending Norm.
 */
using System.Collections.Generic;

using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    public class Measurement : IComparer<Measurement>
    {
        private Vector2D m_point = new Vector2D();
        private double m_q0;
        private double m_q1;
        private double m_normab;
        private double m_angle0;
        private bool m_isTransverse;

        public Measurement()
        {
            // double.MaxValue marks values not yet set. Norm is not touched here and starts at 0.
            m_point.X = double.MaxValue;
            m_point.Y = double.MaxValue;
            m_q0 = double.MaxValue;
            m_q1 = double.MaxValue;
            m_angle0 = double.MaxValue;
            m_isTransverse = false;
        }

        public int Compare(Measurement x, Measurement y)
        {
            if (x.IsTransverse == y.IsTransverse)
            {
                // When both flags match, norms 3 and 5 give -1, so the smaller norm sorts first;
                // otherwise the transverse one sorts first.
                return x.Norm.CompareTo(y.Norm);
            }
            else if (x.IsTransverse)
                return -1;
            else
                return 1;
        }

        public Vector2D Point
        {
            get { return m_point; }
            set { m_point = value; }
        }

        public double Q0
        {
            get { return m_q0; }
            set { m_q0 = value; }
        }

        public double Q1
        {
            get { return m_q1; }
            set { m_q1 = value; }
        }

        public double Norm
        {
            get { return m_normab; }
            set { m_normab = value; }
        }

        public double Angle0
        {
            get { return m_angle0; }
            set { m_angle0 = value; }
        }

        public bool IsTransverse
        {
            get { return m_isTransverse; }
            set { m_isTransverse = value; }
        }
    }
}
