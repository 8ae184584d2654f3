/*
 * Gives the Access SQL formatter the Access provider's function table and macro table.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac.Units;
using Devart.Dac;
using Devart.UniDac.Access.Units;
using Devart.UniDac;
namespace Devart.UniDac.Access
{
    [TUnitName("Devart.UniDac.Access.AccessUniProvider")]
    public partial class TAccessFormatter : TUniSqlFormatter
    {
        public TAccessFormatter()
            : base()
        {
            // These are set after the base constructor has run, so the provider tables replace
            // whatever the base assigned to these fields.
            FFunctions = Devart.UniDac.Access.Units.AccessUniProvider.AccessFunctions;
            FPredefinedMacros = Devart.UniDac.Access.Units.AccessUniProvider.AccessMacros;
        }
        static TAccessFormatter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.Units.AccessUniProvider).TypeHandle);
        }
    } // TAccessFormatter
}
