// Stand-in for WW.Math.Geometry of WoutWare CadLib (not the real library): 2D polylines and
// segment iteration over 2D shapes, written from the calls this project makes.
using System.Collections.Generic;
using WW.Math;

namespace WW.Math.Geometry
{
    public enum SegmentType
    {
        MoveTo,
        LineTo,
        QuadTo,
        CubicTo,
        Close
    }

    /// <summary>A list of 2D points, open or closed.</summary>
    public class Polyline2D : List<Point2D>
    {
        public Polyline2D()
        {
        }

        public Polyline2D(bool closed)
        {
            Closed = closed;
        }

        public Polyline2D(IEnumerable<Point2D> points, bool closed) : base(points)
        {
            Closed = closed;
        }

        public bool Closed { get; set; }
    }

    public interface ISegment2DIterator
    {
        bool MoveNext();
        SegmentType CurrentType { get; }
        /// <summary>Writes the points of the current segment into points from offset on and returns their count.</summary>
        int Current(Point2D[] points, int offset);
    }

    public interface IShape2D
    {
        ISegment2DIterator CreateIterator();
    }

    /// <summary>A shape made of polylines: each one is a MoveTo followed by LineTo segments.</summary>
    public class PolylineShape2D : IShape2D
    {
        private readonly List<Polyline2D> polylines;

        public PolylineShape2D(IEnumerable<Polyline2D> polylines)
        {
            this.polylines = new List<Polyline2D>(polylines);
        }

        public IList<Polyline2D> Polylines { get { return polylines; } }

        public ISegment2DIterator CreateIterator()
        {
            return new Iterator(polylines);
        }

        private class Iterator : ISegment2DIterator
        {
            private readonly List<Point2D> points = new List<Point2D>();
            private readonly List<SegmentType> types = new List<SegmentType>();
            private int index = -1;

            public Iterator(List<Polyline2D> polylines)
            {
                foreach (Polyline2D pl in polylines)
                {
                    for (int i = 0; i < pl.Count; i++)
                    {
                        points.Add(pl[i]);
                        types.Add(i == 0 ? SegmentType.MoveTo : SegmentType.LineTo);
                    }
                    if (pl.Closed && pl.Count > 1)
                    {
                        points.Add(pl[0]);
                        types.Add(SegmentType.LineTo);
                    }
                }
            }

            public bool MoveNext()
            {
                if (index < points.Count)
                    index++;
                return index < points.Count;
            }

            public SegmentType CurrentType { get { return types[index]; } }

            public int Current(Point2D[] target, int offset)
            {
                target[offset] = points[index];
                return 1;
            }
        }
    }
}
