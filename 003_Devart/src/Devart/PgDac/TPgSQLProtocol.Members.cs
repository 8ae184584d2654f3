/*
 * Runs one PostgreSQL connection through its whole life. Connect opens a plain, TLS or IO-handler
 * channel, sends the start-up message and answers the server's authentication request. After that,
 * statements go out as rounds of messages and their answers are read back. Every message read
 * passes through ProcessMessage, which updates FProtocolState, FActiveStmt and the statement's
 * NoData, field and row-count state; ProcessMessageQueue and FetchStmt call it in a loop until a
 * message ends the wait. FWaitingForReady and FRoundStmt track a round whose answers are still
 * unread, and Flush, SetProtocolState and CloseStmt drain that round through SkipResults before
 * the wire is reused. Large-object calls look up their server function OIDs once and send them
 * through the version's CallServerFunc.
 */
namespace Devart.PgDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.PgDac.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    /// <summary>
    /// The part of the frontend/backend protocol that versions 2.0 and 3.0 share: the socket, the
    /// start-up and authentication exchange, the message loop and the state of the statement whose
    /// results are being read. A descendant writes the message framing of its version.
    /// </summary>
    [TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public abstract partial class TPgSQLProtocol : IDisposable
    {
        internal TPgSQLNet FNet;
        internal TPgProtocolState FProtocolState;
        /// <summary>
        /// This statement receives the field descriptions, NoData flag, row counts and fetched rows
        /// of the messages being read. ReadyForQuery clears it unless a statement is being
        /// prepared.
        /// </summary>
        internal TPgSQLStatement FActiveStmt;
        // The statement of the last round sent.
        internal TPgSQLStatement FRoundStmt;
        internal TPgProtocolNoticeEvent FOnNotice;
        internal TPgProtocolNotificationEvent FOnNotification;
        internal TStringList FServerParameters;
        internal AnsiString FServerVersion;
        internal AnsiString FServerVersionFull;
        internal int FMajorServerVersion;
        internal int FMinorServerVersion;
        /// <summary>
        /// The process id and key come from the BackendKeyData message and are sent back by
        /// RequestCancel.
        /// </summary>
        internal int FBackendPID;
        internal int FBackendKey;
        internal string FServer = "";
        internal int FPort;
        /// <summary>
        /// Only ever incremented, so each id that GenerateStmtID returns is unique on this
        /// connection: "1", "2", and so on.
        /// </summary>
        internal int FStmtCounter;
        // Set when a round of messages is sent, cleared by the server's ReadyForQuery.
        internal bool FWaitingForReady;
        internal bool FHasMoreResultSets;
        /// <summary>
        /// While true, row messages are always discarded and never left on the wire for FetchStmt.
        /// </summary>
        internal bool FSkipping;
        /// <summary>
        /// Volatile because TerminateMessageLoop may set it while ProcessMessageQueue polls in its
        /// message loop.
        /// </summary>
        internal volatile bool FTerminateMessageLoop;
        /// <summary>
        /// FFetchRows through FFetchFieldProc hold the row request of the current FetchStmt;
        /// FetchStmt and SkipResults clear or restore FFetchFieldProc when they end.
        /// </summary>
        internal int FFetchRows;
        internal int FFetchedRows;
        internal IntPtr FFetchBlock;
        internal TFetchFieldProc FFetchFieldProc;
        /// <summary>
        /// Filled on first use by GetLargeObjectsAPI.
        /// </summary>
        internal TPgSQLLargeObjectsAPI FLargeObjectsAPI;
        internal _TSSLMode FSSLMode;
        internal TCRIOHandler FIOHandler;
        internal string FSSL_CACert = "";
        internal string FSSL_Cert = "";
        internal string FSSL_Key = "";
        internal string FSSL_CipherList = "";
        /// <summary>
        /// Set on the first Dispose, so a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;

        private const string AssertFileName = "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgSQLProtocol.pas";

        static TPgSQLProtocol()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgSQLProtocolUni).TypeHandle);
        }

        /// <summary>
        /// The net buffer and the parameter list are created here and freed in Dispose; the channel
        /// itself is attached only by Connect.
        /// </summary>
        protected TPgSQLProtocol()
        {
            FNet = new TPgSQLNet();
            FServerParameters = new TStringList();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FNet.Free();
                FServerParameters.Free();
                FLargeObjectsAPI = null;
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        #region Framing written by each protocol version

        protected internal abstract void PutMsgEnd();
        protected internal abstract int GetSize();
        protected internal abstract EPgError ReadError(bool IsError);
        protected internal abstract void SendStartUpMsg([In] AnsiString Database, [In] AnsiString Username, [In] AnsiString ApplicationName);
        protected internal abstract void AuthenticateClearText([In] AnsiString Password);
        protected internal abstract void AuthenticateCrypt([In] AnsiString Password);
        protected internal abstract void AuthenticateMD5([In] AnsiString UserName, [In] AnsiString Password);
        protected internal abstract void ReadNotifications();
        protected internal abstract void FetchRow(TPgSQLStatement Stmt, int RowNo, nint FetchBlock, TFetchFieldProc FetchFieldProc);

        public abstract void PrepareStmt(TPgSQLStatement Stmt, [In] AnsiString SQL, TParsedStmtType ParsedSQLType, [In] int[] ParamTypes);
        public abstract void UnPrepareStmt(TPgSQLStatement Stmt);
        public abstract void BindPreparedStmt(TPgSQLStatement Stmt, TBindParamProc BindParamProc);
        public abstract void ExecutePreparedStmt(TPgSQLStatement Stmt);
        public abstract void BindExecutePreparedStmt(TPgSQLStatement Stmt, TBindParamProc BindParamProc);
        public abstract void Ping([DefaultParameterValue(true)] bool ProcessResponse);
        public abstract void CallServerFunc(int FuncOID, TPgSQLFuncParam[] InParams, ref TPgSQLFuncParam OutParam);

        #endregion

        #region Messages

        protected internal virtual void PutMsgStart(AnsiChar MsgType)
        {
            FNet.WriteChar(MsgType);
        }

        /// <summary>
        /// Sends what is buffered. Results of an earlier round that nobody read are read and
        /// dropped first, so that the answers of this round are the next ones on the wire.
        /// </summary>
        protected internal void Flush()
        {
            // Draining happens before the send, while the new round is still only in the write
            // buffer; Restore keeps the state SetProtocolState gave that round.
            if (FWaitingForReady && CanSkipResults())
                SkipResults(true);
            // The round is marked as waiting, and its statement is remembered for SkipResults,
            // only when FlushSend returns true.
            if (FNet.FlushSend())
            {
                FWaitingForReady = true;
                FRoundStmt = FActiveStmt;
            }
        }

        /// <summary>
        /// Before authentication ends and during COPY IN, the messages on the wire do not belong to
        /// a finished round, so they are not drained.
        /// </summary>
        internal bool CanSkipResults()
        {
            return FProtocolState != TPgProtocolState.psNone && FProtocolState != TPgProtocolState.psAuthenticating &&
              FProtocolState != TPgProtocolState.psAuthenticated && FProtocolState != TPgProtocolState.psCopyIn;
        }

        /// <summary>
        /// Reads until the server is ready for a query. Rows are dropped and errors of the
        /// abandoned round are not raised again. With Restore the state of the round being built
        /// is kept.
        /// </summary>
        internal void SkipResults(bool Restore)
        {
            // The fetch and statement state of the caller is saved here, because draining reuses
            // the shared fields for the old round.
            TFetchFieldProc OldProc = FFetchFieldProc;
            TPgSQLStatement OldStmt = FActiveStmt;
            TPgProtocolState OldState = FProtocolState;
            bool OldNoData = OldStmt != null && OldStmt.FNoData;
            int OldRowsAffected = OldStmt != null ? OldStmt.FRowsAffected : 0;
            FFetchFieldProc = null;
            // Messages of the abandoned round are applied to its own statement. A null
            // FFetchFieldProc together with FSkipping makes every row message go to SkipRow.
            FActiveStmt = FRoundStmt;
            FSkipping = true;
            try
            {
                while (FWaitingForReady)
                {
                    try
                    {
                        // An EPgError from a single message is swallowed so the loop continues
                        // until ReadyForQuery clears FWaitingForReady. Any other exception leaves
                        // the loop, and the finally still restores the state.
                        ProcessMessage(FNet.ReadChar());
                    }
                    catch (EPgError)
                    {
                    }
                }
            }
            finally
            {
                FSkipping = false;
                FFetchFieldProc = OldProc;
                FRoundStmt = null;
                // The restore matters when the old round's statement is the current one: the
                // ReadyForQuery and CommandComplete just read would otherwise overwrite its NoData
                // and row count.
                if (Restore)
                {
                    FActiveStmt = OldStmt;
                    FProtocolState = OldState;
                    if (OldStmt != null)
                    {
                        OldStmt.FNoData = OldNoData;
                        OldStmt.FRowsAffected = OldRowsAffected;
                    }
                }
            }
        }

        /// <summary>
        /// A new round for another statement first reads what is left of the previous one.
        /// </summary>
        protected internal void SetProtocolState(TPgProtocolState State, TPgSQLStatement Stmt)
        {
            // The round is drained only when nothing of the new round is buffered yet. If
            // something is buffered, Flush does the draining at send time instead.
            if (FWaitingForReady && (State == TPgProtocolState.psStmtPreparing || State == TPgProtocolState.psStmtExecuting ||
              State == TPgProtocolState.psFunctionExecuting) && CanSkipResults() && FNet.GetWriteBufferSize() == 0)
                SkipResults(false);
            FProtocolState = State;
            FActiveStmt = Stmt;
            // Preparing goes through the extended protocol, so FetchStmt may execute the prepared
            // statement itself.
            if (State == TPgProtocolState.psStmtPreparing && Stmt != null)
                Stmt.FSimpleQueryExecute = false;
            // A new execution starts with no rows affected and no pending second result set.
            if (State == TPgProtocolState.psStmtExecuting && Stmt != null)
            {
                Stmt.FNoData = false;
                Stmt.FRowsAffected = 0;
                FHasMoreResultSets = false;
            }
        }

        /// <summary>
        /// Reads and handles messages until one of them ends the wait: StopMessage when it is
        /// given, else the message the protocol state waits for. With MessageLoop the loop runs
        /// until TerminateMessageLoop, handling notifications as they come.
        /// </summary>
        public void ProcessMessageQueue(AnsiChar StopMessage, bool NoWait, bool MessageLoop)
        {
            // The loop polls with 100 ms waits, so a TerminateMessageLoop call from another thread
            // is noticed within about that time even on an idle connection.
            if (MessageLoop)
            {
                FTerminateMessageLoop = false;
                while (!FTerminateMessageLoop)
                {
                    if (FNet.GetReadBufferAvailable() > 0 || FNet.Vio.WaitForData(100))
                        ProcessMessage(FNet.ReadChar());
                }
                return;
            }
            while (true)
            {
                // With NoWait the loop returns as soon as nothing is buffered and the channel has
                // nothing ready, instead of blocking in ReadChar.
                if (NoWait && FNet.GetReadBufferAvailable() <= 0 && !FNet.Vio.WaitForData(0))
                    break;
                AnsiChar Response = FNet.ReadChar();
                bool Continue = ProcessMessage(Response);
                // With a StopMessage, only that message type ends the wait and the Continue result
                // is ignored; with 0, the first handled message that returns false ends it.
                if (StopMessage != (AnsiChar)0 ? Response == StopMessage : !Continue)
                    break;
            }
        }

        public void TerminateMessageLoop()
        {
            FTerminateMessageLoop = true;
        }

        /// <summary>
        /// Handles one message of the given type. False ends the wait of ProcessMessageQueue.
        /// </summary>
        protected internal virtual bool ProcessMessage(AnsiChar Response)
        {
            bool Result = true;
            switch ((char)Response)
            {
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION:
                    GetSize();
                    Authenticate(FNet.ReadInt32());
                    // The wait ends only on AuthenticationOk. Connect then keeps reading until
                    // ReadyForQuery.
                    Result = FProtocolState != TPgProtocolState.psAuthenticated;
                    break;
                case PgSQLProtocolUni.PG_MSG_PARAMETER_STATUS:
                {
                    string Name = DelphiSystem.AnsiBytesToString(FNet.ReadString().Data);
                    string Value = DelphiSystem.AnsiBytesToString(FNet.ReadString().Data);
                    // Each ParameterStatus overwrites the earlier value of the same name. Only
                    // server_version is parsed further.
                    FServerParameters.set_Values(Name, Value);
                    if (Name == "server_version")
                        SetServerVersion(Value);
                    break;
                }
                case PgSQLProtocolUni.PG_MSG_BACKENDKEYDATA:
                    FBackendPID = FNet.ReadInt32();
                    FBackendKey = FNet.ReadInt32();
                    break;
                case PgSQLProtocolUni.PG_MSG_READY_FOR_QUERY:
                    // With a second result set pending, NoData stays false so FetchStmt can still
                    // read it.
                    FWaitingForReady = false;
                    if (FActiveStmt != null && !FHasMoreResultSets)
                        FActiveStmt.FNoData = true;
                    // While preparing, the state and the active statement survive ReadyForQuery
                    // for the caller of the prepare.
                    if (FProtocolState != TPgProtocolState.psStmtPreparing)
                    {
                        FProtocolState = TPgProtocolState.psIsReadyForQuery;
                        FActiveStmt = null;
                    }
                    Result = false;
                    break;
                case PgSQLProtocolUni.PG_MSG_ROW_DESCRIPTION:
                    // The description of a prepared statement, or the start of a result set whose
                    // rows are left for FetchStmt.
                    GetSize();
                    ReadFieldDescs(FActiveStmt);
                    // Rows follow only for an execution, so preparing keeps its state and only the
                    // description is stored.
                    if (FProtocolState != TPgProtocolState.psStmtPreparing)
                    {
                        if (FActiveStmt != null)
                            FActiveStmt.FNoData = false;
                        FProtocolState = TPgProtocolState.psStmtFetching;
                    }
                    Result = false;
                    break;
                case PgSQLProtocolUni.PG_MSG_NODATA:
                    GetSize();
                    if (FActiveStmt != null)
                    {
                        FActiveStmt.FFieldsCount = 0;
                        FActiveStmt.FFields = new TPgSQLItemDesc[0];
                    }
                    Result = false;
                    break;
                case PgSQLProtocolUni.PG_MSG_ASCIIROW:
                    // When rows are being fetched, each row is decoded into the fetch block. With
                    // FFetchRows 10, the tenth row returns false and the wait ends with the rest
                    // still unread on the wire.
                    if (FFetchFieldProc != null && FActiveStmt != null)
                    {
                        FetchRow(FActiveStmt, FFetchedRows, FFetchBlock, FFetchFieldProc);
                        FFetchedRows++;
                        Result = FFetchRows <= 0 || FFetchedRows < FFetchRows;
                    }
                    else if (FProtocolState == TPgProtocolState.psStmtExecuting && !FSkipping)
                    {
                        // The rows of the statement begin: the message is left unread for
                        // FetchStmt.
                        FNet.FReadBuffer.Position--;
                        // Stepping the read position back one byte makes the next ReadChar return
                        // this row's type byte again.
                        FProtocolState = TPgProtocolState.psStmtFetching;
                        Result = false;
                    }
                    else
                        SkipRow();
                    break;
                case PgSQLProtocolUni.PG_MSG_COMPLETED_RESPONSE:
                    GetSize();
                    // CommandComplete does not end the wait; the loop continues to ReadyForQuery.
                    ReadCommandComplete(FNet.ReadString());
                    if (FActiveStmt != null)
                        FActiveStmt.FNoData = true;
                    break;
                case PgSQLProtocolUni.PG_MSG_PORTAL_SUSPENDED:
                    // The portal stopped at its row limit, so the wait ends here without a
                    // ReadyForQuery.
                    GetSize();
                    Result = false;
                    break;
                case PgSQLProtocolUni.PG_MSG_EMPTY_QUERY_RESPONSE:
                    if (FActiveStmt != null)
                        FActiveStmt.FNoData = true;
                    break;
                case PgSQLProtocolUni.PG_MSG_ERROR_RESPONSE:
                    // The error is raised to the reader. SkipResults swallows it, while
                    // ProcessMessageQueue and FetchStmt let it through with FWaitingForReady still
                    // set.
                    throw ReadError(true);
                case PgSQLProtocolUni.PG_MSG_NOTICE_RESPONSE:
                {
                    // A notice is read in full even when no handler is set, so the stream stays
                    // aligned. The TPgErrors list exists only for the duration of the handler
                    // call.
                    EPgError Notice = ReadError(false);
                    if (FOnNotice != null)
                    {
                        TPgErrors Errors = new TPgErrors();
                        try
                        {
                            Errors.Add(Notice);
                            FOnNotice(Errors);
                        }
                        finally
                        {
                            Errors.Free();
                        }
                    }
                    break;
                }
                case PgSQLProtocolUni.PG_MSG_NOTIFICATION_RESPONSE:
                    ReadNotifications();
                    break;
                case PgSQLProtocolUni.PG_MSG_FUNCTION_RESULT:
                    // The caller reads the result itself.
                    FProtocolState = TPgProtocolState.psFunctionExecuted;
                    Result = false;
                    break;
                case PgSQLProtocolUni.PG_MSG_COPYIN_RESPONSE:
                    FProtocolState = TPgProtocolState.psCopyIn;
                    Result = false;
                    break;
                default:
                    // Any message type not listed here ends the read with a fatal error.
                    throw new EPgError(TPgSeverity.sFatal, DelphiSystem.LoadResString(typeof(PgConstsUni), PgConstsUni.sUnexpectedServerResponse));
            }
            return Result;
        }

        /// <summary>
        /// The auth code is the Int32 that follows the message length. The password answers are
        /// written by the protocol version; the Kerberos and SCM credential methods are rejected.
        /// </summary>
        internal void Authenticate(int AuthType)
        {
            switch (AuthType)
            {
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION_OK:
                    FProtocolState = TPgProtocolState.psAuthenticated;
                    break;
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION_CLEARTEXTPASSWORD:
                    AuthenticateClearText(FPassword);
                    break;
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION_CRYPTPASSWORD:
                    AuthenticateCrypt(FPassword);
                    break;
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION_MD5PASSWORD:
                    AuthenticateMD5(FUsername, FPassword);
                    break;
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION_KERBEROSV4:
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION_KERBEROSV5:
                case PgSQLProtocolUni.PG_MSG_AUTHENTICATION_SCMCREDENTIAL:
                    throw new EPgError(TPgSeverity.sFatal, DelphiSystem.LoadResString(typeof(PgConstsUni), PgConstsUni.sUnsupportedAuthMethod));
                default:
                    throw new EPgError(TPgSeverity.sFatal, DelphiSystem.LoadResString(typeof(PgConstsUni), PgConstsUni.sUnknownAuthMethod));
            }
        }

        internal AnsiString FUsername;
        internal AnsiString FPassword;

        /// <summary>
        /// "md5" followed by the hex MD5 of (hex MD5 of password and user name) and the salt.
        /// </summary>
        protected internal static AnsiString CalMD5PasswordHash([In] AnsiString UserName, [In] AnsiString Password, byte[] Salt)
        {
            // Example: for user "bob" and password "pw", the inner input is the bytes "pwbob". Its
            // 32 hex digits and the 4 salt bytes are hashed again, and "md5" in front gives a
            // 35-byte answer.
            byte[] Inner = Concat(Password.Data, UserName.Data);
            byte[] InnerHex = TMD5.HashHex(TMD5.Md5Factory.Instance, Inner).Data;
            AnsiString Result;
            Result.Data = Concat(DelphiSystem.StringToAnsiBytes("md5"), TMD5.HashHex(TMD5.Md5Factory.Instance, Concat(InnerHex, Salt)).Data);
            return Result;
        }

        private static byte[] Concat(byte[] A, byte[] B)
        {
            // A null array counts as empty, so a missing user name or password still hashes.
            int LA = A == null ? 0 : A.Length;
            int LB = B == null ? 0 : B.Length;
            byte[] Result = new byte[LA + LB];
            if (LA > 0) Array.Copy(A, 0, Result, 0, LA);
            if (LB > 0) Array.Copy(B, 0, Result, LA, LB);
            return Result;
        }

        internal void SkipRow()
        {
            // The length counts its own four bytes, so Size - 4 body bytes are read and discarded.
            // With 4 or less, the row is walked field by field through FetchRow and SkipField
            // instead.
            int Size = GetSize();
            if (Size > 4)
            {
                byte[] Buf = new byte[Size - 4];
                FNet.ReadBytes(ref Buf, 0, Size - 4);
            }
            else if (FActiveStmt != null)
                FetchRow(FActiveStmt, 0, IntPtr.Zero, new TFetchFieldProc(SkipField));
        }

        /// <summary>
        /// This matches TFetchFieldProc and only consumes each field's bytes. A size of 0 or less,
        /// such as a null field, reads nothing.
        /// </summary>
        internal void SkipField(TPgSQLNet Source, int Size, IntPtr FetchBlock, int RowNo, int FieldNo)
        {
            if (Size > 0)
            {
                byte[] Buf = new byte[Size];
                Source.ReadBytes(ref Buf, 0, Size);
            }
        }

        /// <summary>
        /// Field count, then per field its name, table OID, column number, type OID, type size,
        /// type modifier and format code.
        /// </summary>
        protected internal virtual void ReadFieldDescs(TPgSQLStatement Stmt)
        {
            // Each description takes the next seven values in wire order, so the order of reads
            // here must not change.
            int Count = FNet.ReadInt16();
            TPgSQLItemDesc[] Fields = new TPgSQLItemDesc[Count];
            for (int i = 0; i < Count; i++)
            {
                Fields[i].FieldName = FNet.ReadString();
                Fields[i].TableOid = FNet.ReadInt32();
                Fields[i].TableCol = FNet.ReadInt16();
                Fields[i].TypeOid = FNet.ReadInt32();
                Fields[i].TypeSize = FNet.ReadInt16();
                Fields[i].TypeModifier = FNet.ReadInt32();
                Fields[i].FormatCode = FNet.ReadInt16();
            }
            // With no statement the descriptions are still read, which keeps the stream aligned,
            // and are then dropped.
            if (Stmt != null)
            {
                Stmt.FFieldsCount = Count;
                Stmt.FFields = Fields;
            }
        }

        /// <summary>
        /// The command tag ends with the row count; INSERT gives "INSERT oid rows".
        /// </summary>
        internal void ReadCommandComplete([In] AnsiString Tag)
        {
            if (FActiveStmt == null)
                return;
            // Example: "INSERT 0 5" gives type INSERT, 5 rows and OID 0. "UPDATE 3" gives 3 rows.
            // "BEGIN" leaves the row count and OID unchanged.
            string[] Parts = DelphiSystem.AnsiBytesToString(Tag.Data).Split(' ');
            FActiveStmt.FStmtType.Data = DelphiSystem.StringToAnsiBytes(Parts[0]);
            int Rows;
            // The row count is taken from the last word only when it parses as an integer.
            if (Parts.Length > 1 && int.TryParse(Parts[Parts.Length - 1], out Rows))
                FActiveStmt.FRowsAffected = Rows;
            long Oid;
            if (Parts.Length == 3 && long.TryParse(Parts[1], out Oid))
                FActiveStmt.FLastInsertOID = Oid;
        }

        internal void SetServerVersion(string Value)
        {
            FServerVersionFull.Data = DelphiSystem.StringToAnsiBytes(Value);
            int i = 0;
            // The leading run of digits and dots is kept. Example: "12.4beta1" gives "12.4", major
            // 12 and minor 4; "10devel" gives "10", major 10 and minor 0.
            while (i < Value.Length && (char.IsDigit(Value[i]) || Value[i] == '.'))
                i++;
            string Version = Value.Substring(0, i);
            FServerVersion.Data = DelphiSystem.StringToAnsiBytes(Version);
            string[] Parts = Version.Split('.');
            FMajorServerVersion = Parts.Length > 0 ? SysUtils.StrToIntDef(Parts[0], 0) : 0;
            FMinorServerVersion = Parts.Length > 1 ? SysUtils.StrToIntDef(Parts[1], 0) : 0;
        }

        #endregion

        #region Connection

        /// <summary>
        /// These are only stored here; Connect reads them when it builds the channel.
        /// </summary>
        public void SetSSLOptions(_TSSLMode Mode, TCRIOHandler IOHandler, [In] string CACert, [In] string Cert, [In] string Key, [In] string CipherList)
        {
            FSSLMode = Mode;
            FIOHandler = IOHandler;
            FSSL_CACert = CACert;
            FSSL_Cert = Cert;
            FSSL_Key = Key;
            FSSL_CipherList = CipherList;
        }

        /// <summary>
        /// Opens the socket, asks for TLS when the mode wants it, sends the start-up message and
        /// answers the server's authentication request, then reads the server parameters up to
        /// the first ReadyForQuery.
        /// </summary>
        public void Connect([In] AnsiString Server, int Port, int ConnectionTimeout, [In] AnsiString Database, [In] AnsiString Username, [In] AnsiString Password, [In] AnsiString ApplicationName)
        {
            FServer = DelphiSystem.AnsiBytesToString(Server.Data);
            FPort = Port;
            FUsername = Username;
            FPassword = Password;
            TCRVio Vio;
            // An IO handler takes precedence over the SSL mode. Only _smDisable without a handler
            // gives a plain TCP channel.
            if (FIOHandler != null)
                Vio = new TCRVioHandler(FServer, Port, FIOHandler, FSSL_Key, FSSL_Cert, FSSL_CACert);
            else if (FSSLMode != _TSSLMode._smDisable)
                Vio = new TCRVioTcpSSL(Server, Port, new AnsiString(FSSL_Key), new AnsiString(FSSL_Cert), new AnsiString(FSSL_CACert),
                  new AnsiString(""), new AnsiString(FSSL_CipherList));
            else
                Vio = new TCRVioTcp(FServer, Port);
            // The connection timeout is applied only to a channel that is a TCRVioTcp.
            if (Vio is TCRVioTcp)
                (Vio as TCRVioTcp).ConnectionTimeOut = ConnectionTimeout;
            FNet.Vio = Vio;
            try
            {
                Vio.Connect();
            }
            catch (Exception E)
            {
                // Any connect failure becomes a fatal EPgError with the same message.
                throw new EPgError(TPgSeverity.sFatal, E.Message);
            }
            // TLS is negotiated before the start-up message, so the login already travels on the
            // secured channel.
            if (Vio is TCRVioTcpSSL)
                RequestSSL(Vio as TCRVioTcpSSL);
            // CanSkipResults is false in psAuthenticating, so the Flush calls made during start-up
            // never try to drain.
            FProtocolState = TPgProtocolState.psAuthenticating;
            SendStartUpMsg(Database, Username, ApplicationName);
            ProcessMessageQueue((AnsiChar)0, false, false);
            // The first call returns at AuthenticationOk; parameter status and backend key
            // messages follow, up to ReadyForQuery.
            while (FProtocolState != TPgProtocolState.psIsReadyForQuery)
                ProcessMessageQueue((AnsiChar)0, false, false);
        }

        internal void RequestSSL(TCRVioTcpSSL Vio)
        {
            // The SSL request is an 8-byte message with no type byte: its length, then the request
            // code. The server answers with one byte.
            FNet.WriteInt32(8);
            FNet.WriteInt32(unchecked((int)PgSQLProtocolUni.PG_SSL_REQUEST_CODE));
            FNet.FlushSend();
            // A refusal fails only under _smRequire; in other modes the connection continues
            // without TLS on the same socket.
            if (FNet.ReadChar() == (AnsiChar)PgSQLProtocolUni.PG_MSG_SSL_RESPONSE_OK)
                Vio.isSecure = true;
            else if (FSSLMode == _TSSLMode._smRequire)
                throw new EPgError(TPgSeverity.sFatal, DelphiSystem.LoadResString(typeof(PgConstsUni), PgConstsUni.sUnexpectedServerResponse));
        }

        public virtual void Disconnect()
        {
            try
            {
                // A Terminate message is sent only when connected. Buffered unsent data is dropped
                // first so it does not go out ahead of it.
                if (FNet.Vio != null && FProtocolState != TPgProtocolState.psNone)
                {
                    FNet.ClearWriteBuffer();
                    PutMsgStart((AnsiChar)PgSQLProtocolUni.PG_MSG_TERMINATE);
                    PutMsgEnd();
                    FNet.FlushSend();
                }
            }
            finally
            {
                // The state is reset and the channel dropped even if sending Terminate fails.
                FProtocolState = TPgProtocolState.psNone;
                FNet.Vio = null;
            }
        }

        /// <summary>
        /// A cancel request goes over a connection of its own, with the process id and secret key
        /// the server gave at start-up.
        /// </summary>
        public void RequestCancel()
        {
            TPgSQLNet Net = new TPgSQLNet();
            try
            {
                // The new connection always uses plain TCP, whatever channel the main connection
                // uses. No answer is read, and the separate net object is freed afterwards.
                TCRVioTcp Vio = new TCRVioTcp(FServer, FPort);
                Net.Vio = Vio;
                Vio.Connect();
                Net.WriteInt32(16);
                Net.WriteInt32(80877102); // the cancel request code
                Net.WriteInt32(FBackendPID);
                Net.WriteInt32(FBackendKey);
                Net.FlushSend();
            }
            finally
            {
                Net.Free();
            }
        }

        public void set_OnNotice(TPgProtocolNoticeEvent Value)
        {
            FOnNotice = Value;
        }

        public void set_OnNotification(TPgProtocolNotificationEvent Value)
        {
            FOnNotification = Value;
        }

        public AnsiString GetServerParameter([In] AnsiString Name)
        {
            AnsiString Result;
            Result.Data = DelphiSystem.StringToAnsiBytes(FServerParameters.get_Values(DelphiSystem.AnsiBytesToString(Name.Data)));
            return Result;
        }

        public int GetBackendPID()
        {
            return FBackendPID;
        }

        /// <summary>
        /// The timeout is ignored while no channel is attached.
        /// </summary>
        public void SetTimeout(int Value)
        {
            if (FNet.Vio != null)
                FNet.Vio.Timeout = Value;
        }

        public AnsiString ServerVersion { get { return FServerVersion; } }

        public AnsiString ServerVersionFull { get { return FServerVersionFull; } }

        public int MajorServerVersion { get { return FMajorServerVersion; } }

        public int MinorServerVersion { get { return FMinorServerVersion; } }

        #endregion

        #region Statements

        protected internal AnsiString GenerateStmtID()
        {
            FStmtCounter++;
            AnsiString Result;
            Result.Data = DelphiSystem.StringToAnsiBytes(SysUtils.IntToStr(FStmtCounter));
            return Result;
        }

        /// <summary>
        /// Runs SQL with the simple query message. The call returns when the statement has
        /// completed, or when its rows begin, which FetchStmt then reads.
        /// </summary>
        public void ExecuteStmt(TPgSQLStatement Stmt, [In] AnsiString SQL, TParsedStmtType ParsedSQLType)
        {
            AnsiString StmtSQL = SQL;
            // A cursor statement carries the cursor's name as SQL, so it is wrapped. Example: "c1"
            // becomes "FETCH ALL FROM c1".
            if (ParsedSQLType == TParsedStmtType.stCursor)
                StmtSQL.Data = DelphiSystem.StringToAnsiBytes("FETCH ALL FROM " + DelphiSystem.AnsiBytesToString(SQL.Data));
            InternalExecuteStmt(Stmt, StmtSQL, true);
        }

        public void InternalExecuteStmt(TPgSQLStatement Stmt, [In] AnsiString SQL, bool DescribeFields)
        {
            // The flag is set before SetProtocolState, so FetchStmt knows this statement needs no
            // Execute message.
            Stmt.FSimpleQueryExecute = true;
            SetProtocolState(TPgProtocolState.psStmtExecuting, Stmt);
            Stmt.FFieldsCount = 0;
            Stmt.FFields = new TPgSQLItemDesc[0];
            PutMsgStart((AnsiChar)PgSQLProtocolUni.PG_MSG_QUERY);
            FNet.WriteString(SQL);
            PutMsgEnd();
            // Flush drains any earlier unread round before sending this query, and the queue then
            // waits for the first message that ends the wait.
            Flush();
            ProcessMessageQueue((AnsiChar)0, false, false);
        }

        /// <summary>
        /// Reads up to Rows rows (all when Rows is 0) into FetchBlock and returns how many came.
        /// A portal suspended by a fetch size is run on for the next block.
        /// </summary>
        public int FetchStmt(TPgSQLStatement Stmt, int Rows, IntPtr FetchBlock, TFetchFieldProc FetchFieldProc)
        {
            // The second result set of a multi-statement query becomes fetchable when the same
            // statement asks for rows again.
            if (FHasMoreResultSets && Stmt == FActiveStmt)
            {
                FHasMoreResultSets = false;
                Stmt.FNoData = false;
            }
            if (Stmt.FNoData)
                return 0;
            // A prepared statement with no round in flight is executed here, so its first fetch
            // sends the Execute message.
            if (!FWaitingForReady && !Stmt.FSimpleQueryExecute)
                ExecutePreparedStmt(Stmt);
            FActiveStmt = Stmt;
            FProtocolState = TPgProtocolState.psStmtFetching;
            FFetchRows = Rows;
            FFetchedRows = 0;
            FFetchBlock = FetchBlock;
            FFetchFieldProc = FetchFieldProc;
            try
            {
                while (FWaitingForReady)
                {
                    AnsiChar Response = FNet.ReadChar();
                    if (!ProcessMessage(Response))
                    {
                        if (Response == (AnsiChar)PgSQLProtocolUni.PG_MSG_ROW_DESCRIPTION)
                        {
                            // The next statement of a multi-statement query returns rows.
                            FHasMoreResultSets = true;
                            Stmt.FNoData = true;
                            FActiveStmt = Stmt;
                        }
                        break;
                    }
                }
            }
            finally
            {
                // The fetch target is cleared on every exit, so later messages never write into a
                // block the caller may have released.
                FFetchFieldProc = null;
                FFetchBlock = IntPtr.Zero;
            }
            return FFetchedRows;
        }

        public bool NoData(TPgSQLStatement Stmt)
        {
            return Stmt.FNoData;
        }

        public bool HasMoreResultSets()
        {
            return FHasMoreResultSets;
        }

        public virtual void CloseStmt(TPgSQLStatement Stmt)
        {
            // Closing the statement of the round in flight drains the rest of that round. A
            // statement that is not active is only marked as done.
            if (Stmt == FActiveStmt && FWaitingForReady && CanSkipResults())
                SkipResults(false);
            Stmt.FNoData = true;
        }

        public bool RowsReturn(TPgSQLStatement Stmt)
        {
            return Stmt.FFieldsCount > 0;
        }

        public bool IsVoidFunc(TPgSQLStatement Stmt)
        {
            return Stmt.FFieldsCount == 1 && Stmt.FFields[0].TypeOid == PgCallUni.SQL_VOID;
        }

        /// <summary>
        /// A statement that returns no rows has its completion read here; for one that returns
        /// rows the count grows as they are fetched.
        /// </summary>
        internal void CompleteStmt(TPgSQLStatement Stmt)
        {
            // Results are read up to ReadyForQuery only for a statement without fields; with
            // fields, the count comes from CommandComplete when fetching reaches it.
            if (Stmt == FActiveStmt && FWaitingForReady && !RowsReturn(Stmt) && CanSkipResults())
                ProcessMessageQueue((AnsiChar)0, false, false);
        }

        public int RowsAffected(TPgSQLStatement Stmt)
        {
            CompleteStmt(Stmt);
            return Stmt.FRowsAffected;
        }

        public long LastInsertOID(TPgSQLStatement Stmt)
        {
            CompleteStmt(Stmt);
            return Stmt.FLastInsertOID;
        }

        public void DescribeFields(TPgSQLStatement Stmt, ref TPgSQLItemDesc[] Items)
        {
            // The array is resized to the count. Example: 5 slots with FFieldsCount 3 are trimmed
            // to 3, and a null array gets 3 empty slots.
            if (Stmt.FFields == null || Stmt.FFields.Length != Stmt.FFieldsCount)
                Array.Resize(ref Stmt.FFields, Stmt.FFieldsCount);
            Items = Stmt.FFields;
        }

        public void DescribeParams(TPgSQLStatement Stmt, ref TPgSQLItemDesc[] Items)
        {
            if (Stmt.FParams == null || Stmt.FParams.Length != Stmt.FParamsCount)
                Array.Resize(ref Stmt.FParams, Stmt.FParamsCount);
            Items = Stmt.FParams;
        }

        #endregion

        #region COPY

        public virtual void BeginCopyDataBlock(out TPgSQLNet Net)
        {
            // Only valid after the server's CopyInResponse has put the protocol in psCopyIn; the
            // caller writes rows straight into the shared net buffer.
            if (FProtocolState != TPgProtocolState.psCopyIn)
                DelphiSystem.AssertionFailed("Assertion failure", AssertFileName, 0);
            Net = FNet;
        }

        public virtual void EndCopyDataBlock()
        {
        }

        /// <summary>
        /// After the copy ends, the replies that follow are read as the results of the executing
        /// statement.
        /// </summary>
        public virtual void PutCopyEnd()
        {
            FProtocolState = TPgProtocolState.psStmtExecuting;
        }

        #endregion

        #region Large objects

        internal TPgSQLLargeObjectsAPI GetLargeObjectsAPI()
        {
            // The OIDs are looked up with one catalog query on first use and then cached for the
            // connection. A function missing from the catalog keeps OID 0.
            if (FLargeObjectsAPI == null)
            {
                TPgSQLLargeObjectsAPI API = new TPgSQLLargeObjectsAPI();
                TPgSQLResultSet ResultSet = new TPgSQLResultSet(this);
                try
                {
                    ResultSet.Open(new AnsiString("SELECT proname, oid FROM pg_catalog.pg_proc WHERE proname IN ('lo_creat', 'lo_create', 'lo_open', 'lo_write', 'loread', 'lowrite', 'lo_read', 'lo_lseek', 'lo_tell', 'lo_close', 'lo_unlink')"));
                    for (int i = 0; i < ResultSet.RecordsCount; i++)
                    {
                        // Column 1 holds the OID as text and column 0 holds the function name.
                        int Oid = SysUtils.StrToInt(DelphiSystem.AnsiBytesToString(ResultSet[1, i].Data));
                        switch (DelphiSystem.AnsiBytesToString(ResultSet[0, i].Data))
                        {
                            case "lo_creat": API.lo_creat = Oid; break;
                            case "lo_create": API.lo_create = Oid; break;
                            case "lo_open": API.lo_open = Oid; break;
                            case "lowrite": API.lo_write = Oid; break;
                            case "loread": API.lo_read = Oid; break;
                            case "lo_lseek": API.lo_lseek = Oid; break;
                            case "lo_tell": API.lo_tell = Oid; break;
                            case "lo_close": API.lo_close = Oid; break;
                            case "lo_unlink": API.lo_unlink = Oid; break;
                        }
                    }
                }
                finally
                {
                    ResultSet.Free();
                }
                FLargeObjectsAPI = API;
            }
            return FLargeObjectsAPI;
        }

        private static TPgSQLFuncParam IntParam(int Value)
        {
            TPgSQLFuncParam Result = default(TPgSQLFuncParam);
            Result.DataType = TPgSQLFuncDataType.fdtInteger;
            Result.VInteger = Value;
            return Result;
        }

        /// <summary>
        /// Each argument is sent as an integer, and the result is read back as an integer.
        /// </summary>
        private int CallIntFunc(int FuncOID, params int[] Args)
        {
            TPgSQLFuncParam[] InParams = new TPgSQLFuncParam[Args.Length];
            for (int i = 0; i < Args.Length; i++)
                InParams[i] = IntParam(Args[i]);
            TPgSQLFuncParam OutParam = IntParam(0);
            CallServerFunc(FuncOID, InParams, ref OutParam);
            return OutParam.VInteger;
        }

        public int lo_create(int Mode)
        {
            TPgSQLLargeObjectsAPI API = GetLargeObjectsAPI();
            if (API.lo_create != 0)
                return CallIntFunc(API.lo_create, Mode);
            // The lo_creat fallback is used only when lo_create was not found in the catalog.
            return CallIntFunc(API.lo_creat, 393216);
        }

        public int lo_open(int OID, int Mode)
        {
            return CallIntFunc(GetLargeObjectsAPI().lo_open, OID, Mode);
        }

        public void lo_close(int Handle)
        {
            CallIntFunc(GetLargeObjectsAPI().lo_close, Handle);
        }

        public void lo_unlink(int OID)
        {
            CallIntFunc(GetLargeObjectsAPI().lo_unlink, OID);
        }

        public int lo_lseek(int Handle, int Offset, int Origin)
        {
            return CallIntFunc(GetLargeObjectsAPI().lo_lseek, Handle, Offset, Origin);
        }

        public int lo_read(int Handle, IntPtr Buffer, int Count)
        {
            TPgSQLFuncParam[] InParams = new TPgSQLFuncParam[] { IntParam(Handle), IntParam(Count) };
            TPgSQLFuncParam OutParam = default(TPgSQLFuncParam);
            OutParam.DataType = TPgSQLFuncDataType.fdtBuffer;
            OutParam.VPointer = Buffer;
            CallServerFunc(GetLargeObjectsAPI().lo_read, InParams, ref OutParam);
            // The result goes into Buffer; Size gives the number of bytes the server returned.
            return OutParam.Size;
        }

        /// <summary>
        /// Count bytes at Buffer are sent as the data argument, and the server's integer result is
        /// returned.
        /// </summary>
        public int lo_write(int Handle, IntPtr Buffer, int Count)
        {
            TPgSQLFuncParam Data = default(TPgSQLFuncParam);
            Data.DataType = TPgSQLFuncDataType.fdtBuffer;
            Data.VPointer = Buffer;
            Data.Size = Count;
            TPgSQLFuncParam[] InParams = new TPgSQLFuncParam[] { IntParam(Handle), Data };
            TPgSQLFuncParam OutParam = IntParam(0);
            CallServerFunc(GetLargeObjectsAPI().lo_write, InParams, ref OutParam);
            return OutParam.VInteger;
        }

        #endregion
    }

    /// <summary>
    /// An argument or the result of a server function call: an integer, or a buffer of Size
    /// bytes at VPointer.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TPgSQLFuncParam
    {
        /// <summary>
        /// DataType selects which value is used: VInteger for integers, VPointer and Size for
        /// buffers.
        /// </summary>
        public TPgSQLFuncDataType DataType;
        public bool IsNull;
        public int VInteger;
        public IntPtr VPointer;
        public int Size;
    }
}
