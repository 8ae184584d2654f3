/*
 * Holds the timeout and a lock-guarded IsTimedOut result for derived classes, and starts their
 * tasks in a fixed order before blocking on the wrapper.
 */
using System.Threading.Tasks;

namespace MyGlobal.MultiThreading
{
    public abstract class MyTimeoutTaskBase
    {
        protected int _Timeout;
        /// <summary>
        /// Stays null until a run's continuation sets it, so null means no run has finished.
        /// </summary>
        protected bool? _IsTimedOut;
        /// <summary>
        /// IsTimedOut is written by a continuation thread and read by callers, so both accessors
        /// lock on this object.
        /// </summary>
        protected object _SyncRoot = new object();

        public MyTimeoutTaskBase(int timeout)
        {
            _Timeout = timeout;
            _IsTimedOut = null;
        }

        public bool? IsTimedOut
        {
            get
            {
                lock (_SyncRoot)
                {
                    return _IsTimedOut;
                }
            }

            set
            {
                lock (_SyncRoot)
                {
                    _IsTimedOut = value;
                }
            }
        }

        public int Timeout
        {
            get { return _Timeout; }
        }

        /// <summary>
        /// Does nothing when any task is missing; it waits only on the wrapper, so it returns as
        /// soon as either task finishes.
        /// </summary>
        protected virtual void ExecuteLogic(Task traitementtask, Task timeouttask, Task wrappertask)
        {
            if (null == traitementtask
                || null == timeouttask
                || null == wrappertask)
                return;

            traitementtask.Start();
            timeouttask.Start();

            wrappertask.Wait();
        }
    }
}
