// Stand-in for Poly2Tri (not the real library): TriangulationPoint, PolygonPoint and the Rect2D bounding box, written from the calls this project makes.
using System;

namespace Poly2Tri
{
    /// <summary>A point taking part in a triangulation.</summary>
    public class TriangulationPoint
    {
        internal TriangulationPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public override string ToString()
        {
            return "[" + X + "," + Y + "]";
        }
    }

    /// <summary>A vertex of a polygon outline.</summary>
    public class PolygonPoint : TriangulationPoint
    {
        public PolygonPoint(double x, double y)
            : base(x, y)
        {
        }
    }

    /// <summary>Axis-aligned rectangle, used as the bounding box of a polygon.</summary>
    public class Rect2D
    {
        internal Rect2D(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        internal double MinX { get; private set; }

        internal double MinY { get; private set; }

        internal double MaxX { get; private set; }

        internal double MaxY { get; private set; }

        /// <summary>True when the other rectangle lies inside this one (edges may touch).</summary>
        public bool Contains(Rect2D other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));
            return other.MinX >= MinX && other.MaxX <= MaxX && other.MinY >= MinY && other.MaxY <= MaxY;
        }
    }
}
