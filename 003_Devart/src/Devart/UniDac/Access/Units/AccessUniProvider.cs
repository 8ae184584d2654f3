/*
 * Registers the Access provider factory with the UniDAC provider registry and builds two lookup
 * tables for Access. One maps portable SQL function names to Access format templates; the other
 * maps macro names to Access values. The static constructor initializes dependent units, queues
 * Finalization as an exit procedure, then builds the tables. At shutdown, Finalization unregisters
 * the same factory instance and frees both tables. RegisterComponent separately places the factory
 * on the "UniDAC Providers" component palette page.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

using Elrevia.Vcl;

namespace Devart.UniDac.Access.Units
{
	public sealed class AccessUniProvider
	{
		/// <summary>
		/// Each entry's string is a portable function name, and its attached object is a Delphi
		/// Format template. Plain %s slots are filled by arguments in order, while %1:s and %0:s
		/// pick arguments by index.
		/// </summary>
		internal static TStringList AccessFunctions = null;
		/// <summary>
		/// Maps macro names to the text substituted for them when the Access provider is active.
		/// </summary>
		internal static TStringList AccessMacros = null;

		static AccessUniProvider()
		{
			// Each dependent unit's static constructor runs once, in this order, before this
			// provider registers itself.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCParserUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessClassesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessServicesUni).TypeHandle);

			// The exit procedure is queued before the tables are built, so Finalization is already
			// scheduled when InitializeAccessTables runs.
			Elrevia.Delphi.Units.System.AddExitProcEx(new Elrevia.Delphi._FinalizeHandler(Finalization));  

			InitializeAccessTables();
		}

		public static void RegisterComponent()
		{
			// Adds the same singleton factory that InitializeAccessTables registers to the
			// design-time palette under the "UniDAC Providers" category.
			Classes.RegisterComponents("UniDAC Providers", new Elrevia.Delphi.ClassReference[] {TAccessUniProvider.AccessUniProviderFactory.Instance});
		}

		public static void Finalization()
		{
			try
			{
				// Unregisters the exact instance registered in InitializeAccessTables, then frees
				// both tables that method created.
				Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TAccessUniProvider.AccessUniProviderFactory.Instance);
				AccessFunctions.Free();
				AccessMacros.Free();
			}
			finally {}
		}

		public static void InitializeAccessTables()
		{
			// The provider is registered before its tables are filled.
			Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TAccessUniProvider.AccessUniProviderFactory.Instance);

			AccessFunctions = new TStringList();
			AccessFunctions.AddObject("USER", "USER");
			AccessFunctions.AddObject("CHAR_LENGTH", "LEN(%s)");
			// The indexed slots swap the arguments. For example, LOCATE(a, b) becomes POSSTR(b,
			// a).
			AccessFunctions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
			AccessFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
			// Access joins strings with +, so CONCAT(a, b) becomes a + b.
			AccessFunctions.AddObject("CONCAT", "%s + %s");
			AccessFunctions.AddObject("CHAR", "CHAR(%s)");
			AccessFunctions.AddObject("TRIM", "TRIM(%s)");
			AccessFunctions.AddObject("TRUNCATE", "TRUNC(%s, %s)");
			AccessFunctions.AddObject("CEILING", "CEILING(%s)");
			AccessFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
			AccessFunctions.AddObject("YEAR", "YEAR(%s)");
			AccessFunctions.AddObject("MONTH", "MONTH(%s)");
			AccessFunctions.AddObject("DAY", "DAY(%s)");
			// These literal and conversion entries only wrap their argument in parentheses. For
			// example, TODATE(x) becomes (x), passing the value through unchanged.
			AccessFunctions.AddObject("__DATE_TIME_LITERAL", "(%s)");
			AccessFunctions.AddObject("__DATE_LITERAL", "(%s)");
			AccessFunctions.AddObject("__TIME_LITERAL", "(%s)");
			AccessFunctions.AddObject("TODATE", "(%s)");
			AccessFunctions.AddObject("TONUMBER", "(%s)");
			AccessFunctions.AddObject("TOCHAR", "(%s)");

			AccessMacros = new TStringList();
			// The PROVIDER macro resolves to "Access".
			AccessMacros.AddObject("PROVIDER", "Access");
			AccessMacros.AddObject("ACCESS", "");
			AccessMacros.AddObject("DATETIME", "DATE");
			AccessMacros.AddObject("DOUBLE", "DOUBLE");
			AccessMacros.AddObject("VARCHAR", "TEXT");
		}
	}
}
