/*
 * Wraps one native database attachment made through the client library's isc_ entry points, kept
 * in an unmanaged handle slot and a status vector that the constructor allocates and Dispose
 * frees. Credential, role, charset and Params changes only mark the parameter block dirty, and
 * Connect rebuilds it just before attaching. After attaching, Connect lowers the client SQL
 * dialect to the database's and reads character-set ids and bytes per character from the system
 * tables under the internal transaction. Server version, read-only state and server kind are
 * fetched lazily from the database info object and cached until FlushProps clears them. Each isc_
 * call sits between GDS.Busy and GDS.Release, and a positive status goes through Check to
 * IBCError, where the error callback decides whether the exception propagates.
 */
namespace Devart.IbDac {
    using System;
    using System.Text;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using Devart.Dac;

    [Elrevia.Delphi.TUnitNameAttribute("Devart.IbDac.IBCClassesUni")]
    public partial class TGDSConnection
        : TCRConnection {
        /// <summary>
        /// Pointer-sized unmanaged slot that holds the native attachment handle. The slot lives as
        /// long as the object, is passed by address to the isc_ calls, and a zero value in it means
        /// no attachment.
        /// </summary>
        internal IntPtr FDatabaseHandle;
        /// <summary>
        /// Packed parameter block sent on attach; the array may be longer than its content, so only
        /// the first FDPBLength bytes are valid.
        /// </summary>
        internal Byte[] FDPB;
        internal int FDPBLength;
        /// <summary>
        /// 80-byte unmanaged buffer that the native calls fill and that IBCError reads to build the
        /// error.
        /// </summary>
        internal IntPtr FStatusVector;
        internal int FLastError;
        internal TGDS FGDS;
        internal string FDatabase;
        internal _TIBCProtocol FProtocol;
        internal string FRole;
        /// <summary>
        /// FDBSQLDialect is what the database reports; FSQLDialect is what the client asked for,
        /// lowered to the database value after connecting.
        /// </summary>
        internal int FDBSQLDialect;
        internal int FSQLDialect;
        internal bool FReadOnly;
        /// <summary>
        /// Cache flag for FReadOnly, set on the first prReadOnly read and cleared by FlushProps.
        /// </summary>
        internal bool FReadOnlyCahed;
        internal bool FIsFBServerCached;
        internal bool FIsFBServer;
        internal bool FOptimizedNumerics;
        internal bool FEnableLargeint;
        internal bool FEnableMemos;
        internal bool FSimpleNumericMap;
        internal string FCharset;
        /// <summary>
        /// Connection and database character-set ids and their bytes per character, filled by
        /// GetDatabaseParameters.
        /// </summary>
        internal UInt16 FCharsetId;
        internal UInt16 FDBCharsetId;
        internal UInt16 FCharLength;
        internal UInt16 FDBCharLength;
        /// <summary>
        /// While true, FCharLength comes from the database query instead of from prCharLength, and
        /// GetProp reports 0 for it.
        /// </summary>
        internal bool FQueryCharLength;
        internal bool FUseUnicode;
        internal string FClientLibrary;
        internal Elrevia.Vcl.TStrings FParams;
        /// <summary>
        /// Dirty flag for FDPB; Connect rebuilds the block only while it is set.
        /// </summary>
        internal bool FParamsChanged;
        internal TGDSDatabaseInfo FDatabaseInfo;
        /// <summary>
        /// Parsed from FServerVersionFull on demand; a minor value of -1 and an empty
        /// FServerVersion mean not parsed yet.
        /// </summary>
        internal Int32 FMajorServerVersion;
        internal Int32 FMinorServerVersion;
        internal string FServerVersion;
        internal string FServerVersionFull;
        /// <summary>
        /// OnChange hook of FParams set in the constructor; any edit forces CreateDPB on the next
        /// Connect.
        /// </summary>
        internal void ParamsChange(Object Sender) {
            FParamsChanged = true;
        }

        /// <summary>
        /// OnChanging hook of FParams; CheckInactive raises the open-connection error, so the list
        /// can only be edited while disconnected.
        /// </summary>
        internal void ParamsChanging(Object Sender) {
            CheckInactive();
        }

        /// <summary>
        /// Guard used before anything that must not change under a live attachment; it raises the
        /// resource error when FConnected is set.
        /// </summary>
        internal void CheckInactive() {
            if (FConnected) {
                Devart.IbDac.Units.IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SConnectionOpen"));
            }
        }

        /// <summary>
        /// The client dialect can only go down: asked for 3 on a dialect 1 database gives 1, while
        /// asked for 1 on a dialect 3 database stays 1.
        /// </summary>
        internal void CheckClientSQLDialect() {
            FDBSQLDialect = FDatabaseInfo.DBSQLDialect;
            if (FDBSQLDialect < FSQLDialect)
                FSQLDialect = FDBSQLDialect;
        }

        /// <summary>
        /// Does nothing while disconnected, so SetProp can call it before Connect. With Unicode on
        /// and a charset other than UTF8 in any case, the name queried is UNICODE_FSS, e.g.
        /// "win1252" becomes UNICODE_FSS while "utf8" is kept.
        /// </summary>
        internal void GetDatabaseParameters() {
            TGDSRecordSet SourceRecordSet = null;
            Object V = null;
            Boolean CharSetIsSpecified = false;
            string SQLStr = null;
            IntPtr RecBuf = IntPtr.Zero;
            string CharSetName = null;
            if (FConnected) {
                if (FUseUnicode &&
                    (string.CompareOrdinal(Elrevia.Vcl.Units.SysUtils.UpperCase(FCharset) ?? "", ("UTF8")) != 0 )) {
                    CharSetName = "UNICODE_FSS";
                }
                else {
                    CharSetName = FCharset;
                }
                // With no charset, the query joins on the database's own charset and FCharsetId is
                // not overwritten.
                CharSetIsSpecified = !string.IsNullOrEmpty(CharSetName);
                SourceRecordSet = new TGDSRecordSet();
                try {
                    SourceRecordSet.SetConnection(this);
                    SourceRecordSet.SetTransaction(FInternalTransaction);
                    // This transaction is committed in the outer finally after the record set is
                    // freed, on failure too.
                    FInternalTransaction.StartTransaction();
                    SQLStr = 
                        "SELECT CST.RDB$CHARACTER_SET_ID CONN_CH, CST.RDB$BYTES_PER_CHARACTER CONN_CH_LEN,\r\n" +
                        "DB.RDB$CHARACTER_SET_NAME DB_CH, DB_CST.RDB$BYTES_PER_CHARACTER DB_CH_LEN, DB_CST.RDB$CHARACTER_SET_ID DB_CH_ID\r\n" +
                        "FROM RDB$CHARACTER_SETS CST, RDB$DATABASE DB, RDB$CHARACTER_SETS DB_CST\r\n" +
                        "WHERE (DB_CST.RDB$CHARACTER_SET_NAME = DB.RDB$CHARACTER_SET_NAME)";
                    if (CharSetIsSpecified) {
                        // Single quotes are doubled so the name stays one literal, and UPPER lets
                        // it match names given in any case.
                        SQLStr = SQLStr + "\r\n" + ("AND (CST.RDB$CHARACTER_SET_NAME = UPPER('") + CharSetName.Replace("'", "''") + "'))";
                    }
                    else {
                        SQLStr = SQLStr + "\r\n" + ("AND (CST.RDB$CHARACTER_SET_NAME = DB.RDB$CHARACTER_SET_NAME)");
                    }
                    SourceRecordSet.SetSQL(SQLStr);
                    SourceRecordSet.SetProp(27, false);
                    SourceRecordSet.SetProp(25, true);
                    SourceRecordSet.Open();
                    SourceRecordSet.FetchAll();
                    SourceRecordSet.SetToBegin();
                    // No matching charset leaves every field unchanged; the finally blocks still
                    // free the record set and commit.
                    if (SourceRecordSet.RecordCount == 0)
                        return;
                    else if (SourceRecordSet.RecordCount != 1) 
                        Elrevia.Delphi.Units.System.Assert(false, "GetDatabaseParameters", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas", 2103);
                    RecBuf = IntPtr.Zero;
                    SourceRecordSet.AllocRecBuf(ref RecBuf);
                    try {
                        // Field indexes follow the SELECT list from 1: CONN_CH, CONN_CH_LEN,
                        // DB_CH, DB_CH_LEN, DB_CH_ID; index 3 is the database charset name.
                        while (true) {
                            SourceRecordSet.GetNextRecord(RecBuf);
                            if (SourceRecordSet.Eof)
                                break;
                            if (!SourceRecordSet.GetNull(3, RecBuf)) {
                                // Read only while querying is on, so a length set through
                                // prCharLength is kept.
                                if (FQueryCharLength) {
                                    SourceRecordSet.GetFieldAsVariant(2, RecBuf, ref V);
                                    FCharLength = (UInt16)Convert.ToInt32(V);
                                }
                                if (CharSetIsSpecified) {
                                    SourceRecordSet.GetFieldAsVariant(1, RecBuf, ref V);
                                    FCharsetId = (UInt16)Convert.ToInt32(V);
                                }
                                SourceRecordSet.GetFieldAsVariant(4, RecBuf, ref V);
                                FDBCharLength = (UInt16)Convert.ToInt32(V);
                                SourceRecordSet.GetFieldAsVariant(5, RecBuf, ref V);
                                FDBCharsetId = (UInt16)Convert.ToInt32(V);
                            }
                            else {
                                // A null database charset leaves the connection with id 0 and one
                                // byte per character.
                                FCharsetId = 0;
                                FCharLength = 1;
                            }
                        }
                    }
                    finally {
                        // The buffer is freed only when AllocRecBuf produced one.
                        if (RecBuf != IntPtr.Zero)
                            SourceRecordSet.FreeRecBuf(RecBuf);
                    }
                }
                finally {
                    SourceRecordSet.Free();
                    FInternalTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Only the low 8 bits of CharsetID pick the case, so 0x0103 behaves like 3. For 3, names
        /// starting with "RDB$" (Pos gives 1) on a major server version of 9 or more get 1, others
        /// 3; this may trigger the lazy version fetch. Unlisted ids give 1.
        /// </summary>
        internal int GetCharLength(Int32 CharsetID, [In] string RelName) {
            int Result = 0;
            switch ((CharsetID & 0xFF)) {
                case 3:
                    if (Elrevia.Delphi.Units.System.Pos("RDB$", RelName) == 1 && GetMajorServerVersion() >= 9)
                        Result = 1;
                    else
                        Result = 3;
                    break;
                case 4:
                    Result = 4;
                    break;
                case 5:
                case 6:
                case 8:
                case 44:
                case 56:
                case 57:
                    Result = 2;
                    break;
                case 59:
                    Result = 4;
                    break;
                case 64:
                    Result = 2;
                    break;
                default:
                    Result = 1;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Resets the cached server facts so the lazy getters recompute them. FSQLDialect is left
        /// alone, and FCharLength is cleared only while it is queried, keeping a user-set value.
        /// </summary>
        internal void FlushProps() {
            FDBSQLDialect = 3;
            FCharsetId = 0;
            FServerVersion = "";
            FServerVersionFull = "";
            FMajorServerVersion = 0;
            FMinorServerVersion = -1;
            FReadOnlyCahed = false;
            FIsFBServerCached = false;
            if (FQueryCharLength)
                FCharLength = 0;
        }

        /// <summary>
        /// Builds the block as a version byte 1 followed by items of tag byte, length byte and
        /// data. Fixed items come first for user name, password, charset and role, each only when
        /// non-empty, then one item per recognised Params line.
        /// </summary>
        protected internal void CreateDPB() {
            Int32 I = 0;
            UInt16 ID = 0;
            int ParamID = 0;
            string ParamName = null;
            string ParamValue = null;
            string CharSetName = null;
            // Allocated size of FDPB, kept in step by EnsureDpbCapacity; the array starts at 2048
            // bytes.
            int StubVar = 2048;
            Array.Resize(ref FDPB, StubVar);
            FDPBLength = 1;
            FDPB[0] = 1;
            if (FUseUnicode &&
                (string.CompareOrdinal(Elrevia.Vcl.Units.SysUtils.UpperCase(FCharset) ?? "", ("UTF8")) != 0 )) {
                CharSetName = "UNICODE_FSS";
            }
            else {
                CharSetName = FCharset;
            }
            try {
                EnsureDpbCapacity(this, FDPBLength + 6 + (CharSetName != null ? CharSetName.Length : 0) + (FPassword != null ? FPassword.Length : 0) + (FUsername != null ? FUsername.Length : 0), ref StubVar);
                // String items store the char count as length and the text through
                // Encoding.Default; e.g. user "user1" at offset 1 writes 28, 5 and five bytes,
                // moving FDPBLength from 1 to 8.
                if (!string.IsNullOrEmpty(FUsername)) {
                    FDPB[FDPBLength] = 28;
                    FDPB[FDPBLength + 1] = (Byte)(FUsername != null ? FUsername.Length : 0);
                    Encoding.Default.GetBytes(FUsername, 0, FUsername != null ? FUsername.Length : 0, FDPB, FDPBLength + 2);
                    FDPBLength = FDPBLength + 2 + (FUsername != null ? FUsername.Length : 0);
                }
                if (!string.IsNullOrEmpty(FPassword)) {
                    FDPB[FDPBLength] = 29;
                    FDPB[FDPBLength + 1] = (Byte)(FPassword != null ? FPassword.Length : 0);
                    Encoding.Default.GetBytes(FPassword, 0, FPassword != null ? FPassword.Length : 0, FDPB, FDPBLength + 2);
                    FDPBLength = FDPBLength + 2 + (FPassword != null ? FPassword.Length : 0);
                }
                // Uses the same UNICODE_FSS substitution as GetDatabaseParameters, so the name
                // sent matches the one queried.
                if (!string.IsNullOrEmpty(CharSetName)) {
                    FDPB[FDPBLength] = 48;
                    FDPB[FDPBLength + 1] = (Byte)(CharSetName != null ? CharSetName.Length : 0);
                    Encoding.Default.GetBytes(CharSetName, 0, CharSetName != null ? CharSetName.Length : 0, FDPB, FDPBLength + 2);
                    FDPBLength = FDPBLength + 2 + (CharSetName != null ? CharSetName.Length : 0);
                }
                if (!string.IsNullOrEmpty(FRole)) {
                    FDPB[FDPBLength] = 60;
                    FDPB[FDPBLength + 1] = (Byte)(FRole != null ? FRole.Length : 0);
                    Encoding.Default.GetBytes(FRole, 0, FRole != null ? FRole.Length : 0, FDPB, FDPBLength + 2);
                    FDPBLength = FDPBLength + 2 + (FRole != null ? FRole.Length : 0);
                }
                int Param = 0;
                // Lines whose name is blank are skipped. The value is the text after the first
                // '=': for "Isc_Dpb_X=12" Pos gives 10, so Substring(10) is "12", and the name
                // becomes "x" after lower-casing and stripping the prefix.
                for (I = 0, Param = FParams.Count - 1; I <= Param; I++) {
                    if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(FParams.get_Names(I)))) {
                        ParamName = Elrevia.Vcl.Units.SysUtils.LowerCase(FParams.get_Names(I));
                        ParamValue = (FParams.get_Strings(I)).Substring(Elrevia.Delphi.Units.System.Pos(("="), FParams.get_Strings(I)));
                        // The prefix is optional; Substring(8) removes the eight characters of
                        // "isc_dpb_".
                        if (Elrevia.Delphi.Units.System.Pos(("isc_dpb_"), ParamName) == 1) {
                            ParamName = ParamName.Substring(8);
                        }
                        ID = 0;
                        // ID is the 1-based position of the lower-cased name in
                        // DPB.DPBConstantNames. It stays 0 when the name is not among the 75
                        // entries.
                        for (ParamID = 1; ParamID <= 75; ParamID++) {
                            if (string.CompareOrdinal(ParamName ?? "", DPB.DPBConstantNames[ParamID - 1] ?? "") == 0) {
                                ID = (UInt16)ParamID;
                                break;
                            }
                        }
                        switch (ID) {
                            case 18:
                            case 19:
                            case 20:
                            case 28:
                            case 29:
                            case 30:
                            case 47:
                            case 48:
                            case 60:
                            case 74:
                                // String-valued ids copy the value as tag, length and bytes, after
                                // making room for it.
                                EnsureDpbCapacity(this, FDPBLength + 2 + (ParamValue != null ? ParamValue.Length : 0), ref StubVar);
                                FDPB[FDPBLength] = (Byte)ID;
                                FDPB[FDPBLength + 1] = (Byte)(ParamValue != null ? ParamValue.Length : 0);
                                Encoding.Default.GetBytes(ParamValue, 0, ParamValue != null ? ParamValue.Length : 0, FDPB, FDPBLength + 2);
                                FDPBLength = FDPBLength + 2 + (ParamValue != null ? ParamValue.Length : 0);
                                break;
                            case 5:
                            case 9:
                            case 13:
                            case 17:
                            case 24:
                            case 27:
                            case 63:
                                // Byte-valued ids parse the value and keep only its low byte, so
                                // "300" is stored as 44; non-numeric text makes StrToInt fail.
                                EnsureDpbCapacity(this, FDPBLength + 3, ref StubVar);
                                FDPB[FDPBLength] = (Byte)ID;
                                FDPB[FDPBLength + 1] = 1;
                                FDPB[FDPBLength + 2] = (Byte)(Elrevia.Vcl.Units.SysUtils.StrToInt(ParamValue));
                                FDPBLength = FDPBLength + 3;
                                break;
                            case 10:
                                // This id always writes the data byte 2, whatever value was given.
                                EnsureDpbCapacity(this, FDPBLength + 3, ref StubVar);
                                FDPB[FDPBLength] = (Byte)ID;
                                FDPB[FDPBLength + 1] = 1;
                                FDPB[FDPBLength + 2] = 2;
                                FDPBLength = FDPBLength + 3;
                                break;
                            case 22:
                                // Writes the parsed integer as four little-endian bytes, e.g. 4096
                                // gives 00 10 00 00.
                                EnsureDpbCapacity(this, FDPBLength + 6, ref StubVar);
                                FDPB[FDPBLength] = (Byte)ID;
                                FDPB[FDPBLength + 1] = 4;
                                Int32 len2 = Elrevia.Vcl.Units.SysUtils.StrToInt(ParamValue);
                                FDPB[FDPBLength + 2] = (Byte)(len2);
                                FDPB[FDPBLength + 3] = (Byte)(len2 >> 8);
                                FDPB[FDPBLength + 4] = (Byte)(len2 >> 16);
                                FDPB[FDPBLength + 5] = (Byte)(len2 >> 24);
                                FDPBLength = FDPBLength + 6;
                                break;
                            case 21:
                            case 23:
                            case 25:
                            case 26:
                                // These ids write a single zero data byte and ignore the given
                                // value.
                                EnsureDpbCapacity(this, FDPBLength + 3, ref StubVar);
                                FDPB[FDPBLength] = (Byte)ID;
                                FDPB[FDPBLength + 1] = 1;
                                FDPB[FDPBLength + 2] = 0;
                                FDPBLength = FDPBLength + 3;
                                break;
                            default:
                                // A name found in the table but not handled above reports the
                                // not-supported error with its table name; an unmatched name
                                // reports the unknown error with the stripped name.
                                if (ID > 0 && ID <= 75)
                                    Devart.IbDac.Units.IBCErrorUni.RaiseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SDPBConstantNotSupported"),
                                        new object[] { DPB.DPBConstantNames[ID - 1] }));
                                else
                                    Devart.IbDac.Units.IBCErrorUni.RaiseError(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SDPBConstantUnknown"),
                                        new object[] { ParamName }));
                                break;
                        }
                    }
                }
            }
            catch (Exception E) {
                Elrevia.Delphi.Units.System.ExceptObject = E;
                // On any failure the block is emptied before rethrowing; FParamsChanged is still
                // set because Connect clears it only after CreateDPB returns, so the next Connect
                // rebuilds.
                FDPB = new byte[0];
                FDPBLength = 0;
                throw;
            }
        }

        /// <summary>
        /// Fail is the in/out switch IBCError reads afterwards: left true the error is rethrown,
        /// set false it is aborted instead.
        /// </summary>
        protected internal override void DoError(Exception E, ref bool Fail) {
            base.DoError(E, ref Fail);
        }

        protected internal bool InProcessError {
            get { return FInProcessError; }
        }

        /// <summary>
        /// These three re-declare base properties with new and delegate both accessors to the base.
        /// </summary>
        protected internal new bool AutoCommit {
            get { return base.AutoCommit; }
            set { base.AutoCommit = value; }
        }

        protected internal new bool EnableBCD {
            get { return base.EnableBCD; }
            set { base.EnableBCD = value; }
        }

        protected internal new bool EnableFMTBCD {
            get { return base.EnableFMTBCD; }
            set { base.EnableFMTBCD = value; }
        }

        /// <summary>
        /// The status vector and handle slot are allocated here and the slot is zeroed, so
        /// GetDatabaseHandle reads zero before any attach. FlushProps runs last to set the cached
        /// server facts to their unknown values.
        /// </summary>
        public TGDSConnection()
            : base() {
            FStatusVector = Marshal.AllocHGlobal(80);
            FDatabaseHandle = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
            FDPB = new byte[0];
            FParams = new TStringList();
            FParamsChanged = true;
            (FParams as TStringList).OnChange = ParamsChange;
            (FParams as TStringList).OnChanging = ParamsChanging;
            FDatabaseInfo = new TGDSDatabaseInfo();
            FDatabaseInfo.Owner = this;
            FQueryCharLength = true;
            FSQLDialect = 3;
            FlushProps();
        }

        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing. Disconnect runs first because
        /// detaching still uses the handle slot and status vector that are freed just after.
        /// </summary>
        public override void Dispose() {
            if (!Disposed_) {
                Disconnect();
                FParams.Free();
                FDatabaseInfo.Free();
                FDPB = new byte[0];
                Marshal.FreeHGlobal(FDatabaseHandle);
                Marshal.FreeHGlobal(FStatusVector);
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override TCRCommand.CommandFactory GetCommandClass() {
            TCRCommand.CommandFactory Result = TGDSCommand.GDSCommandFactory.Instance;
            return Result;
        }

        public override TCRTransaction.CrTransactionClassRef GetTransactionClass() {
            TCRTransaction.CrTransactionClassRef Result = TGDSTransaction.GDSTransactionFactory.Instance;
            return Result;
        }

        /// <summary>
        /// Only a positive status counts as an error. It reads FStatusVector, so it must follow the
        /// call that filled it, before another native call reuses the buffer.
        /// </summary>
        public void Check(int Status) {
            if (Status > 0) {
                IBCError(ref FStatusVector, true, Component);
            }
        }

        /// <summary>
        /// Reads the SQL code, then GetIBError fills message, contexts and sub-code from the
        /// vector. The error is thrown and caught here so it exists as a raised exception before
        /// the callback sees it.
        /// </summary>
        public virtual void IBCError(ref IntPtr StatusVector, bool UseCallback, object Component) {
            GDS.Busy();
            int errcode = GDS.isc_sqlcode(StatusVector);
            GDS.Release();
            EIBCError Error = null;
            string message = null;
            string contexts = null;
            int subErrCode = 0;
            GDS.GetIBError(errcode, FUseUnicode, ref subErrCode, ref StatusVector, ref message, ref contexts);
            FLastError = errcode;
            try {
                throw new EIBCError(FLastError, subErrCode, message, contexts);
            }
            catch (EIBCError E) {
                Elrevia.Delphi.Units.System.ExceptObject = E;
                Error = E;
                Error.Component = Component;
                bool fail = true;
                if (UseCallback) {
                    // The fatal flag is set during the callback when this error is fatal. It is
                    // always cleared afterwards.
                    GDS.AlerterFatalError = EIBCError.IsFatalError(EIBCError.IBCErrorFactory.Instance, subErrCode);
                    try {
                        DoError(Error, ref fail);
                    }
                    finally {
                        GDS.AlerterFatalError = false;
                    }
                }
                // A bare throw keeps the exception raised above; when the callback cleared fail,
                // Abort is called instead.
                if (fail)
                    throw;
                Elrevia.Vcl.Units.SysUtils.Abort();
                Elrevia.Delphi.Units.System.ExceptObject = null;
            }
        }

        /// <summary>
        /// No-op while connected. The order matters: load the library, rebuild the block if dirty,
        /// attach, run base.Connect, set FConnected, then query dialect and charset, which needs
        /// FConnected already set since GetDatabaseParameters returns early otherwise.
        /// </summary>
        public override void Connect([In] string ConnectString) {
            int Status = 0;
            AnsiString DBName = new AnsiString();
            IntPtr DBNamePtr = IntPtr.Zero;
            if (!FConnected) {
                // The library is looked up again on every connect, so a changed prClientLibrary
                // takes effect here.
                FGDS = Devart.IbDac.Units.IBCCallUni.GDSList.GetGDS(FClientLibrary);
                if (FParamsChanged) {
                    CreateDPB();
                    FParamsChanged = false;
                }
                // Full name is built from server, protocol and database, and its ANSI byte count
                // is passed as the name length.
                DBName.Data = System.Text.Encoding.Default.GetBytes(Devart.IbDac.Units.IBCClassesUni.GetFullDatabaseName(FServer, FProtocol, FDatabase));
                DBNamePtr = Marshal.StringToHGlobalAnsi(System.Text.Encoding.Default.GetString(DBName.Data));
                try {
                    try {
                        GDS.Busy();
                        // Name length and block length are both passed as short.
                        Status = GDS.isc_attach_database(FStatusVector, (short)(DBName.Data == null ? 0 : DBName.Data.Length), DBNamePtr, FDatabaseHandle, (short)FDPBLength, FDPB);
                        GDS.Release();
                        Check(Status);
                    }
                    catch (EFailOver E) {
                        Elrevia.Delphi.Units.System.ExceptObject = E;
                        Elrevia.Delphi.Units.System.ExceptObject = null;
                    }
                    catch (Exception E) {
                        Elrevia.Delphi.Units.System.ExceptObject = E;
                        Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
                        throw;
                    }
                }
                finally {
                    Marshal.FreeHGlobal(DBNamePtr);
                }
                base.Connect(ConnectString);
                FConnected = true;
                // Disconnect skips FlushProps in disconnected mode, so the cached server facts are
                // cleared here on each connect instead.
                if (FDisconnectedMode) {
                    FServerVersion = "";
                    FServerVersionFull = "";
                    FMajorServerVersion = 0;
                    FMinorServerVersion = -1;
                    FReadOnlyCahed = false;
                    FIsFBServerCached = false;
                }
                CheckClientSQLDialect();
                GetDatabaseParameters();
            }
        }

        /// <summary>
        /// FConnected is cleared first, so the object reads as disconnected even when detaching
        /// throws. Detach is done only for an attachment this object made and not while a fatal
        /// error is being handled; the slot is zeroed and FNativeConnection reset either way.
        /// </summary>
        public override void Disconnect() {
            if (FConnected) {
                FConnected = false;
                try {
                    if (FNativeConnection && !GDS.AlerterFatalError) {
                        GDS.Busy();
                        int Status = GDS.isc_detach_database(FStatusVector, FDatabaseHandle);
                        GDS.Release();
                        Check(Status);
                    }
                }
                finally {
                    Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
                    FNativeConnection = true;
                    if (!FDisconnectedMode)
                        FlushProps();
                }
            }
        }

        /// <summary>
        /// The command is bound to this connection and its internal transaction, ready for use.
        /// </summary>
        public TGDSCommand CreateCommand() {
            TGDSCommand Result = new TGDSCommand();
            Result.SetConnection(this);
            Result.SetTransaction(GetInternalTransaction());
            return Result;
        }

        /// <summary>
        /// Shares another connection's attachment rather than making one: charset, dialect, Unicode
        /// and library settings are copied and the handle goes through SetDatabaseHandle, which
        /// marks it borrowed so Disconnect will not detach it. A null source clears the handle.
        /// </summary>
        public override void AssignConnect(TCRConnection Source) {
            if (!object.Equals(Source, this)) {
                Disconnect();
                if (Source != null) {
                    TGDSConnection Connection = Source as TGDSConnection;
                    FCharset = Connection.FCharset;
                    FCharsetId = Connection.FCharsetId;
                    FDBSQLDialect = Connection.FDBSQLDialect;
                    FUseUnicode = Connection.FUseUnicode;
                    FClientLibrary = Connection.FClientLibrary;
                    SetDatabaseHandle(Connection.GetDatabaseHandle());
                    FInternalTransaction.AssignConnect(Connection.FInternalTransaction);
                }
                else {
                    SetDatabaseHandle(IntPtr.Zero);
                }
            }
        }

        public int GetLastError() {
            int Result = FLastError;
            return Result;
        }

        public void SetLastError(int Value) {
            FLastError = Value;
        }

        /// <summary>
        /// Returns true for the codes handled here; other codes go to the base and return its
        /// result.
        /// </summary>
        public override bool SetProp(int Prop, [In, Elrevia.Vcl.Variant] object Value) {
            bool Result = true;
            switch (Prop) {
                case /*prDatabase*/38:
                    FDatabase = Convert.ToString(Value);
                    break;
                case /*prCharset*/1001:
                    string tempStr;
                    ushort tempU;
                    string V = Convert.ToString(Value);
                    // Runs only on an actual change. GetDatabaseParameters is applied at once when
                    // connected; if it fails, the old charset and id are restored before
                    // rethrowing.
                    if (string.CompareOrdinal(FCharset ?? "", V ?? "") != 0) {
                        tempStr = FCharset;
                        tempU = FCharsetId;
                        FCharset = V;
                        FParamsChanged = true;
                        try {
                            GetDatabaseParameters();
                        }
                        catch (Exception E) {
                            Elrevia.Delphi.Units.System.ExceptObject = E;
                            FCharset = tempStr;
                            FCharsetId = tempU;
                            throw;
                        }
                    }
                    break;
                case /*prUseUnicode*/1002:
                    // Unicode can change the charset item to UNICODE_FSS, so the block is marked
                    // dirty and the length is queried again.
                    FUseUnicode = Convert.ToBoolean(Value);
                    FQueryCharLength = true;
                    FParamsChanged = true;
                    break;
                case /*prRole*/1003:
                    if (string.CompareOrdinal(FRole ?? "", Convert.ToString(Value) ?? "") != 0) {
                        FRole = Convert.ToString(Value);
                        FParamsChanged = true;
                    }
                    break;
                case /*prSQLDialect*/1005:
                    FSQLDialect = Convert.ToInt32(Value);
                    break;
                case /*prCharLength*/1006:
                    // A non-zero value fixes the length and stops querying; 0 turns querying back
                    // on and re-reads it. E.g. setting 2 while querying gives FCharLength 2 and
                    // querying off; setting 0 afterwards re-enables it and calls
                    // GetDatabaseParameters.
                    if ((FQueryCharLength && (UInt16)Convert.ToInt32(Value) != 0) || FCharLength != (UInt16)Convert.ToInt32(Value)) {
                        FCharLength = (UInt16)Convert.ToInt32(Value);
                        FQueryCharLength = FCharLength == 0;
                        if (FCharLength == 0)
                            GetDatabaseParameters();
                    }
                    break;
                case /*prOptimizedNumerics*/1007:
                    FOptimizedNumerics = Convert.ToBoolean(Value);
                    break;
                case /*prEnableMemos*/1008:
                    FEnableMemos = Convert.ToBoolean(Value);
                    break;
                case /*prClientLibrary*/1022:
                    FClientLibrary = Convert.ToString(Value);
                    break;
                case /*prSimpleNumericMap*/1023:
                    FSimpleNumericMap = Convert.ToBoolean(Value);
                    break;
                case /*prProtocol*/1024:
                    // Unboxed directly, so the value must be a boxed _TIBCProtocol or the cast
                    // throws.
                    FProtocol = (_TIBCProtocol)Value;
                    break;
                case /*prEnableLargeint*/1029:
                    FEnableLargeint = Convert.ToBoolean(Value);
                    break;
                default:
                    Result = base.SetProp(Prop, Value);
                    break;
            }
            return Result;
        }

        public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value) {
            bool Result = true;
            switch (Prop) {
                case /*prReadOnly*/44:
                    // Asked of the database info once, then served from FReadOnly until FlushProps
                    // clears the flag.
                    if (!FReadOnlyCahed) {
                        FReadOnly = FDatabaseInfo.ReadOnly;
                        FReadOnlyCahed = true;
                    }
                    Value = FReadOnly;
                    break;
                case /*prCharset*/1001:
                    Value = FCharset;
                    break;
                case /*prUseUnicode*/1002:
                    Value = FUseUnicode;
                    break;
                case /*prRole*/1003:
                    Value = FRole;
                    break;
                // Returns the dialect reported by the database, not the requested one.
                case 1004:
                    Value = FDBSQLDialect;
                    break;
                case /*prSQLDialect*/1005:
                    Value = FSQLDialect;
                    break;
                case /*prCharLength*/1006:
                    // 0 is reported while querying, the same value that turns querying on in
                    // SetProp.
                    if (FQueryCharLength)
                        Value = (SByte)0;
                    else
                        Value = FCharLength;
                    break;
                case /*prEnableMemos*/1008:
                    Value = FEnableMemos;
                    break;
                default:
                    Result = base.GetProp(Prop, ref Value);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Null and empty compare equal, so only a real change marks the block dirty; the password
        /// setter below follows the same rule.
        /// </summary>
        public override void SetUsername([In] string Value) {
            if (string.CompareOrdinal(Value ?? "", FUsername ?? "") != 0) {
                FParamsChanged = true;
            }
            base.SetUsername(Value);
        }

        public override void SetPassword([In] string Value) {
            if (string.CompareOrdinal(Value ?? "", FPassword ?? "") != 0) {
                FParamsChanged = true;
            }
            base.SetPassword(Value);
        }

        /// <summary>
        /// Once invalid it stays false without touching the server. Otherwise reading BaseLevel
        /// forces a round trip through the database info, and any exception from it marks the
        /// connection invalid.
        /// </summary>
        public override bool CheckIsValid() {
            bool Result;
            if (!FIsValid) {
                Result = false;
            }
            else {
                FIsValid = true;
                try {
                    FDatabaseInfo.BaseLevel.GetHashCode();
                }
                catch (Exception E) {
                    Elrevia.Delphi.Units.System.ExceptObject = E;
                    FIsValid = false;
                    Elrevia.Delphi.Units.System.ExceptObject = null;
                }
                Result = FIsValid;
            }
            return Result;
        }

        public override bool CanChangeDatabase() {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Reads the current native handle out of the slot; zero means not attached.
        /// </summary>
        public IntPtr GetDatabaseHandle() {
            IntPtr Result = Marshal.ReadIntPtr(FDatabaseHandle);
            return Result;
        }

        /// <summary>
        /// No-op for the same value. An attachment this object made must be inactive, raising
        /// otherwise; a borrowed one is disconnected first, which does not detach it. Zero then
        /// means own and disconnected, non-zero means borrowed and connected, with the library
        /// loaded if needed.
        /// </summary>
        public void SetDatabaseHandle(IntPtr Value) {
            if (Value != GetDatabaseHandle()) {
                if (FNativeConnection) {
                    CheckInactive();
                }
                else {
                    Disconnect();
                }
                Marshal.WriteIntPtr(FDatabaseHandle, Value);
                FNativeConnection = Value == IntPtr.Zero;
                FConnected = !(Value == IntPtr.Zero);
                if (Value != IntPtr.Zero && FGDS == null)
                    FGDS = Devart.IbDac.Units.IBCCallUni.GDSList.GetGDS(FClientLibrary);
            }
        }

        public void CreateDatabase() {
            int Status = 0;
            TSQLDA XSQLDA = null;
            string FullName = null;
            IntPtr TrHandle = IntPtr.Zero;
            IntPtr DatabaseName = IntPtr.Zero;
            CheckInactive();
            if (FGDS == null)
                FGDS = Devart.IbDac.Units.IBCCallUni.GDSList.GetGDS(FClientLibrary);
            FullName = Devart.IbDac.Units.IBCClassesUni.GetFullDatabaseName(FServer, FProtocol, FDatabase);
            // The path's quotes are doubled, e.g. a'b.fdb becomes 'a''b.fdb', and FParams.Text is
            // appended as-is after it.
            DatabaseName = Marshal.StringToHGlobalAnsi("CREATE DATABASE '" + (FullName != null ? FullName.Replace("'", "''") : "") + "' " + FParams.Text);
            // The descriptor layout follows the loaded library's Version, using the vtGDS7 form
            // from 7 on.
            if (GDS.Version >= 7)
                XSQLDA = new TSQLDA(this, TXSQLVARType.vtGDS7);
            else
                XSQLDA = new TSQLDA(this, TXSQLVARType.vtGDS);
            XSQLDA.AllocSQLDA(0);
            TrHandle = Marshal.AllocHGlobal(IntPtr.Size);
            try {
                Marshal.WriteIntPtr(TrHandle, IntPtr.Zero);
                GDS.Busy();
                // Runs with a fresh zero transaction handle and the handle slot passed by address;
                // on success the object is marked connected and reads the database's dialect.
                Status = GDS.isc_dsql_execute_immediate(FStatusVector, FDatabaseHandle, TrHandle, 0, DatabaseName, (ushort)FSQLDialect, XSQLDA.FXSQLDA);
                GDS.Release();
                Check(Status);
                FDBSQLDialect = FDatabaseInfo.DBSQLDialect;
                FConnected = true;
            }
            finally {
                Marshal.FreeHGlobal(DatabaseName);
                XSQLDA.Free();
                Marshal.FreeHGlobal(TrHandle);
            }
        }

        /// <summary>
        /// Requires a connection. The handle slot is zeroed and the flags reset in finally, even
        /// when the drop fails.
        /// </summary>
        public void DropDatabase() {
            int Status = 0;
            if (!FConnected) {
                Devart.IbDac.Units.IBCErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.IbDac.Units.IBCConstsUni), "Devart.IbDac.IBCConstsUni:SConnectionClosed"));
            }
            try {
                GDS.Busy();
                Status = GDS.isc_drop_database(FStatusVector, FDatabaseHandle);
                GDS.Release();
                Check(Status);
            }
            finally {
                Marshal.WriteIntPtr(FDatabaseHandle, IntPtr.Zero);
                FNativeConnection = true;
                FConnected = false;
            }
        }

        /// <summary>
        /// A non-empty FBVersion from the database info decides the server kind, cached until
        /// FlushProps.
        /// </summary>
        public bool IsFBServer() {
            if (!FIsFBServerCached) {
                FIsFBServer = !string.IsNullOrEmpty(FDatabaseInfo.FBVersion);
                FIsFBServerCached = true;
            }
            bool Result = FIsFBServer;
            return Result;
        }

        public int GetMajorServerVersion() {
            if (string.IsNullOrEmpty(FServerVersion)) {
                GetServerVersion();
            }
            int Result = FMajorServerVersion;
            return Result;
        }

        public int GetMinorServerVersion() {
            if (string.IsNullOrEmpty(FServerVersion)) {
                GetServerVersion();
            }
            int Result = FMinorServerVersion;
            return Result;
        }

        public override string GetServerVersion() {
            Int32 I = 0;
            Int32 L = 0;
            Int32 E = 0;
            String Result;
            if (string.IsNullOrEmpty(FServerVersion)) {
                if (string.IsNullOrEmpty(FServerVersionFull))
                    GetServerVersionFull();
                // Strings shorter than 7 or without a usable dot leave FServerVersion empty, so
                // the version getters retry on each call.
                if ((FServerVersionFull != null ? FServerVersionFull.Length : 0) >= 7) {
                    E = Elrevia.Delphi.Units.System.Pos(("."), FServerVersionFull);
                    I = E - 1;
                    L = Elrevia.Delphi.Units.System.Pos((" "), FServerVersionFull) - 1;
                    if (L <= 0)
                        L = FServerVersionFull != null ? FServerVersionFull.Length : 0;
                    if (I > 1 && L >= I) {
                        AnsiChar Ch = (AnsiChar)(((Byte)FServerVersionFull[I - 1 - 1]));
                        if (((byte)Ch >= (byte)(('0'))) && ((byte)Ch < (byte)(('9' + 1))))
                            I--;
                        FServerVersion = FServerVersionFull.Substring(I - 1, L - I + 1);
                        FMajorServerVersion = Elrevia.Vcl.Units.SysUtils.StrToInt(FServerVersionFull.Substring(I - 1, E - I));
                        FMinorServerVersion = Elrevia.Vcl.Units.SysUtils.StrToInt(FServerVersionFull[E].ToString());
                    }
                }
            }
            Result = FServerVersion;
            return Result;
        }

        /// <summary>
        /// Takes FBVersion when IsFBServer holds, else Version, and caches it until FlushProps.
        /// </summary>
        public override string GetServerVersionFull() {
            string Result;
            if (string.IsNullOrEmpty(FServerVersionFull)) {
                if (IsFBServer()) {
                    FServerVersionFull = FDatabaseInfo.FBVersion;
                }
                else {
                    FServerVersionFull = FDatabaseInfo.Version;
                }
            }
            Result = FServerVersionFull;
            return Result;
        }

        /// <summary>
        /// The library is loaded by Connect, CreateDatabase or a non-zero SetDatabaseHandle; before
        /// that the assertion fires.
        /// </summary>
        public override string GetClientVersion() {
            string Result = null;
            if (GDS == null)
                Elrevia.Delphi.Units.System.Assert(false, "Assertion failure", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas", 2460);
            Result = GDS.VersionSt;
            return Result;
        }

        /// <summary>
        /// Copies the contents into the owned list; the list object itself stays owned and freed by
        /// this connection.
        /// </summary>
        public void SetParams([In] Elrevia.Vcl.TStrings Value) {
            FParams.Assign(Value);
        }

        /// <summary>
        /// Returns the live list, so edits made through it reach the list carrying the change
        /// hooks.
        /// </summary>
        public Elrevia.Vcl.TStrings GetParams() {
            Elrevia.Vcl.TStrings Result = FParams;
            return Result;
        }

        [Browsable(false)]
        public TGDSDatabaseInfo DatabaseInfo {
            get {
                TGDSDatabaseInfo Result;
                Result = FDatabaseInfo;
                return Result;
            }
        }

        /// <summary>
        /// Null until Connect, CreateDatabase or a non-zero SetDatabaseHandle loads the client
        /// library.
        /// </summary>
        [Browsable(false)]
        public TGDS GDS {
            get {
                TGDS Result;
                Result = FGDS;
                return Result;
            }
        }

        /// <summary>
        /// Grows to the next multiple of 2048 strictly above NeededSize, keeping existing bytes:
        /// 2049 gives 4096 and 4096 gives 6144. DPBSize is updated so later checks see the new
        /// size.
        /// </summary>
        private static void EnsureDpbCapacity([In] TGDSConnection Self, int NeededSize, ref int DPBSize) {
            if (DPBSize < NeededSize) {
                DPBSize = (NeededSize / 2048 + 1) << 11;
                Array.Resize(ref Self.FDPB, DPBSize);
            }
        }

    }

}
