// Stand-in for the runtime library's SyncObjs unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Has no wrIOCompletion, the member that ends the library's TWaitResult.
    /// </summary>
    public enum TWaitResult : byte
    {
        wrSignaled,
        wrTimeout,
        wrAbandoned,
        wrError
    }

    /// <summary>Base of the synchronization objects; Free releases what the object holds.</summary>
    public class TSynchroObject : IDisposable
    {
        public virtual void Acquire()
        {
        }

        public virtual void Release()
        {
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A re-entrant lock (Enter/Leave, or Acquire/Release).</summary>
    public class TCriticalSection : TSynchroObject
    {
        private readonly object FLock = new object();

        public override void Acquire()
        {
            Monitor.Enter(FLock);
        }

        public override void Release()
        {
            Monitor.Exit(FLock);
        }

        public void Enter()
        {
            Acquire();
        }

        public void Leave()
        {
            Release();
        }
    }

    /// <summary>An event that threads wait on: manual-reset or auto-reset, optionally named.</summary>
    public class TEvent : TSynchroObject
    {
        private EventWaitHandle FHandle;

        /// <summary>
        /// EventAttributes and UseCOMWait are ignored here; the library passes the attributes to
        /// CreateEvent and, with UseCOMWait, waits in a way that keeps COM calls served.
        /// </summary>
        public TEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, string Name, bool UseCOMWait = false)
        {
            EventResetMode mode = ManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset;
            FHandle = string.IsNullOrEmpty(Name) ? new EventWaitHandle(InitialState, mode) : new EventWaitHandle(InitialState, mode, Name);
        }

        /// <summary>The operating-system handle of the event.</summary>
        public int Handle
        {
            get { return FHandle == null ? 0 : unchecked((int)FHandle.SafeWaitHandle.DangerousGetHandle().ToInt64()); }
        }

        public void SetEvent()
        {
            FHandle.Set();
        }

        public void ResetEvent()
        {
            FHandle.Reset();
        }

        public override void Acquire()
        {
            WaitFor(uint.MaxValue);
        }

        public override void Release()
        {
            SetEvent();
        }

        /// <summary>Waits up to Timeout milliseconds (0xFFFFFFFF: without limit).</summary>
        public TWaitResult WaitFor(uint Timeout)
        {
            if (FHandle == null) return TWaitResult.wrError;
            try
            {
                return FHandle.WaitOne(Timeout == uint.MaxValue ? System.Threading.Timeout.Infinite : (int)Math.Min(Timeout, (uint)int.MaxValue))
                    ? TWaitResult.wrSignaled : TWaitResult.wrTimeout;
            }
            catch (AbandonedMutexException)
            {
                return TWaitResult.wrAbandoned;
            }
            catch (ObjectDisposedException)
            {
                return TWaitResult.wrError;
            }
        }

        public override void Dispose()
        {
            if (FHandle != null) FHandle.Close();
            FHandle = null;
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class SyncObjs
    {
        static SyncObjs()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
