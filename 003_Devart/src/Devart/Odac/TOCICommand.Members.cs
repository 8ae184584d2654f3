/*
 * Holds the state and helpers of the provider's Oracle command: switches set through numbered
 * SetProp and GetProp ids, numeric precisions that fall back to the connection's values while left
 * at -1, and a cursor state that drives preparation, execution and fetching. The fetch, field
 * description and type mapping calls dispatch on FOCICallStyle to OCI 7.3 or OCI 8 variants and
 * raise for any other style. DoExecute prepares on demand, binds, runs, and unprepares only what
 * it prepared itself. EndExecute then clears the executing flag and fires AfterExecute.
 * CreateProcCall builds the PL/SQL block for a stored procedure call, RemoveCRSymbols maps server
 * error offsets back onto the SQL text, and DescSP reads procedure arguments through
 * sys.dbms_describe.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
    // The members of the UniDac provider's command (its class reference is in TOCICommand.Factory.cs),
    // in the shape of the standalone components' OraCommand.
    public partial class TOCICommand
    {
        /// <summary>
        /// Property ids handled by SetProp and GetProp below; any other id is passed on to the base
        /// class.
        /// </summary>
        private const int prSQLType = 12;
        private const int prRowsAffected = 13;
        private const int prFieldsAsString = 50;
        private const int prNonBlocking = 1001;
        private const int prErrorOffset = 1004;
        private const int prCacheLobs = 1010;
        private const int prScrollable = 1013;
        private const int prStoreRowId = 1014;
        private const int prRawAsString = 1019;
        private const int prNumberAsString = 1020;
        private const int prIntegerPrecision = 1024;
        private const int prFloatPrecision = 1025;
        private const int prTemporaryLobUpdate = 1026;
        private const int prStatementCache = 1033;
        private const int prPrefetchRows = 1039;
        private const int prSmallintPrecision = 1050;
        private const int prLargeintPrecision = 1051;
        private const int prBCDPrecision = 1052;
        private const int prFmtBCDPrecision = 1053;
        private const int prCheckParamHasDefault = 1054;
        private const int prUseResultParams = 1055;
        private const int prUseDefaultDataTypes = 1056;

        /// <summary>
        /// The command's own cursor, created in the constructor. Prefetch rows are always set on
        /// this cursor, even while FCursorRef points to another one.
        /// </summary>
        internal TOraCursor FCursor;
        /// <summary>
        /// Starts out equal to FCursor, so NativeCursor is true until a different cursor is
        /// assigned. Cursor state, scrollability and call style are read and written through this
        /// reference.
        /// </summary>
        internal TOraCursor FCursorRef;
        /// <summary>
        /// Chooses the OCI 7.3 or OCI 8 branch of GetOraType, GetFieldDesc and the fetch methods;
        /// any other value makes them raise through CheckOCI.
        /// </summary>
        internal TOCICallStyle FOCICallStyle;
        internal bool FNonBlocking;
        /// <summary>
        /// DoExecute tests this after preparation (27 skips BindParams), and GetProp returns it for
        /// prSQLType; GetSQLType returns FLastSQLType instead.
        /// </summary>
        internal ushort FSQLType;
        internal ushort FLastSQLType;
        /// <summary>
        /// For prRowsAffected, GetProp returns FFetchedRows when it is positive and FRowsProcessed
        /// otherwise.
        /// </summary>
        internal int FRowsProcessed;
        internal int FFetchedRows;
        /// <summary>
        /// Offset of the last error as reported; GetProp converts it through RemoveCRSymbols before
        /// returning it.
        /// </summary>
        internal ushort FErrorOffset;
        /// <summary>
        /// Number of iterations for the next execution. Execute sets it and DoExecute resets it to
        /// 1 afterwards, even on failure.
        /// </summary>
        internal int FIterCount;
        internal bool FFieldsAsString;
        internal bool FCacheLobs;
        internal bool FStoreRowId;
        internal string FRowId;
        internal bool FRawAsString;
        internal bool FNumberAsString;
        internal bool FUseDefaultDataTypes;
        /// <summary>
        /// Each precision starts at -1, which makes the matching Get...Precision method use the
        /// connection's value. The two scales are read only when their precision has been set.
        /// </summary>
        internal int FSmallintPrecision;
        internal int FIntegerPrecision;
        internal int FLargeIntPrecision;
        internal int FFloatPrecision;
        internal int FBCDPrecision;
        internal int FBCDScale;
        internal int FFmtBCDPrecision;
        internal int FFmtBCDScale;
        /// <summary>
        /// One-shot request to unprepare after the next DoExecute even if the statement was already
        /// prepared; DoExecute clears it in every case.
        /// </summary>
        internal bool FForceUnprepare;
        internal IntPtr FGCHandle;
        internal bool FTemporaryLobUpdate;
        internal bool FStatementCache;
        internal TOCIChangeNotification FChangeNotification;
        internal bool FCheckParamHasDefault;
        internal bool FUseResultParams;

        internal IntPtr hOCIError;
        /// <summary>
        /// Mutex handle created in the constructor; Busy and Release use it only in non-blocking
        /// mode.
        /// </summary>
        internal int hBusy;
        /// <summary>
        /// Background thread of a non-blocking Execute. EndExecute clears it, and in non-blocking
        /// mode treats a null value as meaning there is nothing to finish.
        /// </summary>
        internal TThread hExecThread;
        protected internal TOCIConnection FConnection;

        /// <summary>
        /// The handle is allocated on the first call only; later calls return the same value.
        /// </summary>
        internal IntPtr GetGCHandle()
        {
            if ((FGCHandle == IntPtr.Zero))
            {
                FGCHandle = MemUtils.AllocGCHandle(this, false);
            }
            IntPtr Result = FGCHandle;
            return Result;
        }

        /// <summary>
        /// Index is 1-based, an Index below 1 counts as 1, and Count is clipped at the end of S. A
        /// null S, an Index past the end or a non-positive Count gives an empty string. Example:
        /// CopyString("abcd", 3, 5) starts at offset 2, clips Count to 2 and returns "cd".
        /// </summary>
        private static string CopyString(string S, int Index, int Count)
        {
            int Start = Index - 1;
            if (Start < 0)
            {
                Start = 0;
            }
            if (S == null || Start >= S.Length || Count <= 0)
            {
                return "";
            }
            if (Count > S.Length - Start)
            {
                Count = S.Length - Start;
            }
            return S.Substring(Start, Count);
        }

        internal string RemoveCRSymbols(string SQLText, ref int ErrorOffset)
        {
            int I, J, Index;
            bool InStringLiteral;
            string Result = "";
            if (!string.IsNullOrEmpty(SQLText))
            {
                int Count, First;
                Count = SQLText.Length;
                Result = "";
                Index = 1;
                I = 1;
                First = 1;
                bool InComment, MultilineComment, Quote;
                char QuotedStringDelimeter;
                bool WrappedStatus =
                    false;
                J = 1;
                InComment = false;
                MultilineComment = false;
                InStringLiteral = false;
                Quote = false;
                QuotedStringDelimeter = '\0';
                // The loop examines only positions 1 to Count - 1, so every look-ahead at
                // SQLText[I] stays in range. The last character is never examined and is copied by
                // the final CopyString.
                if ((I < Count))
                {
                    do
                    {
                        // The offset check runs before each character is classified, so a match
                        // maps to the SQLText position of the character that starts at that
                        // offset.
                        if ((ErrorOffset != -1 && ErrorOffset == Index - 1))
                        {
                            ErrorOffset = I - 1;
                            return Result;
                        }
                        switch (SQLText[I - 1])
                        {
                            // A CR first flushes SQLText from First up to the character before it,
                            // then appends LF. For CR LF, First skips both characters and Index is
                            // not advanced, so the LF visited next counts once for the pair; for a
                            // lone CR both counters advance together. The continue skips the
                            // increments at the bottom of the loop.
                            case '\r':
                                if (!InStringLiteral || Devart.Odac.Units.OraClassesUni.RemoveCRInStringLiterals)
                                {
                                    Result = Result + CopyString(SQLText, First, I - First) + "\n";
                                    if ((SQLText[I + 1 - 1] == '\n'))
                                    {
                                        First = I + 2;
                                    }
                                    else
                                    {
                                        First = I + 1;
                                        Index++;
                                    }
                                    I++;
                                    continue;
                                }
                                break;
                            case '\n':
                                InComment = false;
                                break;
                            // -- opens a single-line comment unless the scan is already inside a
                            // block comment or a literal.
                            case '-':
                                if (!MultilineComment && !InStringLiteral && SQLText[I + 1 - 1] == '-')
                                {
                                    InComment = true;
                                }
                                break;
                            case '/':
                                if (!InComment && !InStringLiteral && SQLText[I + 1 - 1] == '*')
                                {
                                    MultilineComment = true;
                                }
                                break;
                            // Quotes inside comments are ignored. Once WrappedStatus is set, no
                            // quote changes literal state for the rest of the text.
                            case '\'':
                                if (!InComment && !MultilineComment && !WrappedStatus)
                                {
                                    if (!InStringLiteral)
                                    {
                                        Quote = false;
                                        if ((I > 1))
                                        {
                                            // A quote right after q or Q opens a q-quoted literal.
                                            // The next character is its delimiter, with [, {, <
                                            // and ( replaced by their closing partner, and both
                                            // counters skip it. Such a literal ends only at a
                                            // quote preceded by that closing delimiter; for
                                            // example q'[it's]' ends at the quote after ], not at
                                            // the one inside it's.
                                            if (SQLText[I - 1 - 1] == 'q' || SQLText[I - 1 - 1] == 'Q')
                                            {
                                                Quote = true;
                                                QuotedStringDelimeter = SQLText[I + 1 - 1];
                                                switch (QuotedStringDelimeter)
                                                {
                                                    case '[':
                                                        QuotedStringDelimeter = ']';
                                                        break;
                                                    case '{':
                                                        QuotedStringDelimeter = '}';
                                                        break;
                                                    case '<':
                                                        QuotedStringDelimeter = '>';
                                                        break;
                                                    case '(':
                                                        QuotedStringDelimeter = ')';
                                                        break;
                                                }
                                                Index++;
                                                I++;
                                            }
                                        }
                                        InStringLiteral = true;
                                    }
                                    else
                                    {
                                        if (Quote)
                                        {
                                            if ((I > 1 && SQLText[I - 1 - 1] == QuotedStringDelimeter))
                                            {
                                                InStringLiteral = false;
                                            }
                                        }
                                        else
                                        {
                                            // In an ordinary literal every quote toggles the
                                            // state, so a doubled quote closes and reopens the
                                            // literal and the scan stays inside it.
                                            InStringLiteral = false;
                                        }
                                    }
                                }
                                break;
                            case '*':
                                if (!InComment && !InStringLiteral && MultilineComment && SQLText[I + 1 - 1] == '/')
                                {
                                    MultilineComment = false;
                                    Index++;
                                    I++;
                                }
                                break;
                        }
                        // Outside comments and literals, J counts consecutive characters that
                        // match WrappedConstU or WrappedConstL at the same position, either case
                        // at each position. The first matching character must follow LF, space or
                        // /, and no match is counted at the first character of the text.
                        if (!WrappedStatus && !MultilineComment && !InStringLiteral)
                        {
                            if ((SQLText[I - 1] == WrappedConstants.WrappedConstU[J - 1] || SQLText[I - 1] == WrappedConstants.WrappedConstL[J - 1])
                                && I > 1
                                && (J > 1 || SQLText[I - 1 - 1] == '\n' || SQLText[I - 1 - 1] == ' ' || SQLText[I - 1 - 1] == '/'))
                            {
                                J++;
                            }
                            else
                            {
                                J = 1;
                            }
                            // J reaches 8 after seven matches. If the next character is CR, LF,
                            // space or /, WrappedStatus is set for the rest of the text, which
                            // stops quote tracking. J restarts at 1 either way.
                            if (J == 8)
                            {
                                if ((I < Count))
                                {
                                    if (SQLText[I + 1 - 1] == '\r' || SQLText[I + 1 - 1] == '\n' || SQLText[I + 1 - 1] == ' ' || SQLText[I + 1 - 1] == '/')
                                    {
                                        WrappedStatus = true;
                                    }
                                }
                                J = 1;
                            }
                        }
                        else
                        {
                            // Inside a comment or literal any partial match is dropped.
                            J = 1;
                        }
                        Index++;
                        I++;
                    }
                    while ((I < Count));
                }
                // Copies the remaining tail from First through position I. A CR LF at the very end
                // leaves nothing here, since its LF was already appended; with a Count of 1 the
                // single character is copied.
                Result += CopyString(SQLText, First, I - First + 1);
                // Example: for "a\r\nb" with ErrorOffset 2 (the b in "a\nb"), the CR is met at I =
                // 2, Index = 2, the LF at I = 3, Index = 2, and the loop stops at I = 4, Index =
                // 3. This check sees Index - 1 = 2 and sets ErrorOffset to 3, the offset of b in
                // SQLText.
                if ((ErrorOffset != -1 && ErrorOffset == Index - 1))
                {
                    ErrorOffset = I - 1;
                }
            }
            return Result;
        }

        /// <summary>
        /// Remembers whether the statement was prepared on entry, so the finally block closes the
        /// cursor through Finish only when this call prepared it, or when FForceUnprepare asks for
        /// it. An inactive cursor needs no Finish.
        /// </summary>
        protected internal void DoExecute()
        {
            bool Prepared;
            Prepared = GetPrepared();
            if (!Prepared)
            {
                Prepare();
            }
            try
            {
                // The FSQLType test runs after Prepare, so a statement prepared here is already
                // classified when BindParams is skipped for type 27.
                if ((FSQLType != 27))
                {
                    BindParams();
                }
                Exec();
            }
            finally
            {
                if (!Prepared || FForceUnprepare)
                {
                    if ((GetCursorState() != TCursorState.csInactive))
                    {
                        Finish();
                    }
                }
                FForceUnprepare = false;
                FIterCount = 1;
            }
        }

        /// <summary>
        /// Runs after each execution: from Execute's finally block in blocking mode, or as the end
        /// method of the MethodThread in non-blocking mode. When a thread is recorded it is cleared
        /// and the method goes on; in non-blocking mode with no thread recorded, it returns without
        /// touching FExecuting or firing events. AfterExecute receives true only when E is null.
        /// </summary>
        protected internal void EndExecute(Exception E)
        {
            if ((hExecThread != null))
            {
                hExecThread = null;
            }
            else if (FNonBlocking)
            {
                return;
            }
            FExecuting = false;
            if (FAfterExecute != null)
            {
                FAfterExecute(E == null);
            }
            // Only non-blocking Oracle errors go to the connection's DoError here, with Handled
            // preset to true. If the handler clears Handled, SysUtils.Abort raises the silent
            // abort exception.
            if (FNonBlocking && (E is EOraError))
            {
                bool Handled =
                    true;
                FConnection.DoError(E as EOraError, ref Handled);
                if (!Handled)
                {
                    SysUtils.Abort();
                }
            }
        }

        /// <summary>
        /// Every Check method and the type mapping raise through this virtual method, so an
        /// override changes how all of them fail.
        /// </summary>
        protected internal virtual void RaiseError(string Msg)
        {
            throw new Exception(Msg);
        }

        protected internal void CheckOCI()
        {
            // Passes only for OCI73 and OCI80. The dispatch methods call it in their fallback
            // branch, where it always raises unless RaiseError is overridden not to throw.
            if ((FOCICallStyle != TOCICallStyle.OCI73 && FOCICallStyle != TOCICallStyle.OCI80))
            {
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI"));
            }
        }

        protected internal void CheckOCI73()
        {
            if (FOCICallStyle != TOCICallStyle.OCI73)
            {
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI73"));
            }
        }

        protected internal void CheckOCI80()
        {
            if (FOCICallStyle != TOCICallStyle.OCI80)
            {
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI80"));
            }
        }

        /// <summary>
        /// CheckActive and CheckInactive judge the cursor only by the state of the current cursor,
        /// FCursorRef.
        /// </summary>
        protected internal void CheckActive()
        {
            if ((GetCursorState() == TCursorState.csInactive))
            {
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCursorNotOpened"));
            }
        }

        protected internal void CheckInactive()
        {
            if ((GetCursorState() != TCursorState.csInactive))
            {
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCursorOpened"));
            }
        }

        /// <summary>
        /// A zero status is success. Otherwise the connection reports the error, and raises unless
        /// the command is non-blocking and is either executing or in a state from csFetching to
        /// csFetchingAll. For example, a non-blocking fetch error is reported without an exception,
        /// while the same error in blocking mode raises.
        /// </summary>
        protected internal void Check(int Status)
        {
            if ((Status != 0))
            {
                bool RaiseException = !FNonBlocking || !FExecuting && (GetCursorState() < TCursorState.csFetching || GetCursorState() > TCursorState.csFetchingAll);
                FConnection.OraError(FOCICallStyle, Status, RaiseException, Component);
            }
        }

        /// <summary>
        /// The command's own value is used unless it is -1, in which case the connection's value is
        /// used; the other precision getters follow the same rule.
        /// </summary>
        protected internal int GetSmallintPrecision()
        {
            int Result;
            if ((FSmallintPrecision != -1))
            {
                Result = FSmallintPrecision;
            }
            else
            {
                Result = FConnection.FSmallintPrecision;
            }
            return Result;
        }

        protected internal int GetIntegerPrecision()
        {
            int Result;
            if ((FIntegerPrecision != -1))
            {
                Result = FIntegerPrecision;
            }
            else
            {
                Result = FConnection.FIntegerPrecision;
            }
            return Result;
        }

        protected internal int GetLargeintPrecision()
        {
            int Result;
            if ((FLargeIntPrecision != -1))
            {
                Result = FLargeIntPrecision;
            }
            else
            {
                Result = FConnection.FLargeIntPrecision;
            }
            // A resolved precision of 0 becomes 18 when the connection enables large integers.
            // Example: command -1, connection 0 and FEnableLargeint true give 18.
            if (Result == 0 && FConnection.FEnableLargeint)
            {
                Result = 18;
            }
            return Result;
        }

        protected internal int GetFloatPrecision()
        {
            int Result;
            if ((FFloatPrecision != -1))
            {
                Result = FFloatPrecision;
            }
            else
            {
                Result = FConnection.FFloatPrecision;
            }
            return Result;
        }

        protected internal int GetBCDPrecision()
        {
            int Result;
            if ((FBCDPrecision != -1))
            {
                Result = FBCDPrecision;
            }
            else
            {
                Result = FConnection.FBCDPrecision;
            }
            return Result;
        }

        protected internal int GetBCDScale()
        {
            int Result;
            // The scale follows the choice made for the precision and has no -1 marker of its own.
            // prBCDPrecision sets both at once through GetPrecAndScale, and the constructor leaves
            // the scale at 0.
            if ((FBCDPrecision != -1))
            {
                Result = FBCDScale;
            }
            else
            {
                Result = FConnection.FBCDScale;
            }
            return Result;
        }

        protected internal int GetFmtBCDPrecision()
        {
            int Result;
            if ((FFmtBCDPrecision != -1))
            {
                Result = FFmtBCDPrecision;
            }
            else
            {
                Result = FConnection.FFmtBCDPrecision;
            }
            return Result;
        }

        protected internal int GetFmtBCDScale()
        {
            int Result;
            // Likewise keyed on FFmtBCDPrecision, which prFmtBCDPrecision sets together with the
            // scale.
            if ((FFmtBCDPrecision != -1))
            {
                Result = FFmtBCDScale;
            }
            else
            {
                Result = FConnection.FFmtBCDScale;
            }
            return Result;
        }

        /// <summary>
        /// Maps the internal data type to an OCI 7.3 type code through a fixed table. Type 14
        /// depends on SubDataType (1 or 120 give 5, anything else gives 8), and an unlisted type
        /// raises SDataTypeNotSupported.
        /// </summary>
        protected internal int GetOraType7(int DataType, int SubDataType)
        {
            int Result;
            switch (DataType)
            {
                case 10:
                    Result = 3;
                    break;
                case 1:
                    Result = 5;
                    break;
                case 4:
                    Result = 3;
                    break;
                case 5:
                    Result = 4;
                    break;
                case 8:
                    Result = 12;
                    break;
                case 107:
                    Result = 97;
                    break;
                case 14:
                    if (SubDataType == 1 || SubDataType == 120)
                    {
                        Result = 5;
                    }
                    else
                    {
                        Result = 8;
                    }
                    break;
                case 13:
                    Result = 24;
                    break;
                case 100:
                    Result = 11;
                    break;
                case 32:
                    Result = 102;
                    break;
                case 20:
                    Result = 5;
                    break;
                case 22:
                    Result = 23;
                    break;
                case 23:
                    Result = 23;
                    break;
                case 106:
                    Result = 106;
                    break;
                default:
                    RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
                    Result = 0;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Binds one PL/SQL array by position, then declares it an array of structures whose
        /// elements lie ValueSize bytes apart, using the given indicator and length skips. MaxCount
        /// is the array capacity and CurCount points to the shared current-element count. Returns
        /// the first non-zero OCI status.
        /// </summary>
        private int BindDescribeArray(IntPtr hStmt, ref IntPtr hBind, uint Position, IntPtr Value, int ValueSize, ushort DataType, IntPtr Indicators, IntPtr Lengths, uint MaxCount, IntPtr CurCount, uint IndicatorSkip, uint LengthSkip)
        {
            int Result = OraCallUni.OCIBindByPos.Invoke(hStmt, ref hBind, hOCIError, Position, Value, ValueSize, DataType, Indicators, Lengths, IntPtr.Zero, MaxCount, CurCount, 0u);
            if (Result == 0)
            {
                Result = OraCallUni.OCIBindArrayOfStruct.Invoke(hBind, hOCIError, (uint)ValueSize, IndicatorSkip, LengthSkip, 0u);
            }
            return Result;
        }

        /// <summary>
        /// Calls sys.dbms_describe.describe_procedure for objnam on a statement handle of its own
        /// and fills the caller's parallel arrays (overload, position, level, argument names and
        /// their lengths, datatype, default, in/out mode, length, precision, scale, radix, spare),
        /// each sized for arrsiz elements. Returns the first non-zero OCI status; every early
        /// return still runs the finally blocks that free the SQL text, the name copy and the
        /// statement handle.
        /// </summary>
        protected internal int DescSP(string objnam, IntPtr ovrld, IntPtr pos, IntPtr level, IntPtr argnam, IntPtr arnlen, IntPtr dtype, IntPtr defsup, IntPtr mode, IntPtr dtsiz, IntPtr prec, IntPtr scale, IntPtr radix, IntPtr spare, ref uint arrsiz)
        {
            IntPtr bndp = IntPtr.Zero;
            IntPtr stmthp = IntPtr.Zero;
            int sql_len = 0;
            int Result = OraCallUni.OCIHandleAlloc.Invoke(FConnection.hOCIEnv, ref stmthp, OraCallUni.OCI_HTYPE_STMT, 0u, IntPtr.Zero);
            if ((Result == 0))
            {
                try
                {
                    int i, Count;
                    string describe_sql = "begin sys.dbms_describe.describe_procedure(:object_name, null, null, :overload, :position, :level, :argument, :datatype, :default, :in_out, :length, :precision, :scale, :radix, :spare);end;";
                    // The SQL text is converted to the environment's encoding, Unicode or not, and
                    // freed right after OCIStmtPrepare.
                    IntPtr sqlp = OraCallUni.StringToHGlobalOCI(describe_sql, ref sql_len, FConnection.FUnicodeEnv);
                    try
                    {
                        Result = OraCallUni.OCIStmtPrepare.Invoke(stmthp, hOCIError, sqlp, (uint)sql_len, OraCallUni.OCI_NTV_SYNTAX, OraCallUni.OCI_DEFAULT);
                    }
                    finally
                    {
                        OraCallUni.FreeStringOCI(sqlp, FConnection.FUnicodeEnv);
                    }
                    if ((Result != 0))
                    {
                        return Result;
                    }
                    IntPtr argname = Marshal.StringToHGlobalAnsi(objnam);
                    try
                    {
                        // The object name is bound as a null-terminated string, so the bind length
                        // is its character count plus one.
                        Result = OraCallUni.OCIBindByPos.Invoke(stmthp, ref bndp, hOCIError, 1u, argname, (objnam != null ? objnam.Length : 0) + 1, OraCallUni.SQLT_STR, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0u, IntPtr.Zero, 0u);
                        if ((Result != 0))
                        {
                            return Result;
                        }
                        // Every array bind below shares CurElements as its current-element-count
                        // pointer, and the finally block copies its final value back into arrsiz.
                        IntPtr CurElements = MemUtils.OrdinalToPtr(ref arrsiz);
                        try
                        {
                            // Element sizes follow the arrays' buffers: 2 bytes for overload,
                            // position, level, datatype, precision and scale, 1 byte for default,
                            // mode and radix, 4 bytes for length and spare, and 30 characters for
                            // argument names.
                            Result = BindDescribeArray(stmthp, ref bndp, 2u, ovrld, 2, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                            if (Result == 0)
                            {
                                Result = BindDescribeArray(stmthp, ref bndp, 3u, pos, 2, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                            }
                            if (Result == 0)
                            {
                                Result = BindDescribeArray(stmthp, ref bndp, 4u, level, 2, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                            }
                            if ((Result != 0))
                            {
                                return Result;
                            }
                            // Each argument-name length in arnlen is preset to 30, the element
                            // size bound below, for as many elements as CurElements holds at this
                            // point. The indicator buffer gets 2 bytes per element to match the
                            // indicator skip of 2.
                            Count = Marshal.ReadInt32(CurElements);
                            for (i = 0; i < Count; i++)
                            {
                                Marshal.WriteInt16(arnlen, 2 * i, 30);
                            }
                            IntPtr ArgIndicators = Marshal.AllocHGlobal(2 * Marshal.ReadInt32(CurElements));
                            try
                            {
                                Result = BindDescribeArray(stmthp, ref bndp, 5u, argnam, 30, OraCallUni.SQLT_CHR, ArgIndicators, arnlen, arrsiz, CurElements, 2u, 2u);
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 6u, dtype, 2, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 7u, defsup, 1, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 8u, mode, 1, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 9u, dtsiz, 4, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 10u, prec, 2, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 11u, scale, 2, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 12u, radix, 1, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    Result = BindDescribeArray(stmthp, ref bndp, 13u, spare, 4, OraCallUni.SQLT_INT, IntPtr.Zero, IntPtr.Zero, arrsiz, CurElements, 0u, 0u);
                                }
                                if (Result == 0)
                                {
                                    // Executes once with all binds in place; the PL/SQL arrays are
                                    // filled on return.
                                    Result = OraCallUni.OCIStmtExecute.Invoke(FConnection.hSvcCtx, stmthp, hOCIError, 1u, 0u, IntPtr.Zero, IntPtr.Zero, OraCallUni.OCI_DEFAULT);
                                }
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(ArgIndicators);
                            }
                        }
                        finally
                        {
                            MemUtils.PtrToOrdinal(CurElements, ref arrsiz);
                        }
                    }
                    finally
                    {
                        MemUtils.FreeString(argname);
                    }
                }
                finally
                {
                    OraCallUni.OCIHandleFree.Invoke(stmthp, OraCallUni.OCI_HTYPE_STMT);
                }
            }
            return Result;
        }

        /// <summary>
        /// OCI dynamic in-bind callback that supplies a LOB parameter's value one piece at a time.
        /// It finds the parameter whose bind handle is Bind and fails if none matches. FBlobPiece
        /// counts the pieces already handed out.
        /// </summary>
        protected internal int CallbackInBind(IntPtr Bind, uint Iter, uint Index, ref IntPtr Buf, ref uint BufLen, ref byte PieceStatus, ref IntPtr Ind)
        {
            int I;
            for (I = 0; I < FParams.Count; I++)
            {
                if (((TOraParamDesc)FParams[I]).FHandle == Bind)
                {
                    break;
                }
            }
            if (I >= FParams.Count)
            {
                throw new InvalidOperationException("Assertion failure");
            }
            TOraParamDesc P;
            P = (TOraParamDesc)FParams[I];
            TBlob Blob;
            PPieceHeader Piece;
            Blob = P.GetAsBlobRef();
            Piece = Blob.FirstPiece();
            // An incoming OCI_FIRST_PIECE resets the count; otherwise that many pieces are skipped
            // from the start of the blob. The status returned is LAST for the final piece, FIRST
            // for the first and NEXT otherwise, so a three-piece blob yields FIRST, NEXT, LAST and
            // a one-piece blob yields LAST at once.
            if ((PieceStatus == OraCallUni.OCI_FIRST_PIECE))
            {
                P.FBlobPiece = 0;
            }
            else
            {
                for (I = 0; ((IntPtr)Piece != IntPtr.Zero && I < P.FBlobPiece); Piece = Piece.Next, I++) ;
            }
            if (((IntPtr)Piece != IntPtr.Zero))
            {
                Buf = MemData.PieceData(Piece);
                BufLen = (uint)Piece.Used;
                Ind = P.IndicatorPtr();
                if (((IntPtr)Piece.Next == IntPtr.Zero))
                {
                    PieceStatus = OraCallUni.OCI_LAST_PIECE;
                }
                else if ((P.FBlobPiece == 0))
                {
                    PieceStatus = OraCallUni.OCI_FIRST_PIECE;
                }
                else
                {
                    PieceStatus = OraCallUni.OCI_NEXT_PIECE;
                }
                P.FBlobPiece++;
            }
            else
            {
                // An empty blob, or a count past its end, returns no buffer with status LAST. The
                // callback returns OCI_CONTINUE in every case.
                Buf = IntPtr.Zero;
                BufLen = 0;
                Ind = IntPtr.Zero;
                PieceStatus = OraCallUni.OCI_LAST_PIECE;
            }
            int Result = OraCallUni.OCI_CONTINUE;
            return Result;
        }

        /// <summary>
        /// Gives every parameter the same FLength value.
        /// </summary>
        protected internal void SetArrayLength(int Value)
        {
            int I;
            for (I = 0; (I <= FParams.Count - 1); I++)
            {
                ((TOraParamDesc)FParams[I]).FLength = Value;
            }
        }

        protected internal bool GetActive()
        {
            bool Result = GetCursorState() != TCursorState.csInactive;
            return Result;
        }

        protected internal new TParamDescs Params
        {
            get
            {
                return base.Params;
            }
            set
            {
                base.Params = value;
            }
        }

        protected internal new bool Executing
        {
            get
            {
                return base.Executing;
            }
            set
            {
                base.Executing = value;
            }
        }

        protected internal IntPtr GCHandle
        {
            get
            {
                return GetGCHandle();
            }
        }

        /// <summary>
        /// Every precision starts at -1, so each defers to the connection until set, and FCursorRef
        /// starts on the command's own cursor. The call style is copied from OraCallUni at
        /// creation; later changes go through SetOCICallStyle. hBusy is an unnamed mutex owned by
        /// nobody at the start.
        /// </summary>
        public TOCICommand()
        {
            FCursor = new TOraCursor();
            FCursorRef = FCursor;
            SetCursorState(TCursorState.csInactive);
            FAutoCommit = true;
            FSQLType = 0;
            FOCICallStyle = OraCallUni.OCICallStyle;
            FIterCount = 1;
            FCacheLobs = true;
            FCheckParamHasDefault = true;
            FSmallintPrecision = -1;
            FIntegerPrecision = -1;
            FLargeIntPrecision = -1;
            FFloatPrecision = -1;
            FBCDPrecision = -1;
            FBCDScale = 0;
            FFmtBCDPrecision = -1;
            FFmtBCDScale = 0;
            hBusy = Windows.CreateMutex(IntPtr.Zero, false, "");
        }

        /// <summary>
        /// OCI80 maps through GetOraType8, OCI73 through the table in GetOraType7.
        /// </summary>
        public int GetOraType(int DataType, int SubDataType)
        {
            int Result;
            if (FOCICallStyle == TOCICallStyle.OCI73)
            {
                Result = GetOraType7(DataType, SubDataType);
            }
            else if (FOCICallStyle == TOCICallStyle.OCI80)
            {
                Result = GetOraType8(DataType, SubDataType);
            }
            else
            {
                Result = 0;
                CheckOCI();
            }
            return Result;
        }

        /// <summary>
        /// Returns SQL unchanged unless RenamePrefix is given, in which case the base class
        /// rewrites it. When FScanParams is set and Params is not null, Params is cleared and
        /// rebuilt by tokenizing the original SQL with blanks and comments skipped. A name read
        /// right after a token of kind 3 becomes a new TOraParamDesc owned by this command if its
        /// kind is -103, -105, or 100 and above. Found holds the names already added, so a name
        /// used twice gives one parameter.
        /// </summary>
        public override string ParseSQL(string SQL, TParamDescs Params, bool ReplaceAll = true, string RenamePrefix = "")
        {
            int Token;
            string P;
            string Result;
            TOraParser Tokenizer;
            TStringList Found;
            if (!string.IsNullOrEmpty(RenamePrefix))
            {
                Result = base.ParseSQL(SQL, Params, ReplaceAll, RenamePrefix);
            }
            else
            {
                Result = SQL;
            }
            if (FScanParams && Params != null)
            {
                Params.Clear();
                Tokenizer = new TOraParser(SQL);
                Tokenizer.DecSeparator = '.';
                Tokenizer.OmitBlank = true;
                Tokenizer.OmitComment = true;
                Found = new TStringList();
                Found.Sorted = true;
                try
                {
                    Tokenizer.ToBegin();
                    do
                    {
                        Token = Tokenizer.GetNext(out P);
                        // A 1003 token read at the top of the loop, or a 1022 token read anywhere,
                        // ends the scan by setting Token to 0.
                        if ((Token == 1003 || Token == 1022))
                        {
                            Token = 0;
                        }
                        while (Token != 0 && Token != 3)
                        {
                            Token = Tokenizer.GetNext(out P);
                            if ((Token == 1022))
                            {
                                Token = 0;
                            }
                        }
                        if ((Token == 3))
                        {
                            Token = Tokenizer.GetNext(out P);
                            if ((Token == -103 || Token == -105 || Token >= 100))
                            {
                                if ((Found.IndexOf(P) < 0))
                                {
                                    TOraParamDesc LocalParam;
                                    LocalParam = new TOraParamDesc();
                                    LocalParam.FOwner = this;
                                    LocalParam.SetName(P);
                                    Params.Add(LocalParam);
                                    Found.Add(P);
                                }
                            }
                        }
                    }
                    while (Token != 0);
                }
                finally
                {
                    Found.Free();
                    Tokenizer.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// Builds an anonymous PL/SQL block that calls the stored procedure Name, stores it in FSQL
        /// and FUserSQL, and returns it. With NeedDescribe, InitProcParams first fills the
        /// parameters from the parsed PackName and ProcNum.
        /// </summary>
        public override string CreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            string PackName = null;
            int ProcNum = 0;
            string Result;
            OraSqlInfo.ParseSPName(OraSqlInfo.OraSqlInfoFactory.Instance, Name, ref PackName, ref ProcNum);
            if (NeedDescribe)
            {
                InitProcParams(PackName, ProcNum);
            }
            ParamDeclarationEntry LocalSQL = default(ParamDeclarationEntry);
            TOraParamDesc CallParam;
            int i;
            TOraParamDesc LocalParam = FindResultParam(this);
            LocalSQL.PassByName = false;
            bool found =
                false;
            // Scans from the last parameter back to choose between positional and named passing.
            // Parameters left out at the end do no harm, but one left out before a passed
            // parameter forces named passing. For example, A passed, B omitted and C passed give
            // "A => :A, C => :C", where a positional call would put :C in B's place.
            for (i = FParams.Count - 1; i >= 0; i--)
            {
                CallParam = (TOraParamDesc)FParams[i];
                if (!NeedBindParam(CallParam))
                {
                    if (!found)
                    {
                        continue;
                    }
                    LocalSQL.PassByName = true;
                    break;
                }
                else if ((!(CallParam == LocalParam)))
                {
                    found = true;
                }
            }
            Result = "begin\r\n";
            Result += "  ";
            LocalSQL.DeclSt = "";
            LocalSQL.OutSt = "";
            // Example: a function F with result R, bound input A and output B of data type 10
            // yields "declare v_B boolean; begin :R := F(:A, v_B); :B :=
            // sys.DIUTIL.BOOL_TO_INT(v_B); end;", spread over separate lines.
            if ((LocalParam != null))
            {
                Result += BuildParamRef(ref LocalSQL, LocalParam) + " := ";
            }
            Result += PackName;
            found = false;
            for (i = 0; (i <= FParams.Count - 1); i++)
            {
                CallParam = (TOraParamDesc)FParams[i];
                if (((CallParam != LocalParam) && NeedBindParam(CallParam)))
                {
                    if (!found)
                    {
                        Result += "(";
                    }
                    else
                    {
                        Result += ", ";
                    }
                    Result += BuildParamRef(ref LocalSQL, CallParam);
                    found = true;
                }
            }
            if (found)
            {
                Result += ")";
            }
            Result = Result + ";" + "\r\n";
            if (!string.IsNullOrEmpty(LocalSQL.DeclSt))
            {
                Result = "declare\r\n" + LocalSQL.DeclSt + Result;
            }
            if (!string.IsNullOrEmpty(LocalSQL.OutSt))
            {
                Result += LocalSQL.OutSt;
            }
            Result += "end;";
            // Unless result parameters are enabled, the function result becomes an output
            // parameter marked with FIsResult.
            if (LocalParam != null && LocalParam.ParamType == TParamDirection.pdResult && !FUseResultParams)
            {
                LocalParam.ParamType = TParamDirection.pdOutput;
                LocalParam.FIsResult = true;
            }
            FSQL = Result;
            FUserSQL = Result;
            return Result;
        }

        /// <summary>
        /// A parameter is left out of the call only when it is an unbound input parameter and
        /// either has a default or FCheckParamHasDefault is off. Any output, in/out or result
        /// parameter, and any bound one, is always passed.
        /// </summary>
        public bool NeedBindParam(TOraParamDesc Param)
        {
            bool Result = !(!Param.GetIsBound() && (!FCheckParamHasDefault || Param.FHasDefault) && Param.ParamType == TParamDirection.pdInput);
            return Result;
        }

        public bool GetFieldDesc(int FieldNo, ref TFieldDesc Field, bool LongString, bool FlatBuffer)
        {
            bool Result;
            if (FOCICallStyle == TOCICallStyle.OCI73)
            {
                Result = GetFieldDesc7(FieldNo, ref Field, LongString, FlatBuffer);
            }
            else if (FOCICallStyle == TOCICallStyle.OCI80)
            {
                Result = GetFieldDesc8(FieldNo, ref Field, LongString, FlatBuffer);
            }
            else
            {
                Result = false;
                CheckOCI();
            }
            return Result;
        }

        /// <summary>
        /// Fetches Rows rows through the implementation for the call style. Under OCI 8 a cursor
        /// that is not yet executing is executed and fetched in one call, and in that case
        /// csExecuteFetchAll counts as fetching all. Afterwards a state below csFetching is raised
        /// to csFetching or csFetchingAll; this relies on the declaration order of TCursorState.
        /// </summary>
        public ushort InternalFetch(ushort Rows, int Orientation = 2, int Offset = 0)
        {
            bool WasFetchingAll;
            ushort Result;
            WasFetchingAll = (GetCursorState() == TCursorState.csFetchingAll);
            CheckActive();
            if (FOCICallStyle == TOCICallStyle.OCI73)
            {
                Result = InternalFetch7(Rows);
            }
            else if (FOCICallStyle == TOCICallStyle.OCI80)
            {
                if (GetCursorState() < TCursorState.csExecuting)
                {
                    WasFetchingAll = (GetCursorState() == TCursorState.csExecuteFetchAll);
                    Result = InternalExecuteFetch8(Rows);
                }
                else
                {
                    Result = InternalFetch8(Rows, Orientation, Offset);
                }
            }
            else
            {
                Result = 0;
                CheckOCI();
            }
            if (GetCursorState() < TCursorState.csFetching)
            {
                if ((WasFetchingAll))
                {
                    SetCursorState(TCursorState.csFetchingAll);
                }
                else
                {
                    SetCursorState(TCursorState.csFetching);
                }
            }
            return Result;
        }

        /// <summary>
        /// Same state rule as InternalFetch, without the fetch-all distinction.
        /// </summary>
        public int InternalFetchPiece(int Orientation = 2, int Offset = 0)
        {
            int Result;
            CheckActive();
            if (FOCICallStyle == TOCICallStyle.OCI73)
            {
                Result = InternalFetchPiece7();
            }
            else if (FOCICallStyle == TOCICallStyle.OCI80)
            {
                Result = InternalFetchPiece8(Orientation, Offset);
            }
            else
            {
                Result = 0;
                CheckOCI();
            }
            if (GetCursorState() < TCursorState.csFetching)
            {
                SetCursorState(TCursorState.csFetching);
            }
            return Result;
        }

        /// <summary>
        /// True while the command works on its own cursor rather than on another cursor assigned to
        /// FCursorRef.
        /// </summary>
        public bool NativeCursor()
        {
            bool Result = FCursorRef == FCursor;
            return Result;
        }

        /// <summary>
        /// Raises SNotRows when the statement returns no rows.
        /// </summary>
        public void CheckRowsReturn()
        {
            if (!RowsReturn())
            {
                RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNotRows"));
            }
        }

        /// <summary>
        /// Each added parameter is a TOraParamDesc owned by this command and appended at the end;
        /// CallbackInBind, SetArrayLength and GetParam cast every parameter to TOraParamDesc.
        /// </summary>
        public override TParamDesc AddParam()
        {
            var Result = default(TParamDesc);
            TOraParamDesc LocalParam;
            LocalParam = new TOraParamDesc();
            LocalParam.FOwner = this;
            Result = LocalParam;
            FParams.Add(Result);
            return Result;
        }

        public TOraParamDesc GetParam(int Index)
        {
            TOraParamDesc Result = (TOraParamDesc)FParams[Index];
            return Result;
        }

        /// <summary>
        /// Busy waits on hBusy with no time limit and Release frees it; both do nothing unless
        /// FNonBlocking is set.
        /// </summary>
        public void Busy()
        {
            if (FNonBlocking)
            {
                Windows.WaitForSingleObject(hBusy, uint.MaxValue);
            }
        }

        public void Release()
        {
            if (FNonBlocking)
            {
                Windows.ReleaseMutex(hBusy);
            }
        }

        /// <summary>
        /// Closes the cursor through Finish before the base class unprepares.
        /// </summary>
        public override void Unprepare()
        {
            Finish();
            base.Unprepare();
        }

        /// <summary>
        /// Prepared means any state from csPrepared onward, so executing and fetching cursors also
        /// count as prepared.
        /// </summary>
        public override bool GetPrepared()
        {
            bool Result = GetCursorState() >= TCursorState.csPrepared;
            return Result;
        }

        public override TCRCursor GetCursor()
        {
            TCRCursor Result = FCursorRef;
            return Result;
        }

        /// <summary>
        /// Walks the parameters of data type 32 in order and returns the first cursor after the
        /// current one that can still fetch. Returns null when the current cursor is not among them
        /// or no later cursor can fetch.
        /// </summary>
        public TOraCursor GetNextCursor()
        {
            TOraParamDesc Param;
            int i;
            TOraCursor Cursor;
            bool found =
                false;
            for (i = 0; (i <= FParams.Count - 1); i++)
            {
                Param = (TOraParamDesc)FParams[i];
                if (Param.GetDataType() == 32)
                {
                    Cursor = Param.GetAsCursor();
                    if ((!found))
                    {
                        if ((Cursor == FCursorRef))
                        {
                            found = true;
                        }
                    }
                    else if ((Cursor.CanFetch()))
                    {
                        return Cursor;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A change of style finishes an active cursor first, then copies the new style to the
        /// current cursor.
        /// </summary>
        public void SetOCICallStyle(TOCICallStyle Value)
        {
            if ((Value != FOCICallStyle))
            {
                if ((GetActive()))
                {
                    Finish();
                }
                FOCICallStyle = Value;
                FCursorRef.FOCICallStyle = FOCICallStyle;
            }
        }

        public int GetSQLType()
        {
            int Result = FLastSQLType;
            return Result;
        }

        /// <summary>
        /// prScrollable goes to the current cursor, FCursorRef, but prPrefetchRows goes to the
        /// command's own FCursor. prBCDPrecision and prFmtBCDPrecision take a string that
        /// GetPrecAndScale parses into precision and scale together.
        /// </summary>
        public override bool SetProp(int Prop, object Value)
        {
            bool Result;
            switch (Prop)
            {
                case prFieldsAsString:
                    FFieldsAsString = Convert.ToBoolean(Value);
                    break;
                case prNonBlocking:
                    FNonBlocking = Convert.ToBoolean(Value);
                    break;
                case prCacheLobs:
                    FCacheLobs = Convert.ToBoolean(Value);
                    break;
                case prScrollable:
                    FCursorRef.FScrollable = Convert.ToBoolean(Value);
                    break;
                case prStoreRowId:
                    FStoreRowId = Convert.ToBoolean(Value);
                    break;
                case prRawAsString:
                    FRawAsString = Convert.ToBoolean(Value);
                    break;
                case prNumberAsString:
                    FNumberAsString = Convert.ToBoolean(Value);
                    break;
                case prIntegerPrecision:
                    FIntegerPrecision = Convert.ToInt32(Value);
                    break;
                case prFloatPrecision:
                    FFloatPrecision = Convert.ToInt32(Value);
                    break;
                case prTemporaryLobUpdate:
                    FTemporaryLobUpdate = Convert.ToBoolean(Value);
                    break;
                case prStatementCache:
                    FStatementCache = Convert.ToBoolean(Value);
                    break;
                case prPrefetchRows:
                    FCursor.FPrefetchRows = Convert.ToInt32(Value);
                    break;
                case prSmallintPrecision:
                    FSmallintPrecision = Convert.ToInt32(Value);
                    break;
                case prLargeintPrecision:
                    FLargeIntPrecision = Convert.ToInt32(Value);
                    break;
                case prBCDPrecision:
                    Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Convert.ToString(Value), ref FBCDPrecision, ref FBCDScale);
                    break;
                case prFmtBCDPrecision:
                    Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Convert.ToString(Value), ref FFmtBCDPrecision, ref FFmtBCDScale);
                    break;
                case prCheckParamHasDefault:
                    FCheckParamHasDefault = Convert.ToBoolean(Value);
                    break;
                case prUseResultParams:
                    FUseResultParams = Convert.ToBoolean(Value);
                    break;
                case prUseDefaultDataTypes:
                    FUseDefaultDataTypes = Convert.ToBoolean(Value);
                    break;
                default:
                    Result = base.SetProp(Prop, Value);
                    return Result;
            }
            Result = true;
            return Result;
        }

        /// <summary>
        /// Only part of the settable properties can be read back here; the rest, such as the
        /// precisions, fall through to the base class.
        /// </summary>
        public override bool GetProp(int Prop, ref object Value)
        {
            bool Result;
            switch (Prop)
            {
                case prSQLType:
                    Value = FSQLType;
                    break;
                case prRowsAffected:
                    if (FFetchedRows > 0)
                    {
                        Value = FFetchedRows;
                    }
                    else
                    {
                        Value = FRowsProcessed;
                    }
                    break;
                case prFieldsAsString:
                    Value = FFieldsAsString;
                    break;
                // The stored error offset is mapped through RemoveCRSymbols against the
                // right-trimmed SQL. Only the updated offset is kept; the rebuilt text is
                // discarded.
                case prErrorOffset:
                    int Offset;
                    Offset = FErrorOffset;
                    RemoveCRSymbols(SysUtils.TrimRight(FSQL), ref Offset);
                    Value = Offset;
                    break;
                case prCacheLobs:
                    Value = FCacheLobs;
                    break;
                case prStoreRowId:
                    Value = FStoreRowId;
                    break;
                case prRawAsString:
                    Value = FRawAsString;
                    break;
                case prNumberAsString:
                    Value = FNumberAsString;
                    break;
                case prTemporaryLobUpdate:
                    Value = FTemporaryLobUpdate;
                    break;
                default:
                    Result = base.GetProp(Prop, ref Value);
                    return Result;
            }
            Result = true;
            return Result;
        }

        [Browsable(false)]
        public TOCIChangeNotification ChangeNotification
        {
            get
            {
                return FChangeNotification;
            }
            set
            {
                FChangeNotification = value;
            }
        }

        /// <summary>
        /// Makes sure the OraClassesUni class constructor has run before the command type is used.
        /// </summary>
        static TOCICommand() { RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle); }

        /// <summary>
        /// Returns how a parameter appears in the call. A parameter of data type 10 goes through a
        /// PL/SQL boolean variable v_ plus its name. For input, in/out and unknown directions that
        /// variable is initialized with sys.DIUTIL.INT_TO_BOOL of the bind; for output, in/out,
        /// result and unknown directions it is copied back with BOOL_TO_INT after the call, through
        /// Entry.DeclSt and Entry.OutSt. Any other type is the bind itself, a colon followed by the
        /// name.
        /// </summary>
        static private string BuildParamRef(ref ParamDeclarationEntry Entry, TOraParamDesc AParamDesc)
        {
            string Result;
            switch (AParamDesc.DataType)
            {
                case 10:
                    Entry.DeclSt +=
                      "  " + "v_" + AParamDesc.Name + " boolean";
                    switch (AParamDesc.ParamType)
                    {
                        case TParamDirection.pdUnknown:
                        case TParamDirection.pdInput:
                        case TParamDirection.pdInputOutput:
                            Entry.DeclSt = Entry.DeclSt + " := " + "sys.DIUTIL.INT_TO_BOOL" + "(:" + AParamDesc.GetName() + ")" + ";" + "\r\n";
                            break;
                        default:
                            Entry.DeclSt = Entry.DeclSt + ";" + "\r\n";
                            break;
                    }
                    switch (AParamDesc.ParamType)
                    {
                        case TParamDirection.pdUnknown:
                        case TParamDirection.pdOutput:
                        case TParamDirection.pdInputOutput:
                        case TParamDirection.pdResult:
                            Entry.OutSt +=
                              "  " + ":" + AParamDesc.Name + " := " + "sys.DIUTIL.BOOL_TO_INT" + "(" + "v_" + AParamDesc.GetName() + ")" + ";" + "\r\n";
                            break;
                        default:
                            break;
                    }
                    Result =
                      "v_" + AParamDesc.Name;
                    break;
                default:
                    Result =
                      ":" + AParamDesc.Name;
                    break;
            }
            // With named passing, every argument except the result is written as name =>
            // reference.
            if (!(AParamDesc.ParamType == TParamDirection.pdResult || !Entry.PassByName))
            {
                Result = AParamDesc.Name + " => " + Result;
            }
            return Result;
        }
    }
}
