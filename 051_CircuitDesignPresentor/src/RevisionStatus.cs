namespace CircuitDesignPresentor
{
    /// <summary>
    /// 파츠 업데이트 상태
    /// </summary>
    enum RevisionStatus
    {
        NoChanged, Changed, Added, Deleted
    }
}
