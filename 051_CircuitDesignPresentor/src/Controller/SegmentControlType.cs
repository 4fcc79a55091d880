namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Static fixes an end point; MovingByNode lets a connected node move it.
    /// </summary>
    public enum SegmentControlType
    {
        /// <summary>
        /// 고정 {@link Type}
        /// </summary>
        Static,

        /// <summary>
        /// 노드에 의한 이동 제어 {@link Type}
        /// </summary>
        MovingByNode
    }
}
