/*
 * Runs one executer on whichever thread calls Do, and reports to a start callback before the work
 * and a done callback after it, passing the thread's managed id each time. The result is held in
 * the worker and read through Result once the done callback has fired.
 */
using System;
using System.Threading;

namespace CircuitDesignPresentor.Util
{
  public class ThreadWorker<T> : IThreadWorker
  {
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
      // The callbacks are invoked without null checks, so both must be set, through the
      // constructor or the setters, before Do runs.
      _startCallback(Thread.CurrentThread.ManagedThreadId, this);
      // If Execute throws, Result is default(T) and the done callback is still called.
      try
      {
        _result = _executer.Execute();
      }
      catch (Exception)
      {
        _result = default(T);
      }
      _doneCallback(Thread.CurrentThread.ManagedThreadId);
    }

    public int Index
    {
      get { return _index; }
      set { _index = value; }
    }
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
