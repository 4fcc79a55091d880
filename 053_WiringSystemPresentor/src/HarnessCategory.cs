namespace WiringSystem.Presentor
{
    /// <summary>
    /// 회로도 도면의 객체 구분자, PointHolder, Segment 등등
    /// </summary>
    public enum HarnessLayerType
    {
        /// <summary>
        /// Values start at 2; keep the numbers fixed.
        /// </summary>
        Segment = 2,
        Others = 3,
        Node = 4,
        Annotation = 5,
        ExteriorMaterial = 6,
    }

    /// <summary>
    /// 공정 단위.
    /// A, B, C PC라
    /// </summary>
    public enum WorkType
    {
        /// <summary>
        /// Process units numbered from 1.
        /// </summary>
        A = 1,
        B = 2,
        C = 3
    }

    /// <summary>
    /// A,B,C 공정에서 하네스 배분 모듈을 사용 시 내부 번호를 선택 시 구조가 틀리다.
    /// </summary>
    public enum ParentType
    {
        /// <summary>
        /// Whether the parent is a node or a segment.
        /// </summary>
        Node,
        Segment
    }    

    //2021/11/16 : 데이터 로딩 타입
    public enum ModelLoadMode
    {
        /// <summary>
        /// How the model was loaded.
        /// </summary>
        FirstTime,
        File,
        Database
    }
}
