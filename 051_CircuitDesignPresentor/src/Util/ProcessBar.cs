using CircuitDesignPackage;


namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// Callbacks that report start, progress and completion of a worker, identified by id.
    /// </summary>
    public delegate void DoneCallbackDelegate(int idArg);
    public delegate void StartCallbackDelegate(int idArg, IThreadWorker workerArg);
    public delegate void WorkCallbackDelegate();
}
