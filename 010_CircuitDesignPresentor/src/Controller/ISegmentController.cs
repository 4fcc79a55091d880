using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Controller
{
    public enum SegmentControlType
    {
        Static,
        /// <summary>
        /// Per the comment, a static end becomes MovingByNode when the moved wire enters a node.
        /// </summary>
        MovingByNode,               // wire가 이동한 경우 node 안으로 들어가면 static이 movingbynode
      }

    /// <summary>
    /// Reports whether the constraint has fired.
    /// </summary>
    public interface ISegmentConstraint
    {

        bool Triggered { get; }

    }

#if DUPLICATE_COPY // ISegmentController builds from 051_CircuitDesignPresentor/src/Controller/ISegmentController.cs
    public interface ISegmentController
    {
        SegmentControlType StartPointControl { get; set; }
        SegmentControlType EndPointControl { get; set; }
        bool IsBothSideControlPointsMove { get; }

        bool CanUpdateStartPointByNode(PointD p);
        bool CanUpdateEndPointByNode(PointD p);
    }
#endif
}
