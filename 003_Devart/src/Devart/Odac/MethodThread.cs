/*
 * Runs the method held in a TMethodDesc on a worker thread and reports the outcome by posting a
 * message to the window named in that descriptor. Execute pins the thread object with a GC handle
 * and sends that handle in the message, after recording any exception in FException. Destroy frees
 * the descriptor and the handle.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Odac
{
    partial class MethodThread : TThread
    {
        private const uint WM_EXECUTE_ASYNC = 1024;
        
        protected internal TMethodDesc FMethodDesc;
        protected internal Exception FException;
        protected internal IntPtr FGCHandle;
        
        /// <summary>
        /// The base thread is always created suspended, so FMethodDesc is stored before Execute can
        /// run. Resume starts it only when CreateSuspended is false.
        /// </summary>
        public MethodThread(TMethodDesc MethodDesc, bool CreateSuspended) : base(true)
        {
            FMethodDesc = MethodDesc;
            if (!CreateSuspended)
            {
                Resume();
            }
            
        }
        
        public override void Destroy()
        {
            if (!Disposed_)
            {
                FMethodDesc.Free();
                // The handle stays zero until Execute has run, so a thread destroyed before it
                // starts frees no handle here.
                if (FGCHandle != IntPtr.Zero)
                {
                    Devart.Dac.Units.MemUtils.FreeGCHandle(FGCHandle);
                }
                
                base.Destroy();
                Disposed_ = true;
            }
            
        }
        
        protected internal override void Execute()
        {
            FGCHandle = Devart.Dac.Units.MemUtils.AllocGCHandle(this, false);
            try
            {
                FMethodDesc.RunMethod.Invoke();
                FException = null;
                Windows.PostMessage(FMethodDesc.hWindow, WM_EXECUTE_ASYNC, (int)FGCHandle, 0);
            }
            catch (Exception ExecuteException)
            {
                Exception E = ExecuteException;
                // A thread abort ends quietly: no exception is stored and no message is posted.
                if (String.Compare(E.GetType().Name, "ThreadAbortException", StringComparison.Ordinal) != 0)
                {
                    FException = E;
                    Windows.PostMessage(FMethodDesc.hWindow, WM_EXECUTE_ASYNC, (int)FGCHandle, 0);
                }
                
            }
            
        }
        
        static MethodThread()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);
        }
    }
}
