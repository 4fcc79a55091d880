/*
 * Holds a line segment lying parallel to a given one at a signed distance, with Line and Offset
 * opted in to JSON and tagged for MessagePack. A positive or zero offset places it on the upper
 * side, a negative one on the lower side, at the absolute distance.
 */
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using System;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
    [JsonObject(MemberSerialization.OptIn)]
    public class OffsetLineComponent
    {
        private SegmentFigure m_line;
        private double m_offset;
        /// <summary>
        /// Offset is stored as given, sign included, while Line is already shifted.
        /// </summary>
        public OffsetLineComponent(PointD p1, PointD p2, double offset)
        {
            Line = GetLineSegment(p1, p2, offset);
            Offset = offset;
        }

        /// <summary>
        /// Leaves Line null and Offset 0.
        /// </summary>
        public OffsetLineComponent(){}

        [JsonProperty]
        [MessagePackMember(1)]
        public SegmentFigure Line
        {
            get{ return m_line; }
            set{ m_line = value; }
        }

        [JsonProperty]
        [MessagePackMember(2)]
        public double Offset
        {
            get{ return m_offset; }
            set{ m_offset = value; }
        }

        public static SegmentFigure GetLineSegment(double x1, double y1, double x2, double y2,
           double offset)
        {
            ILineSegment l = new LineSegment(new PointD(x1, y1), new PointD(x2, y2));
            ILineSegment lnew = null;
            // The sign picks the side and Math.Abs gives the distance: an offset of -2 yields the
            // lower segment 2 away, while 0 takes the upper branch with distance 0.
            if (offset < 0)
                lnew = GeometryUtil.GetOffsetLineSegmentOnLower(l, Math.Abs(offset));
            else
                lnew = GeometryUtil.GetOffsetLineSegmentOnUpper(l, Math.Abs(offset));
            
            return new SegmentFigure(lnew);
        }

        public static SegmentFigure GetLineSegment(PointD p1, PointD p2, double offset)
        {
            return GetLineSegment(p1.X, p1.Y, p2.X, p2.Y, offset);
        }
    }
}
