using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Controls how each end point of a segment may move.
    /// </summary>
    public interface ISegmentController
    {
        SegmentControlType StartPointControl
        {
            set;
            get;
        }

        SegmentControlType EndPointControl
        {
            set;
            get;
        }

        /// <summary>
        /// True when both end points can be moved together.
        /// </summary>
        bool IsBothSideControlPointsMove { get; }
        /// <returns>결과의 Start 점이 노드에 의해 갱신 가능하다면 true, 아니면 false</returns>
        bool CanUpdateStartPointByNode(PointD p);

        /// <returns>결과의 End 점이 노드에 의해 갱신 가능하다면 true, 아니면 false</returns>
        bool CanUpdateEndPointByNode(PointD p);
    }
}
