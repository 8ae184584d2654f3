/*
 * Makes the ODBC bulk loader for Access create a TAccessCommand in CreateCommand and store it in
 * FCommand. The static constructor first runs the Access unit's static initialization so that its
 * shared state exists before use.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.AccessDac.Units;
using Devart.Dac.Units;
using Devart.ODBCDac;
namespace Devart.AccessDac
{
    [TUnitName("Devart.AccessDac.AccessClassesUni")]
    public partial class TAccessLoader : TODBCLoader
    {
        protected internal override void CreateCommand()
        {
            FCommand = new TAccessCommand();
        }
        static TAccessLoader()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessClassesUni).TypeHandle);
        }
        public TAccessLoader()
        {
        }
    } // TAccessLoader
}
