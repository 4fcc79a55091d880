using System;

namespace Lemonade.Mathmatics
{
    /// <summary>
    /// Point structure which is the name suffix D means that the point uses double as its base type to store data.
    /// </summary>
    public struct PointD : IPoint
    {
        double m_x;
        
        double m_y;

        /// <summary>
        /// False by default, so only Empty or the IsEmpty setter marks a point empty.
        /// </summary>
        bool m_isEmpty;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointD"/> structure using the specified coordinates.
        /// </summary>
        /// <param name="x">Indicates the X coordinate</param>
        /// <param name="y">Indicates the Y coordinate</param>
        public PointD(double x, double y)
        {
            m_x = x;
            m_y = y;
            // Every constructor clears the flag, including the copy constructor, so copying Empty
            // yields an ordinary point at the origin. A default(PointD) is also non-empty.
            m_isEmpty = false;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PointD"/> structure using the specified point.
        /// </summary>
        /// <param name="point">The source point.</param>
        public PointD(PointD point) : this(point.X, point.Y) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointD"/> structure using the middle point of the given two points.
        /// </summary>
        /// <param name="p0">First source point.</param>
        /// <param name="p1">Second source point.</param>
        public PointD(PointD p0, PointD p1)
        {
            // Midpoint, for example (2,4) and (6,8) give (4,6).
            m_x = (p0.X + p1.X) * 0.5 ;
            m_y = (p0.Y + p1.Y) * 0.5 ;
            m_isEmpty = false;
        }

        /// <summary>
        /// Gets or sets the X-coordinate value of this PointD.
        /// </summary>
        public double X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        /// <summary>
        /// Gets or sets the Y-coordinate value of this PointD.
        /// </summary>
        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        /// <summary>
        /// Gets or sets whether the point is Empty value.
        /// </summary>
         public bool IsEmpty
         {
             get { return m_isEmpty; }
             set { m_isEmpty = value; }
         }

         /// <summary>
         /// Gets whether the point is NOT Empty value.
         /// </summary>
         public bool IsExist
         {
             get { return !m_isEmpty; }
         }

         /// <summary>
         /// Gets "Empty" point;
         /// </summary>
         public static PointD Empty
         {
             // Empty keeps coordinates 0,0 and relies only on the flag, so callers must test
             // IsEmpty or IsExist rather than compare with ==.
             get { return new PointD(0, 0) { IsEmpty = true }; }
         }

         /// <summary>
         /// Substract two points.
         /// </summary>
         /// <param name="lhs">the minuend.</param>
         /// <param name="rhs">the subtrahend.</param>
         /// <returns>The vector from the subtrahend to the minuend.</returns>
         public static Vector2D operator -(PointD lhs, PointD rhs)
         {
             // The order matters: lhs - rhs points from rhs towards lhs, e.g. (5,5) - (1,2) gives
             // the vector (4,3).
             return new Vector2D(lhs.X - rhs.X, lhs.Y - rhs.Y);
         }

         /// <summary>
         /// Add two points.
         /// </summary>
         /// <param name="lhs">First point.</param>
         /// <param name="rhs">Second point.</param>
         /// <returns>The result point.</returns>
         public static PointD operator +(PointD lhs, PointD rhs)
         {
             // Results of arithmetic are always non-empty, whatever the operands' flags.
             return new PointD(lhs.X + rhs.X, lhs.Y + rhs.Y);
         }

         /// <summary>
         /// Multiply a point with a scalar.
         /// </summary>
         /// <param name="scalar">The multiplier.</param>
         /// <param name="rhs">The multiplicand.</param>
         /// <returns>The multiply result which is also a point.</returns>
         public static PointD operator *(double scalar, PointD rhs)
         {
             return new PointD(scalar * rhs.X, scalar *  rhs.Y);
         }

         /// <summary>
         /// Determines whether the two point values are the same, which means both their X coordinates and their Y coordinates differ by less than a small tolerance.
         /// </summary>
         /// <param name="lhs">First point.</param>
         /// <param name="rhs">Second point.</param>
         /// <returns>True if there is no difference, False otherwise.</returns>
        public static bool operator == (PointD lhs, PointD rhs) 
        {
            // The tolerance ignores IsEmpty, so Empty compares equal to any point within it of the
            // origin. The limit is a float constant widened to double. It is not transitive: (0,0)
            // equals (0.00006,0), which equals (0.00012,0), but the first and last differ.
            if ( System.Math.Abs(rhs.X - lhs.X) <  0.0001f && System.Math.Abs(rhs.Y - lhs.Y) < 0.0001f)
                return true; return false;
        }
        /// <summary>
        /// Determines whether two point values are NOT the same.
        /// </summary>
        /// <param name="lhs">First point.</param>
        /// <param name="rhs">Second point.</param>
        /// <returns>True if there is difference, False otherwise.</returns>
        public static bool operator != (PointD lhs, PointD rhs) {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Determines whether the given object is a equal point.
        /// This method overrides the method defined in base class 'object'.
        /// </summary>
        /// <param name="obj">The object which will be compared to the object invoking this method.</param>
        /// <returns>True if two objects are the same point, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed PointD can match; any other IPoint gives false.
            return obj is PointD && this == (PointD) obj;
        }

        /// <summary>
        /// Equality uses a tolerance, so points that compare equal must share one hash value.
        /// </summary>
        /// <returns>The Hash code of the point.</returns>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Add another point to a new point.
        /// </summary>
        /// <param name="p">The point which will be added.</param>
        /// <returns>The result point.</returns>
        public PointD Add(PointD p)
        {
            return new PointD(this.X + p.X, this.Y + p.Y);
        }

        /// <summary>
        /// MultiPlier a point with a scalar.
        /// </summary>
        /// <param name="m">The multiplier.</param>
        /// <returns>The result point.</returns>
        public PointD Multiply(double m)
        {
            // Same result as the scalar * operator, with the factor on the right.
            return new PointD(this.X * m, this.Y * m);
        }
    }
}
