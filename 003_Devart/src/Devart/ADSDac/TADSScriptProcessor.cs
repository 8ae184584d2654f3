/*
 * Adjusts script parsing for ADS: when CheckLexem sees lexeme code 103, it sets the statement type
 * to 32768.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac;
using Devart.ADSDac.Units;
using Devart.ADSDac;
namespace Devart.ADSDac
{
    [TUnitName("Devart.ADSDac.ADSServicesUni")]
    public partial class TADSScriptProcessor : TODBCScriptProcessor
    {
        protected internal override void CheckLexem(Int32 Code, ref Int32 StatementType, ref bool Omit)
        {
            // Any other code leaves StatementType and Omit as the caller passed them. The base
            // CheckLexem is not called for any code, including 103.
            if (Code == 103) {
                StatementType = 32768;
            }
        }
        static TADSScriptProcessor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSServicesUni).TypeHandle);
        }
        public TADSScriptProcessor(TDAScript Owner)
            : base(Owner)
        {
        }
    } // TADSScriptProcessor
}
