/*
 * Builds the datasets a dump reads from: read-only and unidirectional, with the connection checked
 * and record-set property 51 set to false. Data queries reuse these settings and also set property
 * 1003 to true. Each field value is written to the dump as its AsString text.
 */
namespace Devart.SQLiteDac {
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

using Devart.SQLiteDac.Units;

[TUnitName("Devart.SQLiteDac.LiteServicesUni")]
public partial class TCustomLiteDumpProcessor : TDADumpProcessor {
  protected internal override TCustomDADataSet CreateQuery()  {
  
    TCustomDADataSet Result;
    Result = GetConnection().CreateDataSet();
    Result.ReadOnly = true;
    Result.UniDirectional = true;
    // The connection check runs before the record set's properties are set.
    TDBAccessUtils.CheckConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result);
    TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(51, VariantHelper.op_Implicit(false));
    return Result;
  }

  protected internal override TCustomDADataSet CreateDataQuery()  {
  
    TCustomDADataSet Result;
    Result = CreateQuery();
    // Starts from CreateQuery, so data queries keep the read-only, unidirectional and property-51
    // settings.
    TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(1003, VariantHelper.op_Implicit(true));
    return Result;
  }

  protected internal override string GetFieldValueForDump(TField Field)  {
    string Result;
    Result = Field.AsString;
    return Result;
  }
public TCustomLiteDumpProcessor(TDADump Owner) : base(Owner) {
}

}
}
