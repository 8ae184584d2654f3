/*
 * Drives one DSQL statement through the client library. Execute prepares the statement if needed,
 * binds the parameters, runs the statement, and unprepares it again if it prepared it itself. Each
 * library call is bracketed by GDS.Busy and Release, and Check passes its status to the
 * connection's error handler. FStmtHandle and FStatusVector are unmanaged cells allocated in the
 * constructor and freed in Dispose. FreeStatement zeroes the handle cell, so GetPrepared,
 * GetActive and CheckActive all read false afterwards. CreateProcCall can build the text of a
 * procedure call, with parameters read from the procedure's declaration by InitProcParams.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;
using IBHeader = Elrevia.Vcl.Units.IBHeader;

namespace Devart.IbDac
{
  /// <summary>
  /// One DSQL statement: FStmtHandle is the cell the client library writes the statement handle
  /// into. Prepare allocates and prepares it and learns the statement type (FSQLType); BindParams
  /// describes the input parameters and fills them; InternalExecute runs it, opening a cursor for
  /// selects. Selected rows are fetched by the record set.
  /// </summary>
  public partial class TGDSCommand
  {
    /// <summary>
    /// The library writes its status here on each call; Check passes it to IBCError when the
    /// returned status is positive.
    /// </summary>
    internal IntPtr FStatusVector;
    /// <summary>
    /// A zero value in this cell means no statement is allocated.
    /// </summary>
    internal IntPtr FStmtHandle;
    /// <summary>
    /// Hides the inherited field with a typed one; SetConnection assigns both.
    /// </summary>
    protected internal new TGDSConnection FConnection;
    internal TGDSTransaction FTransaction;
    /// <summary>
    /// csInactive after FreeStatement, csPrepared after Prepare, csExecuted once a select has
    /// opened its cursor.
    /// </summary>
    internal TCursorState FCursorState;
    /// <summary>
    /// Set by ReadSQLType during Prepare and reset to 0 by FreeStatement; InternalExecute and
    /// SetCursorState branch on it.
    /// </summary>
    internal int FSQLType;
    /// <summary>
    /// The cursor name (ANSI), IntPtr.Zero when none is set.
    /// </summary>
    internal IntPtr FCursor;
    internal bool FCacheBlobs;
    internal bool FStreamedBlobs;
    internal bool FCacheArrays;
    internal bool FDescribeParams;
    /// <summary>
    /// The kind of statement the updater built (a TParsedSQLType value).
    /// </summary>
    internal int FParsedSQLType;
    /// <summary>
    /// Reset at the start of each InternalExecute and reported through property 13.
    /// </summary>
    internal int FRowsAffected;
    /// <summary>
    /// Created lazily by NewSQLDA; FInXSQLDA holds the input parameters and FOutXSQLDA holds
    /// procedure outputs.
    /// </summary>
    internal TSQLDA FInXSQLDA;
    internal TSQLDA FOutXSQLDA;

    static TGDSCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
    }

    public TGDSCommand()
      : base()
    {
      FStatusVector = Marshal.AllocHGlobal(80);
      FStmtHandle = Marshal.AllocHGlobal(IntPtr.Size);
      // Zeroing the cell makes a new command start out unprepared.
      Marshal.WriteIntPtr(FStmtHandle, IntPtr.Zero);
      // Blobs and arrays are cached by default; streamed blobs start off.
      FCacheBlobs = true;
      FCacheArrays = true;
    }

    public override void Dispose()
    {
      if (!Disposed_)
      {
        // Unprepare is skipped when disconnected; the handle cell is freed anyway.
        if (FConnection != null && FConnection.GetConnected())
          Unprepare();
        if (FInXSQLDA != null)
          FInXSQLDA.Free();
        if (FOutXSQLDA != null)
          FOutXSQLDA.Free();
        Marshal.FreeHGlobal(FStmtHandle);
        Marshal.FreeHGlobal(FStatusVector);
        base.Dispose();
      }
    }

    internal TGDS GDS
    {
      get { return FConnection.GDS; }
    }

    internal void Check(int Status)
    {
      // Only a positive status is an error; zero or a negative value passes silently.
      if (Status > 0)
        FConnection.IBCError(ref FStatusVector, true, Component);
    }

    public IntPtr GetStmtHandle()
    {
      // Reads the handle value stored in the cell, not the cell's own address.
      IntPtr Result = Marshal.ReadIntPtr(FStmtHandle);
      return Result;
    }

    public override void SetConnection(TCRConnection Value)
    {
      // Assigning the current connection again does nothing.
      if (!object.Equals(Value, FConnection))
      {
        base.SetConnection(Value);
        FConnection = Value as TGDSConnection;
      }
    }

    public override void SetTransaction(TCRTransaction Value)
    {
      // Unlike SetConnection, there is no base call; only the typed field is kept.
      FTransaction = Value as TGDSTransaction;
    }

    public override TParamDesc.ParamDescFactory GetParamDescType()
    {
      TParamDesc.ParamDescFactory Result = TIBCParamDesc.IBCParamDescFactory.Instance;
      return Result;
    }

    internal TSQLDA NewSQLDA()
    {
      // For example, a library without the version calls counts as version 6 and gets the vtGDS
      // layout.
      if (GDS.Version >= 7)
        return new TSQLDA(FConnection, TXSQLVARType.vtGDS7);
      else
        return new TSQLDA(FConnection, TXSQLVARType.vtGDS);
    }

    /// <summary>
    /// The statement type the server reports for the prepared statement (isc_info_sql_stmt_type).
    /// </summary>
    internal int ReadSQLType()
    {
      int Result = 0;
      IntPtr Items = Marshal.AllocHGlobal(1);
      IntPtr Buf = Marshal.AllocHGlobal(16);
      try
      {
        Marshal.WriteByte(Items, IBHeader.isc_info_sql_stmt_type);
        GDS.Busy();
        // One item is requested, and the reply goes into the 16-byte buffer.
        int Status = GDS.isc_dsql_sql_info(FStatusVector, FStmtHandle, 1, Items, 16, Buf);
        GDS.Release();
        Check(Status);
        // Item code, 2-byte length, value.
        if (Marshal.ReadByte(Buf) == IBHeader.isc_info_sql_stmt_type)
        {
          // The value starts at byte 3. A length of 4 is read as Int32 and any other length as
          // Int16.
          int Len = Marshal.ReadInt16(Buf, 1);
          Result = Len == 4 ? Marshal.ReadInt32(Buf, 3) : Marshal.ReadInt16(Buf, 3);
        }
        else
          IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), IBCConstsUni.SSQLInfoError));
      }
      finally
      {
        Marshal.FreeHGlobal(Buf);
        Marshal.FreeHGlobal(Items);
      }
      return Result;
    }

    /// <summary>
    /// Rows changed by the last statement: the sum of the insert, update and delete counts of
    /// isc_info_sql_records.
    /// </summary>
    internal int ReadRowsAffected()
    {
      int Result = 0;
      IntPtr Items = Marshal.AllocHGlobal(1);
      IntPtr Buf = Marshal.AllocHGlobal(64);
      try
      {
        Marshal.WriteByte(Items, IBHeader.isc_info_sql_records);
        GDS.Busy();
        int Status = GDS.isc_dsql_sql_info(FStatusVector, FStmtHandle, 1, Items, 64, Buf);
        GDS.Release();
        Check(Status);
        // If the reply does not start with the records item, the result stays 0, and unlike
        // ReadSQLType no error is raised.
        if (Marshal.ReadByte(Buf) == IBHeader.isc_info_sql_records)
        {
          // Pos 3 skips the outer code and its 2-byte length to reach the nested count entries.
          int Pos = 3;
          // Also bounded by the 64-byte buffer, in case no end marker appears.
          while (Pos < 64)
          {
            byte Item = Marshal.ReadByte(Buf, Pos);
            if (Item == IBHeader.isc_info_end)
              break;
            int Len = Marshal.ReadInt16(Buf, Pos + 1);
            int Count = Len == 4 ? Marshal.ReadInt32(Buf, Pos + 3) : Marshal.ReadInt16(Buf, Pos + 3);
            if (Item == IBHeader.isc_info_req_insert_count || Item == IBHeader.isc_info_req_update_count || Item == IBHeader.isc_info_req_delete_count)
              Result += Count;
            // Each entry is a code, a 2-byte length and a value, so the next one starts 3 + Len
            // bytes on. For example, an insert count of 2 and an update count of 3 give 5, and
            // other items are stepped over without being added.
            Pos += 3 + Len;
          }
        }
      }
      finally
      {
        Marshal.FreeHGlobal(Buf);
        Marshal.FreeHGlobal(Items);
      }
      return Result;
    }

    public override void Prepare()
    {
      // An allocated statement makes Prepare a no-op, even if FSQL has changed since.
      if (GetStmtHandle() == IntPtr.Zero)
      {
        if (FConnection == null)
          throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
        if (string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(FSQL)))
          IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), IBCConstsUni.SEmptySQL));
        GDS.Busy();
        // The library writes the new statement handle into the FStmtHandle cell.
        int Status = GDS.isc_dsql_alloc_statement2(FStatusVector, FConnection.FDatabaseHandle, FStmtHandle);
        GDS.Release();
        Check(Status);
        try
        {
          byte[] Text = IBCCallUni.StringToPtrGDS(FSQL, FConnection.FUseUnicode);
          GDS.Busy();
          // The length passed leaves out the last byte of Text.
          Status = GDS.isc_dsql_prepare(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, (ushort)(Text.Length - 1), Text, (ushort)FConnection.FSQLDialect, IntPtr.Zero);
          GDS.Release();
          Check(Status);
          // Read right after preparing; InternalExecute chooses its call by this type.
          FSQLType = ReadSQLType();
          if (FCursor != IntPtr.Zero)
          {
            GDS.Busy();
            Status = GDS.isc_dsql_set_cursor_name(FStatusVector, FStmtHandle, FCursor, 0);
            GDS.Release();
            Check(Status);
          }
        }
        catch (Exception)
        {
          // Any failure after allocation drops the handle, so a later Prepare starts afresh; the
          // exception still propagates.
          FreeStatement();
          throw;
        }
        FCursorState = TCursorState.csPrepared;
      }
    }

    /// <summary>
    /// Drops the statement; errors of a lost connection are not reported.
    /// </summary>
    internal void FreeStatement()
    {
      if (GetStmtHandle() != IntPtr.Zero)
      {
        try
        {
          // No drop call is made after a fatal alerter error or a lost connection, but the finally
          // block still clears the cell.
          if (FConnection.GetConnected() && !GDS.AlerterFatalError)
          {
            GDS.Busy();
            int Status = GDS.isc_dsql_free_statement(FStatusVector, FStmtHandle, Devart.IbDac.SQL.DSQL_drop);
            GDS.Release();
            Check(Status);
          }
        }
        finally
        {
          // Runs even if Check throws, so the command never keeps a stale handle.
          Marshal.WriteIntPtr(FStmtHandle, IntPtr.Zero);
          FSQLType = 0;
          FCursorState = TCursorState.csInactive;
        }
      }
    }

    /// <summary>
    /// Ends a statement prepared only for a single use (InternalInitFields describes through it).
    /// </summary>
    public void Finish()
    {
      FreeStatement();
    }

    public override void Unprepare()
    {
      FreeStatement();
    }

    public override bool GetPrepared()
    {
      bool Result = GetStmtHandle() != IntPtr.Zero;
      return Result;
    }

    /// <summary>
    /// True while the statement has an open cursor.
    /// </summary>
    public bool GetActive()
    {
      // Relies on the enum order: csExecuted and any later state count as active.
      bool Result = GetStmtHandle() != IntPtr.Zero && FCursorState >= TCursorState.csExecuted;
      return Result;
    }

    public void CheckActive()
    {
      // Tests only the handle, so a prepared but not yet executed statement passes.
      if (GetStmtHandle() == IntPtr.Zero)
        IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), IBCConstsUni.SCursorNotOpened));
    }

    /// <summary>
    /// The server describes the input parameters; each value is written in the described type.
    /// </summary>
    public void BindParams()
    {
      if (Params.Count == 0)
      {
        // With no parameters the descriptor is dropped, so InternalExecute passes IntPtr.Zero.
        if (FInXSQLDA != null)
          FInXSQLDA.Free();
        FInXSQLDA = null;
        return;
      }
      if (FInXSQLDA == null)
        FInXSQLDA = NewSQLDA();
      FInXSQLDA.AllocSQLDA(Params.Count);
      GDS.Busy();
      int Status = GDS.isc_dsql_describe_bind(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FInXSQLDA.FXSQLDA);
      GDS.Release();
      Check(Status);
      // The command must have at least as many parameters as the server describes; any extra
      // parameters are left unbound.
      if (FInXSQLDA.GetSqld() > Params.Count)
        IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), IBCConstsUni.SQueryParamsError));
      // Parameters bind by position: Params[i] goes to descriptor entry i.
      for (int i = 0; i < FInXSQLDA.GetSqld(); i++)
        (Params[i] as TIBCParamDesc).WriteSQLVAR(FInXSQLDA[i], this);
    }

    /// <summary>
    /// Output columns of an executed procedure go to the parameters that are not input only, in
    /// order.
    /// </summary>
    internal void AllocOutSQLDA()
    {
      if (FOutXSQLDA == null)
        FOutXSQLDA = NewSQLDA();
      // The first describe only learns the column count; the descriptor is enlarged and described
      // again when the count exceeds the allocated room.
      FOutXSQLDA.AllocSQLDA(0);
      GDS.Busy();
      int Status = GDS.isc_dsql_describe(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FOutXSQLDA.FXSQLDA);
      GDS.Release();
      Check(Status);
      int Count = FOutXSQLDA.GetSqld();
      if (Count > FOutXSQLDA.GetSqln())
      {
        FOutXSQLDA.AllocSQLDA(Count);
        GDS.Busy();
        Status = GDS.isc_dsql_describe(FStatusVector, FStmtHandle, (ushort)FConnection.FSQLDialect, FOutXSQLDA.FXSQLDA);
        GDS.Release();
        Check(Status);
      }
      for (int i = 0; i < Count; i++)
      {
        TSQLVARAccessor SQLVAR = FOutXSQLDA[i];
        // Varying columns carry a 2-byte length prefix, so a column with sqllen 10 needs 12 bytes.
        int Size = SQLVAR.sqllen + (SQLVAR.sqltype == Devart.IbDac.SQL.SQL_VARYING ? 2 : 0);
        // One block per column: the null indicator sits in its first 2 bytes and the data follows.
        // For example, Size 12 gives a 14-byte block. Max keeps a zero-length column at 1 data
        // byte.
        IntPtr Buf = Marshal.AllocHGlobal(Math.Max(Size, 1) + 2);
        SQLVAR.sqldata = MemUtils.PtrOffset(Buf, 2);
        SQLVAR.sqlind = Buf;
      }
    }

    internal void FreeOutBuffers()
    {
      if (FOutXSQLDA != null)
        for (int i = 0; i < FOutXSQLDA.GetSqln(); i++)
          if (FOutXSQLDA[i].sqlind != IntPtr.Zero)
          {
            // sqlind is the start of the block, so freeing it releases the data area too.
            Marshal.FreeHGlobal(FOutXSQLDA[i].sqlind);
            // Clearing both pointers makes a repeated call free nothing twice.
            FOutXSQLDA[i].sqlind = IntPtr.Zero;
            FOutXSQLDA[i].sqldata = IntPtr.Zero;
          }
    }

    internal void ReadOutParams()
    {
      int Column = 0;
      // Stops when either the parameters or the described columns run out.
      for (int i = 0; i < Params.Count && Column < FOutXSQLDA.GetSqld(); i++)
        if (Params[i].GetParamType() != TParamDirection.pdInput)
        {
          (Params[i] as TIBCParamDesc).ReadSQLVAR(FOutXSQLDA[Column], this);
          Column++;
        }
    }

    /// <summary>
    /// Runs the prepared statement with the bound parameters. A select opens its cursor
    /// (csExecuted); a procedure returns its output parameters; other statements report the rows
    /// they changed.
    /// </summary>
    public void InternalExecute()
    {
      IntPtr InSQLDA = FInXSQLDA != null ? FInXSQLDA.FXSQLDA : IntPtr.Zero;
      int Status;
      // A select leaves this at 0; every other statement type sets it at the end.
      FRowsAffected = 0;
      // execute2 runs the procedure and returns its outputs in one call.
      if (FSQLType == Devart.IbDac.SQL.isc_info_sql_stmt_exec_procedure)
      {
        AllocOutSQLDA();
        try
        {
          GDS.Busy();
          Status = GDS.isc_dsql_execute2(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, (ushort)FConnection.FSQLDialect, InSQLDA, FOutXSQLDA.FXSQLDA);
          GDS.Release();
          Check(Status);
          ReadOutParams();
        }
        finally
        {
          // The output buffers are released even when execution or reading fails.
          FreeOutBuffers();
        }
      }
      else
      {
        GDS.Busy();
        Status = GDS.isc_dsql_execute(FStatusVector, FTransaction.FTransactionHandle, FStmtHandle, (ushort)FConnection.FSQLDialect, InSQLDA);
        GDS.Release();
        Check(Status);
      }
      // A select keeps its cursor open for the record set to fetch from.
      if (FSQLType == Devart.IbDac.SQL.isc_info_sql_stmt_select || FSQLType == Devart.IbDac.SQL.isc_info_sql_stmt_select_for_upd)
        FCursorState = TCursorState.csExecuted;
      else
        FRowsAffected = ReadRowsAffected();
    }

    /// <summary>
    /// Runs the statements of a script batch one after another in the command's transaction,
    /// without parameters or results.
    /// </summary>
    public void ExecuteBatch(string[] Statements)
    {
      IntPtr InSQLDA = IntPtr.Zero;
      // A null array runs nothing.
      for (int i = 0; i < (Statements != null ? Statements.Length : 0); i++)
      {
        byte[] Text = IBCCallUni.StringToPtrGDS(Statements[i], FConnection.FUseUnicode);
        // The statement text is copied to unmanaged memory because execute_immediate takes a
        // pointer.
        IntPtr P = Marshal.AllocHGlobal(Text.Length);
        try
        {
          Marshal.Copy(Text, 0, P, Text.Length);
          GDS.Busy();
          int Status = GDS.isc_dsql_execute_immediate(FStatusVector, FConnection.FDatabaseHandle, FTransaction.FTransactionHandle, (ushort)(Text.Length - 1), P, (ushort)FConnection.FSQLDialect, InSQLDA);
          GDS.Release();
          // The first failing statement throws; the statements before it stay executed in the
          // transaction.
          Check(Status);
        }
        finally
        {
          Marshal.FreeHGlobal(P);
        }
      }
    }

    public override void Execute(int Iters = 1)
    {
      // With a cursor already open, Execute does nothing.
      if (GetCursorState() <= TCursorState.csPrepared)
      {
        bool InternalPrepared = false;
        FExecuting = true;
        try
        {
          // A command that was not prepared is prepared just for this call.
          InternalPrepared = !GetPrepared();
          if (InternalPrepared)
            Prepare();
          try
          {
            BindParams();
            InternalExecute();
          }
          finally
          {
            // Only a statement prepared for this call is unprepared, so a user-prepared command
            // stays prepared.
            if (InternalPrepared)
              Unprepare();
          }
        }
        catch (Exception)
        {
          // FAfterExecute hears false on failure and true on success; the exception is rethrown.
          FExecuting = false;
          if (FAfterExecute != null)
            FAfterExecute(false);
          throw;
        }
        FExecuting = false;
        if (FAfterExecute != null)
          FAfterExecute(true);
      }
    }

    /// <summary>
    /// Procedures that return rows are selected from; others are executed. With NeedDescribe the
    /// parameters are read from the procedure's declaration first.
    /// </summary>
    public override string CreateProcCall([In] string Name, bool NeedDescribe, bool IsQuery)
    {
      if (NeedDescribe)
        InitProcParams(Name);
      string UserArgs = "";
      string Args = "";
      // Only input and input-output parameters appear in the call text.
      for (int i = 0; i < FParams.Count; i++)
        if (FParams[i].GetParamType() == TParamDirection.pdInput || FParams[i].GetParamType() == TParamDirection.pdInputOutput)
        {
          if (Args != "")
          {
            UserArgs = UserArgs + ", ";
            Args = Args + ", ";
          }
          UserArgs = UserArgs + ":" + FParams[i].GetName();
          Args = Args + "?";
        }
      // For example, procedure P with inputs A and B and IsQuery false gives FSQL "EXECUTE
      // PROCEDURE P(?, ?)" and FUserSQL "EXECUTE PROCEDURE P(:A, :B)".
      string Head = (IsQuery ? "SELECT * FROM " : "EXECUTE PROCEDURE ") + Name;
      if (Args != "")
      {
        FSQL = Head + "(" + Args + ")";
        FUserSQL = Head + "(" + UserArgs + ")";
      }
      else
      {
        FSQL = Head;
        FUserSQL = Head;
      }
      string Result = FUserSQL;
      return Result;
    }

    /// <summary>
    /// Input parameters first, then output parameters, each in declaration order.
    /// </summary>
    internal void InitProcParams([In] string Name)
    {
      TGDSRecordSet RecordSet = new TGDSRecordSet();
      IntPtr RecBuf = IntPtr.Zero;
      object V = null;
      try
      {
        RecordSet.SetConnection(FConnection);
        RecordSet.SetTransaction(FTransaction);
        RecordSet.SetSQL("SELECT RDB$PARAMETER_NAME, RDB$PARAMETER_TYPE FROM RDB$PROCEDURE_PARAMETERS WHERE RDB$PROCEDURE_NAME = :NAME ORDER BY RDB$PARAMETER_TYPE, RDB$PARAMETER_NUMBER");
        // The name is normalised before binding so that it matches the stored procedure name.
        RecordSet.GetCommand().Params[0].SetValue(SQLInfo.NormalizeName(Name, false, true));
        RecordSet.Open();
        RecordSet.AllocRecBuf(ref RecBuf);
        try
        {
          // Existing parameters are replaced only after the query has opened.
          FParams.Clear();
          while (true)
          {
            RecordSet.GetNextRecord(RecBuf);
            if (RecordSet.Eof)
              break;
            TParamDesc Param = AddParam();
            RecordSet.GetFieldAsVariant(1, RecBuf, ref V);
            Param.SetName(Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Vcl.Units.Variants.VarToStr(V)));
            RecordSet.GetFieldAsVariant(2, RecBuf, ref V);
            // Type 0 is input and any other value output, so the ordering puts inputs first.
            if (Convert.ToInt32(V) == 0)
              Param.SetParamType(TParamDirection.pdInput);
            else
              Param.SetParamType(TParamDirection.pdOutput);
          }
        }
        finally
        {
          // The record buffer from AllocRecBuf is freed with FreeHGlobal even if reading fails.
          Marshal.FreeHGlobal(RecBuf);
        }
        RecordSet.Close();
      }
      finally
      {
        RecordSet.Free();
      }
    }

    public override TCursorState GetCursorState()
    {
      TCursorState Result = FCursorState;
      return Result;
    }

    /// <summary>
    /// Leaving an open cursor state for csPrepared or below closes the server cursor.
    /// </summary>
    public override void SetCursorState(TCursorState Value)
    {
      if (Value != FCursorState)
      {
        // The cursor is closed only when leaving an open-cursor state for csPrepared or lower,
        // with a live handle on a select.
        if (Value <= TCursorState.csPrepared && FCursorState >= TCursorState.csExecuted && GetStmtHandle() != IntPtr.Zero
          && (FSQLType == Devart.IbDac.SQL.isc_info_sql_stmt_select || FSQLType == Devart.IbDac.SQL.isc_info_sql_stmt_select_for_upd))
        {
          GDS.Busy();
          int Status = GDS.isc_dsql_free_statement(FStatusVector, FStmtHandle, Devart.IbDac.SQL.DSQL_close);
          GDS.Release();
          // Close errors are reported except when going to csInactive.
          if (Value != TCursorState.csInactive)
            Check(Status);
        }
        FCursorState = Value;
      }
    }

    public override bool SetProp(int Prop, [In] [Variant] object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        case 54:
          FDescribeParams = Convert.ToBoolean(Value);
          break;
        // This property can only be set; GetProp has no case for it, so a read falls through to
        // the base class.
        case IBCClassesUni.prParsedSQLType:
          FParsedSQLType = Convert.ToInt32(Value);
          break;
        case IBCClassesUni.prStreamedBlobs:
          FStreamedBlobs = Convert.ToBoolean(Value);
          break;
        case IBCClassesUni.prCacheBlobs:
          FCacheBlobs = Convert.ToBoolean(Value);
          break;
        case IBCClassesUni.prCacheArrays:
          FCacheArrays = Convert.ToBoolean(Value);
          break;
        default:
          // Unknown properties go to the base class, whose result is returned.
          Result = base.SetProp(Prop, Value);
          break;
      }
      return Result;
    }

    public override bool GetProp(int Prop, [Variant] ref object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        // Rows changed by the last InternalExecute.
        case 13:
          Value = FRowsAffected;
          break;
        case 54:
          Value = FDescribeParams;
          break;
        case IBCClassesUni.prStreamedBlobs:
          Value = FStreamedBlobs;
          break;
        case IBCClassesUni.prCacheBlobs:
          Value = FCacheBlobs;
          break;
        case IBCClassesUni.prCacheArrays:
          Value = FCacheArrays;
          break;
        default:
          Result = base.GetProp(Prop, ref Value);
          break;
      }
      return Result;
    }
  }
}
