/*
 * Adds MySQL-specific behaviour to the generic data-set service. It does this by overriding hooks
 * that the base TDADataSetService calls while a cursor opens, records are edited and results are
 * exported. InitCursor marks auto-increment fields and picks the TIMESTAMP field, which
 * CloseCursor clears and TimestampField exposes. FillKeyFieldDescs and FillDataFieldDescs narrow
 * the fields used for updates to the table chosen by FUpdatingTableInfoIdx. GetRecCount rewrites
 * the query into a COUNT statement and runs it through the updater's UpdateQuery, with
 * FInGetRecCount letting Executing and BreakExec see that run. FillFieldsDefaultValues reads
 * column defaults from connection metadata and parses date-like defaults with the digit helpers at
 * the bottom.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.Units.DateUtils;
using static Elrevia.Vcl.Units.Db;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Devart.MyDac
{
  [TUnitNameAttribute("Devart.MyDac.MyServicesUni")]
  public partial class TCustomMyDataSetService : TDADataSetService
  {
    /// <summary>
    /// Lexem codes that GetRecCount passes to TMyParser.ToLexem and compares with GetNextCode
    /// results.
    /// </summary>
    private const int LexemSelect = 138;
    private const int LexemDistinct = 107;
    private const int LexemDistinctRow = 1022;
    private const int LexemAs = 102;
    private const int LexemFrom = 112;
    private const int LexemGroup = 123;
    private const int LexemSelectEnd = 7;

    public TCustomMyDataSetService(TMemDataSet AOwner) : 
      base(AOwner)
    {
      // Auto-increment fields default to read-only in InitCursor; SetProp 103 can turn this off
      // before the cursor opens.
      FAutoIncrementReadOnly = true;
    }

    static TCustomMyDataSetService()
    {
      // Forces the MyServicesUni unit's static constructor to run before any member of this class
      // is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyServicesUni).TypeHandle);
    }

    /// <summary>
    /// True only while ExecuteRecCount is running the count query; Executing returns it and
    /// BreakExec checks it.
    /// </summary>
    protected internal bool FInGetRecCount;

    /// <summary>
    /// Typed copy of the base updater, kept in step by SetDataSetUpdater; null when the updater is
    /// of another class.
    /// </summary>
    protected internal TCustomMyDataSetUpdater FUpdater;
    /// <summary>
    /// Both values are stored by SetProp through ids 101 and 102.
    /// </summary>
    protected internal bool FCheckRowVersion;
    protected internal TLockRecordTypeI FLockType;
    /// <summary>
    /// TIMESTAMP field chosen by InitCursor and reset to null by CloseCursor; read through
    /// TimestampField.
    /// </summary>
    protected internal TMySQLFieldDesc FTimestampField;
    protected internal bool FAutoIncrementReadOnly;

    protected internal override void CreateDataSetUpdater()
    {
      SetDataSetUpdater(new TCustomMyDataSetUpdater(this));
    }

    protected internal override void SetDataSetUpdater(TDataSetUpdater Value)
    {
      // The base assignment runs first, and the typed reference is then refreshed, so FUpdater
      // never points to an older updater.
      base.SetDataSetUpdater(Value);
      FUpdater = Value as TCustomMyDataSetUpdater;
    }

    protected internal override void CreateSQLGenerator()
    {
      SetSQLGenerator(new TCustomMySQLGenerator(this));
    }

    protected internal TMySQLConnection GetIConnection()
    {
      TMySQLConnection Result;

      // Asserts when the used connection's internal connection is not a TMySQLConnection, so
      // callers can use the result as MySQL-specific.
      Result = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as TMySQLConnection;
      if (Result == null)
        DelphiSystem.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 1347);
      return Result;
    }

    protected internal TMySQLRecordset GetIRecordSet()
    {
      TMySQLRecordset Result;

      Result = base.GetIRecordSet() as TMySQLRecordset;
      return Result;
    }

    protected internal new bool IsFullRefresh()
    {
      bool Result;

      // Hides the base member with the same result, so code in this class can call it without
      // virtual dispatch.
      Result = base.IsFullRefresh();
      return Result;
    }

    protected internal override bool DetectCanModify()
    {
      bool Result;

      if (GetIRecordSet() == null) 
      {
        DelphiSystem.Assert("FIRecordSet must be setted to this time", @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 674);
      }
      // Editing is allowed when the base allows it, or when the set is neither read-only nor
      // unidirectional and has at least one modifiable field or custom insert, update or delete
      // SQL; for example, a set with no modifiable field but a non-empty SQLUpdate still reports
      // true.
      if (base.DetectCanModify() || 
        !(FDataSet.ReadOnly || FDataSet.UniDirectional || 
      !FIsAnyFieldCanBeModified && FDataSet.SQLInsert.Count <= 0 && 
        FDataSet.SQLUpdate.Count <= 0 && FDataSet.SQLDelete.Count <= 0)) 
      {
        Result = true;
      }
      else 
      {
        Result = false;
      }
      return Result;
    }

    protected internal override TCRFieldDesc DetectIdentityField()
    {
      TCRFieldDesc Result;
      int i;
      int Stop;
      TMySQLRecordset RS;

      // Returns null when no auto-increment data field belongs to the updating table, which
      // includes the case where FUpdatingTableInfoIdx is -1.
      Result = null;
      RS = GetIRecordSet();
      {
        i = 0;
        Stop = RS.FieldCount - 1;
        if (i <= Stop) 
        {
          do 
          {
            var FieldDesc = RS.Fields[i] as TMySQLFieldDesc;
            if (FieldDesc.FieldDescKind == TFieldDescKind.fdkData && FieldDesc.IsAutoIncrement)
            {
              // An index of -1 means no updating table; anything below -1 or past the end of the
              // table list is asserted as invalid.
              if (FUpdatingTableInfoIdx < -1 || FUpdatingTableInfoIdx >= GetTablesInfo().Count) 
              {
                DelphiSystem.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 801);
              }
              // The table-name comparison is case-sensitive, and the loop stops at the first
              // matching field.
              if (FUpdatingTableInfoIdx >= 0 && 
                FieldDesc.TableInfo != null && 
                DelphiSystem.CompareStr(FieldDesc.TableInfo.TableName, GetTablesInfo()[FUpdatingTableInfoIdx].TableName) == 0) 
              {
                Result = FieldDesc;
                break;
              }
            }
            i = i + 1;
          }
          while (i <= Stop);
        }
      }
      return Result;
    }

    protected internal override void CloseCursor()
    {
      base.CloseCursor();
      // Drops the reference so TimestampField does not return a descriptor from a closed cursor.
      FTimestampField = null;
    }

    protected internal override bool CanUseAllKeyFields()
    {
      bool Result;

      Result = false;
      // The flag is set and then negated, so the method returns false only when an updating table
      // is known and the refresh is not full; in every other case all key fields may be used.
      if (UpdatingTableInfoIdx >= 0 && !IsFullRefresh()) 
      {
        Result = true;
      }
      Result = !Result;
      return Result;
    }

    private static void AppendFieldDesc(ref TCRFieldDesc[] FieldDescs, ref KeyDescFillState State, TMySQLFieldDesc FieldDesc)
    {
      int Count;
      TCRFieldDesc[] NewDescs;

      // In key mode only IsKey fields are appended, and in data mode only fields that are not
      // ReadOnly; each append builds a new array one element longer and copies the old one into
      // it.
      if (State.FillKeyFieldDescs) 
      {
        if (FieldDesc.IsKey) 
        {
          Count = (FieldDescs != null) ? FieldDescs.Length : 0;
          NewDescs = new TCRFieldDesc[Count + 1];
          if (Count > 0)
            Array.Copy(FieldDescs, NewDescs, Count);
          NewDescs[Count] = FieldDesc;
          FieldDescs = NewDescs;
        }
      }
      else 
      {
        if (!FieldDesc.ReadOnly) 
        {
          Count = (FieldDescs != null) ? FieldDescs.Length : 0;
          NewDescs = new TCRFieldDesc[Count + 1];
          if (Count > 0)
            Array.Copy(FieldDescs, NewDescs, Count);
          NewDescs[Count] = FieldDesc;
          FieldDescs = NewDescs;
        }
      }
    }

    private static void KeepPrimaryKeyFields(ref TCRFieldDesc[] FieldDescs)
    {
      int i;
      int j;
      int Count;
      bool Found;
      TCRFieldDesc[] NewDescs;

      // Leaves the list unchanged when no entry is a primary key, so plain keys are kept as a
      // fallback.
      Count = (FieldDescs != null) ? FieldDescs.Length : 0;
      Found = false;
      for (i = Count - 1; i >= 0; i--)
      {
        Found = ((TMySQLFieldDesc)FieldDescs[i]).IsPrimaryKey;
        if (Found) 
          break;
      }
      if (Found) 
      {
        j = 0;
        // Compacts the primary-key entries to the front in their original order; for example,
        // [a(PK), b, c(PK)] becomes [a, c], after which the array is cut to j entries.
        for (i = 0; i < Count; i++)
        {
          if (((TMySQLFieldDesc)FieldDescs[i]).IsPrimaryKey) 
          {
            if (i != j) 
            {
              FieldDescs[j] = FieldDescs[i];
            }
            j = j + 1;
          }
        }
        if (Count != j) 
        {
          NewDescs = new TCRFieldDesc[j];
          if (j > 0)
            Array.Copy(FieldDescs, NewDescs, j);
          FieldDescs = NewDescs;
        }
      }
    }

    protected internal void FillFieldDescs(out TCRFieldDesc[] FieldDescs, bool FillKeyFieldDescs, bool ForceUseAllFields)
    {
      KeyDescFillState State;
      State.FillKeyFieldDescs = FillKeyFieldDescs;
      // The result stays null when the data set has no fields or the recordset has none.
      FieldDescs = null;
      if (!(FDataSet.Fields.Count == 0 || GetIRecordSet().Fields.Count == 0)) 
      {
        TField Field;
        int i;
        int Stop;
        {
          i = 0;
          Stop = FDataSet.Fields.Count - 1;
          if (i <= Stop) 
          {
            do 
            {
              Field = FDataSet.Fields[i];
              // Only fkData fields take part, so calculated and lookup fields never reach the
              // update descriptors.
              if (Field.FieldKind == TFieldKind.fkData) 
              {
                TMySQLFieldDesc FieldDesc = (TMySQLFieldDesc)FDataSet.GetFieldDesc(Field);
                bool UseField;
                // A field is used when forced, when it belongs to the updating table, or when it
                // has no table info and SetFieldsReadOnly is off.
                if (ForceUseAllFields || 
                  object.Equals(FieldDesc.TableInfo, UpdatingTableInfo) || 
                  !(FieldDesc.TableInfo != null || FDataSet.Options.SetFieldsReadOnly)) 
                {
                  UseField = true;
                }
                else 
                {
                  UseField = false;
                }
                if (UseField) 
                {
                  AppendFieldDesc(ref FieldDescs, ref State, FieldDesc);
                }
              }
              i = i + 1;
            }
            while (i <= Stop);
          }
        }
        // Key lists are narrowed to primary-key columns after collection, so a table with a
        // primary key ignores its other unique keys.
        if (State.FillKeyFieldDescs) 
        {
          KeepPrimaryKeyFields(ref FieldDescs);
        }
      }
    }

    protected internal override void FillKeyFieldDescs(out TCRFieldDesc[] KeyFieldDescs, bool ForceUseAllKeyFields)
    {
      // When the user has given KeyFields, the base resolves them; otherwise keys come from the
      // field metadata flags.
      if (DelphiSystem.CompareStr(GetKeyFields(), "") != 0) 
      {
        base.FillKeyFieldDescs(out KeyFieldDescs, ForceUseAllKeyFields);
      }
      else 
      {
        FillFieldDescs(out KeyFieldDescs, true, ForceUseAllKeyFields);
      }
    }

    protected internal override void FillDataFieldDescs(out TCRFieldDesc[] DataFieldDescs, bool ForceUseAllKeyFields)
    {
      // Data descriptors use the same table filter as keys, but keep every writable field instead
      // of key fields.
      FillFieldDescs(out DataFieldDescs, false, ForceUseAllKeyFields);
    }

    protected internal override void InitCursor()
    {
      int i;
      TField Field;

      base.InitCursor();
      FTimestampField = null;
      {
        // The loop walks the fields backwards, so the last TIMESTAMP field in field order is taken
        // first and is replaced by any earlier field flagged IsCurrentTimestamp; the earliest such
        // field therefore wins.
        for (i = FDataSet.Fields.Count - 1; i >= 0; i--)
        {
          Field = FDataSet.Fields[i];
          if (Field.FieldKind == TFieldKind.fkData) 
          {
            TMySQLFieldDesc FieldDesc = FDataSet.GetFieldDesc(Field) as TMySQLFieldDesc;
            if (FieldDesc.IsAutoIncrement) 
            {
              // Read-only marking needs both the data-set option and FAutoIncrementReadOnly, but
              // every auto-increment field is tagged arAutoInc either way.
              if (FDataSet.Options.SetFieldsReadOnly && FAutoIncrementReadOnly) 
              {
                Field.ReadOnly = true;
              }
              Field.AutoGenerateValue = TAutoRefreshFlag.arAutoInc;
            }
            if (FieldDesc.MySQLType == TMySqlFieldType.MySQL_TIMESTAMP) 
            {
              if (FTimestampField == null || FieldDesc.IsCurrentTimestamp) 
              {
                FTimestampField = FieldDesc;
              }
            }
          }
        }
      }
    }

    protected internal override void FillFieldsDefaultValues()
    {
      string TableName;
      string SchemaName;
      int DotPos;
      TDateTime P = default;
      object SchemaValue = default;
      TDAMetaData M;
      TField NameF;
      TField F;
      TField DefF;
      string Def;
      TMySQLFieldDesc FieldDesc;

      // Runs only when the DefaultValues option is on, fields exist and an updating table is
      // known.
      if (FDataSet.Options.DefaultValues && FDataSet.Fields.Count != 0 && FUpdatingTableInfoIdx != -1) 
      {
        TableName = GetTablesInfo()[FUpdatingTableInfoIdx].TableNameFull;
        // A qualified name is split at its first dot into schema and table; an unqualified name
        // takes the schema from connection property 38.
        DotPos = DelphiSystem.Pos(".", TableName);
        if (DotPos > 0)
        {
          SchemaName = DelphiSystem.Copy(TableName, 1, DotPos - 1);
          TableName = DelphiSystem.Copy(TableName, DotPos + 1, (TableName == null) ? (0) : TableName.Length);
        }
        else
        {
          GetIConnection().GetProp(38, ref SchemaValue);
          SchemaName = Convert.ToString(SchemaValue);
        }
        M = UsedConnection().CreateMetaData();
        try
        {
          M.MetaDataKind = "Columns";
          // Restricts the Columns metadata query to one schema and table, one restriction per
          // line.
          M.Restrictions.Text = "table_schema=" + SchemaName + "\r\ntable_name=" + TableName;
          M.Open();
          NameF = M.FieldByName("COLUMN_NAME");
          DefF = M.FieldByName("DEFAULT_VALUE");
          while (!M.Eof)
          {
            F = FDataSet.FindField(NameF.AsString);
            // Metadata columns that have no matching field in the data set, or that have no
            // default, are skipped.
            if (F != null && !DefF.IsNull) 
            {
              Def = DefF.AsString;
              // The older path converts defaults into locale-formatted literals, such as a decimal
              // separator or DateToStr output; the newer path single-quotes them instead.
              if (Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior) 
              {
                FieldDesc = (TMySQLFieldDesc)FDataSet.GetFieldDesc(F);
                switch (F.DataType)
                {
                  case TFieldType.ftBoolean :
                    // Any default other than the exact string "0" becomes True.
                    F.DefaultExpression = BoolToStr(DelphiSystem.CompareStr(Def, "0") != 0, true);
                    break;
                  case TFieldType.ftFloat :
                  case TFieldType.ftBCD :
                  case TFieldType.ftFMTBcd :
                    F.DefaultExpression = StringReplace(Def, ".", DecimalSeparator, TReplaceFlags.rfReplaceAll);
                    break;
                  case TFieldType.ftDate :
                    // An empty or unparsable date default breaks out before the assignment, so the
                    // field keeps its previous DefaultExpression.
                    if (DelphiSystem.CompareStr(Def, "") == 0 || 
                        !TryParseDefaultDate(Def, FieldDesc, ref P))
                    {
                      break;
                    }
                    F.DefaultExpression = DateToStr(P);
                    break;
                  case TFieldType.ftTime :
                    if (DelphiSystem.CompareStr(Def, "") == 0 || 
                        !TryParseDefaultDate(Def, FieldDesc, ref P))
                    {
                      break;
                    }
                    F.DefaultExpression = TimeToStr(P);
                    break;
                  case TFieldType.ftDateTime :
                    if (DelphiSystem.CompareStr(Def, "") == 0 || 
                        !TryParseDefaultDate(Def, FieldDesc, ref P))
                    {
                      break;
                    }
                    F.DefaultExpression = DateTimeToStr(P);
                    break;
                  default:
                    F.DefaultExpression = Def;
                    break;
                }
              }
              else 
              {
                // CURRENT_TIMESTAMP is passed through unquoted so that it stays an expression.
                if (DelphiSystem.CompareStr(Def, "CURRENT_TIMESTAMP") != 0) 
                {
                  // Date and time defaults are only validated here; a valid one is quoted as the
                  // raw text, not rebuilt from P, and an invalid one clears the expression.
                  if ((F.DataType == TFieldType.ftDate || F.DataType == TFieldType.ftTime || F.DataType == TFieldType.ftDateTime) &&
                    (DelphiSystem.CompareStr(Def, "") == 0 || 
                    !TryParseDefaultDate(Def, (TMySQLFieldDesc)FDataSet.GetFieldDesc(F), ref P)))
                  {
                    Def = "";
                  }
                  else
                  {
                    // AnsiQuotedStr wraps the value in single quotes and doubles any inner quotes,
                    // so abc becomes 'abc'.
                    Def = AnsiQuotedStr(Def, '\'');
                  }
                }
                F.DefaultExpression = Def;
              }
            }
            M.Next();
          }
        }
        finally
        {
          // The metadata object is freed even when opening or reading it raises.
          M.Free();
        }
      }
    }

    protected internal override void SetFieldOrigin(TField Field, TCRFieldDesc FieldDesc)
    {
      string TableAlias;

      if (FieldDesc.TableInfo != null) 
      {
        TableAlias = FieldDesc.TableInfo.TableAlias;
        // Falls back to the table name when there is no alias, then normalizes it and joins it to
        // the column as alias.column.
        if (DelphiSystem.CompareStr(TableAlias, "") == 0) 
        {
          TableAlias = FieldDesc.TableInfo.TableName;
        }
        TableAlias = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(TableAlias, false, true);
        Field.Origin = TableAlias + "." + FieldDesc.ActualName;
      }
      else 
      {
        Field.Origin = FieldDesc.ActualName;
      }
    }

    protected internal override int GetRecCount()
    {
      int Result;
      TMyParser Parser;
      int st;
      int FromPos;
      int SelPos;
      bool Distinct;
      bool Sel;
      int SelEnd;
      string SQLText;

      Result = 0;
      // The count query is built only when not fetching all rows, QueryRecCount is on, and the
      // first parameter is not a result parameter; otherwise the base count is used.
      if (!IsFetchAll() && FDataSet.Options.QueryRecCount && 
        !(FDataSet.Params.Count > 0 && FDataSet.Params[0].ParamType == TParamType.ptResult)) 
      {
        SQLText = FDataSet.FinalSQL;
        // The SQL is first passed through _SetOrderBy with an empty order list, and the count is
        // built from what that returns.
        SQLText = Devart.Dac.Units.DBAccess._SetOrderBy(SQLText, "", TMyParser.ParserFactory.Instance);
        Parser = new TMyParser(SQLText);
        // Blanks and comments are skipped, so GetNextCode returns only significant lexems.
        Parser.OmitBlank = true;
        Parser.OmitComment = true;
        try
        {
          if (Parser.ToLexem(LexemSelect, false) != 0) 
          {
            // SelPos marks the end of the SELECT keyword, so Copy(SQLText, 1, SelPos) keeps the
            // text up to and including SELECT.
            SelPos = (int)Parser.CurrPos();
            st = Parser.GetNextCode();
            // Sel records a DISTINCT or DISTINCTROW select list.
            Sel = st == LexemDistinct || st == LexemDistinctRow;
            Distinct = false;
            if (Sel) 
            {
              // Scans to the first AS, FROM or end of text; an AS, meaning an aliased column, sets
              // Distinct, which forces the subquery form, because the list cannot go inside COUNT
              // as written.
              do 
              {
                st = Parser.GetNextCode();
              }
              while (!(st == LexemAs || st == LexemFrom || st == 0));
              if (st == LexemAs) 
              {
                Distinct = true;
              }
            }
            // If the DISTINCT scan already stopped on FROM, no further search is made; with no
            // FROM at all, Result stays 0.
            if (st == LexemFrom || Parser.ToLexem(LexemFrom, false) != 0) 
            {
              // FromPos marks the end of FROM; FromPos - 4 steps back over its four letters, so
              // the tail copied from there starts at FROM.
              FromPos = (int)Parser.CurrPos();
              // An aliased DISTINCT list or a GROUP clause wraps the whole select in a subquery;
              // without either, COUNT is placed straight over the list.
              if (Distinct || Parser.ToLexem(LexemGroup, false) != 0) 
              {
                if (Parser.ToLexem(LexemSelectEnd, false) != 0) 
                {
                  SelEnd = (int)Parser.CurrPos();
                }
                else 
                {
                  // When no end lexem is found, SelEnd is Int32.MaxValue, so the subquery runs to
                  // the end of the text and the trailing copy is empty.
                  SelEnd = Int32.MaxValue;
                }
                // For example, SELECT a FROM t GROUP BY a becomes SELECT COUNT(*) FROM (SELECT a
                // FROM t GROUP BY a) q.
                SQLText = DelphiSystem.Copy((SQLText), (1), (SelPos)) + " COUNT(*) FROM (SELECT " + DelphiSystem.Copy((SQLText), (SelPos + 1), (SelEnd - 1 - SelPos)) + ") q" + DelphiSystem.Copy((SQLText), (SelEnd), (Int32.MaxValue));
              }
              else if (Sel) 
              {
                // For example, SELECT DISTINCT a FROM t becomes SELECT COUNT( DISTINCT a ) FROM t,
                // because the copied list still starts with DISTINCT.
                SQLText = DelphiSystem.Copy((SQLText), (1), (SelPos)) + " COUNT(" + DelphiSystem.Copy((SQLText), (SelPos + 1), (FromPos - 4 - SelPos)) + ")" + DelphiSystem.Copy((SQLText), (FromPos - 4), (Int32.MaxValue));
              }
              else 
              {
                // A plain list is replaced outright; for example, SELECT a, b FROM t WHERE x=1
                // becomes SELECT COUNT(*) FROM t WHERE x=1.
                SQLText = DelphiSystem.Copy((SQLText), (1), (SelPos)) + " COUNT(*)" + DelphiSystem.Copy((SQLText), (FromPos - 4), (Int32.MaxValue));
              }
              Result = ExecuteRecCount(this, SQLText);
            }
          }
        }
        finally
        {
          Parser.Free();
        }
      }
      else 
      {
        Result = base.GetRecCount();
      }
      return Result;
    }

    protected internal override void BreakExec()
    {
      // Cancelling only reaches the count query while ExecuteRecCount runs; at other times this
      // override does nothing.
      if (FInGetRecCount && FUpdater.UpdateQuery != null) 
      {
        TCustomDADataSet UpdateQuery = (TCustomDADataSet)FUpdater.UpdateQuery;
        UpdateQuery.BreakExec();
      }
    }

    protected internal override bool Executing()
    {
      bool Result;

      Result = FInGetRecCount;
      return Result;
    }

    private static int ExecuteRecCount(TCustomMyDataSetService Self, string s)
    {
      int Result;
      TCustomDASQLMonitor.MonitorFactory SQLMonitor;
      uint Duration = default;

      // The count runs on the updater's shared UpdateQuery, whose SQL is overwritten here, and
      // macros and parameters are copied by index from the data set.
      Self.FUpdater.CheckUpdateQuery(TStatementType.stCustom);
      TCustomDADataSet UpdateQuery = (TCustomDADataSet)Self.FUpdater.UpdateQuery;
      UpdateQuery.SQL.Text = s;
      UpdateQuery.Macros.Assign(Self.FDataSet.Macros);
      for (int i = 0, Stop = Self.FDataSet.Params.Count - 1; i <= Stop; i++)
        UpdateQuery.Params[i].Assign(Self.FDataSet.Params[i]);
      SQLMonitor = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.UsedConnection()) as TCustomDASQLMonitor.MonitorFactory;
      // The monitor hooks run before and after execution, both sharing Duration, and are skipped
      // while debug output is locked.
      if (!TDBAccessUtils.GetLockDebug(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FDataSet)) 
      {
        if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || Self.FDataSet.Debug) 
        {
          TCustomDASQLMonitor.SQLExecute(SQLMonitor, Self.FDataSet, s, UpdateQuery.Params, "Get RecCount", ref Duration, true);
        }
      }
      // The flag stays set during Execute so Executing and BreakExec see the running count; the
      // finally block clears it even when Execute raises, in which case the closing monitor call
      // is skipped.
      Self.FInGetRecCount = true;
      try
      {
        UpdateQuery.Execute();
        // The count is read from the first column of the single result row.
        Result = UpdateQuery.Fields[0].AsInteger;
      }
      finally
      {
        Self.FInGetRecCount = false;
      }
      if (!TDBAccessUtils.GetLockDebug(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FDataSet)) 
      {
        if (TCustomDASQLMonitor.HasMonitor(SQLMonitor) || Self.FDataSet.Debug) 
        {
          TCustomDASQLMonitor.SQLExecute(SQLMonitor, Self.FDataSet, s, UpdateQuery.Params, "Get RecCount", ref Duration, false);
        }
      }
      return Result;
    }

    private static bool TryParseDefaultDate(string Def, TMySQLFieldDesc FieldDesc, ref TDateTime Res)
    {
      bool Result;
      int HoursEndPos;
      TDateTime TimePart;
      DefinitionHolder Holder;

      // Result starts true, so TIME values and MySQL types not listed in the switch report success
      // without range checks.
      Result = true;
      Holder.Def = Def;
      switch (FieldDesc.MySQLType)
      {
        case TMySqlFieldType.MySQL_TIMESTAMP :
          // TIMESTAMP layout is chosen by display length: 2 is YY, 4 YYMM, 6 YYMMDD, 8 YYYYMMDD,
          // 10 YYMMDDHHMM, 12 YYMMDDHHMMSS, 14 YYYYMMDDHHMMSS, and 19 a separated date and time
          // with parts at offsets 0, 5, 8, 11, 14 and 17.
          switch (FieldDesc.Length)
          {
            case 2 :
              Result = TryEncodeDate((ushort)ParseTwoDigitYear(ref Holder), (ushort)1, (ushort)1, out Res);
              break;
            case 4 :
              Result = TryEncodeDate((ushort)ParseTwoDigitYear(ref Holder), (ushort)ParseDigits(ref Holder, 2, 
                2), (ushort)1, out Res);
              break;
            case 6 :
              Result = TryEncodeDate((ushort)ParseTwoDigitYear(ref Holder), (ushort)ParseDigits(ref Holder, 
                2, 2), (ushort)ParseDigits(ref Holder, 4, 2), out Res);
              break;
            case 8 :
              Result = TryEncodeDate((ushort)ParseDigits(ref Holder, 0, 
                4), (ushort)ParseDigits(ref Holder, 4, 2), (ushort)ParseDigits(ref Holder, 6, 2), out Res);
              break;
            case 10 :
              Result = TryEncodeDateTime((ushort)ParseTwoDigitYear(ref Holder), (ushort)ParseDigits(ref Holder, 
                2, 2), (ushort)ParseDigits(ref Holder, 4, 2), (ushort)ParseDigits(ref Holder, 6, 2), (ushort)ParseDigits(ref Holder, 
                8, 2), (ushort)0, (ushort)0, out Res);
              break;
            case 12 :
              Result = TryEncodeDateTime((ushort)ParseTwoDigitYear(ref Holder), (ushort)ParseDigits(ref Holder, 
                2, 2), (ushort)ParseDigits(ref Holder, 4, 2), (ushort)ParseDigits(ref Holder, 6, 2), (ushort)ParseDigits(ref Holder, 
                8, 2), (ushort)ParseDigits(ref Holder, 10, 2), (ushort)0, out Res);
              break;
            case 14 :
              Result = TryEncodeDateTime((ushort)ParseDigits(ref Holder, 0, 
                4), (ushort)ParseDigits(ref Holder, 4, 2), (ushort)ParseDigits(ref Holder, 6, 2), (ushort)ParseDigits(ref Holder, 
                8, 2), (ushort)ParseDigits(ref Holder, 10, 2), (ushort)ParseDigits(ref Holder, 12, 2), (ushort)0, out Res);
              break;
            case 19 :
              Result = TryEncodeDateTime((ushort)ParseDigits(ref Holder, 0, 
                4), (ushort)ParseDigits(ref Holder, 5, 2), (ushort)ParseDigits(ref Holder, 8, 2), (ushort)ParseDigits(ref Holder, 
                11, 2), (ushort)ParseDigits(ref Holder, 14, 2), (ushort)ParseDigits(ref Holder, 17, 2), (ushort)0, out Res);
              break;
            default :
              DelphiSystem.Assert("Invalid FIELD_TYPE_TIMESTAMP FieldDesc.Length (" + IntToStr(FieldDesc.Length) + ")", 
              @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 907);
              break;
          }
          break;
        case TMySqlFieldType.MySQL_DATE :
        case TMySqlFieldType.MySQL_NEWDATE :
          // DATE defaults are read as four year digits and two month and day digits at offsets 0,
          // 5 and 8, so any single separator character is accepted.
          Result = TryEncodeDate((ushort)ParseDigits(ref Holder, 0, 4), (ushort)ParseDigits(ref Holder, 
            5, 2), (ushort)ParseDigits(ref Holder, 8, 2), out Res);
          break;
        case TMySqlFieldType.MySQL_TIME :
          {
            HoursEndPos = 0;
            // Finds the colon after the hour digits; a colon at index 4 or earlier is accepted,
            // and otherwise DatabaseErrorFmt raises once the scan reaches index 4.
            while (Holder.Def[HoursEndPos] != ':') 
            {
              if (HoursEndPos >= 4) 
              {
                DatabaseErrorFmt("Wrong time format. FieldDesc %s, value %s", new object[]{FieldDesc.Name, Holder.Def}, null);
              }
              HoursEndPos = HoursEndPos + 1;
            }
            // Minutes and seconds become a fraction of a day; for example, in -12:30:00 the colon
            // is at 3, minutes 30 are read at 4 and seconds 00 at 7, giving 1800/86400.
            Res = (TDateTime)((ParseDigits(ref Holder, HoursEndPos + 1, 2) * 60 + ParseDigits(ref Holder, HoursEndPos + 4, 2)) / 86400d);
            if (Holder.Def[0] == '-') 
            {
              // A leading minus sign is skipped when reading the hours, and the whole value is
              // negated, so -12:30:00 gives -12/24 - 1800/86400, about -0.5208 days.
              Res = (TDateTime)(-ParseDigits(ref Holder, 1, HoursEndPos - 1) / 24d) - Res;
            }
            else 
            {
              Res = (TDateTime)(ParseDigits(ref Holder, 0, HoursEndPos) / 24d) + Res;
            }
          }
          break;
        case TMySqlFieldType.MySQL_DATETIME :
          Result = TryEncodeDate((ushort)ParseDigits(ref Holder, 0, 4), (ushort)ParseDigits(ref Holder, 
            5, 2), (ushort)ParseDigits(ref Holder, 8, 2), out Res);
          if (Result) 
          {
            Result = TryEncodeTime((ushort)ParseDigits(ref Holder, 11, 2), (ushort)ParseDigits(ref Holder, 
              14, 2), (ushort)ParseDigits(ref Holder, 17, 2), (ushort)0, out TimePart);
            // TDateTime stores the time fraction away from zero for negative dates, so the time is
            // subtracted when the date part is below zero.
            if (Res >= (TDateTime)0) 
            {
              Res = Res + TimePart;
            }
            else 
            {
              Res = Res - TimePart;
            }
          }
          break;
      }
      return Result;
    }

    private static int ParseDigits(ref DefinitionHolder Holder, int Off, int Len)
    {
      int Result;
      int I;
      int Stop;

      Result = 0;
      {
        // Reads Len characters from the zero-based offset Off as decimal digits without checking
        // them; for example, Off 5 and Len 2 on 1234-56 gives 56.
        I = 1+Off;
        Stop = Off+Len;
        if (I <= Stop) 
        {
          do 
          {
            Result = Result * 10 + (Holder.Def[I - 1] - '0');
            I = I + 1;
          }
          while (I <= Stop);
        }
      }
      return Result;
    }

    private static int ParseTwoDigitYear(ref DefinitionHolder Holder)
    {
      int Result;

      Result = ParseDigits(ref Holder, 0, 2);
      // Two-digit years pivot at 70: 70 to 99 get 1900 added and 0 to 69 get 2000, so 85 gives
      // 1985 and 05 gives 2005.
      if (Result >= 70) 
      {
        Result += 1900;
      }
      else 
      {
        Result += 2000;
      }
      return Result;
    }

    protected internal override void SetNumberRange(TFieldDef FieldDef)
    {
      TField F;
      TMySQLFieldDesc FieldDesc;

      F = FDataSet.FindField(FieldDef.Name);
      // Only numeric fields get ranges, chosen by the MySQL column type and signedness.
      if (F != null && F is TNumericField) 
      {
        FieldDesc = FDataSet.GetFieldDesc(F) as TMySQLFieldDesc;
        switch (FieldDesc.MySQLType)
        {
          case TMySqlFieldType.MySQL_DECIMAL :
          case TMySqlFieldType.MySQL_NEWDECIMAL :
            // The decimal range is 10^(Length-Scale) - 10^-Scale; for example, Length 5 and Scale
            // 2 give 1000 - 0.01 = 999.99, with the minimum its negation.
            if (F is TFloatField) 
            {
              (F as TFloatField).MaxValue = Elrevia.Vcl.Units.Math.IntPower(10, FieldDesc.Length - FieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10, -FieldDesc.Scale);
              (F as TFloatField).MinValue = -((F as TFloatField).MaxValue);
            }
            else
              if (F is TBCDField) 
              {
                (F as TBCDField).MaxValue = Elrevia.Vcl.Units.Math.IntPower(10, FieldDesc.Length - FieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10, -FieldDesc.Scale);
                (F as TBCDField).MinValue = -((F as TBCDField).MaxValue);
              }
              else
                if (F is TFMTBCDField) 
                {
                  // FMTBCD limits are stored as strings, so the same bound is converted with
                  // FloatToStr.
                  double V = Elrevia.Vcl.Units.Math.IntPower(10, FieldDesc.Length - FieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10, -FieldDesc.Scale);
                  (F as TFMTBCDField).MaxValue = FloatToStr(V);
                  (F as TFMTBCDField).MinValue = FloatToStr(-V);
                }
                else
                {
                  // Any other field class for a decimal column is asserted, with the class name as
                  // the message.
                  DelphiSystem.Assert(TField.ClassName(DelphiSystem.GetMetaFromObject(F) as TField.FieldClass), @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 1178);
                }
            break;
          case TMySqlFieldType.MySQL_TINY :
            if (FieldDesc.IsUnsigned) 
            {
              (F as TIntegerField).MinValue = 0;
              (F as TIntegerField).MaxValue = 255;
            }
            else
            {
              (F as TIntegerField).MinValue = -128;
              (F as TIntegerField).MaxValue =  127;
            }
            break;
          case TMySqlFieldType.MySQL_SHORT :
            if (FieldDesc.IsUnsigned) 
            {
              (F as TIntegerField).MinValue = 0;
              (F as TIntegerField).MaxValue = 65535;
            }
            else
            {
              (F as TIntegerField).MinValue = -32768;
              (F as TIntegerField).MaxValue = 32767;
            }
            break;
          case TMySqlFieldType.MySQL_LONG :
          case TMySqlFieldType.MySQL_LONGLONG :
            // LONG and LONGLONG limits are set only when the field is a TIntegerField; other field
            // classes keep their defaults.
            if (F is TIntegerField) 
            {
              if (FieldDesc.IsUnsigned) 
              {
                (F as TIntegerField).MinValue = 0;
                (F as TIntegerField).MaxValue = 0;
              }
              else
              {
                (F as TIntegerField).MinValue = -2147483647;
                (F as TIntegerField).MaxValue = 2147483647;
              }
            }
            break;
          case TMySqlFieldType.MySQL_FLOAT :
            (F as TFloatField).Precision = FieldDesc.Length;
            (F as TFloatField).MinValue = -3.402823466E+38;
            (F as TFloatField).MaxValue = 3.402823466E+38;
            break;
          case TMySqlFieldType.MySQL_DOUBLE :
            (F as TFloatField).Precision = FieldDesc.Length;
            (F as TFloatField).MinValue = double.MinValue;
            (F as TFloatField).MaxValue = double.MaxValue;
            break;
          case TMySqlFieldType.MySQL_INT24 :
            if (!(F is TIntegerField)) 
            {
              DelphiSystem.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 1223);
            }
            if (FieldDesc.IsUnsigned) 
            {
              (F as TIntegerField).MinValue = 0;
              (F as TIntegerField).MaxValue = 16777215;
            }
            else
            {
              (F as TIntegerField).MinValue = -8388608;
              (F as TIntegerField).MaxValue = 8388607;
            }
            break;
          case TMySqlFieldType.MySQL_YEAR :
            if (!(F is TIntegerField)) 
            {
              DelphiSystem.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 1252);
            }
            // YEAR(2) is limited to 0 to 99 and YEAR(4) to 0 to 2155; any other length is
            // asserted.
            switch (FieldDesc.Length)
            {
              case 2 :
                (F as TIntegerField).MinValue = 0;
                (F as TIntegerField).MaxValue = 99;
                break;
              case 4 :
                (F as TIntegerField).MinValue = 0;
                (F as TIntegerField).MaxValue = 2155;
                break;
              default :
                DelphiSystem.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\MySql\Source\MyServices.pas", 1263);
                break;
            }
            break;
        }
      }
    }

    protected internal override void WriteFieldXMLDataType(TField Field, TFieldDesc FieldDesc, 
      [In] string FieldAlias, XmlTextWriter XMLWriter)
    {
      base.WriteFieldXMLDataType(Field, FieldDesc, FieldAlias, XMLWriter);
      if (FieldDesc is TMySQLFieldDesc && (FieldDesc as TMySQLFieldDesc).IsAutoIncrement) 
      {
        // Auto-increment columns are exported as non-nullable unless the field is both required
        // and writable.
        if (!Field.Required || Field.ReadOnly) 
        {
          XMLWriter.WriteAttributeString("rs:maybenull", "false");
        }
      }
    }

    protected internal override void WriteFieldXMLAttributeType(TField Field, TFieldDesc FieldDesc, [In] string FieldAlias, XmlTextWriter XMLWriter)
    {
      base.WriteFieldXMLAttributeType(Field, FieldDesc, FieldAlias, XMLWriter);
      if (FieldDesc is TMySQLFieldDesc && (FieldDesc as TMySQLFieldDesc).MySQLType == TMySqlFieldType.MySQL_TIMESTAMP) 
      {
        // TIMESTAMP columns are marked as row-version attributes in the XML schema.
        XMLWriter.WriteAttributeString("rs:rowver", "true");
      }
    }

    public override bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant] object Value)
    {
      bool Result;

      Result = true;
      // Ids 101 to 103 are stored here and return true; every other id is passed to the base,
      // whose result is returned.
      switch (Prop)
      {
        case 101 :
          FCheckRowVersion = Convert.ToBoolean(Value);
          break;
        case 102 :
          FLockType = (TLockRecordTypeI)Value;
          break;
        case 103 :
          FAutoIncrementReadOnly = Convert.ToBoolean(Value);
          break;
        default:
          Result = base.SetProp(Prop, Value);
          break;
      }
      return Result;
    }

    public override bool OpenNext()
    {
      bool Result;
      object Operation = default;

      // An inactive set is simply opened, and this counts as having a result set.
      if (!FDataSet.Active) 
      {
        FDataSet.Open();
        Result = true;
      }
      else 
      {
        BeginConnection();
        try
        {
          // Moving to the next result is refused for prepared statements and when all rows are
          // fetched; both raise before the set is closed.
          if (FDataSet.Prepared) 
          {
            DatabaseError(DelphiSystem.LoadResString(typeof(Devart.MyDac.Units.MyConstsUni), @"Devart.MyDac.MyConstsUni:SOpenNextPreparedSQL"), null);
          }
          if (IsFetchAll()) 
          {
            DatabaseError(DelphiSystem.LoadResString(typeof(Devart.MyDac.Units.MyConstsUni), @"Devart.MyDac.MyConstsUni:SOpenNextVsFetchAll"), null);
          }
          FDataSet.Close();
          FDataSet.UnPrepare();
          // Recordset property 1025 tells whether another result exists; when it is false, the set
          // stays closed and false is returned.
          GetIRecordSet().GetProp(1025, ref Operation);
          Result = Convert.ToBoolean(Operation);
          if (Result) 
          {
            try
            {
              // Property 1017 is set only around the reopen and reset in the finally block, even
              // when Open raises.
              GetIRecordSet().SetProp(1017, (true));
              // Marking FieldDefs as not updated makes Open rebuild the field definitions for the
              // next result's columns.
              FDataSet.FieldDefs.Updated = false;
              FDataSet.Open();
            }
            finally
            {
              GetIRecordSet().SetProp(1017, (false));
            }
          }
        }
        finally
        {
          // EndConnection balances BeginConnection on every path, including errors.
          EndConnection();
        }
      }
      return Result;
    }

    [System.ComponentModel.Browsable(false)]
    public TMySQLFieldDesc TimestampField
    {
      get
      {
        TMySQLFieldDesc Result;

        // Null until InitCursor finds a TIMESTAMP field, and again after CloseCursor.
        Result = FTimestampField;
        return Result;
      }
    }

  }
}
