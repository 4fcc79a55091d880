using CircuitDesignPackage;


namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// Callbacks that report start, progress and completion of a worker, identified by id.
    /// </summary>
#if DUPLICATE_COPY // DoneCallbackDelegate builds from 010_CircuitDesignPresentor/src/Util/DoneCallbackDelegate.cs, StartCallbackDelegate from 010_CircuitDesignPresentor/src/Util/StartCallbackDelegate.cs, WorkCallbackDelegate from 010_CircuitDesignPresentor/src/Util/IThreadActionExecuter.cs
    public delegate void DoneCallbackDelegate(int idArg);
    public delegate void StartCallbackDelegate(int idArg, IThreadWorker workerArg);
    public delegate void WorkCallbackDelegate();
#endif
}
