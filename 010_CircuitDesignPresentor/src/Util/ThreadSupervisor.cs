/*
 * Runs a list of work items on background threads, keeping at most _maxThreads running and
 * starting queued ones as others finish. Each executer is wrapped in a ThreadWorker whose start
 * and done callbacks update the running table and the results under one lock. Results are stored
 * by each executer's position in the input list. Callers start work with LaunchWaitingThreads and
 * poll Done or NumberOfPrecessed.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Message; (no file declares this namespace)
// using CircuitDesignPackage.Service; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CircuitDesignPresentor.Util
{
    public class ThreadSupervisor<T>
    {
        private int _numOfWorks;

        private Queue<Thread> _waitingThreads = new Queue<Thread>();
        /// <summary>
        /// Keyed by managed thread id; a slot is added with a null worker just before the thread
        /// starts, and WorkerStart fills it in with the worker.
        /// </summary>
        private Dictionary<int, ThreadWorker<T>> _runningThreads = new Dictionary<int, ThreadWorker<T>>();

        /// <summary>
        /// Maps an input-list index to that worker's result.
        /// </summary>
        private Dictionary<int, T> _results = new Dictionary<int, T>();

        private int _maxThreads = 34;

        private Object _syncLocker = new object();
        private int _numOfWorkProcessed = 0;

        public ThreadSupervisor(List<IThreadActionExecuter<T>> executers)
        {
            _numOfWorks = executers.Count;

            for (int i = 0; i < _numOfWorks; i++)
            {
                IThreadActionExecuter<T> exec = executers[i];
                _waitingThreads.Enqueue(CreateThread(i, exec));
            }
        }
        public bool Done
        {
            get
            {
                lock (_syncLocker)
                {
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
        public Dictionary<int, T> Results
        {
            get { return _results; }
        }


        /// <summary>
        /// Aborts only threads still waiting in the queue; threads already running are left to
        /// finish.
        /// </summary>
        public void Cancel()
        {
            lock (_syncLocker)
            {
                if (_waitingThreads.Count > 0)
                {
                    while (_waitingThreads.Count > 0)
                    {
                        Thread th = _waitingThreads.Dequeue();

                        th.Abort();
                        if (th.IsAlive) th.Join();

                    }
                }
            }
        }
        public void LaunchWaitingThreads()
        {
            lock (_syncLocker)
            {
                // With 50 executers, the first call starts 34 threads, and each WorkerDone then
                // starts at most one more until the queue is empty.
                while (_runningThreads.Count < _maxThreads && _waitingThreads.Count > 0)
                {
                    Thread th = _waitingThreads.Dequeue();
                    // Adding the slot before Start keeps Done false between launch and
                    // WorkerStart, and gives WorkerDone an entry to look up.
                    _runningThreads.Add(th.ManagedThreadId, null);
                    th.Start();
                }
            }
        }
        private Thread CreateThread(int index, IThreadActionExecuter<T> threadExec)
        {
            return new Thread(new ThreadStart(new ThreadWorker<T>(index, threadExec, WorkerStart, WorkerDone).Do))
            {
                IsBackground = true
            };
        }

        private void WorkerStart(int threadIdArg, IThreadWorker workerArg)
        {
            lock (_syncLocker)
            {
                _runningThreads[threadIdArg] = workerArg as ThreadWorker<T>;
            }
        }
        /// <summary>
        /// Records the finished worker's result under its index, counts it and frees its slot, all
        /// under the lock. It then calls LaunchWaitingThreads, which takes the lock again, to fill
        /// the freed slot.
        /// </summary>
        private void WorkerDone(int threadIdArg)
        {
            ThreadWorker<T> worker;
            lock (_syncLocker)
            {
                worker = _runningThreads[threadIdArg];

                _numOfWorkProcessed++;

                _results.Add(worker.Index, worker.Result());

                _runningThreads.Remove(threadIdArg);
            }
            LaunchWaitingThreads();
        }
    }
}
