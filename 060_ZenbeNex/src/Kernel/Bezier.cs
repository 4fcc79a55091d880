/*
 * Holds a cubic Bezier segment as four control points P0 to P3 and splits it in two with de
 * Casteljau's construction. Split builds two new curves. Their outer points copy this curve's
 * ends, and their inner points are blended level by level from neighbouring points, leaving the
 * receiver unchanged.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    public class Bezier : IBezier
    {
        private PointD m_p0;
        private PointD m_p1;
        private PointD m_p2;
        private PointD m_p3;

        /// <summary>
        /// Each argument passes through PointD's copy constructor before it is stored.
        /// </summary>
        public Bezier(PointD p0, PointD p1, PointD p2, PointD p3)
        {
            P0 = new PointD(p0);
            P1 = new PointD(p1);
            P2 = new PointD(p2);
            P3 = new PointD(p3);
        }

        /// <summary>
        /// Constructor for another way of using Bezier data structure
        /// </summary>
        public Bezier()
        {
            P0 = new PointD(0.0, 0.0);
            P1 = new PointD(0.0, 0.0);
            P2 = new PointD(0.0, 0.0);
            P3 = new PointD(0.0, 0.0);
        }

        /// <summary>
        /// An implementation of split Bezier algorithm,
        /// this implementation is defined in graphic gem 1 of Bezier Curve.
        /// </summary>
        /// <returns>Left portion and right portion of Bezier curve.</returns>
        public Bezier[] Split()
        {
            // Both halves start from the parameterless constructor, so every point is (0,0) until
            // it is overwritten below.
            Bezier[] result = new Bezier[]{new Bezier(),new Bezier()};

            Bezier left = result[0];
            Bezier right = result[1];

            left.P0 = new PointD(this.P0);
            right.P3 = new PointD(this.P3);

            left.P1 = new PointD(this.P0,this.P1);
            right.P2 = new PointD(this.P2, this.P3);

            PointD P1_2 = new PointD(this.P1,this.P2);
             
            // This second level needs left.P1 and right.P2 from the first level, so these lines
            // must stay after them.
            left.P2 = new PointD(left.P1, P1_2);
            right.P1 = new PointD(P1_2,right.P2);

            // left.P3 and right.P0 are the same split point, so the two halves join with no gap.
            left.P3 = new PointD(left.P2, right.P1);
            right.P0 = new PointD(left.P3);

            return result;
        }

        public PointD P0
        {
            get { return m_p0; }
            set { m_p0 = value; }
        }

        public PointD P1
        {
            get { return m_p1; }
            set { m_p1 = value; }
        }

        public PointD P2
        {
            get { return m_p2; }
            set { m_p2 = value; }
        }

        public PointD P3
        {
            get { return m_p3; }
            set { m_p3 = value; }
        }
    }
}
