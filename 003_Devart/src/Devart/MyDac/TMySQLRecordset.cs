/*
 * Runs a MySQL query through a command object and turns the result rows into fixed-size record
 * buffers held in blocks. Preparing, executing and InternalInitFields settle CommandType and build
 * field descriptors from the result metadata. Fetch then reads up to FFetchRows rows per call
 * through one of three row readers, chosen by whether the statement is prepared and which API
 * object the connection uses. FreeResult and DrainResults consume the rest of a result and step
 * through later results of a batch, keeping FOpenNextState, FSQLResultNext and FRowsAffectedNext
 * in step with the command. For lazy fetching, a second connection may run the query and is handed
 * back or freed once the results are done, while static helpers decode text or binary values into
 * the record layout that SetFieldSize defines.
 */
#pragma warning disable 109
using Devart.Dac;

namespace Devart.MyDac {

  [Elrevia.Delphi.TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
  public partial class TMySQLRecordset : TCRRecordSet {

    /// <summary>
    /// FIsClient41, FUseUnicode, FOptimizedBigInt, FNullForZeroDelphiDate, FServerPrimaryVer and
    /// FServerMinorVer cache connection settings. Each Get method below copies the value from
    /// FCommand.FConnection whenever both exist, and otherwise returns the copy from the last read.
    /// The values therefore stay usable after Disconnect, which calls every getter just before the
    /// base disconnect. Before any read with a connection attached, they keep their default of
    /// false or zero.
    /// </summary>
    internal bool FIsClient41;
    /// <summary>
    /// The result is always the cached field, so a read with no command or connection attached
    /// returns the value seen last instead of raising. IsClient41 gates the next-result handling in
    /// FreeResult.
    /// </summary>
    internal bool GetIsClient41() {
      if ((this.FCommand != null) && (this.FCommand.FConnection != null))
        this.FIsClient41 = this.FCommand.FConnection.IsClient41;
      bool Result = this.FIsClient41;
      return Result;
    }

    internal bool FUseUnicode;
    /// <summary>
    /// UseUnicode drives several choices in this class: UTF-8 decoding of names in FillFieldDesc,
    /// dividing byte lengths by three in GetFieldLengthInChars, Unicode blobs in CreateBlob and
    /// CreateComplexFields, and whether GetValueLength clamps a value to the field length.
    /// </summary>
    internal bool GetUseUnicode() {
      if ((this.FCommand != null) && (this.FCommand.FConnection != null))
        this.FUseUnicode = this.FCommand.FConnection.FUseUnicode;
      bool Result = this.FUseUnicode;
      return Result;
    }

    internal bool FOptimizedBigInt;
    /// <summary>
    /// Passed on to ConvertMySQLTypeToInternalFormat by DefineFieldType, where it takes part in
    /// choosing a column's internal type.
    /// </summary>
    internal bool GetOptimizedBigInt() {
      if ((this.FCommand != null) && (this.FCommand.FConnection != null))
        this.FOptimizedBigInt = this.FCommand.FConnection.FOptimizedBigInt;
      bool Result = this.FOptimizedBigInt;
      return Result;
    }

    internal bool FNullForZeroDelphiDate;
    /// <summary>
    /// Consulted while decoding dates: when set, a decoded value whose numeric form is exactly 0 is
    /// stored as null instead of as a date-time.
    /// </summary>
    internal bool GetNullForZeroDelphiDate() {
      if ((this.FCommand != null) && (this.FCommand.FConnection != null))
        this.FNullForZeroDelphiDate = this.FCommand.FConnection.FNullForZeroDelphiDate;
      bool Result = this.FNullForZeroDelphiDate;
      return Result;
    }

    internal int FServerPrimaryVer;
    /// <summary>
    /// The major server version takes part in several choices: decimal columns become type 27 from
    /// version 5 in GetCorrectedDataType, the version-4 check in InternalInitFields, column widths
    /// in DefineFieldType, and whether ParseTableNames registers unknown tables as views.
    /// </summary>
    internal int GetServerPrimaryVer() {
      if ((this.FCommand != null) && (this.FCommand.FConnection != null))
        this.FServerPrimaryVer = this.FCommand.FConnection.FServerPrimaryVer;
      int Result = this.FServerPrimaryVer;
      return Result;
    }

    internal int FServerMinorVer;
    /// <summary>
    /// Read together with ServerPrimaryVer in DefineFieldType to pick version-specific column
    /// widths, such as the 4.0 and 5.0 cases.
    /// </summary>
    internal int GetServerMinorVer() {
      if ((this.FCommand != null) && (this.FCommand.FConnection != null))
        this.FServerMinorVer = this.FCommand.FConnection.FServerMinorVer;
      int Result = this.FServerMinorVer;
      return Result;
    }

    /// <summary>
    /// Overload for API calls that return a handle: a zero value counts as failure and makes the
    /// connection raise its error for this component, while any other value returns quietly.
    /// </summary>
    protected internal virtual void Check(nint @Status) {
      // The connection is a precondition of all three Check overloads, enforced only by this
      // assertion.
      if (this.FCommand.FConnection == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3769);
      if (@Status == System.IntPtr.Zero)
        this.FCommand.FConnection.MySQLError(this.Component);
    }

    /// <summary>
    /// Overload for API calls that return a status: zero is success, and any other value, positive
    /// or negative, raises the connection's error. QuerySwapConnection uses it on the ping result,
    /// and FreeResult uses it on a positive next-result code.
    /// </summary>
    protected internal virtual void Check(int @Status) {
      if (this.FCommand.FConnection == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3776);
      if (@Status != 0)
        this.FCommand.FConnection.MySQLError(this.Component);
    }

    /// <summary>
    /// Overload for calls whose return value alone does not show failure, such as a row fetch that
    /// returns nothing at the end of a result. The connection inspects its own error state instead.
    /// </summary>
    protected internal virtual void Check() {
      if (this.FCommand.FConnection == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3783);
      this.FCommand.FConnection.Check(this.Component);
    }

    /// <summary>
    /// Typed view of the base class's command, set only through SetCommand. All MySQL-specific code
    /// below goes through it rather than through the base reference.
    /// </summary>
    protected internal TMySQLCommand FCommand;
    /// <summary>
    /// Non-null only while a second connection runs this record set's query. It then holds the
    /// connection the command started with, and FCommand.FConnection holds the extra one.
    /// ReleaseSwapConnection puts the original back and clears this field.
    /// </summary>
    protected internal TMySQLConnection FConnectionSwap;
    protected internal bool FNullForZeroDate;
    protected internal bool FFieldsAsString;
    protected internal bool FEnableBoolean;
    protected internal bool FBinaryAsString;
    /// <summary>
    /// Progress of a prepared-statement fetch. ExecCommand sets fsBOF, AllocFetchBlock moves it to
    /// fsMiddle, and the bound or direct row readers set fsEof when no rows remain, after which
    /// Fetch returns false.
    /// </summary>
    protected internal TMySQLFetchState FFetchState;
    /// <summary>
    /// One bind entry per field, used only for prepared statements outside the direct API.
    /// FreeResult empties it and AllocFetchBlock rebuilds it.
    /// </summary>
    protected internal MYSQL_BIND[] FFetchBnd;
    /// <summary>
    /// FFetchBlock is the address of the pinned FFetchBlockArr. Its first FFetchBlockSize bytes
    /// hold, for every fetch-block field, a four-byte length word followed by value space.
    /// FFetchBlockGC is the pin handle that FreeFetchBlock releases.
    /// </summary>
    protected internal nint FFetchBlock;
    protected internal int FFetchBlockSize;
    protected internal byte[] FFetchBlockArr;
    protected internal System.Runtime.InteropServices.GCHandle FFetchBlockGC;
    /// <summary>
    /// Staging buffer of RecordSize bytes used by FetchRowValues. Values are written at each
    /// field's Offset, and the whole buffer is then copied into the record slot.
    /// </summary>
    protected internal byte[] FFetchBuf;
    /// <summary>
    /// One indicator byte per field, where 1 means null; SetNulls copies it into the record after
    /// DataSize. InitFieldDefs empties it, and Fetch sizes it to the field count on its next call.
    /// </summary>
    protected internal byte[] FNulls;
    /// <summary>
    /// Per-field value lengths of the current row, refilled before each row is decoded and read by
    /// the Read helpers.
    /// </summary>
    protected internal int[] FValueBuffLen;
    protected internal bool FCreateConnection;
    /// <summary>
    /// Position in the chain of results: osNotChecked before execution, osMoreResults while further
    /// results may follow, osNoMoreResults once the chain is finished, and osError after a failed
    /// advance. GetProp reports whether it is osMoreResults.
    /// </summary>
    protected internal TMyOpenNextState FOpenNextState;
    /// <summary>
    /// A result already obtained by FreeResult but not yet made current. ExecCommand,
    /// InternalInitFields and DrainResults move it, with FRowsAffectedNext, into the command and
    /// then clear it.
    /// </summary>
    protected internal object FSQLResultNext;
    protected internal int FRowsAffectedNext;
    /// <summary>
    /// Set by InternalInitFields for an executed cursor on a swapped connection. When true,
    /// FreeResult may end a lazily fetched result early by killing the extra connection's query
    /// instead of reading every remaining row.
    /// </summary>
    protected internal bool FIsCanFastClose;
    /// <summary>
    /// Set through SetProp. When true, ParseTableNames also looks for the handler lexem, and
    /// CanDisconnect requires 4.1 support on both client and server.
    /// </summary>
    protected internal bool FUseHandler;

    /// <summary>
    /// Commands built here always request a result set. The command is installed through SetCommand
    /// so that FCommand is set as well as the base reference.
    /// </summary>
    protected internal override void CreateCommand() {
      TMySQLCommand Command;
      Command = new TMySQLCommand();
      Command.FRequestResultset = true;
      this.SetCommand(Command);
    }

    /// <summary>
    /// FCommand becomes null if the value is not a TMySQLCommand, while the base class still keeps
    /// the command.
    /// </summary>
    protected internal override void SetCommand(TCRCommand @Value) {
      base.SetCommand(@Value);
      this.FCommand = @Value as TMySQLCommand;
    }

    /// <summary>
    /// For lazy fetching with a separate connection allowed, the swap happens before the base
    /// prepare, so the statement is prepared on the connection that will run it.
    /// </summary>
    protected internal override void InternalPrepare() {
      if ((!this.FFetchAll) && this.FCreateConnection)
        this.QuerySwapConnection();
      try {
        base.InternalPrepare();
        if (this.FCommand.Fstmt == null)
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3936);
        // A statement with at least one result column is treated as a cursor and anything else as
        // a plain statement. The metadata result is then kept on the command for InitFieldDefs.
        if (this.FCommand.FConnection.MySQLAPI.mysql_stmt_field_count(this.FCommand.Fstmt) > (uint)(0))
          this.CommandType = TCommandType.ctCursor;
        else
          this.CommandType = TCommandType.ctStatement;
        this.FCommand.FSQLResult = this.FCommand.FConnection.FMySQLAPI.mysql_stmt_result_metadata(this.FCommand.Fstmt);
      } catch (System.Exception) {
        this.InternalUnPrepare();
        throw;
      }
    }

    protected internal override void InternalUnPrepare() {
      // The finally block runs even when the base unprepare fails. The cursor is always left
      // inactive, the command type unknown, and any swapped connection returned with its open
      // transaction committed.
      try {
        if ((this.FCommand.FSQLResult != null) && (this.FCommand.Fstmt != null))
          this.FCommand.FSQLResult = null;
        base.InternalUnPrepare();
      } finally {
        this.FCommand.SetCursorState(TCursorState.csInactive);
        this.CommandType = TCommandType.ctUnknown;
        this.ReleaseSwapConnection(false);
      }
    }

    /// <summary>
    /// If opening fails, the current result is finished without moving on to the next one, so a
    /// half-opened result does not stay pending before the exception is rethrown.
    /// </summary>
    protected internal override void InternalOpen(bool @DisableInitFields = false) {
      try {
        base.InternalOpen(@DisableInitFields);
      } catch (System.Exception) {
        this.FreeResult(false, true);
        throw;
      }
    }

    protected internal override void InternalClose() {
      // With FFetchAll every result of the batch is consumed. Otherwise only the current result is
      // read to its end and the next one is requested, which is usually where a swapped connection
      // is released.
      if (this.FFetchAll)
        this.DrainResults();
      else
        this.FreeResult(true, true);
      this.FreeFetchBlock();
      // Closing also makes the cursor inactive. The command type survives only while the statement
      // stays prepared, because InternalPrepare settled it.
      if (this.FCommand != null)
        this.FCommand.FCursorState = TCursorState.csInactive;
      if (!this.Prepared)
        this.CommandType = TCommandType.ctUnknown;
      // The per-table maximum timestamp that UpdateMaxTimestamp gathers during fetching is reset
      // to 0 for every timestamp field tied to a table. The cast relies on GetFieldDescType
      // creating TMySQLFieldDesc for every field.
      for (int i = 0; i < this.Fields.Count; i++) {
        TMySQLFieldDesc FFieldDesc;
        FFieldDesc = this.Fields[i] as TMySQLFieldDesc;
        if ((FFieldDesc.MySQLType == TMySqlFieldType.mtTimestamp)
          && (FFieldDesc.TableInfo != null))
          (FFieldDesc.TableInfo as TMyTableInfo).FMaxTimestamp = ((Elrevia.Delphi.TDateTime)(0));
      }
      base.InternalClose();
    }

    protected internal void QuerySwapConnection() {
      // Runs only when the query has not been executed yet and no swap is in place, so repeated
      // calls do nothing. The original connection is pinged with the command timeout first, and a
      // nonzero ping result raises through Check before anything changes.
      if ((this.FCommand.GetCursorState() != TCursorState.csExecuted) && (this.FConnectionSwap == null)) {
        if (this.FConnectionSwap != null)
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3974);
        if (this.FCommand.FConnection == null)
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3975);
        this.FCommand.FConnection.FMySQLAPI.SetTimeout(this.FCommand.FConnection.FMySQL, this.FCommand.FCommandTimeout);
        this.Check(this.FCommand.FConnection.FMySQLAPI.mysql_ping(this.FCommand.FConnection.FMySQL));
        // From here FConnectionSwap holds the user's connection and the command gets another one.
        // It comes either from the get callback, which must be paired with a return callback, or
        // as a new TMySQLConnection given the original through Assign, in which case no return
        // callback may be set.
        this.FConnectionSwap = this.FCommand.FConnection;
        this.FCommand.FConnection = null;
        if (this.FConnectionSwap.FGetMySQLConnection != null) {
          if (this.FConnectionSwap.FReturnMySQLConnection == null)
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3984);
          this.FCommand.FConnection = this.FConnectionSwap.FGetMySQLConnection();
        } else {
          if (this.FConnectionSwap.FReturnMySQLConnection != null)
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3989);
          this.FCommand.FConnection = new TMySQLConnection();
          this.FCommand.FConnection.Assign(this.FConnectionSwap);
        }
        // The new connection joins a transaction only by starting its own when the original is
        // inside one, and ReleaseSwapConnection commits it later. Marking it Additional sets it
        // apart from the user's connection.
        this.FCommand.FConnection.Connect("");
        if (this.FConnectionSwap.GetInternalTransaction().GetInTransaction())
          this.FCommand.FConnection.GetInternalTransaction().StartTransaction();
        this.FCommand.FConnection.Additional = true;
      }
    }

    /// <summary>
    /// Does nothing unless a swap is in place. ForbidQueries is true after FreeResult has sent a
    /// KILL for the extra connection's thread: no commit is attempted, and a pooled connection is
    /// returned marked invalid. Without a return callback, the extra connection is disconnected and
    /// freed.
    /// </summary>
    protected internal void ReleaseSwapConnection(bool @ForbidQueries = false) {
      if ((this.FConnectionSwap != null) && (this.FCommand != null)) {
        if (this.FCommand.FConnection != null) {
          if (this.FCommand.FConnection.GetInternalTransaction().GetInTransaction() && !@ForbidQueries)
            this.FCommand.FConnection.GetInternalTransaction().Commit();
          this.FCommand.FConnection.Additional = true;
          if (this.FConnectionSwap.FReturnMySQLConnection != null) {
            this.FCommand.FConnection.IsValid = !@ForbidQueries;
            this.FConnectionSwap.FReturnMySQLConnection(this.FCommand.FConnection);
          } else {
            this.FCommand.FConnection.Disconnect();
            object FreeAndNil1 = this.FCommand.FConnection;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FreeAndNil1);
            this.FCommand.FConnection = FreeAndNil1 as TMySQLConnection;
          }
        }
        // Runs even when the extra connection was already gone, so the command always ends up back
        // on its original connection and the swap field is cleared.
        this.FCommand.FConnection = this.FConnectionSwap;
        this.FConnectionSwap = null;
      }
    }

    /// <summary>
    /// Finishes the current result and can move the batch forward. TryToFinishFetch decides whether
    /// the remaining rows are read off the wire on the normal path. TryGetNextResult decides
    /// whether the next result of a multi-statement batch is fetched into FSQLResultNext. In every
    /// case, the outer finally moves a fetching cursor to csFetched.
    /// </summary>
    protected internal void FreeResult(bool @TryGetNextResult, bool @TryToFinishFetch) {
      try {
        int RetCode;
        bool ClosingConnection;
        bool KillQueryExecuted = false;
        // The bind array is dropped first, so a later prepared fetch must rebuild it through
        // AllocFetchBlock.
        this.FFetchBnd = new MYSQL_BIND[0];
        // Prepared statements only drain their remaining rows here and then return, so the
        // multi-result and swap handling below never runs for them. Status codes 100 and 101 end
        // the loop. Each status, starting with the statement's error number, goes through
        // CheckStmt before the next fetch.
        if (this.Prepared) {
          if (this.CommandType == TCommandType.ctCursor) {
            RetCode = (int)this.FCommand.FConnection.FMySQLAPI.mysql_stmt_errno(this.FCommand.Fstmt);
            do {
              this.FCommand.CheckStmt(RetCode);
              // Only the client and embedded API objects use the plain statement fetch. Any other
              // API object uses the variant that also returns the row, which is discarded here.
              if (object.Equals(this.FCommand.FConnection.FMySQLAPI, Devart.MyDac.Units.MySqlApiUni.MyAPIClient) || object.Equals(this.FCommand.FConnection.FMySQLAPI, Devart.MyDac.Units.MySqlApiUni.MyAPIEmbedded))
                RetCode = this.FCommand.FConnection.FMySQLAPI.mysql_stmt_fetch(this.FCommand.Fstmt);
              else {
                object Row;
                RetCode = this.FCommand.FConnection.FMySQLAPI._mysql_stmt_fetch(this.FCommand.Fstmt, out Row);
              }
            } while ((RetCode != 100) && (RetCode != 101));
          }
          return;
        }
        ClosingConnection = false;
        // Without a command, connection, API object or connection handle there is nothing to read,
        // so the chain is marked finished and the cursor is made inactive.
        if (((((this.FCommand == null) || (this.FCommand.FConnection == null)) || (this.FCommand.FConnection.FMySQLAPI == null)) || (this.FCommand.FConnection.FMySQL == null))) {
          this.FOpenNextState = TMyOpenNextState.osNoMoreResults;
          this.CommandType = TCommandType.ctUnknown;
          if (this.FCommand != null)
            this.FCommand.FCursorState = TCursorState.csInactive;
        } else if (this.FCommand.FSQLResult != null) {
          if (this.FCommand == null)
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4086);
          if (this.FCommand.FConnection == null)
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4087);
          // On the normal path the rest of the result is read and discarded row by row, first
          // breaking a running execution if a fetch break is pending. The fast path below is taken
          // only for lazy fetching on a swapped connection with FIsCanFastClose set.
          if ((this.FFetchAll) || (!this.FCreateConnection) || !this.FIsCanFastClose) {
            if (@TryToFinishFetch) {
              if (this.FWaitForFetchBreak) {
                // Executing is raised around BreakExec and lowered again in finally, even if the
                // break fails.
                this.FCommand.Executing = true;
                try {
                  this.FCommand.BreakExec();
                } finally {
                  this.FCommand.Executing = false;
                }
              }
              while (this.FCommand.FConnection.FMySQLAPI._mysql_fetch_row(this.FCommand.FSQLResult) != null) { }
            }
          } else {
            // A fast close requires a swap, because the KILL below is sent through the original
            // connection.
            if (this.FConnectionSwap == null)
              Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4107);
            // RetCode is reused as a countdown, so at most FFetchRows more rows are read normally.
            // For example, with FFetchRows at 25, a result with 10 rows left simply ends. One with
            // 1000 rows left gets a KILL after the 25th row, and the rest is then drained.
            RetCode = this.FFetchRows;
            while (this.FCommand.FConnection.FMySQLAPI._mysql_fetch_row(this.FCommand.FSQLResult) != null) {
              RetCode = RetCode - 1;
              if (RetCode == 0) {
                Elrevia.Delphi.AnsiString KillQuery = default(Elrevia.Delphi.AnsiString);
                // The statement names the extra connection's own thread id and runs on
                // FConnectionSwap, because the extra connection is busy streaming this result.
                KillQuery.Data = StrToAnsi("KILL " + Elrevia.Vcl.Units.SysUtils.IntToStr((long)(ulong)this.FCommand.FConnection.FMySQLAPI.mysql_thread_id(this.FCommand.FConnection.MySQL)));
                this.FConnectionSwap.FMySQLAPI.mysql_real_query(this.FConnectionSwap.FMySQL, KillQuery, (uint)((KillQuery.Data != null) ? KillQuery.Data.Length : 0));
                // Remembered so that ReleaseSwapConnection neither commits on the connection whose
                // query was killed nor returns it as valid.
                KillQueryExecuted = true;
                while (this.FCommand.FConnection.FMySQLAPI._mysql_fetch_row(this.FCommand.FSQLResult) != null) { }
                break;
              }
            }
          }
          // Another result can follow only with 4.1 client support and when the connection reports
          // more results. Otherwise the chain ends here: the swap is released at once, and
          // ClosingConnection keeps the next-result step below from running.
          if ((this.IsClient41) && (this.FCommand.FConnection.FMySQLAPI.mysql_more_results(this.FCommand.FConnection.MySQL) != 0))
            this.FOpenNextState = TMyOpenNextState.osMoreResults;
          else {
            this.FOpenNextState = TMyOpenNextState.osNoMoreResults;
            ClosingConnection = true;
            this.ReleaseSwapConnection(KillQueryExecuted);
          }
          // The result handle is freed only after the more-results check has run.
          this.FCommand.FConnection.FMySQLAPI.mysql_free_result(this.FCommand.FSQLResult);
          this.FCommand.FSQLResult = null;
        } else if (this.FOpenNextState != TMyOpenNextState.osNoMoreResults) {
          if (((this.FSQLResultNext != null) || (this.FCommand.FSQLResult == null)))
            this.FOpenNextState = TMyOpenNextState.osMoreResults;
        }
        // The next result is fetched only when all of these hold: the connection was not just
        // released above, the caller asked for it, the chain is not finished, and the client
        // supports 4.1.
        if (!(ClosingConnection || !@TryGetNextResult || (this.FOpenNextState == TMyOpenNextState.osNoMoreResults) || !this.IsClient41)) {
          try {
            // -2 marks the first pass, on which the previous row count comes from the command. On
            // later passes it comes from the count computed in the pass before, so each result's
            // affected-row count moves one step along.
            this.FRowsAffectedNext = -2;
            while (this.FSQLResultNext == null) {
              // The return value is narrowed to a signed byte so that its sign picks the branch:
              // positive is an error, zero means another result exists, and negative means none.
              RetCode = (sbyte)this.FCommand.FConnection.FMySQLAPI.mysql_next_result(this.FCommand.FConnection.FMySQL);
              // The error state is recorded and the cursor closed before Check raises, so callers
              // find a consistent state after the exception.
              if (RetCode > 0) {
                this.FOpenNextState = TMyOpenNextState.osError;
                this.FCommand.FCursorState = TCursorState.csInactive;
                this.CommandType = TCommandType.ctUnknown;
                this.Check(RetCode);
              } else if (RetCode == 0)
                this.FOpenNextState = TMyOpenNextState.osMoreResults;
              else
                this.FOpenNextState = TMyOpenNextState.osNoMoreResults;
              if (this.FRowsAffectedNext == -2)
                this.FCommand.FRowsAffectedPrev = this.FCommand.FRowsAffected;
              else
                this.FCommand.FRowsAffectedPrev = this.FRowsAffectedNext;
              this.FRowsAffectedNext = this.FCommand.CalcRowsAffected();
              try {
                // A result is requested for each statement. It can be null for a statement without
                // rows, and the loop then continues while more results are reported. If Check
                // raises, a result already obtained is freed before the exception goes on.
                this.FSQLResultNext = this.FCommand.FConnection.FMySQLAPI.mysql_use_result(this.FCommand.FConnection.FMySQL);
                this.Check();
              } catch (System.Exception E) {
                Elrevia.Delphi.Units.System.ExceptObject = E;
                if (this.FSQLResultNext != null) {
                  this.FCommand.FConnection.FMySQLAPI.mysql_free_result(this.FSQLResultNext);
                  this.FSQLResultNext = null;
                }
                throw;
              }
              // The loop stops once a result is held or the chain has ended.
              if (this.FOpenNextState != TMyOpenNextState.osMoreResults)
                break;
            }
          } finally {
            // Runs on every exit, including an exception. Once no further result is pending, the
            // swapped connection is handed back, without a commit if a KILL was sent.
            if (this.FOpenNextState != TMyOpenNextState.osMoreResults)
              this.ReleaseSwapConnection(KillQueryExecuted);
          }
        }
      } finally {
        if (this.FCommand != null) {
          if (((this.FCommand.GetCursorState() == TCursorState.csFetching) || (this.FCommand.GetCursorState() == TCursorState.csFetchingAll)))
            this.FCommand.SetCursorState(TCursorState.csFetched);
        }
      }
    }

    /// <summary>
    /// Consumes every remaining result. Each pass finishes the current result, promotes whatever
    /// FreeResult left in FSQLResultNext (possibly null) together with its row count, and repeats
    /// while more results are reported. InternalClose calls it for FFetchAll, and
    /// InternalInitFields calls it at its end.
    /// </summary>
    protected internal void DrainResults() {
      do {
        this.FreeResult(true, true);
        if (this.FCommand != null) {
          this.FCommand.FSQLResult = this.FSQLResultNext;
          this.FCommand.FRowsAffected = this.FRowsAffectedNext;
        }
        this.FSQLResultNext = null;
      } while (this.FOpenNextState == TMyOpenNextState.osMoreResults);
    }

    /// <summary>
    /// Builds the field descriptors. The SQL is scanned with a parser to set flags in ParseState
    /// for lexems that DefineFieldType and ParseTableNames react to; the lexem codes belong to
    /// TMyParser. ExplainStatement4 is looked for only on servers of major version 4 or lower.
    /// </summary>
    protected internal override void InternalInitFields() {
      StatementParseState ParseState = default(StatementParseState);
      string Statement = null;
      string CachedStatement = null;
      ParseState.Parser = new TMyParser(this.FCommand.SQL);
      ParseState.Parser.OmitBlank = false;
      ParseState.Parser.OmitComment = true;
      ParseState.Parser.ToBegin();
      ParseState.ShowStatement = ParseState.Parser.ToLexem(1015, false) != 0;
      ParseState.ExplainStatement4 = (this.ServerPrimaryVer <= 4);
      if (ParseState.ExplainStatement4) {
        ParseState.Parser.ToBegin();
        ParseState.ExplainStatement4 = (ParseState.Parser.ToLexem(1007, false) != 0);
        if (!ParseState.ExplainStatement4) {
          ParseState.Parser.ToBegin();
          ParseState.ExplainStatement4 = (ParseState.Parser.ToLexem(1006, false) != 0);
        }
      }
      try {
        // Cleared on every call, so only the cursor branch below can set it, and only for a
        // swapped connection.
        this.FIsCanFastClose = false;
        switch (this.CommandType) {
          // The statement has not run yet. Unless it is a stored procedure, ApplyLimitZero
          // rewrites it to return no rows; it is then executed to obtain metadata and restored
          // afterwards, so fields can be described without fetching data.
          case TCommandType.ctUnknown:
          {
            Statement = this.FCommand.SQL;
            CachedStatement = this.FCommand.FCachedSQL.Text;
            try {
              if (!this.FCommand.FStoredProc) {
                // Property 32 is set on the command only while the rewrite runs and is always
                // cleared in finally.
                this.FCommand.SetProp(32, true);
                try {
                  ApplyLimitZero(this, ref ParseState);
                } finally {
                  this.FCommand.SetProp(32, false);
                }
              }
              // Both result slots must be empty before the probe execution, because leftover
              // results would be mistaken for this statement's metadata.
              if (this.FCommand.FSQLResult != null)
                Elrevia.Delphi.Units.System.Assert(false, "FCommand.FSQLResult must be nil", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4885);
              if (this.FSQLResultNext != null)
                Elrevia.Delphi.Units.System.Assert(false, "FSQLResultNext must be nil", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4886);
              this.FOpenNextState = TMyOpenNextState.osNotChecked;
              this.FCommand.Execute(
                  1
              );
              // When the first statement of a batch returns no result set, the next one is made
              // current. A batch with an update followed by a query therefore still yields the
              // query's columns.
              if (this.FCommand.FSQLResult == null) {
                this.FreeResult(true, true);
                this.FCommand.FSQLResult = this.FSQLResultNext;
                this.FCommand.FRowsAffected = this.FRowsAffectedNext;
                this.FSQLResultNext = null;
              }
              if (this.FCommand.FSQLResult != null)
                InitFieldDefs(ref ParseState, this);
            } finally {
              // The probe's results are all drained, and the original SQL text and cached SQL are
              // put back even when describing fails.
              this.DrainResults();
              this.FCommand.SQL = Statement;
              this.FCommand.FCachedSQL.Text = CachedStatement;
            }
            break;
          }
          // The statement has already been executed, so the metadata comes from the open result.
          // On a swapped connection, a statement that contains lexem 138 with no ';' after it is
          // marked fast-closable for FreeResult.
          case TCommandType.ctCursor:
          {
            InitFieldDefs(ref ParseState, this);
            if (this.FConnectionSwap != null) {
              ParseState.Parser.ToBegin();
              if (ParseState.Parser.ToLexem(138, false) != 0)
                this.FIsCanFastClose = !ParseState.Parser.ToLexem(";");
            }
            break;
          }
        }
      } finally {
        // The parser is freed on every path, including when a branch raises.
        ParseState.Parser.Free();
      }
    }

    /// <summary>
    /// One indicator byte per field. GetNull, SetNull and SetNulls address them at DataSize +
    /// FieldNo - 1, so field 3 uses byte DataSize + 2.
    /// </summary>
    protected internal override ushort GetIndicatorSize() {
      ushort Result = this.FieldCount;
      return Result;
    }

    /// <summary>
    /// Type 5 stays as it is, except for decimal columns on servers of version 5 or later, which
    /// become 27, the type SetFieldSize sizes as a Currency. BindFetchBuffer, BindFetchField,
    /// AllocFetchBlock and FetchRecordValues all use this corrected type, so their block layout
    /// decisions agree.
    /// </summary>
    protected internal ushort GetCorrectedDataType(Devart.Dac.TFieldDesc FieldDesc) {
      ushort Result = FieldDesc.DataType;
      if (!(FieldDesc is TMySQLFieldDesc))
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5013);
      if (Result == 5) {
        TMySqlFieldType MySQLType = (FieldDesc as TMySQLFieldDesc).MySQLType;
        if ((MySQLType == TMySqlFieldType.mtDecimal) || (MySQLType == TMySqlFieldType.mtNewDecimal)) {
          if (this.ServerPrimaryVer >= 5)
            Result = 27;
        }
      }
      return Result;
    }

    /// <summary>
    /// Prepares the per-fetch storage. Unprepared statements and the direct API need only the
    /// RecordSize staging buffer. Other prepared statements get one bind entry per field, and
    /// fields that need the fetch block get a length word and value space inside one pinned byte
    /// array sized by BindFetchBuffer.
    /// </summary>
    protected internal unsafe void AllocFetchBlock() {
      this.FFetchState = TMySQLFetchState.fsMiddle;
      if (!this.Prepared || object.Equals(this.FCommand.FConnection.FMySQLAPI, Devart.MyDac.Units.MySqlApiDirectUni.MyAPIDirect))
        System.Array.Resize(ref this.FFetchBuf, this.RecordSize);
      else {
        int FieldCount = this.FFields.Count;
        if (FieldCount != 0) {
          System.Array.Resize(ref this.FFetchBnd, FieldCount);
          // The bind entries are zeroed through the array's pinned address; the field count times
          // sizeof(MYSQL_BIND) covers the whole array.
          Devart.Dac.Units.MemUtils.FillChar(System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(this.FFetchBnd, 0), FieldCount * sizeof(MYSQL_BIND), 0);
          // BindFetchBuffer moves FFetchBlockSize past each fetch-block field and leaves that
          // field's start offset in its buffer member instead of an address.
          this.FFetchBlockSize = 0;
          for (int i = 0; i < FieldCount; i++)
            BindFetchBuffer(this, this.FFields[i], ref this.FFetchBnd[i]);
          System.Array.Resize(ref this.FFetchBlockArr, this.FFetchBlockSize);
          // Pinning keeps the array from moving while the native library writes into it. The
          // handle stays alive until FreeFetchBlock.
          this.FFetchBlockGC = System.Runtime.InteropServices.GCHandle.Alloc(this.FFetchBlockArr, System.Runtime.InteropServices.GCHandleType.Pinned);
          this.FFetchBlock = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(this.FFetchBlockArr, 0);
          // Now that the block exists, offsets become addresses: the length word sits at the
          // offset and the value four bytes later. For example, a field whose offset is 40 gets
          // its length at FFetchBlock + 40 and its data at FFetchBlock + 44.
          for (int i = 0; i < FieldCount; i++) {
            if (Devart.MyDac.Units.MyClassesUni.IsNeedFetchBlock(this.GetCorrectedDataType(this.FFields[i]))) {
              this.FFetchBnd[i].length = Devart.Dac.Units.MemUtils.PtrOffset(this.FFetchBlock, (int)this.FFetchBnd[i].buffer);
              this.FFetchBnd[i].buffer = Devart.Dac.Units.MemUtils.PtrOffset(this.FFetchBlock, (int)this.FFetchBnd[i].buffer + 4);
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads up to FFetchRows rows into one block and returns whether any row was obtained.
    /// FetchNextRowBuffered serves unprepared statements, FetchNextRowPrepared the direct API, and
    /// FetchNextRowBound other prepared statements. A reader that reaches the end also finishes the
    /// result through FreeResult.
    /// </summary>
    protected internal override bool Fetch(bool FetchBack = false) {
      RowFetchState RowState = default(RowFetchState);
      // Fetching when there are no fields is an error: the result is finished first and
      // DatabaseError raises. Otherwise the null indicators are sized once for each set of fields.
      if (this.Fields.Count == 0) {
        this.FreeResult(false, true);
        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.MyDac.Units.MyConstsUni), "Devart.MyDac.MyConstsUni:SNoResultSet"), null);
      } else if ((this.FNulls == null) || (this.FNulls.Length == 0))
        System.Array.Resize(ref this.FNulls, this.Fields.Count);
      bool Result = false;
      // An inactive or fully fetched cursor yields false without touching the connection.
      switch (this.FCommand.GetCursorState()) {
        case TCursorState.csInactive:
        case TCursorState.csFetched:
          break;
        default:
          // A prepared statement has rows until its fetch state is fsEof; an unprepared one has
          // rows while the command still holds a result.
          if (this.Prepared)
            Result = this.FFetchState != TMySQLFetchState.fsEof;
          else
            Result = this.FCommand.FSQLResult != null;
          if (Result) {
            if ((byte)this.FCommand.GetCursorState() < (byte)TCursorState.csExecuted)
              Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 7323);
            // The first fetch after execution moves the cursor to csFetching, and FreeResult later
            // moves it to csFetched.
            if (this.FCommand.GetCursorState() == TCursorState.csExecuted)
              this.FCommand.SetCursorState(TCursorState.csFetching);
            bool Cancel;
            // A handler can cancel the fetch, which then returns false without reading.
            this.DoBeforeFetch(out Cancel);
            if (Cancel)
              Result = false;
            else {
              try {
                RowState.pHBlock = (Devart.Dac.PBlockHeader)System.IntPtr.Zero;
                nint pData = System.IntPtr.Zero;
                RowState.RowsObtained = 0;
                try {
                  // For unprepared statements this runs on every call and only resizes the staging
                  // buffer. Prepared statements build their binds once, at fsBOF.
                  if (!this.Prepared || (this.FFetchState == TMySQLFetchState.fsBOF))
                    this.AllocFetchBlock();
                  // Text values use '.' as the decimal separator. When the locale uses a different
                  // one, the decimal readers replace it before parsing.
                  RowState.CorrectDecimalSeparator = Elrevia.Vcl.Units.SysUtils.DecimalSeparator != ".";
                  RowState.API = this.FCommand.FConnection.FMySQLAPI;
                  // The loop stops early as soon as a reader reports no row.
                  for (int i = 0; i < this.FFetchRows; i++) {
                    bool Fetched;
                    if (!this.Prepared)
                      Fetched = FetchNextRowBuffered(this, ref RowState, ref pData);
                    else if (object.Equals(this.FCommand.FConnection.FMySQLAPI, Devart.MyDac.Units.MySqlApiDirectUni.MyAPIDirect))
                      Fetched = FetchNextRowPrepared(ref RowState, this, ref pData);
                    else
                      Fetched = FetchNextRowBound(ref RowState, this, ref pData);
                    if (!Fetched)
                      break;
                  }
                  // pData stays zero only if no row was stored, because every reader that returns
                  // true has pointed it at a record slot.
                  Result = pData != System.IntPtr.Zero;
                  // A block that received rows becomes part of the data set; an allocated block
                  // without rows is released.
                  if ((nint)RowState.pHBlock != System.IntPtr.Zero) {
                    if (Result)
                      this.CreateBlockStruct(RowState.pHBlock, RowState.RowsObtained, FetchBack);
                    else
                      this.BlockMan.FreeBlock(RowState.pHBlock);
                  }
                  // A stored procedure whose call returned exactly one row and that has parameters
                  // gets its output values from that row.
                  if (Result && this.FCommand.FStoredProc && (this.RecordCount == 1) && (this.FCommand.Params.Count > 0))
                    ApplyOutputParams(this);
                  if (!Result)
                    this.FreeFetchBlock();
                } catch (System.Exception) {
                  this.FreeFetchBlock();
                  this.FreeResult(false, false);
                  this.FEOF = true;
                  throw;
                }
              } finally {
                // The after-fetch notification runs whether or not reading succeeded.
                this.DoAfterFetch();
              }
            }
          }
          break;
      }
      return Result;
    }

    /// <summary>
    /// Works when nothing is allocated: the pin handle is freed only if it is allocated, and all
    /// sizes and buffers are reset to empty so the next fetch allocates again.
    /// </summary>
    protected internal void FreeFetchBlock() {
      this.FFetchBlockSize = 0;
      this.FFetchBuf = new byte[0];
      if ((System.IntPtr)this.FFetchBlockGC != System.IntPtr.Zero)
        this.FFetchBlockGC.Free();
      this.FFetchBlockArr = new byte[0];
      this.FFetchBlock = System.IntPtr.Zero;
    }

    /// <summary>
    /// These read-only properties only call the matching Get method, so each read also refreshes
    /// the cache from the connection.
    /// </summary>
    protected internal bool IsClient41 {
      get {
        bool Result = this.GetIsClient41();
        return Result;
      }
    }

    protected internal bool UseUnicode {
      get {
        bool Result = this.GetUseUnicode();
        return Result;
      }
    }

    protected internal bool OptimizedBigInt {
      get {
        bool Result = this.GetOptimizedBigInt();
        return Result;
      }
    }

    protected internal bool NullForZeroDelphiDate {
      get {
        bool Result = this.GetNullForZeroDelphiDate();
        return Result;
      }
    }

    protected internal int ServerPrimaryVer {
      get {
        int Result = this.GetServerPrimaryVer();
        return Result;
      }
    }

    protected internal int ServerMinorVer {
      get {
        int Result = this.GetServerMinorVer();
        return Result;
      }
    }

    /// <summary>
    /// Defaults: zero dates read as null, 25 rows per Fetch and per block, booleans and
    /// binary-as-string enabled, and a separate connection allowed for lazy fetching.
    /// </summary>
    public TMySQLRecordset() {
      this.FNullForZeroDate = true;
      this.FFetchRows = 25;
      this.FEnableBoolean = true;
      this.FBinaryAsString = true;
      this.FCreateConnection = true;
      this.FUseHandler = false;
    }

    /// <summary>
    /// Every field descriptor this record set creates is a TMySQLFieldDesc. The casts in
    /// InternalClose, FetchRowValues and the date readers depend on this.
    /// </summary>
    public override Devart.Dac.TFieldDesc.FieldDescFactory GetFieldDescType() {
      Devart.Dac.TFieldDesc.FieldDescFactory Result = TMySQLFieldDesc.FieldDescFactory.Instance;
      return Result;
    }

    /// <summary>
    /// Describing fields may execute the statement through the ctUnknown branch of
    /// InternalInitFields. If the cursor was at most prepared beforehand, it is put back to
    /// inactive with an unknown command type, even when describing fails.
    /// </summary>
    public override void ExplicitInitFields() {
      bool ResetState = (byte)this.GetCommand().GetCursorState() <= (byte)TCursorState.csPrepared;
      try {
        base.ExplicitInitFields();
      } finally {
        if (ResetState) {
          this.GetCommand().SetCursorState(TCursorState.csInactive);
          this.CommandType = TCommandType.ctUnknown;
        }
      }
    }

    /// <summary>
    /// Resets the result chain, swaps connections for lazy fetching, and lets the base execute.
    /// Afterwards the command type follows from whether a result exists, and the cursor stays
    /// active only for a cursor.
    /// </summary>
    public override void ExecCommand() {
      try {
        this.FOpenNextState = TMyOpenNextState.osNotChecked;
        try {
          if (!this.FFetchAll && this.FCreateConnection)
            this.QuerySwapConnection();
          base.ExecCommand();
          // With FOpenNext set and no type known yet, the result waiting in FSQLResultNext becomes
          // current. Otherwise a prepared statement is set to fsBOF, so its first Fetch allocates
          // the bind block.
          if (this.FCommand.FOpenNext && (this.CommandType == TCommandType.ctUnknown)) {
            this.FCommand.FSQLResult = this.FSQLResultNext;
            this.FCommand.FRowsAffected = this.FRowsAffectedNext;
            this.FSQLResultNext = null;
          } else if (this.Prepared)
            this.FFetchState = TMySQLFetchState.fsBOF;
        } catch (System.Exception) {
          // On failure the result is finished without moving to the next one, and the extra
          // connection is returned with its transaction committed, before the error propagates.
          this.FreeResult(false, true);
          this.ReleaseSwapConnection(false);
          throw;
        }
        if (this.FCommand.FSQLResult != null) {
          this.CommandType = TCommandType.ctCursor;
          this.FCommand.SetCursorState(TCursorState.csExecuted);
        } else if (!this.FCommand.FOpenNext) {
          this.CommandType = TCommandType.ctStatement;
          this.FreeResult(true, true);
          if (this.FSQLResultNext != null) {
            this.FCommand.FSQLResult = this.FSQLResultNext;
            this.FCommand.FRowsAffected = this.FRowsAffectedNext;
            this.FSQLResultNext = null;
            this.CommandType = TCommandType.ctCursor;
          } else
            this.CommandType = TCommandType.ctStatement;
        }
      } finally {
        // Anything other than a cursor leaves nothing to fetch, so the cursor state is cleared on
        // every path, including a failure.
        if (this.CommandType != TCommandType.ctCursor)
          this.FCommand.SetCursorState(TCursorState.csInactive);
      }
    }

    /// <summary>
    /// Unprepared results are finished first. The cached connection settings are then refreshed
    /// while the connection still exists, so the property getters keep returning them afterwards.
    /// </summary>
    public override void Disconnect() {
      if (!this.Prepared)
        this.FreeResult(false, true);
      this.GetIsClient41();
      this.GetUseUnicode();
      this.GetOptimizedBigInt();
      this.GetServerPrimaryVer();
      this.GetServerMinorVer();
      base.Disconnect();
    }

    /// <summary>
    /// A zero indicator byte means not null straight away. A nonzero byte is passed on to
    /// GetNullByBlob, whose answer becomes the result.
    /// </summary>
    public override bool GetNull(ushort FieldNo, System.IntPtr RecBuf) {
      bool Result = System.Runtime.InteropServices.Marshal.ReadByte(RecBuf, this.DataSize + (FieldNo - 1)) != 0;
      if (Result)
        Result = this.GetNullByBlob(FieldNo, RecBuf);
      return Result;
    }

    public override void SetNull(ushort FieldNo, System.IntPtr RecBuf, bool Value) {
      System.Runtime.InteropServices.Marshal.WriteByte(RecBuf, this.DataSize + (FieldNo - 1), (byte)(Value ? 1 : 0));
    }

    /// <summary>
    /// FNulls must hold exactly one byte per field. The bytes are copied in one block to the
    /// indicator area that follows the DataSize bytes of field data.
    /// </summary>
    public void SetNulls(nint RecBuf) {
      if (((this.FNulls != null) ? this.FNulls.Length : 0) != this.FFields.Count)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4942);
      System.Runtime.InteropServices.Marshal.Copy(this.FNulls, 0, Devart.Dac.Units.MemUtils.PtrOffset(RecBuf, this.DataSize), this.FFields.Count);
    }

    /// <summary>
    /// For types 13, 14 and 30 the record holds only the pointer-sized handle of a TBlob, so only
    /// the handle is copied. All other types use the base copy.
    /// </summary>
    public override void GetFieldData(Devart.Dac.TFieldDesc Field, nint FieldBuf, nint Dest) {
      ushort DataType = Field.DataType;
      if ((DataType == 13) || (DataType == 14) || (DataType == 30)) {
        nint Handle = System.Runtime.InteropServices.Marshal.ReadIntPtr(FieldBuf);
        System.Runtime.InteropServices.Marshal.WriteIntPtr(Dest, Handle);
      } else
        base.GetFieldData(Field, FieldBuf, Dest);
    }

    /// <summary>
    /// Mirror of GetFieldData: for the same three types only the handle is stored in the record.
    /// </summary>
    public override void PutFieldData(Devart.Dac.TFieldDesc Field, nint FieldBuf, nint Source, bool IsDatabaseValue = false) {
      ushort DataType = Field.DataType;
      if ((DataType == 13) || (DataType == 14) || (DataType == 30)) {
        nint Handle = System.Runtime.InteropServices.Marshal.ReadIntPtr(Source);
        System.Runtime.InteropServices.Marshal.WriteIntPtr(FieldBuf, Handle);
      } else
        base.PutFieldData(Field, FieldBuf, Source, IsDatabaseValue);
    }

    /// <summary>
    /// After the base creates the complex field objects, blobs of type 30 are marked Unicode. The
    /// outer check already requires UseUnicode, so IsUnicode is set to true here, and calculated
    /// fields are skipped.
    /// </summary>
    public override void CreateComplexFields(nint RecBuf, bool WithBlob) {
      base.CreateComplexFields(RecBuf, WithBlob);
      if (WithBlob && this.UseUnicode) {
        for (int i = 0; i < this.FieldCount; i++) {
          Devart.Dac.TFieldDesc Field = this.Fields[i];
          if (Field.FieldDescKind != Devart.Dac.TFieldDescKind.fdkCalculated) {
            ushort DataType = Field.DataType;
            if ((DataType == 13) || (DataType == 14) || (DataType == 30)) {
              Devart.Dac.TBlob Blob = (Devart.Dac.TBlob)(object)this.GetObject((ushort)(i + 1), RecBuf);
              if (Field.DataType == 30)
                Blob.IsUnicode = this.UseUnicode;
            }
          }
        }
      }
    }

    /// <summary>
    /// All rows must be in memory before the position can be set past the last record.
    /// </summary>
    public override void SetToEnd() {
      this.FetchAll();
      base.SetToEnd();
    }

    /// <summary>
    /// A broken fetch leaves the cursor in csFetched, as FreeResult does.
    /// </summary>
    public override void BreakFetch() {
      base.BreakFetch();
      if (this.FCommand != null) {
        if ((this.FCommand.GetCursorState() == TCursorState.csFetching) || (this.FCommand.GetCursorState() == TCursorState.csFetchingAll))
          this.FCommand.SetCursorState(TCursorState.csFetched);
      }
    }

    /// <summary>
    /// In handler mode, disconnecting is allowed only if both client and server support 4.1, on top
    /// of the base class's answer.
    /// </summary>
    public override bool CanDisconnect() {
      bool Result = base.CanDisconnect();
      if (this.FCommand == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3849);
      if (this.FCommand.FConnection == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3850);
      if (Result && this.FUseHandler) {
        if (!this.FCommand.FConnection.IsClient41 || !this.FCommand.FConnection.IsServer41)
          Result = false;
      }
      return Result;
    }

    /// <summary>
    /// Before the type is known, rows are expected if a current result exists or, with FOpenNext
    /// set, a next result is waiting.
    /// </summary>
    public override bool RowsReturn() {
      bool Result;
      if (this.CommandType != TCommandType.ctUnknown)
        Result = base.RowsReturn();
      else
        Result = (this.FCommand.FSQLResult != null) || (this.FCommand.FOpenNext && (this.FSQLResultNext != null));
      return Result;
    }

    /// <summary>
    /// Returns the index of a table entry matching ObjName, or -1, and IsAlias tells whether the
    /// match was by alias. The name is split into database and object parts, both are normalized,
    /// and they are passed with the connection's database to GenerateTableName. Lookup by name
    /// comes before lookup by alias, and without a connection the result is -1.
    /// </summary>
    public int GetSQLObjectIndex(string ObjName, out bool IsAlias) {
      int Result = -1;
      IsAlias = false;
      if (this.FCommand.FConnection != null) {
        string TableName, Database, Name;
        Devart.MyDac.Units.MyClassesUni.MySQLInfo.SplitObjectName(ObjName, out Database, out Name);
        Name = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(Name, false, true);
        Database = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(Database, false, true);
        TableName = Devart.MyDac.Units.MyClassesUni.GenerateTableName(Database, Name, this.FCommand.FConnection.FDatabase);
        Result = this.FTablesInfo.IndexByName(TableName);
        if (Result != -1)
          IsAlias = false;
        if (Result == -1) {
          Result = this.FTablesInfo.IndexByAlias(TableName);
          if (Result != -1)
            IsAlias = true;
        }
      }
      return Result;
    }

    /// <summary>
    /// Overload that drops the alias flag.
    /// </summary>
    public int GetSQLObjectIndex(string ObjName) {
      bool IsAlias;
      int Result = this.GetSQLObjectIndex(ObjName, out IsAlias);
      return Result;
    }

    /// <summary>
    /// Finds a table entry or creates one, returning its index either way. The name is normalized
    /// once before the lookup, and a new entry stores it in that form together with the caller's
    /// IsView.
    /// </summary>
    public int AddSQLObjectIfNeed(string SQLObjName, bool IsView) {
      if (this.FTablesInfo == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 7439);
      string NormalizedName = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(SQLObjName, false, false);
      int Result = this.GetSQLObjectIndex(NormalizedName);
      if (Result == -1) {
        TMyTableInfo TableInfo = (TMyTableInfo)(object)this.FTablesInfo.Add();
        Result = this.FTablesInfo.IndexOf(TableInfo);
        if (Result == -1)
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 7445);
        TableInfo.TableName = NormalizedName;
        TableInfo.IsView = IsView;
      }
      return Result;
    }

    /// <summary>
    /// Handles four property codes and passes any other code to the base class, whose result tells
    /// whether the code is known. Code 1025 reports true only while further results are pending.
    /// </summary>
    public override bool GetProp(int Prop, ref object Value) {
      bool Result = true;
      switch (Prop) {
        case 23:
          Value = this.FRecordCount;
          break;
        case 1014:
          Value = this.FEnableBoolean;
          break;
        case 1017:
          Value = this.FCommand.FOpenNext;
          break;
        case 1025:
          Value = this.FOpenNextState == TMyOpenNextState.osMoreResults;
          break;
        default:
          Result = base.GetProp(Prop, ref Value);
          break;
      }
      return Result;
    }

    /// <summary>
    /// Stores settings that later steps read: FFieldsAsString and FEnableBoolean in
    /// DefineFieldType, FNullForZeroDate in the date readers, FCreateConnection for swapping, the
    /// command timeout for the ping in QuerySwapConnection, and FUseHandler. Unknown codes go to
    /// the base class.
    /// </summary>
    public override bool SetProp(int Prop, object Value) {
      bool Result = true;
      switch (Prop) {
        case 1005:
          this.FFieldsAsString = System.Convert.ToBoolean(Value);
          break;
        case 1006:
          this.FNullForZeroDate = System.Convert.ToBoolean(Value);
          break;
        case 1014:
          this.FEnableBoolean = System.Convert.ToBoolean(Value);
          break;
        case 1015:
          this.FCreateConnection = System.Convert.ToBoolean(Value);
          break;
        case 1016:
          if (this.FCommand == null)
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 7486);
          this.FCommand.FCommandTimeout = System.Convert.ToInt32(Value);
          break;
        case 1017:
          this.FCommand.FOpenNext = System.Convert.ToBoolean(Value);
          break;
        case 1029:
          this.FUseHandler = System.Convert.ToBoolean(Value);
          break;
        case 1034:
          this.FBinaryAsString = System.Convert.ToBoolean(Value);
          break;
        default:
          Result = base.SetProp(Prop, Value);
          break;
      }
      return Result;
    }

    /// <summary>
    /// Always false for this record set.
    /// </summary>
    public override bool IsCaseSensitive() {
      bool Result = false;
      return Result;
    }

    /// <summary>
    /// Null input gives an empty string. Bytes are decoded with Encoding.Default, so the result
    /// follows the runtime's default encoding.
    /// </summary>
    private static string AnsiToStr(byte[] Data) {
      return (Data == null) ? "" : System.Text.Encoding.Default.GetString(Data);
    }

    /// <summary>
    /// Null becomes an empty byte array, encoded with Encoding.Default to match AnsiToStr.
    /// </summary>
    private static byte[] StrToAnsi(string Value) {
      return System.Text.Encoding.Default.GetBytes((Value == null) ? "" : Value);
    }

    /// <summary>
    /// True if any bit of Flag is set in flags. A mask with several bits, such as the one used for
    /// IsKey, therefore matches when any one of them is present.
    /// </summary>
    private static bool HasFlag(uint @flags, uint @Flag) {
      bool Result = ((@flags & @Flag)) != 0;
      return Result;
    }

    /// <summary>
    /// Chooses the internal type and the character length of one result column. It returns false
    /// only when the type conversion fails, which the asserts treat as impossible. After the base
    /// mapping, overrides apply in this order: blob conversion of 65535-byte strings,
    /// column-specific widths for flagged statements, long strings, and finally pointer-held
    /// strings.
    /// </summary>
    private static bool DefineFieldType(ref StatementParseState ParseState, TMySQLRecordset Self, TMYSQL_FIELD pField, ref ushort InternalType, ref bool @Fixed, ref int FieldLengthInChars) {
      @Fixed = false;
      bool Result = true;
      bool IsUnsigned = HasFlag(pField.Flags, 32u);
      bool IsBinary = HasFlag(pField.Flags, 128u);
      TMySqlFieldType FieldType = pField._type;
      // With fields-as-string, every type below mtTinyBlob and every type from mtVarString up,
      // except geometry, is read as type 1. Blob-range types and geometry still go through the
      // normal mapping.
      if (Self.FFieldsAsString
        && (((byte)FieldType < (byte)TMySqlFieldType.mtTinyBlob) || (((byte)FieldType >= (byte)TMySqlFieldType.mtVarString) && (FieldType != TMySqlFieldType.mtGeometry))))
        InternalType = 1;
      else {
        if (Self.FCommand.FConnection == null)
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4306);
        Result = Devart.MyDac.Units.MyClassesUni.ConvertMySQLTypeToInternalFormat(pField._type, (int)pField.LengthInBytes, (int)pField.Decimals, IsBinary, IsUnsigned, Self.FEnableBoolean, Self.OptimizedBigInt, Self.FBinaryAsString, Self.UseUnicode, Self.FCommand.EnableBCD || Self.FCommand.FConnection.EnableBCD, Self.FCommand.EnableFMTBCD || Self.FCommand.FConnection.EnableFMTBCD, Self.FCommand.FConnection.FCheckPrecision, pField.CharsetNr, ref InternalType, ref @Fixed);
      }
      if (!Result)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4313);
      // The character length is derived only after the type is known, because the division by
      // three depends on the type.
      FieldLengthInChars = (int)GetFieldLengthInChars(ref ParseState, ref InternalType, Self, pField.LengthInBytes, pField.CharsetNr);
      // A variable string of exactly 65535 bytes with no source table becomes a blob when the
      // unit-level switch is on: 13 if binary, 14 otherwise.
      if ((pField._type == TMySqlFieldType.mtVarString) && (pField.LengthInBytes == 65535u) && Devart.MyDac.Units.MyClassesUni.__Strings65535ToMemo && (AnsiToStr(pField.Table.Data) == "")) {
        if (IsBinary)
          InternalType = 13;
        else
          InternalType = 14;
      }
      string FieldName = Elrevia.Vcl.Units.SysUtils.LowerCase(AnsiToStr(pField.Name.Data));
      // For statements flagged by ShowStatement, columns known to arrive too narrow are widened.
      // Each check restarts the parser and requires particular lexems, so the same column name in
      // another statement is left alone. For example, a state column of 20 characters in a
      // matching statement becomes 60.
      if (ParseState.ShowStatement) {
        ParseState.Parser.ToBegin();
        if ((FieldName == "privilege") || (FieldName == "context"))
          if ((FieldLengthInChars < 30) && (ParseState.Parser.ToLexem(1015, false) != 0) && (ParseState.Parser.ToLexem(1012, false) != 0))
            FieldLengthInChars = 40;
        ParseState.Parser.ToBegin();
        if ((FieldName == "state") || (FieldName == "command"))
          if ((ParseState.Parser.ToLexem(1015, false) != 0) && (ParseState.Parser.ToLexem(1024, false) != 0))
            FieldLengthInChars = FieldLengthInChars * 3;
        ParseState.Parser.ToBegin();
        if ((FieldName == "slave_io_state") && (FieldLengthInChars < 80)
          && (ParseState.Parser.ToLexem(1016, false) != 0) && (ParseState.Parser.ToLexem(1017, false) != 0))
          FieldLengthInChars = 80;
        ParseState.Parser.ToBegin();
        if ((FieldName == "slave_io_running") || (FieldName == "slave_sql_running"))
          if ((FieldLengthInChars < 3) && (ParseState.Parser.ToLexem(1016, false) != 0) && (ParseState.Parser.ToLexem(1017, false) != 0))
            FieldLengthInChars = FieldLengthInChars * 3;
        ParseState.Parser.ToBegin();
        if ((FieldName == "last_error") || (FieldName == "last_io_error") || (FieldName == "last_sql_error"))
          if ((FieldLengthInChars < 80) && (ParseState.Parser.ToLexem(1015, false) != 0) && (ParseState.Parser.ToLexem(1016, false) != 0) && (ParseState.Parser.ToLexem(1017, false) != 0))
            FieldLengthInChars = 2048;
        // Create-statement columns become 65535 wide on 4.0 and all version 5 servers; the
        // procedure variant gets the same on version 5 only.
        if (((Self.ServerPrimaryVer == 4) && (Self.ServerMinorVer == 0)) || (Self.ServerPrimaryVer == 5)) {
          ParseState.Parser.ToBegin();
          if ((FieldName == "create table") && (ParseState.Parser.ToLexem(1002, false) != 0))
            FieldLengthInChars = 65535;
        }
        if (Self.ServerPrimaryVer == 5) {
          ParseState.Parser.ToBegin();
          if ((FieldName == "create procedure") && (ParseState.Parser.ToLexem(1002, false) != 0))
            FieldLengthInChars = 65535;
          // On 5.0 servers, any statement containing lexem 1023 has every column widened to three
          // times plus one, so 20 becomes 61.
          if (Self.ServerMinorVer == 0) {
            ParseState.Parser.ToBegin();
            if (ParseState.Parser.ToLexem(1023, false) != 0)
              FieldLengthInChars = FieldLengthInChars * 3 + 1;
          }
          // On version 5 servers with a release number above 51, the user and host columns get
          // fixed widths whatever the server reported.
          if (Self.FCommand.FConnection.ServerReleaseVer > 51) {
            if (FieldName == "user")
              FieldLengthInChars = 16;
            else if (FieldName == "host")
              FieldLengthInChars = 60;
          }
        }
      }
      // This flag is set in InternalInitFields only for servers of version 4 or lower.
      if (ParseState.ExplainStatement4 && (FieldName == "type"))
        FieldLengthInChars = 65534;
      // Without long strings, text longer than 256 characters is retyped to a blob type: 1 becomes
      // 14, and 25 becomes 30.
      if ((!Self.FLongStrings) && (FieldLengthInChars > 256)) {
        if (InternalType == 1)
          InternalType = 14;
        else if (InternalType == 25)
          InternalType = 30;
      }
      // Wide or unsized strings are stored outside the record: 1 becomes 20, 21 and 22 become 23,
      // and 25 becomes 26, all of which SetFieldSize sizes as one pointer. For example, without
      // flat buffers a 40-character type 1 column becomes 20. A 300-character one was already
      // turned into 14 above and is left alone here.
      if ((!Self.FFlatBuffers && (FieldLengthInChars >= 32)) || (FieldLengthInChars == 0)) {
        switch (InternalType) {
          case 1:
            InternalType = 20;
            break;
          case 21:
          case 22:
            InternalType = 23;
            break;
          case 25:
            InternalType = 26;
            break;
        }
      }
      if (!Result)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4413);
      return Result;
    }

    /// <summary>
    /// With Unicode, types 14, 25, 26 and 30 report byte lengths three times the character count.
    /// They are divided by three unless the statement is flagged by ShowStatement or the charset
    /// number is 63, so 300 bytes become 100 characters. Without Unicode, and for every other type,
    /// the byte length is used as it is.
    /// </summary>
    private static uint GetFieldLengthInChars(ref StatementParseState ParseState, ref ushort InternalType, TMySQLRecordset Self, uint LengthInBytes, int CharsetNr) {
      uint Result;
      if (!Self.UseUnicode)
        Result = LengthInBytes;
      else {
        switch (InternalType) {
          case 14:
          case 25:
          case 26:
          case 30:
            if (ParseState.ShowStatement || (CharsetNr == 63))
              Result = LengthInBytes;
            else
              Result = LengthInBytes / 3u;
            break;
          default:
            Result = LengthInBytes;
            break;
        }
      }
      return Result;
    }

    /// <summary>
    /// Sets Size, the number of bytes the field takes inside the record, and where relevant Length
    /// and Scale. Fixed numeric types get their width, strings stored inline their length plus a
    /// terminator, and heap and blob types one pointer. Any type not listed fails the assertion.
    /// </summary>
    private static unsafe void SetFieldSize(Devart.Dac.TFieldDesc @Field, int @LengthInChars, int @Decimals) {
      switch (@Field.DataType) {
        case 10:
          @Field.Size = 2;
          break;
        case 2:
          @Field.Size = 2;
          break;
        case 3:
        case 9:
          @Field.Size = 2;
          break;
        case 4:
        case 24:
          @Field.Size = 4;
          break;
        case 11:
          @Field.Size = 8;
          break;
        case 5:
          @Field.Size = 8;
          @Field.Length = ((ushort)(LengthInChars));
          @Field.Scale = ((ushort)(Decimals));
          break;
        case 27:
          @Field.Size = sizeof(Elrevia.Delphi.Currency);
          @Field.Length = ((ushort)(LengthInChars));
          @Field.Scale = ((ushort)(Decimals));
          break;
        // At least 34 bytes, which is what ReadDecimalAsBcd writes: precision, a sign byte and 32
        // digit bytes. Longer precisions get one byte per character plus one, so length 65 gives
        // 66.
        case 28:
          if (LengthInChars < 34)
            @Field.Size = 34;
          else
            @Field.Size = LengthInChars + 1;
          @Field.Length = ((ushort)(LengthInChars));
          @Field.Scale = ((ushort)(Decimals));
          break;
        case 6:
        case 7:
        case 8:
          @Field.Size = sizeof(Elrevia.Delphi.TDateTime);
          @Field.Length = ((ushort)(LengthInChars));
          break;
        case 1:
        case 21:
          @Field.Length = ((ushort)(LengthInChars));
          @Field.Size = LengthInChars + 1;
          break;
        // An unsized column is given a length of 65530, and the record holds only a pointer to the
        // heap copy.
        case 20:
          @Field.Length = ((ushort)(LengthInChars));
          if (@Field.Length == 0)
            @Field.Length = 65530;
          @Field.Size = sizeof(nint);
          break;
        // Two bytes per character plus a two-byte terminator, so length 10 gives 22 bytes. This is
        // the limit ReadUtf8Field passes to ConvertUtf8ToUcs2.
        case 25:
          @Field.Length = ((ushort)(LengthInChars));
          @Field.Size = ((@Field.Length + 1) << 1);
          break;
        case 26:
          @Field.Length = ((ushort)(LengthInChars));
          if (@Field.Length == 0)
            @Field.Length = 65530;
          @Field.Size = sizeof(nint);
          break;
        case 13:
        case 14:
        case 30:
          @Field.Size = sizeof(nint);
          break;
        // A two-byte length word comes before the bytes. This matches ReadVarCharField and
        // FetchRecordValues, which write the data at Offset + 2 and the length at Offset.
        case 22:
          @Field.Length = ((ushort)(LengthInChars));
          @Field.Size = 2 + @Field.Length;
          break;
        case 23:
          @Field.Length = ((ushort)(LengthInChars));
          @Field.Size = sizeof(nint);
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4512);
          break;
      }
    }

    /// <summary>
    /// Fills in table information from the statement text once the fields exist. For statements
    /// with lexem 138 and then 112, or for handler statements when FUseHandler is on, a
    /// comma-separated list of table names with optional aliases is read. Otherwise, for certain
    /// statement kinds, the length of a field named Type is fixed. Finally every entry gets a full
    /// name.
    /// </summary>
    private static void ParseTableNames(TMySQLRecordset Self, ref StatementParseState ParseState) {
      ParseState.Parser.ToBegin();
      bool IsHandler = Self.FUseHandler && (ParseState.Parser.ToLexem(1021, false) != 0);
      int Index;
      int Code;
      string Lexem;
      string TableName;
      string Alias;
      string FullName;
      bool CheckAlias;
      if (IsHandler || (ParseState.Parser.ToLexem(138, false) != 0)) {
        if (IsHandler || (ParseState.Parser.ToLexem(112, false) != 0)) {
          while (true) {
            Code = ParseState.Parser.GetNext(out Lexem);
            // Lexems with code -107 before a table name are skipped.
            if (Code == -107)
              continue;
            CheckAlias = true;
            TableName = Lexem;
            // The name is built from consecutive lexems until a comma or semicolon, or a lexem
            // with code 0 or -107, so a qualified name split into parts is joined back. A comma or
            // semicolon ends the name with no alias to check.
            if (!IsHandler) {
              while (true) {
                Code = ParseState.Parser.GetNext(out Lexem);
                if (!string.IsNullOrEmpty(Lexem) && ((Lexem[0] == ',') || (Lexem[0] == ';'))) {
                  CheckAlias = false;
                  break;
                }
                if ((Code == 0) || (Code == -107))
                  break;
                TableName = TableName + Lexem;
              }
            }
            // If the next lexem has code 102, it and the lexem after it are consumed; otherwise
            // the parser steps back. Then a lexem with code -103 becomes the alias, and the lexem
            // after it goes into Lexem for the comma check below. Anything else steps back and
            // leaves the alias empty.
            if (CheckAlias && !IsHandler) {
              if (ParseState.Parser.GetNext(out Alias) == 102)
                ParseState.Parser.GetNext(out Alias);
              else
                ParseState.Parser.Back();
              if (ParseState.Parser.GetNext(out Alias) == -103)
                ParseState.Parser.GetNext(out Lexem);
              else {
                Alias = "";
                ParseState.Parser.Back();
              }
            } else
              Alias = "";
            TableName = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(TableName, false, true);
            // The full name is kept, and then every prefix up to the last dot is cut off, so a.b.c
            // gives c.
            FullName = TableName;
            while (true) {
              Index = Elrevia.Delphi.Units.System.Pos(".", TableName);
              if (Index == 0)
                break;
              TableName = Elrevia.Delphi.Units.System.Copy(TableName, Index + 1, 1000);
            }
            if (string.IsNullOrEmpty(TableName))
              Elrevia.Delphi.Units.System.Assert(false, "TableName cannot be empty", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4584);
            // Without an alias, an existing entry whose alias differs from its own name yet equals
            // this table name is marked as a view. Every field belonging to it has ActualName
            // reset to its Name, and the alias is then cleared. On servers of version 5 or later,
            // an unknown table is added as a view.
            if (string.IsNullOrEmpty(Alias)) {
              Index = Self.GetSQLObjectIndex(TableName);
              if (Index != -1) {
                if (!Devart.Dac.Units.CRFunctions._SameText(Self.FTablesInfo[Index].TableName, Self.FTablesInfo[Index].TableAlias) && Devart.Dac.Units.CRFunctions._SameText(Self.FTablesInfo[Index].TableAlias, TableName)) {
                  Self.FTablesInfo[Index].IsView = true;
                  for (int i = 0; i < Self.Fields.Count; i++) {
                    if (object.Equals((Self.Fields[i] as Devart.Dac.TCRFieldDesc).TableInfo, Self.FTablesInfo[Index]))
                      Self.Fields[i].ActualName = Self.Fields[i].Name;
                  }
                }
                Self.FTablesInfo[Index].TableAlias = "";
              } else if (Self.ServerPrimaryVer >= 5)
                Index = Self.AddSQLObjectIfNeed(TableName, true);
            } else {
              // With an alias, the entry is found or created under the alias, and its real name is
              // set from the table name.
              Index = Self.AddSQLObjectIfNeed(Alias, false);
              Self.FTablesInfo[Index].TableName = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(TableName, false, false);
            }
            if (Index != -1)
              Self.FTablesInfo[Index].TableNameFull = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(FullName, false, false);
            // Only a comma after the entry continues the list.
            if (Lexem != ",")
              break;
          }
        }
      } else {
        // Not a table list: for statements with lexems 1015 and 1001, or with lexem 1005, a field
        // named Type gets length 256 and, without long strings, type 14.
        ushort TypeLength = 256;
        string TypeFieldName = null;
        ParseState.Parser.ToBegin();
        bool IsTypeStatement = (ParseState.Parser.ToLexem(1015, false) != 0) && (ParseState.Parser.ToLexem(1001, false) != 0);
        if (!IsTypeStatement) {
          ParseState.Parser.ToBegin();
          IsTypeStatement = ParseState.Parser.ToLexem(1005, false) != 0;
        }
        if (IsTypeStatement)
          TypeFieldName = "Type";
        if (IsTypeStatement) {
          Devart.Dac.TFieldDesc TypeField = Self.Fields.FindField(TypeFieldName);
          if (TypeField != null) {
            TypeField.Length = TypeLength;
            if (!Self.FLongStrings)
              TypeField.DataType = 14;
          }
        }
      }
      // Entries that never received a full name fall back to their table name.
      for (int i = 0; i < Self.FTablesInfo.Count; i++) {
        if (string.IsNullOrEmpty(Self.FTablesInfo[i].TableNameFull))
          Self.FTablesInfo[i].TableNameFull = Self.FTablesInfo[i].TableName;
      }
    }

    /// <summary>
    /// Runs only when the command is not prepared or no fields exist yet, so a prepared statement
    /// is described once. Each column's metadata goes through DefineFieldType and FillFieldDesc,
    /// and a descriptor that fails while being filled is freed before the error propagates. Table
    /// changes are batched between BeginUpdate and EndUpdate.
    /// </summary>
    private static void InitFieldDefs(ref StatementParseState ParseState, TMySQLRecordset Self) {
      TMySQLFieldDesc FieldDesc;
      ushort InternalType = 0;
      bool @Fixed = false;
      int FieldLengthInChars = 0;
      if ((!Self.FCommand.FPrepared) || (Self.Fields.Count <= 0)) {
        if (Self.FCommand.FSQLResult == null)
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4730);
        int FieldCount = ((int)(Self.FCommand.FConnection.FMySQLAPI.mysql_num_fields(Self.FCommand.FSQLResult)));
        if (Self.FTablesInfo == null)
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4733);
        Self.FTablesInfo.BeginUpdate();
        try {
          for (int i = 0; i < FieldCount; i++) {
            TMYSQL_FIELD pField = Self.FCommand.FConnection.FMySQLAPI._mysql_fetch_field_direct(Self.FCommand.FSQLResult, ((uint)(i)), Self.UseUnicode);
            if (DefineFieldType(ref ParseState, Self, pField, ref InternalType, ref @Fixed, ref FieldLengthInChars)) {
              FieldDesc = new TMySQLFieldDesc();
              try {
                // FieldNo is 1-based, as the null indicators use it; ActualFieldNo is the 0-based
                // column index in the result.
                FieldDesc.FieldNo = ((ushort)(i + 1));
                FieldDesc.ActualFieldNo = ((ushort)(i));
                FieldDesc.Fixed = @Fixed;
                FillFieldDesc(Self, pField, InternalType, FieldLengthInChars, FieldDesc);
                Self.FFields.Add(FieldDesc);
              } catch (System.Exception E) {
                Elrevia.Delphi.Units.System.ExceptObject = E;
                FieldDesc.Free();
                throw;
              }
            } else
              Elrevia.Delphi.Units.System.Assert(false, ("Unknown MySQL datatype"), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 4761);
          }
        } finally {
          Self.FTablesInfo.EndUpdate();
        }
        // Table names are parsed only after all fields exist, because ParseTableNames may change
        // their ActualName. FNulls is emptied so that Fetch sizes it for the new field count.
        ParseTableNames(Self, ref ParseState);
        Self.FNulls = new byte[0];
      }
    }

    /// <summary>
    /// Copies one column's metadata into a descriptor, with names UTF-8-decoded when UseUnicode is
    /// set. A column with a table name registers that name as an entry whose real name comes from
    /// the original table and whose alias is the reported table name, and the descriptor then
    /// points to that entry. Size is set last, through SetFieldSize.
    /// </summary>
    private static void FillFieldDesc(TMySQLRecordset Self, TMYSQL_FIELD pField, ushort InternalType, int @LengthInChars, TMySQLFieldDesc @Field) {
      int i;
      string Buff;
      string TableBuff;
      string OrgNameBuff;
      string OrgTableBuff;
      if (Self.UseUnicode) {
        Buff = Devart.Dac.Units.CRFunctions.Utf8Decode(pField.Name);
        OrgNameBuff = Devart.Dac.Units.CRFunctions.Utf8Decode(pField.OrgName);
        TableBuff = Devart.Dac.Units.CRFunctions.Utf8Decode(pField.Table);
        OrgTableBuff = Devart.Dac.Units.CRFunctions.Utf8Decode(pField.OrgTable);
      } else {
        Buff = AnsiToStr(pField.Name.Data);
        OrgNameBuff = AnsiToStr(pField.OrgName.Data);
        TableBuff = AnsiToStr(pField.Table.Data);
        OrgTableBuff = AnsiToStr(pField.OrgTable.Data);
      }
      @Field.Name = Buff;
      @Field.ActualName = OrgNameBuff;
      if (!string.IsNullOrEmpty(TableBuff)) {
        i = Self.AddSQLObjectIfNeed(TableBuff, false);
        if (!string.IsNullOrEmpty(OrgTableBuff))
          Self.FTablesInfo[i].TableName = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(OrgTableBuff, false, false);
        Self.FTablesInfo[i].TableAlias = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(TableBuff, false, false);
        @Field.TableInfo = Self.TablesInfo[i];
      }
      // Length is set for every type except 13, 14 and 30.
      if ((InternalType < 13) || ((InternalType >= 15) && (InternalType != 30)))
        @Field.Length = ((ushort)(@LengthInChars));
      @Field.FMySQLType = pField._type;
      @Field.FIsUnsigned = HasFlag(pField.Flags, 32u);
      @Field.SubDataType = 0;
      @Field.DataType = InternalType;
      // Flag bits become descriptor properties. Auto-increment and timestamp columns are never
      // Required, even when the flag is set.
      @Field.ReadOnly = (@Field.FMySQLType == TMySqlFieldType.mtNull);
      @Field.IsAutoIncrement = HasFlag(pField.Flags, 512u);
      @Field.Required = !@Field.IsAutoIncrement && (pField._type != TMySqlFieldType.mtTimestamp) && HasFlag(pField.Flags, 1u);
      @Field.FIsBinary = HasFlag(pField.Flags, 128u);
      @Field.IsKey = HasFlag(pField.Flags, 16398u);
      @Field.FIsPrimaryKey = HasFlag(pField.Flags, 2u);
      @Field.FIsCurrentTimestamp = HasFlag(pField.Flags, 1024u);
      // The first timestamp column of a table becomes its timestamp field, and a later column with
      // the current-timestamp flag takes over. UpdateMaxTimestamp tracks only that field.
      if ((pField._type == TMySqlFieldType.mtTimestamp) && (@Field.TableInfo != null)) {
        if (((@Field.TableInfo as TMyTableInfo).FTimestampField == null) || (@Field.FIsCurrentTimestamp))
          (@Field.TableInfo as TMyTableInfo).FTimestampField = @Field;
      }
      SetFieldSize(@Field, @LengthInChars, ((int)(pField.Decimals)));
    }

    /// <summary>
    /// Rewrites FCommand.SQL so the probe execution in InternalInitFields returns metadata without
    /// rows. It acts only when lexem 138 is found and lexem 139 is either absent or at or after
    /// that position. Copy is 1-based, so the first PrevPos characters are kept before the inserted
    /// text.
    /// </summary>
    private static void ApplyLimitZero(TMySQLRecordset Self, ref StatementParseState ParseState) {
      ParseState.Parser.ToBegin();
      if (ParseState.Parser.ToLexem(138, false) != 0) {
        int StmtPos = ((int)ParseState.Parser.CurrPos());
        ParseState.Parser.ToBegin();
        if ((ParseState.Parser.ToLexem(139, false) == 0) || (ParseState.Parser.CurrPos() >= StmtPos)) {
          ParseState.Parser.ToBegin();
          string NextLexem;
          // If lexem 123 is followed by lexems with codes -107 and -105, the last of them is
          // replaced by 0 in place.
          if (ParseState.Parser.ToLexem(123, false) != 0) {
            if ((ParseState.Parser.GetNext(out NextLexem) == -107)
              && (ParseState.Parser.GetNext(out NextLexem) == -105)) {
              Self.FCommand.SQL = Elrevia.Delphi.Units.System.Copy(Self.FCommand.SQL, 1, ((int)ParseState.Parser.PrevPos()))
                + "0" + Elrevia.Delphi.Units.System.Copy(Self.FCommand.SQL, ((int)(ParseState.Parser.CurrPos() + 1)), int.MaxValue);
            }
          } else {
            // Otherwise LIMIT 0 is inserted at the parser's PrevPos after the first of lexems
            // 1013, 111 or 124 is found, tried in that order.
            ParseState.Parser.ToBegin();
            int LexemPos = ParseState.Parser.ToLexem(1013, true);
            if (LexemPos == 0) {
              ParseState.Parser.ToBegin();
              LexemPos = ParseState.Parser.ToLexem(111, true);
              if (LexemPos == 0) {
                ParseState.Parser.ToBegin();
                LexemPos = ParseState.Parser.ToLexem(124, true);
              }
            }
            if (LexemPos != 0) {
              Self.FCommand.SQL = Elrevia.Delphi.Units.System.Copy(Self.FCommand.SQL, 1, ((int)ParseState.Parser.PrevPos()))
                + "LIMIT 0 " + Elrevia.Delphi.Units.System.Copy(Self.FCommand.SQL, ((int)(ParseState.Parser.PrevPos() + 1)), int.MaxValue);
            } else {
              // If none of them occurs, LIMIT 0 goes at PrevPos after lexem 7, or is appended at
              // the end when that lexem is absent. Both happen only when StmtPos is not after the
              // parser's current position.
              ParseState.Parser.ToBegin();
              int LastBracket = ParseState.Parser.ToLexem(7, false);
              if (StmtPos <= ParseState.Parser.CurrPos()) {
                if (LastBracket != 0) {
                  Self.FCommand.SQL = Elrevia.Delphi.Units.System.Copy(Self.FCommand.SQL, 1, ((int)ParseState.Parser.PrevPos()))
                    + " LIMIT 0 " + Elrevia.Delphi.Units.System.Copy(Self.FCommand.SQL, ((int)(ParseState.Parser.PrevPos() + 1)), int.MaxValue);
                } else
                  Self.FCommand.SQL = Self.FCommand.SQL + " LIMIT 0";
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills one bind entry for AllocFetchBlock. For fetch-block types, the buffer member holds the
    /// field's offset in the block for now, and buffer_length is the reserved space minus the
    /// four-byte length word. Other types get a buffer length by type, and BindFetchField later
    /// points their buffer into the record itself.
    /// </summary>
    private static void BindFetchBuffer(TMySQLRecordset Self, Devart.Dac.TFieldDesc FieldDesc, ref MYSQL_BIND pBnd) {
      pBnd.length = System.IntPtr.Zero;
      ushort DT = Self.GetCorrectedDataType(FieldDesc);
      pBnd.buffer_type = Devart.MyDac.Units.MySqlApiUni.ConvertInternalTypeMySQLFormat(DT);
      pBnd.buffer = ((System.IntPtr)(Self.FFetchBlockSize));
      if (Devart.MyDac.Units.MyClassesUni.IsNeedFetchBlock(DT)) {
        int Pos = Self.FFetchBlockSize;
        Devart.MyDac.Units.MyClassesUni.IncFetchBlockOffset(ref Self.FFetchBlockSize, FieldDesc);
        pBnd.buffer_length = ((uint)(Self.FFetchBlockSize - Pos - 4));
      } else {
        switch (DT) {
          case 2:
          case 10:
            pBnd.buffer_length = 1;
            break;
          case 3:
            pBnd.buffer_length = 2;
            break;
          case 9:
            pBnd.buffer_length = 2;
            break;
          case 4:
            pBnd.buffer_length = 4;
            break;
          case 24:
            pBnd.buffer_length = 4;
            break;
          case 11:
            pBnd.buffer_length = 8;
            break;
          case 5:
            pBnd.buffer_length = 8;
            break;
          case 27:
          case 28:
            // Decimal types read as text need their length plus one byte.
            pBnd.buffer_length = FieldDesc.Length + 1u;
            break;
          case 21:
          case 22:
            pBnd.buffer_length = ((uint)(FieldDesc.Size));
            break;
          case 1:
            pBnd.buffer_length = ((uint)(FieldDesc.Size));
            break;
          case 20:
            pBnd.buffer_length = FieldDesc.Length + 1u;
            break;
          // Three bytes per character allow for the longest UTF-8 sequence that ConvertUtf8ToUcs2
          // decodes, so Size 22 gives 66 bytes.
          case 25:
            pBnd.buffer_length = ((uint)(FieldDesc.Size * 3));
            break;
          case 26:
            pBnd.buffer_length = (FieldDesc.Length + 1u) * 3u;
            break;
          default:
            Elrevia.Delphi.Units.System.Assert(false, Elrevia.Vcl.Units.SysUtils.Format("Invalid internal field type $%X (%d) for field %s", new object[] {DT, DT, FieldDesc.Name}), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5084);
            break;
        }
      }
    }

    /// <summary>
    /// Decodes UTF-8 sequences of one to three bytes into two-byte code units, low byte first, and
    /// returns the number of bytes written. Output stops before a unit would go past MaxDestBytes.
    /// With AddNull a two-byte zero follows, and when the output is full it replaces the last unit:
    /// with 6 bytes of room, abc fills all 6 and the terminator then overwrites c.
    /// </summary>
    private static uint ConvertUtf8ToUcs2(byte[] @Dest, uint @DestIdx, uint @MaxDestBytes, byte[] @Source, uint @SourceIdx, uint @SourceBytes, bool @AddNull) {
      if (Source == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5399);
      if (Dest == null)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5400);
      if (((int)(DestIdx + MaxDestBytes) > ((Dest == null) ? 0 : Dest.Length)))
        Elrevia.Delphi.Units.System.Assert(false, ("DestIdx = "
          + (Elrevia.Vcl.Units.SysUtils.IntToStr(DestIdx)
          + (", MaxDestBytes = "
            + (Elrevia.Vcl.Units.SysUtils.IntToStr(MaxDestBytes)
            + (", Length(Dest) = "
              + Elrevia.Vcl.Units.SysUtils.IntToStr(((Dest == null) ? 0 : Dest.Length))))))), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5402);
      uint c;
      uint Result = 0;
      uint SourcePos = SourceIdx;
      while (SourcePos < SourceIdx + SourceBytes) {
        c = Source[((int)(SourcePos))];
        SourcePos = SourcePos + 1;
        // A lead byte keeps its low six bits, so C3 A9 gives 0xE9. For a three-byte lead, the 0x20
        // bit stays set and ends up above bit 15, where the two byte writes drop it. E2 82 AC
        // gives 0x220AC and writes AC 20, which is 0x20AC.
        if ((c & 128) != 0) {
          if (SourcePos >= SourceIdx + SourceBytes)
            throw new System.Exception(("incomplete multibyte char"));
          c &= 63;
          byte d;
          if ((c & 32) != 0) {
            d = Source[((int)(SourcePos))];
            SourcePos = SourcePos + 1;
            if ((d & 192) != 128)
              throw new System.Exception(("malformed trail byte or out of range char"));
            if (SourcePos >= SourceIdx + SourceBytes)
              throw new System.Exception(("incomplete multibyte char"));
            c = ((uint)((c << 6) | ((uint)(d & 63))));
          }
          d = Source[((int)(SourcePos))];
          SourcePos = SourcePos + 1;
          if (((d & 192) != 128) && (d > 128))
            throw new System.Exception(("malformed trail byte"));
          c = ((uint)((c << 6) | ((uint)(d & 63))));
        }
        // The check leaves room for both bytes of the unit.
        if (Result + 1 >= MaxDestBytes)
          break;
        Dest[((int)(Result + DestIdx))] = ((byte)(c));
        Dest[((int)(Result + DestIdx + 1))] = ((byte)(c >> 8));
        Result += 2;
      }
      if (AddNull) {
        if (Result < MaxDestBytes)
          System.BitConverter.GetBytes(((short)(0))).CopyTo(Dest, ((int)(DestIdx + Result)));
        else {
          Result = (MaxDestBytes - 2);
          System.BitConverter.GetBytes(((short)(0))).CopyTo(Dest, ((int)(DestIdx + Result)));
        }
        Result += 2;
      }
      return Result;
    }

    /// <summary>
    /// Two bytes per source byte plus a terminator cover the longest possible output, because each
    /// UTF-8 byte yields at most one two-byte unit. The heap buffer receives exactly the converted
    /// bytes, terminator included.
    /// </summary>
    private static nint CopyStringToHeap(TMySQLRecordset Self, ref RowFetchState RowState, byte[] Source, uint Idx, uint Len) {
      nint Result;
      int BuffBytes = ((int)Len + 1) << 1;
      if (BuffBytes > ((RowState.wsBuff == null) ? 0 : RowState.wsBuff.Length))
        System.Array.Resize(ref RowState.wsBuff, BuffBytes);
      Len = ConvertUtf8ToUcs2(RowState.wsBuff, 0, ((uint)(BuffBytes)), Source, Idx, Len, true);
      Result = Self.StringHeap.NewBuf(((int)Len));
      System.Runtime.InteropServices.Marshal.Copy(RowState.wsBuff, 0, Result, ((int)Len));
      return Result;
    }

    /// <summary>
    /// Blobs of type 14 or 30 hold Unicode text when UseUnicode is set; all others hold raw bytes.
    /// </summary>
    private static Devart.Dac.TBlob CreateBlob(TMySQLRecordset Self, Devart.Dac.TFieldDesc Field) {
      Devart.Dac.TBlob Result;
      Result = new Devart.Dac.TBlob(((Field.DataType == 14) || (Field.DataType == 30)) && Self.UseUnicode);
      Result.RollbackEnabled = true;
      return Result;
    }

    /// <summary>
    /// Returns the address for the next record. The first row of a Fetch call takes a new block of
    /// FFetchRows records, unless the set is unidirectional and already has a block; that block is
    /// then reused after its complex fields are freed. Records follow the block header, each
    /// preceded by an item header, and later rows step by RecordSize plus the item header.
    /// </summary>
    private static unsafe nint AllocRecordBuffer(ref RowFetchState RowState, TMySQLRecordset Self, nint OldpData) {
      nint Result;
      if (OldpData == System.IntPtr.Zero) {
        bool AllocNewBlock = ((nint)Self.BlockMan.FirstBlock == System.IntPtr.Zero) || !Self.FUniDirectional;
        if (AllocNewBlock)
          Self.BlockMan.AllocBlock(ref RowState.pHBlock, (ushort)Self.FFetchRows);
        else {
          RowState.pHBlock = Self.BlockMan.FirstBlock;
          FreeRecordComplexFields(Self, ref RowState);
        }
        // Pointer slots are zeroed before any row is written.
        ClearComplexFields(ref RowState, Self);
        Result = Devart.Dac.Units.MemUtils.PtrOffset((nint)RowState.pHBlock, sizeof(Devart.Dac.TBlockHeader) + sizeof(Devart.Dac.TItemHeader));
      } else
        Result = Devart.Dac.Units.MemUtils.PtrOffset(OldpData, Self.RecordSize + sizeof(Devart.Dac.TItemHeader));
      return Result;
    }

    /// <summary>
    /// Zeroes the pointer-sized slots of the pointer-held types in every record slot of the block,
    /// so a slot that receives no value does not carry a stale pointer. Slot i starts after the
    /// block header, then i whole records with their headers, then its own item header.
    /// </summary>
    private static unsafe void ClearComplexFields(ref RowFetchState RowState, TMySQLRecordset Self) {
      if (Self.HasComplexFields) {
        for (int i = 0; i < Self.FFetchRows; i++) {
          nint RecBuf = Devart.Dac.Units.MemUtils.PtrOffset((nint)RowState.pHBlock, sizeof(Devart.Dac.TBlockHeader)
            + i * (Self.RecordSize + sizeof(Devart.Dac.TItemHeader))
            + sizeof(Devart.Dac.TItemHeader));
          for (int j = 0; j < Self.FieldCount; j++) {
            Devart.Dac.TFieldDesc Field = Self.Fields[j];
            if (Field.FieldDescKind != Devart.Dac.TFieldDescKind.fdkCalculated) {
              switch (Field.DataType) {
                case 13:
                case 14:
                case 19:
                case 20:
                case 23:
                case 26:
                case 30:
                  System.Runtime.InteropServices.Marshal.WriteIntPtr(RecBuf, Field.Offset, System.IntPtr.Zero);
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Walks the block's used items and frees the complex field objects of each, skipping items
    /// whose flag is 221, before AllocRecordBuffer reuses the block.
    /// </summary>
    private static unsafe void FreeRecordComplexFields(TMySQLRecordset Self, ref RowFetchState RowState) {
      Devart.Dac.PItemHeader ItemHeader = (Devart.Dac.PItemHeader)Devart.Dac.Units.MemUtils.PtrOffset((nint)RowState.pHBlock, sizeof(Devart.Dac.TBlockHeader));
      int ItemCount = RowState.pHBlock.ItemCount;
      for (int i = 1; i <= ItemCount; i++) {
        if (Self.HasComplexFields && (ItemHeader.Flag != 221))
          Self.FreeComplexFields(Devart.Dac.Units.MemUtils.PtrOffset((nint)ItemHeader, sizeof(Devart.Dac.TItemHeader)), true);
        ItemHeader = (Devart.Dac.PItemHeader)Devart.Dac.Units.MemUtils.PtrOffset((nint)ItemHeader, sizeof(Devart.Dac.TItemHeader) + Self.RecordSize);
      }
    }

    /// <summary>
    /// Keeps the largest timestamp read for the table's chosen timestamp field; other fields and
    /// fields without a table are ignored. InternalClose resets the value.
    /// </summary>
    private static void UpdateMaxTimestamp(TMySQLFieldDesc FieldDesc, Elrevia.Delphi.TDateTime @Value) {
      if ((FieldDesc.TableInfo != null) && object.Equals(FieldDesc, (FieldDesc.TableInfo as TMyTableInfo).TimestampField)
        && ((FieldDesc.TableInfo as TMyTableInfo).FMaxTimestamp < @Value))
        (FieldDesc.TableInfo as TMyTableInfo).FMaxTimestamp = @Value;
    }

    /// <summary>
    /// Decodes one row for the buffered and the direct prepared paths. Each value is written into
    /// FFetchBuf at its field's offset by a reader chosen from the internal and MySQL types. The
    /// whole buffer is then copied into the record at pData, followed by the null indicators.
    /// Non-data fields are always flagged null.
    /// </summary>
    private static void FetchRowValues(ref RowFetchState RowState, TMySQLRecordset Self, ref nint pData, object row) {
      FieldValueState FieldState = default(FieldValueState);
      Elrevia.Delphi.TDateTime Res = default(Elrevia.Delphi.TDateTime);
      FieldState.row = row;
      // Value lengths come from the statement row when prepared, and from the result otherwise.
      if (Self.Prepared)
        RowState.API._mysql_stmt_fetch_lengths(FieldState.row, ref Self.FValueBuffLen);
      else
        RowState.API._mysql_fetch_lengths(Self.FCommand.FSQLResult, ref Self.FValueBuffLen);
      for (FieldState.FieldIdx = 0; FieldState.FieldIdx < Self.FieldCount; FieldState.FieldIdx++) {
        FieldState.Field = Self.Fields[FieldState.FieldIdx];
        if (FieldState.Field.FieldDescKind != Devart.Dac.TFieldDescKind.fdkData)
          Self.FNulls[FieldState.FieldIdx] = 1;
        else {
          Self.FNulls[FieldState.FieldIdx] = (byte)(RowState.API._mysql_fetch_value_is_null(FieldState.row, ((uint)(FieldState.FieldIdx))) ? 1 : 0);
          if (!(FieldState.Field is TMySQLFieldDesc))
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6636);
          FieldState.FieldMySQLType = (FieldState.Field as TMySQLFieldDesc).MySQLType;
        }
        FieldState.ValueBuff = Self.FFetchBuf;
        if (Self.FNulls[FieldState.FieldIdx] == 0) {
          switch (FieldState.Field.DataType) {
            case 2:
            case 3:
            case 4:
            case 9:
            case 10:
            case 11:
            case 24:
              // Bit columns are read as big-endian bytes, prepared statements as binary integers,
              // and unprepared results as decimal text.
              if (FieldState.FieldMySQLType == TMySqlFieldType.mtBit)
                ReadIntegerValue(ref RowState, ref FieldState, Self);
              else if (Self.Prepared)
                ReadBigIntField(ref RowState, ref FieldState, Self);
              else
                ReadIntegerField(ref RowState, ref FieldState, Self);
              break;
            case 5:
              if (Self.Prepared && ((FieldState.FieldMySQLType == TMySqlFieldType.mtFloat) || (FieldState.FieldMySQLType == TMySqlFieldType.mtDouble)))
                ReadSingleField(ref RowState, ref FieldState, Self);
              else
                ReadFloatValue(ref RowState, ref FieldState, Self);
              break;
            case 27:
              ReadDecimalAsCurrency(ref FieldState, ref RowState);
              break;
            case 28:
              ReadDecimalAsBcd(ref FieldState, ref RowState);
              break;
            case 6:
            case 7:
            case 8:
            {
              bool Success;
              // Prepared values arrive in binary form, except mtNewDate columns, which are parsed
              // as text like unprepared values.
              if (Self.Prepared && (FieldState.FieldMySQLType != TMySqlFieldType.mtNewDate))
                Success = ParseDateValue(ref RowState, ref FieldState, Self, ref Res);
              else
                Success = ParseDateTimeValue(ref RowState, ref FieldState, Self, ref Res);
              // A date that cannot be encoded becomes null with FNullForZeroDate, or ZeroDate
              // otherwise. An encoded value of exactly 0 becomes null only when
              // NullForZeroDelphiDate is set.
              if (Success) {
                if (Self.NullForZeroDelphiDate && ((double)Res == 0))
                  Self.FNulls[FieldState.FieldIdx] = 1;
                else
                  WriteInt64(ref FieldState, System.BitConverter.DoubleToInt64Bits((double)Res));
              } else if (Self.FNullForZeroDate)
                Self.FNulls[FieldState.FieldIdx] = 1;
              else
                WriteInt64(ref FieldState, System.BitConverter.DoubleToInt64Bits((double)Devart.MyDac.Units.MyClassesUni.ZeroDate));
              break;
            }
            case 1:
            case 21:
              ReadStringField(ref RowState, Self, ref FieldState);
              break;
            case 20:
              ReadStringToHeap(ref RowState, Self, ref FieldState);
              break;
            case 25:
              ReadUtf8Field(ref RowState, Self, ref FieldState);
              break;
            case 26:
              ReadBinaryField(ref RowState, Self, ref FieldState);
              break;
            case 13:
            case 14:
            case 30:
              ReadBlobField(ref RowState, ref FieldState, Self);
              break;
            case 22:
              ReadVarCharField(ref RowState, Self, ref FieldState);
              break;
            case 23:
              ReadHeapStringField(ref RowState, ref FieldState, Self);
              break;
            default:
              Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6708);
              break;
          }
        } else {
          // Null blob fields still get an empty blob handle and null pointer-held strings a zero
          // pointer, so their pointer slots hold a defined value.
          switch (FieldState.Field.DataType) {
            case 13:
            case 14:
            case 30:
            {
              Devart.Dac.TBlob Blob = CreateBlob(Self, FieldState.Field);
              WriteIntPtr(ref FieldState, Blob.GCHandle);
              break;
            }
            case 20:
            case 23:
            case 26:
              WriteIntPtr(ref FieldState, System.IntPtr.Zero);
              break;
          }
        }
      }
      // Copies exactly RecordSize bytes, so AllocFetchBlock must have sized FFetchBuf to
      // RecordSize.
      System.Runtime.InteropServices.Marshal.Copy(FieldState.ValueBuff, 0, pData, Self.RecordSize);
      Self.SetNulls(pData);
    }

    /// <summary>
    /// The Write helpers store values little-endian at the current field's offset in the staging
    /// buffer.
    /// </summary>
    private static void WriteByte(ref FieldValueState FieldState, byte @Value) {
      FieldState.ValueBuff[FieldState.Field.Offset] = @Value;
    }

    private static void WriteInt16(ref FieldValueState FieldState, short @Value) {
      FieldState.ValueBuff[FieldState.Field.Offset] = (byte)@Value;
      FieldState.ValueBuff[FieldState.Field.Offset + 1] = (byte)(@Value >> 8);
    }

    private static void WriteInt32(ref FieldValueState FieldState, int @Value) {
      FieldState.ValueBuff[FieldState.Field.Offset] = (byte)@Value;
      FieldState.ValueBuff[FieldState.Field.Offset + 1] = (byte)(@Value >> 8);
      FieldState.ValueBuff[FieldState.Field.Offset + 2] = (byte)(@Value >> 16);
      FieldState.ValueBuff[FieldState.Field.Offset + 3] = (byte)(@Value >> 24);
    }

    private static void WriteIntPtr(ref FieldValueState FieldState, nint @Value) {
      // A pointer takes IntPtr.Size bytes of the record (the field's Size).
      byte[] Raw = System.IntPtr.Size == 8 ? System.BitConverter.GetBytes((long)@Value) : System.BitConverter.GetBytes((int)@Value);
      System.Buffer.BlockCopy(Raw, 0, FieldState.ValueBuff, FieldState.Field.Offset, Raw.Length);
    }

    private static void WriteInt64(ref FieldValueState FieldState, long @Value) {
      FieldState.ValueBuff[FieldState.Field.Offset] = (byte)@Value;
      FieldState.ValueBuff[FieldState.Field.Offset + 1] = (byte)(@Value >> 8);
      FieldState.ValueBuff[FieldState.Field.Offset + 2] = (byte)(@Value >> 16);
      FieldState.ValueBuff[FieldState.Field.Offset + 3] = (byte)(@Value >> 24);
      FieldState.ValueBuff[FieldState.Field.Offset + 4] = (byte)(@Value >> 32);
      FieldState.ValueBuff[FieldState.Field.Offset + 5] = (byte)(@Value >> 40);
      FieldState.ValueBuff[FieldState.Field.Offset + 6] = (byte)(@Value >> 48);
      FieldState.ValueBuff[FieldState.Field.Offset + 7] = (byte)(@Value >> 56);
    }

    /// <summary>
    /// Without Unicode, a value longer than the declared length is cut to it, so 50 bytes in a
    /// 40-character field give 40. A field of length 0, or any field under Unicode, keeps the full
    /// value length.
    /// </summary>
    private static int GetValueLength(ref FieldValueState FieldState, TMySQLRecordset Self) {
      int Result = Self.FValueBuffLen[FieldState.FieldIdx];
      if ((Result > FieldState.Field.Length) && (FieldState.Field.Length > 0) && !Self.UseUnicode)
        Result = FieldState.Field.Length;
      return Result;
    }

    /// <summary>
    /// Parses the text form of a date or time. For timestamps the field length picks the layout.
    /// Lengths 2 to 12 are digit-only forms starting with a two-digit year, while 8 and 14 start
    /// with a four-digit year. Lengths 19 to 26 use the separated layout read at offsets 0, 5, 8,
    /// 11, 14 and 17. Returns false when the parts do not form a valid date.
    /// </summary>
    private static bool ParseDateTimeValue(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self, ref Elrevia.Delphi.TDateTime @Res) {
      ValueOffsetState Offsets = default(ValueOffsetState);
      bool Result = true;
      int Len = Self.FValueBuffLen[FieldState.FieldIdx];
      Offsets.ValueArr = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out Offsets.ValueArrOff, Len);
      switch ((FieldState.Field as TMySQLFieldDesc).MySQLType) {
        case TMySqlFieldType.mtTimestamp:
          switch (FieldState.Field.Length) {
            case 2:
              Result = Elrevia.Vcl.Units.SysUtils.TryEncodeDate((ushort)ParseTwoDigitYear(ref Offsets), (ushort)1, (ushort)1, out @Res);
              break;
            case 4:
              Result = Elrevia.Vcl.Units.SysUtils.TryEncodeDate((ushort)ParseTwoDigitYear(ref Offsets), (ushort)ParseDigits(ref Offsets, 2, 2), (ushort)1, out @Res);
              break;
            case 6:
              Result = Elrevia.Vcl.Units.SysUtils.TryEncodeDate((ushort)ParseTwoDigitYear(ref Offsets), (ushort)ParseDigits(ref Offsets, 2, 2), (ushort)ParseDigits(ref Offsets, 4, 2), out @Res);
              break;
            case 8:
              Result = Elrevia.Vcl.Units.SysUtils.TryEncodeDate((ushort)ParseDigits(ref Offsets, 0, 4), (ushort)ParseDigits(ref Offsets, 4, 2), (ushort)ParseDigits(ref Offsets, 6, 2), out @Res);
              break;
            case 10:
              Result = Elrevia.Vcl.Units.DateUtils.TryEncodeDateTime((ushort)ParseTwoDigitYear(ref Offsets), (ushort)ParseDigits(ref Offsets, 2, 2), (ushort)ParseDigits(ref Offsets, 4, 2), (ushort)ParseDigits(ref Offsets, 6, 2), (ushort)ParseDigits(ref Offsets, 8, 2), (ushort)0, (ushort)0, out @Res);
              break;
            case 12:
              Result = Elrevia.Vcl.Units.DateUtils.TryEncodeDateTime((ushort)ParseTwoDigitYear(ref Offsets), (ushort)ParseDigits(ref Offsets, 2, 2), (ushort)ParseDigits(ref Offsets, 4, 2), (ushort)ParseDigits(ref Offsets, 6, 2), (ushort)ParseDigits(ref Offsets, 8, 2), (ushort)ParseDigits(ref Offsets, 10, 2), (ushort)0, out @Res);
              break;
            case 14:
              Result = Elrevia.Vcl.Units.DateUtils.TryEncodeDateTime((ushort)ParseDigits(ref Offsets, 0, 4), (ushort)ParseDigits(ref Offsets, 4, 2), (ushort)ParseDigits(ref Offsets, 6, 2), (ushort)ParseDigits(ref Offsets, 8, 2), (ushort)ParseDigits(ref Offsets, 10, 2), (ushort)ParseDigits(ref Offsets, 12, 2), (ushort)0, out @Res);
              break;
            case 19:
            // 21 to 26: TIMESTAMP(1) to TIMESTAMP(6); the fraction is not read, as for DATETIME below.
            case 21: case 22: case 23: case 24: case 25: case 26:
              Result = Elrevia.Vcl.Units.DateUtils.TryEncodeDateTime((ushort)ParseDigits(ref Offsets, 0, 4), (ushort)ParseDigits(ref Offsets, 5, 2), (ushort)ParseDigits(ref Offsets, 8, 2), (ushort)ParseDigits(ref Offsets, 11, 2), (ushort)ParseDigits(ref Offsets, 14, 2), (ushort)ParseDigits(ref Offsets, 17, 2), (ushort)0, out @Res);
              break;
            default:
              Elrevia.Delphi.Units.System.Assert(false, "Invalid FIELD_TYPE_TIMESTAMP Field.Length (" + Elrevia.Vcl.Units.SysUtils.IntToStr(FieldState.Field.Length) + ")", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5714);
              break;
          }
          UpdateMaxTimestamp(FieldState.Field as TMySQLFieldDesc, @Res);
          break;
        case TMySqlFieldType.mtDate:
        case TMySqlFieldType.mtNewDate:
          Result = Elrevia.Vcl.Units.SysUtils.TryEncodeDate((ushort)ParseDigits(ref Offsets, 0, 4), (ushort)ParseDigits(ref Offsets, 5, 2), (ushort)ParseDigits(ref Offsets, 8, 2), out @Res);
          break;
        case TMySqlFieldType.mtTime:
        {
          // Hours can have more than two digits, so the colon is searched for. Up to four leading
          // characters, sign included, are accepted before an error is raised.
          int Pos = 0;
          for (; Offsets.ValueArr[Pos + Offsets.ValueArrOff] != 58; Pos = Pos + 1) {
            if (Pos >= 4) {
              Elrevia.Delphi.AnsiString ValueStr = RowState.API._mysql_fetch_value_str(FieldState.row, ((uint)(FieldState.FieldIdx)));
              Elrevia.Vcl.Units.Db.DatabaseErrorFmt("Wrong time format. Field %s, value %s", new object[] {FieldState.Field.Name, ValueStr}, null);
            }
          }
          // Minutes and seconds become a fraction of a day, and hours a count of days over 24. For
          // -12:30:00 the colon is found at 3, the fraction is 1800/86400, and the hours give
          // -12/24, so the result is about -0.5208. The sign applies to the whole value.
          @Res = (Elrevia.Delphi.TDateTime)((ParseDigits(ref Offsets, Pos + 1, 2) * 60 + ParseDigits(ref Offsets, Pos + 4, 2)) / 86400d);
          if (Offsets.ValueArr[Offsets.ValueArrOff] == 45)
            @Res = (Elrevia.Delphi.TDateTime)(-ParseDigits(ref Offsets, 1, Pos - 1) / 24d) - @Res;
          else
            @Res = (Elrevia.Delphi.TDateTime)(ParseDigits(ref Offsets, 0, Pos) / 24d) + @Res;
          break;
        }
        case TMySqlFieldType.mtDateTime:
          Result = Elrevia.Vcl.Units.SysUtils.TryEncodeDate((ushort)ParseDigits(ref Offsets, 0, 4), (ushort)ParseDigits(ref Offsets, 5, 2), (ushort)ParseDigits(ref Offsets, 8, 2), out @Res);
          if (Result) {
            Elrevia.Delphi.TDateTime TimePart;
            Result = Elrevia.Vcl.Units.SysUtils.TryEncodeTime((ushort)ParseDigits(ref Offsets, 11, 2), (ushort)ParseDigits(ref Offsets, 14, 2), (ushort)ParseDigits(ref Offsets, 17, 2), (ushort)0, out TimePart);
            // For values below zero the time part is subtracted, so the result moves further from
            // zero just as the date part does.
            if (@Res >= (Elrevia.Delphi.TDateTime)0)
              @Res = @Res + TimePart;
            else
              @Res = @Res - TimePart;
          }
          break;
      }
      return Result;
    }

    /// <summary>
    /// Reads Len characters from Off as decimal digits without checking them, so 0507 gives 507.
    /// </summary>
    private static int ParseDigits(ref ValueOffsetState Offsets, int Off, int Len) {
      int Result = 0;
      for (int Idx = Offsets.ValueArrOff + Off; Idx <= Offsets.ValueArrOff + Off + Len - 1; Idx++)
        Result = Result * 10 + (Offsets.ValueArr[Idx] - 48);
      return Result;
    }

    /// <summary>
    /// Two-digit years from 70 to 99 map to 1970 to 1999, and those from 00 to 69 map to 2000 to
    /// 2069.
    /// </summary>
    private static int ParseTwoDigitYear(ref ValueOffsetState Offsets) {
      int Result = ParseDigits(ref Offsets, 0, 2);
      if (Result >= 70)
        Result = Result + 1900;
      else
        Result = Result + 2000;
      return Result;
    }

    /// <summary>
    /// Decodes the binary form that prepared statements return. A time value has 8 or 12 bytes: a
    /// 4-byte day count at offset 1 and hour, minute and second at 5 to 7. The 12-byte form adds a
    /// 4-byte fraction at 8, divided by 1000 for milliseconds. Dates have 4 bytes (2-byte year,
    /// month, day), 7 bytes adding hour, minute and second, or 11 bytes adding the fraction; length
    /// 0 reports failure.
    /// </summary>
    private static bool ParseDateValue(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self, ref Elrevia.Delphi.TDateTime @Res) {
      bool Result = true;
      int Len = Self.FValueBuffLen[FieldState.FieldIdx];
      int ValueArrOff;
      byte[] ValueArr = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out ValueArrOff, Len);
      switch (FieldState.FieldMySQLType) {
        case TMySqlFieldType.mtTime:
          // An empty time value becomes 1 when zero dates read as null, and ZeroDate otherwise,
          // and still counts as a success.
          if (Len == 0) {
            if (Self.FNullForZeroDate)
              @Res = (Elrevia.Delphi.TDateTime)1;
            else
              @Res = (Elrevia.Delphi.TDateTime)(double)Devart.MyDac.Units.MyClassesUni.ZeroDate;
            Result = true;
          } else {
            if ((Len != 12) && (Len != 8))
              Elrevia.Delphi.Units.System.Assert(false, "Error DateTimeFromStrPrep function Len = " + Elrevia.Vcl.Units.SysUtils.IntToStr(Len), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5772);
            ushort Days = (ushort)System.BitConverter.ToInt32(ValueArr, ValueArrOff + 1);
            ushort Hour = ValueArr[ValueArrOff + 5];
            ushort Minute = ValueArr[ValueArrOff + 6];
            ushort Second = ValueArr[ValueArrOff + 7];
            ushort MSec;
            if (Len == 12)
              MSec = (ushort)(System.BitConverter.ToInt32(ValueArr, ValueArrOff + 8) / 1000);
            else
              MSec = 0;
            Result = Elrevia.Vcl.Units.SysUtils.TryEncodeTime(Hour, Minute, Second, MSec, out @Res);
            if (Result)
              @Res = @Res + Days;
          }
          break;
        case TMySqlFieldType.mtTimestamp:
        case TMySqlFieldType.mtDate:
        case TMySqlFieldType.mtDateTime:
          switch (Len) {
            case 4:
              Result = Elrevia.Vcl.Units.SysUtils.TryEncodeDate((ushort)System.BitConverter.ToInt16(ValueArr, ValueArrOff), ValueArr[ValueArrOff + 2], ValueArr[ValueArrOff + 3], out @Res);
              break;
            case 7:
              Result = Elrevia.Vcl.Units.DateUtils.TryEncodeDateTime((ushort)System.BitConverter.ToInt16(ValueArr, ValueArrOff), ValueArr[ValueArrOff + 2], ValueArr[ValueArrOff + 3], ValueArr[ValueArrOff + 4], ValueArr[ValueArrOff + 5], ValueArr[ValueArrOff + 6], (ushort)0, out @Res);
              break;
            case 11:
              Result = Elrevia.Vcl.Units.DateUtils.TryEncodeDateTime((ushort)System.BitConverter.ToInt16(ValueArr, ValueArrOff), ValueArr[ValueArrOff + 2], ValueArr[ValueArrOff + 3], ValueArr[ValueArrOff + 4], ValueArr[ValueArrOff + 5], ValueArr[ValueArrOff + 6], (ushort)(System.BitConverter.ToInt32(ValueArr, ValueArrOff + 7) / 1000), out @Res);
              break;
            case 0:
              Result = false;
              break;
            default:
              Elrevia.Delphi.Units.System.Assert(false, "FIELD_TYPE_DATETIME Len = " + Elrevia.Vcl.Units.SysUtils.IntToStr(Len), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5813);
              break;
          }
          // Called for all three date kinds; UpdateMaxTimestamp ignores every field except the
          // table's timestamp field.
          UpdateMaxTimestamp(FieldState.Field as TMySQLFieldDesc, @Res);
          break;
      }
      return Result;
    }

    /// <summary>
    /// Reads a bit column. Type 10 is true when the last byte is nonzero and is stored as -1 or 0.
    /// Other types accumulate the bytes big-endian into 8 bytes, so 01 02 gives 258.
    /// </summary>
    private static void ReadIntegerValue(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self) {
      int Len = Self.FValueBuffLen[FieldState.FieldIdx];
      int ValueArrOff;
      byte[] ValueArr = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out ValueArrOff, Len);
      if (FieldState.Field.DataType == 10) {
        bool IsTrue = ValueArr[ValueArrOff + Len - 1] != 0;
        WriteInt16(ref FieldState, (short)(IsTrue ? -1 : 0));
      } else {
        long Value = 0;
        for (int i = 0; i < Len; i++)
          Value = (Value << 8) + ValueArr[ValueArrOff + i];
        WriteInt64(ref FieldState, Value);
      }
    }

    /// <summary>
    /// Parses text integers from unprepared results and stores them at the width given by Size. A
    /// 4-byte type 24 is parsed as 64 bits and then truncated, so values above the signed 32-bit
    /// range keep their bit pattern.
    /// </summary>
    private static void ReadIntegerField(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self) {
      ValueSegment Segment = default(ValueSegment);
      Segment.Len = Self.FValueBuffLen[FieldState.FieldIdx];
      Segment.ValueArr = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out Segment.ValueArrOff, Segment.Len);
      switch (FieldState.Field.DataType) {
        case 2:
        case 3:
        case 4:
        case 11:
          switch (FieldState.Field.Size) {
            case 4:
              WriteInt32(ref FieldState, ReadInt32Value(ref FieldState, Self, ref Segment));
              break;
            case 2:
              WriteInt16(ref FieldState, (short)ReadInt32Value(ref FieldState, Self, ref Segment));
              break;
            case 1:
              WriteByte(ref FieldState, (byte)ReadInt32Value(ref FieldState, Self, ref Segment));
              break;
            case 8:
              WriteInt64(ref FieldState, ReadInt64Value(Self, ref Segment));
              break;
          }
          break;
        case 10:
          // Any nonzero value is stored as -1 and zero as 0, two bytes wide.
          WriteInt16(ref FieldState, (short)((ReadInt32Value(ref FieldState, Self, ref Segment) != 0) ? -1 : 0));
          break;
        case 9:
        case 24:
          switch (FieldState.Field.Size) {
            case 4:
              if (FieldState.Field.DataType == 24)
                WriteInt32(ref FieldState, (int)ReadInt64Value(Self, ref Segment));
              else
                WriteInt32(ref FieldState, ReadInt32Value(ref FieldState, Self, ref Segment));
              break;
            case 2:
              WriteInt16(ref FieldState, (short)(ushort)ReadInt32Value(ref FieldState, Self, ref Segment));
              break;
            case 1:
              WriteByte(ref FieldState, (byte)ReadInt32Value(ref FieldState, Self, ref Segment));
              break;
            case 8:
              WriteInt64(ref FieldState, ReadInt64Value(Self, ref Segment));
              break;
          }
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6005);
          break;
      }
    }

    /// <summary>
    /// For prepared or bit values, reads a little-endian binary integer of 1, 2, 4 or 8 bytes; the
    /// 8-byte one is truncated to 32 bits. Otherwise it parses decimal text with an optional
    /// leading minus and no digit check, so -42 gives -42.
    /// </summary>
    private static int ReadInt32Value(ref FieldValueState FieldState, TMySQLRecordset Self, ref ValueSegment Segment) {
      int EndPos = Segment.ValueArrOff + Segment.Len;
      int Result = 0;
      if (Self.Prepared || (FieldState.FieldMySQLType == TMySqlFieldType.mtBit)) {
        switch (Segment.Len) {
          case 1:
            Result = Segment.ValueArr[Segment.ValueArrOff];
            break;
          case 2:
            Result = System.BitConverter.ToInt16(Segment.ValueArr, Segment.ValueArrOff);
            break;
          case 4:
            Result = System.BitConverter.ToInt32(Segment.ValueArr, Segment.ValueArrOff);
            break;
          case 8:
            Result = (int)System.BitConverter.ToInt64(Segment.ValueArr, Segment.ValueArrOff);
            break;
          default:
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5869);
            break;
        }
        return Result;
      }
      bool MinusFlag = Segment.ValueArr[Segment.ValueArrOff] == 45;
      int Pos = MinusFlag ? Segment.ValueArrOff + 1 : Segment.ValueArrOff;
      while (Pos < EndPos) {
        byte Digit = (byte)(Segment.ValueArr[Pos] - 48);
        Result = Result * 10 + Digit;
        Pos++;
      }
      if (MinusFlag)
        Result = -Result;
      return Result;
    }

    /// <summary>
    /// Same as ReadInt32Value but 64 bits wide, and here only Prepared selects the binary branch.
    /// </summary>
    private static long ReadInt64Value(TMySQLRecordset Self, ref ValueSegment Segment) {
      int EndPos = Segment.ValueArrOff + Segment.Len;
      long Result = 0;
      if (Self.Prepared) {
        switch (Segment.Len) {
          case 1:
            Result = Segment.ValueArr[Segment.ValueArrOff];
            break;
          case 2:
            Result = System.BitConverter.ToInt16(Segment.ValueArr, Segment.ValueArrOff);
            break;
          case 4:
            Result = System.BitConverter.ToInt32(Segment.ValueArr, Segment.ValueArrOff);
            break;
          case 8:
            Result = System.BitConverter.ToInt64(Segment.ValueArr, Segment.ValueArrOff);
            break;
          default:
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 5913);
            break;
        }
        return Result;
      }
      bool MinusFlag = Segment.ValueArr[Segment.ValueArrOff] == 45;
      int Pos = MinusFlag ? Segment.ValueArrOff + 1 : Segment.ValueArrOff;
      while (Pos < EndPos) {
        byte Digit = (byte)(Segment.ValueArr[Pos] - 48);
        Result = Result * 10L + Digit;
        Pos++;
      }
      if (MinusFlag)
        Result = -Result;
      return Result;
    }

    /// <summary>
    /// Reads binary integers from prepared statements. Types 2, 3, 4 and 11 are read signed, while
    /// types 9 and 24 under 8 bytes are read unsigned: a single byte FF gives 255 for them but -1
    /// for the signed types. 8-byte values always use the signed read.
    /// </summary>
    private static void ReadBigIntField(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self) {
      ValueSlice Slice = default(ValueSlice);
      Slice.Len = Self.FValueBuffLen[FieldState.FieldIdx];
      Slice.ValueArr = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out Slice.ValueArrOff, Slice.Len);
      switch (FieldState.Field.DataType) {
        case 2:
        case 3:
        case 4:
        case 11:
          switch (FieldState.Field.Size) {
            case 4:
              WriteInt32(ref FieldState, (int)ReadBigIntValue(ref Slice));
              break;
            case 2:
              WriteInt16(ref FieldState, (short)ReadBigIntValue(ref Slice));
              break;
            case 1:
              WriteByte(ref FieldState, (byte)ReadBigIntValue(ref Slice));
              break;
            case 8:
              WriteInt64(ref FieldState, ReadBigIntValue(ref Slice));
              break;
          }
          break;
        case 10:
          WriteInt16(ref FieldState, (short)((ReadBigIntValue(ref Slice) != 0L) ? -1 : 0));
          break;
        case 9:
        case 24:
          switch (FieldState.Field.Size) {
            case 4:
              WriteInt32(ref FieldState, (int)ReadUnsignedValue(ref Slice));
              break;
            case 2:
              WriteInt16(ref FieldState, (short)ReadUnsignedValue(ref Slice));
              break;
            case 1:
              WriteByte(ref FieldState, (byte)ReadUnsignedValue(ref Slice));
              break;
            case 8:
              WriteInt64(ref FieldState, ReadBigIntValue(ref Slice));
              break;
          }
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6073);
          break;
      }
    }

    /// <summary>
    /// A one-byte value is sign-extended through sbyte; 2, 4 and 8 bytes are read little-endian.
    /// </summary>
    private static long ReadBigIntValue(ref ValueSlice Slice) {
      long Result = 0L;
      switch (Slice.Len) {
        case 1:
          Result = (sbyte)Slice.ValueArr[Slice.ValueArrOff];
          break;
        case 2:
          Result = System.BitConverter.ToInt16(Slice.ValueArr, Slice.ValueArrOff);
          break;
        case 4:
          Result = System.BitConverter.ToInt32(Slice.ValueArr, Slice.ValueArrOff);
          break;
        case 8:
          Result = System.BitConverter.ToInt64(Slice.ValueArr, Slice.ValueArrOff);
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6023);
          break;
      }
      return Result;
    }

    /// <summary>
    /// Zero-extends 1-, 2- and 4-byte values; any other length fails the assertion.
    /// </summary>
    private static uint ReadUnsignedValue(ref ValueSlice Slice) {
      uint Result = 0u;
      switch (Slice.Len) {
        case 1:
          Result = Slice.ValueArr[Slice.ValueArrOff];
          break;
        case 2:
          Result = (ushort)System.BitConverter.ToInt16(Slice.ValueArr, Slice.ValueArrOff);
          break;
        case 4:
          Result = (uint)System.BitConverter.ToInt32(Slice.ValueArr, Slice.ValueArrOff);
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6035);
          break;
      }
      return Result;
    }

    /// <summary>
    /// Decodes a float. Prepared float and double columns arrive in binary: 4 bytes are a single
    /// widened to double, and 8 bytes are copied as they are. Otherwise the text is parsed by hand.
    /// The first 18 characters go into HighPart and up to 18 more into LowPart, while the decimal
    /// point and an optional exponent are tracked, and the value is rebuilt with powers of ten.
    /// </summary>
    private static void ReadFloatValue(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self) {
      double Value;
      int Len = Self.FValueBuffLen[FieldState.FieldIdx];
      int ValueArrOff;
      byte[] ValueArr = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out ValueArrOff, Len);
      if (Self.Prepared && ((FieldState.FieldMySQLType == TMySqlFieldType.mtFloat) || (FieldState.FieldMySQLType == TMySqlFieldType.mtDouble))) {
        switch (Len) {
          case 4:
            Value = System.BitConverter.ToSingle(ValueArr, ValueArrOff);
            WriteInt64(ref FieldState, System.BitConverter.DoubleToInt64Bits(Value));
            break;
          case 8:
            WriteInt64(ref FieldState, System.BitConverter.ToInt64(ValueArr, ValueArrOff));
            break;
          default:
            Elrevia.Delphi.Units.System.Assert(false, ("Float Len = "
              + Elrevia.Vcl.Units.SysUtils.IntToStr(Len)), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6140);
            break;
        }
        return;
      }
      int CurPos = ValueArrOff;
      int DestBytes;
      int MaxDigits;
      int LastPos;
      // Only the first 36 characters of longer text are used.
      if (Len > 18) {
        MaxDigits = CurPos + 18 - 1;
        if (Len > 36)
          DestBytes = 36;
        else
          DestBytes = Len;
        LastPos = CurPos + DestBytes - 1;
      } else {
        MaxDigits = CurPos + Len - 1;
        LastPos = MaxDigits;
        DestBytes = Len;
      }
      bool MinusFlag;
      if (ValueArr[CurPos] == 45) {
        MinusFlag = true;
        CurPos = CurPos + 1;
      } else {
        MinusFlag = false;
        if (ValueArr[CurPos] == 43)
          CurPos = CurPos + 1;
      }
      int DotPos = LastPos;
      long HighPart = 0L;
      int Exponent;
      byte Digit;
      // For 12.5, Len is 4, so MaxDigits and LastPos are 3. HighPart becomes 125 with DotPos at 2,
      // and the value is 125 times 10 to the power 2 - 3, that is 12.5.
      for (int I = CurPos; I <= MaxDigits; I++) {
        Digit = ValueArr[I];
        if ((Digit < 48) || (Digit > 57)) {
          if ((DotPos == LastPos) && (Digit == 46)) {
            DotPos = I;
            continue;
          }
          // For 1.5e3, HighPart is 15 with the point at 1. The exponent 3 is reduced by the one
          // digit after the point, giving 15 times 100, that is 1500.
          if ((Digit == 101) || (Digit == 69)) {
            Exponent = ParseExponent(ValueArr, I + 1, ValueArrOff + Len - I - 1);
            if (DotPos != LastPos)
              Exponent = Exponent - (I - DotPos - 1);
            Value = HighPart * Elrevia.Vcl.Units.Math.IntPower(10d, Exponent);
            if (MinusFlag)
              Value = -Value;
            WriteInt64(ref FieldState, System.BitConverter.DoubleToInt64Bits(Value));
            return;
          }
          throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.SysConst), "Elrevia.Vcl.SysConst:SInvalidFloat"), new object[] {System.Text.Encoding.Default.GetString(ValueArr, CurPos, DestBytes)});
        }
        HighPart = HighPart * 10L + Digit - 48L;
      }
      long LowPart = 0L;
      for (int I = MaxDigits + 1; I <= LastPos; I++) {
        Digit = ValueArr[I];
        if ((Digit < 48) || (Digit > 57)) {
          if ((DotPos == LastPos) && (Digit == 46)) {
            DotPos = I;
            continue;
          }
          if ((Digit == 101) || (Digit == 69)) {
            Exponent = ParseExponent(ValueArr, I + 1, ValueArrOff + Len - I - 1);
            if (DotPos != LastPos)
              Exponent = Exponent - (I - DotPos - 1);
            Value = HighPart * Elrevia.Vcl.Units.Math.IntPower(1e+18, Exponent) + LowPart * Elrevia.Vcl.Units.Math.IntPower(10d, Exponent);
            if (MinusFlag)
              Value = -Value;
            WriteInt64(ref FieldState, System.BitConverter.DoubleToInt64Bits(Value));
            return;
          }
          throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.SysConst), "Elrevia.Vcl.SysConst:SInvalidFloat"), new object[] {System.Text.Encoding.Default.GetString(ValueArr, CurPos, DestBytes)});
        }
        LowPart = LowPart * 10L + Digit - 48L;
      }
      // For text longer than 18 characters, the high digits are scaled by the count of low digits,
      // and the position of the point decides the final power of ten.
      if (LastPos != MaxDigits) {
        if (LowPart == 0L) {
          if (DotPos <= MaxDigits)
            Value = HighPart * Elrevia.Vcl.Units.Math.IntPower(10d, DotPos - CurPos - (MaxDigits - CurPos));
          else if (DotPos == LastPos)
            Value = HighPart * Elrevia.Vcl.Units.Math.IntPower(10d, DestBytes - (MaxDigits - CurPos));
          else
            Value = HighPart * Elrevia.Vcl.Units.Math.IntPower(10d, DotPos - MaxDigits - 1);
        } else
          Value = (HighPart * Elrevia.Vcl.Units.Math.IntPower(10d, LastPos - MaxDigits) + LowPart) * Elrevia.Vcl.Units.Math.IntPower(10d, -(LastPos - DotPos));
      } else
        Value = HighPart * Elrevia.Vcl.Units.Math.IntPower(10d, DotPos - MaxDigits);
      if (MinusFlag)
        Value = -Value;
      WriteInt64(ref FieldState, System.BitConverter.DoubleToInt64Bits(Value));
    }

    /// <summary>
    /// Reads an optional sign and then decimal digits up to off + count.
    /// </summary>
    private static int ParseExponent(byte[] @buffer, int @off, int @count) {
      int Result;
      int EndPos = @off + @count;
      bool MinusFlag;
      if (@buffer[@off] == 45) {
        MinusFlag = true;
        @off++;
      } else {
        MinusFlag = false;
        if (@buffer[@off] == 43)
          @off++;
      }
      Result = 0;
      for (int i = @off; i <= EndPos - 1; i++) {
        if ((@buffer[@off] < 48) || (@buffer[@off] > 57))
          throw Elrevia.Vcl.ExceptionHelper.CreateFmt(Elrevia.Delphi.EConvertError.MetaClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.SysConst), "Elrevia.Vcl.SysConst:SInvalidInteger"), new object[] {System.Text.Encoding.Default.GetString(@buffer, @off, @count)});
        Result = Result * 10 + @buffer[i] - 48;
      }
      if (MinusFlag)
        Result = -Result;
      return Result;
    }

    /// <summary>
    /// Binary float read for prepared statements only: 4 bytes are widened from single, and 8 bytes
    /// are stored as they are.
    /// </summary>
    private static void ReadSingleField(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self) {
      int Len = Self.FValueBuffLen[FieldState.FieldIdx];
      double Value;
      int ValueArrOff;
      byte[] ValueArr = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out ValueArrOff, Len);
      if (!Self.Prepared)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6265);
      switch (Len) {
        case 4:
          Value = System.BitConverter.ToSingle(ValueArr, ValueArrOff);
          WriteInt64(ref FieldState, System.BitConverter.DoubleToInt64Bits(Value));
          break;
        case 8:
          WriteInt64(ref FieldState, System.BitConverter.ToInt64(ValueArr, ValueArrOff));
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(false, ("Float Len = "
            + Elrevia.Vcl.Units.SysUtils.IntToStr(Len)), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6278);
          break;
      }
    }

    /// <summary>
    /// Reads the value as text, parses it as a float, and stores it scaled by 10000 and rounded, so
    /// 12.3456 gives 123456. The checked cast raises OverflowException for results outside the
    /// 64-bit range.
    /// </summary>
    private static void ReadDecimalAsCurrency(ref FieldValueState FieldState, ref RowFetchState RowState) {
      double Value;
      long CurrValue;
      if (RowState.CorrectDecimalSeparator) {
        Elrevia.Delphi.AnsiString Buff = RowState.API._mysql_fetch_value_str(FieldState.row, ((uint)(FieldState.FieldIdx)));
        string Buf = AnsiToStr(Buff.Data);
        System.Text.StringBuilder tmpString = new System.Text.StringBuilder(Buf);
        tmpString.Replace(".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator);
        Value = Elrevia.Vcl.Units.SysUtils.StrToFloat(tmpString.ToString());
      } else
        Value = Elrevia.Vcl.Units.SysUtils.StrToFloat(AnsiToStr(RowState.API._mysql_fetch_value_str(FieldState.row, ((uint)(FieldState.FieldIdx))).Data));
      CurrValue = checked((long)(System.Math.Round(Value * 10000d)));
      WriteInt64(ref FieldState, CurrValue);
    }

    /// <summary>
    /// Parses the text into a BCD and normalizes it to the field's precision, capped at 60, and
    /// scale. It then writes the precision, the sign and places byte, and 32 digit bytes: 34 bytes,
    /// the minimum Size given to type 28.
    /// </summary>
    private static void ReadDecimalAsBcd(ref FieldValueState FieldState, ref RowFetchState RowState) {
      int I, J;
      Elrevia.Vcl.TBcd Bcd = default(Elrevia.Vcl.TBcd);
      Elrevia.Vcl.TBcd TgtBcd = default(Elrevia.Vcl.TBcd);
      if (RowState.CorrectDecimalSeparator) {
        Elrevia.Delphi.AnsiString Buff = RowState.API._mysql_fetch_value_str(FieldState.row, ((uint)(FieldState.FieldIdx)));
        string Buf = AnsiToStr(Buff.Data);
        System.Text.StringBuilder tmpString = new System.Text.StringBuilder(Buf);
        tmpString.Replace(".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator);
        Bcd = Elrevia.Vcl.Units.FMTBcd.StrToBcd(tmpString.ToString());
      } else
        Bcd = Elrevia.Vcl.Units.FMTBcd.StrToBcd(AnsiToStr(RowState.API._mysql_fetch_value_str(FieldState.row, ((uint)(FieldState.FieldIdx))).Data));
      J = FieldState.Field.Length;
      if (J > 60)
        J = 60;
      Elrevia.Vcl.Units.FMTBcd.NormalizeBcd(Bcd, ref TgtBcd, (ushort)J, FieldState.Field.Scale);
      I = FieldState.Field.Offset;
      FieldState.ValueBuff[I] = TgtBcd.Precision;
      FieldState.ValueBuff[I + 1] = TgtBcd.SignSpecialPlaces;
      for (J = 0; J <= 31; J++)
        FieldState.ValueBuff[I + J + 2] = TgtBcd[J];
    }

    /// <summary>
    /// Called only for types 1 and 21, so the raw byte copy applies just to binary type 21 fields;
    /// all others go through the string copy. GetValueLength has already clamped Len.
    /// </summary>
    private static void ReadStringField(ref RowFetchState RowState, TMySQLRecordset Self, ref FieldValueState FieldState) {
      int Len = GetValueLength(ref FieldState, Self);
      if ((FieldState.Field as TMySQLFieldDesc).IsBinary && (FieldState.Field.DataType != 1) && (FieldState.Field.DataType != 20))
        RowState.API._mysql_fetch_value_to_buff(FieldState.row, ((uint)(FieldState.FieldIdx)), FieldState.ValueBuff, FieldState.Field.Offset, Len);
      else
        RowState.API._mysql_fetch_value_to_str(FieldState.row, ((uint)(FieldState.FieldIdx)), FieldState.ValueBuff, FieldState.Field.Offset, Len);
    }

    /// <summary>
    /// Type 20: the value is copied to a heap buffer of Len + 1 bytes with a terminating zero, and
    /// the record keeps the pointer.
    /// </summary>
    private static void ReadStringToHeap(ref RowFetchState RowState, TMySQLRecordset Self, ref FieldValueState FieldState) {
      if ((FieldState.Field as TMySQLFieldDesc).IsBinary && (FieldState.Field.DataType != 1) && (FieldState.Field.DataType != 20))
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6469);
      if (Self.FNulls[FieldState.Field.FieldNo - 1] != 0)
        WriteIntPtr(ref FieldState, System.IntPtr.Zero);
      else {
        int Len = Self.FValueBuffLen[FieldState.FieldIdx];
        nint Buf = Self.StringHeap.NewBuf(Len + 1);
        RowState.API._mysql_fetch_value_to_buff(FieldState.row, ((uint)(FieldState.FieldIdx)), Buf, Len);
        System.Runtime.InteropServices.Marshal.WriteByte(Buf, Len, (byte)0);
        WriteIntPtr(ref FieldState, Buf);
      }
    }

    /// <summary>
    /// Type 25: the value is staged in UTF8Buff and converted into the record with a terminator,
    /// limited by Field.Size, so text longer than the declared length is cut. UTF8Buff is reused
    /// and only ever grows.
    /// </summary>
    private static void ReadUtf8Field(ref RowFetchState RowState, TMySQLRecordset Self, ref FieldValueState FieldState) {
      int Size = GetValueLength(ref FieldState, Self);
      if ((Size + 1) > ((RowState.UTF8Buff == null) ? 0 : RowState.UTF8Buff.Length))
        System.Array.Resize(ref RowState.UTF8Buff, Size + 1);
      if (Size > 0) {
        if ((FieldState.Field as TMySQLFieldDesc).IsBinary && (FieldState.Field.DataType != 1) && (FieldState.Field.DataType != 20))
          RowState.API._mysql_fetch_value_to_buff(FieldState.row, ((uint)(FieldState.FieldIdx)), RowState.UTF8Buff, 0, Size);
        else
          RowState.API._mysql_fetch_value_to_str(FieldState.row, ((uint)(FieldState.FieldIdx)), RowState.UTF8Buff, 0, Size);
      }
      ConvertUtf8ToUcs2(FieldState.ValueBuff, ((uint)(FieldState.Field.Offset)), ((uint)(FieldState.Field.Size)), RowState.UTF8Buff, 0u, ((uint)(Size)), true);
    }

    /// <summary>
    /// Type 26: the bytes are staged and then converted to two-byte text in a heap buffer by
    /// CopyStringToHeap, and the record keeps the pointer.
    /// </summary>
    private static void ReadBinaryField(ref RowFetchState RowState, TMySQLRecordset Self, ref FieldValueState FieldState) {
      int Size;
      nint TempBuf;
      if ((FieldState.Field as TMySQLFieldDesc).IsBinary) {
        ushort DataType = FieldState.Field.DataType;
        if ((DataType != 1) && (DataType != 20) && (DataType != 25) && (DataType != 26))
          Elrevia.Delphi.Units.System.Assert(false, (("Field.DataType = "
            + (Elrevia.Vcl.Units.SysUtils.IntToStr(FieldState.Field.DataType) + "\r\n"
              + ("Field.Name = " + FieldState.Field.Name)))), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6508);
      }
      if (Self.FNulls[FieldState.Field.FieldNo - 1] != 0)
        WriteIntPtr(ref FieldState, System.IntPtr.Zero);
      else {
        Size = Self.FValueBuffLen[FieldState.FieldIdx];
        if ((Size + 1) > ((RowState.UTF8Buff == null) ? 0 : RowState.UTF8Buff.Length))
          System.Array.Resize(ref RowState.UTF8Buff, Size + 1);
        if (Size > 0)
          RowState.API._mysql_fetch_value_to_buff(FieldState.row, ((uint)(FieldState.FieldIdx)), RowState.UTF8Buff, 0, Size);
        TempBuf = CopyStringToHeap(Self, ref RowState, RowState.UTF8Buff, 0u, ((uint)(Size)));
        WriteIntPtr(ref FieldState, TempBuf);
      }
    }

    /// <summary>
    /// Rollback is switched off for the initial write and back on only when a value was written.
    /// Non-Unicode blobs are written straight from the API's value pointer, while Unicode ones are
    /// converted first and written from the pinned wsBuff. The record stores the blob's handle.
    /// </summary>
    private static void ReadBlobField(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self) {
      Devart.Dac.TBlob Blob = CreateBlob(Self, FieldState.Field);
      Blob.RollbackEnabled = false;
      int Len = Self.FValueBuffLen[FieldState.FieldIdx];
      int Off;
      byte[] MySQLValue = RowState.API._mysql_fetch_value_arr(FieldState.row, ((uint)(FieldState.FieldIdx)), out Off, Len);
      if (Len > 0) {
        nint pMySQLValue;
        if (!Blob.IsUnicode) {
          if (Self.Prepared)
            pMySQLValue = RowState.API._mysql_stmt_fetch_value_ptr(Self.FCommand.Fstmt, ((uint)(FieldState.FieldIdx)));
          else
            pMySQLValue = RowState.API._mysql_fetch_value_ptr(Self.FCommand.FSQLResult, FieldState.row, ((uint)(FieldState.FieldIdx)));
          Blob.Write(0u, ((uint)(Len)), pMySQLValue);
        } else {
          int BuffBytes = (Len + 1) << 1;
          if (BuffBytes > ((RowState.wsBuff == null) ? 0 : RowState.wsBuff.Length))
            System.Array.Resize(ref RowState.wsBuff, BuffBytes);
          Len = (int)ConvertUtf8ToUcs2(RowState.wsBuff, 0u, ((uint)(BuffBytes)), MySQLValue, ((uint)(Off)), ((uint)(Len)), false);
          System.Runtime.InteropServices.GCHandle Handle = System.Runtime.InteropServices.GCHandle.Alloc(RowState.wsBuff, System.Runtime.InteropServices.GCHandleType.Pinned);
          try {
            pMySQLValue = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(RowState.wsBuff, 0);
            Blob.Write(0u, ((uint)(Len)), pMySQLValue);
          } finally {
            Handle.Free();
          }
        }
        Blob.RollbackEnabled = true;
      }
      WriteIntPtr(ref FieldState, Blob.GCHandle);
    }

    /// <summary>
    /// Stores the bytes at Offset + 2 and then the length as a two-byte word at Offset.
    /// </summary>
    private static void ReadVarCharField(ref RowFetchState RowState, TMySQLRecordset Self, ref FieldValueState FieldState) {
      int Len = GetValueLength(ref FieldState, Self);
      RowState.API._mysql_fetch_value_to_buff(FieldState.row, ((uint)(FieldState.FieldIdx)), FieldState.ValueBuff, FieldState.Field.Offset + 2, Len);
      WriteInt16(ref FieldState, (short)Len);
    }

    /// <summary>
    /// Heap copy with a two-byte length prefix: Len + 2 bytes, with the value at offset 2 and the
    /// length at 0. The record keeps the pointer.
    /// </summary>
    private static void ReadHeapStringField(ref RowFetchState RowState, ref FieldValueState FieldState, TMySQLRecordset Self) {
      if (Self.FNulls[FieldState.Field.FieldNo - 1] != 0)
        WriteIntPtr(ref FieldState, System.IntPtr.Zero);
      else {
        int Len = Self.FValueBuffLen[FieldState.FieldIdx];
        nint Buf = Self.StringHeap.NewBuf(Len + 2);
        RowState.API._mysql_fetch_value_to_buff(FieldState.row, ((uint)(FieldState.FieldIdx)), Devart.Dac.Units.MemUtils.PtrOffset(Buf, 2), Len);
        WriteIntPtr(ref FieldState, Buf);
        System.Runtime.InteropServices.Marshal.WriteInt16(Buf, (short)Len);
      }
    }

    /// <summary>
    /// At the end of the result, Check raises any error the connection recorded, and FreeResult
    /// finishes the result and may queue the next one. Otherwise the row goes into the next record
    /// slot.
    /// </summary>
    private static bool FetchNextRowBuffered(TMySQLRecordset Self, ref RowFetchState RowState, ref nint pData) {
      object row = RowState.API._mysql_fetch_row(Self.FCommand.FSQLResult);
      bool Result = row != null;
      if (!Result) {
        Self.Check();
        Self.FreeResult(true, true);
      } else {
        pData = AllocRecordBuffer(ref RowState, Self, pData);
        FetchRowValues(ref RowState, Self, ref pData, row);
        RowState.RowsObtained = RowState.RowsObtained + 1;
      }
      return Result;
    }

    /// <summary>
    /// Binds each field directly into the record slot before fetching. The library then writes
    /// fixed-size values and null indicators into record memory, while fetch-block types land in
    /// the block for FetchRecordValues to convert. Status 100 ends the fetch; with 101 the status
    /// check is skipped and the row is kept.
    /// </summary>
    private static bool FetchNextRowBound(ref RowFetchState RowState, TMySQLRecordset Self, ref nint pData) {
      int Status = 0;
      bool Result = false;
      nint OldpData = pData;
      try {
        pData = AllocRecordBuffer(ref RowState, Self, pData);
        for (int i = 0; i < Self.FFields.Count; i++)
          BindFetchField(Self, ref pData, Self.FFields[i], ref Self.FFetchBnd[i]);
        Self.FCommand.FConnection.CheckStmt(Self.FCommand.Fstmt, Self.FCommand.FConnection.FMySQLAPI._mysql_stmt_bind_result(Self.FCommand.Fstmt, Self.FFetchBnd), Self.Component);
        Status = RowState.API.mysql_stmt_fetch(Self.FCommand.Fstmt);
        Result = !(Status == 100);
      } finally {
        // pData is reset to zero only when no earlier row of this call exists, which tells Fetch
        // that nothing was read.
        if (!Result && (OldpData == System.IntPtr.Zero))
          pData = System.IntPtr.Zero;
      }
      if (!Result) {
        Self.FFetchState = TMySQLFetchState.fsEof;
        Self.FreeResult(false, true);
      } else {
        if (Status != 101)
          Self.FCommand.CheckStmt(Status);
        FetchRecordValues(ref RowState, ref pData, Self);
        RowState.RowsObtained = RowState.RowsObtained + 1;
      }
      return Result;
    }

    /// <summary>
    /// Null indicators point into the record's indicator bytes. Fields outside the fetch block get
    /// their value buffer at the field's record offset and no length pointer.
    /// </summary>
    private static void BindFetchField(TMySQLRecordset Self, ref nint pData, Devart.Dac.TFieldDesc FieldDesc, ref MYSQL_BIND pBnd) {
      if (pData == System.IntPtr.Zero)
        Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6758);
      pBnd.is_null = Devart.Dac.Units.MemUtils.PtrOffset(pData, Self.DataSize + (FieldDesc.FieldNo - 1));
      if (!Devart.MyDac.Units.MyClassesUni.IsNeedFetchBlock(Self.GetCorrectedDataType(FieldDesc))) {
        pBnd.buffer = Devart.Dac.Units.MemUtils.PtrOffset(pData, FieldDesc.Offset);
        pBnd.length = System.IntPtr.Zero;
      }
    }

    /// <summary>
    /// Post-processes a row the library has written. Fetch-block fields are decoded from the block
    /// into the record: strings inline or on the heap, blobs, dates, and decimals from text. OffSet
    /// walks the block with IncFetchBlockOffset in field order, as BindFetchBuffer reserved it, so
    /// each field finds its own length word. Type 2 and 10 values arrive as one byte and are
    /// widened to two.
    /// </summary>
    private static void FetchRecordValues(ref RowFetchState RowState, ref nint pData, TMySQLRecordset Self) {
      FetchBlockPointers Block = default(FetchBlockPointers);
      byte[] WideBuff = null;
      int OffSet = 0;
      for (int i = 0; i < Self.FieldCount; i++) {
        Block.Field = Self.Fields[i];
        Block.pValue = Devart.Dac.Units.MemUtils.PtrOffset(pData, Block.Field.Offset);
        ushort DataType = Block.Field.DataType;
        uint Len;
        if (Devart.MyDac.Units.MyClassesUni.IsNeedFetchBlock(Self.GetCorrectedDataType(Block.Field))) {
          Block.pFetchBlockLen = Devart.Dac.Units.MemUtils.PtrOffset(Self.FFetchBlock, OffSet);
          Block.pFetchBlockValue = Devart.Dac.Units.MemUtils.PtrOffset(Block.pFetchBlockLen, 4);
          switch (DataType) {
            case 25:
              if (Self.GetNull((ushort)(i + 1), pData))
                System.Runtime.InteropServices.Marshal.WriteIntPtr(Block.pValue, System.IntPtr.Zero);
              else {
                // The UTF-8 bytes are converted into a temporary buffer and then copied into the
                // record, limited to the field's Size.
                Len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Block.pFetchBlockLen);
                System.Array.Resize(ref WideBuff, (int)((Block.Field.Length + 1u) << 1));
                Len = ConvertUtf8ToUcs2(WideBuff, 0u, (uint)Block.Field.Size, Self.FFetchBlockArr, (uint)(OffSet + 4), Len, true);
                System.Runtime.InteropServices.Marshal.Copy(WideBuff, 0, Block.pValue, (int)Len);
              }
              break;
            case 20:
            case 26:
              if (Self.GetNull((ushort)(i + 1), pData))
                System.Runtime.InteropServices.Marshal.WriteIntPtr(Block.pValue, System.IntPtr.Zero);
              else if (DataType == 20)
                System.Runtime.InteropServices.Marshal.WriteIntPtr(Block.pValue, Self.StringHeap.AllocStr(Block.pFetchBlockValue, Self.TrimFixedChar, -1));
              else {
                Len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Block.pFetchBlockLen);
                nint StrBuf = CopyStringToHeap(Self, ref RowState, Self.FFetchBlockArr, (uint)(OffSet + 4), Len);
                System.Runtime.InteropServices.Marshal.WriteIntPtr(Block.pValue, StrBuf);
              }
              break;
            case 22:
              if (Self.GetNull((ushort)(i + 1), pData))
                System.Runtime.InteropServices.Marshal.WriteInt16(Block.pValue, (short)0);
              else {
                Len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Block.pFetchBlockLen);
                Devart.Dac.Units.MemUtils.CopyBuffer(Block.pFetchBlockValue, Devart.Dac.Units.MemUtils.PtrOffset(Block.pValue, 2), (int)Len);
                System.Runtime.InteropServices.Marshal.WriteInt16(Block.pValue, (short)Len);
              }
              break;
            case 23:
              if (Self.GetNull((ushort)(i + 1), pData))
                System.Runtime.InteropServices.Marshal.WriteIntPtr(Block.pValue, System.IntPtr.Zero);
              else {
                Len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Block.pFetchBlockLen);
                nint BytesBuf = Self.StringHeap.NewBuf((int)(Len + 2u));
                Devart.Dac.Units.MemUtils.CopyBuffer(Block.pFetchBlockValue, Devart.Dac.Units.MemUtils.PtrOffset(BytesBuf, 2), (int)Len);
                System.Runtime.InteropServices.Marshal.WriteInt16(BytesBuf, (short)Len);
                System.Runtime.InteropServices.Marshal.WriteIntPtr(Block.pValue, BytesBuf);
              }
              break;
            // Long values are read in pieces of DefaultPieceSize, with later pieces fetched by
            // _mysql_stmt_fetch_column at the running offset. Unicode blobs gather all pieces in
            // UTF8Buff first and are converted once at the end.
            case 13:
            case 14:
            case 30:
            {
              Devart.Dac.TBlob Blob = CreateBlob(Self, Block.Field);
              if (!Self.GetNull((ushort)(i + 1), pData)) {
                Len = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Block.pFetchBlockLen);
                if (Len > 0u) {
                  Blob.RollbackEnabled = false;
                  nint PartValuePtr = Block.pFetchBlockValue;
                  uint PartOffset = 0u;
                  uint CurLen;
                  while (Len > 0u) {
                    if (Blob.IsUnicode) {
                      if ((int)Len > ((RowState.UTF8Buff == null) ? 0 : RowState.UTF8Buff.Length))
                        System.Array.Resize(ref RowState.UTF8Buff, (int)Len);
                    }
                    if (Len > (uint)Devart.Dac.Units.MemData.DefaultPieceSize)
                      CurLen = (uint)Devart.Dac.Units.MemData.DefaultPieceSize;
                    else
                      CurLen = Len;
                    if (Blob.IsUnicode)
                      System.Runtime.InteropServices.Marshal.Copy(PartValuePtr, RowState.UTF8Buff, (int)PartOffset, (int)CurLen);
                    else
                      Blob.Write(PartOffset, CurLen, PartValuePtr);
                    PartOffset += CurLen;
                    Len -= CurLen;
                    if (Len > 0u)
                      RowState.API._mysql_stmt_fetch_column(Self.FCommand.Fstmt, ref Self.FFetchBnd, (uint)i, PartOffset);
                  }
                  if (Blob.IsUnicode) {
                    Len = PartOffset;
                    int BuffBytes = ((int)Len + 1) << 1;
                    if (BuffBytes > ((RowState.wsBuff == null) ? 0 : RowState.wsBuff.Length))
                      System.Array.Resize(ref RowState.wsBuff, BuffBytes);
                    Len = ConvertUtf8ToUcs2(RowState.wsBuff, 0u, (uint)BuffBytes, RowState.UTF8Buff, 0u, Len, false);
                    System.Runtime.InteropServices.GCHandle Handle = System.Runtime.InteropServices.GCHandle.Alloc(RowState.wsBuff, System.Runtime.InteropServices.GCHandleType.Pinned);
                    try {
                      nint WideValuePtr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(RowState.wsBuff, 0);
                      Blob.Write(0u, Len, WideValuePtr);
                    } finally {
                      Handle.Free();
                    }
                  }
                  Blob.RollbackEnabled = true;
                }
              }
              System.Runtime.InteropServices.Marshal.WriteIntPtr(Block.pValue, Blob.GCHandle);
              break;
            }
            case 6:
            case 7:
            case 8:
              if (!Self.GetNull((ushort)(i + 1), pData)) {
                MYSQL_TIME Time = (MYSQL_TIME)System.Runtime.InteropServices.Marshal.PtrToStructure(Block.pFetchBlockValue, typeof(MYSQL_TIME));
                Elrevia.Delphi.TDateTime Res;
                // time_type -2 and -1 are treated as a zero date, 0 as a date, 1 as a date and
                // time, and 2 as a time of day. Milliseconds are taken as second_part divided by
                // 1000.
                switch (Time.time_type) {
                  case -2:
                  case -1:
                    SetZeroDate(ref pData, Self, i);
                    break;
                  case 0:
                    Res = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)Time.year, (ushort)Time.month, (ushort)Time.day);
                    if (Self.NullForZeroDelphiDate && ((double)Res == 0))
                      Self.SetNull((ushort)(i + 1), pData, true);
                    else
                      System.Runtime.InteropServices.Marshal.WriteInt64(Block.pValue, System.BitConverter.DoubleToInt64Bits((double)Res));
                    break;
                  case 1:
                    if (Elrevia.Vcl.Units.DateUtils.TryEncodeDateTime((ushort)Time.year, (ushort)Time.month, (ushort)Time.day, (ushort)Time.hour, (ushort)Time.minute, (ushort)Time.second, (ushort)(Time.second_part / 1000), out Res)) {
                      if (Self.NullForZeroDelphiDate && ((double)Res == 0))
                        Self.SetNull((ushort)(i + 1), pData, true);
                      else
                        System.Runtime.InteropServices.Marshal.WriteInt64(Block.pValue, System.BitConverter.DoubleToInt64Bits((double)Res));
                    } else
                      SetZeroDate(ref pData, Self, i);
                    break;
                  case 2:
                    Res = Elrevia.Vcl.Units.SysUtils.EncodeTime((ushort)Time.hour, (ushort)Time.minute, (ushort)Time.second, (ushort)(Time.second_part / 1000));
                    System.Runtime.InteropServices.Marshal.WriteInt64(Block.pValue, System.BitConverter.DoubleToInt64Bits((double)Res));
                    break;
                }
              }
              break;
            case 5:
            case 27:
              if (!Self.GetNull((ushort)(i + 1), pData))
                ReadDoubleBlock(ref RowState, ref Block, DataType);
              break;
            case 28:
              if (!Self.GetNull((ushort)(i + 1), pData))
                ReadBcdBlock(ref RowState, ref Block);
              break;
            default:
              Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 7124);
              break;
          }
          Devart.MyDac.Units.MyClassesUni.IncFetchBlockOffset(ref OffSet, Block.Field);
          if (OffSet > Self.FFetchBlockSize)
            Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 7127);
        } else if (DataType == 2) {
          // Sign-extends the byte written by the library into a two-byte value.
          short TmpInt = (sbyte)System.Runtime.InteropServices.Marshal.ReadByte(Block.pValue);
          System.Runtime.InteropServices.Marshal.WriteInt16(Block.pValue, TmpInt);
        } else if (DataType == 10) {
          // Any nonzero byte becomes -1, and zero stays 0.
          short TmpInt = System.Runtime.InteropServices.Marshal.ReadByte(Block.pValue);
          System.Runtime.InteropServices.Marshal.WriteInt16(Block.pValue, (short)((TmpInt != 0) ? -1 : 0));
        }
      }
    }

    /// <summary>
    /// A zero date becomes either a null or ZeroDate written to the field, depending on
    /// FNullForZeroDate.
    /// </summary>
    private static void SetZeroDate(ref nint pData, TMySQLRecordset Self, int FieldIdx) {
      if (Self.FNullForZeroDate)
        Self.SetNull((ushort)(FieldIdx + 1), pData, true);
      else
        System.Runtime.InteropServices.Marshal.WriteInt64(Devart.Dac.Units.MemUtils.PtrOffset(pData, Self.Fields[FieldIdx].Offset), System.BitConverter.DoubleToInt64Bits((double)Devart.MyDac.Units.MyClassesUni.ZeroDate));
    }

    /// <summary>
    /// The block holds decimal text, which is parsed as a float. Type 5 stores the double's bits;
    /// type 27 stores it scaled by 10000 and rounded.
    /// </summary>
    private static void ReadDoubleBlock(ref RowFetchState RowState, ref FetchBlockPointers Block, ushort DataType) {
      int Size;
      byte[] Buff;
      string BuffStr;
      double DoubleValue;
      long CurrValue;
      System.Text.StringBuilder tmpString;
      Size = System.Runtime.InteropServices.Marshal.ReadInt32(Block.pFetchBlockLen);
      Buff = new byte[Size];
      System.Runtime.InteropServices.Marshal.Copy(Block.pFetchBlockValue, Buff, 0, Size);
      BuffStr = System.Text.Encoding.Default.GetString(Buff);
      if (RowState.CorrectDecimalSeparator) {
        tmpString = new System.Text.StringBuilder(BuffStr);
        tmpString.Replace(".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator);
        DoubleValue = Elrevia.Vcl.Units.SysUtils.StrToFloat(tmpString.ToString());
      } else
        DoubleValue = Elrevia.Vcl.Units.SysUtils.StrToFloat(BuffStr);
      switch (DataType) {
        case 5:
          CurrValue = System.BitConverter.DoubleToInt64Bits(DoubleValue);
          System.Runtime.InteropServices.Marshal.WriteInt64(Block.pValue, CurrValue);
          break;
        case 27:
          CurrValue = checked((long)(System.Math.Round(DoubleValue * 10000d)));
          System.Runtime.InteropServices.Marshal.WriteInt64(Block.pValue, CurrValue);
          break;
        default:
          Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 6815);
          break;
      }
    }

    /// <summary>
    /// Block counterpart of ReadDecimalAsBcd: the text is normalized to the field's length and
    /// scale and written as 34 bytes.
    /// </summary>
    private static void ReadBcdBlock(ref RowFetchState RowState, ref FetchBlockPointers Block) {
      int i;
      int Size;
      byte[] Buff;
      string BuffStr;
      System.Text.StringBuilder tmpString;
      Elrevia.Vcl.TBcd Bcd = default(Elrevia.Vcl.TBcd);
      Elrevia.Vcl.TBcd TgtBcd = default(Elrevia.Vcl.TBcd);
      Size = System.Runtime.InteropServices.Marshal.ReadInt32(Block.pFetchBlockLen);
      Buff = new byte[Size];
      System.Runtime.InteropServices.Marshal.Copy(Block.pFetchBlockValue, Buff, 0, Size);
      BuffStr = System.Text.Encoding.Default.GetString(Buff);
      if (RowState.CorrectDecimalSeparator) {
        tmpString = new System.Text.StringBuilder(BuffStr);
        tmpString.Replace(".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator);
        Bcd = Elrevia.Vcl.Units.FMTBcd.StrToBcd(tmpString.ToString());
      } else
        Bcd = Elrevia.Vcl.Units.FMTBcd.StrToBcd(BuffStr);
      Elrevia.Vcl.Units.FMTBcd.NormalizeBcd(Bcd, ref TgtBcd, Block.Field.Length, Block.Field.Scale);
      System.Runtime.InteropServices.Marshal.WriteByte(Block.pValue, 0, TgtBcd.Precision);
      System.Runtime.InteropServices.Marshal.WriteByte(Block.pValue, 1, TgtBcd.SignSpecialPlaces);
      for (i = 0; i <= 31; i++)
        System.Runtime.InteropServices.Marshal.WriteByte(Block.pValue, i + 2, TgtBcd[i]);
    }

    /// <summary>
    /// Direct API path: binds, fetches a row object, and decodes it with FetchRowValues as the
    /// buffered path does. Here both 100 and 101 end the result.
    /// </summary>
    private static bool FetchNextRowPrepared(ref RowFetchState RowState, TMySQLRecordset Self, ref nint pData) {
      Self.FCommand.FConnection.CheckStmt(Self.FCommand.Fstmt, Self.FCommand.FConnection.FMySQLAPI._mysql_stmt_bind_result(Self.FCommand.Fstmt, Self.FFetchBnd), Self.Component);
      object row;
      int Status = RowState.API._mysql_stmt_fetch(Self.FCommand.Fstmt, out row);
      bool Result = !((Status == 100) || (Status == 101));
      if (!Result) {
        Self.FFetchState = TMySQLFetchState.fsEof;
        Self.FreeResult(false, true);
      } else {
        Self.FCommand.CheckStmt(Status);
        pData = AllocRecordBuffer(ref RowState, Self, pData);
        FetchRowValues(ref RowState, Self, ref pData, row);
        RowState.RowsObtained = RowState.RowsObtained + 1;
      }
      return Result;
    }

    /// <summary>
    /// Copies the output parameters of a stored procedure from the single fetched record. Ordinary
    /// types use the field named @ followed by the parameter name, or field 1 for the result, while
    /// large data types are copied by field type. Afterwards the command is marked as having
    /// readable parameters, and its callback, if set, runs.
    /// </summary>
    private static void ApplyOutputParams(TMySQLRecordset Self) {
      nint RecBuf = default(nint);
      object ParamValue = null;
      byte[] Bytes = null;
      Self.AllocRecBuf(ref RecBuf);
      try {
        Self.BlockMan.GetRecord(Self.FirstItem, RecBuf);
        for (int i = 0; i < Self.FCommand.Params.Count; i++) {
          Devart.Dac.TParamDesc Param = Self.FCommand.Params[i];
          Devart.Dac.TFieldDesc Field;
          Devart.Dac.TParamDirection Direction = Param.GetParamType();
          if (!Devart.MyDac.Units.MyClassesUni.IsLargeDataTypeUsed(Param)) {
            if ((Direction == Devart.Dac.TParamDirection.pdOutput) || (Direction == Devart.Dac.TParamDirection.pdInputOutput)) {
              Field = Self.FindField("@" + Param.GetName());
              if ((Field != null) && !Devart.MyDac.Units.MyClassesUni.IsLargeDataTypeUsed(Param)) {
                Self.GetFieldAsVariant(Field.FieldNo, RecBuf, ref ParamValue);
                Param.Value = ParamValue;
              }
            } else if (Direction == Devart.Dac.TParamDirection.pdResult) {
              Self.GetFieldAsVariant(1, RecBuf, ref ParamValue);
              Param.Value = ParamValue;
            }
          } else if ((Direction == Devart.Dac.TParamDirection.pdOutput) || (Direction == Devart.Dac.TParamDirection.pdInputOutput) || (Direction == Devart.Dac.TParamDirection.pdResult)) {
            // A result parameter uses the first field; other parameters use the field named after
            // the parameter.
            if (Param.GetParamType() == Devart.Dac.TParamDirection.pdResult)
              Field = Self.Fields[0];
            else
              Field = Self.FindField("@" + Param.GetName());
            nint ValuePtr;
            ushort ParamDataType;
            switch (Field.DataType) {
              case 13:
              case 14:
              case 30:
                (Param.GetObject() as Devart.Dac.TBlob).Assign(Self.GetObject(Field.FieldNo, RecBuf) as Devart.Dac.TBlob);
                break;
              // Type 20 holds a pointer to terminated single-byte text. A blob parameter receives
              // it as an ANSI string, and other parameters as a string value.
              case 20:
                ValuePtr = System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Field.Offset);
                ParamDataType = Param.GetDataType();
                if ((ParamDataType >= 13) && ((ParamDataType < 15) || (ParamDataType == 30))) {
                  (Param.GetObject() as Devart.Dac.TBlob).Clear();
                  Elrevia.Delphi.AnsiString AnsiValue = default(Elrevia.Delphi.AnsiString);
                  AnsiValue.Data = StrToAnsi(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ValuePtr));
                  (Param.GetObject() as Devart.Dac.TBlob).AsAnsiString = AnsiValue;
                } else
                  Param.Value = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ValuePtr);
                break;
              // Type 23 holds a pointer to a length-prefixed buffer, whose byte count comes from
              // its first two bytes.
              case 23:
                ValuePtr = System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Field.Offset);
                ParamDataType = Param.GetDataType();
                if ((ParamDataType >= 13) && ((ParamDataType < 15) || (ParamDataType == 30))) {
                  (Param.GetObject() as Devart.Dac.TBlob).Clear();
                  (Param.GetObject() as Devart.Dac.TBlob).Write(0u, (ushort)System.Runtime.InteropServices.Marshal.ReadInt16(ValuePtr), Devart.Dac.Units.MemUtils.PtrOffset(ValuePtr, 2));
                } else {
                  System.Array.Resize(ref Bytes, (ushort)System.Runtime.InteropServices.Marshal.ReadInt16(ValuePtr));
                  System.Runtime.InteropServices.Marshal.Copy(Devart.Dac.Units.MemUtils.PtrOffset(ValuePtr, 2), Bytes, 0, Bytes.Length);
                  Param.Value = Bytes;
                }
                break;
              // Type 26 holds a pointer to terminated two-byte text.
              case 26:
                ValuePtr = System.Runtime.InteropServices.Marshal.ReadIntPtr(RecBuf, Field.Offset);
                ParamDataType = Param.GetDataType();
                if ((ParamDataType >= 13) && ((ParamDataType < 15) || (ParamDataType == 30))) {
                  (Param.GetObject() as Devart.Dac.TBlob).Clear();
                  (Param.GetObject() as Devart.Dac.TBlob).AsWideString = System.Runtime.InteropServices.Marshal.PtrToStringUni(ValuePtr);
                } else
                  Param.Value = System.Runtime.InteropServices.Marshal.PtrToStringUni(ValuePtr);
                break;
              default:
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
            }
          }
        }
      } finally {
        Self.FreeRecBuf(RecBuf);
      }
      Self.FCommand.FCanReadParams = true;
      Self.FCommand.FIsSelectParams = true;
      if (Self.FCommand.FReadParams != null)
        Self.FCommand.FReadParams.Invoke();
    }
  }
}
