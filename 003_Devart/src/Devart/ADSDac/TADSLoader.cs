/*
 * Makes the ODBC bulk loader for ADS create a TADSCommand in CreateCommand and store it in
 * FCommand. The static constructor first runs the ADS unit's static initialization so that its
 * shared state exists before use.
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
    public partial class TADSLoader : TODBCLoader
    {
        protected internal override void CreateCommand()
        {
            FCommand = new TADSCommand();
        }
        static TADSLoader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSClassesUni).TypeHandle);
        }
        public TADSLoader()
        {
        }
    } // TADSLoader
}
