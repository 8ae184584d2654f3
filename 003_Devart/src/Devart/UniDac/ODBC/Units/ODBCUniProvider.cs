/*
 * Registers an ODBC provider factory in the shared provider registry and fills two static string
 * lists: one maps portable function names to SQL format templates, the other holds macro names and
 * their values. The static constructor registers Finalization before building the lists, so the
 * lists exist from first use of the class until Finalization unregisters the provider and frees
 * them. RegisterComponent separately places the same factory instance on a named component page.
 */
namespace Devart.UniDac.ODBC.Units
{
	using Devart.UniDac.Units;

	public sealed partial class ODBCUniProvider
	{
		internal static Elrevia.Vcl.TStringList ODBCFunctions;
		internal static Elrevia.Vcl.TStringList ODBCMacros;

		static ODBCUniProvider()
		{
			Elrevia.Delphi.Units.System.RegisterFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
			InitializeLists();
		}

		public static void RegisterComponent()
		{
			string page = "UniDAC Providers";
			Elrevia.Delphi.ClassReference[] classes = new Elrevia.Delphi.ClassReference[1];
			// The page gets a one-element class array holding only the shared factory instance.
			classes[0] = TODBCUniProvider.ODBCProviderFactory.Instance;
			Elrevia.Vcl.Units.Classes.RegisterComponents(page, classes);
		}

		public static void Finalization()
		{
			// Unregistering comes before the lists are freed.
			UniProvider.UniProviders.UnRegisterProvider(TODBCUniProvider.ODBCProviderFactory.Instance);
			ODBCFunctions.Free();
			ODBCMacros.Free();
		}

		public static void InitializeLists()
		{
			UniProvider.UniProviders.RegisterProvider(TODBCUniProvider.ODBCProviderFactory.Instance);

			ODBCFunctions = new Elrevia.Vcl.TStringList();
			// Each entry pairs a name with a template; %s slots take call arguments in order.
			ODBCFunctions.AddObject("USER", "USER");
			ODBCFunctions.AddObject("CHAR_LENGTH", "LENGTH(%s)");
			// Read as Format-style indexes, %1:s and %0:s reverse the arguments, so LOCATE(a, b)
			// becomes POSSTR(b, a).
			ODBCFunctions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
			ODBCFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
			ODBCFunctions.AddObject("CONCAT", "%s || %s");
			ODBCFunctions.AddObject("CHAR", "CHR(%s)");
			ODBCFunctions.AddObject("TRIM", "TRIM(%s)");
			ODBCFunctions.AddObject("TRUNCATE", "TRUNCATE(%s, %s)");
			ODBCFunctions.AddObject("CEILING", "CEILING(%s)");
			ODBCFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
			ODBCFunctions.AddObject("YEAR", "YEAR(%s)");
			ODBCFunctions.AddObject("MONTH", "MONTH(%s)");
			ODBCFunctions.AddObject("DAY", "DAY(%s)");
			// The double-underscore entries wrap date, time and timestamp literals in a CAST to
			// the matching type.
			ODBCFunctions.AddObject("__DATE_TIME_LITERAL", "CAST(%s AS TIMESTAMP)");
			ODBCFunctions.AddObject("__DATE_LITERAL", "CAST(%s AS DATE)");
			ODBCFunctions.AddObject("__TIME_LITERAL", "CAST(%s AS TIME)");
			ODBCFunctions.AddObject("TODATE", "CAST(%s AS TIMESTAMP)");
			ODBCFunctions.AddObject("TONUMBER", "CAST(%s AS DOUBLE)");
			ODBCFunctions.AddObject("TOCHAR", "CAST(%s AS VARCHAR)");

			ODBCMacros = new Elrevia.Vcl.TStringList();
			ODBCMacros.AddObject("PROVIDER", "ODBC");
			ODBCMacros.AddObject("ODBC", "");
			ODBCMacros.AddObject("DATETIME", "TIMESTAMP");
			ODBCMacros.AddObject("DOUBLE", "DOUBLE");
			ODBCMacros.AddObject("VARCHAR", "VARCHAR");
		}

		private sealed partial class TODBCConnectDialogService : UniGUI.TUniDALConnectDialogService
		{
		}

		private sealed partial class TODBCFormatter : Devart.UniDac.TUniSqlFormatter
		{
		}
	}
}
