namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// Runs work and returns a result of T.
    /// </summary>
    public interface IThreadActionExecuter<T>
    {
        T Execute();
    }

#if DUPLICATE_COPY // IThreadWorker builds from 051_CircuitDesignPresentor/src/Util/IThreadWorker.cs
    public interface IThreadWorker
    {
        void Do();
    }
#endif

    public delegate void WorkCallbackDelegate();
}
