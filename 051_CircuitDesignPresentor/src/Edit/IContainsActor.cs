namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Actor 소유 확인 인터페이스
    /// </summary>
    internal interface IContainsActor
    {
        /// <summary>
        /// Actor 소유 확인
        /// </summary>
        /// <param name="id">symbol id</param>
        /// <returns>소유하면 true, 아니면 false</returns>
        bool ContainsActor(string id);
    }
}
