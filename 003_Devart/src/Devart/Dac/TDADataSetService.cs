/*
 * Gives a data-access dataset its per-query field metadata. It works out which parsed table
 * receives updates, attaches table info, origins, default expressions and read-only flags to field
 * descriptors, and builds the key and data field descriptor lists. PreInitCursor does the
 * descriptor work once per descriptor set, guarded by FFieldsExtInited. InitCursor then configures
 * the dataset's TField objects. The key and data lists are cached in two slots: slot 0 for the
 * normal request and slot 1 for the force-all variant. ClearFieldDescRefs and InitUpdatingTable
 * empty both caches, and many virtual methods return neutral defaults for subclasses to override.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;

namespace Devart.Dac
{
  /// <summary>
  /// Created for an owning dataset through the nested factory; the constructor binds FDataSet and
  /// creates the SQL generator.
  /// </summary>
  public class TDADataSetService: TDataSetService
  {
    /// <summary>
    /// Hides the base field with a typed reference. The constructor assigns it with an `as` cast,
    /// so it is null when the owner is not a TCustomDADataSet.
    /// </summary>
    protected internal new TCustomDADataSet FDataSet;
    protected internal Elrevia.Vcl.TField FKeyGeneratorField;
    /// <summary>
    /// Holds the same object that the base stores, cast by SetDataSetUpdater. It is null when the
    /// assigned updater is of another type.
    /// </summary>
    protected internal TDADataSetUpdater FUpdater;

    protected internal TDASQLGenerator FSQLGenerator;

    /// <summary>
    /// Index into GetIRecordSet().TablesInfo of the table that receives updates, or -1 when there
    /// is none. ClearFieldDescRefs resets it to -1.
    /// </summary>
    protected internal int FUpdatingTableInfoIdx;

    /// <summary>
    /// True when InitUpdatingTableIdx had to append the table entry itself because the parsed table
    /// list was empty. GetExtFieldsInfo then binds star columns to index 0 and skips qualifier
    /// matching.
    /// </summary>
    protected internal bool FUpdTableIsArtificial;

    /// <summary>
    /// Guards PreInitCursor so that descriptor setup runs only once until ClearFieldDescRefs resets
    /// it.
    /// </summary>
    protected internal bool FFieldsExtInited;

    protected internal TCRFieldDesc FIdentityField;

    protected internal bool FIsAnyFieldCanBeModified;

    /// <summary>
    /// Two slots, where [0] is for normal requests and [1] is for force-all requests. Each slot is
    /// paired with the flag array below, so an empty array can still be a valid cached result.
    /// </summary>
    protected internal TCRFieldDesc[][] FCachedKeyFieldDescs;

    protected internal bool[] FKeyFieldDescsIsCached;

    protected internal TCRFieldDesc[][] FCachedDataFieldDescs;

    protected internal bool[] FDataFieldDescsIsCached;

    internal TCRTableInfo GetUpdatingTableInfo()
    {
      TCRTableInfo Result;
      // A -1 index yields null. FillKeyFieldDescs and IsUpdatableField rely on that null when no
      // updating table exists.
      if (FUpdatingTableInfoIdx > -1)
      {
        Result = GetIRecordSet().TablesInfo[FUpdatingTableInfoIdx];
      }
      else
      {
        Result = null;
      }
      return Result;
    }

    protected internal override void SetDataSetUpdater(TDataSetUpdater Value)
    {
      base.SetDataSetUpdater(Value);
      FUpdater = Value as TDADataSetUpdater;
    }

    protected internal virtual void CreateSQLGenerator()
    {
      SetSQLGenerator(new TDASQLGenerator(this));
    }

    protected internal void FreeSQLGenerator()
    {
      FSQLGenerator?.Free();
      FSQLGenerator = null;
    }

    protected internal virtual void SetSQLGenerator(TDASQLGenerator Value)
    {
      FreeSQLGenerator();
      FSQLGenerator = Value;
    }

    protected internal override void PreInitCursor()
    {
      // The order matters here. The table index must be known before GetExtFieldsInfo reads
      // FUpdTableIsArtificial and before SetFieldsReadOnly compares descriptor table indexes with
      // it. In the base, ExtFieldsInfoIsInternal returns true, so the select-list parsing is
      // skipped.
      if (!FFieldsExtInited)
      {
        InitUpdatingTableIdx();
        if (!ExtFieldsInfoIsInternal())
        {
          GetExtFieldsInfo();
        }
        FIdentityField = DetectIdentityField();
        SetFieldsReadOnly();
        FFieldsExtInited = true;
      }
    }

    /// <summary>
    /// Runs against the TField objects after the descriptors are prepared. InitUpdatingTableFields
    /// comes first, so default expressions and the old key fields are set before the origin and
    /// auto-increment flags.
    /// </summary>
    protected internal virtual void InitCursor()
    {
      Elrevia.Vcl.TField Field;
      int I;
      TCRFieldDesc FieldDesc;
      Elrevia.Vcl.TField[] HiddenFields = default;
      InitUpdatingTableFields();
      int stop__1 = (FDataSet.Fields.Count - 1);
      I = 0;
      while (I <= stop__1)
      {
        Field = FDataSet.Fields[I];
        // Only data fields have record-set descriptors; calculated and lookup fields are passed
        // over.
        if (Field.FieldKind == Elrevia.Vcl.TFieldKind.fkData)
        {
          FieldDesc = FDataSet.GetFieldDesc(Field) as TCRFieldDesc;
          if (FDataSet.Options.FieldsOrigin)
          {
            SetFieldOrigin(Field, FieldDesc);
          }
          if (FieldDesc.IsAutoIncrement)
          {
            Field.AutoGenerateValue = Elrevia.Vcl.TAutoRefreshFlag.arAutoInc;
          }
        }
        ++I;
      }
      // Hidden fields are applied only when the fields were created by default. The base
      // DetectHiddenFields returns an empty array, so the loop does nothing there.
      if (FDataSet.DefaultFields)
      {
        HiddenFields = DetectHiddenFields();
        int stop__3 = (HiddenFields != null ? HiddenFields.Length : 0) - 1;
        I = 0;
        while (I <= stop__3)
        {
          HiddenFields[I].Visible = false;
          HiddenFields[I].ReadOnly = true;
          ++I;
        }
      }
      FKeyGeneratorField = DetectKeyGeneratorField();
      // A generated key field is made non-required, so posting a record does not reject an empty
      // value that will be generated.
      if (FKeyGeneratorField != null)
      {
        FKeyGeneratorField.Required = false;
      }
    }

    protected internal virtual void CloseCursor()
    {
    }

    /// <summary>
    /// Picks the updating table. If no tables were parsed and UpdatingTable is set, an entry is
    /// appended at index 0 and marked artificial. If tables exist and no name is given, index 0 is
    /// used. Otherwise the name is looked up by table name, then by alias. For example, with tables
    /// [orders, customers] and UpdatingTable "c" as the alias of customers, the result is 1. An
    /// unknown name is reported through DatabaseErrorFmt.
    /// </summary>
    protected internal virtual void InitUpdatingTableIdx()
    {
      TCRTablesInfo TablesInfo = GetIRecordSet().TablesInfo;

      int Idx;
      TCRTableInfo TableInfo;
      string TableName = FDataSet.SQLInfo.NormalizeName(FDataSet.UpdatingTable, false, false);
      // Reset on every call, so only the branch that appends an entry leaves it true.
      FUpdTableIsArtificial = false;
      if (TablesInfo.Count == 0)
      {
        if (!string.IsNullOrEmpty(TableName))
        {
          TableInfo = TablesInfo.Add();
          TableInfo.TableName = TableName;
          FUpdatingTableInfoIdx = 0;
          FUpdTableIsArtificial = true;
        }
        else
        {
          FUpdatingTableInfoIdx = -1;
        }
      }
      else
      if (string.IsNullOrEmpty(TableName))
      {
        FUpdatingTableInfoIdx = 0;
      }
      else
      {
        Idx = TablesInfo.IndexByName(TableName);
        if (Idx == -1)
        {
          Idx = TablesInfo.IndexByAlias(TableName);
        }
        if (Idx == -1)
        {
          string Msg = Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SBadUpdatingTable");
          Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Msg, new object[] {TableName}, null);
        }
        FUpdatingTableInfoIdx = Idx;
      }
    }

    /// <summary>
    /// FIsAnyFieldCanBeModified is read from the TField ReadOnly flags. It must therefore run after
    /// SetFieldsReadOnlyOld when called from InitUpdatingTable.
    /// </summary>
    protected internal virtual void InitUpdatingTableFields()
    {
      FIsAnyFieldCanBeModified = HasWritableDataFields(this);
      if (GetIRecordSet().TablesInfo.Count > 0)
      {
        // Key fields are captured only when table info exists.
        FDataSet.FOldKeyFields = FDataSet.PSGetKeyFields();
      }
      if (FDataSet.Options.DefaultValues)
      {
        FillFieldsDefaultValues();
      }
    }

    /// <summary>
    /// Both caches are cleared first because the cached lists depend on the updating table.
    /// SetFieldsReadOnlyOld then refills the data list against the new index through
    /// GetDataFieldDescs.
    /// </summary>
    protected internal virtual void InitUpdatingTable()
    {
      ClearCachedKeyFieldDescs();
      ClearCachedDataFieldDescs();
      InitUpdatingTableIdx();
      SetFieldsReadOnlyOld();
      InitUpdatingTableFields();
    }

    protected internal virtual void SetFieldOrigin(Elrevia.Vcl.TField Field, TCRFieldDesc FieldDesc)
    {
      string Origin;
      if (FieldDesc.TableInfo != null)
      {
        Origin = FieldDesc.TableInfo.TableName;
        Origin = FDataSet.SQLInfo.NormalizeName(Origin, false, true);
        // Builds "table.column", for example "dept.ID", with the table name normalized. Fields
        // without table info get the bare column name.
        Field.Origin = $"{Origin}.{FieldDesc.ActualName}";
      }
      else
      {
        Field.Origin = FieldDesc.ActualName;
      }
    }

    protected internal virtual void FillFieldsDefaultValues()
    {
      Elrevia.Vcl.TField Field;
      TCRFieldDesc FieldDesc;
      int I;
      int stop__1 = (FDataSet.Fields.Count - 1);
      I = 0;
      while (I <= stop__1)
      {
        Field = FDataSet.Fields[I];
        if (Field.FieldKind == Elrevia.Vcl.TFieldKind.fkData)
        {
          FieldDesc = FDataSet.GetFieldDesc(Field) as TCRFieldDesc;
          if (FieldDesc != null)
          {
            Field.DefaultExpression = FieldDesc.DefaultExpr;
          }
        }
        ++I;
      }
    }

    /// <summary>
    /// Runs unless the old read-only mode is active without the SetFieldsReadOnly option. Take a
    /// join of orders (index 0) and customers (index 1) with updating index 0. With the option set,
    /// customers descriptors become read-only. Without it, all data descriptors are writable, and
    /// customers descriptors lose Required, so posting does not demand values for columns of
    /// another table.
    /// </summary>
    protected internal virtual void SetFieldsReadOnly()
    {

      if (!Devart.Dac.Units.DBAccess.OldFieldsReadOnly || FDataSet.Options.SetFieldsReadOnly)
      {
        TCRFieldDesc FieldDesc;
        TCRRecordSet IRecordSet = GetIRecordSet();
        int I;
        int stop__1 = (IRecordSet.FieldCount - 1);
        I = 0;
        while (I <= stop__1)
        {
          FieldDesc = IRecordSet.Fields[I] as TCRFieldDesc;
          if (FieldDesc.FieldDescKind == TFieldDescKind.fdkData)
          {
            if (FDataSet.Options.SetFieldsReadOnly)
            {
              if (FieldDesc.TableInfo == null || FieldDesc.TableInfo.Index != FUpdatingTableInfoIdx)
              {
                FieldDesc.ReadOnly = true;
              }
            }
            else
            {
              FieldDesc.ReadOnly = false;
              if (FieldDesc.TableInfo == null || FieldDesc.TableInfo.Index != FUpdatingTableInfoIdx)
              {
                FieldDesc.Required = false;
              }
            }
          }
          ++I;
        }
      }
    }

    /// <summary>
    /// The old scheme works on TField objects. It marks every data field read-only and then
    /// re-enables only those whose descriptor belongs to the non-forced data list.
    /// </summary>
    protected internal void SetFieldsReadOnlyOld()
    {

      if (!FDataSet.ReadOnly && FDataSet.Options.SetFieldsReadOnly)
      {
        TFieldDesc FieldDesc;
        TCRFieldDesc[] DataFieldDescs;
        int I;
        int J;
        int stop__1 = FDataSet.Fields.Count - 1;
        I = 0;
        while (I <= stop__1)
        {
          if (FDataSet.Fields[I].FieldKind == Elrevia.Vcl.TFieldKind.fkData)
          {
            FDataSet.Fields[I].ReadOnly = true;
          }
          ++I;
        }
        int stop__2 = FDataSet.FIRecordSet.Fields.Count - 1;
        I = 0;
        while (I <= stop__2)
        {
          // Descriptor flags are cleared first. IsUpdatableField returns !ReadOnly, so a
          // descriptor left read-only would be dropped from the data list filled just below.
          FDataSet.FIRecordSet.Fields[I].ReadOnly = false;
          ++I;
        }
        GetDataFieldDescs(out DataFieldDescs, false);
        int stop__3 = FDataSet.Fields.Count - 1;
        I = 0;
        while (I <= stop__3)
        {
          FieldDesc = FDataSet.GetFieldDesc(FDataSet.Fields[I]);
          int stop__4 = (DataFieldDescs != null ? DataFieldDescs.Length : 0) - 1;
          J = 0;
          while (J <= stop__4)
          {
            // A nested field counts when its root descriptor is in the list, so sub-fields of a
            // writable object field stay writable.
            if (object.Equals(FieldDesc, DataFieldDescs[J]) || object.Equals(GetRootFieldDesc(FieldDesc), DataFieldDescs[J]))
            {
              FDataSet.Fields[I].ReadOnly = false;
              break;
            }
            ++J;
          }
          ++I;
        }
      }
    }

    protected internal void GetExtFieldsInfo()
    {
      TColumnInfo ColumnInfo;
      int I;
      int J;
      TExtTableInfo[] ExtTables;
      TColumnsInfo Columns;
      TCRFieldDesc FieldDesc;
      bool NeedUpdatingTableInfo;
      bool AnyDefaultValues;
      string FieldName;
      string TableName;
      object PropValue = null;
      int Index;
      int DefTableIdx;
      int stop__22;
      int stop__1;
      int stop__24;
      int stop__23;
      // With no parsed tables there is nothing to bind columns to, and descriptors keep their
      // current table info.
      TCRTablesInfo TablesInfo = GetTablesInfo();
      if (TablesInfo.Count != 0)
      {
        {
          TCRRecordSet IRecordSet = GetIRecordSet();
          TSQLInfo SqlInfo = FDataSet.SQLInfo;
          TSQLParser.SqlParserClass Parser = (Elrevia.Delphi.Units.System.GetMetaFromObject(GetICommand()) as TCRCommand.CommandFactory).GetParserClass();
          // ExtTables runs parallel to TablesInfo by index. Each name is split into parts and
          // normalized, so a column qualifier can also be compared against the bare table part.
          ExtTables = new TExtTableInfo[TablesInfo.Count];
          stop__22 = ExtTables.Length - 1;
          I = 0;
          while (I <= stop__22)
          {
            SqlInfo.SplitObjectName(TablesInfo[I].TableName, ref ExtTables[I]);
            ExtTables[I].Table = SqlInfo.NormalizeName(ExtTables[I].Table, false, true);
            ExtTables[I].Schema = SqlInfo.NormalizeName(ExtTables[I].Schema, false, true);
            ExtTables[I].Catalog = SqlInfo.NormalizeName(ExtTables[I].Catalog, false, true);
            ExtTables[I].DBLink = SqlInfo.NormalizeName(ExtTables[I].DBLink, false, true);
            ++I;
          }
          string SelectStmt = FDataSet.FinalSQL;
          Columns = new TColumnsInfo();
          try
          {
            SqlInfo.ParseColumnsInfo(SelectStmt, Columns);
            // DefTableIdx counts the star columns seen. Index remembers the table of the first
            // star and stays -1 when there is no star.
            DefTableIdx = 0;
            Index = -1;
            NeedUpdatingTableInfo = FUpdTableIsArtificial;
            stop__23 = Columns.Count - 1;
            I = 0;
            while (I <= stop__23)
            {
              ColumnInfo = Columns[I];
              // The qualifier is compared with the alias when one exists, otherwise with the full
              // normalized name. For unaliased tables it is also compared with the bare table
              // part. For example, with "FROM hr.emp" the column "emp.id" matches through
              // ExtTables[J].Table "emp". Unmatched qualifiers leave TableIndex as parsed.
              if (!string.IsNullOrEmpty(ColumnInfo.Table) && !FUpdTableIsArtificial)
              {
                stop__24 = TablesInfo.Count - 1;
                J = 0;
                while (J <= stop__24)
                {
                  if (!string.IsNullOrEmpty(TablesInfo[J].TableAlias))
                  {
                    TableName = SqlInfo.NormalizeName(TablesInfo[J].TableAlias, false, true);
                  }
                  else
                  {
                    TableName = SqlInfo.NormalizeName(TablesInfo[J].TableName, false, true);
                  }
                  if (ColumnInfo.Table == TableName || (string.IsNullOrEmpty(TablesInfo[J].TableAlias) && ColumnInfo.Table == ExtTables[J].Table))
                  {
                    ColumnInfo.TableIndex = J;
                    break;
                  }
                  ++J;
                }
              }
              ColumnInfo.Expr = Devart.Dac.Units.CRFunctions._UpperCase(ColumnInfo.Expr);
              // The alias falls back to the column name and then to the uppercased expression.
              // Descriptor matching below compares only against Alias. A star column keeps an
              // empty alias.
              if (string.IsNullOrEmpty(ColumnInfo.Alias) && ColumnInfo.Name != "*")
              {
                if (!string.IsNullOrEmpty(ColumnInfo.Name))
                {
                  ColumnInfo.Alias = ColumnInfo.Name;
                }
                else
                {
                  ColumnInfo.Alias = ColumnInfo.Expr;
                }
              }
              if (ColumnInfo.Name == "*")
              {
                DefTableIdx = DefTableIdx + 1;
                // Take "SELECT a.*, b.*". The second star has a different TableIndex, so table
                // info must be requested. An unqualified star also forces the request.
                if (string.IsNullOrEmpty(ColumnInfo.Table) || (DefTableIdx > 1 && ColumnInfo.TableIndex != Index))
                {
                  NeedUpdatingTableInfo = true;
                }
                if (DefTableIdx == 1)
                {
                  if (string.IsNullOrEmpty(ColumnInfo.Table) || FUpdTableIsArtificial)
                  {
                    Index = 0;
                  }
                  else
                  {
                    Index = ColumnInfo.TableIndex;
                  }
                }
              }
              else
              if (Parser.IsQuasiColumn(ColumnInfo.Name))
              {
                if (string.IsNullOrEmpty(ColumnInfo.Table))
                {
                  ColumnInfo.TableIndex = 0;
                }
              }
              else
              if (string.IsNullOrEmpty(ColumnInfo.Table) && !string.IsNullOrEmpty(ColumnInfo.Name))
              {
                // A named column with no qualifier cannot be placed in a table from the text
                // alone.
                NeedUpdatingTableInfo = true;
              }
              ++I;
            }
            // Property 51 of the record set is read as a boolean. When it is false and neither the
            // DefaultValues nor the FieldsOrigin option is set, the extra request is dropped.
            IRecordSet.GetProp(51, ref PropValue);
            AnyDefaultValues = Convert.ToBoolean(PropValue);
            if (NeedUpdatingTableInfo && !AnyDefaultValues && !FDataSet.Options.DefaultValues && !FDataSet.Options.FieldsOrigin)
            {
              NeedUpdatingTableInfo = false;
            }
            if (NeedUpdatingTableInfo || FDataSet.Options.DefaultValues)
            {
              // RequestFieldsInfo is an empty hook in the base and is expected to fill column
              // table indexes.
              RequestFieldsInfo(ExtTables, Columns);
            }
            // Mixed-case identifiers are matched case-insensitively; otherwise the match is exact.
            TIdentCase IdentCase = SqlInfo.IdentCase();
            stop__1 = (IRecordSet.FieldCount - 1);
            I = 0;
            while (I <= stop__1)
            {
              FieldDesc = IRecordSet.Fields[I] as TCRFieldDesc;
              if (FieldDesc.FieldDescKind == TFieldDescKind.fdkData)
              {
                FieldName = FieldDesc.ActualName;
                stop__24 = Columns.Count - 1;
                J = 0;
                while (J <= stop__24)
                {
                  ColumnInfo = Columns[J];
                  // Used marks a column as claimed, so two descriptors with equal names bind to
                  // successive columns in select order.
                  if (!ColumnInfo.Used)
                  {
                    if ((IdentCase != TIdentCase.icMixed && FieldName == ColumnInfo.Alias) || (IdentCase == TIdentCase.icMixed && Devart.Dac.Units.CRFunctions._SameText(FieldName, ColumnInfo.Alias)))
                    {
                      // When table info was needed, only columns whose table has been resolved may
                      // be taken.
                      if (!NeedUpdatingTableInfo || ColumnInfo.TableIndex != -1)
                      {
                        if (string.IsNullOrEmpty(ColumnInfo.Name))
                        {
                          // An expression column has no Name. The descriptor keeps no table info
                          // and no actual-name change.
                          break;
                        }
                        ColumnInfo.Used = true;
                        if (ColumnInfo.TableIndex != -1)
                        {
                          FieldDesc.TableInfo = TablesInfo[ColumnInfo.TableIndex];
                        }
                        else
                        {
                          // An unqualified column goes to the first table only when no extra table
                          // info was needed.
                          if (string.IsNullOrEmpty(ColumnInfo.Table) && !NeedUpdatingTableInfo)
                          {
                            FieldDesc.TableInfo = TablesInfo[0];
                          }
                        }
                        if (!string.IsNullOrEmpty(ColumnInfo.Alias))
                        {
                          // Records the underlying column name. For example, "SELECT e.sal AS pay"
                          // gives the PAY descriptor the actual name "sal".
                          FieldDesc.ActualName = ColumnInfo.Name;
                        }
                        FieldDesc.DefaultExpr = ColumnInfo.Expr;
                        break;
                      }
                    }
                  }
                  // This reaches the last column only when no earlier column matched and broke
                  // out. With "SELECT * FROM emp", Index is 0, so unmatched descriptors fall to
                  // TablesInfo[0].
                  if (J == Columns.Count - 1 && !NeedUpdatingTableInfo && Index != -1)
                  {
                    FieldDesc.TableInfo = TablesInfo[Index];
                  }
                  ++J;
                }
              }
              ++I;
            }
          }
          finally
          {
            // The parsed columns are freed even if parsing or matching throws.
            Columns.Free();
          }
        }
      }
    }

    /// <summary>
    /// Returning true makes PreInitCursor skip GetExtFieldsInfo; a subclass returns false to enable
    /// it.
    /// </summary>
    protected internal virtual bool ExtFieldsInfoIsInternal()
    {
      bool Result;
      Result = true;
      return Result;
    }

    protected internal virtual void RequestFieldsInfo(TExtTableInfo[] Tables, TColumnsInfo Columns)
    {
    }

    protected internal virtual TCRFieldDesc DetectIdentityField()
    {
      TCRFieldDesc Result = null;
      return Result;
    }

    protected internal virtual Elrevia.Vcl.TField DetectKeyGeneratorField()
    {
      Elrevia.Vcl.TField Result = null;
      return Result;
    }

    protected internal virtual Elrevia.Vcl.TField[] DetectHiddenFields()
    {
      Elrevia.Vcl.TField[] Result = new Elrevia.Vcl.TField[0];
      return Result;
    }

    /// <summary>
    /// For example, a dataset that is not read-only and not unidirectional, with CachedUpdates on
    /// but no OnUpdateRecord handler, no UpdateObject and no LocalUpdate, yields false. Any of
    /// LocalUpdate, cached updates with a handler, or an update object makes it true.
    /// </summary>
    protected internal virtual bool DetectCanModify()
    {
      bool Result;
      if (FDataSet.ReadOnly || FDataSet.UniDirectional || (!FDataSet.LocalUpdate && (!FDataSet.CachedUpdates || FDataSet.get_OnUpdateRecord() == null) && FDataSet.UpdateObject == null))
      {
        Result = false;
      }
      else
      {
        Result = true;
      }
      return Result;
    }

    protected internal virtual bool CanUseAllKeyFields()
    {
      bool Result = false;
      return Result;
    }

    protected internal virtual bool IdentityFieldIsData()
    {
      bool Result = false;
      return Result;
    }

    /// <summary>
    /// Parses a semicolon list with ExtractFieldName, which advances the 1-based ColPos. Each name
    /// is found by field name first, then by actual name. A null or empty string leaves the result
    /// null. One missing name resets the result to an empty array and stops. For example, "ID;CODE"
    /// with CODE missing and checking off gives an empty array; with checking on, an error names
    /// the dataset and the field.
    /// </summary>
    protected internal void FillKeyFieldDescs(out TCRFieldDesc[] KeyFieldDescs, string KeyFields, bool CheckKeyFields = true) // optional
    {
      TCRFieldDesc FieldDesc;
      KeyFieldDescs = null;
      int ColPos = 1;
      while (ColPos <= (KeyFields?.Length ?? 0))
      {
        string FieldName = Elrevia.Vcl.Units.Db.ExtractFieldName(KeyFields, ref ColPos);
        if (!string.IsNullOrEmpty(FieldName))
        {
          FieldDesc = GetIRecordSet().FindFieldByName(FieldName) as TCRFieldDesc;
          if (FieldDesc == null)
          {
            FieldDesc = GetIRecordSet().FindFieldByActualName(FieldName) as TCRFieldDesc;
          }
          if (FieldDesc != null)
          {
            Array.Resize(ref KeyFieldDescs, (KeyFieldDescs != null ? KeyFieldDescs.Length : 0) + 1);
            KeyFieldDescs[KeyFieldDescs.Length - 1] = FieldDesc;
          }
          else
          {
            KeyFieldDescs = new TCRFieldDesc[0];
            if (CheckKeyFields)
            {
              string Msg = Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SKeyFieldNotFound");
              Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Msg, new object[] {FDataSet.Name, FieldName}, null);
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// The priority is explicit KeyFields, then the identity field, then the unique-index columns
    /// of the updating table with missing-name errors suppressed. The result is null when none
    /// applies. ForceUseAllKeyFields is not used in the base.
    /// </summary>
    protected internal virtual void FillKeyFieldDescs(out TCRFieldDesc[] KeyFieldDescs, bool ForceUseAllKeyFields)
    {
      KeyFieldDescs = null;
      if (!string.IsNullOrEmpty(FDataSet.KeyFields))
      {
        FillKeyFieldDescs(out KeyFieldDescs, GetKeyFields());
      }
      else
      {
        if (FIdentityField != null)
        {
          KeyFieldDescs = new TCRFieldDesc[1];
          KeyFieldDescs[0] = FIdentityField;
        }
        else
        if (UpdatingTableInfo != null)
        {
          FillKeyFieldDescs(out KeyFieldDescs, GetDBKeyList(UpdatingTableInfo.TableName, ""), false);
        }
      }
    }

    /// <summary>
    /// The force flag travels to IsUpdatableField through Options. With default fields, every
    /// updatable top-level descriptor is taken. Otherwise a descriptor needs a matching TField,
    /// unless its DataType is 18.
    /// </summary>
    protected internal virtual void FillDataFieldDescs(out TCRFieldDesc[] DataFieldDescs, bool ForceUseAllKeyFields)
    {
      var Options = new KeyFieldOptions();
      Options.ForceUseAllKeyFields = ForceUseAllKeyFields;
      DataFieldDescs = null;

      TCRFieldDesc FieldDesc;
      TCRFieldDesc FirstParent;
      int I;
      TCRRecordSet IRecordSet = FDataSet.FIRecordSet;
      if (FDataSet.DefaultFields)
      {
        int stop__1 = (IRecordSet.Fields.Count - 1);
        I = 0;
        while (I <= stop__1)
        {
          FieldDesc = IRecordSet.Fields[I] as TCRFieldDesc;
          if (IsUpdatableField(ref Options, this, FieldDesc))
          {
            AppendDataFieldDesc(ref DataFieldDescs, FieldDesc);
          }
          ++I;
        }
      }
      else
      {
        int stop__2 = (IRecordSet.Fields.Count - 1);
        I = 0;
        while (I <= stop__2)
        {
          FieldDesc = IRecordSet.Fields[I] as TCRFieldDesc;
          if (FieldDesc.ParentField == null)
          {
            if (IsUpdatableField(ref Options, this, FieldDesc) && (FieldDesc.DataType == 18 || FDataSet.FindField(FieldDesc.Name) != null))
            {
              AppendDataFieldDesc(ref DataFieldDescs, FieldDesc);
            }
          }
          else
          {
            // A child descriptor contributes its topmost parent, found by walking ParentField to
            // the end.
            FirstParent = FieldDesc.ParentField as TCRFieldDesc;
            while (FirstParent.ParentField != null)
            {
              FirstParent = FirstParent.ParentField as TCRFieldDesc;
            }

            // Comparing with the last appended entry stops consecutive children of one root from
            // adding it twice. The root is added only when a TField exists for the child's actual
            // name.
            if ((DataFieldDescs == null || DataFieldDescs.Length == 0 || !object.Equals(DataFieldDescs[DataFieldDescs.Length - 1], FirstParent)) && FDataSet.FindField(FieldDesc.ActualName) != null && IsUpdatableField(ref Options, this, FirstParent))
            {
              AppendDataFieldDesc(ref DataFieldDescs, FirstParent);
            }
          }
          ++I;
        }
      }
    }

    protected internal virtual int GetRecCount()
    {
      int Result = 0;
      return Result;
    }

    protected internal virtual void BreakExec()
    {
    }

    protected internal virtual bool Executing()
    {
      bool Result = false;
      return Result;
    }

    protected internal virtual string GetCurrentSchema()
    {
      string Result = "";
      return Result;
    }

    protected internal virtual void InitMasterParams(TDAParams Params)
    {
    }

    protected internal override void WriteFieldXMLAttributeType(Elrevia.Vcl.TField Field, TFieldDesc FieldDesc, [In] string FieldAlias, XmlTextWriter XMLWriter)
    {
      base.WriteFieldXMLAttributeType(Field, FieldDesc, FieldAlias, XMLWriter);
      // Adds the base table name to the XML column description only for descriptors that carry
      // table info with a non-empty name.
      if (FieldDesc is TCRFieldDesc && (FieldDesc as TCRFieldDesc).TableInfo != null && !string.IsNullOrEmpty((FieldDesc as TCRFieldDesc).TableInfo.TableName))
      {
        XMLWriter.WriteAttributeString("rs:basetable", (FieldDesc as TCRFieldDesc).TableInfo.TableName);
      }
    }

    protected internal TCRConnection GetIConnection()
    {
      TCRConnection Result;
      // Yields null when the dataset has no command yet.
      if (FDataSet.FICommand != null)
      {
        Result = FDataSet.FICommand.GetConnection();
      }
      else
      {
        Result = null;
      }
      return Result;
    }

    protected internal TCRCommand GetICommand()
    {
      TCRCommand Result = FDataSet.FICommand;
      return Result;
    }

    protected internal TCRRecordSet GetIRecordSet()
    {
      TCRRecordSet Result = FDataSet.FIRecordSet;
      return Result;
    }

    protected internal void CheckIRecordSet()
    {
      FDataSet.CheckIRecordSet();
    }

    protected internal TCRTablesInfo GetTablesInfo()
    {
      TCRTablesInfo Result = FDataSet.GetTablesInfo();
      return Result;
    }

    protected internal TCustomDAConnection UsedConnection()
    {
      TCustomDAConnection Result = FDataSet.UsedConnection();
      return Result;
    }

    protected internal bool IsFullRefresh()
    {
      bool Result = FDataSet.Options.FullRefresh;
      return Result;
    }

    protected internal bool IsDMLRefresh()
    {
      bool Result = FDataSet.DMLRefresh;
      return Result;
    }

    protected internal bool IsInCacheProcessing()
    {
      bool Result = FDataSet.FInCacheProcessing;
      return Result;
    }

    protected internal bool IsAutoCommit()
    {
      bool Result = FDataSet.AutoCommit;
      return Result;
    }

    protected internal bool IsFetchAll()
    {
      bool Result = FDataSet.FetchAll;
      return Result;
    }

    protected internal void SetAutoCommit(bool Value)
    {
      FDataSet.AutoCommit = Value;
    }

    protected internal void SetNeedAddRef(bool Value)
    {
      FDataSet.FNeedAddRef = Value;
    }

    protected internal string GetKeyFields()
    {
      string Result = FDataSet.KeyFields;
      return Result;
    }

    protected internal void BeginConnection()
    {
      FDataSet.BeginConnection(true);
    }

    protected internal void EndConnection()
    {
      FDataSet.EndConnection();
    }

    protected internal virtual bool PreventPSKeyFields(ref string PSKeyFields)
    {
      bool Result = false;
      return Result;
    }

    protected internal virtual bool NeedPreparePSExecuteCommand()
    {
      bool Result = false;
      return Result;
    }

    /// <summary>
    /// Both caches start with null slots and false flags, so the first Get fills them.
    /// CreateSQLGenerator is virtual and is called here, so a subclass override runs before that
    /// subclass's constructor body.
    /// </summary>
    public TDADataSetService(TMemDataSet AOwner)
        : base(AOwner)
    {
      FCachedKeyFieldDescs = new TCRFieldDesc[2][];
      FKeyFieldDescsIsCached = new bool[2];
      FCachedDataFieldDescs = new TCRFieldDesc[2][];
      FDataFieldDescsIsCached = new bool[2];
      FDataSet = AOwner as TCustomDADataSet;
      CreateSQLGenerator();
    }

    public override void Dispose()
    {
      // Disposed_ guards against freeing the generator twice on repeated calls.
      if (!Disposed_)
      {
        FreeSQLGenerator();
        base.Dispose();
        Disposed_ = true;
      }
    }

    public void ClearCachedKeyFieldDescs()
    {
      // Empty arrays with false flags make the next GetKeyFieldDescs call refill both slots.
      FCachedKeyFieldDescs[0] = new TCRFieldDesc[0];
      FCachedKeyFieldDescs[1] = new TCRFieldDesc[0];
      FKeyFieldDescsIsCached[0] = false;
      FKeyFieldDescsIsCached[1] = false;
    }

    public void ClearCachedDataFieldDescs()
    {
      FCachedDataFieldDescs[0] = new TCRFieldDesc[0];
      FCachedDataFieldDescs[1] = new TCRFieldDesc[0];
      FDataFieldDescsIsCached[0] = false;
      FDataFieldDescsIsCached[1] = false;
    }

    /// <summary>
    /// Resets everything PreInitCursor set up, so the next cursor open rebuilds table index,
    /// identity field and caches.
    /// </summary>
    public virtual void ClearFieldDescRefs()
    {
      FFieldsExtInited = false;
      FUpdatingTableInfoIdx = -1;
      FIdentityField = null;
      ClearCachedKeyFieldDescs();
      ClearCachedDataFieldDescs();
    }

    public void GetKeyFieldDescs(out TCRFieldDesc[] KeyFieldDescs, bool ForceUseAllFields = false) // optional
    {
      // Force-all counts only when CanUseAllKeyFields agrees. The base returns false, so a base
      // request with ForceUseAllFields true still uses slot 0.
      bool _ForceUseAllFields = ForceUseAllFields && CanUseAllKeyFields();
      if (FKeyFieldDescsIsCached[_ForceUseAllFields ? 1 : 0])
      {
        KeyFieldDescs = FCachedKeyFieldDescs[_ForceUseAllFields ? 1 : 0];
      }
      else
      {
        FillKeyFieldDescs(out KeyFieldDescs, _ForceUseAllFields);
        FCachedKeyFieldDescs[_ForceUseAllFields ? 1 : 0] = KeyFieldDescs;
        FKeyFieldDescsIsCached[_ForceUseAllFields ? 1 : 0] = true;
      }
    }

    public void GetDataFieldDescs(out TCRFieldDesc[] DataFieldDescs, bool ForceUseAllFields = false) // optional
    {
      // Unlike the key list, the force flag here is used unfiltered to pick the slot.
      if (FDataFieldDescsIsCached[ForceUseAllFields ? 1 : 0])
      {
        DataFieldDescs = FCachedDataFieldDescs[ForceUseAllFields ? 1 : 0];
      }
      else
      {
        FillDataFieldDescs(out DataFieldDescs, ForceUseAllFields);
        FCachedDataFieldDescs[ForceUseAllFields ? 1 : 0] = DataFieldDescs;
        FDataFieldDescsIsCached[ForceUseAllFields ? 1 : 0] = true;
      }
    }

    public void GetKeyAndDataFields(out TKeyAndDataFields KeyAndDataFields, bool ForceUseAllFields)
    {
      GetKeyFieldDescs(out KeyAndDataFields.KeyFieldDescs, ForceUseAllFields);
      GetDataFieldDescs(out KeyAndDataFields.DataFieldDescs, ForceUseAllFields);
    }

    /// <summary>
    /// Reads "indexcolumns" metadata limited to the table's catalog, schema, name and optional
    /// index, with unique=1. The current schema is used when the name has none. Column names are
    /// joined with ";" until a row from another index name or schema appears. For example, rows
    /// PK/ID, PK/DEPT, UQ/CODE give "ID;DEPT". No unique index gives "".
    /// </summary>
    public virtual string GetDBKeyList(string TableName, string IndexName = "") // optional
    {
      TDAMetaData TempDataMetaData;
      string IndexList = default;
      TExtTableInfo TableInfo = default;
      string PrevIndexName = default;
      string PrevIndexSchema = default;
      string CurrIndexName;
      string CurrIndexSchema;

      // The connection is held for the metadata query and released in the outer finally, even when
      // opening fails.
      BeginConnection();
      try
      {
        FDataSet.SQLInfo.SplitObjectName(TableName, ref TableInfo);
        if (string.IsNullOrEmpty(TableInfo.Schema))
        {
          TableInfo.Schema = GetCurrentSchema();
        }
        TempDataMetaData = new TDAMetaData(null);
        try
        {
          TempDataMetaData.Connection = UsedConnection();
          TempDataMetaData.Transaction = FDataSet.UsedTransaction();
          TempDataMetaData.MetaDataKind = "indexcolumns";
          TempDataMetaData.Restrictions.Text = "table_catalog=" + TableInfo.Catalog +
            "\r\ntable_schema=" + TableInfo.Schema +
            "\r\ntable_name=" + TableInfo.Table +
            "\r\nindex_name=" + IndexName +
            "\r\nunique=1";
          TempDataMetaData.Open();
          while (!TempDataMetaData.Eof)
          {
            CurrIndexName = Devart.Dac.Units.CRFunctions._VarToStr(TempDataMetaData.FieldByName("INDEX_NAME").Value);
            CurrIndexSchema = Devart.Dac.Units.CRFunctions._VarToStr(TempDataMetaData.FieldByName("INDEX_SCHEMA").Value);
            if (!string.IsNullOrEmpty(PrevIndexName) && (CurrIndexName != PrevIndexName || CurrIndexSchema != PrevIndexSchema))
            {
              break;
            }
            if (!string.IsNullOrEmpty(IndexList))
            {
              IndexList = IndexList + ";";
            }
            IndexList = IndexList + Devart.Dac.Units.CRFunctions._VarToStr(TempDataMetaData.FieldByName("COLUMN_NAME").Value);
            PrevIndexName = CurrIndexName;
            PrevIndexSchema = CurrIndexSchema;
            TempDataMetaData.Next();
          }
          TempDataMetaData.Close();
        }
        finally
        {
          TempDataMetaData.Free();
        }
      }
      finally
      {
        EndConnection();
      }
      return IndexList;
    }

    public virtual bool OpenNext()
    {
      // The base supports no further result sets and always throws.
      throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
    }

    public virtual bool NeedParamValuesOnPrepare()
    {
      bool Result = false;
      return Result;
    }

    public string QuoteName([In] string AName)
    {
      string Result;
      // Quotes when the QuoteNames option is on or the SQL info says the name needs quotes;
      // otherwise the name is returned unchanged.
      if (FDataSet.FOptions.FQuoteNames || FDataSet.SQLInfo.QuotesNeeded(AName))
      {
        Result = FDataSet.SQLInfo.Quote(AName);
      }
      else
      {
        Result = AName;
      }
      return Result;
    }

    [Browsable(false)]
    public TCRFieldDesc IdentityField
    {
      get
      {
        TCRFieldDesc Result = FIdentityField;
        return Result;
      }
    }

    [Browsable(false)]
    public Elrevia.Vcl.TField KeyGeneratorField
    {
      get
      {
        Elrevia.Vcl.TField Result = FKeyGeneratorField;
        return Result;
      }
    }

    [Browsable(false)]
    public int UpdatingTableInfoIdx
    {
      get
      {
        int Result = FUpdatingTableInfoIdx;
        return Result;
      }
    }

    [Browsable(false)]
    public TCRTableInfo UpdatingTableInfo
    {
      get
      {
        TCRTableInfo Result = GetUpdatingTableInfo();
        return Result;
      }
    }

    [Browsable(false)]
    public TDADataSetUpdater Updater
    {
      get
      {
        TDADataSetUpdater Result = FUpdater;
        return Result;
      }
    }

    [Browsable(false)]
    public TDASQLGenerator SQLGenerator
    {
      get
      {
        TDASQLGenerator Result = FSQLGenerator;
        return Result;
      }
    }

    /// <summary>
    /// Checks every TField, including non-data kinds, and stops at the first writable one.
    /// </summary>
    private static bool HasWritableDataFields([In] TDADataSetService Self)
    {
      int I;
      bool Result = false;
      int stop__1 = Self.FDataSet.Fields.Count - 1;
      I = 0;
      while (I <= stop__1)
      {
        if (!Self.FDataSet.Fields[I].ReadOnly)
        {
          Result = true;
          break;
        }
        ++I;
      }
      return Result;
    }

    private static TFieldDesc GetRootFieldDesc(TFieldDesc FieldDesc)
    {
      TFieldDesc Result = FieldDesc;
      while (Result.ParentField != null)
      {
        Result = Result.ParentField;
      }
      return Result;
    }

    /// <summary>
    /// A descriptor qualifies when it is top-level data and is not the identity field (unless
    /// IdentityFieldIsData). It must also belong to a non-null updating table, or force-all must be
    /// set, and it must not be read-only. In the base, the identity field is therefore never a data
    /// field.
    /// </summary>
    private static bool IsUpdatableField([In] ref KeyFieldOptions Options, [In] TDADataSetService Self, TCRFieldDesc FieldDesc)
    {
      bool Result = false;
      if (!FieldDesc.HasParent() && FieldDesc.FieldDescKind == TFieldDescKind.fdkData)
      {
        if (!object.Equals(FieldDesc, Self.FIdentityField) || Self.IdentityFieldIsData())
        {
          if (Options.ForceUseAllKeyFields || (object.Equals(FieldDesc.TableInfo, Self.UpdatingTableInfo) && FieldDesc.TableInfo != null))
          {
            Result = !FieldDesc.ReadOnly;
          }
        }
      }
      return Result;
    }

    private static void AppendDataFieldDesc([In] ref TCRFieldDesc[] DataFieldDescs, TCRFieldDesc FieldDesc)
    {
      // Grows the array by one element per append; a null array becomes length 1.
      Array.Resize(ref DataFieldDescs, (DataFieldDescs != null ? DataFieldDescs.Length : 0) + 1);
      DataFieldDescs[DataFieldDescs.Length - 1] = FieldDesc;
    }
    /// <summary>
    /// Registers the service type with a parent link to the base factory's instance and creates
    /// services for an owning dataset.
    /// </summary>
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class DADataSetServiceFactory : TDataSetService.DataSetServiceFactory
    {
      public static new DADataSetServiceFactory Instance;
      public static DADataSetServiceFactory DADataSetServiceTypeInfo => Instance;
      public DADataSetServiceFactory()
      {
        FInstanceTypeHandle = typeof(TDADataSetService).TypeHandle;
        FClassParent = TDataSetService.DataSetServiceFactory.Instance;
      }
      static DADataSetServiceFactory()
      {
        Instance = new DADataSetServiceFactory();
        // The static constructor builds the singleton and forces the service class's static
        // initialization.
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDADataSetService).TypeHandle);
      }
      public override object CreateInstance(Devart.Dac.TMemDataSet AOwner) { return new TDADataSetService(AOwner); }
    }
  }
}
