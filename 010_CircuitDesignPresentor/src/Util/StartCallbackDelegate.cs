/*
 * Start callback signature that receives an integer id and the IThreadWorker.
 */
using System;

namespace CircuitDesignPresentor.Util
{
    public delegate void StartCallbackDelegate(Int32 idArg, IThreadWorker workerArg);
}
