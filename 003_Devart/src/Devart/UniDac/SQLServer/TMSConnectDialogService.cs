/*
 * Keeps the provider and authentication chosen for a SQL Server connect dialog and decides from
 * them which dialog inputs are enabled. SetProp stores property ids 1002 and 1028 in the two
 * fields and passes every other id to the base class. The Enabled and history queries only read
 * those fields, so the values set earlier decide their answers.
 */
namespace Devart.UniDac.SQLServer
{
using Elrevia.Delphi;
using Elrevia;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.UniDac;
using Devart.UniDac.SQLServer;
[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.SQLServer.SQLServerUniProvider")]
public partial class TMSConnectDialogService : TConnectDialogService
{
    /// <summary>
    /// Returns true for the two handled ids, otherwise whatever the base class returns.
    /// </summary>
    public override bool SetProp(int Prop, [System.Runtime.InteropServices.In] [Elrevia.Vcl.Variant] object Value)
    {
        bool a = true;
        if (Prop == 1002)
            FAuthentication = (Devart.Sdac.TMSAuthentication)Value;
        else if (Prop == 1028)
            FProvider = (Devart.Sdac.TOLEDBProvider)Value;
        else
            a = base.SetProp(Prop, Value);
        return a;
    }
    public override bool UseDatabaseHistory()
    {
        bool a = FProvider == Devart.Sdac.TOLEDBProvider.prCompact;
        return a;
    }
    public override bool UsernameEnabled()
    {
        int b;
        // Username is off for the Compact provider or Windows authentication; for example,
        // auWindows with any other provider gives false.
        if (FProvider == Devart.Sdac.TOLEDBProvider.prCompact || FAuthentication == Devart.Sdac.TMSAuthentication.auWindows)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        bool a = b != 0;
        return a;
    }
    public override bool PasswordEnabled()
    {
        int b;
        // Unlike the username rule, Compact keeps the password enabled even under Windows
        // authentication.
        if (FProvider != Devart.Sdac.TOLEDBProvider.prCompact && FAuthentication == Devart.Sdac.TMSAuthentication.auWindows)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        bool a = b != 0;
        return a;
    }
    public override bool ServerEnabled()
    {
        bool a = !(FProvider == Devart.Sdac.TOLEDBProvider.prCompact);
        return a;
    }
    internal Devart.Sdac.TOLEDBProvider FProvider;
    internal Devart.Sdac.TMSAuthentication FAuthentication;
    static TMSConnectDialogService()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLServer.Units.SQLServerUniProvider).TypeHandle);
    }
    public TMSConnectDialogService() : base()
    {
    }
}
}
