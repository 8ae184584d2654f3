/*
 * Gives the DBF SQL formatter the DBF provider's function table and macro table.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac.Units;
using Devart.Dac;
using Devart.UniDac.DBF.Units;
using Devart.UniDac;
namespace Devart.UniDac.DBF
{
    [TUnitName("Devart.UniDac.DBF.DBFUniProvider")]
    public partial class TDBFFormatter : TUniSqlFormatter
    {
        public TDBFFormatter()
            : base()
        {
            // These are set after the base constructor has run, so the DBF tables replace whatever
            // the base assigned to these fields.
            FFunctions = Devart.UniDac.DBF.Units.DBFUniProvider.DBFFunctions;
            FPredefinedMacros = Devart.UniDac.DBF.Units.DBFUniProvider.DBFMacros;
        }
        static TDBFFormatter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.Units.DBFUniProvider).TypeHandle);
        }
    } // TDBFFormatter
}
