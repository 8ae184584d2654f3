/*
 * Registers a SQL Server provider with the shared provider registry. It also fills two string
 * lists: one maps generic function names to SQL Server templates, the other maps macro names to
 * SQL Server values. The static constructor does this once, on first use of the class, and hooks
 * process exit to unregister the provider and free both lists. RegisterComponent separately adds
 * the same provider class to the component palette.
 */
using System;
using Elrevia.Vcl;
namespace Devart.UniDac.SQLServer.Units
{
    public sealed class SQLServerUniProvider
    {
        /// <summary>
        /// Keys are generic function names; each object is a SQL Server template in which every %s
        /// marks one argument slot.
        /// </summary>
        internal static TStringList MSFunctions;
        internal static TStringList MSMacros;
        static SQLServerUniProvider()
        {
            // Finalization frees the lists built by InitializeMappings, so it relies on that call
            // having completed.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Finalization();
            InitializeMappings();
        }
        public static void RegisterComponent()
        {
            Elrevia.Vcl.Units.Classes.RegisterComponents("UniDAC Providers", new Elrevia.Delphi.ClassReference[] { TSQLServerUniProvider.SQLServerProviderClass.DefaultInstance });
        }
        public static void Finalization()
        {
            try
            {
                Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TSQLServerUniProvider.SQLServerProviderClass.DefaultInstance);
                MSFunctions.Free();
                MSMacros.Free();
            }
            finally
            {
            }
        }
        public static void InitializeMappings()
        {
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TSQLServerUniProvider.SQLServerProviderClass.DefaultInstance);
            MSFunctions = new TStringList();
            MSFunctions.AddObject("USER", "USER");
            MSFunctions.AddObject("CHAR_LENGTH", "LEN(%s)");
            MSFunctions.AddObject("LOCATE", "CHARINDEX(%s, %s)");
            MSFunctions.AddObject("SUBSTRING", "SUBSTRING(%s, %s, %s)");
            // Only two arguments fit this template, joined with the + operator.
            MSFunctions.AddObject("CONCAT", "%s + %s");
            MSFunctions.AddObject("CHAR", "CHAR(%s)");
            MSFunctions.AddObject("TRIM", "LTRIM(RTRIM(%s))");
            // A nonzero third argument to ROUND truncates instead of rounding, so ROUND(2.67, 1,
            // 1) yields 2.6.
            MSFunctions.AddObject("TRUNCATE", "ROUND(%s, %s, 1)");
            MSFunctions.AddObject("CEILING", "CEILING(%s)");
            MSFunctions.AddObject("CURRENT_DATE", "GETDATE()");
            MSFunctions.AddObject("YEAR", "YEAR(%s)");
            MSFunctions.AddObject("MONTH", "MONTH(%s)");
            MSFunctions.AddObject("DAY", "DAY(%s)");
            MSFunctions.AddObject("DATEDIFF", "DATEDIFF(%s, %s, %s)");
            MSFunctions.AddObject("DATEADD", "DATEADD(%s, %s, %s)");
            MSFunctions.AddObject("__DATE_TIME_LITERAL", "CONVERT(DATETIME, %s)");
            MSFunctions.AddObject("__DATE_LITERAL", "CONVERT(DATE, %s)");
            MSFunctions.AddObject("__TIME_LITERAL", "CONVERT(TIME, %s)");
            MSFunctions.AddObject("TODATE", "CONVERT(DATETIME, %s)");
            MSFunctions.AddObject("TONUMBER", "CONVERT(FLOAT(53), %s)");
            // Style 20 formats dates as yyyy-mm-dd hh:mi:ss.
            MSFunctions.AddObject("TOCHAR", "CONVERT(VARCHAR, %s, 20)");
            MSMacros = new TStringList();
            MSMacros.AddObject("PROVIDER", "SQL Server");
            MSMacros.AddObject("SQLSERVER", "");
            MSMacros.AddObject("DATETIME", "DATETIME");
            MSMacros.AddObject("DOUBLE", "FLOAT(53)");
            MSMacros.AddObject("VARCHAR", "VARCHAR");
        }
    }
}
