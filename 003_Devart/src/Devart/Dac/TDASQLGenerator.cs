/*
 * Builds INSERT, UPDATE, DELETE and several kinds of refresh SQL for the table a dataset updates,
 * using key and data field lists supplied by the owning dataset service. Each statement is split
 * across six string builders (header, field list, middle, field parameters, conditions, footer),
 * and AssembleSB joins them in that fixed order whatever order they were written in. GenerateSQL
 * fetches the field lists, then GenerateSQLforUpdTable clears the builders and cached
 * record-buffer pointers, resets the caller's parameter collection and dispatches on the statement
 * type. Fields and WHERE conditions go through AddParam, which writes a placeholder and, when a
 * collection was passed, adds a parameter plus a matching ParamsInfo entry. Because this per-call
 * state lives in fields, only one statement can be generated at a time.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using System.Runtime.Versioning;

namespace Devart.Dac
{
  public partial class TDASQLGenerator : IDisposable
  {
    /// <summary>
    /// Taken from the owner service in the constructor; options, active state, record set, buffers
    /// and fields are all read through it.
    /// </summary>
    protected internal TCustomDADataSet FDataSet;
    /// <summary>
    /// Grows in step with FParams: AddParam adds one entry per parameter, recording the dataset
    /// field, whether the old value is bound and the index passed.
    /// </summary>
    protected internal TDAParamsInfo FParamsInfo;
    /// <summary>
    /// Used only to build assertion messages.
    /// </summary>
    private const string SourceFileName = "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas";
    /// <summary>
    /// Bit tested against the dataset's component state; when set, AddFieldToRefreshSQL leaves out
    /// the AS aliases.
    /// </summary>
    private const int ComponentStateDesigning = 16;

    /// <summary>
    /// These instance members and the static ones below forward to the shared object helper,
    /// passing this instance or the factory reference.
    /// </summary>
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    public object FieldAddress([In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public static string ClassName(DASQLGeneratorFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(DASQLGeneratorFactory Self, [In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    public static Elrevia.Delphi.ClassReference ClassParent(DASQLGeneratorFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    public static Type ClassInfo(DASQLGeneratorFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(DASQLGeneratorFactory Self, Elrevia.Delphi.ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static MemberInfo MethodAddress(DASQLGeneratorFactory Self, [In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(DASQLGeneratorFactory Self, MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    
    
    /// <summary>
    /// Owner service; supplies the identity field, the updating-table index and table info, key and
    /// data fields, and name quoting.
    /// </summary>
    protected internal TDADataSetService FDataSetService;
    /// <summary>
    /// Example of how AssembleSB joins the builders for an UPDATE: "UPDATE t\nSET\n  " + "a = :a" +
    /// "" + "" + "\nWHERE\n  " + "k = :Old_k" + "", with header, field list, middle, field
    /// parameters, conditions and footer in that order.
    /// </summary>
    protected internal StringBuilder FHeaderSB;
    protected internal StringBuilder FFldSB;
    protected internal StringBuilder FMiddleSB;
    protected internal StringBuilder FFldParamSB;
    protected internal StringBuilder FCondSB;
    protected internal StringBuilder FFooterSB;
    /// <summary>
    /// IntPtr.Zero means not fetched yet; OldRecBuf and NewRecBuf fill these lazily and Clear
    /// resets them, so each statement reads the buffers current at that time.
    /// </summary>
    protected internal IntPtr FOldRecBuf;
    protected internal IntPtr FNewRecBuf;
    /// <summary>
    /// The collection passed to GenerateSQLforUpdTable; when null, AddParam writes named
    /// placeholders and records no parameters.
    /// </summary>
    protected internal TDAParams FParams;
    protected internal TCRTableInfo FTableInfo;
    /// <summary>
    /// When true, AddFieldToCondition never emits IS NULL and always binds a parameter.
    /// </summary>
    protected internal bool FDesignMode;
    /// <summary>
    /// Set by Dispose so a second call returns at once.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Throws with a message built from SourceFileName and the number the caller passes; used for
    /// the null checks in the constructor and AddFieldToCondition.
    /// </summary>
    private static void AssertionFailure(int line)
    {
      throw new Elrevia.Vcl.EAssertionFailed(string.Format("Assertion failure ({0}, line {1})", SourceFileName, line));
    }

    /// <summary>
    /// A null array counts as empty, so the loops over it run zero times.
    /// </summary>
    private static int FieldCount(TCRFieldDesc[] fields)
    {
      return fields != null ? fields.Length : 0;
    }
    
    /// <summary>
    /// Resets lengths instead of allocating new builders; FParams and FTableInfo are left alone
    /// because GenerateSQLforUpdTable sets them right after calling this.
    /// </summary>
    protected internal virtual void Clear()
    {
      FHeaderSB.Length = 0;
      FFldSB.Length = 0;
      FMiddleSB.Length = 0;
      FFldParamSB.Length = 0;
      FCondSB.Length = 0;
      FFooterSB.Length = 0;
      FOldRecBuf = IntPtr.Zero;
      FNewRecBuf = IntPtr.Zero;
    }

    /// <summary>
    /// StatementType is not used here; overrides may use it to join the parts differently.
    /// </summary>
    protected internal virtual string AssembleSB([In] TStatementType StatementType)
    {
      return FHeaderSB.ToString() + FFldSB.ToString() + FMiddleSB.ToString()
        + FFldParamSB.ToString() + FCondSB.ToString() + FFooterSB.ToString();
    }

    protected internal TCRRecordSet GetIRecordSet()
    {
      return FDataSet.FIRecordSet;
    }

    protected internal TSQLInfo SQLInfo()
    {
      return FDataSet.FICommand.SQLInfo;
    }

    /// <summary>
    /// Fetched from the dataset only on first use after Clear, so repeated field checks within one
    /// statement share a single buffer.
    /// </summary>
    protected internal IntPtr OldRecBuf()
    {
      if (FOldRecBuf == IntPtr.Zero)
        FOldRecBuf = FDataSet.GetOldRecBuf();
      return FOldRecBuf;
    }

    protected internal IntPtr NewRecBuf()
    {
      if (FNewRecBuf == IntPtr.Zero)
        FNewRecBuf = FDataSet.GetNewRecBuf();
      return FNewRecBuf;
    }

    /// <summary>
    /// Types listed here are compared through their stored objects in FieldModified and skipped in
    /// the all-data-fields WHERE fallback of GenerateConditions.
    /// </summary>
    protected internal virtual bool IsBlobDataType(ushort DataType)
    {
      return DataType == 13 || DataType == 14 || DataType == 30;
    }

    /// <summary>
    /// Fields of these types act as parents: their null and modified states are worked out from the
    /// child fields whose ParentField points to them.
    /// </summary>
    protected internal virtual bool IsObjectDataType(ushort DataType)
    {
      return DataType == 15 || DataType == 17;
    }

    /// <summary>
    /// An inactive dataset reports every field as null. For a parent field, Data.Fields is scanned
    /// from index FieldNo while each field's ParentField is FieldDesc; the result is null only if
    /// all those children are null, and a parent with no such children in range counts as not null.
    /// Other fields read the null flag from the old or new buffer, chosen by OldValue.
    /// </summary>
    protected internal virtual bool FieldIsNull(TCRFieldDesc FieldDesc, bool OldValue, TData Data, IntPtr OldRecBuf, IntPtr NewRecBuf)
    {
      bool isNull = !FDataSet.Active;
      if (isNull)
        return isNull;

      if (IsObjectDataType(FieldDesc.DataType))
      {
        for (int i = FieldDesc.FieldNo; i < Data.FieldCount && Data.Fields[i].ParentField == FieldDesc; i++)
        {
          // The child check uses the shorter overload, which reads the dataset's record set and
          // cached buffers rather than the Data and buffers passed in.
          isNull = FieldIsNull(Data.Fields[i] as TCRFieldDesc, OldValue);
          if (!isNull)
            break;
        }
      }
      else if (OldValue)
        isNull = Data.GetNull(FieldDesc.FieldNo, OldRecBuf);
      else
        isNull = Data.GetNull(FieldDesc.FieldNo, NewRecBuf);
      return isNull;
    }

    /// <summary>
    /// Supplies the dataset's record set and the lazily cached old and new buffers to the full
    /// overload.
    /// </summary>
    protected internal virtual bool FieldIsNull(TCRFieldDesc FieldDesc, bool OldValue)
    {
      if (!FDataSet.Active)
        return true;
      return FieldIsNull(FieldDesc, OldValue, GetIRecordSet(), OldRecBuf(), NewRecBuf());
    }

    /// <summary>
    /// Three cases: blob types compare stored objects, parent types look for any modified child,
    /// and all other types compare old and new buffer values ordinally, so any non-zero comparison
    /// result means modified.
    /// </summary>
    protected internal virtual bool FieldModified(TCRFieldDesc FieldDesc, TData Data, IntPtr OldRecBuf, IntPtr NewRecBuf)
    {
      bool modified;
      if (IsBlobDataType(FieldDesc.DataType))
      {
        // During cache processing the blob objects in the new and old buffers are compared with
        // object.Equals; otherwise the dataset's field reports Modified or the blob in the new
        // buffer reports that it can roll back.
        if (FDataSet.FInCacheProcessing)
          modified = !object.Equals(Data.GetObject(FieldDesc.FieldNo, NewRecBuf), Data.GetObject(FieldDesc.FieldNo, OldRecBuf));
        else
        {
          Elrevia.Vcl.TField field = FDataSet.GetField(FieldDesc);
          modified = (field != null && (field as Elrevia.Vcl.TBlobField).Modified)
            || (Data.GetObject(FieldDesc.FieldNo, NewRecBuf) as TBlob).CanRollback();
        }
      }
      else if (IsObjectDataType(FieldDesc.DataType))
      {
        modified = false;
        // The loop does not stop at the first field with another parent; such fields leave
        // modified false and the scan goes on to the end of Data.Fields.
        for (int i = FieldDesc.FieldNo; i < Data.FieldCount; i++)
        {
          modified = Data.Fields[i].ParentField == FieldDesc && FieldModified(Data.Fields[i] as TCRFieldDesc);
          if (modified)
            break;
        }
      }
      else
        modified = (Data as TMemData).CompareFields(OldRecBuf, NewRecBuf, FieldDesc, TCompareOptions.coOrdinalCompare) != 0;
      return modified;
    }

    protected internal virtual bool FieldModified(TCRFieldDesc FieldDesc)
    {
      return FieldModified(FieldDesc, GetIRecordSet(), OldRecBuf(), NewRecBuf());
    }

    /// <summary>
    /// Returns the quoted actual column name, qualified by the table alias, or the table name when
    /// there is no alias, only for refresh statements that run the dataset's own SQL (FullRefresh
    /// or ReadOnly), when the update table is not artificial and the field has table info. Example:
    /// alias e, column ID gives e.ID, with quoting following the QuoteNames option.
    /// </summary>
    protected internal virtual string GetActualFieldName(TCRFieldDesc FieldDesc, bool IsRefresh)
    {
      string name = FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.FOptions.FQuoteNames);
      if (IsRefresh && (FDataSet.Options.FullRefresh || FDataSet.ReadOnly)
        && !FDataSetService.FUpdTableIsArtificial && FieldDesc.TableInfo != null)
      {
        string qualifier = !string.IsNullOrEmpty(FieldDesc.TableInfo.TableAlias)
          ? FieldDesc.TableInfo.TableAlias
          : FieldDesc.TableInfo.TableName;
        name = SQLInfo().NormalizeName(qualifier, FDataSet.FOptions.FQuoteNames, false) + "." + name;
      }
      return name;
    }

    /// <summary>
    /// Combined in AddParam with an index, e.g. Index 2 gives P_2_.
    /// </summary>
    protected internal string IndexedPrefix()
    {
      return "P_";
    }

    /// <summary>
    /// Produces refresh column aliases such as _3; DecodeFieldIndex turns them back into the
    /// number.
    /// </summary>
    protected internal virtual string GenerateIndexName(string Name)
    {
      return "_" + Name;
    }

    /// <summary>
    /// "_12" gives 12; null, shorter than two characters, no leading underscore or text that does
    /// not parse gives -1. NumberStyles.Integer accepts a sign, so "_-3" gives -3.
    /// </summary>
    protected internal virtual int DecodeFieldIndex(string FieldName)
    {
      int index = -1;
      if (FieldName != null && FieldName.Length >= 2 && FieldName[0] == '_')
      {
        if (!int.TryParse(FieldName.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
          index = -1;
      }
      return index;
    }

    /// <summary>
    /// No limit by default, so AddParam never falls back to numbered names unless an override
    /// lowers this.
    /// </summary>
    protected internal virtual int MaxIdentLength()
    {
      return int.MaxValue;
    }

    /// <summary>
    /// When true and a parameter collection is supplied, AddParam writes '?' instead of a named
    /// placeholder, except in the refresh cases it lists.
    /// </summary>
    protected internal virtual bool IsSubstituteParamName()
    {
      return true;
    }
    
    /// <summary>
    /// Same as the overload below with the parameter type left as ptUnknown.
    /// </summary>
    protected internal void AddParam(StringBuilder SB, TFieldDesc FieldDesc, [In] TStatementType StatementType, [DefaultParameterValue(-1)] [In] int Index, [DefaultParameterValue(false)] [In] bool Old)
    {
      AddParam(SB, FieldDesc, StatementType, Elrevia.Vcl.TParamType.ptUnknown, Index, Old);
    }

    /// <summary>
    /// Name is built as [P_&lt;Index&gt;_][Old_]&lt;field name&gt;: old values get Old_, and Index
    /// above -1 adds the indexed prefix. Example: field ID, Index 2, Old true gives P_2_Old_ID.
    /// </summary>
    protected internal virtual void AddParam(StringBuilder SB, TFieldDesc FieldDesc, [In] TStatementType StatementType, [In] Elrevia.Vcl.TParamType ParamType, [DefaultParameterValue(-1)] [In] int Index, [DefaultParameterValue(false)] [In] bool Old)
    {
      string paramName = FieldDesc.Name;
      bool mayQuote = true;
      string prefix = null;
      if (Old)
        prefix = "Old_";

      // In a refresh, a field name that matches an existing dataset parameter forces Index to 1,
      // so the generated name gets P_1_ and does not match that parameter.
      if (StatementType == TStatementType.stRefresh)
      {
        TDAParams dataSetParams = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Instance, FDataSet);
        if (dataSetParams.FindParam(paramName) != null)
          Index = 1;
      }

      if (Index > -1)
        prefix = IndexedPrefix() + Elrevia.Vcl.Units.SysUtils.IntToStr(Index) + "_" + prefix;

      string fullName = prefix + paramName;
      // When the full name is too long it becomes the prefix plus the field number, and mayQuote
      // is cleared because the field name no longer appears in it.
      if (fullName.Length <= MaxIdentLength())
        paramName = fullName;
      else
      {
        paramName = prefix + Elrevia.Vcl.Units.SysUtils.IntToStr(FieldDesc.FieldNo);
        mayQuote = false;
      }

      // Quoting depends on QuotesNeeded for the bare field name, not the prefixed one, and the
      // QuoteNames option forces it even for the numbered fallback.
      if (SQLInfo().ParamQuoteAllowed()
        && (FDataSet.Options.QuoteNames || mayQuote && SQLInfo().QuotesNeeded(FieldDesc.Name)))
        paramName = SQLInfo().Quote(paramName);

      // A named ':' placeholder is written when no collection was supplied, substitution is off,
      // or a refresh runs with dataset parameters or FullRefresh; otherwise a positional '?'.
      if (FParams == null || !IsSubstituteParamName()
        || (FDataSet.Params.Count > 0 || FDataSet.Options.FullRefresh) && StatementType == TStatementType.stRefresh)
      {
        SB.Append(':');
        SB.Append(paramName);
      }
      else
        SB.Append('?');

      // Parameter and ParamsInfo entry are added together, so the same index in both collections
      // refers to the same placeholder.
      if (FParams != null)
      {
        TDAParam param = FParams.Add() as TDAParam;
        param.ParamType = ParamType;
        param.Name = paramName;

        TDAParamInfo paramInfo = FParamsInfo.Add() as TDAParamInfo;
        paramInfo.Field = FDataSet.GetField(FieldDesc);
        paramInfo.Old = Old;
        paramInfo.ParamIndex = Index;
      }
    }

    /// <summary>
    /// Separators go to both builders under one test on FFldSB, which keeps the column list and the
    /// VALUES list the same length and order.
    /// </summary>
    protected internal virtual void AddFieldToInsertSQL(TCRFieldDesc FieldDesc, [In] [DefaultParameterValue(-1)] int Index)
    {
      if (FFldSB.Length > 0)
      {
        FFldSB.Append(", ");
        FFldParamSB.Append(", ");
      }
      FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
      AddParam(FFldParamSB, FieldDesc, TStatementType.stInsert, Elrevia.Vcl.TParamType.ptInput, Index, false);
    }

    protected internal virtual void AddFieldToUpdateSQL(TCRFieldDesc FieldDesc, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index)
    {
      if (FFldSB.Length > 0)
        FFldSB.Append(", ");
      FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
      FFldSB.Append(" = ");
      AddParam(FFldSB, FieldDesc, TStatementType.stUpdate, Elrevia.Vcl.TParamType.ptInput, Index, false);
    }

    /// <summary>
    /// Outside design state, each column is aliased with its position in the record set's field
    /// list, e.g. the field at index 3 gives "NAME AS _3".
    /// </summary>
    protected internal virtual void AddFieldToRefreshSQL(TCRFieldDesc FieldDesc)
    {
      if (FFldSB.Length > 0)
        FFldSB.Append(", ");
      FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
      if (((int)Elrevia.Vcl.TComponentHelper.get_ComponentState(FDataSet) & ComponentStateDesigning) == 0)
        FFldSB.Append(" AS " + GenerateIndexName(Elrevia.Vcl.Units.SysUtils.IntToStr(FDataSet.FIRecordSet.Fields.IndexOf(FieldDesc))));
    }

    /// <summary>
    /// Writes "col IS NULL" for a null value, because "= NULL" never matches in SQL; otherwise it
    /// writes "col = placeholder". Non-refresh statements bind the old value, and a refresh binds
    /// the new value unless cached updates are on and cache processing is not running. The AND
    /// separator is appended before the null assertion.
    /// </summary>
    protected internal virtual void AddFieldToCondition(StringBuilder SB, TCRFieldDesc FieldDesc, [In] TStatementType StatementType, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index)
    {
      if (SB.Length > 0)
        SB.Append(" AND ");
      if (FieldDesc == null)
        AssertionFailure(8915);

      bool isRefresh = StatementType == TStatementType.stRefresh;
      SB.Append(GetActualFieldName(FieldDesc, isRefresh));
      // The null test checks the old buffer for non-refresh statements and the new buffer for a
      // refresh.
      if (!FDesignMode && FieldIsNull(FieldDesc, !isRefresh))
        SB.Append(" IS NULL");
      else
      {
        SB.Append(" = ");
        bool useOld = !isRefresh || (FDataSet.CachedUpdates && !FDataSet.FInCacheProcessing);
        AddParam(SB, FieldDesc, StatementType, Elrevia.Vcl.TParamType.ptInput, Index, useOld);
      }
    }

    /// <summary>
    /// With ModifiedFieldsOnly, only fields whose new value is not null are inserted. The header
    /// and middle are written after the loop; AssembleSB still places them in the right order,
    /// giving "INSERT INTO t\n  (cols)\nVALUES\n  (params)".
    /// </summary>
    protected internal virtual void GenerateInsertSQL([In] TKeyAndDataFields KeyAndDataFields, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index)
    {
      int count = FieldCount(KeyAndDataFields.DataFieldDescs);
      for (int i = 0; i < count; i++)
      {
        TCRFieldDesc fieldDesc = KeyAndDataFields.DataFieldDescs[i];
        if (!ModifiedFieldsOnly || !FieldIsNull(fieldDesc, false))
          AddFieldToInsertSQL(fieldDesc, Index);
      }

      FHeaderSB.Append("INSERT INTO ");
      FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.FOptions.FQuoteNames, false));
      FHeaderSB.Append('\n');
      FHeaderSB.Append("  (");
      FMiddleSB.Append(')');
      FMiddleSB.Append('\n');
      FMiddleSB.Append("VALUES");
      FMiddleSB.Append('\n');
      FMiddleSB.Append("  (");
      FFooterSB.Append(')');
    }

    /// <summary>
    /// When no field qualifies, nothing is written to any builder, so AssembleSB returns an empty
    /// string for this update.
    /// </summary>
    protected internal virtual void GenerateUpdateSQL([In] TKeyAndDataFields KeyAndDataFields, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index)
    {
      int count = FieldCount(KeyAndDataFields.DataFieldDescs);
      for (int i = 0; i < count; i++)
      {
        TCRFieldDesc fieldDesc = KeyAndDataFields.DataFieldDescs[i];
        if (!ModifiedFieldsOnly || FieldModified(fieldDesc))
          AddFieldToUpdateSQL(fieldDesc, ModifiedFieldsOnly, Index);
      }

      if (FFldSB.Length > 0)
      {
        FHeaderSB.Append("UPDATE ");
        FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.FOptions.FQuoteNames, false));
        FHeaderSB.Append('\n');
        FHeaderSB.Append("SET");
        FHeaderSB.Append('\n');
        FHeaderSB.Append("  ");
        FMiddleSB.Append('\n');
        FMiddleSB.Append("WHERE");
        FMiddleSB.Append('\n');
        FMiddleSB.Append("  ");
        GenerateConditions(FCondSB, TStatementType.stUpdate, ModifiedFieldsOnly, KeyAndDataFields, Index);
      }
    }

    /// <summary>
    /// No field list; the whole statement is the header followed by the conditions.
    /// </summary>
    protected internal virtual void GenerateDeleteSQL([In] TKeyAndDataFields KeyAndDataFields, [In] bool ModifiedFieldsOnly, [In] [DefaultParameterValue(-1)] int Index)
    {
      FHeaderSB.Append("DELETE FROM ");
      FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.FOptions.FQuoteNames, false));
      FHeaderSB.Append('\n');
      FHeaderSB.Append("WHERE");
      FHeaderSB.Append('\n');
      FHeaderSB.Append("  ");
      GenerateConditions(FCondSB, TStatementType.stDelete, ModifiedFieldsOnly, KeyAndDataFields, Index);
    }

    /// <summary>
    /// Empty here, so a lock statement assembles to an empty string.
    /// </summary>
    protected internal virtual void GenerateLockSQL([In] TKeyAndDataFields KeyAndDataFields, [In] [DefaultParameterValue(-1)] int Index)
    {
    }

    /// <summary>
    /// Selects the data fields, or the key fields when there are no data fields.
    /// </summary>
    protected internal virtual void GenerateRefreshSQLSelectPart([In] TKeyAndDataFields KeyAndDataFields)
    {
      FHeaderSB.Append("SELECT ");
      bool useDataFields = FieldCount(KeyAndDataFields.DataFieldDescs) > 0;
      int count = useDataFields ? FieldCount(KeyAndDataFields.DataFieldDescs) : FieldCount(KeyAndDataFields.KeyFieldDescs);
      for (int i = 0; i < count; i++)
      {
        TCRFieldDesc fieldDesc = useDataFields ? KeyAndDataFields.DataFieldDescs[i] : KeyAndDataFields.KeyFieldDescs[i];
        AddFieldToRefreshSQL(fieldDesc);
      }
    }

    protected internal virtual void GenerateRefreshSQLFromPart()
    {
      FMiddleSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.FOptions.FQuoteNames, false));
      if (!string.IsNullOrEmpty(FTableInfo.TableAlias))
      {
        FMiddleSB.Append(' ');
        FMiddleSB.Append(SQLInfo().NormalizeName(FTableInfo.TableAlias, FDataSet.FOptions.FQuoteNames, false));
      }
    }

    /// <summary>
    /// Conditions are generated first. For FullRefresh or ReadOnly, the dataset's final SQL is used
    /// as is when there are no conditions; otherwise they are added as a WHERE to its base SQL and
    /// FCondSB is emptied so AssembleSB does not append them a second time. Otherwise "SELECT cols
    /// FROM table alias\nWHERE\n  " is followed by the conditions.
    /// </summary>
    protected internal virtual void GenerateRefreshSQL([In] TKeyAndDataFields KeyAndDataFields, [In] bool ModifiedFieldsOnly)
    {
      GenerateConditions(FCondSB, TStatementType.stRefresh, ModifiedFieldsOnly, KeyAndDataFields, -1);
      if (FDataSet.Options.FullRefresh || FDataSet.ReadOnly)
      {
        if (FCondSB.Length == 0)
          FHeaderSB.Append(FDataSet.FinalSQL);
        else
        {
          FHeaderSB.Append(FDataSet.SQLAddWhere(FDataSet.BaseSQL, "\n  " + FCondSB.ToString()));
          FCondSB.Length = 0;
        }
      }
      else
      {
        GenerateRefreshSQLSelectPart(KeyAndDataFields);
        FMiddleSB.Append(" FROM ");
        GenerateRefreshSQLFromPart();
        FMiddleSB.Append('\n');
        FMiddleSB.Append("WHERE");
        FMiddleSB.Append('\n');
        FMiddleSB.Append("  ");
      }
    }

    /// <summary>
    /// Adds the key conditions to the dataset's final SQL; FCondSB is emptied afterwards so it is
    /// not appended again.
    /// </summary>
    protected internal virtual void GenerateRefreshQuickSQL([In] TKeyAndDataFields KeyAndDataFields)
    {
      GenerateConditions(FCondSB, TStatementType.stRefreshQuick, false, KeyAndDataFields, -1);
      FHeaderSB.Append(FDataSet.SQLAddWhere(FDataSet.FinalSQL, FCondSB.ToString()));
      FCondSB.Length = 0;
    }

    /// <summary>
    /// Produces "SELECT keys FROM &lt;from of final SQL&gt; [WHERE &lt;its where&gt;] ORDER BY
    /// keys". The key list goes into both FFldSB and FFooterSB, so the ORDER BY follows the
    /// selected columns, and a column is aliased to the field name when it differs from the actual
    /// name, compared without regard to case.
    /// </summary>
    protected internal virtual void GenerateRefreshCheckDeletedSQL([In] TKeyAndDataFields KeyAndDataFields)
    {
      FHeaderSB.Append("SELECT ");
      int count = FieldCount(KeyAndDataFields.KeyFieldDescs);
      for (int i = 0; i < count; i++)
      {
        TCRFieldDesc fieldDesc = KeyAndDataFields.KeyFieldDescs[i];
        if (i > 0)
        {
          FFldSB.Append(", ");
          FFooterSB.Append(", ");
        }
        string fieldName = GetActualFieldName(fieldDesc, true);
        FFldSB.Append(fieldName);
        FFooterSB.Append(fieldName);
        if (!Devart.Dac.Units.CRFunctions._SameText(fieldDesc.ActualName, fieldDesc.Name))
          FFldSB.Append(" AS " + FDataSetService.QuoteName(fieldDesc.Name));
      }

      string finalSQL = FDataSet.FinalSQL;
      FMiddleSB.Append(" FROM " + FDataSet.SQLGetFrom(finalSQL));
      string whereClause = FDataSet.SQLGetWhere(finalSQL);
      if (!string.IsNullOrEmpty(whereClause))
        FMiddleSB.Append(" WHERE " + whereClause);
      FMiddleSB.Append(" ORDER BY ");
    }

    /// <summary>
    /// Chooses the WHERE fields in this order: all key fields, else the identity field, else every
    /// non-blob data field. The fallback raises a database error when there are no data fields or
    /// when they are all blobs and leave SB empty.
    /// </summary>
    protected internal virtual void GenerateConditions(StringBuilder SB, [In] TStatementType StatementType, [In] bool ModifiedFieldsOnly, [In] TKeyAndDataFields KeyAndDataFields, [In] [DefaultParameterValue(-1)] int Index)
    {
      int keyCount = FieldCount(KeyAndDataFields.KeyFieldDescs);
      if (keyCount > 0)
      {
        for (int i = 0; i < keyCount; i++)
          AddFieldToCondition(SB, KeyAndDataFields.KeyFieldDescs[i], StatementType, ModifiedFieldsOnly, Index);
      }
      else if (FDataSetService.FIdentityField != null)
        AddFieldToCondition(SB, FDataSetService.FIdentityField, StatementType, ModifiedFieldsOnly, Index);
      else
      {
        int dataCount = FieldCount(KeyAndDataFields.DataFieldDescs);
        if (dataCount == 0)
          Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SNoKeyFields, null);

        for (int i = 0; i < dataCount; i++)
        {
          if (!IsBlobDataType(KeyAndDataFields.DataFieldDescs[i].DataType))
            AddFieldToCondition(SB, KeyAndDataFields.DataFieldDescs[i], StatementType, ModifiedFieldsOnly, Index);
        }

        if (SB.Length == 0)
          Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SNoKeyFields, null);
      }
    }

    /// <summary>
    /// Item factory for FParamsInfo; overriding it changes the kind of entries ParamsInfo holds.
    /// </summary>
    protected internal virtual TDAParamInfo.ParamInfoFactory GetParamInfoClass()
    {
      return TDAParamInfo.ParamInfoFactory.Instance;
    }
    
    /// <summary>
    /// Asserts that the owner and its dataset are set, then creates the six builders with an
    /// initial capacity of 100 each.
    /// </summary>
    public TDASQLGenerator(TDADataSetService AOwner)
    {
      if (AOwner == null)
        AssertionFailure(8607);
      FDataSetService = AOwner;
      if (FDataSetService.FDataSet == null)
        AssertionFailure(8609);
      FDataSet = FDataSetService.FDataSet;

      FHeaderSB = new StringBuilder(100);
      FFldSB = new StringBuilder(100);
      FMiddleSB = new StringBuilder(100);
      FFldParamSB = new StringBuilder(100);
      FCondSB = new StringBuilder(100);
      FFooterSB = new StringBuilder(100);
      FParamsInfo = new TDAParamsInfo(GetParamInfoClass());
    }

    /// <summary>
    /// Frees ParamsInfo and the builders once; later calls return at once.
    /// </summary>
    public virtual void Dispose()
    {
      if (Disposed_)
        return;
      FParamsInfo.Free();
      Elrevia.Delphi.TObjectHelper.Free(FHeaderSB);
      Elrevia.Delphi.TObjectHelper.Free(FFldSB);
      Elrevia.Delphi.TObjectHelper.Free(FMiddleSB);
      Elrevia.Delphi.TObjectHelper.Free(FFldParamSB);
      Elrevia.Delphi.TObjectHelper.Free(FCondSB);
      Elrevia.Delphi.TObjectHelper.Free(FFooterSB);
      Disposed_ = true;
    }

    /// <summary>
    /// Rejects an empty table name before touching any state. The parameter collection stays inside
    /// BeginUpdate/EndUpdate, and the finally block ends the update and rebuilds its references
    /// even when generation throws. An unknown statement type raises a database error.
    /// </summary>
    public virtual string GenerateSQLforUpdTable(TCRTableInfo TableInfo, [In] TKeyAndDataFields KeyAndDataFields, [In] TStatementType StatementType, [In] bool ModifiedFieldsOnly, TDAParams Params, [In] [DefaultParameterValue(-1)] int Index)
    {
      if (string.IsNullOrEmpty(TableInfo.TableName))
        Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SBadTableInfoName, null);

      Clear();
      FTableInfo = TableInfo;
      FParams = Params;
      if (FParams != null)
      {
        FParams.BeginUpdate();
        FParams.Clear();
        FParamsInfo.Clear();
      }

      try
      {
        switch (StatementType)
        {
          case TStatementType.stInsert:
            GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            break;
          case TStatementType.stUpdate:
            GenerateUpdateSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            break;
          case TStatementType.stDelete:
            GenerateDeleteSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            break;
          case TStatementType.stLock:
            GenerateLockSQL(KeyAndDataFields, Index);
            break;
          case TStatementType.stRefresh:
            GenerateRefreshSQL(KeyAndDataFields, ModifiedFieldsOnly);
            break;
          case TStatementType.stRefreshQuick:
            GenerateRefreshQuickSQL(KeyAndDataFields);
            break;
          case TStatementType.stRefreshCheckDeleted:
            GenerateRefreshCheckDeletedSQL(KeyAndDataFields);
            break;
          default:
            Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SBadStatementType, null);
            break;
        }
        return AssembleSB(StatementType);
      }
      finally
      {
        if (FParams != null)
        {
          FParams.EndUpdate();
          Devart.Dac.Units.DBAccess.RecreateParamsRef(FParams);
        }
      }
    }

    /// <summary>
    /// Returns an empty string when no updating table has been selected (index -1). All key fields
    /// are forced only for a FullRefresh on a dataset whose tables-info count is not exactly one.
    /// </summary>
    public virtual string GenerateSQL([In] TStatementType StatementType, [In] bool ModifiedFieldsOnly, TDAParams Params, [In] [DefaultParameterValue(-1)] int Index)
    {
      if (FDataSetService.FUpdatingTableInfoIdx == -1)
        return "";

      bool forceUseAllKeyFields = StatementType == TStatementType.stRefresh
        && FDataSet.Options.FullRefresh
        && FDataSet.TablesInfo.Count != 1;
      TKeyAndDataFields keyAndDataFields;
      FDataSetService.GetKeyAndDataFields(out keyAndDataFields, forceUseAllKeyFields);
      return GenerateSQLforUpdTable(FDataSetService.UpdatingTableInfo, keyAndDataFields, StatementType, ModifiedFieldsOnly, Params, Index);
    }

    /// <summary>
    /// Lines end with "\r\n" here rather than the "\n" used above. Example: table T, order "A"
    /// gives "SELECT * FROM T\r\nORDER BY A\r\n"; with blank OrderFields the result ends with two
    /// line breaks.
    /// </summary>
    public virtual string GenerateTableSQL([In] string TableName, [In] string OrderFields)
    {
      FDataSet.CheckIRecordSet();
      string sql = "SELECT * FROM " + SQLInfo().NormalizeName(TableName, FDataSet.FOptions.FQuoteNames, false) + "\r\n";
      string orderBy = Elrevia.Vcl.Units.SysUtils.Trim(OrderFields);
      if (!string.IsNullOrEmpty(orderBy))
        sql = sql + "ORDER BY " + orderBy;
      sql += "\r\n";
      return sql;
    }

    /// <summary>
    /// ValuesList is appended as given.
    /// </summary>
    public virtual string GenerateSelectValues([In] string ValuesList)
    {
      return "SELECT " + ValuesList;
    }
    
    /// <summary>
    /// Filled by AddParam with one entry per generated parameter, in parameter order.
    /// </summary>
    [Browsable(false)]
    public TDAParamsInfo ParamsInfo
    {
      get { return FParamsInfo; }
    }
    
    [Browsable(false)]
    public bool DesignMode
    {
      get { return FDesignMode; }
      set { FDesignMode = value; }
    }
    
    
    /// <summary>
    /// Runs the DBAccess unit's static constructor before this class is first used.
    /// </summary>
    static TDASQLGenerator()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
    }
    /// <summary>
    /// Holds the single Instance used as this class's reference; CreateInstance builds a generator
    /// for the given dataset service.
    /// </summary>
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class DASQLGeneratorFactory : Elrevia.Delphi.ClassReference
    {
      public static DASQLGeneratorFactory Instance;
      public static DASQLGeneratorFactory DASQLGeneratorTypeInfo => Instance;
      public DASQLGeneratorFactory()
      {
        FInstanceTypeHandle = typeof(TDASQLGenerator).TypeHandle;
      }
      static DASQLGeneratorFactory()
      {
        Instance = new DASQLGeneratorFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDASQLGenerator).TypeHandle);
      }
      public virtual object CreateInstance(Devart.Dac.TDADataSetService AOwner) { return new TDASQLGenerator(AOwner); }
    }
  }
}
