/*
 * Builds and connects pooled IBC connections. The manager creates one TIBCLocalConnectionPool per
 * parameter set and passes itself as the manager. The pool's CreateNewConnector then copies those
 * parameters into a new TGDSConnection and connects it. Both pool and manager force
 * IBCConnectionPoolUni's static initialization before their first use.
 */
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
		public IBCLocalConnectionPoolFactory()
		{
			FInstanceTypeHandle = typeof(TIBCLocalConnectionPool).TypeHandle;
			FClassParent = TCRLocalConnectionPool.LocalConnectionPoolFactory.Instance;
		}

		static IBCLocalConnectionPoolFactory(){
			Instance = new TIBCLocalConnectionPool.IBCLocalConnectionPoolFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TIBCLocalConnectionPool).TypeHandle);
		}

		public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters){
			return new TIBCLocalConnectionPool(Manager, ConnectionParameters);
		}
	}
}
}
namespace Devart.IbDac
{
    using System;
    using Elrevia.Delphi;
    using Devart.Dac;
    using Devart.IbDac.Units;

public partial class TIBCLocalConnectionPool
{
	static TIBCLocalConnectionPool()
	{
		// Ensures the unit's static state is initialized before any pool member is used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCConnectionPoolUni).TypeHandle);
	}

	public TIBCLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
	{
	}

	/// <summary>
	/// Returns a connected connector built from the pool's parameters. On any failure the
	/// half-built connection is freed and the exception rethrown.
	/// </summary>
	protected internal override TCRConnection CreateNewConnector()
	{
		// If the parameters are not TIBCConnectionParameters, this is null; the first read inside
		// the try then throws, and the catch below handles it like any other failure.
		TIBCConnectionParameters Parameters = ConnectionParameters as TIBCConnectionParameters;
		// Created before the try, so the catch always has an object to free.
		TGDSConnection Result = new TGDSConnection();
		try
		{
			// StopWait sits in the inner finally, so each StartWait is matched even when a setter
			// or Connect throws.
			Devart.Dac.Units.MemData.StartWait();
			try
			{
				// All properties, parameters and credentials are copied from the pool's parameters
				// before Connect is called last.
				Result.set_OnError(Parameters.OnError);
				Result.SetProp(IBCClassesUni.prProtocol, Parameters.Protocol);
				Result.SetProp(38, Parameters.Database);
				Result.SetProp(IBCClassesUni.prCharset, Parameters.Charset);
				Result.SetProp(IBCClassesUni.prUseUnicode, Parameters.UseUnicode);
				Result.SetProp(IBCClassesUni.prRole, Parameters.Role);
				Result.SetProp(IBCClassesUni.prSQLDialect, Parameters.SQLDialect);
				Result.SetParams(Parameters.DBParams);
				Result.SetUsername(Parameters.Username);
				Result.SetPassword(Parameters.Password);
				Result.SetServer(Parameters.Server);
				Result.Connect("");
			}
			finally
			{
				Devart.Dac.Units.MemData.StopWait();
			}
		}
		catch (Exception E)
		{
			// The exception is stored in ExceptObject before Result is freed; the bare throw then
			// rethrows it with its original stack trace.
			Elrevia.Delphi.Units.System.ExceptObject = E;
			Result.Free();
			throw;
		}
		// Reached only when every step, Connect included, returned without throwing.
		return Result;
	}
}

public partial class TIBCConnectionPoolManager
{
	static TIBCConnectionPoolManager()
	{
		// Runs the same unit initialization as the pool class, before the manager's first use.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCConnectionPoolUni).TypeHandle);
	}

	public TIBCConnectionPoolManager()
	{
	}

	/// <summary>
	/// Every pool created here is an InterBase local pool bound to this manager.
	/// </summary>
	protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
	{
		TCRConnectionPool Result;
		// The manager passes itself as the pool's Manager argument together with the caller's
		// parameters.
		Result = new TIBCLocalConnectionPool(this, ConnectionParameters);
		return Result;
	}
}
}
