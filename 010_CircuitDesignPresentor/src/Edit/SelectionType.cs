namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// 선택 정보의 객체의 종류로 유무(none)를 제외하고
    /// 3가지가 있다.
    /// 선택 정보의 객체는 통합이 시도된다.
    /// OnlyFree는 선택 객체가 전부 Free Connector 일 때
    /// OnlyGrid는 선택 객체가 전부 Grid Connector 일 때
    /// Mixed는 선택 객체가 Free/Grid가 아니거나 Free/Grid가 섞여 있을 때
    /// 다중의 종류의 객체일 때 그외 종류가 다른 객체일 때
    /// </summary>
    public enum SelectionType
    {
        /// <summary>
        /// Selection kinds; None means nothing is selected, Mixed covers any other combination.
        /// </summary>
        OnlyFree,
        OnlyGrid,
        Mixed,
        None,
    }
}
