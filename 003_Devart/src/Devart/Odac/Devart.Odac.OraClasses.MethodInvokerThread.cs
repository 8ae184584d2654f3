/*
 * Runs an AsyncMethodDescriptor's RunMethod on a worker thread. It then posts message 0x400 to the
 * descriptor's window, carrying a GC handle to this thread, with FException set to the failure or
 * to null. Destroy frees the descriptor and the handle only once.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Marshal2 = System.Runtime.InteropServices.Marshal;
using Devart.Odac.Units;
using System.Runtime.CompilerServices;
using System;
	
namespace Devart.Odac 
{
	internal partial class MethodInvokerThread : TThread { 
		protected internal AsyncMethodDescriptor FMethodDesc;
		protected internal Exception FException;
		protected internal IntPtr FGCHandle;

		/// <summary>
		/// The base thread is always created suspended, so FMethodDesc is set before Execute can
		/// run. Resume then starts the thread unless the caller asked for it to stay suspended.
		/// </summary>
		public MethodInvokerThread(AsyncMethodDescriptor MethodDesc, bool CreateSuspended) 
			: base(true)
			{
			FMethodDesc = MethodDesc;
			if (!CreateSuspended) {
				Resume();
			}
		}
		
		public override void Destroy()
			{
			if (!Disposed_) {
				this.FMethodDesc.Free();
				if (FGCHandle != IntPtr.Zero) { 
					MemUtils.FreeGCHandle(FGCHandle);
				}
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		protected internal override void Execute() 
			{
			// The handle is created before RunMethod runs, so it already exists when either the
			// success path or the failure path posts it.
			FGCHandle = MemUtils.AllocGCHandle(this, false);
			try {
				FMethodDesc.RunMethod();
				FException = null;
				Windows.PostMessage(FMethodDesc.hWindow, 0x400, (int)FGCHandle, 0); //hardcast
			}
			catch (System.Exception E) {
				Elrevia.Delphi.Units.System.CurrentException = E;
				// An aborted thread posts nothing; any other exception is stored in FException and
				// posted just as success is.
				if ((E.GetType().Name) != ("ThreadAbortException")) {
					FException = E;
					Windows.PostMessage(FMethodDesc.hWindow, 0x400, (int)FGCHandle, 0); //hardcast
				}
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}

		static MethodInvokerThread()
			{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
		}
	} // MethodInvokerThread	
}
