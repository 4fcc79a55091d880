/*
 * Builds a segment parallel to the line p1–p2, displaced by a signed offset, and stores it with
 * that offset for JSON and MessagePack serialization. The offset's sign picks which GeometryUtil
 * helper makes the displaced segment, and the helper gets the offset's magnitude as the distance.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;

namespace ZenbeNex 
{

	[JsonObject(MemberSerialization.OptOut)]
	public class OffsetLineComponent 
	{
        [JsonProperty]
        [MessagePackMember(1)]
		public SegmentFigure Line { get; set;}
        [JsonProperty]
        [MessagePackMember(2)]
		public double Offset { get; set; }
		public OffsetLineComponent( PointD p1, PointD p2, double offset )
		{
			Line = GetLineSegment(p1, p2 , offset);
			Offset = offset;
		}
		public OffsetLineComponent() { }
		public static SegmentFigure GetLineSegment( double x1, double y1, double x2, double y2, double offset  )
		{
			ILineSegment ls =new LineSegment(new PointD(x1, y1),
                                                                  new PointD(x2,y2));
			ILineSegment seg =null;
			// Zero counts as non-negative and goes to the upper helper; for example, offset -2.5
			// calls the lower helper with 2.5.
			if(offset<0) 
				seg = GeometryUtil.GetOffsetLineSegmentOnLower(ls, Math.Abs(offset));
			else
				seg = GeometryUtil.GetOffsetLineSegmentOnUpper(ls, Math.Abs(offset));
			return new SegmentFigure(seg);
		}
		public static SegmentFigure GetLineSegment( PointD p1, PointD p2, double offset )
		{
			return GetLineSegment(p1.X, p1.Y, p2.X, p2.Y, offset);
		}
	}
}
