/*
 * Supplies the ADS SQL generator; its only change is how a list of values is selected without a
 * user table.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ADSDac.Units;
namespace Devart.ADSDac
{
    [TUnitName("Devart.ADSDac.ADSServicesUni")]
    public partial class TCustomADSSQLGenerator : TDASQLGenerator
    {
        /// <summary>
        /// The list is inserted verbatim, so "1, 'a'" becomes "SELECT 1, 'a' FROM system.iota". An
        /// empty list leaves nothing between SELECT and FROM.
        /// </summary>
        public override string GenerateSelectValues([In]String ValuesList)
        {
            System.String Result;
            Result = "SELECT " + ValuesList + " FROM system.iota";
            return Result;
        }
        static TCustomADSSQLGenerator()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSServicesUni).TypeHandle);
        }
        public TCustomADSSQLGenerator(TDADataSetService AOwner)
            : base(AOwner)
        {
        }
    } // TCustomADSSQLGenerator
}
