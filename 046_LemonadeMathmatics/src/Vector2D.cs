/*
 * A mutable 2D vector class with tolerance-based equality, arithmetic, and dot and cross products.
 * It also supplies the operators that offset a PointD by a vector. Operators return new vectors,
 * while ToNormalize and the X and Y setters change the vector in place. Near-zero divisors, in the
 * / operator and in ToNormalize, produce double.MaxValue scaling rather than an exception.
 */
using System;

namespace Lemonade.Mathmatics
{
    public class Vector2D
    {
        private double m_x;
        private double m_y;

        public Vector2D()
        {
            m_x = 0;
            m_y = 0;
        }

        public Vector2D(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        public Vector2D(Vector2D vec)
        {
            m_x = vec.X;
            m_y = vec.Y;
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

        // vector arithmetic
        public static Vector2D Add(Vector2D lhs, Vector2D rhs)
        {
            return lhs + rhs;
        }

        public static Vector2D operator +(Vector2D lhs, Vector2D rhs)
        {
            return new Vector2D(lhs.X + rhs.X, lhs.Y + rhs.Y);
        }

        public static Vector2D operator /(Vector2D lhs, double scalar)
        {
            Vector2D quot = new Vector2D();
            // A divisor within GeomDefine.Epsilon of zero gives both components the value
            // double.MaxValue.
            if (Math.Abs(scalar- 0) > GeomDefine.Epsilon)
            {
                double invScalar = (double)1 / scalar;
                quot.X = invScalar * lhs.X;
                quot.Y = invScalar * lhs.Y;
            }
            else
            {
                quot.X = double.MaxValue;
                quot.Y = double.MaxValue;
            }

            return quot;
        }

        public static Vector2D operator *(Vector2D lhs, double scalar)
        {
            return new Vector2D(lhs.X * scalar, lhs.Y * scalar);
        }

        public static Vector2D operator *(double scalar, Vector2D rhs)
        {
            return new Vector2D(scalar * rhs.X, scalar * rhs.Y);
        }

        public static bool operator ==(Vector2D lhs, Vector2D rhs)
        {
            // Casting to object makes these null tests reference checks instead of calls back into
            // this operator. Any null operand makes == false, even when both are null.
            if (((object)lhs) == null || ((object)rhs) == null)
                return false;

            // Each component must differ by less than GeomDefine.Epsilon.
            if ((Math.Abs(lhs.X - rhs.X) < GeomDefine.Epsilon) && (Math.Abs(lhs.Y - rhs.Y) < GeomDefine.Epsilon))
                return true;
            return false;
        }

        public static bool operator !=(Vector2D lhs, Vector2D rhs)
        {
            // Mirrors ==: a null operand makes != true, and so does any component differing by
            // more than GeomDefine.Epsilon.
            if (((object)lhs) == null || ((object)rhs) == null)
                return true;

            if ((Math.Abs(lhs.X - rhs.X) > GeomDefine.Epsilon) || (Math.Abs(lhs.Y - rhs.Y) > GeomDefine.Epsilon))
                return true;
            return false;
        }

        public override bool Equals(object obj)
        {
            return (obj is Vector2D) && (this == (Vector2D)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        // arithmetic operations
        public static PointD operator +(PointD lhs, Vector2D rhs)
        {
            // Moves the point by the vector. C# requires one operand of a user-defined operator to
            // be the declaring type, which lets Vector2D declare this operator for PointD.
            return new PointD(lhs.X + rhs.X, lhs.Y + rhs.Y);
        }

        public static Vector2D Subtract(Vector2D lhs, Vector2D rhs)
        {
            return lhs - rhs;
        }

        public static Vector2D operator -(Vector2D lhs, Vector2D rhs)
        {
            return new Vector2D(lhs.X - rhs.X, lhs.Y - rhs.Y);
        }

        public static PointD operator -(PointD lhs, Vector2D rhs)
        {
            return new PointD(lhs.X - rhs.X, lhs.Y - rhs.Y);
        }

        public static Vector2D Multiply(Vector2D lhs, float scalar)
        {
            return lhs * scalar;
        }

        /// <summary>
        /// A float argument selects these float overloads over the double ones. The float is
        /// widened to double, so the results match the double forms.
        /// </summary>
        public static Vector2D operator *(Vector2D lhs, float scalar)
        {
            return new Vector2D(lhs.X * scalar, lhs.Y * scalar);
        }

        public static Vector2D Multiply(float scalar, Vector2D right)
        {
            return scalar * right;
        }

        public static Vector2D operator *(float scalar, Vector2D rhs)
        {
            return new Vector2D(rhs.X * scalar, rhs.Y * scalar);
        }

        public static Vector2D Negate(Vector2D lhs)
        {
            return -lhs;
        }

        public static Vector2D operator -(Vector2D lhs)
        {
            return new Vector2D(-lhs.X, -lhs.Y);
        }

        // vector operations
        public static double DotProduct(Vector2D lhs, Vector2D rhs)
        {
            return lhs.X * rhs.X + lhs.Y * rhs.Y;
        }

        public double DotProduct(Vector2D vec)
        {
            return X * vec.X + Y * vec.Y;
        }

        /// <summary>
        /// DotPerpendicular and CrossProduct both give x1*y2 - y1*x2, the z component of the 3D
        /// cross product: (1,0) and (0,1) give 1.
        /// </summary>
        public static double DotPerpendicular(Vector2D lhs, Vector2D rhs)
        {
            return lhs.X * rhs.Y - lhs.Y * rhs.X;
        }

        public static double CrossProduct(Vector2D lhs, Vector2D rhs)
        {
            return lhs.X * rhs.Y - rhs.X * lhs.Y;
        }

        public static Vector2D Abs(Vector2D vec)
        {
            return new Vector2D(Math.Abs(vec.X), Math.Abs(vec.Y));
        }

        public static double GetLength(Vector2D vec)
        {
            // The length passes through a float cast, so the returned double carries only single
            // precision.
            return (float) Math.Sqrt(vec.X*vec.X + vec.Y*vec.Y);
        }

        public Vector2D Normalize()
        {
            // Returns a new unit vector and leaves this one unchanged. The length is cast to float
            // before dividing, and a zero vector gives NaN components.
            double length = Math.Sqrt(m_x*m_x + m_y*m_y);
            return new Vector2D(m_x / (float) length, m_y / (float) length);
        }

        public void ToNormalize()
        {
            // Normalizes in place. Below GeomDefine.Epsilon the multiplier is double.MaxValue, so
            // an exactly zero vector stays zero while a tiny nonzero one grows very large or
            // overflows to infinity.
            double length = Math.Sqrt(m_x * m_x + m_y * m_y);
            double invLength;
            if (Math.Abs(length) < GeomDefine.Epsilon)
            {
                invLength = double.MaxValue;
            }
            else
            {
                invLength = 1 / length;
            }

            X = m_x * invLength;
            Y = m_y * invLength;

        }
    }
}
