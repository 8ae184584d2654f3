/*
 * Wires ADS-specific helpers into the ODBC data-set service. Its updater reads identity values,
 * and its SQL generator builds value selects over system.iota. The service finds the identity
 * field of the table being updated and declares that this field counts as data.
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
    public partial class TCustomADSDataSetService : TCustomODBCDataSetService
    {
        protected internal override void CreateDataSetUpdater()
        {
            SetDataSetUpdater(new TCustomADSDataSetUpdater(this));
        }
        protected internal override void CreateSQLGenerator()
        {
            SetSQLGenerator(new TCustomADSSQLGenerator(this));
        }
        /// <summary>
        /// Scans the fields in order and returns the first auto-increment field whose TableInfo
        /// equals UpdatingTableInfo, so auto-increment fields from other tables are skipped.
        /// Returns null when no field qualifies or the record set has no fields.
        /// </summary>
        protected internal override TCRFieldDesc DetectIdentityField()
        {
            TCRFieldDesc Result;
            Int32 I;
            TCRFieldDesc Field;
            TCRRecordSet RS;
            RS = GetIRecordSet();
            for (I = 0;I <= RS.FieldCount - 1;I++) {
                Field = (RS.Fields[I]) as TCRFieldDesc;
                if (Field.IsAutoIncrement && Object.Equals(Field.TableInfo, UpdatingTableInfo)) {
                    Result = Field;
                    return Result;
                }
            }
            Result = null;
            return Result;
        }
        protected internal override bool IdentityFieldIsData()
        {
            bool Result = true;
            return Result;
        }
        static TCustomADSDataSetService()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSServicesUni).TypeHandle);
        }
        public TCustomADSDataSetService(TMemDataSet AOwner)
            : base(AOwner)
        {
        }
    } // TCustomADSDataSetService
}
