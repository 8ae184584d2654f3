/*
 * Registers the Advantage provider factory with the UniDAC provider registry and builds two
 * tables. ADSFunctions maps portable SQL function names to Advantage format templates, and
 * ADSMacros maps macro names to Advantage values. The static constructor initializes the dependent
 * units, including the ADS classes, services and connection pool. It then queues Finalization as
 * an exit procedure and calls InitializeAdvantageTables. Finalization unregisters the factory and
 * frees both tables. RegisterComponent places the factory on the "UniDAC Providers" palette page.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

using Elrevia.Vcl;

namespace Devart.UniDac.Advantage.Units
{
	public sealed class AdvantageUniProvider
	{
		/// <summary>
		/// Each entry's string is a portable function name, and its attached object is a Format
		/// template. %s slots are filled in order, while %1:s and %0:s select arguments by index.
		/// </summary>
		internal static TStringList ADSFunctions = null;
		/// <summary>
		/// Maps macro names to the text substituted when the Advantage provider is active.
		/// </summary>
		internal static TStringList ADSMacros = null;

		static AdvantageUniProvider()
		{
			// Static constructors run once each, in this order. The three ADS units come last,
			// after the generic DAC, UniDAC and ODBC units.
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSClassesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSServicesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSConnectionPoolUni).TypeHandle);

			// Finalization is queued before the tables exist, so shutdown cleanup is scheduled
			// even before InitializeAdvantageTables runs.
			Elrevia.Delphi.Units.System.AddExitProcEx(new Elrevia.Delphi._FinalizeHandler(Finalization));  

			InitializeAdvantageTables();
		}

		public static void RegisterComponent()
		{
			// Exposes the same singleton factory instance that InitializeAdvantageTables
			// registers.
			Classes.RegisterComponents("UniDAC Providers", new Elrevia.Delphi.ClassReference[] {TAdvantageUniProvider.AdvantageUniProviderFactory.Instance});
		}

		public static void Finalization()
		{
			try
			{
				// Removes the instance registered in InitializeAdvantageTables, then frees both
				// lists created there.
				Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TAdvantageUniProvider.AdvantageUniProviderFactory.Instance);
				ADSFunctions.Free();
				ADSMacros.Free();
			}
			finally {}
		}

		public static void InitializeAdvantageTables()
		{
			// The provider is registered before its translation tables are filled.
			Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TAdvantageUniProvider.AdvantageUniProviderFactory.Instance);

			ADSFunctions = new TStringList();
			ADSFunctions.AddObject("USER", "USER");
			ADSFunctions.AddObject("CHAR_LENGTH", "LENGTH(%s)");
			// The indexed slots reverse the argument order, so LOCATE(a, b) becomes POSSTR(b, a).
			ADSFunctions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
			ADSFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
			// Unlike the Access table, this uses || for concatenation, so CONCAT(a, b) becomes a
			// || b.
			ADSFunctions.AddObject("CONCAT", "%s || %s");
			ADSFunctions.AddObject("CHAR", "CHR(%s)");
			ADSFunctions.AddObject("TRIM", "TRIM(%s)");
			ADSFunctions.AddObject("TRUNCATE", "TRUNCATE(%s, %s)");
			ADSFunctions.AddObject("CEILING", "CEILING(%s)");
			ADSFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
			ADSFunctions.AddObject("YEAR", "YEAR(%s)");
			ADSFunctions.AddObject("MONTH", "MONTH(%s)");
			ADSFunctions.AddObject("DAY", "DAY(%s)");
			// Literals and conversions become explicit casts. For example, TONUMBER(x) becomes
			// CAST(x AS DOUBLE), and TOCHAR(x) becomes CAST(x AS VARCHAR).
			ADSFunctions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS TIMESTAMP)");
			ADSFunctions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
			ADSFunctions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
			ADSFunctions.AddObject("TODATE", "CAST(%s AS TIMESTAMP)");
			ADSFunctions.AddObject("TONUMBER", "CAST(%s AS DOUBLE)");
			ADSFunctions.AddObject("TOCHAR", "CAST(%s AS VARCHAR)");

			ADSMacros = new TStringList();
			ADSMacros.AddObject("PROVIDER", "Advantage");
			ADSMacros.AddObject("ADVANTAGE", "");
			// The DATETIME macro resolves to TIMESTAMP here, matching the TIMESTAMP cast used for
			// date-time literals above.
			ADSMacros.AddObject("DATETIME", "TIMESTAMP");
			ADSMacros.AddObject("DOUBLE", "DOUBLE");
			ADSMacros.AddObject("VARCHAR", "VARCHAR");
		}
	}
}
