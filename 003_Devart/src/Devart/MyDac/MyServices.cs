/*
 * Adapts the generic data-access update and SQL-generation machinery to a MySQL connection. The
 * updater reads the connection's identity value after an insert and makes its update query fetch
 * all rows. It also tells the MySQL command where each parameter sits in the generated text, and
 * it treats two date-time values as equal for locking when they differ by less than a second
 * within the same minute. The generator builds lock statements with row-locking suffixes and
 * table-reading SELECT or HANDLER statements with limit and offset. It records the builder and
 * position of each parameter so the updater can later turn them into absolute offsets.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac.Units;

namespace Devart.MyDac
{
  [TUnitName("Devart.MyDac.MyServicesUni")]
  public partial class TCustomMyDataSetUpdater : TDADataSetUpdater
  {
		/// <summary>
		/// Owning service cast with 'as', so it is null when the constructor receives a service of
		/// another type.
		/// </summary>
		protected internal TCustomMyDataSetService FDataSetService;
    
    protected internal override bool RetunParamsAsFields()
    {
      bool result = true;
      return result;
    }

    /// <summary>
    /// Reads connection property 49 between BeginConnection and EndConnection; the finally block
    /// ends the connection even if the read or the Int64 conversion throws.
    /// </summary>
    protected internal override bool GetIdentityFieldValue(
      [Variant] ref object Value
    )
    {
      long IdentityValue;
      bool result = false;

      BeginConnection();
      object TempIdentityValue = null;
      try
      {
        FDataSetService.GetIConnection().GetProp(49, ref TempIdentityValue);
        IdentityValue = Convert.ToInt64(TempIdentityValue);
        // A zero is treated as no value: Value keeps what the caller passed and false is returned;
        // for example 17 sets Value to 17L and returns true.
        if (IdentityValue != 0)
        {
          Value = IdentityValue;
          result = true;
        }
      }
      finally
      {
        EndConnection();
      }

      return result;
    }

    protected internal override void CheckUpdateQuery(
      [In] TStatementType StatementType
    )
    {
      base.CheckUpdateQuery(StatementType);
      // After the base check, an update query that is a data set is switched to fetch all rows;
      // other query types are left as the base configured them.
      if (FUpdateQuery is TCustomDADataSet)
        TDBAccessUtils.SetFetchAll(TDBAccessUtils.DBAccessUtilsFactory.Prototype, 
          FUpdateQuery as TCustomDADataSet, true);
    }
    
    protected internal override void SetUpdateQueryOptions(
      [In] TStatementType StatementType
    )
    {
      RecordSetPair SrcDestRecordSet;
      
      // The update query is cast directly here, so it must be a TCustomDADataSet; property 1014 is
      // then copied from this data set's record set to the update query's record set.
      SrcDestRecordSet = new RecordSetPair();
      SrcDestRecordSet.SourceRecordSet = GetIRecordSet();
      SrcDestRecordSet.DestRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Prototype, 
        (TCustomDADataSet)FUpdateQuery);
      CopyRecordProperty(ref SrcDestRecordSet, 1014);
    }
    
    protected internal override void CheckUpdateSQL(
      [In] string SQL, 
      [In] TStatementTypes StatementTypes, 
      out TDAParamsInfo ParamsInfo, 
      [DefaultParameterValue(true)] bool UseGenerator 
    )
    {
      base.CheckUpdateSQL(SQL, StatementTypes, out ParamsInfo, UseGenerator);          

      // Offsets are pushed only when parameter info was produced and flags 128 and 256 are both
      // clear, and either flag 32 is clear or the data set has no parameters and is not doing a
      // full refresh.
      if (ParamsInfo != null)
        if ((((FDataSet.Params.Count <= 0) && (FDataSetService.IsFullRefresh() == false)) 
          || (((ushort)StatementTypes & 32) == 0)) && 
          (((ushort)StatementTypes & 128) == 0) && 
          (((ushort)StatementTypes & 256) == 0))
        {
          int ParamOffset, i;
          TMySQLCommand Command;
          // The command comes from either a data set or an SQL component; any other update query
          // type raises an assertion failure before the loop.
          if (MemUtils.IsClass(FUpdateQuery, TCustomDADataSet.CustomDataSetFactory.Prototype))
            Command = (TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Prototype, FUpdateQuery as TCustomDADataSet))
              as TMySQLCommand;
          else if (MemUtils.IsClass(FUpdateQuery, TCustomDASQL.DASQLClass.Prototype))
            Command = (TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Prototype, FUpdateQuery as TCustomDASQL))
              as TMySQLCommand;
          else
          {
            Command = null;
            throw new EAssertionFailed("Assertion failure (D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas, line 583)");
          }
          int ParamsCount = ParamsInfo.Count;
          // Inclusive loop from 0 to ParamsCount-1 that is skipped entirely when ParamsCount is 0.
          var i2_ = ParamsCount - 1; i = 0;
          if (i <= i2_)
          do
          {
            // The generator converts each parameter's builder-relative position into a position in
            // the whole statement, and these are passed to the command one at a time in parameter
            // order.
            ParamOffset = (FDataSetService.SQLGenerator as TCustomMySQLGenerator).GetParamOffset(i);
            Command.SetProp(1027, ParamOffset);
          } while (i++ != i2_);
        }
    }
    
    protected internal override bool IsRefreshQuickField(
      TFieldDesc FieldDesc
    )
    {
      // Only fields whose MySQL type is timestamp qualify for the quick refresh.
      return (FieldDesc as TMySQLFieldDesc).MySQLType == TMySqlFieldType.mtTimestamp;
    }
    
    protected internal override void SaveMaxRefreshQuickValue(
      TFieldDesc FieldDesc, 
      [In][Variant] object Value 
    )
    {
      TMySQLFieldDesc TimestampField;
      TDateTime NewMaxTimestamp = (TDateTime)0;

      // An empty or null Value leaves NewMaxTimestamp at zero, and the comparison below then
      // raises the stored maximum only if it is below zero.
      if (!Variants.VarIsEmpty(Value) && !Variants.VarIsNull(Value))
        NewMaxTimestamp = Variants.VarToDateTime(Value);
      
      TimestampField = GetIRecordSet().FindField(FieldDesc.Name) as TMySQLFieldDesc;
      // The table's MaxTimestamp only grows: it changes only for the table's designated timestamp
      // field and only to a larger value, so a stored 10:00 with a new 09:00 stays 10:00.
      if ((TimestampField != null) && (TimestampField.TableInfo != null))
        if (Object.Equals(TimestampField, ((TimestampField.TableInfo as TMyTableInfo).TimestampField))
          && ((TimestampField.TableInfo as TMyTableInfo).MaxTimestamp < NewMaxTimestamp))
          (TimestampField.TableInfo as TMyTableInfo).MaxTimestamp = NewMaxTimestamp;
    }

    protected internal override void PrepareUpdate()
    {
      // With roBeforeEdit set, the record is refreshed from the server before the base preparation
      // runs.
      if ((FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) != 0)
        PerformRefreshRecord();
      base.PrepareUpdate();
    }

    protected internal override bool PerformLock()
    {
      bool result = base.PerformLock();
      return result;
    }

    protected internal override bool LockCompare(
      [In][Variant] object Value1, 
      [In][Variant] object Value2 
    )
    {
      bool result = base.LockCompare(Value1, Value2);
      // The fallback runs only when the base comparison fails and both values have variant type 7.
      // Each time is cut to hour:minute, and the seconds plus milliseconds must then differ by
      // under 1000. For example, 10:15:20.300 and 10:15:21.100 give 20300 and 21100, a difference
      // of 800, so they match. By contrast, 10:15:59.900 and 10:16:00.100 differ in the minute and
      // do not match.
      if (!result && (Variants.VarType(Value1) == 7) && (Variants.VarType(Value2) == 7))
      {
        TDateTime TempDate1 = Variants.VarToDateTime(Value1), TempDate2 = Variants.VarToDateTime(Value2);
        ushort Hour = 0, Min = 0, Sec = 0, MSec = 0;
        ushort Hour2 = 0, Min2 = 0, Sec2 = 0, MSec2 = 0;
        SysUtils.DecodeTime(TempDate1, ref Hour, ref Min, ref Sec, ref MSec);
        // ReplaceTime keeps the date part and sets the time to hour:minute:00.000, so the date
        // portions must also be equal for the comparison to pass.
        SysUtils.ReplaceTime(ref TempDate1, 
          SysUtils.EncodeTime(Hour, Min, 0, 0));
        SysUtils.DecodeTime(TempDate2, ref Hour2, ref Min2, ref Sec2, ref MSec2);
        SysUtils.ReplaceTime(ref TempDate2, 
          SysUtils.EncodeTime(Hour2, Min2, 0, 0));
        result = (TempDate1 == TempDate2) && (System.Math.Abs(((Sec * 1000) + MSec) - 
          ((Sec2 * 1000) + MSec2)) < 1000);
      }
      return result;
    }

    public TCustomMyDataSetUpdater(TDataSetService AOwner)
      : base(AOwner)
    {
      FDataSetService = AOwner as TCustomMyDataSetService;
    }

    /// <summary>
    /// Forces the static initializer of MyServicesUni to run before this type is first used.
    /// </summary>
    static TCustomMyDataSetUpdater()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyServicesUni).TypeHandle);
    }
    
    /// <summary>
    /// Reads a property from the source record set and writes the same value to the destination
    /// record set.
    /// </summary>
    private static void CopyRecordProperty([In] ref RecordSetPair Pair, int Prop)
    {
      object TempVar = null;
      Pair.SourceRecordSet.GetProp(Prop, ref TempVar);
      Pair.DestRecordSet.SetProp(Prop, TempVar);
    }
  }
  
  [TUnitName("Devart.MyDac.MyServicesUni")]
  public partial class TCustomMySQLGenerator : TDASQLGenerator
  {
		protected internal TCustomMyDataSetService FDataSetService;
    /// <summary>
    /// -1 means no row limit; the constructor sets it to -1.
    /// </summary>
    protected internal int FLimit;
    /// <summary>
    /// Number of rows to skip in table SQL; 0 means none.
    /// </summary>
    protected internal int FOffset;
    /// <summary>
    /// Selects HANDLER syntax instead of SELECT in GenerateTableSQL.
    /// </summary>
    protected internal bool FUseHandler;
    /// <summary>
    /// Index clause for HANDLER READ; GenerateTableSQL trims it in place each time it runs.
    /// </summary>
    protected internal string FHandlerIndex;

    /// <summary>
    /// Supplies the MyParamInfo factory so that every parameter info carries the SB and Offset
    /// fields that AddParam fills and GetParamOffset reads.
    /// </summary>
    protected internal override TDAParamInfo.ParamInfoFactory GetParamInfoClass()
    {
      var result = MyParamInfo.ParamInfoFactory.Prototype;
      return result;
    }

    protected internal override void AddFieldToCondition(
      System.Text.StringBuilder SB, 
      TCRFieldDesc FieldDesc, 
      [In] TStatementType StatementType, 
      [In] bool ModifiedFieldsOnly, 
      [In][DefaultParameterValue(-1)] int Index 
    )
    {
      if ((FieldDesc is TMySQLFieldDesc) == false)
        throw new EAssertionFailed("Assertion failure (D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas, line 254)");
      // Field descriptions without table info add no condition at all. For a modified-fields-only
      // refresh, a null timestamp field is matched against the literal '00000000'. Every other
      // case goes to the base.
      if (FieldDesc.TableInfo != null)
        if (ModifiedFieldsOnly && (StatementType == TStatementType.stRefresh) && FieldIsNull(FieldDesc, true) 
          && ((FieldDesc as TMySQLFieldDesc).MySQLType == TMySqlFieldType.mtTimestamp))
        {
          string FieldName = GetActualFieldName(FieldDesc, (StatementType == TStatementType.stRefresh));
          // " AND " is added only between conditions, so the first condition has no leading
          // connector.
          if (SB.Length > 0)
            SB.Append(" AND ");
          SB.Append(FieldName);
          SB.Append(" = \'00000000\'");
        }
        else
          base.AddFieldToCondition(SB, FieldDesc, StatementType, ModifiedFieldsOnly, Index);
    }
    
    protected internal override void AddParam(
      System.Text.StringBuilder SB, 
      TFieldDesc FieldDesc, 
      [In] TStatementType StatementType, 
      [In] TParamType ParamType , 
      [DefaultParameterValue(-1)] int Index, 
      [DefaultParameterValue(false)] bool Old 
    )
    {
      base.AddParam(SB, FieldDesc, StatementType, ParamType, Index, Old);
      if (FParams != null)
      {
        // After the base appends the marker, the newest parameter info records the builder and the
        // index of its last character; for example, a builder at length 5 after appending gives
        // Offset 4.
        var TempParamInfo = FParamsInfo[FParamsInfo.Count - 1] as MyParamInfo;
        TempParamInfo.Offset = SB.Length - 1;
        TempParamInfo.SB = SB;
      }
    }

    protected internal override void GenerateLockSQL(
      [In] TKeyAndDataFields KeyAndDataFields, 
      [In][DefaultParameterValue(-1)] int Index 
    )
    {
      // GetParamOffset depends on the statement being laid out as header, field list, middle,
      // field parameters and conditions; here the header, the middle and the conditions are
      // filled.
      FHeaderSB.Append("SELECT * FROM ");
      FHeaderSB.Append(FTableInfo.TableName);
      FMiddleSB.Append('\n');
      FMiddleSB.Append("WHERE");
      FMiddleSB.Append('\n');
      FMiddleSB.Append("  ");
      GenerateConditions(FCondSB, TStatementType.stLock, false, KeyAndDataFields, Index);
      FFooterSB.Append('\n');
      // Immediate locking appends FOR UPDATE and delayed locking appends LOCK IN SHARE MODE; any
      // other lock type leaves the footer with only the newline.
      switch (FDataSetService.FLockType)
      {
        case TLockRecordTypeI.ilrImmediately:
          FFooterSB.Append("FOR UPDATE");
          break;
        case TLockRecordTypeI.ilrDelayed:
          FFooterSB.Append("LOCK IN SHARE MODE");
          break;
      }
    }

    public TCustomMySQLGenerator(TDADataSetService AOwner)
      : base(AOwner)
    {
      FDataSetService = AOwner as TCustomMyDataSetService;
      // -1 marks the limit as unset, and FOffset keeps its default of 0.
      FLimit = -1;
    }
    
    /// <summary>
    /// Must be called while the builders still hold the text of this statement, because their
    /// current lengths are used. For example, a parameter in FCondSB at Offset 4 with header 20,
    /// field list 0, middle 9 and field parameters 0 gives 20+0+9+0+4+1 = 34.
    /// </summary>
    public int GetParamOffset([In] int Index)
    {
      int result;
      var ParamInfo = ParamsInfo[Index] as MyParamInfo;
      result = 0;
      if (Object.Equals(ParamInfo.SB, FFldSB))
        result = FHeaderSB.Length;
      else 
        if (Object.Equals(ParamInfo.SB, FFldParamSB))
        result = FHeaderSB.Length + FFldSB.Length + FMiddleSB.Length;
      else 
        if (Object.Equals(ParamInfo.SB, FCondSB))
        result = FHeaderSB.Length + FFldSB.Length + FMiddleSB.Length + FFldParamSB.Length;
      else
        throw new EAssertionFailed("Assertion failure (D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas, line 381)");
      result = result + ParamInfo.Offset + 1;
      return result;
    }
    
    public override string GenerateTableSQL(
      [In] string TableName, 
      [In] string OrderFields 
    )
    {
      TMyParser Parser;
      bool NeedCloseHandler;
      int Limit_;
      string Result, StrParam;

      // The table name is normalized and quoted according to the data set's QuoteNames option.
      string QuotedTableName = MyClassesUni.MySQLInfo.NormalizeName(TableName, FDataSet.Options.QuoteNames, false);

      if (!FUseHandler)
      {
        Result = "SELECT * FROM " + QuotedTableName;
        if (System.String.IsNullOrEmpty(OrderFields) == false)
          Result = Result + " ORDER BY " + OrderFields;
        // LIMIT offset, count is added only when a limit or an offset is set; offset 20 with no
        // limit yields "LIMIT 20, 2147483647".
        if ((FLimit != -1) || (FOffset != 0))
          Result = Result + " LIMIT " + SysUtils.IntToStr(FOffset) + ", " + SysUtils.IntToStr(FLimit == -1 ? int.MaxValue : FLimit);
      }
      else
      {
        // When IsClient41 and IsServer41 are both true, the READ is wrapped in HANDLER OPEN and
        // CLOSE, giving three statements separated by semicolons; otherwise only the READ is
        // emitted.
        NeedCloseHandler = FDataSetService.GetIConnection().IsClient41 && 
          FDataSetService.GetIConnection().IsServer41;
        Result = "";
        if (NeedCloseHandler)
          Result = "HANDLER " + QuotedTableName + " OPEN; ";
        Result = Result + "HANDLER " + QuotedTableName + " READ" ;
        FHandlerIndex = SysUtils.Trim(FHandlerIndex);
        if (System.String.IsNullOrEmpty(FHandlerIndex) == false)
        {
          Result = Result + " " + FHandlerIndex;
          // The token after the first decides: if it is not =, < or >, FIRST is appended. So
          // "PRIMARY" becomes "READ PRIMARY FIRST", while "PRIMARY = (5)" is kept as given.
          Parser = new TMyParser(FHandlerIndex);
          try
          {
            Parser.OmitBlank = true;
            Parser.OmitComment = true;
            Parser.GetNextCode();
            Parser.GetNext(out StrParam);
            if ((System.String.Equals(StrParam, "=") == false) && 
              (System.String.Equals(StrParam, "<") == false) &&
              (System.String.Equals(StrParam, ">") == false))
              Result += " FIRST";
          }
          finally
          {
            // Freed in the finally block, so the parser is released even if tokenizing throws.
            Parser.Free();
          }
        }
        else
          Result += " FIRST";

        if (System.String.IsNullOrEmpty(FDataSet.FilterSQL) == false)
          Result = Result + " WHERE " + FDataSet.FilterSQL;
        // In handler mode LIMIT is always emitted; with no limit and offset 0 it becomes "LIMIT 0,
        // 2147483647".
        if (FLimit == -1)
          Limit_ = int.MaxValue;
        else
          Limit_ = FLimit;
        Result = Result + " LIMIT " + SysUtils.IntToStr(FOffset) + ", " + SysUtils.IntToStr(Limit_);

        if (NeedCloseHandler)
        {
          Result += ";";
          Result = Result + " HANDLER " + QuotedTableName + " CLOSE";
        }
      }

      return Result;
    }

    [BrowsableAttribute(false)] 
    public int Limit
    {
      get
      {
        int result = FLimit;
        return result;
      }
      set
      {
        FLimit = value;
      }
    }

    [BrowsableAttribute(false)] 
    public int Offset
    {
      get
      {
        int result = FOffset;
        return result;
      }
      set
      {
        FOffset = value;
      }
    }

    [BrowsableAttribute(false)] 
    public bool UseHandler
    {
      get
      {
        bool result = FUseHandler;
        return result;
      }
      set
      {
        FUseHandler = value;
      }
    }

    [BrowsableAttribute(false)] 
    public string HandlerIndex
    {
      get
      {
        string result = FHandlerIndex;
        return result;
      }
      set
      {
        FHandlerIndex = value;
      }
    }

    static TCustomMySQLGenerator()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyServicesUni).TypeHandle);
    }
    
    /// <summary>
    /// Returns the last timestamp data field flagged IsCurrentTimestamp, or else the first
    /// timestamp data field; it returns null when there are none.
    /// </summary>
    private static TCRFieldDesc FindTimestampField([In] ref KeyMajorState State)
    {
      int i2_;
      int i;
      TCRFieldDesc Result = null;
      // A null DataFieldDescs array gives an upper bound of -1, so the loop body never runs.
      i2_ = (State.KeyAndDataFields.DataFieldDescs != null ? State.KeyAndDataFields.DataFieldDescs.Length : 0) - 1;
      i = 0;
      if (i <= i2_)
      do
      {
        if ((State.KeyAndDataFields.DataFieldDescs[i] as TMySQLFieldDesc).MySQLType == TMySqlFieldType.mtTimestamp)
          if ((Result == null) || (State.KeyAndDataFields.DataFieldDescs[i] as TMySQLFieldDesc).IsCurrentTimestamp)
            Result = State.KeyAndDataFields.DataFieldDescs[i];
      } while (i++ != i2_);
      return Result;
    }
    
    private static void AppendTimestampCondition([In] ref KeyMajorState State, [In] TCustomMySQLGenerator Self, TFieldDesc TimestampFieldDesc)
    {
      // Raises STimestampFieldRequired when there is no timestamp description, or when the data
      // set has no field for it.
      if (TimestampFieldDesc == null)
        Db.DatabaseError(MyConstsUni.STimestampFieldRequired, null);
      TField TimestampField = Self.FDataSet.GetField(TimestampFieldDesc);
      if (TimestampField == null)
        Db.DatabaseError(MyConstsUni.STimestampFieldRequired, null);
      // Appends "name >= literal", where the literal is the table's MaxTimestamp turned into SQL
      // by ValueToSQL and decoded with the default encoding; nothing joins it to earlier
      // conditions.
      Self.FCondSB.Append(Self.GetActualFieldName((TCRFieldDesc)Self.FDataSet.GetFieldDesc(TimestampField), true) + " >= " +
        System.Text.Encoding.Default.GetString(
          MyClassesUni.ValueToSQL(8, 
            (((TimestampFieldDesc as TMySQLFieldDesc).TableInfo as TMyTableInfo).MaxTimestamp), false, false, State.Major).Data)
      );
    }
  }
  
  internal partial class MyParamInfo : TDAParamInfo
  {
    /// <summary>
    /// Builder the parameter marker was written to; GetParamOffset compares it by reference against
    /// the generator's builders.
    /// </summary>
    public System.Text.StringBuilder SB;
    /// <summary>
    /// Zero-based index within SB of the last character of the marker.
    /// </summary>
    public int Offset;
    
    static MyParamInfo()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyServicesUni).TypeHandle);
    }

    public MyParamInfo(TCollection Collection) : base(Collection) { }
  }
  
  [TSetElementType(typeof(byte))]
  internal class ByteSetMarker : TUniqueTypeModifier { }
}
