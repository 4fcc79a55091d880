/*
 * Runs executers on background threads, at most 34 at a time, and stores each result under the
 * executer's index in the input list. The constructor only creates and queues the threads.
 * LaunchWaitingThreads starts the first batch, and each WorkerDone then starts more as slots free
 * up. Queue, running-set and counter changes all happen under one lock, and callers poll Done and
 * NumberOfPrecessed to follow progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CircuitDesignPresentor.Util
{
    public class ThreadSupervisor<T>
    {
        private int _numOfWorks;
        private readonly Queue<Thread> _waitingThreads = new Queue<Thread>();
        private readonly Dictionary<int, ThreadWorker<T>> _runningThreads = new Dictionary<int, ThreadWorker<T>>();
        private readonly Dictionary<int, T> _results = new Dictionary<int, T>();
        private int _maxThreads = 34;
        private readonly object _syncLocker = new object();
        private int _numOfWorkProcessed = 0;

        public ThreadSupervisor(List<IThreadActionExecuter<T>> executers)
        {
            _numOfWorks = executers.Count;
            
            for (var index = 0; index < _numOfWorks; index++)
            {
                var exec = executers[index];
                // Each thread's index is its position in executers, which becomes its key in
                // Results whatever order the threads finish in.
                _waitingThreads.Enqueue(CreateThread(index, exec));
            }
        }

        public bool Done
        {
            get
            {
                lock (_syncLocker)
                {
                    // Done requires both queues to be empty. Cancel leaves the threads it aborts
                    // out of _runningThreads, so a cancelled supervisor can become Done.
                    return _waitingThreads.Count == 0 && _runningThreads.Count == 0;
                }
            }
        }
        public int NumberOfPrecessed
        {
            get
            {
                lock (_syncLocker)
                {
                    return _numOfWorkProcessed;
                }
            }
        }
        public Dictionary<int, T> Results { get { return _results; } }


        /// <summary>
        /// Only threads still waiting are aborted and dropped; threads already running keep going.
        /// </summary>
        public void Cancel()
        {
            lock(_syncLocker)
            { 
                if (_waitingThreads.Count > 0)
                {
                    while (_waitingThreads.Count > 0)
                    {
                        var t = _waitingThreads.Dequeue();
                        t.Abort();
                        if (t.IsAlive) t.Join();
                    }
                }
            }
        }
        public void LaunchWaitingThreads()
        {
            lock (_syncLocker)
            {
                while (_runningThreads.Count < _maxThreads && _waitingThreads.Count > 0)
                {
                    var newThread = _waitingThreads.Dequeue();
                    // The slot is reserved under the ManagedThreadId, which a thread has before it
                    // starts, so the limit counts it at once. WorkerStart fills in the worker
                    // later.
                    _runningThreads.Add(newThread.ManagedThreadId, null);
                    newThread.Start();
                }
            }
        }

        private Thread CreateThread(int index, IThreadActionExecuter<T> threadExec)
        {
            var th = new Thread(
                new ThreadWorker<T>(
                    index, threadExec, WorkerStart, WorkerDone
                    ).Do);
            th.IsBackground = true;
            return th;
        }

        private void WorkerStart(int threadIdArg, IThreadWorker workerArg)
        {
            lock (_syncLocker)
            {
                _runningThreads[threadIdArg] = workerArg as ThreadWorker<T>;
            }
        }

        private void WorkerDone(int threadIdArg)
        {
            lock (_syncLocker)
            {
                // Result is read from the worker that WorkerStart registered, so that callback
                // must come first for the same thread.
                var doneThread = _runningThreads[threadIdArg];
                _numOfWorkProcessed++;
                _results.Add(doneThread.Index, doneThread.Result());
                _runningThreads.Remove(threadIdArg);
            }
            // Runs after the lock is released, to refill the freed slot; LaunchWaitingThreads
            // takes the lock itself.
            LaunchWaitingThreads();
        }
    }

    public class UnpackThreadActionExecuter<T> : IThreadActionExecuter<T>
        where T : class
    {
        private byte[] _content;
        public UnpackThreadActionExecuter(byte[] content) { _content = content; }
        public T Execute()
        {
            var stLoad = new System.IO.MemoryStream(_content);
            stLoad.Position = 0;

            // Map serialization reads objects as maps keyed by member names, so the bytes must
            // have been packed the same way.
            var ctx = new MsgPack.Serialization.SerializationContext() { SerializationMethod = MsgPack.Serialization.SerializationMethod.Map };
            var serializer = MsgPack.Serialization.MessagePackSerializer.Get<T>(ctx);
            var model = serializer.Unpack(stLoad);
            return model;
        }
    }
}
