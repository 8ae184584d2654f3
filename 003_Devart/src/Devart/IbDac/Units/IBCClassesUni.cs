/*
 * Holds InterBase constants and shared static helpers: property and data-type codes, conversions
 * between TDateTime values and the day and millisecond integers kept in native buffers, BCD
 * building from scaled integers, and splitting or joining server-qualified database names. The
 * static constructor fills a window class, registers Finalization, then calls InitializeCallbacks,
 * which copies a byte block into unmanaged memory and writes into it a native pointer to
 * EventCallback. Event alerts touch two paths: EventCallback hands a result buffer to a
 * TGDSAlerterThread and signals it, and WndProc of the window made by AllocIBDACWnd invokes a
 * TGDSAlerter. Finalization frees what these steps allocated.
 */
namespace Devart.IbDac.Units {
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac.Units;
    
    public sealed partial class IBCClassesUni
    {

        /// <summary>
        /// Data-type codes for this provider, numbered in a run from 101 to 104.
        /// </summary>
        public const System.Byte dtDbKey = ((System.Byte)(101));

        public const System.Byte dtFixedChar = ((System.Byte)(102));

        public const System.Byte dtFixedWideChar = ((System.Byte)(103));

        public const System.Byte dtExtBytes = ((System.Byte)(104));

        /// <summary>
        /// Base of the provider's property identifiers; the pr constants below are numbered upward
        /// from it.
        /// </summary>
        public const System.UInt16 prGDSBase = ((System.UInt16)(1000));

        /// <summary>
        /// Character set name.
        /// </summary>
        public const System.UInt16 prCharset = ((System.UInt16)(1001));

        /// <summary>
        /// Property identifier; like every pr constant here it is a key, not a value, so only its
        /// uniqueness among the pr codes matters.
        /// </summary>
        public const System.UInt16 prUseUnicode = ((System.UInt16)(1002));

        /// <summary>
        /// SQL role.
        /// </summary>
        public const System.UInt16 prRole = ((System.UInt16)(1003));

        public const System.UInt16 prDBSQLDialect = ((System.UInt16)(1004));

        public const System.UInt16 prSQLDialect = ((System.UInt16)(1005));

        public const System.UInt16 prCharLength = ((System.UInt16)(1006));

        public const System.UInt16 prOptimizedNumerics = ((System.UInt16)(1007));

        public const System.UInt16 prEnableMemos = ((System.UInt16)(1008));

        public const System.UInt16 prAutoClose = ((System.UInt16)(1009));

        public const System.UInt16 prCursor = ((System.UInt16)(1010));

        public const System.UInt16 prPlan = ((System.UInt16)(1011));

        public const System.UInt16 prQueryRowsAffected = ((System.UInt16)(1012));

        public const System.UInt16 prParsedSQLType = ((System.UInt16)(1013));

        public const System.UInt16 prDeferredBlobRead = ((System.UInt16)(1015));

        public const System.UInt16 prStreamedBlobs = ((System.UInt16)(1016));

        public const System.UInt16 prCacheBlobs = ((System.UInt16)(1017));

        public const System.UInt16 prComplexArrayFields = ((System.UInt16)(1018));

        public const System.UInt16 prCacheArrays = ((System.UInt16)(1019));

        public const System.UInt16 prDeferredArrayRead = ((System.UInt16)(1020));

        public const System.UInt16 prBooleanDomainFields = ((System.UInt16)(1021));

        public const System.UInt16 prClientLibrary = ((System.UInt16)(1022));

        public const System.UInt16 prSimpleNumericMap = ((System.UInt16)(1023));

        /// <summary>
        /// Communication protocol.
        /// </summary>
        public const System.UInt16 prProtocol = ((System.UInt16)(1024));

        /// <summary>
        /// Count of inserted rows, which have been executed at call of method Execute or Save of the component TIBQuery.
        /// </summary>
        public const System.UInt16 prRowsInserted = ((System.UInt16)(1026));

        /// <summary>
        /// Count of rows, updated by query at call of method Execute or Save of a component (while loading this parameter
        /// in this case return 0).
        /// </summary>
        public const System.UInt16 prRowsUpdated = ((System.UInt16)(1027));

        /// <summary>
        /// Count of rows, deleted by query at call of method Execute or Save of a component (while loading this parameter
        /// in this case return 0).
        /// </summary>
        public const System.UInt16 prRowsDeleted = ((System.UInt16)(1028));

        /// <summary>
        /// Further property identifiers in the same run above prGDSBase.
        /// </summary>
        public const System.UInt16 prEnableLargeint = ((System.UInt16)(1029));

        public const System.UInt16 prInsertMode = ((System.UInt16)(1030));

        public const System.UInt16 prRowsPerBatch = ((System.UInt16)(1031));

        public const System.UInt16 prSetDomainNames = ((System.UInt16)(1032));

        /// <summary>
        /// Size of local buffer.
        /// </summary>
        public const System.UInt16 LocalBufferLen = ((System.UInt16)(1024));

        /// <summary>
        /// A larger buffer size beside LocalBufferLen, twenty times its value.
        /// </summary>
        public const System.UInt16 HugeLocalBufferLen = ((System.UInt16)(20480));

        /// <summary>
        /// Limits for event alerts: the count of events and the length of an event name.
        /// </summary>
        public const System.Byte IBC_MAX_EVENTS = ((System.Byte)(15));

        public const System.Byte IBC_MAX_EVENT_LENGTH = ((System.Byte)(64));

        /// <summary>
        /// Day offset added when a TDateTime is written as a stored date and subtracted when read
        /// back, so the two day counts differ by exactly this many days.
        /// </summary>
        private const System.Int32 DateDelta = 15018;

        /// <summary>
        /// Milliseconds in one day; converts the fractional part of a TDateTime to and from a whole
        /// millisecond count.
        /// </summary>
        private const System.Double MSecsPerDay = 86400000.0;

        /// <summary>
        /// Maximum count of use digits for numeric values of type Integer.
        /// </summary>
        public static System.Int32 IntegerPrecision = 10;

        /// <summary>
        /// Maximum count of use digits for numeric values of float.
        /// </summary>
        public static System.Int32 FloatPrecision = 16;

        /// <summary>
        /// Gets or sets a value indicating whether disables using of implicitly calling of RETURNING keyword, when buffered
        /// updates are used (CachedUpdates = True, etc.) for generation of the statements of modification. Otherwise, when
        /// do not use manual statements of modification, a TIBQuery component append RETURNING clause to the generated
        /// statements of modification with primary key, if it exists, in order to automatically update TIBQuery after
        /// modification. This parameter is for compatibility with previously written applications which executes the generated
        /// statements of modification when a BAD_SQL_STMT exception occurrences during the execution of a generated statement.
        /// </summary>
        public static System.Boolean DisableReturningKeyword = false;

        /// <summary>
        /// Handle of the helper window; zero means it has not been created, which AllocIBDACWnd and
        /// Finalization both test.
        /// </summary>
        internal static System.UInt32 hIBDACWindow = ((System.UInt32)(0));

        /// <summary>
        /// Unmanaged block that receives a copy of ISCCallbackCode and, at offset 17, the native
        /// pointer to EventCallback.
        /// </summary>
        internal static System.IntPtr ISCCallbackPtr;

        /// <summary>
        /// Keeps the EventCallback delegate reachable so the native pointer written into
        /// ISCCallbackPtr stays valid until Finalization frees it.
        /// </summary>
        internal static System.Runtime.InteropServices.GCHandle HISCCallback;

        internal static System.Byte[] ISCCallbackCode = new System.Byte[] {85, 139, 236, 139, 69, 16, 80, 102, 139, 69, 12, 80, 139, 69, 8, 80, 184, 0, 0, 0, 0, 255, 208, 93, 195};

        /// <summary>
        /// Window class shared by every helper window; it is static so the WndProc delegate in it
        /// is not collected while native code may call it.
        /// </summary>
        internal static Elrevia.Vcl.tagWNDCLASS WndClass;

        /// <summary>
        /// Created in InitializeCallbacks and freed in Finalization.
        /// </summary>
        internal static TIBCSQLInfo IBCSQLInfo;

        /// <summary>
        /// The text of a resource string of this library by its key.
        /// </summary>
        internal static System.String GetString([System.Runtime.InteropServices.In] System.String Key) {
            // The resource lookup is keyed on the IBCConstsUni type, so the keys must be resources
            // of that class.
            System.String Result = Elrevia.Delphi.Units.System.LoadResString(typeof(IBCConstsUni), Key);
            return Result;
        }

        /// <summary>
        /// Runs once before the class is first used: fills WndClass with only WndProc and the class
        /// name (hInstance is set later by AllocIBDACWnd), queues Finalization for shutdown, then
        /// prepares the event callback memory.
        /// </summary>
        static IBCClassesUni() {
            WndClass.style = ((System.UInt32)(0));
            WndClass.lpfnWndProc = new Elrevia.Vcl.TFNWndProc(WndProc);
            WndClass.cbClsExtra = 0;
            WndClass.cbWndExtra = 0;
            WndClass.hInstance = 0;
            WndClass.hIcon = ((System.UInt32)(0));
            WndClass.hCursor = ((System.UInt32)(0));
            WndClass.hbrBackground = ((System.UInt32)(0));
            WndClass.lpszMenuName = "";
            WndClass.lpszClassName = "IBDACUtilWnd";
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            InitializeCallbacks();
        }

        /// <summary>
        /// Message 1025 carries two GCHandles: wParam points to a TGDSAlerter and lParam to an
        /// InternalHelper with the event name and count. Only the lParam handle is freed here,
        /// before the alerter runs, and the helper object is freed in the finally block even if
        /// DoOnEvent throws. Any other message goes to DefWindowProc. An exception is unwrapped
        /// from RuntimeWrappedException, set as the current exception for
        /// ApplicationHandleException if that handler is assigned, then cleared, so nothing
        /// propagates out of the window procedure, which then returns 0.
        /// </summary>
        internal static int WndProc([Elrevia.Vcl.HWND] System.UInt32 hWindow, System.UInt32 Msg, System.Int32 wParam, System.Int32 lParam) {
            int result = 0;
            try {
                if (Msg == 1025) {
                    TGDSAlerter GDSAlerter = Devart.Dac.Units.MemUtils.GetGCHandleTarget(((System.IntPtr)(wParam))) as TGDSAlerter;
                    InternalHelper EventInfo = Devart.Dac.Units.MemUtils.GetGCHandleTarget(((System.IntPtr)(lParam))) as InternalHelper;
                    Devart.Dac.Units.MemUtils.FreeGCHandle(((System.IntPtr)(lParam)));
                    try {
                        GDSAlerter.DoOnEvent(EventInfo.Name, EventInfo.Count);
                    }
                    finally {
                        EventInfo.Free();
                    }
                } else { 
                    result = Elrevia.Vcl.Units.Windows.DefWindowProc(hWindow, Msg, wParam, lParam);
                }
            }
            catch (System.Exception E) {
                System.Object ExceptionObject = (E is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = ExceptionObject;
                if (((System.Object)(Elrevia.Vcl.Units.Classes.ApplicationHandleException)) != null) {
                    Elrevia.Vcl.Units.Classes.ApplicationHandleException(null);
                }
                Elrevia.Delphi.Units.System.CurrentException = null;
            }
            return result;
        }

        /// <summary>
        /// Does nothing once hIBDACWindow is nonzero. Marshals WndClass into scratch memory to
        /// obtain the native pointer of its delegate at offset 4, compares it with the procedure of
        /// any class already registered under the same name, and re-registers the class only when
        /// it is missing or differs. It then creates the window, asserts if creation fails, and
        /// sets the window's value at index -4 to that same marshaled pointer.
        /// </summary>
        public static unsafe void AllocIBDACWnd() {
            if (hIBDACWindow == 0) {
                WndClass.hInstance = Elrevia.Vcl.Units.WinUtils.HInstance();
                Elrevia.Vcl.TWndClassInfo ClassInfo;
                System.Boolean IsClass = ((System.UInt32)((System.Int32)(Elrevia.Vcl.Units.Windows.GetClassInfo(Elrevia.Vcl.Units.WinUtils.HInstance(), WndClass.lpszClassName, out ClassInfo)))) != 0;
                // Scratch buffer sized to the structure; freed in the finally block right after
                // the pointer is read.
                System.IntPtr P = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(Elrevia.Vcl.tagWNDCLASS));
                
                System.IntPtr ClassWndProc;
                try {
                    System.Runtime.InteropServices.Marshal.StructureToPtr(((System.Object)(WndClass)), P, false);
                    ClassWndProc = System.Runtime.InteropServices.Marshal.ReadIntPtr(P, 4);
                }
                finally {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(P);
                }
                if (!IsClass || (ClassInfo.lpfnWndProc != ClassWndProc)) {
                    if (IsClass) {
                        Elrevia.Vcl.Units.Windows.UnregisterClass(WndClass.lpszClassName, Elrevia.Vcl.Units.WinUtils.HInstance());
                    }
                    hIBDACWindow = Elrevia.Vcl.Units.Windows.RegisterClass(ref WndClass);
                }
                hIBDACWindow = Elrevia.Vcl.Units.Windows.CreateWindowEx(((System.UInt32)(128)), "IBDACUtilWnd", "", ((System.UInt32)(2147483648)), ((System.Int32)(0)), ((System.Int32)(0)), ((System.Int32)(0)), ((System.Int32)(0)), ((System.UInt32)(0)), ((System.UInt32)(0)), Elrevia.Vcl.Units.WinUtils.HInstance(), System.IntPtr.Zero);
                if (hIBDACWindow == 0) {
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCClasses.pas", 1257);
                }
                Elrevia.Vcl.Units.Windows.SetWindowLong(hIBDACWindow, -4, ((System.Int32)(ClassWndProc)));
            }
        }

        /// <summary>
        /// P is a GCHandle to the alerter thread; a zero P is ignored. The thread's buffer is
        /// updated before its signal is set, so a waiter woken by the signal sees the new data.
        /// </summary>
        internal static void EventCallback(System.IntPtr P, System.Int16 Length, System.IntPtr Updated) {
            if (P != System.IntPtr.Zero) {
                TGDSAlerterThread Thread = Devart.Dac.Units.MemUtils.GetGCHandleTarget(P) as TGDSAlerterThread;
                Thread.UpdateResultBuffer(Length, Updated);
                Thread.FSignal.SetEvent();
            }
        }

        /// <summary>
        /// Returns result of interchanging bytes (reversing) in word.
        /// </summary>
        public static System.UInt16 Reverse2(System.UInt16 Value) {
            // Swaps the two bytes using x = low XOR high: XOR-ing x into the low byte leaves high,
            // and into the high byte leaves low. Example: 0x1234 gives x = 0x26, and 0x1234 ^
            // 0x0026 ^ 0x2600 = 0x3412.
            System.UInt16 result = ((System.UInt16)(Value ^ ((System.Byte)(Value ^ (Value >> 8)) ^ ((System.UInt32)((System.Byte)(Value ^ (Value >> 8))) << 8))));
            return result;
        }

        /// <summary>
        /// Returns result of interchanging bytes (reversing) in integer.
        /// </summary>
        public static System.UInt32 Reverse4(System.UInt32 Value) {
            // Moves each byte to the mirrored position, e.g. 0x11223344 becomes 0x44332211.
            System.UInt32 result = ((System.UInt32)((((System.UInt32)((System.Byte)(Value))) << 24) | (((System.UInt32)((System.Byte)((Value >> 8)))) << 16) | (((System.UInt32)((System.Byte)((Value >> 16)))) << 8) | (System.Byte)((Value >> 24))));
            return result;
        }

        /// <summary>
        /// Size in bytes of a descriptor block holding n entries: a fixed size for the first entry
        /// plus a per-entry step for each further one, with different sizes for vtGDS7. Example: n
        /// = 3 with vtGDS7 gives 320 + 2 * 300 = 920; otherwise 172 + 2 * 152 = 476.
        /// </summary>
        public static System.Int32 XSQLDA_LENGTH(System.Int32 n, TXSQLVARType XSQLVARType) {
            System.Int32 result;
            if (XSQLVARType == TXSQLVARType.vtGDS7) {
                result = 320 + ((n - 1) * 300);
            } else { 
                result = 172 + ((n - 1) * 152);
            }
            return result;
        }

        /// <summary>
        /// Converts a DateTime type record to SQL_TIMESTAMP.
        /// </summary>
        public static void DateTimeToSQLTimeStamp(Elrevia.Delphi.TDateTime DateTime, System.IntPtr Buf) {
            // Writes two Int32 values: the day number at offset 0 and the time of day in
            // milliseconds at offset 4. The absolute value of the fraction keeps the time positive
            // for dates before day zero. Example: -1.25 gives day -1 + 15018 = 15017 and time 0.25
            // * 86400000 = 21600000.
            System.Int32 SQLDate = (System.Int32)(Elrevia.Delphi.TDateTime.op_Trunc(DateTime) + DateDelta);
            System.Int32 SQLTime = (System.Int32)checked((System.Int64)System.Math.Round(System.Math.Abs(Elrevia.Delphi.Units.System.Frac(((System.Double)(DateTime))))*MSecsPerDay));
            System.Runtime.InteropServices.Marshal.WriteInt32(Buf, SQLDate);
            System.Runtime.InteropServices.Marshal.WriteInt32(Buf, 4, SQLTime);
        }

        /// <summary>
        /// Converts a DateTime type record to SQL_DATE.
        /// </summary>
        public static void DateTimeToSQLDate(Elrevia.Delphi.TDateTime DateTime, System.IntPtr Buf) {
            // Only the whole-day part is stored; the time of day is dropped.
            System.Int32 SQLDate = (System.Int32)(Elrevia.Delphi.TDateTime.op_Trunc(DateTime) + DateDelta);
            System.Runtime.InteropServices.Marshal.WriteInt32(Buf, SQLDate);
        }

        /// <summary>
        /// Converts a DateTime type record to SQL_TIME.
        /// </summary>
        public static void DateTimeToSQLTime(Elrevia.Delphi.TDateTime DateTime, System.IntPtr Buf) {
            // Only the fractional part is stored, e.g. 0.5 gives 43200000 milliseconds; the day is
            // dropped.
            System.Int32 SQLTime = (System.Int32)checked((System.Int64)System.Math.Round(System.Math.Abs(Elrevia.Delphi.Units.System.Frac(((System.Double)(DateTime))))*MSecsPerDay));
            System.Runtime.InteropServices.Marshal.WriteInt32(Buf, SQLTime);
        }

        /// <summary>
        /// Converts columns SQL_TIMESTAMP to a DateTime type record.
        /// </summary>
        public static void SQLTimeStampToDateTime(System.IntPtr ib_date, System.IntPtr Buf) {
            // Reverses DateTimeToSQLTimeStamp: removes the day offset and turns milliseconds back
            // into a fraction of a day.
            Elrevia.Delphi.TDateTime Date = ((Elrevia.Delphi.TDateTime )(System.Runtime.InteropServices.Marshal.ReadInt32(ib_date) - DateDelta));
            Elrevia.Delphi.TDateTime Time = ((Elrevia.Delphi.TDateTime )((System.Runtime.InteropServices.Marshal.ReadInt32(ib_date, 4)) / MSecsPerDay));
            Elrevia.Delphi.TDateTime DateTime;
            // For a negative day the time is subtracted because it was stored as a positive value,
            // e.g. day -1 with 0.25 gives -1.25, matching the example written above.
            if (Date < ((Elrevia.Delphi.TDateTime )(0))) {
                DateTime = (Date - Time);
            } else { 
                DateTime = (Date + Time);
            }
            // The result goes into Buf as the 8-byte bit pattern of the double.
            System.Runtime.InteropServices.Marshal.WriteInt64(Buf, System.BitConverter.DoubleToInt64Bits(((System.Double)(DateTime))));
        }

        /// <summary>
        /// Converts columns SQL_DATE to a DateTime type record.
        /// </summary>
        public static void SQLDateToDateTime(System.IntPtr ib_date, System.IntPtr Buf) {
            Elrevia.Delphi.TDateTime DateTime = ((Elrevia.Delphi.TDateTime )(System.Runtime.InteropServices.Marshal.ReadInt32(ib_date) - DateDelta));
            System.Runtime.InteropServices.Marshal.WriteInt64(Buf, System.BitConverter.DoubleToInt64Bits(((System.Double)(DateTime))));
        }

        /// <summary>
        /// Converts columns SQL_TIME to a DateTime type record.
        /// </summary>
        public static void SQLTimeToDateTime(System.IntPtr ib_time, System.IntPtr Buf) {
            // Example: 43200000 milliseconds gives 0.5, which is noon with day zero.
            Elrevia.Delphi.TDateTime DateTime = ((Elrevia.Delphi.TDateTime )(System.Runtime.InteropServices.Marshal.ReadInt32(ib_time) / MSecsPerDay));
            System.Runtime.InteropServices.Marshal.WriteInt64(Buf, System.BitConverter.DoubleToInt64Bits(((System.Double)(DateTime))));
        }

        /// <summary>
        /// Builds a decimal string from a scaled integer and parses it into a TBcd. When the digits
        /// are no more than Scale and the value is nonzero, the string is padded as 0, separator,
        /// leading zeros, then the digits; otherwise the plain digits are parsed. Zero always takes
        /// the plain path and becomes "0".
        /// </summary>
        public static Elrevia.Vcl.TBcd DBDecimalToBcd(System.Int64 Value, System.Int32 Scale) {
            System.Int32 I = default(System.Int32);
            System.Int32 J = default(System.Int32);
            System.Int32 Len = default(System.Int32);
            System.Boolean Neg = default(System.Boolean);
            Elrevia.Vcl.TBcd Result = default(Elrevia.Vcl.TBcd);
            Result.__Initialize__();
            if (Value < 0) {
                Value = -Value;
                Neg = true;
            } else { 
                Neg = false;
            }
            System.String S = Elrevia.Vcl.Units.SysUtils.IntToStr(Value);
            Len = ((S == null) ? 0 : S.Length);
            System.String Buf = default(System.String);
            if (((Len <= Scale)) && (Value != 0)) {
                // Example: Value 5, Scale 3 gives S = "5", Len 1 and a five-character buffer:
                // position 2 gets the separator, positions up to Scale - Len + 2 = 4 get '0', and
                // position 5 gets '5', giving 0.005.
                Buf = new System.String(' ', Scale + 2);
                J = Scale + 2;
                for (I = 1; I <= J; I++) {
                    if (I == 2) {
                        Elrevia.Delphi.Units.System.SetChar(ref Buf, I - 1, Elrevia.Vcl.Units.SysUtils.DecimalSeparator[0]);
                    } else { 
                        if (I > (Scale - Len + 2)) {
                            Elrevia.Delphi.Units.System.SetChar(ref Buf, I - 1, S[I - (Scale - Len + 2) - 1]);
                        } else { 
                            Elrevia.Delphi.Units.System.SetChar(ref Buf, I - 1, '0');
                        }
                    }
                }
            } else { 
                Buf = S;
            }
            if (Neg) {
                Buf = "-" + Buf;
            }
            Result = Elrevia.Vcl.Units.FMTBcd.StrToBcd(Buf);
            Result.CloneFraction();
            // When the digits reach or exceed the scale, the scale is ORed into the
            // sign-and-places byte of the BCD so the parsed digits carry Scale decimal places,
            // e.g. 12345 with Scale 2 is marked with 2 places. With Len equal to Scale both this
            // step and the padding above apply.
            if ((Len >= Scale) && (Scale > 0)) {
                System.Byte[] Arr = Elrevia.Vcl.TBcd.ToBytes(Result);
                Arr[1] = ((System.Byte)(Result.SignSpecialPlaces | Scale));
                Result = Elrevia.Vcl.TBcd.FromBytes(Arr);
                Result.CloneFraction();
            }
            return Result;
        }

        /// <summary>
        /// Returns the 1-based position where the file name starts in a connection string, or -1
        /// for a plain local name. "srv@db" gives 5; "\\srv\c\db" gives 7, the character after the
        /// first backslash that follows the host; "srv:C:\db" gives 5. A colon followed directly by
        /// a backslash, as in "C:\db", is taken as a drive letter and gives -1.
        /// </summary>
        public static System.Int32 GetDBNamePos([System.Runtime.InteropServices.In] System.String Database) {
            System.Int32 Result = Elrevia.Delphi.Units.System.Pos("@", Database);
            if (Result > 0) {
                Result++;
            } else { 
                // The double-backslash form is recognised only at the start of the string;
                // elsewhere the colon test below decides.
                Result = Elrevia.Delphi.Units.System.Pos("\\\\", Database);
                if (Result == 1) {
                    Result = Elrevia.Delphi.Units.System.Pos("\\", Elrevia.Delphi.Units.System.Copy(Database, 3, int.MaxValue)) + 3;
                } else { 
                    Result = Elrevia.Delphi.Units.System.Pos(":", Database);
                    if ((Result > 0) && (((Database == null) ? 0 : Database.Length) > (Result + 1)) && (Database[Result + 1 - 1] != '\\')) {
                        Result++;
                    } else { 
                        Result = -1;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Builds the inverse of ParseDatabaseName: an empty Host gives just FileName, and each
        /// protocol adds its own separator, e.g. TCP with "srv" and "C:\db" gives "srv:C:\db". A
        /// protocol other than the three listed adds no prefix.
        /// </summary>
        public static System.String GetFullDatabaseName([System.Runtime.InteropServices.In] System.String Host, _TIBCProtocol Protocol, [System.Runtime.InteropServices.In] System.String FileName) {
            System.String Result = "";
            if (Elrevia.Delphi.Units.System.CompareStr(Host, "") != 0) {
                switch (Protocol) {
                    case _TIBCProtocol._TCP:
                      {
                        Result = Host + ":";
                        break;
                      }
                    case _TIBCProtocol._NetBEUI:
                      {
                        Result = "\\\\" + Host + "\\";
                        break;
                      }
                    case _TIBCProtocol._SPX:
                      {
                        Result = Host + "@";
                        break;
                      }
                }
            }
            Result = Result + FileName;
            return Result;
        }

        /// <summary>
        /// Splits a connection string using GetDBNamePos; the character just before the file name
        /// decides the protocol. Example: "srv:C:\db" has position 5, the character before is ':',
        /// so Host is "srv" and FileName "C:\db"; "\\srv\c\db" gives Host "srv" from the third
        /// character onward.
        /// </summary>
        public static void ParseDatabaseName([System.Runtime.InteropServices.In] System.String Database, ref System.String Host, ref _TIBCProtocol Protocol, ref System.String FileName) {
            System.Int32 Pos = GetDBNamePos(Database);
            if (Pos > 0) {
                switch (Database[Pos - 1 - 1]) {
                    case '@':
                      {
                        Protocol = _TIBCProtocol._SPX;
                        Host = Elrevia.Delphi.Units.System.Copy(Database, 1, Pos - 2);
                        break;
                      }
                    case ':':
                      {
                        Protocol = _TIBCProtocol._TCP;
                        Host = Elrevia.Delphi.Units.System.Copy(Database, 1, Pos - 2);
                        break;
                      }
                    case '\\':
                      {
                        Protocol = _TIBCProtocol._NetBEUI;
                        Host = Elrevia.Delphi.Units.System.Copy(Database, 3, Pos - 4);
                        break;
                      }
                }
                FileName = Elrevia.Delphi.Units.System.Copy(Database, Pos, int.MaxValue);
            } else { 
                // Without a server part the whole string is the file name and the protocol
                // defaults to TCP.
                Host = "";
                Protocol = _TIBCProtocol._TCP;
                FileName = Database;
            }
        }

        /// <summary>
        /// Registered by the static constructor to run at shutdown. The delegate handle is freed
        /// before the unmanaged block holding the pointer to it, and the window is destroyed only
        /// if it was created.
        /// </summary>
        public static void Finalization() {
            try {
                IBCSQLInfo.Free();
                if (hIBDACWindow != 0) {
                    Elrevia.Vcl.Units.Windows.DestroyWindow(hIBDACWindow);
                }
                HISCCallback.Free();
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ISCCallbackPtr);
            }
            finally {
            }
        }

        /// <summary>
        /// Copies the 25 bytes of ISCCallbackCode into unmanaged memory, marshals a CallbackHolder
        /// whose delegate field becomes a native function pointer, and writes that pointer into the
        /// copy at offset 17. The delegate is held by a GCHandle so the pointer stays valid; the
        /// 20-byte scratch block is freed whatever happens.
        /// </summary>
        public static void InitializeCallbacks() {
            IBCSQLInfo = new TIBCSQLInfo(null);
            ISCCallbackPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(25);
            System.Runtime.InteropServices.Marshal.Copy(ISCCallbackCode, 0, ISCCallbackPtr, 25);
            CallbackHolder Holder = default(CallbackHolder);
            System.IntPtr temp = System.Runtime.InteropServices.Marshal.AllocHGlobal(20);
            try {
                Holder.Ptr = new Devart.IbDac.TISC_CALLBACK(EventCallback);
                HISCCallback = System.Runtime.InteropServices.GCHandle.Alloc(Holder.Ptr, System.Runtime.InteropServices.GCHandleType.Normal);
                System.Runtime.InteropServices.Marshal.StructureToPtr(((System.Object)(Holder)), temp, false);
                System.Runtime.InteropServices.Marshal.WriteIntPtr(ISCCallbackPtr, 17, System.Runtime.InteropServices.Marshal.ReadIntPtr(temp));
            }
            finally {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(temp);
            }
        }
    }
}
