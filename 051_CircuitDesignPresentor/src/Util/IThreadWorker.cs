namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// Thread에서 Process bar 구현해야 하는 interface
    /// </summary>
    public interface IThreadWorker
    {
        /// <summary>
        /// 실제 작업 진행을 work단계로 넘김
        /// </summary>
        void Do();        
    }
}
