namespace WiringSystem.Model.Topology
{
    /// <summary>
    /// 배치 위치
    /// </summary>
#if DUPLICATE_COPY // Position builds from 044_WiringSystemModel/src/Topology/Routing.PositionAndTappingDirection.cs: every caller reads Start and End (which end of a segment is attached), none Upper, Middle or Lower
    public enum Position
    {
        None,
        Upper,
        Middle,
        Lower
    }
#endif

    /// <summary>
    /// 세그먼트 연결 정보
    /// </summary>
    public class SegmentAttachInfo
    {
        /// <summary>
        /// The default has an empty segment id, which RemoveSegmentConnection can never match.
        /// </summary>
        public SegmentAttachInfo() : this("", Position.None)
        {
        }

        public SegmentAttachInfo(SegmentAttachInfo sai) : this(sai.SegmentId, sai.Position)
        {
        }

        public SegmentAttachInfo(string segmentId, Position pos)
        {
            SegmentId = segmentId;
            Position = pos;
        }

        /// <summary>
        /// 세그먼트 식별자
        /// </summary>
        public string SegmentId { get; set; }
        
        /// <summary>
        /// 배치 위치
        /// </summary>
        public Position Position { get; set; }

    }
}
