namespace Devart.UniDac.SQLServer
{
using Elrevia.Delphi;
using Elrevia;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.UniDac;
using Devart.UniDac.SQLServer;
[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.SQLServer.SQLServerUniProvider")]
public partial class TMSSqlFormatter : TUniSqlFormatter
{
    protected internal override char LeftQuote()
    {
        char a = '[';
        return a;
    }
    protected internal override char RightQuote()
    {
        char a = ']';
        return a;
    }
    static TMSSqlFormatter()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLServer.Units.SQLServerUniProvider).TypeHandle);
    }
    public TMSSqlFormatter() : base()
    {
        // Both tables are read from static members of SQLServerUniProvider each time a formatter
        // is built.
        FFunctions = Devart.UniDac.SQLServer.Units.SQLServerUniProvider.MSFunctions;
        FPredefinedMacros = Devart.UniDac.SQLServer.Units.SQLServerUniProvider.MSMacros;
    }
}
}
