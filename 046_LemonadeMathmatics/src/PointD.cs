/*
 * A value-type 2D point that carries an empty flag alongside its coordinates. Arithmetic returns
 * new points, and subtracting two points yields a Vector2D. Equality compares coordinates within a
 * tolerance of 1e-4.
 */
namespace Lemonade.Mathmatics
{
    public struct PointD : IPoint
    {
        private double m_x;
        private double m_y;
        /// <summary>
        /// Defaults to false, so default(PointD) is a non-empty point at the origin. Only the Empty
        /// property or the IsEmpty setter marks a point empty.
        /// </summary>
        private bool m_isEmpty;

        public PointD(double x, double y)
        {
            m_x = x;
            m_y = y;
            m_isEmpty = false;
        }

        public PointD(PointD point)
            : this(point.X, point.Y)
        {
        }

        /// <summary>
        /// Midpoint of p0 and p1, so (0,0) and (4,2) give (2,1).
        /// </summary>
        public PointD(PointD p0, PointD p1)
        {
            m_x = (p0.X + p1.X) * .5;
            m_y = (p0.Y + p1.Y) * .5;
            m_isEmpty = false;
        }

        public double X
        {
            get { return m_x; }
            set { m_x = value; }
        }
  
        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        public bool IsEmpty
        {
            get { return m_isEmpty; }
            set { m_isEmpty = value; }
        }

        public bool IsExist
        {
            get { return !m_isEmpty; }
        }

        /// <summary>
        /// Builds a new empty point at (0,0) each time it is read.
        /// </summary>
        public static PointD Empty
        {
            get { return new PointD(0.0, 0.0) {IsEmpty = true}; }
        }

        // Operations
        public static Vector2D operator -(PointD lhs, PointD rhs)
        {
            return new Vector2D(lhs.X - rhs.X, lhs.Y - rhs.Y);
        }

        public static PointD operator +(PointD lhs, PointD rhs)
        {
            return new PointD(lhs.X + rhs.X, lhs.Y + rhs.Y);
        }

        public static PointD operator *(double scalar, PointD rhs)
        {
            return new PointD(scalar * rhs.X, scalar * rhs.Y);
        }

        /// <summary>
        /// Each coordinate must differ by less than 1e-4. The empty flag is not compared, so Empty
        /// equals a non-empty point at the origin.
        /// </summary>
        public static bool operator ==(PointD lhs, PointD rhs)
        {
            if (System.Math.Abs(rhs.X - lhs.X) < 1e-4f && (System.Math.Abs(rhs.Y - lhs.Y) < 1e-4f))
                return true;
            return false;
        }

        public static bool operator !=(PointD lhs, PointD rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            return (obj is PointD) && (this == (PointD)obj);
        }

        public override int GetHashCode()
        {
            // Equality uses a tolerance, so points that compare equal must share one hash value.
            return 0;
        }

        public PointD Add(PointD p)
        {
            return new PointD(X + p.X, Y + p.Y);
        }

        public PointD Multiply(double m)
        {
            return new PointD(X*m, Y*m);
        }
    }
}
