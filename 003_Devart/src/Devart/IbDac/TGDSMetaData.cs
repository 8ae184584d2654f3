/*
 * Answers metadata requests by building SQL over the RDB$ system tables and running it through one
 * shared record set, FRecordSet. Each Get method trims its restrictions, builds an optional WHERE
 * clause and substitutes it into a query template. It then opens FRecordSet, calls its Copy method
 * while the record set is open, and closes it again. Each Copy method rebuilds FMemData's fields
 * through the matching Create method, copies source columns to destination fields by position, and
 * derives text values such as table type, direction, constraint type and sort order. Roles and
 * generators are handed back as the open record set itself, with nothing copied.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
namespace Devart.IbDac {
public partial class TGDSMetaData: TCRMetaData {
/// <summary>
/// Every query below runs on the record set built here, so the properties set on it apply to all
/// metadata results.
/// </summary>
protected internal override TCRRecordSet CreateRecordSet() {
  TCRRecordSet Result;
  Result = new TGDSRecordSet();
  Result.SetProp(1009, true);
  Result.TrimFixedChar = true;
  return Result;
}

/// <summary>
/// Only the exact lower-case kind "generators" is handled here. Every other kind, including roles,
/// goes to the base class, so the case the caller uses matters.
/// </summary>
protected internal override TData InternalGetMetaData(string MetaDataKind, TStrings Restrictions) {
  TData Result;
  if (MetaDataKind == "generators")
    Result = GetGenerators(Restrictions);
  else
  Result = base.InternalGetMetaData(MetaDataKind, Restrictions);
  return Result;
}

protected internal override void InternalGetMetaDataKindsList(TStringList List) {
  // The base kinds are added first and the whole list is then sorted, so the two added names end
  // up in alphabetical place.
  base.InternalGetMetaDataKindsList(List);
  List.Add("Roles");
  List.Add("Generators");
  List.Sort();
}

protected internal override void InternalGetRestrictionsList(TStringList List, string MetaDataKind) {
  // The list is cleared before any branch, so the base class also starts from an empty list. Roles
  // and generators each take a single name restriction.
  List.Clear();
  if (MetaDataKind == "roles")
    List.Add("ROLE_NAME");
  else
  if (MetaDataKind == "generators")
    List.Add("GENERATOR_NAME");
  else
  base.InternalGetRestrictionsList(List, MetaDataKind);
}

protected internal override TData GetTables(TStrings Restrictions) {
  TData Result;
  string TableName;
  string Scope;
  string TableTypes;
  string SQL;
  string Filter;
  bool[] ReqTableType;
  string VTableType;
  // Restriction values are trimmed before they reach the filter.
  TableName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
  Scope = CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
  // SCOPE LOCAL, in any case, replaces whatever TABLE_TYPE was given with TABLE and VIEW, which
  // keeps only relations whose RDB$SYSTEM_FLAG is 0.
  if (Scope != "LOCAL")
    TableTypes = SysUtils.Trim(Restrictions.get_Values("TABLE_TYPE"));
  else TableTypes = "TABLE, VIEW";
  Filter = "";
  AddWhere(ref Filter, "RDB$RELATION_NAME", TableName, false);
  if (!string.IsNullOrEmpty(TableTypes)) {
    // ParseTypes gives one flag per name, in the order TABLE, VIEW, SYSTEM TABLE.
    ReqTableType = ParseTypes(TableTypes, new string[]{"TABLE", "VIEW", "SYSTEM TABLE"});
    VTableType = "";
    // Leaving out TABLE keeps only relations that have view BLR. Leaving out VIEW keeps only
    // relations without it.
    if (!ReqTableType[0])
      VTableType = "NOT (RDB$VIEW_BLR IS NULL)";
    if (!ReqTableType[1]) {
      if (VTableType != "")
        VTableType = VTableType + " AND ";
      VTableType = VTableType + "RDB$VIEW_BLR IS NULL";
    }
    // The system-flag test is always appended, so VTableType is never empty past this point.
    // Example: "TABLE, VIEW" gives RDB$SYSTEM_FLAG = 0, and "VIEW" alone gives NOT (RDB$VIEW_BLR
    // IS NULL) AND RDB$SYSTEM_FLAG = 0.
    if (VTableType != "") VTableType = VTableType + " AND ";
    VTableType = VTableType + "RDB$SYSTEM_FLAG = 0";
    // In SQL, OR binds more loosely than the ANDs before it, so asking for SYSTEM TABLE adds every
    // relation with a nonzero flag, whatever the view tests say.
    if (ReqTableType[2]) {
      if (VTableType != "") VTableType = VTableType + " OR ";
      VTableType = VTableType + "RDB$SYSTEM_FLAG <> 0";
    }
    if (VTableType != "") {
      // The type condition is put in parentheses so that its OR stays inside the AND with the name
      // filter.
      if (!string.IsNullOrEmpty(Filter))
        Filter = Filter + " AND (" + VTableType + ")";
      else
      Filter = VTableType;
    }
  }
  // WHERE is prefixed only when some condition exists. Otherwise %s becomes an empty string and
  // every relation is returned.
  if (!string.IsNullOrEmpty(Filter))
  Filter = "WHERE " + Filter;
  SQL = "SELECT RDB$RELATION_NAME, RDB$VIEW_BLR, RDB$SYSTEM_FLAG, RDB$DESCRIPTION FROM RDB$RELATIONS %s ORDER BY RDB$RELATION_NAME";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  // CopyTablesData reads from the open record set, so it must run before Close. FMemData is what
  // gets returned.
  FRecordSet.Open();
  CopyTablesData(Restrictions);
  FRecordSet.Close();
  Result = FMemData;
  return Result;
}

protected internal override TData GetColumns(TStrings Restrictions) {
  TData Result;
  string TableName;
  string ColumnName;
  string SQL;
  string Filter;
  TableName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
  ColumnName = SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME"));
  Filter = "";
  AddWhere(ref Filter, "RF.RDB$RELATION_NAME", TableName, false);
  AddWhere(ref Filter, "RF.RDB$FIELD_NAME", ColumnName, false);
  if (!string.IsNullOrEmpty(Filter))
  Filter = "WHERE " + Filter;
  // Default value and description come from the relation field and fall back to its domain in
  // RDB$FIELDS when the relation field's own value is null.
  SQL = "SELECT RF.RDB$RELATION_NAME, RF.RDB$FIELD_NAME, RF.RDB$FIELD_POSITION, F.RDB$FIELD_TYPE, F.RDB$FIELD_SUB_TYPE, F.RDB$" +
  "FIELD_LENGTH, F.RDB$FIELD_PRECISION, F.RDB$FIELD_SCALE, RF.RDB$NULL_FLAG, CASE WHEN" +
  " RF.RDB$DEFAULT_VALUE IS NOT NULL THEN RF.RDB$DEFAULT_VALUE ELSE F.RDB$DEFAULT_VALU" +
  "E END, CASE WHEN RF.RDB$DESCRIPTION IS NOT NULL THEN RF.RDB$DESCRIPTION ELSE F.RDB$D" +
  "ESCRIPTION END FROM RDB$RELATION_FIELDS RF INNER JOIN RDB$FIELDS F ON " +
  "(RF.RDB$FIELD_SOURCE = F.RDB$FIELD_NAME) %s ORDER BY RF.RDB$RELATION_NAME, RF.RDB$" +
  "FIELD_POSITION";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  CopyColumnsData(Restrictions);
  FRecordSet.Close();
  Result = FMemData;
  return Result;
}

protected internal virtual void CopyColumnsData(TStrings Restrictions) {
  int IsNull;
  CreateColumnsFields();
  FMemData.Open();
  FMemDataHelper.AllocBuffer();
  FRecordSetHelper.AllocBuffer();
  while (FRecordSetHelper.NextRecord()) {
    FMemDataHelper.InitRecord();
    // Sources follow the SELECT list and destinations follow the field order of
    // CreateColumnsFields. Relation name through scale go to fields 3 to 10, the default to 12 and
    // the description to 13.
    int[] tempSource = new int[]{1, 2, 3, 4, 5, 6, 7, 8, 10, 11};
    int[] tempDestination = new int[]{3, 4, 5, 6, 7, 8, 9, 10, 12, 13};
    CopyRecord(tempSource, tempDestination);
    // RDB$NULL_FLAG (source 9) is inverted into NULLABLE (field 11): a null flag gives 1, and any
    // stored value, even 0, gives 0.
    object RESULT = FRecordSetHelper[9];
    IsNull = Elrevia.Vcl.Units.Variants.VarIsNull(RESULT)?1:0;
    FMemDataHelper[11] = IsNull;
    FMemDataHelper.AppendRecord();
  }
  // Rewinds FMemData so readers start at the first copied row.
  FMemData.SetToBegin();
}

protected internal override TData GetProcedures(TStrings Restrictions) {
  TData Result;
  string ProcName;
  string SQL;
  string Filter;
  ProcName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
  Filter = "";
  AddWhere(ref Filter, "RDB$PROCEDURE_NAME", ProcName, false);
  if (!string.IsNullOrEmpty(Filter))
  Filter = "WHERE " + Filter;
  SQL = "SELECT RDB$PROCEDURE_NAME, RDB$PROCEDURE_INPUTS, RDB$PROCEDURE_OUTPUTS FROM RDB$PROCEDURES %s ORD" +
  "ER BY RDB$PROCEDURE_NAME";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  CopyProceduresData(Restrictions);
  FRecordSet.Close();
  Result = FMemData;
  return Result;
}

protected internal virtual void CopyProceduresData(TStrings Restrictions) {
  object Result;
  CreateProceduresFields();
  FMemData.Open();
  FMemDataHelper.AllocBuffer();
  FRecordSetHelper.AllocBuffer();
  while (FRecordSetHelper.NextRecord()) {
    FMemDataHelper.InitRecord();
    // Only the procedure name is copied directly. PROCEDURE_TYPE is never written.
    int[] tempSource = new int[]{1};
    int[] tempDestination = new int[]{3};
    CopyRecord(tempSource, tempDestination);
    Result = FRecordSetHelper[2];
    // A null input or output count is stored as 0, so a procedure with no parameters reports 0 and
    // 0.
    if (Elrevia.Vcl.Units.Variants.VarIsNull(Result)) Result = 0;
    FMemDataHelper[5] = Result;
    Result = FRecordSetHelper[3];
    if (Elrevia.Vcl.Units.Variants.VarIsNull(Result)) Result = 0;
    FMemDataHelper[6] = Result;
    FMemDataHelper.AppendRecord();
  }
  FMemData.SetToBegin();
}

protected internal override TData GetProcedureParameters(TStrings Restrictions) {
  TData Result;
  string ProcName;
  string ParamName;
  string SQL;
  string Filter;
  ProcName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
  ParamName = SysUtils.Trim(Restrictions.get_Values("PARAMETER_NAME"));
  Filter = "";
  AddWhere(ref Filter, "P.RDB$PROCEDURE_NAME", ProcName, false);
  AddWhere(ref Filter, "P.RDB$PARAMETER_NAME", ParamName, false);
  if (!string.IsNullOrEmpty(Filter))
  Filter = "WHERE " + Filter;
  // Rows are ordered by procedure, then parameter type, then number, so within each procedure the
  // inputs come before the outputs.
  SQL = "SELECT P.RDB$PROCEDURE_NAME, P.RDB$PARAMETER_NAME, P.RDB$PARAMETER_NUMBER, P.RDB$PARA" +
  "METER_TYPE, F.RDB$FIELD_TYPE, F.RDB$FIELD_SUB_TYPE, F.RDB$FIELD_LENGTH, F.RDB$FIELD_" +
  "PRECISION, F.RDB$FIELD_SCALE FROM RDB$PROCEDURE_PARAMETERS P INNER JOIN RDB$FIELDS " +
  "F ON (P.RDB$FIELD_SOURCE = F.RDB$FIELD_NAME) %s ORDER BY P.RDB$PROCEDURE_NAME, P.RDB" +
  "$PARAMETER_TYPE, P.RDB$PARAMETER_NUMBER";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  CopyProcedureParametersData(Restrictions);
  FRecordSet.Close();
  Result = FMemData;
  return Result;
}

protected internal override TData GetIndexes(TStrings Restrictions) {
  TData Result;
  string TableName;
  string IndexName;
  string SQL;
  string Filter;
  TableName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
  IndexName = SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
  Filter = "";
  AddWhere(ref Filter, "RDB$RELATION_NAME", TableName, false);
  AddWhere(ref Filter, "RDB$INDEX_NAME", IndexName, false);
  if (!string.IsNullOrEmpty(Filter))
  Filter = "WHERE " + Filter;
  SQL = "SELECT RDB$RELATION_NAME, RDB$INDEX_NAME, RDB$UNIQUE_FLAG, RDB$INDEX_TYPE FROM " +
  "RDB$INDICES %s ORDER BY RDB$RELATION_NAME, RDB$INDEX_NAME";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  CopyIndexesData(Restrictions);
  FRecordSet.Close();
  Result = FMemData;
  return Result;
}

protected internal override TData GetIndexColumns(TStrings Restrictions) {
  TData Result;
  string TableName;
  string IndexName;
  string Unique;
  string SQL;
  string Filter;
  TableName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
  IndexName = SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
  Unique = SysUtils.Trim(Restrictions.get_Values("UNIQUE"));
  Filter = "";
  AddWhere(ref Filter, "I.RDB$RELATION_NAME", TableName, false);
  AddWhere(ref Filter, "I.RDB$INDEX_NAME", IndexName, false);
  // UNIQUE is applied only when it is exactly "0" or "1". Any other text is ignored.
  if (Unique == "0" || Unique == "1")
  AddWhere(ref Filter, "I.RDB$UNIQUE_FLAG", Unique, false);
  if (!string.IsNullOrEmpty(Filter)) Filter = "WHERE " + Filter;
  // RDB$INDEX_SEGMENTS has one row per indexed column, so an index over two columns yields two
  // rows, ordered by segment position.
  SQL = "SELECT I.RDB$RELATION_NAME TABLE_NAME, I.RDB$INDEX_NAME INDEX_NAME, S.RDB$FIELD_NAM" +
  "E COLUMN_NAME, S.RDB$FIELD_POSITION COLUMN_POSITION, I.RDB$INDEX_TYPE FROM RDB$INDI" +
  "CES I INNER JOIN RDB$INDEX_SEGMENTS S ON (I.RDB$INDEX_NAME = S.RDB$INDEX_NAME) %s " +
  "ORDER BY S.RDB$INDEX_NAME, S.RDB$FIELD_POSITION";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  CopyIndexColumnsData(Restrictions);
  FRecordSet.Close();
  Result = FMemData;
  return Result;
}

protected internal override TData GetConstraints(TStrings Restrictions) {
  TData Result;
  string TableName;
  string ConstraintName;
  string ConstraintType;
  string SQL;
  string Filter;
  string VType;
  bool[] ReqType;
  int I;
  TableName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
  ConstraintName = SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_NAME"));
  ConstraintType = SysUtils.Trim(Restrictions.get_Values("CONSTRAINT_TYPE"));
  Filter = "";
  AddWhere(ref Filter, "RDB$RELATION_NAME", TableName, false);
  AddWhere(ref Filter, "RDB$CONSTRAINT_NAME", ConstraintName, false);
  if (!string.IsNullOrEmpty(ConstraintType)) {
    // Flags are in the order CHECK, PRIMARY KEY, UNIQUE, FOREIGN KEY, UNKNOWN. When all five are
    // set, no type condition is added.
    ReqType = ParseTypes(ConstraintType, new string[]{"CHECK", "PRIMARY KEY", "UNIQUE", "FOREIGN KEY", "UNKNOWN"});
    if (!ReqType[0] || !ReqType[1] || !ReqType[2] || !ReqType[3] || !ReqType[4]) {
      VType = "";
      int tempFor1 = ReqType.Length - 2;
      // The loop covers only the four known types. A type is listed when its flag differs from the
      // UNKNOWN flag: without UNKNOWN, the requested types feed IN; with UNKNOWN, the unrequested
      // ones feed NOT IN. Example: "PRIMARY KEY" gives IN ('PRIMARY KEY'), and "UNKNOWN, UNIQUE"
      // gives NOT IN ('PCHECK', 'NOT NULL', 'PRIMARY KEY', 'FOREIGN KEY').
      for (I = 0; I <= tempFor1; I++) {
        if (ReqType[I] ^ ReqType[4]) {
          if (VType != "") VType = VType + ", ";
          switch (I) {
            case 0 :
              // CHECK covers both stored codes, PCHECK and NOT NULL, matching how
              // CopyConstraintsData maps them back to CHECK.
              VType = VType + "'PCHECK', 'NOT NULL'";;
              break;
            case 1 :
              VType = VType + "'PRIMARY KEY'";;
              break;
            case 2 :
              VType = VType + "'UNIQUE'";;
              break;
            case 3 :
              VType = VType + "'FOREIGN KEY'";;
              break;
          }
        }
      }
      // An empty list can only mean that no flag was set. The always-false condition 0 = 1 then
      // makes the query return no rows.
      if (VType == "")
        VType = "0 = 1";
      else
      {
        VType = "RDB$CONSTRAINT_TYPE IN (" + VType + ")";
        if (ReqType[4]) VType = "NOT " + VType;
      }
      if (!string.IsNullOrEmpty(Filter)) Filter = Filter + " AND ";
      Filter = Filter + VType;
    }
  }
  if (!string.IsNullOrEmpty(Filter)) Filter = "WHERE " + Filter;
  SQL = "SELECT RDB$RELATION_NAME, RDB$CONSTRAINT_NAME, RDB$CONSTRAINT_TYPE, RDB$INDEX_NAME " +
  "FROM RDB$RELATION_CONSTRAINTS %s ORDER BY RDB$RELATION_NAME, RDB$CONSTRAINT_NAME";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  CopyConstraintsData(Restrictions);
  FRecordSet.Close();
  Result = FMemData;
  return Result;
}

protected internal virtual void CopyConstraintsData(TStrings Restrictions) {
  string Value;
  string VType;
  CreateConstraintsFields();
  FMemData.Open();
  FMemDataHelper.AllocBuffer();
  FRecordSetHelper.AllocBuffer();
  while (FRecordSetHelper.NextRecord()) {
    FMemDataHelper.InitRecord();
    // Table name, constraint name and index name go to fields 3, 4 and 8.
    int[] tempSource = new int[]{1, 2, 4};
    int[] tempDestination = new int[]{3, 4, 8};
    CopyRecord(tempSource, tempDestination);
    // The stored RDB$CONSTRAINT_TYPE (source 3) becomes CONSTRAINT_TYPE: PCHECK and NOT NULL
    // become CHECK, the three key types pass through unchanged, and any other text becomes
    // UNKNOWN.
    Value = Elrevia.Vcl.Units.Variants.VarToStr(FRecordSetHelper[3]);
    if (Value == "PRIMARY KEY" || Value == "FOREIGN KEY" || Value == "UNIQUE") VType = Value;
    else if (Value == "PCHECK" || Value == "NOT NULL") VType = "CHECK";
    else VType = "UNKNOWN";
    FMemDataHelper[5] = VType;
    FMemDataHelper.AppendRecord();
  }
  FMemData.SetToBegin();
}

protected internal override TData GetRoles(TStrings Restrictions) {
  TData Result;
  string RoleName;
  string SQL;
  string Filter;
  RoleName = SysUtils.Trim(Restrictions.get_Values("ROLE_NAME"));
  Filter = "";
  AddWhere(ref Filter, "RDB$ROLE_NAME", RoleName, false);
  if (!string.IsNullOrEmpty(Filter))
  Filter = "WHERE " + Filter;
  SQL = "SELECT RDB$ROLE_NAME ROLE_NAME FROM RDB$ROLES %s ORDER BY RDB$ROLE_NAME";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  // Unlike the copying queries, the result here is FRecordSet itself, still open, with the column
  // aliased ROLE_NAME.
  Result = FRecordSet;
  return Result;
}

/// <summary>
/// Reached through InternalGetMetaData with kind "generators". SCOPE LOCAL puts RDB$SYSTEM_FLAG = 0
/// into the filter before AddWhere receives it by reference. As with roles, the open FRecordSet is
/// returned.
/// </summary>
protected internal TData GetGenerators(TStrings Restrictions) {
  TData Result;
  string GeneratorName;
  string Scope;
  string SQL;
  string Filter;
  GeneratorName = SysUtils.Trim(Restrictions.get_Values("GENERATOR_NAME"));
  Scope = CRFunctions._UpperCase(SysUtils.Trim(Restrictions.get_Values("SCOPE")));
  Filter = "";
  if (Scope == "LOCAL")
    Filter = "RDB$SYSTEM_FLAG = 0";
  AddWhere(ref Filter, "RDB$GENERATOR_NAME", GeneratorName, false);
  if (!string.IsNullOrEmpty(Filter))
  Filter = "WHERE " + Filter;
  SQL = "SELECT RDB$GENERATOR_NAME GENERATOR_NAME FROM RDB$GENERATORS %s ORDER BY RDB$GENERATOR_NAM" +
  "E";
  FRecordSet.SetSQL(CRFunctions._Format(SQL, new object[]{Filter}));
  FRecordSet.Open();
  Result = FRecordSet;
  return Result;
}

/// <summary>
/// A relation with RDB$SYSTEM_FLAG set is a SYSTEM TABLE, one with view BLR a VIEW, any other a
/// TABLE.
/// </summary>
protected internal virtual void CopyTablesData(TStrings Restrictions) {
  object Value;
  CreateTablesFields();
  FMemData.Open();
  FMemDataHelper.AllocBuffer();
  FRecordSetHelper.AllocBuffer();
  while (FRecordSetHelper.NextRecord()) {
    FMemDataHelper.InitRecord();
    // Name goes to TABLE_NAME (3) and description to DESCRIPTION (5). TABLE_TYPE (4) is worked out
    // below.
    int[] tempSource = new int[]{1, 4};
    int[] tempDestination = new int[]{3, 5};
    CopyRecord(tempSource, tempDestination);
    Value = FRecordSetHelper[3];
    // The system flag is tested first, so a system relation with view BLR is still reported as
    // SYSTEM TABLE. A null flag counts as not system.
    if (!Elrevia.Vcl.Units.Variants.VarIsNull(Value) && Convert.ToInt32(Value) != 0)
      FMemDataHelper[4] = "SYSTEM TABLE";
    else if (!Elrevia.Vcl.Units.Variants.VarIsNull(FRecordSetHelper[2]))
      FMemDataHelper[4] = "VIEW";
    else
      FMemDataHelper[4] = "TABLE";
    FMemDataHelper.AppendRecord();
  }
  FMemData.SetToBegin();
}

/// <summary>
/// RDB$PARAMETER_TYPE 0 is an input parameter, 1 an output one.
/// </summary>
protected internal virtual void CopyProcedureParametersData(TStrings Restrictions) {
  object Value;
  CreateProcedureParametersFields();
  FMemData.Open();
  FMemDataHelper.AllocBuffer();
  FRecordSetHelper.AllocBuffer();
  while (FRecordSetHelper.NextRecord()) {
    FMemDataHelper.InitRecord();
    // Source 4, the parameter type, is skipped. The type columns move from 5–9 to 7–11, which
    // leaves DIRECTION (6) for the derived value.
    int[] tempSource = new int[]{1, 2, 3, 5, 6, 7, 8, 9};
    int[] tempDestination = new int[]{3, 4, 5, 7, 8, 9, 10, 11};
    CopyRecord(tempSource, tempDestination);
    Value = FRecordSetHelper[4];
    // A null parameter type falls into the OUT branch, as does any value other than 0.
    if (!Elrevia.Vcl.Units.Variants.VarIsNull(Value) && Convert.ToInt32(Value) == 0)
      FMemDataHelper[6] = "IN";
    else
      FMemDataHelper[6] = "OUT";
    FMemDataHelper.AppendRecord();
  }
  FMemData.SetToBegin();
}

/// <summary>
/// A null RDB$UNIQUE_FLAG counts as 0; RDB$INDEX_TYPE 1 is a descending index.
/// </summary>
protected internal virtual void CopyIndexesData(TStrings Restrictions) {
  object Value;
  CreateIndexesFields();
  FMemData.Open();
  FMemDataHelper.AllocBuffer();
  FRecordSetHelper.AllocBuffer();
  while (FRecordSetHelper.NextRecord()) {
    FMemDataHelper.InitRecord();
    int[] tempSource = new int[]{1, 2};
    int[] tempDestination = new int[]{3, 6};
    CopyRecord(tempSource, tempDestination);
    Value = FRecordSetHelper[3];
    if (Elrevia.Vcl.Units.Variants.VarIsNull(Value)) Value = 0;
    FMemDataHelper[7] = Value;
    // SORT_ORDER is derived from RDB$INDEX_TYPE (source 4) through SortOrder.
    FMemDataHelper[8] = SortOrder(FRecordSetHelper[4]);
    FMemDataHelper.AppendRecord();
  }
  FMemData.SetToBegin();
}

/// <summary>
/// RDB$FIELD_POSITION counts from 0; COLUMN_POSITION counts from 1.
/// </summary>
protected internal virtual void CopyIndexColumnsData(TStrings Restrictions) {
  object Value;
  CreateIndexColumnsFields();
  FMemData.Open();
  FMemDataHelper.AllocBuffer();
  FRecordSetHelper.AllocBuffer();
  while (FRecordSetHelper.NextRecord()) {
    FMemDataHelper.InitRecord();
    int[] tempSource = new int[]{1, 2, 3};
    int[] tempDestination = new int[]{3, 6, 7};
    CopyRecord(tempSource, tempDestination);
    Value = FRecordSetHelper[4];
    // A null position leaves COLUMN_POSITION unset rather than giving 1. A stored 0 becomes 1 and
    // a stored 2 becomes 3.
    if (!Elrevia.Vcl.Units.Variants.VarIsNull(Value))
      FMemDataHelper[8] = Convert.ToInt32(Value) + 1;
    FMemDataHelper[9] = SortOrder(FRecordSetHelper[5]);
    FMemDataHelper.AppendRecord();
  }
  FMemData.SetToBegin();
}

/// <summary>
/// Only a non-null 1 gives DESC. Null, 0 or any other value gives ASC.
/// </summary>
internal static string SortOrder(object IndexType) {
  if (!Elrevia.Vcl.Units.Variants.VarIsNull(IndexType) && Convert.ToInt32(IndexType) == 1)
    return "DESC";
  else
    return "ASC";
}

/// <summary>
/// Each Create method clears FMemData's fields, declares them in the order the matching Copy method
/// writes by position, and then calls InitFields. Moving an AddField shifts every destination index
/// used there. The catalog and schema fields are declared with size 0 and no Copy method fills
/// them.
/// </summary>
protected internal override void CreateTablesFields() {
  FMemData.Fields.Clear();
  AddField("TABLE_CATALOG", 1, 0);
  AddField("TABLE_SCHEMA", 1, 0);
  AddField("TABLE_NAME", 1, 100);
  AddField("TABLE_TYPE", 1, 20);
  AddField("DESCRIPTION", 14, -1);
  FMemData.InitFields();
}

protected internal override void CreateColumnsFields() {
  FMemData.Fields.Clear();
  AddField("TABLE_CATALOG", 1, 0);
  AddField("TABLE_SCHEMA", 1, 0);
  AddField("TABLE_NAME", 1, 100);
  AddField("COLUMN_NAME", 1, 100);
  AddField("POSITION", 4, -1);
  AddField("DATA_TYPE", 4, -1);
  AddField("DATA_SUBTYPE", 4, -1);
  AddField("DATA_LENGTH", 4, -1);
  AddField("DATA_PRECISION", 4, -1);
  AddField("DATA_SCALE", 4, -1);
  AddField("NULLABLE", 4, -1);
  AddField("DEFAULT_VALUE", 14, -1);
  AddField("DESCRIPTION", 14, -1);
  FMemData.InitFields();
}

protected internal override void CreateProceduresFields() {
  FMemData.Fields.Clear();
  AddField("PROCEDURE_CATALOG", 1, 0);
  AddField("PROCEDURE_SCHEMA", 1, 0);
  AddField("PROCEDURE_NAME", 1, 100);
  // PROCEDURE_TYPE is declared, but CopyProceduresData never writes it.
  AddField("PROCEDURE_TYPE", 1, 0);
  AddField("IN_PARAMETERS", 4, -1);
  AddField("OUT_PARAMETERS", 4, -1);
  FMemData.InitFields();
}

protected internal override void CreateProcedureParametersFields() {
  FMemData.Fields.Clear();
  AddField("PROCEDURE_CATALOG", 1, 0);
  AddField("PROCEDURE_SCHEMA", 1, 0);
  AddField("PROCEDURE_NAME", 1, 100);
  AddField("PARAMETER_NAME", 1, 100);
  AddField("POSITION", 4, -1);
  AddField("DIRECTION", 1, 10);
  AddField("DATA_TYPE", 4, -1);
  AddField("DATA_SUBTYPE", 4, -1);
  AddField("DATA_LENGTH", 4, -1);
  AddField("DATA_PRECISION", 4, -1);
  AddField("DATA_SCALE", 4, -1);
  FMemData.InitFields();
}

protected internal override void CreateIndexesFields() {
  FMemData.Fields.Clear();
  AddField("TABLE_CATALOG", 1, 0);
  AddField("TABLE_SCHEMA", 1, 0);
  AddField("TABLE_NAME", 1, 100);
  AddField("INDEX_CATALOG", 1, 0);
  AddField("INDEX_SCHEMA", 1, 0);
  AddField("INDEX_NAME", 1, 100);
  AddField("UNIQUE", 4, -1);
  // SORT_ORDER has room for the text ASC or DESC produced by SortOrder.
  AddField("SORT_ORDER", 1, 4);
  FMemData.InitFields();
}

protected internal override void CreateIndexColumnsFields() {
  FMemData.Fields.Clear();
  AddField("TABLE_CATALOG", 1, 0);
  AddField("TABLE_SCHEMA", 1, 0);
  AddField("TABLE_NAME", 1, 100);
  AddField("INDEX_CATALOG", 1, 0);
  AddField("INDEX_SCHEMA", 1, 0);
  AddField("INDEX_NAME", 1, 100);
  AddField("COLUMN_NAME", 1, 100);
  AddField("COLUMN_POSITION", 4, -1);
  AddField("SORT_ORDER", 1, 4);
  FMemData.InitFields();
}

protected internal override void CreateConstraintsFields() {
  FMemData.Fields.Clear();
  AddField("TABLE_CATALOG", 1, 0);
  AddField("TABLE_SCHEMA", 1, 0);
  AddField("TABLE_NAME", 1, 100);
  AddField("CONSTRAINT_NAME", 1, 100);
  AddField("CONSTRAINT_TYPE", 1, 100);
  AddField("INDEX_CATALOG", 1, 0);
  AddField("INDEX_SCHEMA", 1, 0);
  AddField("INDEX_NAME", 1, 100);
  FMemData.InitFields();
}
}
}
