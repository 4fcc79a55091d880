namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// LineSegementController의 상수 제약조건 모드 해제 인터페이스
    /// </summary>
    public interface ISegmentConstraint
    {
        bool Triggered { get; }
    }
}
