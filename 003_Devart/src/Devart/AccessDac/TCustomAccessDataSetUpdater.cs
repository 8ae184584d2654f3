/*
 * Reads the identity value created by the last insert on an Access connection.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.AccessDac.Units;
using Devart.ODBCDac;
namespace Devart.AccessDac
{
    [TUnitName("Devart.AccessDac.AccessServicesUni")]
    public partial class TCustomAccessDataSetUpdater : TCustomODBCDataSetUpdater
    {
        protected internal override bool GetIdentityFieldValue([Variant] ref Object Value)
        {
            // SelectDbValue runs SELECT @@IDENTITY under the given label, and its result goes
            // straight into Value. The method reports success whatever comes back.
            Value = SelectDbValue("Get identity value", "SELECT @@IDENTITY");
            bool Result = true;
            return Result;
        }
        static TCustomAccessDataSetUpdater()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessServicesUni).TypeHandle);
        }
        public TCustomAccessDataSetUpdater(TDataSetService AOwner)
            : base(AOwner)
        {
        }
    } // TCustomAccessDataSetUpdater
}
