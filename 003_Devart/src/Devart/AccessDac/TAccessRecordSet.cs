/*
 * Lets Access record sets run their SQL through a TAccessCommand: CreateCommand passes a new
 * Access command to SetCommand. The static constructor runs the Access unit's static
 * initialization before first use.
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
    public partial class TAccessRecordSet : TODBCRecordSet
    {
        protected internal override void CreateCommand()
        {
            SetCommand(new TAccessCommand());
        }
        static TAccessRecordSet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessClassesUni).TypeHandle);
        }
        public TAccessRecordSet()
        {
        }
    } // TAccessRecordSet
}
