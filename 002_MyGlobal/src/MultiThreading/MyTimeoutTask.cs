/*
 * Runs an action against a time limit by starting it alongside a task that only sleeps for the
 * timeout in milliseconds. A continuation on whichever task finishes first records in IsTimedOut
 * whether the sleep won. ExecuteTask builds fresh tasks on each call and blocks until that
 * continuation has run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MyGlobal.MultiThreading
{
    public class MyTimeoutTask : MyTimeoutTaskBase
    {
        private Task _Task;
        private Task _TimeoutTask;
        private Task _WrapperTask;
        private Action _Traitement;

        public MyTimeoutTask(Action traitement,int timeout)
            : base(timeout)
        {
            _Traitement = traitement;
        }

        public void ExecuteTask()
        {
            CreateTask();
            this.ExecuteLogic(_Task, _TimeoutTask, _WrapperTask);
        }

        private void CreateTask()
        {
            _Task = new Task(_Traitement);
            _TimeoutTask = new Task(() => WaitForTimeout());
            // Task Ids identify the winning antecedent: true when the sleeping task completed
            // first, false when the action did.
            _WrapperTask = Task.Factory.ContinueWhenAny(new Task[]{ _TimeoutTask, _Task}, (antecedent) => IsTimedOut = (_TimeoutTask.Id == antecedent.Id));
        }

        private void WaitForTimeout()
        {
            Thread.Sleep(_Timeout);
        }
    }
}
