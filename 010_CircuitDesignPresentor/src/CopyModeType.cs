namespace CircuitDesignPresentor
{
    /// <summary>
    /// 복사 형태
    /// 1) Swallow : 위치만 복사, 참조하는 참조자등을 복사하지에 SubFacade등이 소속된 layer의 객체여서
    ///    copy에서는 제외해야 하는 객체를 카피했다가 다시 못찾는 경우가 발생되서, copy가 방해되는 객체는
    ///    복제에서 제외되는 특징이 있다
    /// 2) Deep : 객체의 복사본을 만든다
    /// 3) GeometryConvert : 객체의 모양(geometry) 정보만 복사
    /// </summary>
    public enum CopyMode
    {
        /// <summary>
        /// Swallow copies only positions and leaves out objects that would obstruct the copy.
        /// </summary>
        Swallow,
        Deep,
        GeometryConvert,
    }

    public interface IPaste
    {
        void Paste();
    }
}
