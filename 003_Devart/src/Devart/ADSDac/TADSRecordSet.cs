/*
 * Lets ADS record sets run their SQL through a TADSCommand: CreateCommand passes a new ADS command
 * to SetCommand. The static constructor runs the ADS unit's static initialization before first
 * use.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.ADSDac.Units;
using Devart.Dac.Units;
using Devart.ODBCDac;
namespace Devart.ADSDac
{
    [TUnitName("Devart.ADSDac.ADSClassesUni")]
    public partial class TADSRecordSet : TODBCRecordSet
    {
        protected internal override void CreateCommand()
        {
            SetCommand(new TADSCommand());
        }
        static TADSRecordSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSClassesUni).TypeHandle);
        }
        public TADSRecordSet()
        {
        }
    } // TADSRecordSet
}
