/*
 * Stores sizes and callback delegates into the inherited AttributeValue fields. Both methods
 * ignore their first context argument and return 0.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.Odac.Units;
using OraNet.Units;
using System;
using System.Runtime.CompilerServices;

namespace OraNet {
	internal class CallbackBinding : AttributeValue {
		public int SetSizes(IntPtr context, uint firstSize, uint secondSize, uint thirdSize) {
			FirstSize = firstSize;
			SecondSize = secondSize;
			ThirdSize = thirdSize;
			int Result = 0;
			return Result;
		}
		
		public int SetCallbacks(IntPtr context, IntPtr contextPointer, IntPtr beginCallbackHandle, IntPtr callbackContext, IntPtr endCallbackHandle) {
			ContextPointer = contextPointer;
			// Callbacks arrive as GC handle pointers resolved to their targets. A target that is
			// not a MulticastDelegate leaves the field null.
			BeginCallback = MemUtils.GetGCHandleTarget(beginCallbackHandle) as MulticastDelegate;
			CallbackContext = callbackContext;
			EndCallback = MemUtils.GetGCHandleTarget(endCallbackHandle) as MulticastDelegate;
			int Result = 0;
			return Result;
		}
		
		static CallbackBinding() {
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
		
		public CallbackBinding(NetPacketBase Parent) : base(Parent) {
		}
	}
}
