/*
 * Builds and holds a polyline offset from a point list by a signed distance, serialized through
 * JSON and MessagePack. GetPolyLine splits the points into segments, offsets each to one side,
 * collapses near-zero-length segments onto a neighbour, and has GeometryUtil.GetOffsetPoints join
 * the results into the new polyline.
 */
namespace ZenbeNex
{
    using System;
    using System.Collections.Generic;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    using MsgPack.Serialization;
    using Newtonsoft.Json;

    [JsonObject(MemberSerialization.OptIn)]
    public class OffsetPolylineComponent
    {
        private PolylineFigure m_polyline;
        private double m_offset;

        public OffsetPolylineComponent(PointD[] points, double offset, bool closed)
        {
            // Polyline stores the offset result, not the input points.
            this.Polyline = GetPolyLine(points, offset, closed);
            this.Offset = offset;
        }

        /// <summary>
        /// MsgPack 용 인자가 없는 생성자
        /// </summary>
        public OffsetPolylineComponent()
        {
        }

        [JsonProperty]
        [MessagePackMember(1)]
        public PolylineFigure Polyline
        {
            get { return this.m_polyline; }
            set { this.m_polyline = value; }
        }

        [JsonProperty]
        [MessagePackMember(2)]
        public double Offset
        {
            get { return this.m_offset; }
            set { this.m_offset = value; }
        }

        public static PolylineFigure GetPolyLine(PointD[] points, double offset, bool closed, double tor = 0.0001)
        {
            var lines = new List<ILineSegment>();

            int n = points.Length;
            var shortLines = new Dictionary<int, LineSegment>();
            for (var i = 0; i < n - 1; ++i)
            {
                var lineSegment = new LineSegment(points[i], points[i + 1]);
                lines.Add(lineSegment);
                if (lineSegment.Length < tor)
                {
                    // Segments shorter than tor are remembered by their index in lines so the
                    // later passes treat them apart.
                    shortLines.Add(i, lineSegment);
                }
            }

            // The closing segment from last point to first is added only with at least three
            // points; it takes the next index, so its short-segment key matches its position.
            if (closed && lines.Count >= 2)
            {
                int end = n - 1;
                var closingSegment = new LineSegment(points[end], points[0]);
                if (closingSegment.Length < tor)
                {
                    shortLines.Add(lines.Count, closingSegment);
                }
                lines.Add(closingSegment);
            }

            var newLines = new List<ILineSegment>();
            int count = lines.Count;
            for (var i = 0; i < count; ++i)
            {
                var curLine = lines[i];
                if (shortLines.ContainsKey(i))
                {
                    newLines.Add(shortLines[i]);
                }
                else
                {
                    // A negative offset goes to the lower side; any other value, zero included, to
                    // the upper side, both by the absolute distance.
                    newLines.Add(offset < 0
                        ? GeometryUtil.GetOffsetLineSegmentOnLower(curLine, Math.Abs(offset))
                        : GeometryUtil.GetOffsetLineSegmentOnUpper(curLine, Math.Abs(offset)));
                }
            }

            // 길이가 짧은 선분은 이웃한 선분의 끝점으로 축소함
            foreach (var pair in shortLines)
            {
                if (newLines.Count <= 0)
                    continue;

                // A short segment becomes zero-length at the end of the preceding offset segment,
                // or, at index 0, at the start of the following one; for points (0,0), (0,0),
                // (10,0), segment 0 collapses onto the start of offset segment 1.
                int index = pair.Key;
                int prevIndex = index - 1;
                if (prevIndex >= 0 && prevIndex < newLines.Count)
                {
                    var prevLine = newLines[prevIndex];
                    newLines[index] = new LineSegment(prevLine.X2, prevLine.Y2, prevLine.X2, prevLine.Y2);
                }
                else
                {
                    int nextIndex = index + 1;
                    if (nextIndex >= 0 && nextIndex < newLines.Count)
                    {
                        var nextLine = newLines[nextIndex];
                        newLines[index] = new LineSegment(nextLine.X1, nextLine.Y1, nextLine.X1, nextLine.Y1);
                    }
                }
            }

            var outputPoints = GeometryUtil.GetOffsetPoints(newLines, closed);

            return new PolylineFigure(outputPoints.ToArray(), closed);
        }
    }
}
