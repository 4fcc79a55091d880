// Stand-in for yFiles for .NET (not the real library): YPoint and YPointPath, written from the calls LayoutAlgorithm makes.
using System.Collections.Generic;
using System.Globalization;

namespace yWorks.yFiles.Algorithms.Geometry
{
    /// <summary>An immutable point of the layout (y grows downward).</summary>
    public sealed class YPoint
    {
        public YPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public override bool Equals(object obj)
        {
            var p = obj as YPoint;
            return p != null && p.X == X && p.Y == Y;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() * 31 + Y.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", X, Y);
        }
    }

    /// <summary>The points of an edge path, from the source end to the target end.</summary>
    public sealed class YPointPath
    {
        private readonly YPoint[] _points;

        public YPointPath(IEnumerable<YPoint> points)
        {
            _points = new List<YPoint>(points).ToArray();
        }

        /// <summary>Number of points of the path.</summary>
        public int Length()
        {
            return _points.Length;
        }

        public YPoint[] ToArray()
        {
            return (YPoint[])_points.Clone();
        }
    }
}
