/*
 * Runs one IThreadActionExecuter<T> job and reports it through callbacks: Do passes the current
 * managed thread id and this worker to the start callback, stores Execute's return value, then
 * passes the thread id to the done callback. If Execute throws, the exception is swallowed and the
 * result becomes default(T).
 */
namespace CircuitDesignPresentor.Util
{
    public class ThreadWorker<T> : IThreadWorker
    {
        //ctor에 안줄 경우 setter로 셋팅 해주어야함.
        private int _index;
        private StartCallbackDelegate _startCallback;
        private DoneCallbackDelegate _doneCallback;
        private IThreadActionExecuter<T> _executer;
        private T _result;

        public ThreadWorker(int index, IThreadActionExecuter<T> executer, StartCallbackDelegate startCallbackArg, DoneCallbackDelegate doneCallbackArg)
        {
            _index = index;
            _executer = executer;
            _startCallback = startCallbackArg;
            _doneCallback = doneCallbackArg;
        }

        public void Do()
        {
            _startCallback(System.Threading.Thread.CurrentThread.ManagedThreadId, this);
            try
            {
                _result = _executer.Execute();
            }
            catch (System.Exception)
            {
                // Every exception type lands here, so a failed run looks the same to Result()
                // callers as a run that returned default(T).
                _result = default(T);
            }
            // Runs only after _result is set, so a done handler can already read Result(). If
            // Execute throws, Result() stays default(T) and this line still runs.
            _doneCallback(System.Threading.Thread.CurrentThread.ManagedThreadId);
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// This holds default(T) until Do has assigned it.
        /// </summary>
        public T Result()
        {
            return _result;
        }

        public void SetStartCallback(StartCallbackDelegate startCallback)
        {
            _startCallback = startCallback;
        }

        public void SetDoneCallback(DoneCallbackDelegate endCallback)
        {
            _doneCallback = endCallback;
        }
    }
}
