namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCConnectionPoolUni")]
public partial class TIBCLocalConnectionPool : TCRLocalConnectionPool
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class IBCLocalConnectionPoolFactory : TCRLocalConnectionPool.LocalConnectionPoolFactory{
		public static new IBCLocalConnectionPoolFactory Instance;
		/// <summary>
		/// Class reference for TIBCLocalConnectionPool, parented to the generic local pool factory.
		/// </summary>
		public IBCLocalConnectionPoolFactory()
		{
			FInstanceTypeHandle = typeof(TIBCLocalConnectionPool).TypeHandle;
			FClassParent = TCRLocalConnectionPool.LocalConnectionPoolFactory.Instance;
		}

		static IBCLocalConnectionPoolFactory(){
			Instance = new TIBCLocalConnectionPool.IBCLocalConnectionPoolFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TIBCLocalConnectionPool).TypeHandle);
		}

		/// <summary>
		/// Binds the new pool to its owning manager and to the parameters it was created for.
		/// </summary>
		public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters){
			return new TIBCLocalConnectionPool(Manager, ConnectionParameters);
		}
	}
}
}
