/*
 * Gives the ADS SQL formatter the ADS provider's function table and macro table.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac.Units;
using Devart.Dac;
using Devart.UniDac.Advantage.Units;
using Devart.UniDac;
namespace Devart.UniDac.Advantage
{
    [TUnitName("Devart.UniDac.Advantage.AdvantageUniProvider")]
    public partial class TADSFormatter : TUniSqlFormatter
    {
        public TADSFormatter()
            : base()
        {
            // These are set after the base constructor has run, so the provider tables replace
            // whatever the base assigned to these fields.
            FFunctions = Devart.UniDac.Advantage.Units.AdvantageUniProvider.ADSFunctions;
            FPredefinedMacros = Devart.UniDac.Advantage.Units.AdvantageUniProvider.ADSMacros;
        }
        static TADSFormatter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.Units.AdvantageUniProvider).TypeHandle);
        }
    } // TADSFormatter
}
