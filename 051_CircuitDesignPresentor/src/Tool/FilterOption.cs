namespace CircuitDesignPresentor.Tool
{
    /// <summary>
    /// filter가 동작하는 방식을 지정
    /// </summary>
    public enum FilterOption
    {
        /// <summary>
        /// 선택된 설비 중 filter조건에 맞는 것들을 border가 아닌 alpha를 조절함으로써 filtering함
        /// </summary>
        Selection,

        /// <summary>
        /// 사용자가 filterKeys에 설정한 상수를 바탕으로 filtering함
        /// </summary>
        UserInput
    }
}
