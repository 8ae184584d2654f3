/*
 * Provides static support for the OCI layer: type and property code constants, global defaults,
 * conversion helpers and process-wide native setup. The static constructor fills defaults and the
 * window class, builds five byte arrays, registers Finalization and then calls
 * InitializeCallbacks. InitializeCallbacks copies each array into unmanaged memory and writes a
 * managed delegate's native pointer into it, and Finalization later frees those blocks, the
 * handles and the helper window. The row-id helpers build either a dotted hex string or an
 * 18-character base64-alphabet string through Shift, Reverse2, Reverse4 and BytesTo64BaseString.
 * Date helpers convert between a 7-byte date buffer, TDateTime and milliseconds, and parsers
 * handle names, precision text and connect strings.
 */
using System;
using Acme.Odac;
using System.Runtime.InteropServices;

namespace Devart.Odac.Units
{

    public sealed partial class OraClasses
    {
        public const byte dtRowId = 100;
        public const byte dtOraBlob = 102;
        public const byte dtOraClob = 103;
        public const byte dtBFILE = 104;
        public const byte dtCFILE = 105;
        public const byte dtLabel = 106;
        public const byte dtFixedChar = 107;
        public const byte dtUndefined = 108;
        public const byte dtTimeStamp = 109;
        public const byte dtTimeStampTZ = 110;
        public const byte dtTimeStampLTZ = 111;
        public const byte dtIntervalYM = 112;
        public const byte dtIntervalDS = 113;
        public const byte dtURowId = 114;
        public const byte dtNumber = 115;
        public const byte dtXML = 116;
        public const byte dtFixedWideChar = 117;
        public const byte dtBFloat = 118;
        public const byte dtBDouble = 119;
        public const byte dtNString = 120;
        public const byte dtNWideString = 121;
        public const byte dtNClob = 122;
        public const byte dtWideOraClob = 123;
        /// <summary>
        /// dtBLOBLocator and dtCLOBLocator reuse 102 and 103, so they equal dtOraBlob and dtOraClob
        /// and cannot be told apart by value in a comparison or switch.
        /// </summary>
        public const byte dtBLOBLocator = 102;
        public const byte dtCLOBLocator = 103;
        /// <summary>
        /// Property codes run from prOCIBase at 1000 up to 1066, and 1005 has no constant in this
        /// list.
        /// </summary>
        public const ushort prOCIBase = 1000;
        public const ushort prNonBlocking = 1001;
        public const ushort prThreadSafety = 1002;
        public const ushort prAutoClose = 1003;
        public const ushort prErrorOffset = 1004;
        public const ushort prDateFormat = 1006;
        public const ushort prDeferredLobRead = 1007;
        public const ushort prConnectMode = 1008;
        public const ushort prCharLength = 1009;
        public const ushort prCacheLobs = 1010;
        public const ushort prEnableIntegers = 1011;
        public const ushort prInternalName = 1012;
        public const ushort prScrollableCursor = 1013;
        public const ushort prStoreRowId = 1014;
        public const ushort prCharset = 1015;
        public const ushort prDateLanguage = 1016;
        public const ushort prTimeStampFormat = 1017;
        public const ushort prTimeStampTZFormat = 1018;
        public const ushort prRawAsString = 1019;
        public const ushort prNumberAsString = 1020;
        public const ushort prNumericCharacters = 1021;
        public const ushort prEnableNumbers = 1022;
        public const ushort prUseUnicode = 1023;
        public const ushort prIntegerPrecision = 1024;
        public const ushort prFloatPrecision = 1025;
        public const ushort prTemporaryLobUpdate = 1026;
        public const ushort prDisconnectMode = 1027;
        public const ushort prInactiveTimeout = 1028;
        public const ushort prResumeTimeout = 1029;
        public const ushort prTransactionName = 1030;
        public const ushort prConnectionTimeOut = 1031;
        public const ushort prHasObjectFields = 1032;
        public const ushort prStatementCache = 1033;
        public const ushort prStatementCacheSize = 1034;
        public const ushort prEnabled = 1035;
        public const ushort prTimeout = 1036;
        public const ushort prPersistent = 1037;
        public const ushort prOperations = 1038;
        public const ushort prPrefetchRows = 1039;
        public const ushort prTransactionResume = 1040;
        public const ushort prRollbackSegment = 1041;
        public const ushort prHomeName = 1042;
        public const ushort prDirect = 1043;
        public const ushort prClientIdentifier = 1044;
        public const ushort prOptimizerMode = 1045;
        public const ushort prUseOCI7 = 1046;
        public const ushort prSchema = 1047;
        public const ushort prEnableSQLTimeStamp = 1048;
        public const ushort prIntervalAsString = 1049;
        public const ushort prSmallintPrecision = 1050;
        public const ushort prLargeintPrecision = 1051;
        public const ushort prBCDPrecision = 1052;
        public const ushort prFmtBCDPrecision = 1053;
        public const ushort prCheckParamHasDefault = 1054;
        public const ushort prUseResultParams = 1055;
        public const ushort prUseDefaultDataTypes = 1056;
        public const ushort prEnableLargeint = 1057;
        public const ushort prUnicodeEnvironment = 1058;
        public const ushort prDirectPath = 1059;
        public const ushort prEnableWideOraClob = 1060;
        public const ushort prAlerterTimeout = 1061;
        public const ushort prAlerterInterval = 1062;
        public const ushort prAlerterEventType = 1063;
        public const ushort prAlerterSelfEvents = 1064;
        public const ushort prUnicodeAsNational = 1065;
        public const ushort prQueryResultOnly = 1066;
        /// <summary>
        /// 18 is also the length BytesTo64BaseString output reaches for a full row id: 6 + 3 + 6 +
        /// 3 characters from the 4, 2, 4 and 2 byte parts.
        /// </summary>
        public const byte RowIdSize = 18;
        /// <summary>
        /// These tunable statics get their values in the static constructor, not at their
        /// declarations.
        /// </summary>
        public static int MaxBlobSize;
        public const byte MaxTransactionIdLength = 64;
        public static int SmallintPrecision;
        public static int IntegerPrecision;
        public static int LargeIntPrecision;
        public static int FloatPrecision;
        /// <summary>
        /// Both hold "precision,scale" text in the form GetPrecAndScale splits, for example "14,4"
        /// into 14 and 4.
        /// </summary>
        public static string BCDPrecision;
        public static string FmtBCDPrecision;
        public static bool EnableWideOraClob;
        public static bool RemoveCRInStringLiterals;
        public static bool UseMaxDataSize;
        public static bool NumberAsInteger;
        public static bool UseOCI7ProcDesc;
        public static bool OldTimeStampLTZRepresentation;
        /// <summary>
        /// The counter and its critical section are reset and created in InitializeCallbacks, and
        /// Finalization frees the lock.
        /// </summary>
        internal static int ActiveConnectionsCount;
        internal static Elrevia.Vcl.TCriticalSection hLockConnectCount;
        /// <summary>
        /// Zero means no helper window exists yet. AllocODACWnd tests this before creating one, and
        /// Finalization tests it before destroying one.
        /// </summary>
        internal static uint hODACWindow;
        /// <summary>
        /// Each of these unmanaged blocks is allocated and filled from its byte template in
        /// InitializeCallbacks and released with FreeHGlobal in Finalization.
        /// </summary>
        internal static nint OCICallbackDefinePtr;
        internal static nint OCICallbackInBindPtr;
        internal static nint OCICallbackOutBindPtr;
        internal static nint OCICallbackFailoverPtr;
        internal static nint OCICallbackChangeNotifyPtr;
        /// <summary>
        /// These Normal GCHandles keep the callback delegates and the window procedure delegate
        /// reachable so the native pointers taken from them stay valid. Finalization frees all six.
        /// </summary>
        internal static GCHandle HOCICallbackDefine;
        internal static GCHandle HOCICallbackInBind;
        internal static GCHandle HOCICallbackOutBind;
        internal static GCHandle HOCICallbackFailover;
        internal static GCHandle HOCICallbackChangeNotify;
        internal static GCHandle HWndProc;
        /// <summary>
        /// The static constructor builds this window class description, and AllocODACWnd registers
        /// it under the class name "ODACUtilWnd".
        /// </summary>
        internal static Elrevia.Vcl.tagWNDCLASS WndClass;
        /// <summary>
        /// GlobalBuf starts as IntPtr.Zero, and Finalization frees it only when it is non-zero.
        /// </summary>
        internal static IntPtr GlobalBuf;
        /// <summary>
        /// These byte templates are copied verbatim into the matching *Ptr blocks, so their lengths
        /// must equal the sizes InitializeCallbacks allocates and copies.
        /// </summary>
        internal static byte[] OCICallbackDefineCode;
        internal static byte[] OCICallbackInBindCode;
        internal static byte[] OCICallbackOutBindCode;
        internal static byte[] OCICallbackFailoverCode;
        internal static byte[] OCISubscriptionNotifyCode;

        public static void OCIInit()
        {
            // This is a plain pass-through to OraCall.InitOCI, and OCIFinish below does the same
            // for FinishOCI.
            OraCall.InitOCI();
        }

        public static void OCIFinish()
        {
            OraCall.FinishOCI();
        }

        /// <summary>
        /// Drops one trailing zero byte: a non-zero value whose low byte is zero is shifted right
        /// by 8 once. For example, 0x1200 becomes 0x12 and 0x120000 becomes 0x1200, while 0x1201
        /// and 0 come back unchanged.
        /// </summary>
        internal static uint Shift(uint Value)
        {
            uint result = Value;
            if (result != 0U && (result & 255U) == 0U)
            {
                result >>= 8;
            }
            return result;
        }

        /// <summary>
        /// Returns the bytes most significant first whatever the host byte order, so 0x1234 gives
        /// {0x12, 0x34}, which is the order BytesTo64BaseString consumes.
        /// </summary>
        internal static byte[] Reverse2(ushort Value)
        {
            byte[] result = { (byte)(Value >> 8), (byte)Value };
            return result;
        }

        /// <summary>
        /// Works like Reverse2 for 32 bits, so 0x00001200 gives {0x00, 0x00, 0x12, 0x00}.
        /// </summary>
        internal static byte[] Reverse4(uint Value)
        {
            byte[] result = { (byte)(Value >> 24), (byte)(Value >> 16), (byte)(Value >> 8), (byte)Value };
            return result;
        }

        /// <summary>
        /// Encodes the first Count bytes with the base64 alphabet and no '=' padding. Shift sets
        /// how many zero bits precede the data, because the first character takes only 2 - Shift
        /// bits. With -4, 4 bytes become 36 bits or 6 characters; with -2, 2 bytes become 18 bits
        /// or 3 characters; with 0 the output is plain unpadded base64.
        /// </summary>
        internal static string BytesTo64BaseString(byte[] Bytes, int Count, int Shift)
        {
            // v counts the low bits of the current byte that do not fit the character being
            // emitted, so b >> v supplies that character's remaining high bits.
            uint v = (uint)(2 - Shift);
            // 255 is the sentinel for no leftover bits. Real leftovers never exceed 63, so a
            // pending value of 0 is valid and still gets emitted.
            byte value = 255;
            uint i = 0;
            string result = "";
            uint last = (uint)(Count - 1);
            if (last >= i)
            {
                last++;
                do
                {
                    byte b = Bytes[(int)i];
                    byte num = (byte)(b >> (int)v);
                    if (value != 255)
                    {
                        num = (byte)(num | value);
                    }
                    result += "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/"[num];
                    // This keeps the low v bits of b and moves them to the top of a 6-bit group,
                    // ready to be ORed with the next byte's high bits.
                    value = (byte)((b & 255 >> 8 - (int)v) << 6 - (int)v);
                    // When v is 6 the leftover is already a full 6-bit group, so it is emitted at
                    // once and the cycle restarts with v at 2. Trace for {0,0,0,1} with Shift -4:
                    // byte 0 gives 'A','A', bytes 1 and 2 give 'A' each, and byte 3 gives 'A' then
                    // 'B', so the result is "AAAAAB".
                    if (v == 6U)
                    {
                        result += "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/"[value];
                        value = 255;
                        v = 2U;
                    }
                    else
                    {
                        v += 2U;
                    }
                    i += 1U;
                } while (i != last);
            }
            // Flushes bits left over when the input ends, padded with zeros on the right. With
            // Shift 0 and the single byte 0xFF, '/' is followed by 'w', giving "/w".
            if (value != 255)
            {
                result += "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/"[value];
            }
            return result;
        }

        /// <summary>
        /// A zero rcs4 selects the dotted hex form: rcs7, rcs8 and rcs5 padded to 8, 4 and 4
        /// digits. Otherwise the four parts are encoded as 6 + 3 + 6 + 3 characters. Unlike
        /// RowId8ToString, Shift is applied to rcs7 and rcs8 in both forms.
        /// </summary>
        internal static string RowId7ToString(PRowId7 RowId)
        {
            string result;
            byte[] array = null;
            if (RowId.rd.rcs4 == 0U)
            {
                // Example: rcs7 0x1200, rcs8 0x0300 and rcs5 4 print as "00000012.0003.0004".
                result = Elrevia.Vcl.Units.SysUtils.IntToHex((long)((ulong)Shift(RowId.rcs7)), 8) + "." + Elrevia.Vcl.Units.SysUtils.IntToHex((long)((ulong)Shift(RowId.rcs8)), 4) + "." + Elrevia.Vcl.Units.SysUtils.IntToHex(RowId.rd.rcs5, 4);
            }
            else
            {
                // Big-endian bytes from Reverse4 and Reverse2 make each encoded group read from
                // the most significant digit down.
                array = Reverse4(RowId.rd.rcs4);
                result = BytesTo64BaseString(array, 4, -4);
                array = Reverse2(RowId.rd.rcs5);
                result += BytesTo64BaseString(array, 2, -2);
                array = Reverse4(Shift(RowId.rcs7));
                result += BytesTo64BaseString(array, 4, -4);
                array = Reverse2((ushort)Shift(RowId.rcs8));
                result += BytesTo64BaseString(array, 2, -2);
            }
            return result;
        }

        /// <summary>
        /// This produces the same two forms for PRowId8, but Shift is applied only in the hex
        /// form. A block number of 0x1200 prints as 00000012 there, yet is encoded unchanged in the
        /// 18-character form.
        /// </summary>
        internal static string RowId8ToString(PRowId8 RowId)
        {
            string result;
            byte[] array = null;
            // The hex form prints the file number last, but the 18-character form encodes it
            // second, after the object number.
            if (RowId.ridobjnum == 0U)
            {
                result = Elrevia.Vcl.Units.SysUtils.IntToHex((long)((ulong)Shift(RowId.ridblocknum)), 8) + "." + Elrevia.Vcl.Units.SysUtils.IntToHex((long)((ulong)Shift(RowId.ridslotnum)), 4) + "." + Elrevia.Vcl.Units.SysUtils.IntToHex(RowId.ridfilenum, 4);
            }
            else
            {
                array = Reverse4(RowId.ridobjnum);
                result = BytesTo64BaseString(array, 4, -4);
                array = Reverse2(RowId.ridfilenum);
                result += BytesTo64BaseString(array, 2, -2);
                array = Reverse4(RowId.ridblocknum);
                result += BytesTo64BaseString(array, 4, -4);
                array = Reverse2(RowId.ridslotnum);
                result += BytesTo64BaseString(array, 2, -2);
            }
            return result;
        }

        /// <summary>
        /// Takes the same two forms, but only the hex form reads the structure's fields. The
        /// 18-character form copies raw bytes at offsets 1, 5, 7 and 11 obtained through PtrOffset,
        /// so no Shift or byte reversal is applied and the stored byte order is encoded as it is.
        /// </summary>
        internal static string RowId81ToString(PRowid81 RowIdPtr)
        {
            string result;
            byte[] array = null;
            if (RowIdPtr.ridobjnum == 0U)
            {
                // BitConverter reads in host order, so on a little-endian host each reversed field
                // comes back byte-swapped. For example, ridblocknum 0x00001200 gives bytes
                // {00,00,12,00}, read back as 0x00120000 and printed "00120000".
                result = Elrevia.Vcl.Units.SysUtils.IntToHex(BitConverter.ToInt32(Reverse4(RowIdPtr.ridblocknum), 0), 8) + "." + Elrevia.Vcl.Units.SysUtils.IntToHex(BitConverter.ToInt16(Reverse2(RowIdPtr.ridslotnum), 0), 4) + "." + Elrevia.Vcl.Units.SysUtils.IntToHex(BitConverter.ToInt16(Reverse2(RowIdPtr.ridfilenum), 0), 4);
            }
            else
            {
                // array is still null at this point, so this block only produces a zeroed 4-byte
                // buffer; the same pattern appears in URowIdToString and both date converters.
                byte[] dst = array;
                byte[] src = new byte[4];
                if (dst != null)
                {
                    int _len_0 = dst.Length;
                    int len = _len_0;
                    if (_len_0 > 4)
                    {
                        len = 4;
                    }
                    if (len > 0)
                    {
                        Array.Copy(dst, src, len);
                    }
                }
                array = src;
                Marshal.Copy(Devart.Dac.Units.MemUtils.PtrOffset(RowIdPtr, 1), array, 0, 4);
                result = BytesTo64BaseString(array, 4, -4);
                // The 2-byte reads reuse the 4-byte buffer, and passing Count 2 makes the encoder
                // ignore its two trailing bytes.
                Marshal.Copy(Devart.Dac.Units.MemUtils.PtrOffset(RowIdPtr, 5), array, 0, 2);
                result += BytesTo64BaseString(array, 2, -2);
                Marshal.Copy(Devart.Dac.Units.MemUtils.PtrOffset(RowIdPtr, 7), array, 0, 4);
                result += BytesTo64BaseString(array, 4, -4);
                Marshal.Copy(Devart.Dac.Units.MemUtils.PtrOffset(RowIdPtr, 11), array, 0, 2);
                result += BytesTo64BaseString(array, 2, -2);
            }
            return result;
        }

        internal static string URowIdToString(PRowid81 RowIdPtr, int Length)
        {
            string result;
            byte[] array = null;
            byte[] dst = array;
            int _t = Length - 1;
            byte[] src = dst;
            int len = _t;
            if (_t < 0)
            {
                len = 0;
            }
            byte[] dst2 = new byte[len];
            byte[] src2 = dst2;
            if (_t > 0 && src != null)
            {
                int _len_0 = src.Length;
                int len2 = _len_0;
                if (_len_0 > _t)
                {
                    len2 = _t;
                }
                if (len2 > 0)
                {
                    Array.Copy(src, src2, len2);
                }
            }
            array = dst2;
            // Reads the payload starting one byte past RowIdPtr, as given by PtrOffset, into the
            // buffer just sized to Length - 1.
            Marshal.Copy(Devart.Dac.Units.MemUtils.PtrOffset(RowIdPtr, 1), array, 0, Length - 1);
            result = "*" + BytesTo64BaseString(array, Length - 1, 0);
            return result;
        }

        /// <summary>
        /// Converts along TDateTime, then time stamp, then milliseconds. A NaN or infinite result
        /// is raised as OverflowException rather than returned.
        /// </summary>
        public static double OraDateToMSecs(IntPtr Buf)
        {
            double result = (double)Elrevia.Vcl.Units.SysUtils.TimeStampToMSecs(Elrevia.Vcl.Units.SysUtils.DateTimeToTimeStamp(OraClasses.OraDateToDateTime(Buf)));
            if (double.IsNaN(result) || double.IsInfinity(result))
            {
                throw new OverflowException();
            }
            return result;
        }

        /// <summary>
        /// Reads 7 bytes: century + 100, year within century + 100, month, day, then hour, minute
        /// and second each stored plus 1. Example: {120, 124, 3, 15, 11, 31, 1} gives year (120 -
        /// 100) * 100 + 124 - 100 = 2024, March 15, 10:30:00.
        /// </summary>
        public static Elrevia.Delphi.TDateTime OraDateToDateTime(IntPtr Buf)
        {
            byte[] array = null;
            byte[] dst = array;
            byte[] src = new byte[7];
            if (dst != null)
            {
                int _len_0 = dst.Length;
                int len = _len_0;
                if (_len_0 > 7)
                {
                    len = 7;
                }
                if (len > 0)
                {
                    Array.Copy(dst, src, len);
                }
            }
            array = src;
            Marshal.Copy(Buf, array, 0, 7);
            // Math.Abs keeps the year positive when the century byte is below 100. For example,
            // bytes 99 and 50 give -1 * 100 - 50 = -150 and year 150.
            Elrevia.Delphi.TDateTime value = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)Math.Abs((array[0] - 100) * 100 + array[1] - 100), array[2], array[3]);
            Elrevia.Delphi.TDateTime time = Elrevia.Vcl.Units.SysUtils.EncodeTime((ushort)(array[4] - 1), (ushort)(array[5] - 1), (ushort)(array[6] - 1), (ushort)0);
            // TDateTime stores days before its epoch as negative numbers whose fraction still
            // counts forward from midnight, so the time is subtracted for a negative day value and
            // added otherwise.
            if (value < (Elrevia.Delphi.TDateTime)0)
            {
                value = value - time;
            }
            else
            {
                value = value + time;
            }
            return value;
        }

        /// <summary>
        /// Inverse of OraDateToDateTime: 2024-03-15 10:30:00 is written as {120, 124, 3, 15, 11,
        /// 31, 1}. Milliseconds from DecodeTime are dropped, and only 7 of the 8 local bytes reach
        /// Buf, so Buf needs room for 7.
        /// </summary>
        public static void DateTimeToOraDate(Elrevia.Delphi.TDateTime DateTime, IntPtr Buf)
        {
            ushort num = default(ushort);
            ushort num2 = default(ushort);
            ushort num3 = default(ushort);
            ushort num4 = default(ushort);
            ushort num5 = default(ushort);
            ushort num6 = default(ushort);
            ushort num7 = default(ushort);
            byte[] array = null;
            byte[] dst = array;
            byte[] src = new byte[8];
            if (dst != null)
            {
                int _len_0 = dst.Length;
                int len = _len_0;
                if (_len_0 > 8)
                {
                    len = 8;
                }
                if (len > 0)
                {
                    Array.Copy(dst, src, len);
                }
            }
            array = src;
            Elrevia.Vcl.Units.SysUtils.DecodeDate(DateTime, ref num, ref num2, ref num3);
            Elrevia.Vcl.Units.SysUtils.DecodeTime(DateTime, ref num4, ref num5, ref num6, ref num7);
            // The year is split into century and year within century, each offset by 100, so 2024
            // gives 120 and 124.
            array[0] = (byte)(num / 100 + 100);
            array[1] = (byte)(num % 100 + 100);
            array[2] = (byte)num2;
            array[3] = (byte)num3;
            // Time parts are stored plus 1, so midnight writes 1, 1, 1.
            array[4] = (byte)(num4 + 1);
            array[5] = (byte)(num5 + 1);
            array[6] = (byte)(num6 + 1);
            Marshal.Copy(array, 0, Buf, 7);
        }

        public static void MSecsToOraDate(double MSecs, IntPtr Buf)
        {
            // MSecs is rounded to a whole number before the time-stamp conversion.
            OraClasses.DateTimeToOraDate(Devart.Dac.Units.MemUtils.TimeStampToDateTime(Elrevia.Vcl.Units.SysUtils.MSecsToTimeStamp(Elrevia.Delphi.Units.System.Round(MSecs))), Buf);
        }

        public static void OraTimeStampToSQLTimeStamp(OciDateTime OraTimeStamp, ref Elrevia.Vcl.TSQLTimeStamp SQLTimeStamp)
        {
            short Year = default(short);
            byte Month = default(byte);
            byte Day = default(byte);
            byte Hour = default(byte);
            byte Minute = default(byte);
            byte Second = default(byte);
            uint Fractions = default(uint);
            // A null OciDateTime yields NullSQLTimeStamp; otherwise the date and time fields are
            // copied one by one.
            if (OraTimeStamp.IsNull)
            {
                SQLTimeStamp = Elrevia.Vcl.Units.SqlTimSt.NullSQLTimeStamp();
            }
            else
            {
                OraTimeStamp.GetDate(ref Year, ref Month, ref Day);
                SQLTimeStamp.Year = Year;
                SQLTimeStamp.Month = Month;
                SQLTimeStamp.Day = Day;
                OraTimeStamp.GetTime(ref Hour, ref Minute, ref Second, ref Fractions);
                SQLTimeStamp.Hour = Hour;
                SQLTimeStamp.Minute = Minute;
                SQLTimeStamp.Second = Second;
                // Fractions is divided by 1,000,000, and SQLTimeStampToOraTimeStamp multiplies by
                // the same factor. So 123,456,789 becomes 123 and returns as 123,000,000; the
                // lower six digits do not survive a round trip.
                SQLTimeStamp.Fractions = Fractions / 1000000U;
            }
        }

        public static void SQLTimeStampToOraTimeStamp(OciDateTime OraTimeStamp, [In] Elrevia.Vcl.TSQLTimeStamp SQLTimeStamp)
        {
            // A time stamp whose fields are all zero marks OraTimeStamp null instead of
            // constructing a value from it.
            if (SQLTimeStamp.Year == 0 && SQLTimeStamp.Month == 0 && SQLTimeStamp.Day == 0 && SQLTimeStamp.Hour == 0 && SQLTimeStamp.Minute == 0 && SQLTimeStamp.Second == 0 && SQLTimeStamp.Fractions == 0U)
            {
                OraTimeStamp.IsNull = true;
            }
            else
            {
                OraTimeStamp.Construct(SQLTimeStamp.Year, (byte)SQLTimeStamp.Month, (byte)SQLTimeStamp.Day, (byte)SQLTimeStamp.Hour, (byte)SQLTimeStamp.Minute, (byte)SQLTimeStamp.Second, SQLTimeStamp.Fractions * 1000000U, "");
            }
        }

        /// <summary>
        /// Splits at the first comma using 1-based Pos and Copy and trims each side, so "14,4"
        /// gives 14 and 4, and " 38 " gives 38 with scale 0. Non-numeric text goes straight to
        /// StrToInt, and its failure is not caught here.
        /// </summary>
        internal static void GetPrecAndScale([In] string Value, ref int Precision, ref int Scale)
        {
            int num = Elrevia.Delphi.Units.System.Pos(",", Value);
            if (num > 0)
            {
                Precision = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Value, 1, num - 1)));
                Scale = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Value, num + 1, Value.Length - num)));
                return;
            }
            Precision = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(Value));
            Scale = 0;
        }

        /// <summary>
        /// InitializeCallbacks writes this handler's delegate pointer into OCICallbackFailoverPtr.
        /// When fo_event is 1, user-defined NLS parameters are set again on the connection. If
        /// FOnFailover is assigned and sets Retry, 25410 is returned; in every other case the
        /// result is 0.
        /// </summary>
        internal static int OCICallbackFailover(IntPtr svchp, IntPtr envhp, IntPtr fo_ctx, uint fo_type, uint fo_event)
        {
            NlsParamKind nlsParam;
            // GetGCHandleTarget resolves fo_ctx, and the as-cast gives null for any target that is
            // not an OraConnection, which trips the assertion.
            OraConnection ociconnection = Devart.Dac.Units.MemUtils.GetGCHandleTarget(fo_ctx) as OraConnection;
            if (ociconnection == null)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 2179);
            }
            int result = 0;
            if (fo_event == 1U)
            {
                // The range starts at nlsDateLanguage and is bounded by the length of FNlsParams
                // rather than by the enum.
                for (nlsParam = NlsParamKind.nlsDateLanguage; (int)nlsParam < ociconnection.FNlsParams.Length; nlsParam++)
                {
                    if (ociconnection.FNlsParams[(int)nlsParam].IsUserDefined)
                    {
                        ociconnection.SetNlsParameter(ociconnection.FNlsParams[(int)nlsParam].Name, ociconnection.FNlsParams[(int)nlsParam].Value);
                    }
                }
            }
            if (ociconnection.FOnFailover != null)
            {
                bool Retry = false;
                // The handler receives fo_event before fo_type and can set Retry by reference.
                ociconnection.FOnFailover(fo_event, fo_type, ref Retry);
                if (Retry)
                {
                    result = 25410;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs only while hODACWindow is zero, so the helper window is created at most once until
        /// that field is cleared. The class is re-registered only when it is missing or was
        /// registered with a window procedure pointer other than the one WndClass carries.
        /// </summary>
        public static void AllocODACWnd()
        {
            if (OraClasses.hODACWindow == 0U)
            {
                OraClasses.WndClass.hInstance = Elrevia.Vcl.Units.WinUtils.HInstance();
                bool flag;
                Elrevia.Vcl.TWndClassInfo twndClassInfo;
                flag = ((int)Elrevia.Vcl.Units.Windows.GetClassInfo(Elrevia.Vcl.Units.WinUtils.HInstance(), OraClasses.WndClass.lpszClassName, out twndClassInfo) != 0);
                // Unmanaged scratch space for a marshalled copy of WndClass, freed in finally as
                // soon as the pointer has been read.
                IntPtr ptr2 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Elrevia.Vcl.tagWNDCLASS)));
                IntPtr ptr;
                try
                {
                    Marshal.StructureToPtr(OraClasses.WndClass, ptr2, false);
                    // The pointer at byte offset 4 is taken as the window procedure and compared
                    // with GetClassInfo's lpfnWndProc, so this depends on the marshalled field
                    // layout of tagWNDCLASS.
                    ptr = Marshal.ReadIntPtr(ptr2, 4);
                }
                finally
                {
                    Marshal.FreeHGlobal(ptr2);
                }
                if (!flag || twndClassInfo.lpfnWndProc != ptr)
                {
                    if (flag)
                    {
                        Elrevia.Vcl.Units.Windows.UnregisterClass(OraClasses.WndClass.lpszClassName, Elrevia.Vcl.Units.WinUtils.HInstance());
                    }
                    OraClasses.hODACWindow = Elrevia.Vcl.Units.Windows.RegisterClass(ref OraClasses.WndClass);
                }
                // The class name here must match WndClass.lpszClassName, which the static
                // constructor sets to "ODACUtilWnd".
                OraClasses.hODACWindow = Elrevia.Vcl.Units.Windows.CreateWindowEx(128U, "ODACUtilWnd", "", 2147483648U, 0, 0, 0, 0, 0U, 0U, Elrevia.Vcl.Units.WinUtils.HInstance(), IntPtr.Zero);
                if (OraClasses.hODACWindow <= 0U)
                {
                    Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 3835);
                }
                // Writes the same pointer read from the marshalled WndClass into the new window
                // through SetWindowLong with index -4.
                Elrevia.Vcl.Units.Windows.SetWindowLong(OraClasses.hODACWindow, -4, unchecked((int)ptr));
            }
        }

        /// <summary>
        /// Wraps each dot-separated part in double quotes by recursing on the text after the first
        /// dot, without trimming, changing case or checking for quotes already present. For
        /// example, a.b.c becomes "a"."b"."c".
        /// </summary>
        public static string QuotedOCIName(string Name)
        {
            int num = Elrevia.Delphi.Units.System.Pos(".", Name);
            string result;
            if (num > 0)
            {
                string text = Elrevia.Delphi.Units.System.Copy(Name, 1, num - 1);
                result = "\"" + text + "\"." + OraClasses.QuotedOCIName(Elrevia.Delphi.Units.System.Copy(Name, num + 1, Name.Length));
            }
            else
            {
                result = "\"" + Name + "\"";
            }
            return result;
        }

        /// <summary>
        /// True only for a string of at least two characters that both begins and ends with '"'.
        /// Null, empty and a lone quote give false.
        /// </summary>
        internal static bool IsQuotedName(string Name)
        {
            int num;
            if (Name != null && Name.Length > 1 && Name[0] == '"' && Name[Name.Length - 1] == '"')
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            return num != 0;
        }

        /// <summary>
        /// Like QuotedOCIName, but each part is trimmed, and any part IsQuotedName does not see as
        /// quoted is upper-cased and quoted; quoted parts keep their case. For example, sys . "Tab"
        /// gives "SYS"."Tab".
        /// </summary>
        public static string QuotedSQLName(string Name)
        {
            int num = Elrevia.Delphi.Units.System.Pos(".", Name);
            string result;
            if (num > 0)
            {
                string text = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Name, 1, num - 1));
                if (!OraClasses.IsQuotedName(text))
                {
                    text = "\"" + Devart.Dac.Units.CRFunctions._UpperCase(text) + "\"";
                }
                result = text + "." + OraClasses.QuotedSQLName(Elrevia.Delphi.Units.System.Copy(Name, num + 1, Name.Length));
            }
            else
            {
                result = Elrevia.Vcl.Units.SysUtils.Trim(Name);
                if (!OraClasses.IsQuotedName(result))
                {
                    result = "\"" + Devart.Dac.Units.CRFunctions._UpperCase(result) + "\"";
                }
            }
            return result;
        }

        /// <summary>
        /// Parses user/password@server AS mode, with num naming the part being read: 0 user, 1
        /// password, 2 server, 3 mode. All outputs are reset first, so a null or empty string
        /// yields empty strings and cmNormal. For example, "u/p@host:1521/svc as sysdba" gives u,
        /// p, host:1521/svc and cmSysDBA.
        /// </summary>
        public static void ParseConnectString([In] string ConnectString, ref string Username, ref string Password, ref string Server, ref ConnectionModeKind ConnectMode)
        {
            Username = "";
            Password = "";
            Server = "";
            ConnectMode = ConnectionModeKind.cmNormal;
            int length = ConnectString != null ? ConnectString.Length : 0;
            int num = 0;
            int num2 = 1;
            while (true)
            {
                // num2 is a 1-based position, which is why indexing uses [num2 - 1] and Copy calls
                // take num2 directly.
                while (num2 <= length && ConnectString[num2 - 1] == ' ')
                {
                    num2++;
                }
                if (num2 > length)
                {
                    break;
                }
                int num3 = num2;
                // A quoted token runs through its closing quote, which stays part of text. Without
                // a closing quote it runs to the end of the string.
                if (ConnectString[num2 - 1] == '"')
                {
                    num2++;
                    while (num2 <= length)
                    {
                        char c = ConnectString[num2 - 1];
                        num2++;
                        if (c == '"')
                        {
                            break;
                        }
                    }
                }
                else
                {
                    while (num2 <= length)
                    {
                        char c = ConnectString[num2 - 1];
                        // '/' and '@' end a token only while reading the user name or password, so
                        // a server part may contain '/'. A space or '"' always ends a token.
                        if (((c == '/' || c == '@') && num < 2) || c == ' ' || c == '"')
                        {
                            break;
                        }
                        num2++;
                    }
                }
                string text = Elrevia.Delphi.Units.System.Copy(ConnectString, num3, num2 - num3);
                switch (num)
                {
                    case 0:
                        Username = text;
                        break;
                    case 1:
                        // Only password and server go through UnQuote; the user name is kept
                        // exactly as scanned.
                        Password = OCISQLInfo.UnQuote(text);
                        break;
                    case 2:
                        Server = OCISQLInfo.UnQuote(text);
                        break;
                    case 3:
                        // The mode is compared after upper-casing, so "sysdba" and "SysDba" both
                        // match. Any other word raises SInvalidConnectString.
                        text = Devart.Dac.Units.CRFunctions._UpperCase(text);
                        if (text == "SYSDBA")
                        {
                            ConnectMode = ConnectionModeKind.cmSysDBA;
                        }
                        else if (text == "SYSOPER")
                        {
                            ConnectMode = ConnectionModeKind.cmSysOper;
                        }
                        else if (text == "SYSASM")
                        {
                            ConnectMode = ConnectionModeKind.cmSysASM;
                        }
                        else
                        {
                            OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(OraConsts), "Devart.Odac.OraConsts:SInvalidConnectString"));
                        }
                        break;
                }
                num3 = num2;
                while (num2 <= length && ConnectString[num2 - 1] == ' ')
                {
                    num2++;
                }
                if (num2 > length)
                {
                    break;
                }
                // After a token and its trailing spaces, '/' moves to the password only from the
                // user name, and '@' moves to the server only from user or password. AS followed
                // by a space moves to the mode; anything else ends parsing and the rest of the
                // string is ignored.
                if (num < 1 && ConnectString[num2 - 1] == '/')
                {
                    num = 1;
                }
                else if (num < 2 && ConnectString[num2 - 1] == '@')
                {
                    num = 2;
                }
                else
                {
                    // num2 <= num3 means no space came before the word, so an "as" glued to a
                    // quoted token is not taken as the keyword. Once num is 3, any further text
                    // stops the loop.
                    if (num >= 3 || num2 <= num3 || Devart.Dac.Units.CRFunctions._UpperCase(Elrevia.Delphi.Units.System.Copy(ConnectString, num2, 3)) != "AS ")
                    {
                        break;
                    }
                    num = 3;
                }
                // Steps over the three characters of "AS " or over the single separator character.
                if (num == 3)
                {
                    num2 += 3;
                }
                else
                {
                    num2++;
                }
            }
        }

        /// <summary>
        /// Registered through AddFinalization in the static constructor. Releases GlobalBuf when
        /// set, then the lock, OCISQLInfo, the helper window when present, the six GCHandles and
        /// the five callback blocks. GCHandle.Free throws on a handle never allocated, so this
        /// relies on InitializeCallbacks having completed, which the static constructor runs.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                if (OraClasses.GlobalBuf != (IntPtr)0)
                {
                    Marshal.FreeHGlobal(OraClasses.GlobalBuf);
                }
                OraClasses.hLockConnectCount.Free();
                OraClasses.OCISQLInfo.Free();
                if (OraClasses.hODACWindow != 0U)
                {
                    Elrevia.Vcl.Units.Windows.DestroyWindow(OraClasses.hODACWindow);
                }
                OraClasses.HOCICallbackDefine.Free();
                OraClasses.HOCICallbackInBind.Free();
                OraClasses.HOCICallbackOutBind.Free();
                OraClasses.HOCICallbackFailover.Free();
                OraClasses.HOCICallbackChangeNotify.Free();
                OraClasses.HWndProc.Free();
                Marshal.FreeHGlobal(OraClasses.OCICallbackDefinePtr);
                Marshal.FreeHGlobal(OraClasses.OCICallbackInBindPtr);
                Marshal.FreeHGlobal(OraClasses.OCICallbackOutBindPtr);
                Marshal.FreeHGlobal(OraClasses.OCICallbackFailoverPtr);
                Marshal.FreeHGlobal(OraClasses.OCICallbackChangeNotifyPtr);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sets defaults, builds WndClass around a WndProc delegate, fills the five byte templates,
        /// registers Finalization and only then calls InitializeCallbacks. InitializeCallbacks
        /// copies from the templates and pins WndClass.lpfnWndProc, so calling it any earlier would
        /// find those still unset.
        /// </summary>
        static OraClasses()
        {
            OraClasses.MaxBlobSize = int.MaxValue;
            OraClasses.SmallintPrecision = 0;
            OraClasses.IntegerPrecision = 9;
            OraClasses.LargeIntPrecision = 0;
            OraClasses.FloatPrecision = 15;
            OraClasses.BCDPrecision = "14,4";
            OraClasses.FmtBCDPrecision = "38,38";
            OraClasses.EnableWideOraClob = true;
            OraClasses.RemoveCRInStringLiterals = false;
            OraClasses.UseMaxDataSize = true;
            OraClasses.NumberAsInteger = false;
            OraClasses.UseOCI7ProcDesc = false;
            OraClasses.OldTimeStampLTZRepresentation = false;
            OraClasses.hODACWindow = 0U;
            Elrevia.Vcl.tagWNDCLASS tagWNDCLASS = new Elrevia.Vcl.tagWNDCLASS();
            tagWNDCLASS.style = 0U;
            // HWndProc later keeps this delegate alive, and AllocODACWnd reads its marshalled
            // pointer.
            Elrevia.Vcl.TFNWndProc lpfnWndProc = new Elrevia.Vcl.TFNWndProc(OraClasses.WndProc);
            tagWNDCLASS.lpfnWndProc = lpfnWndProc;
            tagWNDCLASS.cbClsExtra = 0;
            tagWNDCLASS.cbWndExtra = 0;
            tagWNDCLASS.hInstance = 0;
            tagWNDCLASS.hIcon = 0U;
            tagWNDCLASS.hCursor = 0U;
            tagWNDCLASS.hbrBackground = 0U;
            tagWNDCLASS.lpszMenuName = "";
            tagWNDCLASS.lpszClassName = "ODACUtilWnd";
            OraClasses.WndClass = tagWNDCLASS;
            OraClasses.GlobalBuf = IntPtr.Zero;
            // These arrays are copied byte for byte into unmanaged memory. Their lengths (52, 52,
            // 56, 40 and 44) must match the sizes in InitializeCallbacks, and the write offsets
            // there (37, 37, 41, 25 and 29) index into these bytes, so any edit must keep the two
            // in step.
            OraClasses.OCICallbackDefineCode = new byte[]
            {
                85,
                139,
                236,
                81,
                139,
                69,
                36,
                80,
                139,
                69,
                32,
                80,
                139,
                69,
                28,
                80,
                139,
                69,
                24,
                80,
                139,
                69,
                20,
                80,
                139,
                69,
                16,
                80,
                139,
                69,
                12,
                80,
                139,
                69,
                8,
                80,
                184,
                0,
                0,
                0,
                0,
                byte.MaxValue,
                208,
                137,
                69,
                252,
                139,
                69,
                252,
                89,
                93,
                195
            };
            OraClasses.OCICallbackInBindCode = new byte[]
            {
                85,
                139,
                236,
                81,
                139,
                69,
                36,
                80,
                139,
                69,
                32,
                80,
                139,
                69,
                28,
                80,
                139,
                69,
                24,
                80,
                139,
                69,
                20,
                80,
                139,
                69,
                16,
                80,
                139,
                69,
                12,
                80,
                139,
                69,
                8,
                80,
                184,
                0,
                0,
                0,
                0,
                byte.MaxValue,
                208,
                137,
                69,
                252,
                139,
                69,
                252,
                89,
                93,
                195
            };
            OraClasses.OCICallbackOutBindCode = new byte[]
            {
                85,
                139,
                236,
                81,
                139,
                69,
                40,
                80,
                139,
                69,
                36,
                80,
                139,
                69,
                32,
                80,
                139,
                69,
                28,
                80,
                139,
                69,
                24,
                80,
                139,
                69,
                20,
                80,
                139,
                69,
                16,
                80,
                139,
                69,
                12,
                80,
                139,
                69,
                8,
                80,
                184,
                0,
                0,
                0,
                0,
                byte.MaxValue,
                208,
                137,
                69,
                252,
                139,
                69,
                252,
                89,
                93,
                195
            };
            OraClasses.OCICallbackFailoverCode = new byte[]
            {
                85,
                139,
                236,
                81,
                139,
                69,
                24,
                80,
                139,
                69,
                20,
                80,
                139,
                69,
                16,
                80,
                139,
                69,
                12,
                80,
                139,
                69,
                8,
                80,
                184,
                0,
                0,
                0,
                0,
                byte.MaxValue,
                208,
                137,
                69,
                252,
                139,
                69,
                252,
                89,
                93,
                195
            };
            OraClasses.OCISubscriptionNotifyCode = new byte[]
            {
                85,
                139,
                236,
                81,
                139,
                69,
                28,
                80,
                139,
                69,
                24,
                80,
                139,
                69,
                20,
                80,
                139,
                69,
                16,
                80,
                139,
                69,
                12,
                80,
                139,
                69,
                8,
                80,
                184,
                0,
                0,
                0,
                0,
                byte.MaxValue,
                208,
                137,
                69,
                252,
                139,
                69,
                252,
                89,
                93,
                195
            };
            // Finalization is registered before InitializeCallbacks allocates anything.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(OraClasses.Finalization));
            InitializeCallbacks();
        }

        /// <summary>
        /// Resets the connection counter and creates the lock and OCISQLInfo. Then, for each of
        /// five callbacks, it allocates an unmanaged block and copies the template in. It wraps the
        /// handler in a delegate, keeps that delegate alive with a Normal GCHandle, and writes the
        /// delegate's native pointer into the block at a fixed offset.
        /// </summary>
        public static void InitializeCallbacks()
        {
            OraClasses.ActiveConnectionsCount = 0;
            OraClasses.hLockConnectCount = new Elrevia.Vcl.TCriticalSection();
            OraClasses.OCISQLInfo = new OraSqlInfo(null);
            OraClasses.OCICallbackDefinePtr = Marshal.AllocHGlobal(52);
            Marshal.Copy(OraClasses.OCICallbackDefineCode, 0, OraClasses.OCICallbackDefinePtr, 52);
            OraClasses.OCICallbackInBindPtr = Marshal.AllocHGlobal(52);
            Marshal.Copy(OraClasses.OCICallbackInBindCode, 0, OraClasses.OCICallbackInBindPtr, 52);
            OraClasses.OCICallbackOutBindPtr = Marshal.AllocHGlobal(56);
            Marshal.Copy(OraClasses.OCICallbackOutBindCode, 0, OraClasses.OCICallbackOutBindPtr, 56);
            OraClasses.OCICallbackFailoverPtr = Marshal.AllocHGlobal(40);
            Marshal.Copy(OraClasses.OCICallbackFailoverCode, 0, OraClasses.OCICallbackFailoverPtr, 40);
            OraClasses.OCICallbackChangeNotifyPtr = Marshal.AllocHGlobal(44);
            Marshal.Copy(OraClasses.OCISubscriptionNotifyCode, 0, OraClasses.OCICallbackChangeNotifyPtr, 44);
            DefineCallbackPtr definePtr = new DefineCallbackPtr();
            InBindCallbackPtr inBindPtr = new InBindCallbackPtr();
            OutBindCallbackPtr outBindPtr = new OutBindCallbackPtr();
            FailoverCallbackPtr failoverPtr = new FailoverCallbackPtr();
            ChangeNotifyCallbackPtr changeNotifyPtr = new ChangeNotifyCallbackPtr();
            // Scratch space for marshalling each *CallbackPtr wrapper. Marshalling turns its
            // delegate field into a native function pointer, which ReadIntPtr takes from offset 0.
            // The finally block frees it even if a step fails.
            IntPtr ptr = Marshal.AllocHGlobal(20);
            try
            {
                definePtr.Ptr = new OciDefineCallback(OraClasses.OCICallbackDefine);
                // A Normal handle keeps the delegate from being collected, so the native pointer
                // written into the block does not outlive its target.
                OraClasses.HOCICallbackDefine = GCHandle.Alloc(definePtr.Ptr, GCHandleType.Normal);
                Marshal.StructureToPtr(definePtr, ptr, false);
                Marshal.WriteIntPtr(OraClasses.OCICallbackDefinePtr, 37, Marshal.ReadIntPtr(ptr));
                inBindPtr.Ptr = new OciInBindCallback(OraClasses.OCICallbackInBind);
                OraClasses.HOCICallbackInBind = GCHandle.Alloc(inBindPtr.Ptr, GCHandleType.Normal);
                Marshal.StructureToPtr(inBindPtr, ptr, false);
                Marshal.WriteIntPtr(OraClasses.OCICallbackInBindPtr, 37, Marshal.ReadIntPtr(ptr));
                outBindPtr.Ptr = new OciOutBindCallback(OraClasses.OCICallbackOutBind);
                OraClasses.HOCICallbackOutBind = GCHandle.Alloc(outBindPtr.Ptr, GCHandleType.Normal);
                Marshal.StructureToPtr(outBindPtr, ptr, false);
                Marshal.WriteIntPtr(OraClasses.OCICallbackOutBindPtr, 41, Marshal.ReadIntPtr(ptr));
                failoverPtr.Ptr = new OciFailoverCallback(OraClasses.OCICallbackFailover);
                OraClasses.HOCICallbackFailover = GCHandle.Alloc(failoverPtr.Ptr, GCHandleType.Normal);
                Marshal.StructureToPtr(failoverPtr, ptr, false);
                Marshal.WriteIntPtr(OraClasses.OCICallbackFailoverPtr, 25, Marshal.ReadIntPtr(ptr));
                changeNotifyPtr.Ptr = new OciSubscriptionCallback(OraClasses.OCICallbackChangeNotify);
                OraClasses.HOCICallbackChangeNotify = GCHandle.Alloc(changeNotifyPtr.Ptr, GCHandleType.Normal);
                Marshal.StructureToPtr(changeNotifyPtr, ptr, false);
                Marshal.WriteIntPtr(OraClasses.OCICallbackChangeNotifyPtr, 29, Marshal.ReadIntPtr(ptr));
                // This handle also holds the window procedure delegate, so the pointer
                // AllocODACWnd installs stays valid.
                OraClasses.HWndProc = GCHandle.Alloc(OraClasses.WndClass.lpfnWndProc, GCHandleType.Normal);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Holds only private fields, one for each listed type, and has no methods.
        /// </summary>
        private sealed class OraTypeFields
        {
            private TransactionKind TTransactionMode;

            private ConnectionModeKind TConnectMode;

            private OraParam TOraParamDesc;

            private RunHandler TRunMethod;

            private ExceptionHandler TEndMethod;

            private AsyncMethodDescriptor TMethodDesc;

            private NlsParamKind TNlsParamType;

            private NlsParam TNlsSessionParam;

            private FailoverCallbackHandler TFailoverCallback;

            private InfoMessageHandler TInfoMessageCallback;

            private ConnectionTypeKind TConnectionType;

            private OptimizerModeKind TOptimizerMode;

            private OraConnection TOCIConnection;

            private OracleCursor TOraCursor;

            private ChangeNotifyEventKind TChangeNotifyEventType;

            private OciCollection TCustomNotifyChanges;

            private OraChangeNotifier TNotifyRowChange;

            private OraCollection2 TNotifyRowChanges;

            private OraChangeDescriptor TNotifyTableChange;

            private OraCollection TNotifyTableChanges;

            private ChangeNotification2 TNotifyChange;

            private TableChangeNotifyHandler TChangeNotifyCallback;

            private ChangeSubscription TOCIChangeNotification;

            private OraCommand TOCICommand;

            private OciFieldDesc TOCIFieldDesc;

            private ModifyActionHandler TModifyAction;

            private OraRecordSet TOCIRecordSet;

            private LobKind TLobType;

            private OraCompressedBlob TOraLob;

            private LobFile TOraFile;

            private OciDateTime TOraTimeStamp;

            private Interval2 TOraInterval;

            private OraDataObject TOraNumber;

            private TransactionStateKind TOraTransactionState;

            private TransactionLink TTransactionLink;

            private OciTransaction TOCITransaction;

            private OraCrMetaData TOCIMetaData;

            private OraLoaderColumn TOCILoaderColumn;

            private DpErrorActionValue _TDPErrorAction;

            private DpErrorEventValueDelegate _TDPErrorEvent;

            private OraLoader TOCILoader;

            private EventTypeValue _TEventType;

            private MessageKind TMessageType;

            private AlerterTimeoutHandler TOCIAlerterTimeoutCallback;

            private OciAlerter TOCIAlerter;

            private AlerterListenThread TOCIAlerterListenThread;

            private TOraClassesUtils TOraClassesUtils;
        }
    }
}
