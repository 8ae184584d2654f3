/*
 * Supplies a factory object for EIdNoExecuteSpecified exceptions that derives from the
 * EIdTCPServerError factory, so code holding only a factory can build this exception type. Its
 * static constructor creates the shared classInstance and then runs the exception class's own
 * static initialisation. Each CreateInstance overload forwards its arguments to the matching
 * exception constructor and returns the new exception as object.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace IdTCPServer {
	[Elrevia.Delphi.TUnitNameAttribute("IdTCPServer")]
	public partial class EIdNoExecuteSpecified : EIdTCPServerError {
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		public partial class NoExecuteSpecifiedFactory : EIdTCPServerError.EIdTCPServerErrorMetaClass {
			public static NoExecuteSpecifiedFactory classInstance;
			public NoExecuteSpecifiedFactory() {
				base.FInstanceTypeHandle = typeof(EIdNoExecuteSpecified).TypeHandle;
				// Links this factory to the parent factory's prototype instance, placing it under
				// EIdTCPServerError.
				this.FClassParent = EIdTCPServerError.EIdTCPServerErrorMetaClass.prototypeInstance;
			}
			
			static NoExecuteSpecifiedFactory() {
				EIdNoExecuteSpecified.NoExecuteSpecifiedFactory.classInstance = new EIdNoExecuteSpecified.NoExecuteSpecifiedFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdNoExecuteSpecified).TypeHandle);
			}
			
			public override object CreateInstance(string AMsg) {
				object result = new EIdNoExecuteSpecified(AMsg);
				return result;
			}
			
			public override object CreateInstance() {
				object result = new EIdNoExecuteSpecified();
				return result;
			}
			
			public override object CreateInstance(string message, System.Exception innerException) {
				object result = new EIdNoExecuteSpecified(message, innerException);
				return result;
			}
		}
		
	}
}
