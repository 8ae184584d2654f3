/*
 * Manages an Oracle connection over OCI, supporting the older OCI 7.3 login-data-area style, OCI 8
 * handle-based sessions and MTS-pooled sessions. Connect first runs SetupConnection, which under a
 * global lock checks that this connection's choices (direct mode, Oracle home, Unicode
 * environment) agree with connections already open, reloads the shared OCI state if needed and
 * increments the process-wide ActiveConnectionsCount; any later failure must decrement that count
 * again. After the session is attached, Connect applies per-session settings (statement cache,
 * failover callback, NLS values, optimizer mode, client identifier, schema) through one reusable
 * OraCommand from GetCommand. Server version, maximum string size and schema are computed lazily
 * and cached in fields that are reset when the setting behind them changes. OCI status codes flow
 * through Check and OraError, which build an OraError2, offer it to DoError and then either throw
 * it or call Abort.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

// PASCAL UNIT '
// 'OraClasses'

namespace Devart.Odac {
    [Elrevia.Delphi.TUnitName("Devart.Odac.OraClasses")]
    public partial class OraConnection : Devart.Dac.TCRConnection {
        /// <summary>
        /// When true, Busy, BusyWait and Release guard the hBusy mutex, and an OCI 7.3 Connect
        /// switches the OCI library into thread mode; the constructor turns it on.
        /// </summary>
        internal bool FThreadSafety /* = false*/;
        /// <summary>
        /// Maximum string size cache: 0 means not yet computed, GetMaxStringSize fills it with 2000
        /// or 4000 on first use while connected, and SetProp for the character length resets it to
        /// 0.
        /// </summary>
        internal ushort FMaxStringSize /* = 0*/;
        /// <summary>
        /// Call style of the session itself; FOCICallStyleCommand starts as a copy, but
        /// AttachDefaultSession lowers it to OCI73 for servers below version 8000 so commands use
        /// the older API.
        /// </summary>
        internal CallStyleKind FOCICallStyle;
        internal CallStyleKind FOCICallStyleCommand;
        /// <summary>
        /// Code of the last error built by OraError, exposed through GetLastError and SetLastError.
        /// </summary>
        internal int FLastError /* = 0*/;
        internal ConnectionModeKind FConnectMode;
        internal bool FEnableIntegers;
        internal bool FEnableLargeint /* = false*/;
        internal bool FEnableNumbers /* = false*/;
        internal bool FEnableWideOraClob;
        internal String FInternalName;
        /// <summary>
        /// Shared command reused by every internal ALTER SESSION or PL/SQL call; GetCommand creates
        /// it on demand.
        /// </summary>
        internal OraCommand FCommand /* = null*/;
        /// <summary>
        /// Caches of the server version: full banner, parsed number text and numeric form;
        /// SetupConnection clears all three so each new connection reads them again.
        /// </summary>
        internal String FOracleVersionSt;
        internal String FOracleVersionFull;
        internal ushort FOracleVersion /* = 0*/;
        /// <summary>
        /// When set, this connection opens its session on the proxy's server handle and passes the
        /// proxy's session as an attribute, instead of attaching a server of its own.
        /// </summary>
        internal OraConnection FProxyConnection /* = null*/;
        internal bool FDisconnectMode /* = false*/;
        internal int FConnectionTimeout /* = 0*/;
        internal String FOCIPoolName;
        internal bool FStatementCache /* = false*/;
        internal int FStatementCacheSize /* = 0*/;
        internal String FHomeName;
        /// <summary>
        /// In direct mode SetupEnvironment loads the OraNet layer instead of a client OCI library,
        /// and SetProp forces the call style to OCI80 when the mode is turned on.
        /// </summary>
        internal bool FDirect /* = false*/;
        internal bool FUnicodeEnv;
        internal ConnectionTypeKind FConnectionType;
        internal String FClientIdentifier;
        internal OptimizerModeKind FOptimizerMode;
        internal String FSchema;
        /// <summary>
        /// Normalized schema filled by GetCachedSchema; SetCurrentSchema empties it so the next
        /// read recomputes it.
        /// </summary>
        internal String FCachedSchema;
        internal bool FEnableSQLTimeStamp /* = false*/;
        internal bool FIntervalAsString /* = false*/;
        internal bool FUnicodeAsNational;
        internal int FSmallintPrecision;
        internal int FIntegerPrecision;
        internal int FLargeIntPrecision;
        internal int FFloatPrecision;
        internal int FBCDPrecision;
        internal int FBCDScale;
        internal int FFmtBCDPrecision;
        internal int FFmtBCDScale;
        internal String FCharset;
        internal ushort FCharsetId /* = 0*/;
        /// <summary>
        /// Fixed character length; while FQueryCharLength is true the length comes from the session
        /// instead, and GetProp then reports 0.
        /// </summary>
        internal ushort FCharLength /* = (UInt16) 0*/;
        internal bool FQueryCharLength /* = false*/;
        internal ushort FMaxCharLength /* = 0*/;
        internal ushort FMinCharLength /* = 0*/;
        internal bool FUseUnicode /* = false*/;
        /// <summary>
        /// Five NLS session values indexed by NlsParamKind; the constructor names each slot, and
        /// Connect sends only the slots marked user-defined.
        /// </summary>
        internal NlsParam[] FNlsParams = new NlsParam[5];
        /// <summary>
        /// Login data area and host data area buffers for the OCI 7.3 style; Connect allocates 64
        /// and 256 bytes, and GetLDA also allocates the LDA under OCI80 to map a service context
        /// into it.
        /// </summary>
        internal CdaHandle LDA /* = null*/;
        internal IntPtr HDA /* = 0*/;
        /// <summary>
        /// OCI 8 service context, server and session handles; AttachDefaultSession allocates any
        /// that are still zero, and on failure frees them all and sets them to zero.
        /// </summary>
        internal IntPtr hSvcCtx /* = 0*/;
        internal IntPtr hServer /* = 0*/;
        internal IntPtr hSession /* = 0*/;
        internal IntPtr hOCIError;
        internal IntPtr hOCIEnv;
        internal IntPtr hOCIAuthInfo;
        /// <summary>
        /// Win32 mutex created unowned in the constructor, used by Busy, BusyWait and Release to
        /// serialize calls on this connection.
        /// </summary>
        internal int hBusy;
        /// <summary>
        /// Service context enlisted in an MTS transaction; non-zero only between Enlist and
        /// UnEnlist.
        /// </summary>
        internal IntPtr hMTSSvcCtx;
        private IntPtr FFoCtx;
        protected internal FailoverCallbackHandler FOnFailover;
        protected internal InfoMessageHandler FOnInfoMessage;
        /// <summary>
        /// Issues ALTER SESSION SET Name='Value' through the shared command, and only while
        /// connected. Single quotes in the value are doubled, so O'X is sent as 'O''X'. While
        /// disconnected nothing happens here; Connect later replays every user-defined NLS value.
        /// </summary>
        internal void SetNlsParameter([In] string Name, [In] string Value)
        {
            if (FConnected)
            {
                OraCommand OraCommand = GetCommand();
                OraCommand.SetSQL(("ALTER SESSION SET " + Name) + "=" + "'" + (Value ?? "").Replace("'", "''") + "'");
                OraCommand.Execute(1);
            }
        }
        /// <summary>
        /// Returns 0 while disconnected and nothing is cached; otherwise it computes the limit once
        /// and keeps it until SetProp resets the field.
        /// </summary>
        internal ushort GetMaxStringSize()
        {
            ushort Result;
            if ((FMaxStringSize == 0) && FConnected)
            {
                // Default for servers of version 7, and the only value used when the call style is
                // OCI73.
                FMaxStringSize = 2000;
                if (FOCICallStyle != CallStyleKind.OCI73)
                {
                    // With OCI73 possible, the numeric server version decides: 7300 gives
                    // 7300/1000 = 7 and keeps 2000, while 10200 gives 10 and selects 4000.
                    if ((Devart.Odac.Units.OraCall.PossibleOCICallStyles & CallStyleFlags.OCI73) != 0)
                    {
                        if (((GetOracleVersion() / 1000) & 0xFFFF) != 7)
                            FMaxStringSize = 4000;
                    }
                    else
                    {
                        // Otherwise only OCI 8 calls are available, so the version text is read
                        // with OCIServerVersion into an 8-byte unmanaged buffer, which is freed
                        // even if the call throws.
                        String S;
                        IntPtr Buf = Marshal.AllocHGlobal(8);
                        try
                        {
                            Devart.Odac.Units.OraCall.OCIServerVersion(hSvcCtx, hOCIError, Buf, 8, 3);
                            S = Marshal.PtrToStringAnsi(Buf);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(Buf);
                        }

                        // Pos is 1-based and returns 0 when the text is absent, so 4000 is chosen
                        // unless the first '7' in the text sits at position 7.
                        if (Elrevia.Delphi.Units.System.Pos("7", S) != 7)
                            FMaxStringSize = 4000;
                    }
                }
            }

            Result = FMaxStringSize;
            return Result;
        }
        /// <summary>
        /// Sets the statement cache size as a service-context attribute, but only when statement
        /// caching is on, OCI73 is among the possible call styles, this connection uses OCI80 and
        /// the client OCI version is above 9200; otherwise the call does nothing. Connect calls it
        /// after attaching, and SetProp calls it again when the size changes on an open connection.
        /// </summary>
        protected internal void SetStatementCacheSize(int Size)
        {
            if (((FStatementCache && ((Devart.Odac.Units.OraCall.PossibleOCICallStyles & CallStyleFlags.OCI73) != 0)) && (FOCICallStyle == CallStyleKind.OCI80)) && (Devart.Odac.Units.OraCall.OCIVersion > 9200))
            {
                CheckOCI80();
                Check(Devart.Odac.Units.OraCall.OCIAttrSet2(hSvcCtx, 3, ref Size, 4, 176, hOCIError));
            }
        }
        /// <summary>
        /// Brings the process-wide OCI state in line with this connection's settings, unloading it
        /// through FreeOCI when it no longer matches. Three mismatches trigger this: the loaded
        /// environment's Unicode flag differs from OCIUnicode, direct mode differs from whether
        /// only OCI80 is possible, or, outside direct mode, the Oracle home name differs. Because
        /// the state is shared, SetupConnection lets these branches run only when no other
        /// connection is active.
        /// </summary>
        protected internal void SetupEnvironment()
        {
            if ((hOCIEnv != ((IntPtr) 0)) && (Devart.Odac.Units.OraCall.OCIUnicode !=
                Devart.Odac.Units.OraCall.IsUnicodeEnv(hOCIEnv, hOCIError)))
                Devart.Odac.Units.OraCall.FreeOCI();
            // Switching between direct and client mode unloads OCI and then loads or frees the
            // OraNet layer; direct mode also fixes the call style at OCI80.
            if (FDirect != (Devart.Odac.Units.OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80))
            {
                Devart.Odac.Units.OraCall.FreeOCI();
                if (FDirect)
                {
                    FOCICallStyle = CallStyleKind.OCI80;
                    OraNet.Units.OraNet.InitNet();
                }
                else
                    OraNet.Units.OraNet.FreeNet();
            }

            // A null and an empty home name compare equal here. The new home name is stored only
            // after the old library is freed.
            if ((!FDirect) && ((FHomeName ?? "") != (Devart.Odac.Units.OraCall.OracleHomeName ?? "")))
            {
                Devart.Odac.Units.OraCall.FreeOCI();
                Devart.Odac.Units.OraCall.OracleHomeName = FHomeName;
            }
        }
        /// <summary>
        /// Prepares for a new session in two phases. Under hLockConnectCount it rejects settings
        /// that conflict with active connections, brings the environment in line and counts this
        /// connection; finally releases the lock even when an error is raised. It then resets the
        /// version caches, initializes OCI if needed and picks the call style. If the second phase
        /// throws, the count is decremented before rethrowing. After a normal return the caller
        /// owns that count and must decrement it on a later failure, as Connect and ChangePassword
        /// do.
        /// </summary>
        protected internal void SetupConnection()
        {
            Devart.Odac.Units.OraClasses.hLockConnectCount.Enter();
            try
            {
                // Only with other connections open: each check mirrors a condition under which
                // SetupEnvironment would unload OCI beneath them.
                if (Devart.Odac.Units.OraClasses.ActiveConnectionsCount > 0)
                {
                    if ((!FDirect) && ((FHomeName ?? "") != (Devart.Odac.Units.OraCall.OracleHomeName ?? "")))
                        RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.
                            OraConsts), "Devart.Odac.OraConsts:SHomeNameDiffers"));
                    if (FDirect != (Devart.Odac.Units.OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80))
                        RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.
                            OraConsts), "Devart.Odac.OraConsts:SDirectDiffers"));
                    if ((hOCIEnv != ((IntPtr) 0)) && (Devart.Odac.Units.OraCall.OCIUnicode !=
                        Devart.Odac.Units.OraCall.IsUnicodeEnv(hOCIEnv, hOCIError)))
                        RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.
                            OraConsts), "Devart.Odac.OraConsts:SOCIUnicodeDiffers"));
                }

                SetupEnvironment();
                // The count is raised only after the environment is settled, still inside the
                // lock.
                Devart.Odac.Units.OraClasses.ActiveConnectionsCount++;
            }
            finally
            {
                Devart.Odac.Units.OraClasses.hLockConnectCount.Leave();
            }

            try
            {
                FOracleVersionFull = "";
                FOracleVersionSt = "";
                FOracleVersion = 0;
                if (!Devart.Odac.Units.OraCall.OCIInited)
                    Devart.Odac.Units.OraClasses.OCIInit();
                // Falls back to the global default style when none is set, the value is 8 or
                // above, or its bit is missing from PossibleOCICallStyles; a style with value 2 is
                // kept only if bit 1<<2 = 4 is set.
                if ((FOCICallStyle == CallStyleKind.None) || ((int) FOCICallStyle >= 8) ||
                    (((int) Devart.Odac.Units.OraCall.PossibleOCICallStyles & (1 << (int) FOCICallStyle)) == 0))
                    FOCICallStyle = Devart.Odac.Units.OraCall.OCICallStyle;
                // A proxy session needs OCI 8 handles, so a proxy configured with any other style
                // raises an error here.
                if (FProxyConnection != null)
                    CheckOCI80();
                FOCICallStyleCommand = FOCICallStyle;
            }
            catch (Exception)
            {
                // Undoes this call's own increment, so a caller never holds a counted connection
                // when SetupConnection throws.
                Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClasses.ActiveConnectionsCount);
                throw;
            }
        }
        /// <summary>
        /// Sends ALTER SESSION SET OPTIMIZER_MODE for the configured mode; a mode value of 0 sends
        /// nothing. Servers below version 9000 get plain FIRST_ROWS in place of the FIRST_ROWS_n
        /// variants, so omFirstRows10 against version 8170 is sent as FIRST_ROWS. Connect calls
        /// this, and SetProp calls it again when the mode changes on an open connection.
        /// </summary>
        protected internal void SetOptimizerMode()
        {
            OptimizerModeKind CurOptimizerMode;
            OraCommand OraCommand;
            String S = null;
            if (FOptimizerMode != 0)
            {
                CurOptimizerMode = FOptimizerMode;
                if ((GetOracleVersion() < 9000) &&
                    ((CurOptimizerMode == OptimizerModeKind.omFirstRows1000) || (CurOptimizerMode == OptimizerModeKind.omFirstRows100) ||
                     (CurOptimizerMode == OptimizerModeKind.omFirstRows10) || (CurOptimizerMode == OptimizerModeKind.omFirstRows1)))
                    CurOptimizerMode = OptimizerModeKind.omFirstRows;
                switch (CurOptimizerMode)
                {
                    case OptimizerModeKind.omFirstRows1000:
                        S = "FIRST_ROWS_1000";
                        break;
                    case OptimizerModeKind.omFirstRows100:
                        S = "FIRST_ROWS_100";
                        break;
                    case OptimizerModeKind.omFirstRows10:
                        S = "FIRST_ROWS_10";
                        break;
                    case OptimizerModeKind.omFirstRows1:
                        S = "FIRST_ROWS_1";
                        break;
                    case OptimizerModeKind.omFirstRows:
                        S = "FIRST_ROWS";
                        break;
                    case OptimizerModeKind.omAllRows:
                        S = "ALL_ROWS";
                        break;
                    case OptimizerModeKind.omChoose:
                        S = "CHOOSE";
                        break;
                    case OptimizerModeKind.omRule:
                        S = "RULE";
                        break;
                    case OptimizerModeKind.omDefault:
                        break;
                }

                OraCommand = GetCommand();
                OraCommand.SetSQL("ALTER SESSION SET OPTIMIZER_MODE = " + S);
                OraCommand.Execute(1);
            }
        }
        /// <summary>
        /// Virtual hook for configuration errors; this version throws a plain Exception with the
        /// message.
        /// </summary>
        protected internal virtual void RaiseError([In] String Msg)
        {
            throw new Exception(Msg);
        }
        /// <summary>
        /// Delegates to the base handler; OraError and MTSError read Fail afterwards to choose
        /// between throwing and Abort.
        /// </summary>
        protected internal override void DoError(Exception E, ref bool Fail)
        {
            base.DoError(E, ref Fail);
        }
        /// <summary>
        /// Turns a non-zero MTS status into an error raised through MTSError with the callback
        /// enabled.
        /// </summary>
        protected internal void MTSCheck(int status)
        {
            if (status != 0)
                MTSError(ref status, true);
        }
        /// <summary>
        /// Translates an MTS status with GetMTSError, writes the converted code back into
        /// ErrorCode, and raises it as OraError2. The exception is thrown and caught locally so
        /// that CurrentException is set while DoError runs. If the callback leaves Fail true the
        /// same exception is rethrown; otherwise Abort is called.
        /// </summary>
        protected internal void MTSError(ref int ErrorCode, bool UseCallback)
        {
            OraError2 OraError;
            string ErrorMessage = null;
            ErrorCode = Devart.Odac.Units.OraCall.GetMTSError(ErrorCode, FUnicodeEnv, ref ErrorMessage, hOCIError);
            try
            {
                throw new OraError2(ErrorCode, ErrorMessage, null);
            }
            catch (OraError2 E)
            {
                Elrevia.Delphi.Units.System.CurrentException = E;
                OraError = E;
                bool Fail;
                Fail = true;
                if (UseCallback)
                    DoError(OraError, ref Fail);
                if (Fail)
                    throw;
                Elrevia.Vcl.Units.SysUtils.Abort();
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
        }
        /// <summary>
        /// Joins this connection to an MTS transaction. A read-only transaction (property 37 true)
        /// or an isolation level other than read committed (property 35) is refused before any MTS
        /// call, and hMTSSvcCtx must be zero on entry. MTS-pooled connections enlist their own
        /// service context directly. Others get a separate enlistment context from the user,
        /// password and server strings and join it to the transaction. UnEnlist undoes either path.
        /// </summary>
        protected internal override void Enlist(Devart.Dac.TMTSTransaction Transaction)
        {
            object Value = null;
            Transaction.GetProp(37, ref Value);
            if (Convert.ToBoolean(Value))
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.
                    OraConsts), "Devart.Odac.OraConsts:SReadOnlyNotSupportedWithMTS"));
            Transaction.GetProp(35, ref Value);
            // The value is cast straight to the isolation enum, so property 35 must hold a
            // TCRIsolationLevel.
            if ((Devart.Dac.TCRIsolationLevel) Value != Devart.Dac.TCRIsolationLevel.ilReadCommitted)
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.
                    DAConsts), "Devart.Dac.DAConsts:SIsolationLevelNotSupportedWithMTS"));
            Devart.Odac.Units.OraCall.InitMTS();
            if (hMTSSvcCtx != ((IntPtr) 0))
                Elrevia.Delphi.Units.System.Assert("Assertion failure",
                    "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 2257);
            if (FConnectionType == ConnectionTypeKind.ctMTSPooled)
            {
                // Pooled path: the session's own service context is enlisted and remembered for
                // UnEnlist.
                hMTSSvcCtx = hSvcCtx;
                MTSCheck(Devart.Odac.Units.OraCall.OraMTSSvcEnlist(hMTSSvcCtx, hOCIError, Transaction.MTSTransaction, 0));
            }
            else
            {
                // Non-pooled path: the credentials are converted through ANSI strings before the
                // MTS call, which returns the new enlistment context in hMTSSvcCtx.
                MTSCheck(Devart.Odac.Units.OraCall.OraMTSEnlCtxGet(
                    Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(FUsername)),
                    Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(FPassword)),
                    Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(FServer)),
                    hSvcCtx, hOCIError, 0, ref hMTSSvcCtx));
                MTSCheck(Devart.Odac.Units.OraCall.OraMTSJoinTxn(hMTSSvcCtx, Transaction.MTSTransaction));
            }
        }
        /// <summary>
        /// Reverses Enlist only when an MTS context is held. Pooled connections enlist again with a
        /// null transaction; others leave the transaction before releasing the enlistment context.
        /// The field is cleared only after every step succeeds, because MTSCheck throws on failure.
        /// </summary>
        protected internal override void UnEnlist(Devart.Dac.TMTSTransaction Transaction)
        {
            if (hMTSSvcCtx != ((IntPtr) 0))
            {
                if (FConnectionType == ConnectionTypeKind.ctMTSPooled)
                    MTSCheck(Devart.Odac.Units.OraCall.OraMTSSvcEnlist(hMTSSvcCtx, hOCIError, null, 0));
                else
                {
                    MTSCheck(Devart.Odac.Units.OraCall.OraMTSJoinTxn(hMTSSvcCtx, null));
                    MTSCheck(Devart.Odac.Units.OraCall.OraMTSEnlCtxRel(hMTSSvcCtx));
                }

                hMTSSvcCtx = ((IntPtr) 0);
            }
        }
        /// <summary>
        /// These properties forward to the base class settings, exposing them with protected
        /// internal access.
        /// </summary>
        protected internal bool AutoCommit
        {
            get
            {
                bool Result = base.AutoCommit;
                return Result;
            }
            set { base.AutoCommit = value; }
        }
        protected internal bool EnableBCD
        {
            get
            {
                bool Result = base.EnableBCD;
                return Result;
            }
            set { base.EnableBCD = value; }
        }
        protected internal bool EnableFMTBCD
        {
            get
            {
                bool Result = base.EnableFMTBCD;
                return Result;
            }
            set { base.EnableFMTBCD = value; }
        }
        /// <summary>
        /// Read-only view of the base FConvertEOL flag.
        /// </summary>
        protected internal bool ConvertEOL
        {
            get
            {
                bool Result = FConvertEOL;
                return Result;
            }
        }
        /// <summary>
        /// Sets defaults: auto-commit and thread safety on, no call style yet (SetupConnection
        /// picks one), integers enabled, and the precision, wide-CLOB and Unicode-as-national
        /// defaults read from unit-level values at construction, so later changes to those values
        /// do not reach existing connections.
        /// </summary>
        public OraConnection() : base()
        {
            FAutoCommit = true;
            FThreadSafety = true;
            FOCICallStyle = CallStyleKind.None;
            FEnableIntegers = true;
            FEnableWideOraClob = Devart.Odac.Units.OraClasses.EnableWideOraClob;
            FCharLength = (UInt16) 0;
            FInternalName = "";
            FSmallintPrecision = Devart.Odac.Units.OraClasses.SmallintPrecision;
            FIntegerPrecision = Devart.Odac.Units.OraClasses.IntegerPrecision;
            FLargeIntPrecision = Devart.Odac.Units.OraClasses.LargeIntPrecision;
            FFloatPrecision = Devart.Odac.Units.OraClasses.FloatPrecision;
            // GetPrecAndScale splits each global BCD setting into separate precision and scale
            // fields.
            Devart.Odac.Units.OraClasses.GetPrecAndScale(Devart.Odac.Units.OraClasses.BCDPrecision, ref FBCDPrecision,
                ref FBCDScale);
            Devart.Odac.Units.OraClasses.GetPrecAndScale(Devart.Odac.Units.OraClasses.FmtBCDPrecision,
                ref FFmtBCDPrecision, ref FFmtBCDScale);
            FUnicodeAsNational = Devart.Odac.Units.OraCall.OCIUnicodeAsNational;
            // The slot order must match NlsParamKind's integer values, because
            // GetNlsParameterValue indexes this array by casting the kind to int.
            FNlsParams[0].Name = "NLS_DATE_LANGUAGE";
            FNlsParams[1].Name = "NLS_DATE_FORMAT";
            FNlsParams[3].Name = "NLS_TIMESTAMP_FORMAT";
            FNlsParams[4].Name = "NLS_TIMESTAMP_TZ_FORMAT";
            FNlsParams[2].Name = "NLS_NUMERIC_CHARACTERS";
            // Unowned mutex behind Busy, BusyWait and Release.
            hBusy = Elrevia.Vcl.Units.Windows.CreateMutex(IntPtr.Zero, (Elrevia.Delphi.LongBool) 0, "");
        }
        /// <summary>
        /// Factory singletons that tell the base class which command and transaction types this
        /// connection creates.
        /// </summary>
        public override Devart.Dac.TCRCommand.CommandFactory GetCommandClass()
        {
            Devart.Dac.TCRCommand.CommandFactory Result = OraCommand.CommandFactory.Instance;
            return Result;
        }
        public override Devart.Dac.TCRTransaction.CrTransactionClassRef GetTransactionClass()
        {
            Devart.Dac.TCRTransaction.CrTransactionClassRef Result = OciTransaction.DefaultTransactionClass.Instance;
            return Result;
        }
        /// <summary>
        /// CheckOCI raises an error unless the style is OCI73 or OCI80; CheckOCI73 and CheckOCI80
        /// demand exactly that style. They guard paths that touch handles of one style only.
        /// </summary>
        public void CheckOCI()
        {
            if ((FOCICallStyle != CallStyleKind.OCI73) && (FOCICallStyle != CallStyleKind.OCI80))
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts),
                    "Devart.Odac.OraConsts:SCheckOCI"));
        }
        public void CheckOCI73()
        {
            if (FOCICallStyle != CallStyleKind.OCI73)
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts),
                    "Devart.Odac.OraConsts:SCheckOCI73"));
        }
        public void CheckOCI80()
        {
            if (FOCICallStyle != CallStyleKind.OCI80)
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SCheckOCI80"));
        }
        /// <summary>
        /// Any non-zero OCI status goes to OraError with the current call style and Component;
        /// status 0 returns at once.
        /// </summary>
        public void Check(int Status)
        {
            if (Status != 0)
                OraError(FOCICallStyle, Status, true, Component);
        }
        /// <summary>
        /// Builds an OraError2 from an OCI status and decides what happens to it. Under OCI73 the
        /// message comes from oerhms using the LDA, and the code is made positive. Under OCI80
        /// GetOraError fetches the real code and text from the error handle. Status 1 under OCI80,
        /// except real code 24344, is informational: it goes to OnInfoMessage and no exception is
        /// raised. Otherwise DoError may clear Fail, in which case the error is freed and Abort is
        /// called; if it does not, the error is thrown.
        /// </summary>
        public virtual void OraError(CallStyleKind FOCICallStyle, int ErrorCode, bool UseCallback, Object Component)
        {
            string ErrorMessage = null;
            int RealErrorCode;
            OraError2 OraError;
            bool NeedFree;
            bool Fail;
            IntPtr Buf;
            RealErrorCode = 0;
            if (FOCICallStyle == CallStyleKind.OCI73)
            {
                RealErrorCode = ErrorCode;
                // Status -9 is looked up as -1.
                if (RealErrorCode == -9)
                    RealErrorCode = -1;
                // 513 bytes leave room for a terminator after the 512 passed as the buffer length.
                Buf = Marshal.AllocHGlobal(513);
                try
                {
                    Devart.Odac.Units.OraCall.oerhms((IntPtr) LDA, (short) RealErrorCode, Buf, 512);
                    ErrorMessage = Marshal.PtrToStringAnsi(Buf);
                }
                finally
                {
                    Marshal.FreeHGlobal(Buf);
                }

                // For example, status -1 is looked up as -1 and recorded as 1.
                RealErrorCode = System.Math.Abs(RealErrorCode);
            }
            else if (FOCICallStyle == CallStyleKind.OCI80)
                RealErrorCode = Devart.Odac.Units.OraCall.GetOraError(ErrorCode, FUnicodeEnv, ref ErrorMessage, hOCIError);
            else
                CheckOCI();
            // Recorded before any callback runs, so handlers can read it through GetLastError.
            FLastError = RealErrorCode;
            // NeedFree stays true on every path that does not throw the error, so finally frees it
            // after the info-message return and before Abort.
            NeedFree = true;
            OraError = new OraError2(RealErrorCode, ErrorMessage, null);
            try
            {
                OraError.Component = Component;
                if ((FOCICallStyle == CallStyleKind.OCI80) && (ErrorCode == 1) && (RealErrorCode != 24344))
                {
                    // information-level exception, OnInfoMessage event is called if it assigned.
                    if (FOnInfoMessage != null)
                        FOnInfoMessage(OraError);
                    Elrevia.Delphi.Units.System.CurrentException = null;
                    return;
                }

                Fail = true;
                if (UseCallback)
                    DoError(OraError, ref Fail);
                if (Fail)
                    NeedFree = false;
            }
            finally
            {
                if (NeedFree)
                    OraError.Free();
            }

            if (Fail)
                throw OraError;
            Elrevia.Vcl.Units.SysUtils.Abort();
        }
        /// <summary>
        /// Changes how Connect attaches the session; asserts the connection is closed, because the
        /// type is only read at connect time.
        /// </summary>
        public void SetConnectionType(ConnectionTypeKind ConnectionType)
        {
            if (FConnected)
                Elrevia.Delphi.Units.System.Assert("Assertion failure",
                    "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 2200);
            FConnectionType = ConnectionType;
        }
        /// <summary>
        /// Opens the session when not already connected; a second call on an open connection does
        /// nothing. The connect string travels in a ConnectionDescriptor that the attach helpers
        /// may change before it reaches base.Connect. The order is SetupConnection, then an OCI73
        /// login or an OCI80 attach chosen by connection type, then the per-session settings.
        /// Counted records whether SetupConnection raised ActiveConnectionsCount, so a failure
        /// before that point does not decrement it.
        /// </summary>
        public override void Connect([In] String ConnectString)
        {
            ConnectionDescriptor V = new ConnectionDescriptor();
            V.ConnectString = ConnectString;
            if (!FConnected)
            {
                bool Counted = false;
                try
                {
                    // Start from the shared environment handle so SetupConnection's Unicode check
                    // compares against the current environment.
                    hOCIEnv = Devart.Odac.Units.OraCall.hOCIEnv;
                    SetupConnection();
                    Counted = true;
                    if (FOCICallStyle == CallStyleKind.OCI73)
                    {
                        // LDA and HDA survive reconnects and are allocated only once; HDA is
                        // zeroed before every login.
                        if ((IntPtr) LDA == ((IntPtr) 0))
                            LDA = (CdaHandle) Marshal.AllocHGlobal(64);
                        if (HDA == ((IntPtr) 0))
                            HDA = Marshal.AllocHGlobal(256);
                        Devart.Dac.Units.MemUtils.FillChar(HDA, 256, 0);
                        try
                        {
                            Check(Devart.Odac.Units.OraCall.olog((IntPtr) LDA, HDA,
                                Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(FUsername)), -1,
                                Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(FPassword)), -1,
                                Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(FServer)), -1, 0));
                            // try to switch to thread mode, if it not activated
                            if (FThreadSafety && !Devart.Odac.Units.OraCall.GetThreadSafety())
                                Devart.Odac.Units.OraCall.SetThreadSafety(true);
                        }
                        catch (Exception Tmp0)
                        {
                            object E = Tmp0 is RuntimeWrappedException ? (object) ((RuntimeWrappedException) Tmp0) . WrappedException : Tmp0;
                            Elrevia.Delphi.Units.System.CurrentException = E;
                            // After a failed login both buffers are freed and set to zero, so the
                            // next Connect allocates fresh ones.
                            Marshal.FreeHGlobal(HDA);
                            Marshal.FreeHGlobal((IntPtr) LDA);
                            LDA = (CdaHandle) IntPtr.Zero;
                            HDA = ((IntPtr) 0);
                            throw;
                        }
                    }
                    else if (FOCICallStyle == CallStyleKind.OCI80)
                    {
                        // Each connection type has its own attach helper; ctMTSPooled gets its
                        // service context and environment from the MTS pool.
                        switch (FConnectionType)
                        {
                            case ConnectionTypeKind.ctDefault:
                                AttachDefaultSession(ref V, this);
                                break;
                            case ConnectionTypeKind.ctOCIPooled:
                                AttachOciPooledSession(ref V, this);
                                break;
                            case ConnectionTypeKind.ctMTSPooled:
                                AttachMtsPooledSession(this);
                                break;
                        }
                    }
                    else
                        CheckOCI();
                    // Set only after the attach succeeds. The session statements below depend on
                    // it; SetNlsParameter, for one, does nothing while FConnected is false.
                    FConnected = true;
                }
                catch (Exception Tmp1)
                {
                    // A failure after SetupConnection counted this connection decrements
                    // ActiveConnectionsCount before rethrowing.
                    object E = Tmp1 is RuntimeWrappedException ? (object) ((RuntimeWrappedException) Tmp1) . WrappedException : Tmp1;
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    if (Counted)
                        Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClasses.
                            ActiveConnectionsCount);
                    throw;
                }

                // These steps run outside the try block, after the count is raised and FConnected
                // is set, so an exception here leaves both as they are.
                SetStatementCacheSize(FStatementCacheSize);
                // The failover callback is registered only for non-proxy default sessions using
                // OCI80 with OCI73 possible, against servers of version 8000 or later.
                if (((FProxyConnection == null) && ((Devart.Odac.Units.OraCall.PossibleOCICallStyles & CallStyleFlags.OCI73) !=
                    0)) && ((FOCICallStyle == CallStyleKind.OCI80) && (FConnectionType == ConnectionTypeKind.ctDefault)) &&
                    (GetOracleVersion() >= 8000))
                {
                    TOCIFoCbkStruct FailOverInfo = new TOCIFoCbkStruct();
                    IntPtr GCHandle;
                    // fo_ctx carries a GC handle to this connection so the native failover
                    // callback can find it.
                    FFoCtx = Devart.Dac.Units.MemUtils.AllocGCHandle(this, false);
                    FailOverInfo.fo_ctx = FFoCtx;
                    FailOverInfo.callback_function = Devart.Odac.Units.OraClasses.OCICallbackFailoverPtr;
                    // The descriptor is pinned only while OCIAttrSet1 takes its address. The
                    // handle to this connection kept in fo_ctx is freed at Disconnect.
                    GCHandle = Devart.Dac.Units.MemUtils.AllocGCHandle(FailOverInfo, true);
                    try
                    {
                        Check(Devart.Odac.Units.OraCall.OCIAttrSet1(hServer, 8,
                                                                    Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(GCHandle), 0, 43, hOCIError));
                    }
                    finally
                    {
                        Devart.Dac.Units.MemUtils.FreeGCHandle(GCHandle);
                    }
                }

                // Only user-defined NLS values are sent; the other slots leave the session's
                // settings untouched.
                for (int NlsIndex = 0; NlsIndex < FNlsParams.Length; NlsIndex++)
                {
                    if (FNlsParams[NlsIndex].IsUserDefined)
                        SetNlsParameter(FNlsParams[NlsIndex].Name,
                                        FNlsParams[NlsIndex].Value);
                }
                // Session parameters are read back when a charset is set or the character length
                // must be queried.
                if (!string.IsNullOrEmpty(FCharset) || FQueryCharLength)
                    GetSessionParameters();
                SetOptimizerMode();
                // Clients from version 9000 set the client identifier as a session attribute
                // during attach; older clients get it here, after connecting.
                if (!string.IsNullOrEmpty(FClientIdentifier) && (Devart.Odac.Units.OraCall.OCIVersion < 9000))
                    SetClientIdentifier();
                if (!string.IsNullOrEmpty(FSchema))
                    SetCurrentSchema(FSchema);
                // base.Connect runs last, with the connect string the attach helper may have
                // updated.
                base.Connect(V.ConnectString);
            }
        }
        /// <summary>
        /// Creates a command bound to this connection, with property 5 set to false.
        /// </summary>
        public OraCommand CreateCommand()
        {
            OraCommand Result = new OraCommand();
            Result.SetConnection(this);
            Result.SetProp(5, false);
            return Result;
        }
        /// <summary>
        /// Creates one shared command lazily; callers reuse it and replace its SQL, so internal
        /// statements on one connection must not overlap.
        /// </summary>
        public OraCommand GetCommand()
        {
            OraCommand Result;
            if (FCommand == null)
                FCommand = CreateCommand();
            Result = FCommand;
            return Result;
        }
        /// <summary>
        /// Parses the server version text into a number once and caches it. 0 means not yet known,
        /// so a parse that yields 0 is repeated on every call.
        /// </summary>
        public ushort GetOracleVersion()
        {
            ushort Result;
            if (FOracleVersion == 0)
                FOracleVersion = Devart.Odac.Units.OraCall.VersionStrToWord(GetServerVersion());
            Result = FOracleVersion;
            return Result;
        }
        /// <summary>
        /// Returns the version number text, such as 10.2.0.1.0. When neither cache holds it, the
        /// full banner is fetched with GetServerVersionFull and parsed by ParseVersionNumber.
        /// </summary>
        public override String GetServerVersion()
        {
            String Result;
            if (string.IsNullOrEmpty(FOracleVersionSt))
            {
                if (string.IsNullOrEmpty(FOracleVersionFull))
                    GetServerVersionFull();
                if (string.IsNullOrEmpty(FOracleVersionSt))
                    FOracleVersionSt = ParseVersionNumber(FOracleVersionFull);
            }

            Result = FOracleVersionSt;
            return Result;
        }
        public override String GetClientVersion()
        {
            // The client version is held globally, not per connection.
            string Result = Devart.Odac.Units.OraCall.OCIVersionSt;
            return Result;
        }
        /// <summary>
        /// Switches the session's current schema. It fails on OCILite or while disconnected. An
        /// empty name means the default schema: SYS for SYSDBA and SYSOPER, otherwise the
        /// normalized user name. A non-empty name must pass IsValidSchemaName before it is placed
        /// in the ALTER SESSION text. Server error 1435 is rethrown with a 'Schema does not exist'
        /// message. On success FSchema takes the name and the cached schema is cleared.
        /// </summary>
        public void SetCurrentSchema(String SchemaName)
        {
            OraCommand OraCommand;
            if (Devart.Odac.Units.OraCall.OCILite)
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.
                    OraConsts), "Devart.Odac.OraConsts:SOLiteSchemaNotSupported"));
            if (!FConnected)
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts),
                    "Devart.Dac.DAConsts:SConnectionIsClosed"));
            if (string.IsNullOrEmpty(SchemaName))
                SchemaName = GetDefaultSchema();
            if (!string.IsNullOrEmpty(SchemaName) && !IsValidSchemaName(SchemaName))
                RaiseError("Invalid schema name");
            OraCommand = GetCommand();
            OraCommand.SetSQL("ALTER SESSION SET CURRENT_SCHEMA = " + SchemaName);
            try
            {
                OraCommand.Execute(1);
            }
            catch (OraError2 E)
            {
                Elrevia.Delphi.Units.System.CurrentException = E;
                OraError2 OraError = E;
                if (OraError.ErrorCode == 1435)
                    throw new OraError2(OraError.ErrorCode, "Schema does not exist\n", this);
                else
                    throw;
            }

            FSchema = SchemaName;
            FCachedSchema = "";
        }
        /// <summary>
        /// Accepts either one or more word characters, $ or #, or a double-quoted name with no
        /// quote or line break inside. HR, APP$1 and "My Schema" pass; HR.X and a b fail.
        /// </summary>
        private static bool IsValidSchemaName(string SchemaName)
        {
            return Regex.IsMatch(SchemaName, "^(?:[\\w$#]+|\"[^\"\\r\\n]+\")$");
        }
        /// <summary>
        /// Reads the effective schema. Servers below 8100 and OCILite have no query path, so the
        /// stored FSchema or the default schema is returned. Otherwise
        /// SYS_CONTEXT('USERENV','CURRENT_SCHEMA') is read into an output parameter of size 50
        /// through the shared command and quoted if needed.
        /// </summary>
        public String GetCurrentSchema()
        {
            String Result;
            OraCommand OraCommand;
            Devart.Dac.TParamDesc ResultParam;
            if (!FConnected)
                throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.
                    DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
            if ((GetOracleVersion() < 8100) || Devart.Odac.Units.OraCall.OCILite)
            {
                if (string.IsNullOrEmpty(FSchema))
                    Result = GetDefaultSchema();
                else
                    Result = FSchema;
            }
            else
            {
                OraCommand = GetCommand();
                OraCommand.SetSQL("begin  :Result := SYS_CONTEXT ('USERENV', 'CURRENT_SCHEMA');end;");
                ResultParam = OraCommand.Params[0];
                ResultParam.SetDataType(1);
                ResultParam.SetParamType(Devart.Dac.TParamDirection.pdOutput);
                ResultParam.SetSize(50);
                OraCommand.Execute(1);
                Result = Devart.Odac.Units.OraClasses.OCISQLInfo.QuoteIfNeed(
                    Convert.ToString(OraCommand.Params[0].GetValue()));
            }

            return Result;
        }
        /// <summary>
        /// SYS for the two privileged connect modes; cmSysASM and normal mode use the normalized
        /// user name.
        /// </summary>
        public String GetDefaultSchema()
        {
            String Result;
            switch (FConnectMode)
            {
                case ConnectionModeKind.cmSysOper:
                case ConnectionModeKind.cmSysDBA:
                    Result = "SYS";
                    break;
                default:
                    Result = Devart.Odac.Units.OraClasses.OCISQLInfo.NormalizeName(FUsername, false, true);
                    break;
            }

            return Result;
        }
        /// <summary>
        /// Caches the schema: from FSchema when set, otherwise from GetCurrentSchema, which may
        /// query the server. SetCurrentSchema empties the cache.
        /// </summary>
        public String GetCachedSchema()
        {
            String Result;
            if (string.IsNullOrEmpty(FCachedSchema))
            {
                if (!string.IsNullOrEmpty(FSchema))
                    FCachedSchema = Devart.Odac.Units.OraClasses.OCISQLInfo.NormalizeName(FSchema, false, true);
                else
                    FCachedSchema = GetCurrentSchema();
            }

            Result = FCachedSchema;
            return Result;
        }
        /// <summary>
        /// Interrupts the running call with the break call for the current style; does nothing
        /// while disconnected.
        /// </summary>
        public void BreakExec()
        {
            if (FConnected)
            {
                if (FOCICallStyle == CallStyleKind.OCI73)
                    Check(Devart.Odac.Units.OraCall.obreak((IntPtr) LDA));
                else if (FOCICallStyle == CallStyleKind.OCI80)
                    Check(Devart.Odac.Units.OraCall.OCIBreak(hSvcCtx, hOCIError));
                else
                    CheckOCI();
            }
        }
        /// <summary>
        /// Tries to take hBusy without waiting. If another holder has it, WAIT_TIMEOUT becomes
        /// OraError2 with code -3127; any other result besides success fires the assertion. Each
        /// successful Busy or BusyWait must be matched by Release on the same thread, because a
        /// Win32 mutex belongs to the thread that owns it.
        /// </summary>
        public void Busy()
        {
            if (FThreadSafety)
            {
                switch (Elrevia.Vcl.Units.Windows.WaitForSingleObject(hBusy, 0))
                {
                    case 0 /*WAIT_OBJECT_0*/:
                        break;
                    case 0x102 /*WAIT_TIMEOUT*/:
                        throw new OraError2((-3127), "ORA-03127a", null);
                    default:
                        Elrevia.Delphi.Units.System.Assert("Assertion failure",
                            "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 3646);
                        break;
                }
            }
        }
        /// <summary>
        /// Blocking variant of Busy: it waits without limit, and an abandoned mutex counts as
        /// acquired.
        /// </summary>
        public void BusyWait()
        {
            if (FThreadSafety)
            {
                switch (Elrevia.Vcl.Units.Windows.WaitForSingleObject(hBusy, uint.MaxValue))
                {
                    case 0 /*WAIT_OBJECT_0*/:
                    case 0x80 /*WAIT_ABANDONED*/:
                        break;
                    case 0x102 /*WAIT_TIMEOUT*/:
                        throw new OraError2((-3127), "ORA-03127a", null);
                    default:
                        Elrevia.Delphi.Units.System.Assert("Assertion failure",
                            "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 3667);
                        break;
                }
            }
        }
        /// <summary>
        /// Releases hBusy, so it belongs after a successful Busy or BusyWait; it does nothing when
        /// thread safety is off.
        /// </summary>
        public void Release()
        {
            if (FThreadSafety)
                Elrevia.Vcl.Units.Windows.ReleaseMutex(hBusy);
        }

        /// <summary>
        /// Runs RunMethod on a new MethodInvokerThread and passes EndMethod along. The hidden
        /// window handle in the descriptor is allocated on first use and shared by every
        /// connection.
        /// </summary>
        public Elrevia.Vcl.TThread RunThread(RunHandler RunMethod, ExceptionHandler EndMethod)
        {
            if (Devart.Odac.Units.OraClasses.hODACWindow == 0)
                Devart.Odac.Units.OraClasses.AllocODACWnd();
            AsyncMethodDescriptor ThreadParams = new AsyncMethodDescriptor();
            ThreadParams.RunMethod = RunMethod;
            ThreadParams.EndMethod = EndMethod;
            ThreadParams.hWindow = Devart.Odac.Units.OraClasses.hODACWindow;
            Elrevia.Vcl.TThread Result = new MethodInvokerThread(ThreadParams, false);
            return Result;
        }

        public bool StopThread(ref Elrevia.Vcl.TThread hThread, [DefaultParameterValue(false)] bool APeekMessage)
        {
            hThread = null;
            bool Result = true;
            return Result;
        }
        /// <summary>
        /// Returns a login data area usable by OCI 7.3 calls. Under OCI80 the service context is
        /// mapped into the LDA buffer on every call, allocating 64 bytes the first time. Other
        /// styles raise an error through CheckOCI.
        /// </summary>
        public CdaHandle GetLDA()
        {
            CdaHandle Result;
            if (FOCICallStyle == CallStyleKind.OCI73)
                Result = LDA;
            else if (FOCICallStyle == CallStyleKind.OCI80)
            {
                if ((IntPtr) LDA == ((IntPtr) 0))
                    LDA = (CdaHandle) Marshal.AllocHGlobal(64);
                Check(Devart.Odac.Units.OraCall.OCISvcCtxToLda(hSvcCtx, hOCIError, (IntPtr) LDA));
                Result = LDA;
            }
            else
            {
                CheckOCI();
                Result = (CdaHandle) IntPtr.Zero;
            }

            return Result;
        }
        /// <summary>
        /// Adopts an LDA supplied from outside. A different value first disconnects. A non-zero LDA
        /// marks the connection open without a login of its own (FNativeConnection false); zero
        /// marks it closed. Under OCI80 the service context is derived from the LDA.
        /// </summary>
        public void SetLDA(CdaHandle Value)
        {
            if ((IntPtr) Value != (IntPtr) LDA)
            {
                Disconnect();
                LDA = Value;
                FNativeConnection = (IntPtr) LDA == ((IntPtr) 0);
                FConnected = (IntPtr) LDA != ((IntPtr) 0);
                if (((IntPtr) LDA != ((IntPtr) 0)) && (!Devart.Odac.Units.OraCall.OCIInited))
                    Devart.Odac.Units.OraClasses.OCIInit();
                FOCICallStyleCommand = FOCICallStyle;
                if (FOCICallStyle == CallStyleKind.OCI80)
                    Check(Devart.Odac.Units.OraCall.OCILdaToSvcCtx(ref hSvcCtx, hOCIError, (IntPtr) LDA));
            }
        }
        public IntPtr GetSvcCtx()
        {
            IntPtr Result;
            CheckOCI80();
            Result = hSvcCtx;
            return Result;
        }
        /// <summary>
        /// Adopts an OCI80 service context supplied from outside, in the same way as SetLDA. For a
        /// non-zero value it takes the global error handle, reads the environment handle from the
        /// service context and derives FUnicodeEnv from it. hOCIEnv is exchanged with the native
        /// call through P and copied back in finally, even on error.
        /// </summary>
        public void SetSvcCtx(IntPtr Value)
        {
            CheckOCI80();
            if (Value != hSvcCtx)
            {
                Disconnect();
                hSvcCtx = Value;
                FNativeConnection = hSvcCtx == ((IntPtr) 0);
                FConnected = hSvcCtx != ((IntPtr) 0);
                if ((hSvcCtx != ((IntPtr) 0)) && (!Devart.Odac.Units.OraCall.OCIInited))
                    Devart.Odac.Units.OraClasses.OCIInit();
                FOCICallStyleCommand = FOCICallStyle;
                hOCIError = Devart.Odac.Units.OraCall.hOCIError;
                if (Value != ((IntPtr) 0))
                {
                    IntPtr P = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref hOCIEnv);
                    try
                    {
                        Check(Devart.Odac.Units.OraCall.OCIAttrGet1(Value, 3, P, IntPtr.Zero, 5, hOCIError));
                    }
                    finally
                    {
                        Devart.Dac.Units.MemUtils.PtrToOrdinal(P, ref hOCIEnv);
                    }

                    FUnicodeEnv = Devart.Odac.Units.OraCall.IsUnicodeEnv(hOCIEnv, hOCIError);
                }
            }
        }
        /// <summary>
        /// Changes the user's password through OCIPasswordChange. An open connection uses its own
        /// session handles. Otherwise a short-lived session is built: SetupConnection counts it,
        /// temporary service, server and session handles are allocated, the server is attached, and
        /// only when OCI80 is the sole possible style are timeout and charset set as in
        /// AttachDefaultSession. The nested finally blocks detach the server, then free the
        /// temporary handles and drop the count, even if the change fails.
        /// </summary>
        public void ChangePassword(String NewPassword)
        {
            int Res, CharsetId;
            int Size = 0, CharsetSize = 0, PasswordSize = 0, NewPasswordSize = 0;
            IntPtr SvcCtx = IntPtr.Zero, Server = IntPtr.Zero, Session = IntPtr.Zero;
            IntPtr Buf1, Buf2, NewBuf;
            // SetupConnection does not set FConnected, so the checks below still take the
            // disconnected path.
            if (!FConnected)
                SetupConnection();
            if (FConnected)
            {
                SvcCtx = hSvcCtx;
                Server = hServer;
                Session = hSession;
            }
            else
            {
                hOCIEnv = Devart.Odac.Units.OraCall.hOCIEnv;
                hOCIError = Devart.Odac.Units.OraCall.hOCIError;
                FUnicodeEnv = Devart.Odac.Units.OraCall.IsUnicodeEnv(hOCIEnv, hOCIError);
                Check(Devart.Odac.Units.OraCall.OCIHandleAlloc(hOCIEnv, ref SvcCtx, 3, 0, IntPtr.Zero));
                Check(Devart.Odac.Units.OraCall.OCIHandleAlloc(hOCIEnv, ref Server, 8, 0, IntPtr.Zero));
                Check(Devart.Odac.Units.OraCall.OCIHandleAlloc(hOCIEnv, ref Session, 9, 0, IntPtr.Zero));
            }

            try
            {
                if (!FConnected)
                {
                    // Each native string buffer is freed before Check, so a failing status does
                    // not leave it allocated.
                    Buf1 = Devart.Odac.Units.OraCall.StringToHGlobalOCI(FServer, ref Size, FUnicodeEnv);
                    Res = Devart.Odac.Units.OraCall.OCIServerAttach(Server, hOCIError, Buf1, Size, 0);
                    Devart.Odac.Units.OraCall.FreeStringOCI(Buf1, FUnicodeEnv);
                    Check(Res);
                }

                try
                {
                    if (!FConnected)
                    {
                        Check(Devart.Odac.Units.OraCall.OCIAttrSet1(SvcCtx, 3, Server, 0, 6, hOCIError));
                        Check(Devart.Odac.Units.OraCall.OCIAttrSet1(SvcCtx, 3, Session, 0, 7, hOCIError));
                        if (Devart.Odac.Units.OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80)
                        {
                            Check(Devart.Odac.Units.OraCall.OCIAttrSet2(SvcCtx, 3, ref FConnectionTimeout, 0, 10001,
                                                                        hOCIError));
                            if (FUseUnicode)
                            {
                                // FUseUnicode takes priority over FCharset.
                                CharsetId = 1000;
                                Check(Devart.Odac.Units.OraCall.OCIAttrSet2(SvcCtx, 3, ref CharsetId, 0, 31, hOCIError));
                            }
                            else if (!string.IsNullOrEmpty(FCharset))
                            {
                                Buf1 = Devart.Odac.Units.OraCall.StringToHGlobalOCI(FCharset, ref CharsetSize, FUnicodeEnv);
                                Res = Devart.Odac.Units.OraCall.OCIAttrSet1(SvcCtx, 3, Buf1, 0, 20, hOCIError);
                                Devart.Odac.Units.OraCall.FreeStringOCI(Buf1, FUnicodeEnv);
                                Check(Res);
                            }
                        }
                    }

                    Buf1 = Devart.Odac.Units.OraCall.StringToHGlobalOCI(FUsername, ref Size, FUnicodeEnv);
                    Buf2 = Devart.Odac.Units.OraCall.StringToHGlobalOCI(FPassword, ref PasswordSize, FUnicodeEnv);
                    NewBuf = Devart.Odac.Units.OraCall.StringToHGlobalOCI(NewPassword, ref NewPasswordSize, FUnicodeEnv);
                    Res = Devart.Odac.Units.OraCall.OCIPasswordChange(SvcCtx, hOCIError, Buf1, (UInt32) Size,
                        Buf2, (UInt32) PasswordSize, NewBuf, NewPasswordSize, 8);
                    Devart.Odac.Units.OraCall.FreeStringOCI(Buf1, FUnicodeEnv);
                    Devart.Odac.Units.OraCall.FreeStringOCI(Buf2, FUnicodeEnv);
                    Devart.Odac.Units.OraCall.FreeStringOCI(NewBuf, FUnicodeEnv);
                    Check(Res);
                    // A temporary session is ended before the finally below detaches the server.
                    if (!FConnected)
                        Check(Devart.Odac.Units.OraCall.OCISessionEnd(SvcCtx, hOCIError, Session, 0));
                }
                finally
                {
                    if (!FConnected)
                        Check(Devart.Odac.Units.OraCall.OCIServerDetach(Server, hOCIError, 0));
                }
            }
            finally
            {
                if (!FConnected)
                {
                    hOCIError = ((IntPtr) 0);
                    Devart.Odac.Units.OraCall.OCIHandleFree(Session, 9);
                    Devart.Odac.Units.OraCall.OCIHandleFree(Server, 8);
                    Devart.Odac.Units.OraCall.OCIHandleFree(SvcCtx, 3);
                    hOCIEnv = ((IntPtr) 0);
                    // Balances the increment SetupConnection made at the start.
                    Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClasses.ActiveConnectionsCount);
                }
            }
        }
        /// <summary>
        /// Copies configuration from another OraConnection after the base settings. Handles,
        /// connection state, cached versions, the cached schema and the charset id are not copied;
        /// AssignConnect copies the ones it needs itself.
        /// </summary>
        public override void Assign(Devart.Dac.TCRConnection Source)
        {
            base.Assign(Source);
            OraConnection OraSource = Source as OraConnection;
            FThreadSafety = OraSource.FThreadSafety;
            FConnectMode = OraSource.FConnectMode;
            FEnableIntegers = OraSource.FEnableIntegers;
            FEnableLargeint = OraSource.FEnableLargeint;
            FEnableNumbers = OraSource.FEnableNumbers;
            FEnableWideOraClob = OraSource.FEnableWideOraClob;
            FInternalName = OraSource.FInternalName;
            FConnectionTimeout = OraSource.FConnectionTimeout;
            FStatementCache = OraSource.FStatementCache;
            FStatementCacheSize = OraSource.FStatementCacheSize;
            FHomeName = OraSource.FHomeName;
            FDirect = OraSource.FDirect;
            FConnectionType = OraSource.FConnectionType;
            FClientIdentifier = OraSource.FClientIdentifier;
            FOptimizerMode = OraSource.FOptimizerMode;
            FSchema = OraSource.FSchema;
            FEnableSQLTimeStamp = OraSource.FEnableSQLTimeStamp;
            FIntervalAsString = OraSource.FIntervalAsString;
            FSmallintPrecision = OraSource.FSmallintPrecision;
            FIntegerPrecision = OraSource.FIntegerPrecision;
            FLargeIntPrecision = OraSource.FLargeIntPrecision;
            FFloatPrecision = OraSource.FFloatPrecision;
            FBCDPrecision = OraSource.FBCDPrecision;
            FBCDScale = OraSource.FBCDScale;
            FFmtBCDPrecision = OraSource.FFmtBCDPrecision;
            FFmtBCDScale = OraSource.FFmtBCDScale;
            FCharset = OraSource.FCharset;
            FCharLength = OraSource.FCharLength;
            FQueryCharLength = OraSource.FQueryCharLength;
            FUseUnicode = OraSource.FUseUnicode;
            Array.Copy(OraSource.FNlsParams, FNlsParams, 5);
            FUnicodeAsNational = OraSource.FUnicodeAsNational;
        }
        /// <summary>
        /// Makes this connection share another connection's open session. It disconnects, brings
        /// the environment in line, initializes OCI and takes the source's call style. It then
        /// adopts the source's LDA or service context and error handle, and copies settings with
        /// Assign plus the cached schema, charset id, maximum string size and internal transaction.
        /// Passing null clears both LDA and service context; assigning a connection to itself does
        /// nothing.
        /// </summary>
        public override void AssignConnect(Devart.Dac.TCRConnection Source)
        {
            OraConnection Connection;
            if (!object.Equals(Source, this))
            {
                Disconnect();
                SetupEnvironment();
                if (!Devart.Odac.Units.OraCall.OCIInited)
                    Devart.Odac.Units.OraClasses.OCIInit();
                if (Source != null)
                {
                    Connection = Source as OraConnection;
                    FOCICallStyle = Connection.FOCICallStyle;
                    if (FOCICallStyle == CallStyleKind.OCI73)
                        SetLDA(Connection.GetLDA());
                    else if (FOCICallStyle == CallStyleKind.OCI80)
                    {
                        SetSvcCtx(Connection.GetSvcCtx());
                        hOCIError = Connection.hOCIError;
                    }
                    else
                        CheckOCI();
                    Assign(Connection);
                    FCachedSchema = Connection.FCachedSchema;
                    FCharsetId = Connection.FCharsetId;
                    FMaxStringSize = Connection.FMaxStringSize;
                    FInternalTransaction.AssignConnect(Connection.FInternalTransaction);
                }
                else
                {
                    SetLDA((CdaHandle) IntPtr.Zero);
                    SetSvcCtx(((IntPtr) 0));
                    hOCIError = ((IntPtr) 0);
                }
            }
        }
        /// <summary>
        /// Switches non-blocking mode with the OCI 7.3 calls under both styles; under OCI80 GetLDA
        /// first maps the service context into an LDA. Ignored while disconnected.
        /// </summary>
        public void SetNonBlocking(bool Value)
        {
            if (FConnected)
            {
                if ((FOCICallStyle == CallStyleKind.OCI73) || (FOCICallStyle == CallStyleKind.OCI80))
                {
                    if (Value)
                        Check(Devart.Odac.Units.OraCall.onbset((IntPtr) GetLDA()));
                    else
                        Check(Devart.Odac.Units.OraCall.onbclr((IntPtr) GetLDA()));
                }
                else
                    CheckOCI();
            }
        }
        public CallStyleKind GetOCICallStyle()
        {
            CallStyleKind Result = FOCICallStyle;
            return Result;
        }
        /// <summary>
        /// Changing the style closes an open connection first, because its handles belong to the
        /// old style.
        /// </summary>
        public void SetOCICallStyle(CallStyleKind Value)
        {
            if (Value != FOCICallStyle)
            {
                Disconnect();
                FOCICallStyle = Value;
            }
        }
        public CallStyleKind GetOCICallStyleCommand()
        {
            CallStyleKind Result = FOCICallStyleCommand;
            return Result;
        }
        public int GetLastError()
        {
            int Result = FLastError;
            return Result;
        }
        public void SetLastError(int Value)
        {
            FLastError = Value;
        }
        /// <summary>
        /// Applies one numeric property. Plain setters only store the value, which takes effect at
        /// the next Connect. A few (statement cache size, client identifier, optimizer mode,
        /// schema) are also pushed to an open session, and others reset caches or change the call
        /// style. Unknown numbers go to the base class, whose result is returned; every case
        /// handled here returns true.
        /// </summary>
        public override bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant] Object Value)
        {
            NamedValueEntry P = new NamedValueEntry();
            P.Value = Value;
            bool Result = true;
            switch (Prop)
            {
                case 1002:
                    FThreadSafety = Convert.ToBoolean(P.Value);
                    break;
                case 1006:
                    SetNlsParameterValue(this, ref P, NlsParamKind.nlsDateFormat);
                    break;
                case 1008:
                    FConnectMode = (ConnectionModeKind) P.Value;
                    break;
                case 1009:
                    // Updates when the length changes, or when a non-zero length replaces query
                    // mode. With querying on, passing 0 again does nothing. Passing 0 while a
                    // fixed length of 2 is set turns querying on and reloads session parameters.
                    // FMaxStringSize is reset so GetMaxStringSize recomputes it.
                    if ((FQueryCharLength && ((UInt16) Convert.ToInt32(P.Value) != 0)) || (FCharLength !=
                        (UInt16) Convert.ToInt32(P.Value)))
                    {
                        FCharLength = (UInt16) Convert.ToInt32(P.Value);
                        FMaxStringSize = 0;
                        FQueryCharLength = FCharLength == 0;
                        if (FCharLength == 0)
                            GetSessionParameters();
                    }

                    break;
                case 1011:
                    FEnableIntegers = Convert.ToBoolean(P.Value);
                    break;
                case 1012:
                    FInternalName = Convert.ToString(P.Value);
                    break;
                // A new charset is checked by reloading session parameters; if that fails, the
                // previous charset and id are restored before rethrowing.
                case 1015:
                    (P.Text) = (Convert.ToString(P.Value));
                    {
                        if ((FCharset ?? "") != (P.Text ?? ""))
                        {
                            ushort OldCharsetId;
                            string OldCharset;
                            OldCharset = FCharset;
                            OldCharsetId = FCharsetId;
                            FCharset = P.Text;
                            try
                            {
                                GetSessionParameters();
                            }
                            catch (Exception Tmp3)
                            {
                                object E = Tmp3 is RuntimeWrappedException ? (object) ((RuntimeWrappedException) Tmp3) . WrappedException : Tmp3;
                                Elrevia.Delphi.Units.System.CurrentException = E;
                                FCharset = OldCharset;
                                FCharsetId = OldCharsetId;
                                throw;
                            }
                        }
                    }

                    break;
                case 1016:
                    SetNlsParameterValue(this, ref P, NlsParamKind.nlsDateLanguage);
                    break;
                case 1017:
                    SetNlsParameterValue(this, ref P, NlsParamKind.nlsTimeStampFormat);
                    break;
                case 1018:
                    SetNlsParameterValue(this, ref P, NlsParamKind.nlsTimeStampTZFormat);
                    break;
                case 1021:
                    SetNlsParameterValue(this, ref P, NlsParamKind.nlsNumericCharacters);
                    break;
                case 1022:
                    FEnableNumbers = Convert.ToBoolean(P.Value);
                    break;
                case 1023:
                    FUseUnicode = Convert.ToBoolean(P.Value);
                    break;
                case 1024:
                    FIntegerPrecision = Convert.ToInt32(P.Value);
                    break;
                case 1025:
                    FFloatPrecision = Convert.ToInt32(P.Value);
                    break;
                case 1027:
                    FDisconnectMode = Convert.ToBoolean(P.Value);
                    break;
                case 1031:
                    FConnectionTimeout = Convert.ToInt32(P.Value);
                    break;
                case 1033:
                    FStatementCache = Convert.ToBoolean(P.Value);
                    break;
                case 1034:
                    FStatementCacheSize = Convert.ToInt32(P.Value);
                    // The new size reaches an open session at once; otherwise Connect applies it.
                    if (GetConnected())
                        SetStatementCacheSize(FStatementCacheSize);
                    break;
                case 1042:
                    FHomeName = Convert.ToString(P.Value);
                    break;
                case 1043:
                    // Direct mode needs OCI80, so turning it on may disconnect an open connection
                    // through SetOCICallStyle.
                    FDirect = Convert.ToBoolean(P.Value);
                    if (FDirect)
                        SetOCICallStyle(CallStyleKind.OCI80);
                    break;
                case 1044:
                    // A null identifier and an empty one compare equal; a new value is pushed at
                    // once when connected.
                    if (Convert.ToString(P.Value) != (FClientIdentifier ?? ""))
                    {
                        FClientIdentifier = Convert.ToString(P.Value);
                        if (GetConnected())
                            SetClientIdentifier();
                    }

                    break;
                case 1045:
                    if ((OptimizerModeKind) P.Value != FOptimizerMode)
                    {
                        FOptimizerMode = (OptimizerModeKind) P.Value;
                        if (GetConnected())
                            SetOptimizerMode();
                    }

                    break;
                case 1046:
                    // Ignored in direct mode; true forces OCI73, and false returns to the global
                    // default style.
                    if (!FDirect)
                    {
                        if (Convert.ToBoolean(P.Value))
                            SetOCICallStyle(CallStyleKind.OCI73);
                        else
                            SetOCICallStyle(Devart.Odac.Units.OraCall.OCICallStyle);
                    }

                    break;
                case 1047:
                    if (Convert.ToString(P.Value) != (FSchema ?? ""))
                    {
                        FSchema = Convert.ToString(P.Value);
                        if (GetConnected())
                            SetCurrentSchema(FSchema);
                    }

                    break;
                case 1048:
                    FEnableSQLTimeStamp = Convert.ToBoolean(P.Value);
                    break;
                case 1049:
                    FIntervalAsString = Convert.ToBoolean(P.Value);
                    break;
                case 1050:
                    FSmallintPrecision = Convert.ToInt32(P.Value);
                    break;
                case 1051:
                    FLargeIntPrecision = Convert.ToInt32(P.Value);
                    break;
                case 1052:
                    Devart.Odac.Units.OraClasses.GetPrecAndScale(Convert.ToString(P.Value), ref
                        FBCDPrecision, ref FBCDScale);
                    break;
                case 1053:
                    Devart.Odac.Units.OraClasses.GetPrecAndScale(Convert.ToString(P.Value), ref
                        FFmtBCDPrecision, ref FFmtBCDScale);
                    break;
                case 1057:
                    FEnableLargeint = Convert.ToBoolean(P.Value);
                    break;
                case 1058:
                    // Only the flag is stored here; AttachDefaultSession and SetSvcCtx overwrite
                    // it from the actual environment.
                    FUnicodeEnv = Convert.ToBoolean(P.Value);
                    break;
                case 1060:
                    FEnableWideOraClob = Convert.ToBoolean(P.Value);
                    break;
                case 1065:
                    FUnicodeAsNational = Convert.ToBoolean(P.Value);
                    break;
                default:
                    Result = base.SetProp(Prop, P.Value);
                    break;
            }

            return Result;
        }
        /// <summary>
        /// Reads properties, mostly cached values. Property 40 may compute the maximum string size,
        /// and the NLS properties query the session when their slot is empty. Unlisted numbers go
        /// to the base class.
        /// </summary>
        public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref Object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 40:
                    Value = GetMaxStringSize();
                    break;
                case 1006:
                    GetNlsParameterValue(ref Value, this, NlsParamKind.nlsDateFormat);
                    break;
                case 1009:
                    // In query mode 0 is reported instead of the stored length.
                    if (FQueryCharLength)
                        Value = (sbyte) 0;
                    else
                        Value = FCharLength;
                    break;
                case 1015:
                    Value = FCharset;
                    break;
                case 1016:
                    GetNlsParameterValue(ref Value, this, NlsParamKind.nlsDateLanguage);
                    break;
                case 1017:
                    GetNlsParameterValue(ref Value, this, NlsParamKind.nlsTimeStampFormat);
                    break;
                case 1018:
                    GetNlsParameterValue(ref Value, this, NlsParamKind.nlsTimeStampTZFormat);
                    break;
                case 1021:
                    GetNlsParameterValue(ref Value, this, NlsParamKind.nlsNumericCharacters);
                    break;
                case 1023:
                    Value = FUseUnicode;
                    break;
                default:
                    Result = base.GetProp(Prop, ref Value);
                    break;
            }

            return Result;
        }
        /// <summary>
        /// Probes a connection believed valid. OCIPing is used when the possible styles are not
        /// limited to OCI80 and both the client library and the cached server version are at least
        /// 10200; otherwise committing the internal transaction serves as the probe. Any exception
        /// marks the connection invalid and is swallowed. A connection already marked invalid
        /// returns false without probing. Because FOracleVersion is read directly, a value of 0
        /// falls back to the commit.
        /// </summary>
        public override bool CheckIsValid()
        {
            bool Result;
            if (!FIsValid)
                Result = false;
            else
            {
                FIsValid = true;
                try
                {
                    if ((Devart.Odac.Units.OraCall.PossibleOCICallStyles != CallStyleFlags.Oci80) &&
                        (Devart.Odac.Units.OraCall.OCIVersion >= 10200) && (FOracleVersion >= 10200))
                        Check(Devart.Odac.Units.OraCall.OCIPing(GetSvcCtx(), hOCIError, 0));
                    else
                        FInternalTransaction.Commit();
                }
                catch (Exception Tmp4)
                {
                    object E = Tmp4 is RuntimeWrappedException ? (object) ((RuntimeWrappedException) Tmp4) . WrappedException : Tmp4;
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    FIsValid = false;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }

                Result = FIsValid;
            }

            return Result;
        }
        /// <summary>
        /// Clears the failover handler before the connection goes back to the pool, so the pooled
        /// object no longer calls the previous user's handler; FPool must be set.
        /// </summary>
        public override void ReturnToPool()
        {
            if (FPool == null)
                Elrevia.Delphi.Units.System.Assert("Assertion failure",
                    "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 4226);
            FOnFailover = null;
            base.ReturnToPool();
        }
        /// <summary>
        /// Set this before Connect; the proxy's server and session handles are read during the
        /// attach.
        /// </summary>
        [Browsable(false)]
        public OraConnection ProxyConnection
        {
            get
            {
                OraConnection Result = FProxyConnection;
                return Result;
            }
            set { FProxyConnection = value; }
        }
        [Browsable(false)]
        public IntPtr OCIEnv
        {
            get
            {
                IntPtr Result = hOCIEnv;
                return Result;
            }
        }
        [Browsable(false)]
        public bool UnicodeEnv
        {
            get
            {
                bool Result = FUnicodeEnv;
                return Result;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public FailoverCallbackHandler get_OnFailover()
        {
            FailoverCallbackHandler Result;
            Result = FOnFailover;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFailover(FailoverCallbackHandler Value)
        {
            FOnFailover = Value;
        }
        /// <summary>
        /// Accessors lock on this instance. The event holds a single handler, so add replaces any
        /// existing one, and remove clears it only when the same delegate is passed.
        /// </summary>
        [Browsable(false)]
        public event FailoverCallbackHandler OnFailover
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnFailover(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (ReferenceEquals(get_OnFailover(), value)) set_OnFailover(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public InfoMessageHandler get_OnInfoMessage()
        {
            InfoMessageHandler Result;
            Result = FOnInfoMessage;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnInfoMessage(InfoMessageHandler Value)
        {
            FOnInfoMessage = Value;
        }
        /// <summary>
        /// Same single-handler pattern as OnFailover; OraError invokes it for informational OCI80
        /// statuses.
        /// </summary>
        [Browsable(false)]
        public event InfoMessageHandler OnInfoMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnInfoMessage(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (ReferenceEquals(get_OnInfoMessage(), value)) set_OnInfoMessage(null); }
        }
        /// <summary>
        /// Maps FConnectMode to mode flags. The MTS call and OCI session begin use different
        /// numbering, and cmSysASM has a value only in the OCI mapping, so it gives 0 for MTS.
        /// Normal mode gives 0 in both.
        /// </summary>
        private static int ConnectModeFlags([In] OraConnection Self, bool MTS)
        {
            int Result;
            if (MTS)
            {
                switch (Self.FConnectMode)
                {
                    case ConnectionModeKind.cmSysOper:
                        Result = 16;
                        break;
                    case ConnectionModeKind.cmSysDBA:
                        Result = 4;
                        break;
                    default:
                        Result = 0;
                        break;
                }
            }
            else
            {
                switch (Self.FConnectMode)
                {
                    case ConnectionModeKind.cmSysOper:
                        Result = 4;
                        break;
                    case ConnectionModeKind.cmSysDBA:
                        Result = 2;
                        break;
                    case ConnectionModeKind.cmSysASM:
                        Result = 32768;
                        break;
                    default:
                        Result = 0;
                        break;
                }
            }

            return Result;
        }
        /// <summary>
        /// Creates a plain OCI80 session. It takes the global environment and error handle,
        /// requires UseUnicode when the environment is Unicode, and allocates service, server and
        /// session handles only if they are still zero, so handles persist across reconnects. A
        /// proxy connection reuses its proxy's server handle instead of attaching one. The
        /// credential kind is 3 for a proxy, 1 for user and password, and 2 when the user name is
        /// empty.
        /// </summary>
        private static void AttachDefaultSession([In] ref ConnectionDescriptor a, [In] OraConnection Self)
        {
            Self.hOCIEnv = Devart.Odac.Units.OraCall.hOCIEnv;
            Self.hOCIError = Devart.Odac.Units.OraCall.hOCIError;
            Self.FUnicodeEnv = Devart.Odac.Units.OraCall.IsUnicodeEnv(Self.hOCIEnv, Self.hOCIError);
            if (Self.FUnicodeEnv && (!Self.FUseUnicode))
                Self.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.
                    OraConsts), "Devart.Odac.OraConsts:SUseUnicodeRequired"));
            if (Self.hSvcCtx == ((IntPtr) 0))
                Self.Check(Devart.Odac.Units.OraCall.OCIHandleAlloc(Self.hOCIEnv, ref Self.hSvcCtx, 3, 0, IntPtr.Zero));
            if ((Self.FProxyConnection == null) && (Self.hServer == ((IntPtr) 0)))
                Self.Check(Devart.Odac.Units.OraCall.OCIHandleAlloc(Self.hOCIEnv, ref Self.hServer, 8, 0, IntPtr.Zero));
            if (Self.hSession == ((IntPtr) 0))
                Self.Check(Devart.Odac.Units.OraCall.OCIHandleAlloc(Self.hOCIEnv, ref Self.hSession, 9, 0, IntPtr.Zero));
            if (!string.IsNullOrEmpty(Self.FClientIdentifier) && (Devart.Odac.Units.OraCall.OCIVersion >= 9000))
            {
                a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FClientIdentifier, ref a.Size,
                    Self.FUnicodeEnv);
                a.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSession, 9, a.Handle, ( uint) a.Size, 278,
                    Self.hOCIError);
                Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                Self.Check(a.Res);
            }

            // The inner catch undoes the server attach; the outer catch frees the handles. An
            // EFailOver exception is swallowed, leaving the handles in place.
            try
            {
                if (Self.FProxyConnection == null)
                {
                    a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FServer, ref a.Size,
                        Self.FUnicodeEnv);
                    a.Res = Devart.Odac.Units.OraCall.OCIServerAttach(Self.hServer, Self.hOCIError, a.Handle, a.Size, 0);
                    Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                    Self.Check(a.Res);
                }

                // The internal name becomes a server attribute only when OCI73 is possible and no
                // proxy is used.
                if (((Devart.Odac.Units.OraCall.PossibleOCICallStyles & CallStyleFlags.OCI73) != 0) &&
                    (Self.FProxyConnection == null))
                {
                    a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FInternalName, ref a.Size,
                        Self.FUnicodeEnv);
                    a.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hServer, 8, a.Handle, 0, 25, Self.hOCIError);
                    Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                    Self.Check(a.Res);
                }

                try
                {
                    if (Self.FProxyConnection == null)
                        Self.Check(Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSvcCtx, 3, Self.hServer, 0, 6,
                            Self.hOCIError));
                    else
                        Self.Check(Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSvcCtx, 3,
                            Self.FProxyConnection.hServer, 0, 6, Self.hOCIError));
                    if (Self.FProxyConnection != null)
                    {
                        a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FUsername, ref a.Size,
                            Self.FUnicodeEnv);
                        a.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSession, 9, a.Handle, ( uint) a.Size, 22,
                                                                    Self.hOCIError);
                        Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                        Self.Check(a.Res);
                        if (!string.IsNullOrEmpty(Self.FPassword))
                        {
                            a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FPassword, ref a.Size, Self.FUnicodeEnv);
                            a.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSession, 9, a.Handle, ( uint) a.Size, 23, Self.hOCIError);
                            Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                            Self.Check(a.Res);
                        }

                        Self.Check(Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSession, 9, Self.FProxyConnection.hSession,
                                                                    0, 99, Self.hOCIError));
                        a.Credt = 3;
                    }
                    else if (!string.IsNullOrEmpty(Self.FUsername))
                    {
                        a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FUsername, ref a.Size, Self.FUnicodeEnv);
                        a.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSession, 9, a.Handle, ( uint) a.Size, 22, Self.hOCIError);
                        Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                        Self.Check(a.Res);
                        a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FPassword, ref a.Size,
                            Self.FUnicodeEnv);
                        a.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSession, 9, a.Handle, ( uint) a.Size, 23, Self.hOCIError);
                        Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                        Self.Check(a.Res);
                        a.Credt = 1;
                    }
                    else
                        a.Credt = 2;
                    // Statement caching adds 64 to the mode under the same conditions as
                    // SetStatementCacheSize; SYSDBA (2) with caching gives 66.
                    a.Mode = ( uint) ConnectModeFlags(Self, false);
                    if (((Self.FStatementCache == true) && ((Devart.Odac.Units.OraCall.PossibleOCICallStyles & CallStyleFlags.OCI73) !=
                        0)) && (Self.FOCICallStyle == CallStyleKind.OCI80) && (Devart.Odac.Units.OraCall.OCIVersion > 9200))
                        a.Mode = a.Mode | 64;
                    // Timeout and charset are set only when OCI80 is the sole possible style,
                    // which SetupEnvironment ties to direct mode.
                    if (Devart.Odac.Units.OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80)
                    {
                        Self.Check(Devart.Odac.Units.OraCall.OCIAttrSet2(Self.hSvcCtx, 3,
                            ref Self.FConnectionTimeout, 0, 10001, Self.hOCIError));
                        if (Self.FUseUnicode)
                        {
                            a.CharsetId = 1000;
                            Self.Check(Devart.Odac.Units.OraCall.OCIAttrSet2(Self.hSvcCtx, 3, ref a.CharsetId, 0, 31,
                                                                        Self.hOCIError));
                        }
                        else if (!string.IsNullOrEmpty(Self.FCharset))
                        {
                            a.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FCharset, ref a.Size,
                                Self.FUnicodeEnv);
                            a.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSvcCtx, 3, a.Handle, 0, 20, Self.hOCIError);
                            Devart.Odac.Units.OraCall.FreeStringOCI(a.Handle, Self.FUnicodeEnv);
                            Self.Check(a.Res);
                        }
                    }

                    Self.Check(Devart.Odac.Units.OraCall.OCISessionBegin(Self.hSvcCtx, Self.hOCIError, Self.hSession, a.Credt,
                        a.Mode));
                    Self.Check(Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hSvcCtx, 3, Self.hSession, 0, 7, Self.hOCIError));
                    // Servers below version 8000 keep an OCI80 session but run commands with
                    // OCI73.
                    if (((Devart.Odac.Units.OraCall.PossibleOCICallStyles & CallStyleFlags.OCI73) != 0) && (Self.GetOracleVersion() < 8000))
                        Self.FOCICallStyleCommand = CallStyleKind.OCI73;
                }
                catch (Exception Tmp5)
                {
                    object E = Tmp5 is RuntimeWrappedException ? (object) ((RuntimeWrappedException) Tmp5) . WrappedException : Tmp5;
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    if (Self.hServer != ((IntPtr) 0))
                        Self.Check(Devart.Odac.Units.OraCall.OCIServerDetach(Self.hServer, Self.hOCIError, 0));
                    throw;
                }
            }
            catch (Devart.Dac.EFailOver E)
            {
                Elrevia.Delphi.Units.System.CurrentException = E;
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            catch (Exception Tmp6)
            {
                // Every handle is freed and every handle field set to zero, including the
                // environment and error handle references, so the next attach starts from scratch.
                object E = Tmp6 is RuntimeWrappedException ? (object) ((RuntimeWrappedException) Tmp6) . WrappedException : Tmp6;
                Elrevia.Delphi.Units.System.CurrentException = E;
                if (Self.hSession != ((IntPtr) 0))
                    Devart.Odac.Units.OraCall.OCIHandleFree(Self.hSession, 9);
                if (Self.hServer != ((IntPtr) 0))
                    Devart.Odac.Units.OraCall.OCIHandleFree(Self.hServer, 8);
                if (Self.hSvcCtx != ((IntPtr) 0))
                    Devart.Odac.Units.OraCall.OCIHandleFree(Self.hSvcCtx, 3);
                Self.hSession = ((IntPtr) 0);
                Self.hServer = ((IntPtr) 0);
                Self.hSvcCtx = ((IntPtr) 0);
                Self.hOCIError = ((IntPtr) 0);
                Self.hOCIEnv = ((IntPtr) 0);
                throw;
            }
        }
        /// <summary>
        /// MTS-pooled attach: the pool supplies both service context and environment for the user,
        /// password and server. The global error handle is used, and a Unicode environment requires
        /// UseUnicode as in the default attach.
        /// </summary>
        private static void AttachMtsPooledSession([In] OraConnection Self)
        {
            Devart.Odac.Units.OraCall.InitMTS();
            Self.MTSCheck(Devart.Odac.Units.OraCall.OraMTSSvcGet(
                Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(Self.FUsername)),
                Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(Self.FPassword)),
                Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(Self.FServer)),
                ref Self.hSvcCtx, ref Self.hOCIEnv, 1));
            Self.hOCIError = Devart.Odac.Units.OraCall.hOCIError;
            Self.FUnicodeEnv = Devart.Odac.Units.OraCall.IsUnicodeEnv(Self.hOCIEnv, Self.hOCIError);
            if (Self.FUnicodeEnv && (!Self.FUseUnicode))
                Self.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.
                    OraConsts), "Devart.Odac.OraConsts:SUseUnicodeRequired"));
        }
        /// <summary>
        /// Extracts the version number from a banner, starting one or two digits before the first
        /// dot and ending at the next space. With "Release 10.2.0.1.0 - Prod" the dot is at 11, Len
        /// becomes 10 and then 9 because position 9 holds the digit 1, and copying from 9 up to the
        /// space gives 10.2.0.1.0. Returns empty when the dot is missing or first, or when no space
        /// follows.
        /// </summary>
        private static string ParseVersionNumber(string RawVersion)
        {
            string Result;
            int Pos, Len/* = 0*/;
            Result = "";
            Pos = Elrevia.Delphi.Units.System.Pos(".", RawVersion);
            if (Pos > 1)
            {
                Len = Pos - 1;
                // RawVersion is indexed from 0, so index Len-2 is the 1-based character before the
                // last digit; a digit there widens the start to a two-digit major version.
                if ((Len > 1) && (RawVersion[Len - 1 - 1] >= '0') && (RawVersion[Len - 1 - 1] <= '9'))
                    Len--;
                Pos = Elrevia.Delphi.Units.System.Pos(" ", Elrevia.Delphi.Units.System.Copy(RawVersion, Len, RawVersion.Length -
                                                                                                            (Len - 1)));
                if (Pos > 0)
                    Result = Elrevia.Delphi.Units.System.Copy(RawVersion, Len, Pos - 1);
            }

            return Result;
        }
        /// <summary>
        /// Returns one NLS slot, calling GetSessionParameters first when the slot is still empty.
        /// </summary>
        private static void GetNlsParameterValue([In] [Elrevia.Vcl.Variant] ref Object Value, [In] OraConnection Self, NlsParamKind ParamType)
        {
            if (string.IsNullOrEmpty(Self.FNlsParams[(( int) ParamType)].Value))
                Self.GetSessionParameters();
            Value = Self.FNlsParams[(( int) ParamType)].Value;
        }
        /// <summary>
        /// Factory in class-reference style: the static constructor creates the shared Instance
        /// with the base factory as parent and forces OraConnection's static constructor to run;
        /// CreateInstance returns a new connection.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class OraConnectionFactory : Devart.Dac.TCRConnection.ClassSelf
        {
            public static new OraConnectionFactory Instance;
            public OraConnectionFactory()
            {
                FInstanceTypeHandle = typeof(OraConnection).TypeHandle;
                FClassParent = Devart.Dac.TCRConnection.ClassSelf.Instance;
            }
            static OraConnectionFactory()
            {
                Instance = new OraConnectionFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraConnection).TypeHandle);
            }
            public override object CreateInstance()
            {
                return new OraConnection();
            }

        }
    }
}
