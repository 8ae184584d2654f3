/*
 * Registers the class reference for TPgSQLProtocol30. It is a single factory object, built in the
 * static constructor and returned by Instance, which records the protocol's type handle and parent
 * reference and creates a new TPgSQLProtocol30 on each request.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.PgDac
{
    #pragma warning disable 1591

	[TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLProtocol30 : TPgSQLProtocol
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLProtocol30Factory : TPgSQLProtocol.ProtocolClassRef
		{
			public static PgSQLProtocol30Factory Protocol30TypeInfo;
			/// <summary>
			/// Hides the inherited Instance with the factory that the static constructor stores.
			/// </summary>
			public static new PgSQLProtocol30Factory Instance => Protocol30TypeInfo;
			public PgSQLProtocol30Factory() : base()
			{
				// Same parent as the TPgSQLProtocol20 reference. The two are siblings and differ
				// only in the type handle and the object CreateInstance builds.
				FInstanceTypeHandle = typeof(TPgSQLProtocol30).TypeHandle;
				FClassParent = TPgSQLProtocol.ProtocolClassRef.ProtocolTypeInfo;
			}
			
			static PgSQLProtocol30Factory()
			{
				Protocol30TypeInfo = new TPgSQLProtocol30.PgSQLProtocol30Factory();
				// Also runs the protocol class's own static constructor, so its static state is
				// ready before the factory is used.
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLProtocol30).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgSQLProtocol30();
				return result;
			}
		}
	}

    #pragma warning restore 1591
}
