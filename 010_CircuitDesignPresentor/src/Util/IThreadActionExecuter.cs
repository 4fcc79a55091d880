namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// Runs work and returns a result of T.
    /// </summary>
    public interface IThreadActionExecuter<T>
    {
        T Execute();
    }

    public interface IThreadWorker
    {
        void Do();
    }

    public delegate void WorkCallbackDelegate();
}
