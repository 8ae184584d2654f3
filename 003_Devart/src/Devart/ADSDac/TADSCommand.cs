/*
 * Supplies the command type that ADS connections, loaders and record sets create. It adds nothing
 * to the ODBC command except forcing its unit's static setup to run before first use.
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
    public partial class TADSCommand : TODBCCommand
    {
        static TADSCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSClassesUni).TypeHandle);
        }
        public TADSCommand()
        {
        }
    } // TADSCommand
}
