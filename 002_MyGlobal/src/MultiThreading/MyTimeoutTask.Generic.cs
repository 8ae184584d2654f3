/*
 * Runs a Func<T> against a sleeping timeout task and returns whichever finishes first, falling
 * back to a fixed value when the timeout wins. CreateTask builds both tasks and a continuation
 * over them, and ExecuteTask passes all three to the base ExecuteLogic before blocking on the
 * continuation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MyGlobal.MultiThreading
{
    public class MyTimeoutTask<T> : MyTimeoutTaskBase
    {
        private Task<T> _Task;
        private Task<T> _TimeoutTask;
        private Task<T> _WrapperTask;
        private Func<T> _Traitement;
        private T _TimeoutValue;

        public MyTimeoutTask(Func<T> traitement, int timeout,T timeoutvalue) 
            : base(timeout)
        {
            _Traitement = traitement;
            _TimeoutValue = timeoutvalue;
        }

        public T ExecuteTask()
        {
            // Fresh tasks are built on each call because a Task can be started only once.
            CreateTask();
            this.ExecuteLogic(_Task, _TimeoutTask, _WrapperTask);
            // Blocks until the continuation ends, and rethrows if the winning task faulted.
            return _WrapperTask.Result; 
        }

        private void CreateTask()
        {
            _Task = new Task<T>(_Traitement);
            _TimeoutTask = new Task<T>(() => WaitForTimeout());
            _WrapperTask = Task.Factory.ContinueWhenAny(new Task<T>[] { _TimeoutTask, _Task }, 
                (antecedent) =>
            {
                    // True only when the timeout task finished first. The losing task is not
                    // cancelled and keeps running.
                    IsTimedOut =(_TimeoutTask.Id == antecedent.Id);
                    return antecedent.Result;
                }
            );
        }

        private T WaitForTimeout()
        {
            // Holds a thread for _Timeout, then yields _TimeoutValue as if it were a real result.
            Thread.Sleep(_Timeout);
            return _TimeoutValue;
        }
    }
}
