/*
 * Singleton factory that creates TMSLocalConnectionPool objects, each bound to the pool manager
 * and connection parameters passed in. Its constructor links it to the base local pool factory's
 * singleton. Its static constructor sets Instance before forcing the pool class's static
 * initialization.
 */
namespace Devart.Sdac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.Sdac.MSConnectionPoolUni")]
public partial class TMSLocalConnectionPool : TCRLocalConnectionPool
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class MsLocalConnectionPoolFactory : TCRLocalConnectionPool.LocalConnectionPoolFactory{
		public static new MsLocalConnectionPoolFactory Instance;
		public MsLocalConnectionPoolFactory()
		{
			FInstanceTypeHandle = typeof(TMSLocalConnectionPool).TypeHandle;
			FClassParent = TCRLocalConnectionPool.LocalConnectionPoolFactory.Instance;
		}

		static MsLocalConnectionPoolFactory(){
			Instance = new TMSLocalConnectionPool.MsLocalConnectionPoolFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TMSLocalConnectionPool).TypeHandle);
		}

		public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters){
			// Builds a new pool on every call; nothing here reuses an existing pool for equal
			// parameters.
			return new TMSLocalConnectionPool(Manager, ConnectionParameters);
		}
	}
}
}
