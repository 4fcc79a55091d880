// Stand-in for WW.Math of WoutWare CadLib (not the real library): points, vectors, sizes,
// 4x4 matrices and B-spline knots, written from the calls this project makes.
using System;
using System.Collections.Generic;

namespace WW.Math
{
    public interface IPoint
    {
    }

    public interface IPoint2D : IPoint
    {
        double X { get; }
        double Y { get; }
    }

    public struct Point2D : IPoint2D
    {
        public double X;
        public double Y;

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        double IPoint2D.X { get { return X; } }
        double IPoint2D.Y { get { return Y; } }

        public static readonly Point2D Zero = new Point2D(0, 0);

        public static bool operator ==(Point2D a, Point2D b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Point2D a, Point2D b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Point2D && this == (Point2D)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
        public override string ToString() { return "(" + X + ", " + Y + ")"; }
    }

    public struct Point3D
    {
        public double X;
        public double Y;
        public double Z;

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static readonly Point3D Zero = new Point3D(0, 0, 0);

        public static Point3D operator +(Point3D p, Vector3D v) { return new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z); }
        public static Point3D operator -(Point3D p, Vector3D v) { return new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z); }
        public static Vector3D operator -(Point3D a, Point3D b) { return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static bool operator ==(Point3D a, Point3D b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Point3D a, Point3D b) { return !(a == b); }

        // A block base point is sometimes given as a vector from the origin.
        public static implicit operator Point3D(Vector3D v) { return new Point3D(v.X, v.Y, v.Z); }

        public override bool Equals(object obj) { return obj is Point3D && this == (Point3D)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }
        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
    }

    public struct Vector3D
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static readonly Vector3D XAxis = new Vector3D(1, 0, 0);
        public static readonly Vector3D YAxis = new Vector3D(0, 1, 0);
        public static readonly Vector3D ZAxis = new Vector3D(0, 0, 1);

        public double GetLength() { return System.Math.Sqrt(X * X + Y * Y + Z * Z); }

        public static Vector3D operator *(double s, Vector3D v) { return new Vector3D(s * v.X, s * v.Y, s * v.Z); }
        public static Vector3D operator *(Vector3D v, double s) { return new Vector3D(s * v.X, s * v.Y, s * v.Z); }
        public static Vector3D operator +(Vector3D a, Vector3D b) { return new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3D operator -(Vector3D a, Vector3D b) { return new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }

        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
    }

    public struct Size2D
    {
        public double X;
        public double Y;

        public Size2D(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>Row-major 4x4 matrix; points are column vectors (p' = M * p).</summary>
    public struct Matrix4D
    {
        public double M00, M01, M02, M03;
        public double M10, M11, M12, M13;
        public double M20, M21, M22, M23;
        public double M30, M31, M32, M33;

        public Matrix4D(
            double m00, double m01, double m02, double m03,
            double m10, double m11, double m12, double m13,
            double m20, double m21, double m22, double m23,
            double m30, double m31, double m32, double m33)
        {
            M00 = m00; M01 = m01; M02 = m02; M03 = m03;
            M10 = m10; M11 = m11; M12 = m12; M13 = m13;
            M20 = m20; M21 = m21; M22 = m22; M23 = m23;
            M30 = m30; M31 = m31; M32 = m32; M33 = m33;
        }

        public static readonly Matrix4D Identity = new Matrix4D(
            1, 0, 0, 0,
            0, 1, 0, 0,
            0, 0, 1, 0,
            0, 0, 0, 1);

        private double Get(int r, int c)
        {
            switch (r * 4 + c)
            {
                case 0: return M00; case 1: return M01; case 2: return M02; case 3: return M03;
                case 4: return M10; case 5: return M11; case 6: return M12; case 7: return M13;
                case 8: return M20; case 9: return M21; case 10: return M22; case 11: return M23;
                case 12: return M30; case 13: return M31; case 14: return M32; default: return M33;
            }
        }

        public static Matrix4D operator *(Matrix4D a, Matrix4D b)
        {
            double[] m = new double[16];
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a.Get(r, k) * b.Get(k, c);
                    m[r * 4 + c] = s;
                }
            }
            return new Matrix4D(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7],
                m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
        }

        public Point3D Transform(Point3D p)
        {
            double x = M00 * p.X + M01 * p.Y + M02 * p.Z + M03;
            double y = M10 * p.X + M11 * p.Y + M12 * p.Z + M13;
            double z = M20 * p.X + M21 * p.Y + M22 * p.Z + M23;
            double w = M30 * p.X + M31 * p.Y + M32 * p.Z + M33;
            if (w != 0 && w != 1)
            {
                x /= w;
                y /= w;
                z /= w;
            }
            return new Point3D(x, y, z);
        }

        public Point2D Transform(Point2D p)
        {
            Point3D r = Transform(new Point3D(p.X, p.Y, 0));
            return new Point2D(r.X, r.Y);
        }

        public Vector3D Transform(Vector3D v)
        {
            return new Vector3D(
                M00 * v.X + M01 * v.Y + M02 * v.Z,
                M10 * v.X + M11 * v.Y + M12 * v.Z,
                M20 * v.X + M21 * v.Y + M22 * v.Z);
        }
    }

    public static class Transformation4D
    {
        public static Matrix4D Translation(double x, double y, double z)
        {
            return new Matrix4D(
                1, 0, 0, x,
                0, 1, 0, y,
                0, 0, 1, z,
                0, 0, 0, 1);
        }

        public static Matrix4D Translation(Vector3D v)
        {
            return Translation(v.X, v.Y, v.Z);
        }

        /// <summary>Rotation about the Z axis by an angle in radians, counter-clockwise.</summary>
        public static Matrix4D RotateZ(double angle)
        {
            double c = System.Math.Cos(angle);
            double s = System.Math.Sin(angle);
            return new Matrix4D(
                c, -s, 0, 0,
                s, c, 0, 0,
                0, 0, 1, 0,
                0, 0, 0, 1);
        }

        public static Matrix4D Scaling(double sx, double sy, double sz)
        {
            return new Matrix4D(
                sx, 0, 0, 0,
                0, sy, 0, 0,
                0, 0, sz, 0,
                0, 0, 0, 1);
        }
    }

    public static class BSplineD
    {
        /// <summary>
        /// Knot vector for a B-spline of the given degree with controlPointCount control points.
        /// Open splines get a clamped uniform vector (degree + 1 zeros, evenly spaced inner
        /// knots, degree + 1 ones); closed splines get an unclamped uniform vector.
        /// </summary>
        public static double[] CreateDefaultKnotValues(int degree, int controlPointCount, bool closed)
        {
            int n = controlPointCount + degree + 1;
            double[] knots = new double[n];
            if (closed)
            {
                for (int i = 0; i < n; i++)
                    knots[i] = (double)i / (n - 1);
                return knots;
            }
            int inner = System.Math.Max(1, controlPointCount - degree);
            for (int i = 0; i < n; i++)
            {
                if (i <= degree)
                    knots[i] = 0;
                else if (i >= controlPointCount)
                    knots[i] = 1;
                else
                    knots[i] = (double)(i - degree) / inner;
            }
            return knots;
        }

        public static double[] CreateDefaultKnotValues(int degree, int controlPointCount)
        {
            return CreateDefaultKnotValues(degree, controlPointCount, false);
        }

        /// <summary>Evaluates a non-rational B-spline at parameter t (de Boor).</summary>
        internal static Point3D Evaluate(int degree, IList<Point3D> cps, IList<double> knots, double t)
        {
            int n = cps.Count;
            int k = degree;
            while (k < n - 1 && t >= knots[k + 1])
                k++;
            Point3D[] d = new Point3D[degree + 1];
            for (int j = 0; j <= degree; j++)
                d[j] = cps[System.Math.Min(System.Math.Max(j + k - degree, 0), n - 1)];
            for (int r = 1; r <= degree; r++)
            {
                for (int j = degree; j >= r; j--)
                {
                    int i = j + k - degree;
                    double den = knots[i + degree - r + 1] - knots[i];
                    double a = den == 0 ? 0 : (t - knots[i]) / den;
                    d[j] = new Point3D(
                        (1 - a) * d[j - 1].X + a * d[j].X,
                        (1 - a) * d[j - 1].Y + a * d[j].Y,
                        (1 - a) * d[j - 1].Z + a * d[j].Z);
                }
            }
            return d[degree];
        }
    }
}

namespace WW.Math.Interpolation
{
    internal static class NamespacePlaceholder
    {
    }
}
