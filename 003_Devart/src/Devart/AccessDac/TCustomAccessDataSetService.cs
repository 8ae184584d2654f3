/*
 * Configures the Access data-set service. It installs the Access updater, which reads identity
 * values with SELECT @@IDENTITY. It also finds the identity field of the table being updated and
 * declares that this field counts as data.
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
    public partial class TCustomAccessDataSetService : TCustomODBCDataSetService
    {
        protected internal override void CreateDataSetUpdater()
        {
            SetDataSetUpdater(new TCustomAccessDataSetUpdater(this));
        }
        /// <summary>
        /// Returns the first auto-increment field, in field order, whose TableInfo equals
        /// UpdatingTableInfo; fields from other tables are skipped. Returns null when none match or
        /// the record set has no fields.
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
        static TCustomAccessDataSetService()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessServicesUni).TypeHandle);
        }
        public TCustomAccessDataSetService(TMemDataSet AOwner)
            : base(AOwner)
        {
        }
    } // TCustomAccessDataSetService
}
