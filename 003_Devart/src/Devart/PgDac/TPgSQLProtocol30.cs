/*
 * Writes and reads the messages of the PostgreSQL frontend/backend protocol over FNet,
 * specializing TPgSQLProtocol. Outgoing typed messages are framed by PutMsgStart and PutMsgEnd
 * size blocks, and the statement methods chain parse, describe, bind, execute and close messages
 * keyed by names derived from each statement's ID. They then send a sync message and drain replies
 * through ProcessMessageQueue, which calls back into ProcessMessage, ReadError, ReadParamDescs and
 * FetchRow. Protocol state moves through SetProtocolState around preparing, executing and server
 * function calls, and FtxnStatus keeps the status byte of the last ready message.
 */
namespace Devart.PgDac
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.PgDac.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    [TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLProtocol30 : TPgSQLProtocol
    {
        /// <summary>
        /// Status character read from the most recent 'Z' message; it is only written there.
        /// </summary>
        internal AnsiChar FtxnStatus;

        /// <summary>
        /// Portal and statement names share one ID, so each statement has exactly one portal; for
        /// ID "5" this returns "PORTAL5".
        /// </summary>
        internal AnsiString GetPortalName([In] AnsiString StmtID)
        {
            AnsiString ret;
            ret.Data = DelphiSystem.StringToAnsiBytes("PORTAL" + DelphiSystem.AnsiBytesToString(StmtID.Data));
            return ret;
        }

        /// <summary>
        /// For ID "5" this returns "PRSTMT5"; the same ID yields the matching portal name from
        /// GetPortalName.
        /// </summary>
        internal AnsiString GetStatementName([In] AnsiString StmtID)
        {
            AnsiString ret;
            ret.Data = DelphiSystem.StringToAnsiBytes("PRSTMT" + DelphiSystem.AnsiBytesToString(StmtID.Data));
            return ret;
        }

        /// <summary>
        /// Sends a 'P' message: statement name, SQL text, an Int16 count of parameter type OIDs,
        /// then each OID as Int32. A null ParamTypes sends a count of 0 and no OIDs.
        /// </summary>
        internal void ParseCommand([In] AnsiString StatementID, [In] AnsiString SQL, [In] int[] ParamTypes)
        {
            this.PutMsgStart((AnsiChar) 'P');
            this.FNet.WriteString(this.GetStatementName(StatementID));
            this.FNet.WriteString(SQL);
            // The count is cast to short, so arrays longer than Int16 range would not round-trip.
            this.FNet.WriteInt16((short) (ParamTypes != null ? ParamTypes.Length : 0));
            int i = 0;
            int last = (ParamTypes != null ? ParamTypes.Length : 0) - 1;
            if (last >= i)
            {
                int Idx = last + 1;
                do
                {
                    this.FNet.WriteInt32(ParamTypes[i]);
                    i++;
                    Idx--;
                }
                while (Idx != 0);
            }
            this.PutMsgEnd();
        }

        internal void DescribeCommand([In] AnsiString StatementID)
        {
            // The 'S' marker asks for a description of the named prepared statement rather than of
            // a portal.
            this.PutMsgStart((AnsiChar) 'D');
            this.FNet.WriteChar((AnsiChar) 'S');
            this.FNet.WriteString(this.GetStatementName(StatementID));
            this.PutMsgEnd();
        }

        /// <summary>
        /// Sends a 'B' message binding the statement to its portal: portal name, statement name,
        /// parameter format codes, parameter count, each value written by BindParamProc, then the
        /// result column format codes from Fields.
        /// </summary>
        internal void BindCommand([In] AnsiString StatementID, TPgSQLItemDesc[] Fields, TPgSQLItemDesc[] Params, int ParamsCount, TBindParamProc BindParamProc)
        {
            this.PutMsgStart((AnsiChar) 'B');
            this.FNet.WriteString(this.GetPortalName(StatementID));
            this.FNet.WriteString(this.GetStatementName(StatementID));
            WriteFormatCodes(this, Params);
            // ParamsCount, not Params.Length, controls how many values are written, so Params must
            // hold at least ParamsCount entries.
            this.FNet.WriteInt16((short) ParamsCount);
            try
            {
                int i = 0;
                int last = ParamsCount - 1;
                if (last >= i)
                {
                    int Idx = last + 1;
                    do
                    {
                        BindParamProc.Invoke(this.FNet, i, Params[i]);
                        i++;
                        Idx--;
                    }
                    while (Idx != 0);
                }
            }
            catch (Exception E)
            {
                // If a parameter callback fails, the half-written message is closed and the write
                // buffer cleared so no partial Bind is ever flushed, then the exception is
                // rethrown.
                object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                DelphiSystem.CurrentException = ExceptObject;
                this.PutMsgEnd();
                this.FNet.ClearWriteBuffer();
                throw;
            }
            WriteFormatCodes(this, Fields);
            this.PutMsgEnd();
        }

        /// <summary>
        /// Sends an 'E' message for the statement's portal; FetchSize is sent as the row limit,
        /// where the protocol treats 0 as no limit.
        /// </summary>
        internal void ExecuteCommand([In] AnsiString StatementID, int FetchSize)
        {
            this.PutMsgStart((AnsiChar) 'E');
            this.FNet.WriteString(this.GetPortalName(StatementID));
            this.FNet.WriteInt32(FetchSize);
            this.PutMsgEnd();
        }

        internal void ClosePortalCommand([In] AnsiString StatementID)
        {
            // The 'P' marker closes the portal, which is needed before the same portal name can be
            // bound again.
            this.PutMsgStart((AnsiChar) 'C');
            this.FNet.WriteChar((AnsiChar) 'P');
            this.FNet.WriteString(this.GetPortalName(StatementID));
            this.PutMsgEnd();
        }

        internal void CloseStatementCommand([In] AnsiString StatementID)
        {
            this.PutMsgStart((AnsiChar) 'C');
            // The 'S' marker closes the prepared statement itself rather than its portal.
            this.FNet.WriteChar((AnsiChar) 'S');
            this.FNet.WriteString(this.GetStatementName(StatementID));
            this.PutMsgEnd();
        }

        /// <summary>
        /// Writes a bodiless 'H' message by hand; the 4 is the length field counting only itself,
        /// so no size block is used.
        /// </summary>
        internal void HoldCommand()
        {
            this.FNet.WriteChar((AnsiChar) 'H');
            this.FNet.WriteInt32(4);
        }

        internal void SyncCommand()
        {
            // Writes a bodiless 'S' sync message with the same hand-written length of 4.
            this.FNet.WriteChar((AnsiChar) 'S');
            this.FNet.WriteInt32(4);
        }

        protected internal override void PutMsgStart(AnsiChar MsgType)
        {
            // The size block opened here lets PutMsgEnd fill in the length of everything written
            // between them, so every PutMsgStart must be paired with exactly one PutMsgEnd.
            base.PutMsgStart(MsgType);
            this.FNet.EnterSizeBlock();
        }

        protected internal override void PutMsgEnd()
        {
            this.FNet.LeaveSizeBlock(true);
        }

        /// <summary>
        /// Handles reply types whose layout has a length word, consuming that word before passing
        /// the body to the base handler; types not listed go straight to the base.
        /// </summary>
        protected internal override bool ProcessMessage(AnsiChar Response)
        {
            bool result = true;
            switch (Response)
            {
                case (AnsiChar) 'S':
                case (AnsiChar) 'I':
                case (AnsiChar) 'K':
                {
                    this.FNet.ReadInt32();
                    result = base.ProcessMessage(Response);
                    return result;
                }
                case (AnsiChar) 't':
                {
                    this.ReadParamDescs();
                    return result;
                }
                // '1' and '2' carry only the length and make the method return false, unlike the
                // other handled types.
                case (AnsiChar) '1':
                {
                    this.FNet.ReadInt32();
                    result = false;
                    return result;
                }
                case (AnsiChar) '2':
                {
                    this.FNet.ReadInt32();
                    result = false;
                    return result;
                }
                case (AnsiChar) '3':
                {
                    this.FNet.ReadInt32();
                    return result;
                }
                case (AnsiChar) 'Z':
                {
                    this.FNet.ReadInt32();
                    // The status byte must be read before the base handler runs, since it follows
                    // the length in the message body.
                    this.FtxnStatus = this.FNet.ReadChar();
                    result = base.ProcessMessage(Response);
                    return result;
                }
                case (AnsiChar) 'G':
                {
                    // The copy-in header is consumed and discarded here so the base handler only
                    // sees the message type.
                    this.ReadCopyInResponse();
                    result = base.ProcessMessage(Response);
                    return result;
                }
                case (AnsiChar) 's':
                {
                    // For statements not run as simple queries the base still processes the
                    // message, but its result is overridden to true.
                    if (this.FActiveStmt.FSimpleQueryExecute)
                    {
                        result = base.ProcessMessage(Response);
                    }
                    else
                    {
                        base.ProcessMessage(Response);
                        result = true;
                    }
                    return result;
                }
            }
            result = base.ProcessMessage(Response);
            return result;
        }

        /// <summary>
        /// Every reply in this protocol starts with an Int32 length, so the size is read directly
        /// from the stream.
        /// </summary>
        protected internal override int GetSize()
        {
            int result = this.FNet.ReadInt32();
            return result;
        }

        /// <summary>
        /// Builds an EPgError from an error or notice reply; only IsError moves the protocol into
        /// psError, so notices leave the state unchanged.
        /// </summary>
        protected internal override EPgError ReadError(bool IsError)
        {
            TPgSeverity Severity = default(TPgSeverity);
            AnsiString Message = default(AnsiString);
            AnsiString ErrorCode = default(AnsiString);
            AnsiString Detail = default(AnsiString);
            AnsiString Hint = default(AnsiString);
            AnsiString Where = default(AnsiString);
            AnsiString FileName = default(AnsiString);
            AnsiString Routine = default(AnsiString);
            EPgError Result;
            int Size = this.GetSize();
            // A size equal to this constant takes a shorter path: the rest is read as one string,
            // prefixed with "FATA", split by SplitErrorMsg into severity and text, and turned into
            // a two-argument EPgError.
            if (Size == 0x46415441)
            {
                Message.Data = DelphiSystem.StringToAnsiBytes("FATA" + DelphiSystem.AnsiBytesToString(this.FNet.ReadString().Data));
                PgSQLProtocolUni.SplitErrorMsg(ref Message, ref Severity);
                Result = new EPgError(Severity, DelphiSystem.AnsiBytesToString(Message.Data));
            }
            else
            {
                int Position = 0;
                int Line = 0;
                // Fields are a type character followed by a string, ending at a zero byte; unknown
                // field types are read and ignored, and a repeated type keeps its last value.
                while (true)
                {
                    AnsiChar FieldType = this.FNet.ReadChar();
                    if (FieldType == (AnsiChar) '\0')
                    {
                        break;
                    }
                    AnsiString sVal = this.FNet.ReadString();
                    switch (FieldType)
                    {
                        case (AnsiChar) 'S':
                        {
                            Severity = PgSQLProtocolUni.StringToSeverity(sVal);
                            break;
                        }
                        case (AnsiChar) 'C':
                        {
                            ErrorCode = sVal;
                            break;
                        }
                        case (AnsiChar) 'M':
                        {
                            Message = sVal;
                            break;
                        }
                        case (AnsiChar) 'D':
                        {
                            Detail = sVal;
                            break;
                        }
                        case (AnsiChar) 'H':
                        {
                            Hint = sVal;
                            break;
                        }
                        case (AnsiChar) 'P':
                        {
                            // Position and line arrive as text and are converted with StrToInt, so
                            // a non-numeric value throws from here.
                            Position = SysUtils.StrToInt(DelphiSystem.AnsiBytesToString(sVal.Data));
                            break;
                        }
                        case (AnsiChar) 'L':
                        {
                            Line = SysUtils.StrToInt(DelphiSystem.AnsiBytesToString(sVal.Data));
                            break;
                        }
                        case (AnsiChar) 'W':
                        {
                            Where = sVal;
                            break;
                        }
                        case (AnsiChar) 'F':
                        {
                            FileName = sVal;
                            break;
                        }
                        case (AnsiChar) 'R':
                        {
                            Routine = sVal;
                            break;
                        }
                    }
                }
                Result = new EPgError(Severity, DelphiSystem.AnsiBytesToString(ErrorCode.Data), DelphiSystem.AnsiBytesToString(Message.Data), DelphiSystem.AnsiBytesToString(Detail.Data), DelphiSystem.AnsiBytesToString(Hint.Data), DelphiSystem.AnsiBytesToString(Where.Data), DelphiSystem.AnsiBytesToString(FileName.Data), DelphiSystem.AnsiBytesToString(Routine.Data), Position, Line);
            }
            if (IsError)
            {
                base.SetProtocolState(TPgProtocolState.psError, null);
            }
            return Result;
        }

        /// <summary>
        /// The startup packet has no type character, so the size block is opened directly around
        /// the version field, key/value pairs and terminating zero byte.
        /// </summary>
        protected internal override void SendStartUpMsg([In] AnsiString Database, [In] AnsiString Username, [In] AnsiString ApplicationName)
        {
            this.FNet.EnterSizeBlock();
            this.FNet.WriteInt32(0x30000);
            AnsiString UserKey;
            UserKey.Data = Encoding.ASCII.GetBytes("user");
            this.FNet.WriteString(UserKey);
            this.FNet.WriteString(Username);
            AnsiString DatabaseKey;
            DatabaseKey.Data = Encoding.ASCII.GetBytes("database");
            this.FNet.WriteString(DatabaseKey);
            this.FNet.WriteString(Database);
            // application_name is sent only when non-empty; user and database are always sent,
            // even if empty.
            if (DelphiSystem.CompareStrings(DelphiSystem.AnsiBytesToString(ApplicationName.Data), "") != 0)
            {
                AnsiString ApplicationNameKey;
                ApplicationNameKey.Data = Encoding.ASCII.GetBytes("application_name");
                this.FNet.WriteString(ApplicationNameKey);
                this.FNet.WriteString(ApplicationName);
            }
            // A zero byte after the last pair ends the parameter list.
            this.FNet.WriteByte(0);
            this.FNet.LeaveSizeBlock(true);
            this.Flush();
        }

        /// <summary>
        /// Sends the password as a 'p' message and flushes at once, because authentication waits
        /// for the server's reply.
        /// </summary>
        protected internal override void AuthenticateClearText([In] AnsiString Password)
        {
            this.PutMsgStart((AnsiChar) 'p');
            this.FNet.WriteString(Password);
            this.PutMsgEnd();
            this.Flush();
        }

        protected internal override void AuthenticateCrypt([In] AnsiString Password)
        {
            // The two salt bytes follow in the server's request and must be consumed before the
            // crypted password is sent.
            byte[] buf = new byte[2];
            this.FNet.ReadBytes(ref buf, 0, 2);
            AnsiString Salt;
            Salt.Data = DelphiSystem.StringToAnsiBytes(Encoding.Default.GetString(buf, 0, 2));
            AnsiString Crypted = TUnixCrypt.Crypt(TUnixCrypt.UnixCryptFactory.Instance, Salt, Password);
            this.PutMsgStart((AnsiChar) 'p');
            this.FNet.WriteString(Crypted);
            this.PutMsgEnd();
            this.Flush();
        }

        protected internal override void AuthenticateMD5([In] AnsiString UserName, [In] AnsiString Password)
        {
            // The four salt bytes are read from the request and passed to CalMD5PasswordHash
            // together with user name and password.
            byte[] buf = new byte[4];
            this.FNet.ReadBytes(ref buf, 0, 4);
            AnsiString Hash = CalMD5PasswordHash(UserName, Password, buf);
            this.PutMsgStart((AnsiChar) 'p');
            this.FNet.WriteString(Hash);
            this.PutMsgEnd();
            this.Flush();
        }

        /// <summary>
        /// Reads a parameter description into FActiveStmt: a count, then one Int32 type OID per
        /// parameter.
        /// </summary>
        protected internal void ReadParamDescs()
        {
            if (this.FActiveStmt == null)
            {
                DelphiSystem.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgSQLProtocol.pas", 0x8c0);
            }
            this.FNet.ReadInt32();
            // The count is stored before resizing, so FParamsCount and FParams stay in step.
            this.FActiveStmt.FParamsCount = this.FNet.ReadWord();
            TPgSQLStatement FActiveStmt = this.FActiveStmt;
            TPgSQLItemDesc[] FParams = FActiveStmt.FParams;
            int Count = this.FActiveStmt.FParamsCount;
            // Resizes FParams to Count while keeping existing entries: with 3 old entries and
            // Count 2 the first 2 are kept; with Count 5 all 3 are copied and 2 default entries
            // follow.
            TPgSQLItemDesc[] Destination = new TPgSQLItemDesc[Count < 0 ? 0 : Count];
            if ((Count > 0) && (FParams != null))
            {
                int CopyCount = (FParams.Length > Count) ? Count : FParams.Length;
                if (CopyCount > 0)
                {
                    System.Array.Copy(FParams, Destination, CopyCount);
                }
            }
            FActiveStmt.FParams = Destination;
            int i = 0;
            int last = this.FActiveStmt.FParamsCount - 1;
            if (last >= i)
            {
                int Idx = last + 1;
                do
                {
                    this.FActiveStmt.FParams[i].TypeOid = this.FNet.ReadInt32();
                    i++;
                    Idx--;
                }
                while (Idx != 0);
            }
        }

        /// <summary>
        /// A notification carries the sender's process ID, a channel name and a payload; all three
        /// are read even when no FOnNotification handler is set, so the stream stays aligned.
        /// </summary>
        protected internal override void ReadNotifications()
        {
            this.FNet.ReadInt32();
            int PID = this.FNet.ReadInt32();
            AnsiString Name = this.FNet.ReadString();
            AnsiString Message = this.FNet.ReadString();
            if (this.FOnNotification != null)
            {
                this.FOnNotification(Name, PID, Message);
            }
        }

        /// <summary>
        /// Reads one data row; the column count in the message is skipped and Stmt.FFieldsCount
        /// drives the loop instead.
        /// </summary>
        protected internal override void FetchRow(TPgSQLStatement Stmt, int RowNo, nint FetchBlock, TFetchFieldProc FetchFieldProc)
        {
            this.GetSize();
            this.FNet.ReadWord();
            int i = 0;
            int last = Stmt.FFieldsCount - 1;
            if (last >= i)
            {
                int Idx = last + 1;
                do
                {
                    // Each field's length is read here and the callback is left to read the field
                    // bytes, since the next iteration expects the following length.
                    int BufSize = this.FNet.ReadInt32();
                    FetchFieldProc.Invoke(this.FNet, BufSize, FetchBlock, RowNo, i);
                    i++;
                    Idx--;
                }
                while (Idx != 0);
            }
        }

        /// <summary>
        /// Consumes a copy-in header: length, overall format byte, an Int16 column count and that
        /// many Int16 column format codes, all discarded.
        /// </summary>
        protected internal void ReadCopyInResponse()
        {
            this.FNet.ReadInt32();
            this.FNet.ReadByte();
            int Count = this.FNet.ReadInt16();
            int first = 0;
            int last = Count - 1;
            if (last >= first)
            {
                int Idx = last + 1;
                do
                {
                    this.FNet.ReadInt16();
                    Idx--;
                }
                while (Idx != 0);
            }
        }

        /// <summary>
        /// Sends the 'H' message, flushes, and processes replies until ProcessMessageQueue returns,
        /// without ending the exchange with a sync.
        /// </summary>
        protected internal void Hold()
        {
            this.HoldCommand();
            this.Flush();
            this.ProcessMessageQueue((AnsiChar) '\0', false, false);
        }

        /// <summary>
        /// Sends sync, flushes and processes replies; callers use it to close an exchange of
        /// extended-protocol messages.
        /// </summary>
        protected internal void Sync()
        {
            this.SyncCommand();
            this.Flush();
            this.ProcessMessageQueue((AnsiChar) '\0', false, false);
        }

        /// <summary>
        /// Only simple-query statements are closed by the base; extended-protocol statements are
        /// released through UnPrepareStmt.
        /// </summary>
        public override void CloseStmt(TPgSQLStatement Stmt)
        {
            if (Stmt.FSimpleQueryExecute)
            {
                base.CloseStmt(Stmt);
            }
        }

        /// <summary>
        /// Requires a statement without an ID, generates one, then sends parse, describe and sync;
        /// FPrepared becomes true only after all replies are processed.
        /// </summary>
        public override void PrepareStmt(TPgSQLStatement Stmt, [In] AnsiString SQL, TParsedStmtType ParsedSQLType, [In] int[] ParamTypes)
        {
            if (DelphiSystem.CompareStrings(DelphiSystem.AnsiBytesToString(Stmt.FStatementID.Data), "") != 0)
            {
                DelphiSystem.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgSQLProtocol.pas", 0x75d);
            }
            Stmt.FPrepared = false;
            base.SetProtocolState(TPgProtocolState.psStmtPreparing, Stmt);
            AnsiString StmtSQL;
            // For a cursor the SQL holds the cursor name, so the prepared text becomes "FETCH ALL
            // FROM" followed by that name.
            if (ParsedSQLType == TParsedStmtType.stCursor)
            {
                StmtSQL.Data = DelphiSystem.StringToAnsiBytes("FETCH ALL FROM " + DelphiSystem.AnsiBytesToString(SQL.Data));
            }
            else
            {
                StmtSQL = SQL;
            }
            Stmt.FStatementID = this.GenerateStmtID();
            try
            {
                this.ParseCommand(Stmt.FStatementID, StmtSQL, ParamTypes);
                this.DescribeCommand(Stmt.FStatementID);
                // Sync already processes replies once; two further ProcessMessageQueue passes
                // follow before the statement counts as prepared.
                this.Sync();
                this.ProcessMessageQueue((AnsiChar) '\0', false, false);
                this.ProcessMessageQueue((AnsiChar) '\0', false, false);
                Stmt.FPrepared = true;
            }
            catch (Exception E)
            {
                object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                DelphiSystem.CurrentException = ExceptObject;
                // On failure the statement is closed and the error rethrown, leaving the protocol
                // state as set for preparing rather than ready.
                this.CloseStmt(Stmt);
                throw;
            }
            base.SetProtocolState(TPgProtocolState.psIsReadyForQuery, null);
        }

        /// <summary>
        /// Closes the portal and then the statement, and sends sync; any exception is swallowed, so
        /// unpreparing never throws.
        /// </summary>
        public override void UnPrepareStmt(TPgSQLStatement Stmt)
        {
            try
            {
                if (!Stmt.FSimpleQueryExecute && DelphiSystem.CompareStrings(DelphiSystem.AnsiBytesToString(Stmt.FStatementID.Data), "") != 0)
                {
                    this.ClosePortalCommand(Stmt.FStatementID);
                    this.CloseStatementCommand(Stmt.FStatementID);
                    Stmt.FPrepared = false;
                    this.Sync();
                }
            }
            catch (Exception E)
            {
                object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                DelphiSystem.CurrentException = ExceptObject;
                DelphiSystem.CurrentException = null;
            }
        }

        public override void BindPreparedStmt(TPgSQLStatement Stmt, TBindParamProc BindParamProc)
        {
            // The previous portal is closed first so the same portal name can be bound again on
            // re-execution.
            this.ClosePortalCommand(Stmt.FStatementID);
            this.BindCommand(Stmt.FStatementID, Stmt.FFields, Stmt.FParams, Stmt.FParamsCount, BindParamProc);
            this.Sync();
            this.ProcessMessageQueue((AnsiChar) '\0', false, false);
        }

        /// <summary>
        /// Sends execute and sync but does not process replies; rows and completion messages are
        /// left for the caller to read in psStmtExecuting.
        /// </summary>
        public override void ExecutePreparedStmt(TPgSQLStatement Stmt)
        {
            base.SetProtocolState(TPgProtocolState.psStmtExecuting, Stmt);
            this.ExecuteCommand(Stmt.FStatementID, Stmt.FFetchSize);
            this.Sync();
        }

        /// <summary>
        /// Closes the old portal, binds and executes in one exchange ended by a single sync, then
        /// processes replies.
        /// </summary>
        public override void BindExecutePreparedStmt(TPgSQLStatement Stmt, TBindParamProc BindParamProc)
        {
            this.ClosePortalCommand(Stmt.FStatementID);
            base.SetProtocolState(TPgProtocolState.psStmtExecuting, Stmt);
            this.BindCommand(Stmt.FStatementID, Stmt.FFields, Stmt.FParams, Stmt.FParamsCount, BindParamProc);
            this.ExecuteCommand(Stmt.FStatementID, Stmt.FFetchSize);
            this.Sync();
            this.ProcessMessageQueue((AnsiChar) '\0', false, false);
        }

        /// <summary>
        /// A sync message is a cheap round trip; with ProcessResponse false the reply is left
        /// unread for a later call.
        /// </summary>
        public override void Ping([DefaultParameterValue(true)] bool ProcessResponse)
        {
            this.SyncCommand();
            this.Flush();
            if (ProcessResponse)
            {
                this.ProcessMessageQueue((AnsiChar) '\0', false, false);
            }
        }

        /// <summary>
        /// Calls a server function by OID using the 'F' message, with binary arguments and a binary
        /// result, and reads the result from the reply before draining the remaining messages.
        /// </summary>
        public override void CallServerFunc(int FuncOID, TPgSQLFuncParam[] InParams, ref TPgSQLFuncParam OutParam)
        {
            base.SetProtocolState(TPgProtocolState.psFunctionExecuting, null);
            int count = (InParams != null) ? InParams.Length : 0;
            this.PutMsgStart((AnsiChar) 'F');
            this.FNet.WriteInt32(FuncOID);
            // One format code of 1 applies to all arguments, so every argument is sent in binary.
            this.FNet.WriteInt16(1);
            this.FNet.WriteInt16(1);
            this.FNet.WriteInt16((short) count);
            int i = 0;
            int last = count - 1;
            if (last >= i)
            {
                int Idx = last + 1;
                do
                {
                    if (InParams[i].IsNull)
                    {
                        // A length of -1 marks a NULL argument and no value bytes follow.
                        this.FNet.WriteInt32(-1);
                    }
                    else
                    {
                        TPgSQLFuncDataType DataType = InParams[i].DataType;
                        if (DataType == TPgSQLFuncDataType.fdtInteger)
                        {
                            this.FNet.WriteInt32(4);
                            this.FNet.WriteInt32(InParams[i].VInteger);
                        }
                        else if (DataType == TPgSQLFuncDataType.fdtBuffer)
                        {
                            this.FNet.WriteInt32(InParams[i].Size);
                            this.FNet.WriteBytes(InParams[i].VPointer, 0, InParams[i].Size);
                        }
                    }
                    i++;
                    Idx--;
                }
                while (Idx != 0);
            }
            // Result format code 1 asks for the result in binary.
            this.FNet.WriteInt16(1);
            this.PutMsgEnd();
            this.Hold();
            // After Hold the state must be psFunctionExecuted, meaning the result message has been
            // reached but its body is still unread.
            if (this.FProtocolState != TPgProtocolState.psFunctionExecuted)
            {
                DelphiSystem.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgSQLProtocol.pas", 0x7d0);
            }
            this.FNet.ReadInt32();
            // The result length comes after the message length; an integer result is read only for
            // sizes 2 and 4, and any other size leaves VInteger unchanged.
            OutParam.Size = this.FNet.ReadInt32();
            TPgSQLFuncDataType OutDataType = OutParam.DataType;
            if (OutDataType == TPgSQLFuncDataType.fdtInteger)
            {
                switch (OutParam.Size)
                {
                    case 2:
                        OutParam.VInteger = this.FNet.ReadWord();
                        break;

                    case 4:
                        OutParam.VInteger = this.FNet.ReadInt32();
                        break;
                }
            }
            else if (OutDataType == TPgSQLFuncDataType.fdtBuffer)
            {
                this.FNet.ReadBytes(OutParam.VPointer, 0, OutParam.Size);
            }
            // Reads the remaining replies after the function result.
            this.ProcessMessageQueue((AnsiChar) '\0', false, false);
        }

        public override void BeginCopyDataBlock(out TPgSQLNet Net)
        {
            // Opens a 'd' copy-data message that stays open while the caller writes rows through
            // Net; EndCopyDataBlock must follow to close and send it.
            base.BeginCopyDataBlock(out Net);
            this.PutMsgStart((AnsiChar) 'd');
        }

        public override void EndCopyDataBlock()
        {
            base.EndCopyDataBlock();
            this.PutMsgEnd();
            this.Flush();
        }

        public override void PutCopyEnd()
        {
            base.PutCopyEnd();
            // Writes a bodiless 'c' copy-done message with its length of 4, flushes, then syncs to
            // collect the server's completion replies.
            this.FNet.WriteChar((AnsiChar) 'c');
            this.FNet.WriteInt32(4);
            this.Flush();
            this.Sync();
        }

        /// <summary>
        /// Writes format codes for ItemDescs: if no entry has code 0 a single code 1 is sent for
        /// all; otherwise one code per entry. Codes [1,1] send 1,1; codes [1,0,1] send 3,1,0,1; an
        /// empty or null array sends 1,1.
        /// </summary>
        private static void WriteFormatCodes([In] TPgSQLProtocol30 Self, TPgSQLItemDesc[] ItemDescs)
        {
            bool AllBinary = true;
            int i = 0;
            int last = ((ItemDescs != null) ? ItemDescs.Length : 0) - 1;
            if (last >= i)
            {
                int Idx = last + 1;
                do
                {
                    if (ItemDescs[i].FormatCode == 0)
                    {
                        AllBinary = false;
                    }
                    i++;
                    Idx--;
                }
                while (Idx != 0);
            }
            if (AllBinary)
            {
                Self.FNet.WriteInt16(1);
                Self.FNet.WriteInt16(1);
            }
            else
            {
                Self.FNet.WriteInt16((short) (ItemDescs != null ? ItemDescs.Length : 0));
                int j = 0;
                int lastCode = ((ItemDescs != null) ? ItemDescs.Length : 0) - 1;
                if (lastCode >= j)
                {
                    int Idx = lastCode + 1;
                    do
                    {
                        Self.FNet.WriteInt16(ItemDescs[j].FormatCode);
                        j++;
                        Idx--;
                    }
                    while (Idx != 0);
                }
            }
        }

        /// <summary>
        /// Runs PgSQLProtocolUni's class initialization before this class is first used.
        /// </summary>
        static TPgSQLProtocol30()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgSQLProtocolUni).TypeHandle);
        }
    }
}
