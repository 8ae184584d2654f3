/*
 * Provides the factory for EIdTerminateThreadTimeout exceptions as a subclass of the
 * EIdTCPServerError factory, so it can stand in wherever that factory type is expected. The
 * instance constructor records the exception's type handle and the parent link. The static
 * constructor publishes one shared instance before it forces the exception class's static
 * constructor to run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace IdTCPServer {
	[Elrevia.Delphi.TUnitNameAttribute("IdTCPServer")]
	public partial class EIdTerminateThreadTimeout : EIdTCPServerError {
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		public partial class TerminateThreadTimeoutFactory : EIdTCPServerError.EIdTCPServerErrorMetaClass {
			public static TerminateThreadTimeoutFactory classInstance;
			public TerminateThreadTimeoutFactory() {
				base.FInstanceTypeHandle = typeof(EIdTerminateThreadTimeout).TypeHandle;
				this.FClassParent = EIdTCPServerError.EIdTCPServerErrorMetaClass.prototypeInstance;
			}
			
			static TerminateThreadTimeoutFactory() {
				// The shared instance is assigned before the outer class's static constructor
				// runs, so code running during that step can already read a non-null
				// classInstance.
				EIdTerminateThreadTimeout.TerminateThreadTimeoutFactory.classInstance = new EIdTerminateThreadTimeout.TerminateThreadTimeoutFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTerminateThreadTimeout).TypeHandle);
			}
			
			public override object CreateInstance(string AMsg) {
				object result = new EIdTerminateThreadTimeout(AMsg);
				return result;
			}
			
			public override object CreateInstance() {
				object result = new EIdTerminateThreadTimeout();
				return result;
			}
			
			public override object CreateInstance(string message, System.Exception innerException) {
				object result = new EIdTerminateThreadTimeout(message, innerException);
				return result;
			}
		}
		
	}
}
