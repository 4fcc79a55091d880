namespace WiringSystem.Presentor.Controller
{
    // using Lemonade.Geometry.Figures; (no file declares this namespace)
    using Lemonade.Mathmatics;

    /// <summary>
    /// Says whether a segment end stays fixed or follows a node.
    /// </summary>
    public enum SegmentControlType
    {
        Static,
        MovingByNode
    }
    
    /// <summary>
    /// Control rules for the two ends of a segment.
    /// </summary>
    public interface ISegmentController
    {
        SegmentControlType StartPointControl { get; set; }
        SegmentControlType EndPointControl { get; set; }
        /// <summary>
        /// True when both control points of the segment move.
        /// </summary>
        bool IsBothSideControlPointsMove { get; }
        /// <summary>
        /// 마스터 전선의 시작 끝점중 하나가 제어가 움직이는 경우에 사용한다.
        /// </summary>
        bool CanUpdateStartPointByNode(PointD p);
        /// <summary>
        /// Same check as above for the end point.
        /// </summary>
        bool CanUpdateEndPointByNode(PointD p);
    }
}
