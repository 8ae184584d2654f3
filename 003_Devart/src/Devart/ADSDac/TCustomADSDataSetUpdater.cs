/*
 * Fetches the identity value produced by the last insert on an ADS connection.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ADSDac.Units;
using Devart.ODBCDac;
namespace Devart.ADSDac
{
    [TUnitName("Devart.ADSDac.ADSServicesUni")]
    public partial class TCustomADSDataSetUpdater : TCustomODBCDataSetUpdater
    {
        protected internal override bool GetIdentityFieldValue([Variant] ref Object Value)
        {
            // LASTAUTOINC(CONNECTION) asks for the last auto-increment value of the connection,
            // using the same FROM system.iota form that GenerateSelectValues builds. The method
            // reports success whatever the query returns.
            Value = SelectDbValue("Get identity value", "SELECT LASTAUTOINC(CONNECTION) FROM system.iota");
            bool Result = true;
            return Result;
        }
        static TCustomADSDataSetUpdater()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSServicesUni).TypeHandle);
        }
        public TCustomADSDataSetUpdater(TDataSetService AOwner)
            : base(AOwner)
        {
        }
    } // TCustomADSDataSetUpdater
}
