/*
 * Class-reference object for TOLEDBConnection: a static singleton that creates connections without
 * arguments and has TCRConnection's ClassSelf singleton as its parent. Instance is assigned before
 * TOLEDBConnection's static initialization is forced, so that code can read it.
 */
namespace Devart.Sdac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.Sdac.OLEDBAccessUni")]
public partial class TOLEDBConnection : TCRConnection
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class ConnectionSelfType : TCRConnection.ClassSelf{
		public static new ConnectionSelfType Instance;
		public ConnectionSelfType()
		{
			FInstanceTypeHandle = typeof(TOLEDBConnection).TypeHandle;
			FClassParent = TCRConnection.ClassSelf.Instance;
		}

		static ConnectionSelfType(){
			Instance = new TOLEDBConnection.ConnectionSelfType();
			RuntimeHelpers.RunClassConstructor(typeof(TOLEDBConnection).TypeHandle);
		}

		public override object CreateInstance(){
			return new TOLEDBConnection();
		}
	}
}
}
