namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// 정렬의 유형 열거형
    /// </summary>
    public enum AlignCategory
    {
        Left,

        Right,

        Top,

        Bottom
    }
}
