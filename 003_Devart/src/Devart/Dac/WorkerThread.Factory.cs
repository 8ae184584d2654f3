/*
 * A class reference for the internal WorkerThread, chained under the thread factory.
 * CreateInstance takes two thread methods, one to execute and one to abort, and builds the thread
 * with them; the static constructor creates the shared Instance and then runs WorkerThread's own
 * static initialization.
 */
using Elrevia.Delphi.System;
namespace Devart.Dac
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	internal partial class WorkerThread : Elrevia.Vcl.TThread
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		protected internal partial class WorkerThreadFactory : Elrevia.Vcl.TThread.ThreadFactory
		{
			public static new WorkerThreadFactory Instance;
			public WorkerThreadFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(Devart.Dac.WorkerThread).TypeHandle;
				this.FClassParent = Elrevia.Vcl.TThread.ThreadFactory.Instance;
			}
			
			static WorkerThreadFactory()
			{
				WorkerThreadFactory.Instance = new Devart.Dac.WorkerThread.WorkerThreadFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.WorkerThread).TypeHandle);
			}
			
			public virtual System.Object CreateInstance(Elrevia.Vcl.TThreadMethod ExecuteMethod, Elrevia.Vcl.TThreadMethod AbortMethod)
			{
				System.Object Result;
				Result = new Devart.Dac.WorkerThread(ExecuteMethod, AbortMethod);
				return Result;
			}
		}
	}
}
