/*
 * Provides the Access command, which differs from the ODBC command only in how a column's reported
 * SQL length becomes a blob size.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.AccessDac.Units;
using Devart.Dac.Units;
using Devart.ODBCDac;
namespace Devart.AccessDac
{
    [TUnitName("Devart.AccessDac.AccessClassesUni")]
    public partial class TAccessCommand : TODBCCommand
    {
        protected internal override Int32 GetBlobSize(uint SQLLength)
        {
            Int32 Result;
            // A reported length of exactly 1073741823 gives a size of 0; every other length uses
            // the base calculation.
            if (SQLLength == 1073741823) {
                Result = 0;
            }
            else {
                Result = base.GetBlobSize(SQLLength);
            }
            return Result;
        }
        static TAccessCommand()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessClassesUni).TypeHandle);
        }
        public TAccessCommand()
        {
        }
    } // TAccessCommand
}
