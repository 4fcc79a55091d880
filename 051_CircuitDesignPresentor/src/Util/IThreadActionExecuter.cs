namespace CircuitDesignPresentor.Util
{
    ///<summary>
    ///thread 내에서 process bar의 update point를 알려주기 위한 interface
    /// </summary>
    public interface IThreadActionExecuter<T>
    {
        T Execute();
    }
}
