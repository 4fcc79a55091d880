/*
 * A mutable two-dimensional segment kept as four coordinates, with X1, Y1 as the start and X2, Y2
 * as the end. Length and the centre are worked out from the stored coordinates on each read, so
 * they always follow the latest setter calls.
 */
using Lemonade.Mathmatics;
using ZenbeNex.Util;

namespace ZenbeNex.Kernel
{
    public class LineSegment : ILineSegment
    {
        private double m_startX;
        private double m_startY;
        private double m_endX;
        private double m_endY;

        public LineSegment(double sx, double sy, double ex, double ey)
        {
            X1 = sx;
            Y1 = sy;
            X2 = ex;
            Y2 = ey;
        }

        /// <summary>
        /// Copies the four values once; later changes to ls do not reach this segment.
        /// </summary>
        public LineSegment(ILineSegment ls)
        {
            X1 = ls.X1;
            Y1 = ls.Y1;
            X2 = ls.X2;
            Y2 = ls.Y2;
        }

        public LineSegment(PointD sp, PointD ep)
            : this(sp.X, sp.Y, ep.X, ep.Y)
        {
        }

        public double X1
        {
            get { return m_startX; }
            set
            {
                m_startX = value;
            }
        }

        public double Y1
        {
            get { return m_startY; }
            set
            {
                m_startY = value;
            }
        }

        public double X2
        {
            get { return m_endX; }
            set
            {
                m_endX = value;
            }
        }

        public double Y2
        {
            get { return m_endY; }
            set
            {
                m_endY = value;             
            }
        }

        public double Length
        {
            // Recomputed on every access through GeometryUtil.GetDistance; nothing is cached.
            get { return GeometryUtil.GetDistance(X1, Y1, X2, Y2); }
        }


        public double CenterX
        {
            get
            {
                // Midpoint; for example, X1 = 2 and X2 = 6 give 2 + 4 * 0.5 = 4.
                return this.X1 + (this.X2 - this.X1) * 0.5D;
            }
        }

        public double CenterY
        {
            get
            {
                return this.Y1 + (this.Y2 - this.Y1) * 0.5D;
            }
        }
    }
}
