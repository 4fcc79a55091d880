/*
 * Plain data holder that pairs two node ids with a segment id, an annotation id, a length and an
 * angle.
 */
using System;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class PairNodeInfo
    {
        public String FstNodeId { get; set; }
        public String SecNodeId { get; set; }
        public String SegmentId { get; set; }
        public String AnnotationId { get; set; }
        public Double Length { get; set; }
        public Double Angle { get; set; }
    }
}
