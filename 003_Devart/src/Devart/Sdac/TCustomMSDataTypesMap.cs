/*
 * TDataTypesMap subclass with no members of its own; its static constructor first runs the
 * MSServicesUni unit's class constructor so that unit's static state exists before this type is
 * used.
 */
namespace Devart.Sdac
{
using Elrevia.Delphi;
using Elrevia;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Sdac;
[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
public partial class TCustomMSDataTypesMap : TDataTypesMap
{
    static TCustomMSDataTypesMap()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSServicesUni).TypeHandle);
    }
    public TCustomMSDataTypesMap() : base()
    {
    }
}
}
