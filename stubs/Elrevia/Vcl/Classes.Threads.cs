// Stand-in for the runtime library's Classes unit (threads), which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A thread object: Execute runs on a thread of its own. A thread created suspended starts
    /// on Resume (or Start).
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TThread : IDisposable
    {
        /// <summary>Synchronize runs methods one at a time under this lock.</summary>
        private static readonly object FSyncLock = new object();

        internal Thread FThread;
        internal volatile bool FTerminated;
        internal volatile bool FSuspended;
        internal volatile bool FFinished;
        internal bool FStarted;
        internal bool FFreeOnTerminate;
        internal int FReturnValue;
        internal Exception FFatalException;
        internal TNotifyEvent FOnTerminate;
        internal readonly ManualResetEvent FFinishedEvent = new ManualResetEvent(false);
        internal readonly object FStartLock = new object();
        internal bool FStartedInConstructor;
        protected internal bool Disposed_;
        private bool FDestroyed;

        /// <summary>
        /// Creates the thread. Unless CreateSuspended, it starts at once; Execute is then held
        /// back a moment so the constructor of the subclass can finish setting its fields.
        /// </summary>
        public TThread(bool CreateSuspended)
        {
            FSuspended = CreateSuspended;
            FThread = new Thread(ThreadProc);
            FThread.IsBackground = true;
            if (!CreateSuspended)
            {
                FStartedInConstructor = true;
                StartThread();
            }
        }

        protected TThread() : this(false)
        {
        }

        private void StartThread()
        {
            lock (FStartLock)
            {
                if (!FStarted)
                {
                    FStarted = true;
                    FSuspended = false;
                    FThread.Start();
                }
            }
        }

        private void ThreadProc()
        {
            if (FStartedInConstructor)
            {
                // The creating thread is still inside the constructor chain; give it time to
                // run the subclass constructor body before Execute reads its fields.
                Thread.Sleep(20);
            }
            try
            {
                if (!FTerminated)
                {
                    Execute();
                }
            }
            catch (Exception E)
            {
                FFatalException = E;
            }
            finally
            {
                FFinished = true;
                try
                {
                    DoTerminate();
                }
                finally
                {
                    FFinishedEvent.Set();
                }
                if (FFreeOnTerminate)
                {
                    Free();
                }
            }
        }

        /// <summary>The work of the thread; subclasses override it.</summary>
        protected internal virtual void Execute()
        {
        }

        /// <summary>Runs OnTerminate, through Synchronize.</summary>
        protected internal virtual void DoTerminate()
        {
            if (FOnTerminate != null)
            {
                Synchronize(new TThreadMethod(CallOnTerminate));
            }
        }

        private void CallOnTerminate()
        {
            if (FOnTerminate != null)
            {
                FOnTerminate(this);
            }
        }

        /// <summary>
        /// Runs Method while no other Synchronize call runs. The program has no message loop
        /// that would serve a queue, so the method runs at once on the calling thread.
        /// </summary>
        public void Synchronize(TThreadMethod Method)
        {
            lock (FSyncLock)
            {
                Method();
            }
        }

        /// <summary>Nothing is ever queued for CheckSynchronize, since Synchronize runs at once.</summary>
        internal static bool RunQueued()
        {
            return false;
        }

        /// <summary>Stops a running thread (after Execute returns) and frees the thread's resources.</summary>
        public virtual void Destroy()
        {
            if (!FDestroyed)
            {
                FDestroyed = true;
                if (FStarted && !FFinished && Thread.CurrentThread != FThread)
                {
                    Terminate();
                    WaitFor();
                }
                if (Thread.CurrentThread != FThread || FFinished)
                {
                    FFinishedEvent.Close();
                }
            }
        }

        public virtual void Dispose()
        {
            Destroy();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public void Resume()
        {
            StartThread();
        }

        public void Start()
        {
            StartThread();
        }

        /// <summary>Asks Execute to stop: Terminated becomes true.</summary>
        public void Terminate()
        {
            FTerminated = true;
        }

        /// <summary>Waits until the thread has finished; returns ReturnValue.</summary>
        public int WaitFor()
        {
            if (FStarted && Thread.CurrentThread != FThread)
            {
                FFinishedEvent.WaitOne();
            }
            return FReturnValue;
        }

        public bool Terminated
        {
            get { return FTerminated; }
        }

        public bool Suspended
        {
            get { return FSuspended; }
            set
            {
                if (!value)
                {
                    Resume();
                }
            }
        }

        public bool Finished
        {
            get { return FFinished; }
        }

        public bool FreeOnTerminate
        {
            get { return FFreeOnTerminate; }
            set { FFreeOnTerminate = value; }
        }

        public int ReturnValue
        {
            get { return FReturnValue; }
            set { FReturnValue = value; }
        }

        /// <summary>The .NET thread that runs Execute.</summary>
        public Thread Handle
        {
            get { return FThread; }
        }

        public int ThreadID
        {
            get { return FThread.ManagedThreadId; }
        }

        public Exception FatalException
        {
            get { return FFatalException; }
        }

        public TNotifyEvent OnTerminate
        {
            get { return FOnTerminate; }
            set { FOnTerminate = value; }
        }

        static TThread()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ThreadFactory : ClassReference
        {
            public static ThreadFactory Instance;

            public static ThreadFactory ThreadTypeInfo
            {
                get { return Instance; }
            }

            public ThreadFactory()
            {
                FInstanceTypeHandle = typeof(TThread).TypeHandle;
            }

            static ThreadFactory()
            {
                Instance = new ThreadFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TThread).TypeHandle);
            }

            public virtual object CreateInstance(bool CreateSuspended)
            {
                return Activator.CreateInstance(InstanceType(), new object[] { CreateSuspended });
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TThreadFactory : ThreadFactory
        {
            public static new TThreadFactory Instance;

            public TThreadFactory()
            {
                FInstanceTypeHandle = typeof(TThread).TypeHandle;
            }

            static TThreadFactory()
            {
                Instance = new TThreadFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TThread).TypeHandle);
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ThreadMetaClass : ThreadFactory
        {
            public static new ThreadMetaClass Instance;

            public ThreadMetaClass()
            {
                FInstanceTypeHandle = typeof(TThread).TypeHandle;
            }

            static ThreadMetaClass()
            {
                Instance = new ThreadMetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TThread).TypeHandle);
            }
        }
    }
}
