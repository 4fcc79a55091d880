/*
 * PairNodeInfo holds two picked node ids with the segment, annotation, length and angle between
 * them. RoutePath holds a path's segment ids and node ids; both lists are created empty so they
 * can be appended to at once.
 */
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// 此数据类型用于存储两个端点及segment数据。用作点选两点并查这两点最短路径
    /// </summary>
    public class PairNodeInfo
    {
        public string FstNodeId { get; set; }
        public string SecNodeId { get; set; }
        public string SegmentId { get;set; }
        public string AnnotationId { get; set; }

        public double Length { get; set; }
        public double Angle { get; set; }
    }

    public class RoutePath
    {
        public List<string> SegmentIds { get; set; }
        public List<string> NodeIds { get; set; }

        public RoutePath()
        {
            SegmentIds = new List<string>();
            NodeIds = new List<string>();
        }
    }
}
