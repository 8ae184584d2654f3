/*
 * Maps between OCI data (ROWIDs, 7-byte dates, timestamps, quoted names and connect strings) and
 * the managed types used elsewhere. It also routes native OCI callbacks and window messages to the
 * objects that own them. The static constructor sets the tunable defaults and forces the listed
 * units to initialise. It then registers Finalization and ends with InitializeCallbacks, which
 * fills the unmanaged callback blocks and pins their delegates. The native callbacks and WndProc
 * recover their target object from a GC handle passed in a context pointer, wParam or lParam.
 * Finalization releases the window, the handles and the unmanaged memory allocated here.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Odac.Units
{
  public sealed partial class OraClassesUni
  {
    /// <summary>
    /// Data type codes run from 100 to 123, one per constant, except for the two aliases that
    /// follow.
    /// </summary>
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
    /// These two reuse the values of dtOraBlob and dtOraClob. Code that switches on a type code
    /// therefore cannot tell a locator code from the matching LOB code.
    /// </summary>
    public const byte dtBLOBLocator = 102;
    public const byte dtCLOBLocator = 103;
    /// <summary>
    /// Property identifiers start at 1000 and mostly rise by one up to 1066; no constant here takes
    /// 1005.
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
    /// Equals the length of the text that the base64 branches of RowId7ToString, RowId8ToString and
    /// RowId81ToString produce: 6 + 3 + 6 + 3 = 18 characters.
    /// </summary>
    public const byte RowIdSize = 18;
    public static int MaxBlobSize;
    public const byte MaxTransactionIdLength = 64;
    /// <summary>
    /// Precision defaults are set in the static constructor: SmallintPrecision 0, IntegerPrecision
    /// 9, LargeIntPrecision 0 and FloatPrecision 15.
    /// </summary>
    public static int SmallintPrecision;
    public static int IntegerPrecision;
    public static int LargeIntPrecision;
    public static int FloatPrecision;
    /// <summary>
    /// These are text in "precision,scale" form, such as the default "14,4", which is the shape
    /// GetPrecAndScale splits into two integers.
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
    /// The counter is reset to 0 and its critical section is created in InitializeCallbacks. The
    /// lock is freed again in Finalization.
    /// </summary>
    internal static int ActiveConnectionsCount;
    internal static TCriticalSection hLockConnectCount;
    /// <summary>
    /// Stays 0 until AllocODACWnd creates the window. Both AllocODACWnd and Finalization use 0 to
    /// mean that no window exists.
    /// </summary>
    internal static uint hODACWindow;
    /// <summary>
    /// Each pointer is an unmanaged block that InitializeCallbacks allocates and fills from the
    /// matching byte array below. Finalization frees all five.
    /// </summary>
    internal static IntPtr OCICallbackDefinePtr;
    internal static IntPtr OCICallbackInBindPtr;
    internal static IntPtr OCICallbackOutBindPtr;
    internal static IntPtr OCICallbackFailoverPtr;
    internal static IntPtr OCICallbackChangeNotifyPtr;
    /// <summary>
    /// Normal GC handles that keep the callback delegates, and the window procedure delegate,
    /// reachable. While a handle is held, the delegate cannot be collected and the function pointer
    /// marshalled from it stays usable by native code.
    /// </summary>
    internal static GCHandle HOCICallbackDefine;
    internal static GCHandle HOCICallbackInBind;
    internal static GCHandle HOCICallbackOutBind;
    internal static GCHandle HOCICallbackFailover;
    internal static GCHandle HOCICallbackChangeNotify;
    internal static GCHandle HWndProc;
    /// <summary>
    /// Template for registering the utility window class. AllocODACWnd fills in hInstance before it
    /// registers the class.
    /// </summary>
    internal static tagWNDCLASS WndClass;
    /// <summary>
    /// Checked against IntPtr.Zero in Finalization and freed only when it has been set.
    /// </summary>
    internal static IntPtr GlobalBuf;
    /// <summary>
    /// Byte arrays copied as-is into the unmanaged blocks. InitializeCallbacks copies exactly as
    /// many bytes as each array holds: 52, 52, 56, 40 and 44.
    /// </summary>
    internal static byte[] OCICallbackDefineCode;
    internal static byte[] OCICallbackInBindCode;
    internal static byte[] OCICallbackOutBindCode;
    internal static byte[] OCICallbackFailoverCode;
    internal static byte[] OCISubscriptionNotifyCode;

    /// <summary>
    /// Field defaults are assigned before the dependent units are initialised. The finalizer is
    /// registered next, and InitializeCallbacks runs last, so the callback blocks exist as soon as
    /// the type is usable.
    /// </summary>
    static OraClassesUni()
    {
      OraClassesUni.MaxBlobSize = int.MaxValue;
      OraClassesUni.SmallintPrecision = 0;
      OraClassesUni.IntegerPrecision = 9;
      OraClassesUni.LargeIntPrecision = 0;
      OraClassesUni.FloatPrecision = 15;
      OraClassesUni.BCDPrecision = "14,4";
      OraClassesUni.FmtBCDPrecision = "38,38";
      OraClassesUni.EnableWideOraClob = true;
      OraClassesUni.RemoveCRInStringLiterals = false;
      OraClassesUni.UseMaxDataSize = true;
      OraClassesUni.NumberAsInteger = false;
      OraClassesUni.UseOCI7ProcDesc = false;
      OraClassesUni.OldTimeStampLTZRepresentation = false;
      OraClassesUni.hODACWindow = 0U;
      // The window procedure delegate stored here is the same object that InitializeCallbacks pins
      // through HWndProc. AllocODACWnd registers the class under the name "ODACUtilWnd".
      OraClassesUni.WndClass = new tagWNDCLASS()
      {
        style = 0U,
        lpfnWndProc = new TFNWndProc(OraClassesUni.WndProc),
        cbClsExtra = 0,
        cbWndExtra = 0,
        hInstance = 0,
        hIcon = 0U,
        hCursor = 0U,
        hbrBackground = 0U,
        lpszMenuName = "",
        lpszClassName = "ODACUtilWnd"
      };
      OraClassesUni.GlobalBuf = IntPtr.Zero;
      OraClassesUni.OCICallbackDefineCode = new byte[52]
      {
        (byte) 85,
        (byte) 139,
        (byte) 236,
        (byte) 81,
        (byte) 139,
        (byte) 69,
        (byte) 36,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 32,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 28,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 24,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 20,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 16,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 12,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 8,
        (byte) 80,
        (byte) 184,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        byte.MaxValue,
        (byte) 208,
        (byte) 137,
        (byte) 69,
        (byte) 252,
        (byte) 139,
        (byte) 69,
        (byte) 252,
        (byte) 89,
        (byte) 93,
        (byte) 195
      };
      OraClassesUni.OCICallbackInBindCode = new byte[52]
      {
        (byte) 85,
        (byte) 139,
        (byte) 236,
        (byte) 81,
        (byte) 139,
        (byte) 69,
        (byte) 36,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 32,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 28,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 24,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 20,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 16,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 12,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 8,
        (byte) 80,
        (byte) 184,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        byte.MaxValue,
        (byte) 208,
        (byte) 137,
        (byte) 69,
        (byte) 252,
        (byte) 139,
        (byte) 69,
        (byte) 252,
        (byte) 89,
        (byte) 93,
        (byte) 195
      };
      OraClassesUni.OCICallbackOutBindCode = new byte[56]
      {
        (byte) 85,
        (byte) 139,
        (byte) 236,
        (byte) 81,
        (byte) 139,
        (byte) 69,
        (byte) 40,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 36,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 32,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 28,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 24,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 20,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 16,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 12,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 8,
        (byte) 80,
        (byte) 184,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        byte.MaxValue,
        (byte) 208,
        (byte) 137,
        (byte) 69,
        (byte) 252,
        (byte) 139,
        (byte) 69,
        (byte) 252,
        (byte) 89,
        (byte) 93,
        (byte) 195
      };
      OraClassesUni.OCICallbackFailoverCode = new byte[40]
      {
        (byte) 85,
        (byte) 139,
        (byte) 236,
        (byte) 81,
        (byte) 139,
        (byte) 69,
        (byte) 24,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 20,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 16,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 12,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 8,
        (byte) 80,
        (byte) 184,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        byte.MaxValue,
        (byte) 208,
        (byte) 137,
        (byte) 69,
        (byte) 252,
        (byte) 139,
        (byte) 69,
        (byte) 252,
        (byte) 89,
        (byte) 93,
        (byte) 195
      };
      OraClassesUni.OCISubscriptionNotifyCode = new byte[44]
      {
        (byte) 85,
        (byte) 139,
        (byte) 236,
        (byte) 81,
        (byte) 139,
        (byte) 69,
        (byte) 28,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 24,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 20,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 16,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 12,
        (byte) 80,
        (byte) 139,
        (byte) 69,
        (byte) 8,
        (byte) 80,
        (byte) 184,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        (byte) 0,
        byte.MaxValue,
        (byte) 208,
        (byte) 137,
        (byte) 69,
        (byte) 252,
        (byte) 139,
        (byte) 69,
        (byte) 252,
        (byte) 89,
        (byte) 93,
        (byte) 195
      };
      // Forces the static constructors of these types to run in the listed order. Their shared
      // state is then initialised before InitializeCallbacks and any later call into this class.
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (SyncObjs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (FMTBcd).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (SqlTimSt).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (WinUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (CRTypes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (MemData).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (CRAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (CRParser).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (OraCallUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (OraErrorUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.Math).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (ComObj).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (OraNetUni.Units.OraNetUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (CRFunctions).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (MemUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (DAConsts).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (OraConstsUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (OraObjectsUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (OraParserUni).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (DBAccess).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof (Db).TypeHandle);
      // Finalization runs when the Delphi-style unit system finalises, not from a .NET finalizer.
      Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(OraClassesUni.Finalization));
      // This must come after the defaults and the dependency initialisation, because it creates
      // the shared lock and the SQL info object and fills the native callback blocks.
      OraClassesUni.InitializeCallbacks();
    }

    /// <summary>
    /// Forwards to OraCallUni.InitOCI; OCIFinish below forwards to OraCallUni.FinishOCI.
    /// </summary>
    public static void OCIInit()
    {
      OraCallUni.InitOCI();
    }

    public static void OCIFinish() => OraCallUni.FinishOCI();

    /// <summary>
    /// Drops one trailing zero byte. 0x1200 becomes 0x12, while 0x1234 and 0 come back unchanged.
    /// Only a single 8-bit shift is ever applied, so 0x120000 becomes 0x1200.
    /// </summary>
    internal static uint Shift(uint Value)
    {
      uint num = Value;
      if (num != 0U && ((int) num & byte.MaxValue) == 0)
        num >>= 8;
      return num;
    }

    /// <summary>
    /// Returns the value in big-endian byte order. 0x1234 gives [0x12, 0x34].
    /// </summary>
    internal static byte[] Reverse2(ushort Value)
    {
      byte[] bytes = new byte[2];
      bytes[0] = (byte) ((uint) Value >> 8);
      bytes[1] = (byte) Value;
      return bytes;
    }

    /// <summary>
    /// Big-endian order again: 0x01020304 gives [1, 2, 3, 4]. The arithmetic shift on the int cast
    /// is harmless because each result is cut to its low byte.
    /// </summary>
    internal static byte[] Reverse4(uint Value)
    {
      byte[] bytes = new byte[4];
      bytes[0] = (byte) ((int) Value >> 24);
      bytes[1] = (byte) ((int) Value >> 16);
      bytes[2] = (byte) ((int) Value >> 8);
      bytes[3] = (byte) Value;
      return bytes;
    }

    /// <summary>
    /// Encodes the bytes with the standard base64 alphabet, without padding. Shift sets how many
    /// bits of the first byte go into the first character. With Shift 0, three bytes become four
    /// characters. With Shift -4, four bytes become six characters, as if padded to 36 bits. With
    /// Shift -2, two bytes become three characters.
    /// </summary>
    internal static string BytesTo64BaseString(byte[] Bytes, int Count, int Shift)
    {
      string base64BaseString = "";
      // num is the number of low bits of the current byte held back for the next character: 2 - 0
      // = 2, 2 - (-4) = 6, 2 - (-2) = 4.
      uint num = (uint) (2 - Shift);
      // 255 marks "no pending bits". No real carry can equal it, because a carry is always below
      // 64.
      int index1 = byte.MaxValue;
      for (int index3 = 0; index3 < Count; ++index3)
      {
        // The top 8 - num bits of the byte are OR-ed with the bits held back from the previous
        // byte to form one 6-bit index.
        int index4 = Bytes[index3] >> (int) num;
        if (index1 != byte.MaxValue)
          index4 |= index1;
        base64BaseString += Elrevia.Delphi.Units.System.CharToString("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/"[index4 + 1 - 1]);
        // Keeps the low num bits and moves them to the top of the next 6-bit group. For example,
        // with num 2 and byte 0xFF, (0xFF & 3) << 4 = 48.
        index1 = (Bytes[index3] & byte.MaxValue >> 8 - (int) num) << 6 - (int) num;
        // When 6 bits are left over they form a whole character at once, so it is emitted and the
        // cycle starts again at num 2. Trace with Shift -4 on 00 00 00 01: 'A' and 'A' come from
        // the first byte, then 'A', 'A', 'A', 'B', giving "AAAAAB".
        if (num == 6U)
        {
          base64BaseString += Elrevia.Delphi.Units.System.CharToString("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/"[index1 + 1 - 1]);
          index1 = byte.MaxValue;
          num = 2U;
        }
        else
          num += 2U;
      }
      // Flushes any bits left after the last byte as one more character, already shifted to the
      // top of its group.
      if (index1 != byte.MaxValue)
        base64BaseString += Elrevia.Delphi.Units.System.CharToString("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/"[index1 + 1 - 1]);
      return base64BaseString;
    }

    /// <summary>
    /// Produces one of two text forms. When rd.rcs4 is zero the result is hex as IntToHex(rcs7,
    /// 8).IntToHex(rcs8, 4).IntToHex(rd.rcs5, 4). Otherwise it is an 18-character base64 string
    /// built from the same four fields.
    /// </summary>
    internal static string RowId7ToString(PRowId7 RowId)
    {
      string str;
      // rcs7 and rcs8 pass through Shift, so a value with a zero low byte is printed one byte
      // narrower.
      if (RowId.rd.rcs4 == 0U)
      {
        str = SysUtils.IntToHex(OraClassesUni.Shift(RowId.rcs7), 8) + "." + SysUtils.IntToHex(OraClassesUni.Shift(RowId.rcs8), 4) + "." + SysUtils.IntToHex(RowId.rd.rcs5, 4);
      }
      else
      {
        // Each part is first made big-endian. Four-byte parts use Shift -4, giving 6 characters
        // each, and two-byte parts use Shift -2, giving 3 characters each. The parts are
        // concatenated in the order rcs4, rcs5, rcs7, rcs8.
        byte[] PBytes = OraClassesUni.Reverse4(RowId.rd.rcs4);
        str = OraClassesUni.BytesTo64BaseString(PBytes, 4, -4);
        byte[] numArray = OraClassesUni.Reverse2(RowId.rd.rcs5);
        string str1 = str + OraClassesUni.BytesTo64BaseString(numArray, 2, -2);
        byte[] PBytes1 = OraClassesUni.Reverse4(OraClassesUni.Shift(RowId.rcs7));
        string str2 = str1 + OraClassesUni.BytesTo64BaseString(PBytes1, 4, -4);
        ushort uint16 = (ushort) OraClassesUni.Shift(RowId.rcs8);
        byte[] PBytes2 = OraClassesUni.Reverse2(uint16);
        string base64BaseString = OraClassesUni.BytesTo64BaseString(PBytes2, 2, -2);
        str = str2 + base64BaseString;
      }
      return str;
    }

    /// <summary>
    /// Same two layouts as RowId7ToString. ridobjnum == 0 selects the hex form block.slot.file.
    /// Otherwise the result is base64 of objnum, filenum, blocknum and slotnum. Only the hex branch
    /// applies Shift.
    /// </summary>
    internal static string RowId8ToString(PRowId8 RowId)
    {
      string str;
      if ((int) RowId.ridobjnum == 0)
      {
        str = SysUtils.IntToHex(OraClassesUni.Shift(RowId.ridblocknum), 8) + "." + SysUtils.IntToHex(OraClassesUni.Shift(RowId.ridslotnum), 4) + "." + SysUtils.IntToHex(RowId.ridfilenum, 4);
      }
      else
      {
        byte[] PBytes = OraClassesUni.Reverse4(RowId.ridobjnum);
        str = OraClassesUni.BytesTo64BaseString(PBytes, 4, -4);
        byte[] numArray = OraClassesUni.Reverse2(RowId.ridfilenum);
        string str1 = str + OraClassesUni.BytesTo64BaseString(numArray, 2, -2);
        byte[] PBytes1 = OraClassesUni.Reverse4(RowId.ridblocknum);
        string str2 = str1 + OraClassesUni.BytesTo64BaseString(PBytes1, 4, -4);
        byte[] PBytes2 = OraClassesUni.Reverse2(RowId.ridslotnum);
        string base64BaseString = OraClassesUni.BytesTo64BaseString(PBytes2, 2, -2);
        str = str2 + base64BaseString;
      }
      return str;
    }

    /// <summary>
    /// The non-zero branch reads raw bytes from the structure's memory rather than its fields.
    /// Bytes 1–4, 5–6, 7–10 and 11–12 are encoded, and byte 0 is skipped.
    /// </summary>
    internal static string RowId81ToString(PRowid81 RowIdPtr)
    {
      string str;
      if ((int) RowIdPtr.ridobjnum == 0)
      {
        // Reverse4 and Reverse2 followed by BitConverter swaps the byte order on a little-endian
        // machine. The fields are therefore printed as if stored big-endian.
        str = SysUtils.IntToHex(BitConverter.ToInt32(OraClassesUni.Reverse4(RowIdPtr.ridblocknum), 0), 8) + "." + SysUtils.IntToHex(BitConverter.ToInt16(OraClassesUni.Reverse2(RowIdPtr.ridslotnum), 0), 4) + "." + SysUtils.IntToHex(BitConverter.ToInt16(OraClassesUni.Reverse2(RowIdPtr.ridfilenum), 0), 4);
      }
      else
      {
        // One 4-byte buffer is reused for every part. For the two-byte parts only its first 2
        // bytes are overwritten and passed on with Count 2.
        byte[] bytes = new byte[4];
        Marshal.Copy(MemUtils.PtrOffset((IntPtr) RowIdPtr, 1), bytes, 0, 4);
        string PBytes = OraClassesUni.BytesTo64BaseString(bytes, 4, -4);
        Marshal.Copy(MemUtils.PtrOffset((IntPtr) RowIdPtr, 5), bytes, 0, 2);
        string str1 = PBytes + OraClassesUni.BytesTo64BaseString(bytes, 2, -2);
        Marshal.Copy(MemUtils.PtrOffset((IntPtr) RowIdPtr, 7), bytes, 0, 4);
        string str2 = str1 + OraClassesUni.BytesTo64BaseString(bytes, 4, -4);
        Marshal.Copy(MemUtils.PtrOffset((IntPtr) RowIdPtr, 11), bytes, 0, 2);
        string base64BaseString = OraClassesUni.BytesTo64BaseString(bytes, 2, -2);
        str = str2 + base64BaseString;
      }
      return str;
    }

    /// <summary>
    /// Copies Length - 1 bytes starting after the first byte, encodes them as plain base64 (Shift
    /// 0) and prefixes "*". With Length 4, three bytes become four characters, for five in total.
    /// </summary>
    internal static string URowIdToString(PRowid81 RowIdPtr, int Length)
    {
      byte[] Bytes = new byte[Length - 1 < 0 ? 0 : Length - 1];
      Marshal.Copy(MemUtils.PtrOffset((IntPtr) RowIdPtr, 1), Bytes, 0, Length - 1);
      return "*" + OraClassesUni.BytesTo64BaseString(Bytes, Length - 1, 0);
    }

    /// <summary>
    /// Reads the 7-byte OCI DATE layout: century + 100, year-in-century + 100, month, day, hour +
    /// 1, minute + 1 and second + 1. Bytes 120 and 105 give (120 - 100) * 100 + 105 - 100 = 2005.
    /// </summary>
    public static TDateTime OraDateToDateTime(IntPtr Buf)
    {
      byte[] bytes = new byte[7];
      Marshal.Copy(Buf, bytes, 0, 7);
      // Abs turns a negative computed year into its magnitude before EncodeDate.
      TDateTime date = SysUtils.EncodeDate((ushort) System.Math.Abs((bytes[0] - 100) * 100 + bytes[1] - 100), bytes[2], bytes[3]);
      TDateTime time = SysUtils.EncodeTime((ushort) (bytes[4] - 1), (ushort) (bytes[5] - 1), (ushort) (bytes[6] - 1), (ushort) 0);
      // A negative TDateTime keeps the time as a fraction pointing away from zero. For dates
      // before the epoch the time is therefore subtracted rather than added.
      return date < (TDateTime) 0 ? (TDateTime) (date - time) : (TDateTime) (date + time);
    }

    /// <summary>
    /// Converts through a TTimeStamp to milliseconds. A NaN or infinite result becomes an
    /// OverflowException instead of a value.
    /// </summary>
    public static double OraDateToMSecs(IntPtr Buf)
    {
      double num = (double) SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp(OraClassesUni.OraDateToDateTime(Buf)));
      if (double.IsNaN(num) || double.IsInfinity(num))
        throw new OverflowException();
      return num;
    }

    /// <summary>
    /// Inverse of OraDateToDateTime; milliseconds are dropped. Year 2005 is stored as 20 + 100 =
    /// 120 and 5 + 100 = 105, and midnight as hour byte 1. The array has 8 bytes but only 7 are
    /// written to Buf.
    /// </summary>
    public static void DateTimeToOraDate(TDateTime DateTime, IntPtr Buf)
    {
      ushort year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, msec = 0;
      byte[] bytes = new byte[8];
      SysUtils.DecodeDate(DateTime, ref year, ref month, ref day);
      SysUtils.DecodeTime(DateTime, ref hour, ref minute, ref second, ref msec);
      bytes[0] = (byte) (year / 100 + 100);
      bytes[1] = (byte) (year % 100 + 100);
      bytes[2] = (byte) month;
      bytes[3] = (byte) day;
      bytes[4] = (byte) (hour + 1);
      bytes[5] = (byte) (minute + 1);
      bytes[6] = (byte) (second + 1);
      Marshal.Copy(bytes, 0, Buf, 7);
    }

    /// <summary>
    /// MSecs is rounded to a whole number first, so 1500.6 ms is treated as 1501 ms before it is
    /// stored with second precision.
    /// </summary>
    public static void MSecsToOraDate(double MSecs, IntPtr Buf)
    {
      OraClassesUni.DateTimeToOraDate(MemUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp(Elrevia.Delphi.Units.System.Round(MSecs))), Buf);
    }

    /// <summary>
    /// A null source gives SqlTimSt.NullSQLTimeStamp. Otherwise the fields are copied one by one
    /// and the fraction is divided by 1,000,000, so 123,456,789 becomes 123.
    /// </summary>
    public static void OraTimeStampToSQLTimeStamp(
      TOraTimeStamp OraTimeStamp,
      ref TSQLTimeStamp SQLTimeStamp)
    {
      if (OraTimeStamp.IsNull)
      {
        SQLTimeStamp = SqlTimSt.NullSQLTimeStamp();
      }
      else
      {
        short Year = 0;
        byte Month = 0;
        byte Day = 0;
        OraTimeStamp.GetDate(ref Year, ref Month, ref Day);
        SQLTimeStamp.Year = Year;
        SQLTimeStamp.Month = Month;
        SQLTimeStamp.Day = Day;
        byte Hour = 0;
        byte Min = 0;
        byte Sec = 0;
        uint Frac = 0;
        OraTimeStamp.GetTime(ref Hour, ref Min, ref Sec, ref Frac);
        SQLTimeStamp.Hour = Hour;
        SQLTimeStamp.Minute = Min;
        SQLTimeStamp.Second = Sec;
        SQLTimeStamp.Fractions = Frac / 1000000U;
      }
    }

    /// <summary>
    /// A stamp whose every field is zero is treated as null. Any other stamp is built with its
    /// fraction multiplied by 1,000,000, so a round trip through both methods keeps only the digits
    /// above that factor.
    /// </summary>
    public static void SQLTimeStampToOraTimeStamp(
      TOraTimeStamp OraTimeStamp,
      [In] TSQLTimeStamp SQLTimeStamp)
    {
      if (SQLTimeStamp.Year == 0 && SQLTimeStamp.Month == 0 && SQLTimeStamp.Day == 0 && (SQLTimeStamp.Hour == 0 && SQLTimeStamp.Minute == 0) && (SQLTimeStamp.Second == 0 && (int) SQLTimeStamp.Fractions == 0))
      {
        OraTimeStamp.IsNull = true;
      }
      else
      {
        OraTimeStamp.Construct(SQLTimeStamp.Year, (byte) SQLTimeStamp.Month, (byte) SQLTimeStamp.Day, (byte) SQLTimeStamp.Hour, (byte) SQLTimeStamp.Minute, (byte) SQLTimeStamp.Second, SQLTimeStamp.Fractions * 1000000U, "");
      }
    }

    /// <summary>
    /// Splits at the first comma: "14,4" gives Precision 14 and Scale 4, and "9" gives Precision 9
    /// and Scale 0. Each part is trimmed, and a part that is not an integer makes StrToInt raise.
    /// </summary>
    internal static void GetPrecAndScale([In] string Value, ref int Precision, ref int Scale)
    {
      int num = Elrevia.Delphi.Units.System.Pos(",", Value);
      if (num > 0)
      {
        Precision = SysUtils.StrToInt(SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Value, 1, num - 1)));
        Scale = SysUtils.StrToInt(SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Value, num + 1, (Value?.Length ?? 0) - num)));
      }
      else
      {
        Precision = SysUtils.StrToInt(SysUtils.Trim(Value));
        Scale = 0;
      }
    }

    /// <summary>
    /// fo_ctx must be a GC handle to a TOCIConnection; the Assert fires when it is not. The result
    /// is 0 unless the connection's FOnFailover handler sets ShouldClose, in which case 25410 is
    /// returned.
    /// </summary>
    internal static int OCICallbackFailover(
      IntPtr svchp,
      IntPtr envhp,
      IntPtr fo_ctx,
      uint fo_type,
      uint fo_event)
    {
      TOCIConnection gcHandleTarget = MemUtils.GetGCHandleTarget(fo_ctx) as TOCIConnection;
      if (gcHandleTarget == null)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 2179);
      int num = 0;
      if (fo_event == 1U)
      {
        // On event 1, re-applies each user-defined NLS parameter, from nlsDateLanguage to the
        // last one the connection holds.
        for (TNlsParamType paramType = TNlsParamType.nlsDateLanguage; (int) paramType < gcHandleTarget.FNlsParams.Length; paramType = (TNlsParamType) ((int) paramType + 1))
        {
          if (gcHandleTarget.FNlsParams[(int) paramType].IsUserDefined)
            gcHandleTarget.SetNlsParameter(gcHandleTarget.FNlsParams[(int) paramType].Name, gcHandleTarget.FNlsParams[(int) paramType].Value);
        }
      }
      // The handler runs on every failover event, after the NLS parameters have been re-applied
      // when fo_event is 1.
      if (gcHandleTarget.FOnFailover != null)
      {
        bool ShouldClose = false;
        gcHandleTarget.FOnFailover(fo_event, fo_type, ref ShouldClose);
        if (ShouldClose)
          num = 25410;
      }
      return num;
    }

    /// <summary>
    /// Dispatches the utility window's messages. wParam carries a GC handle to the receiving
    /// object, and for some messages lParam carries a second handle to a payload. Any exception,
    /// including one re-thrown on purpose, is caught below and passed to ApplicationHandleException
    /// rather than escaping the window procedure.
    /// </summary>
    internal static int WndProc(
      [Elrevia.Vcl.HWND] uint hWindow,
      uint Msg,
      int wParam,
      int lParam)
    {
      int Result = 0;
      try
      {
        switch (Msg)
        {
          case 1:
            Result = 0;
            break;
          // Completes a MethodThread. EndMethod gets the thread's exception first, and that
          // exception is then raised again on this thread, keeping ErrorCode for EOraError. The
          // finally block terminates, waits for and frees the thread whether or not anything was
          // raised.
          case 1024:
            MethodThread gcHandleTarget1 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as MethodThread;
            try
            {
              if (gcHandleTarget1.FMethodDesc.EndMethod != null)
                gcHandleTarget1.FMethodDesc.EndMethod(gcHandleTarget1.FException);
              if (gcHandleTarget1.FException != null)
              {
                if (gcHandleTarget1.FException is EOraError)
                  throw new EOraError((gcHandleTarget1.FException as EOraError).ErrorCode, gcHandleTarget1.FException.Message, null);
                throw new Exception(gcHandleTarget1.FException.Message);
              }
              break;
            }
            finally
            {
              gcHandleTarget1.Terminate();
              gcHandleTarget1.WaitFor();
              gcHandleTarget1.Free();
            }
          // Runs the record set's FOnAfterFetch handler.
          case 1028:
            TOCIRecordSet gcHandleTarget2 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as TOCIRecordSet;
            gcHandleTarget2.FOnAfterFetch();
            break;
          // The payload handle in lParam is freed before the handler runs, and the TNotifyChange
          // object is freed afterwards, even when FOnChange throws.
          case 1029:
            TOCIChangeNotification gcHandleTarget3 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as TOCIChangeNotification;
            TNotifyChange gcHandleTarget4 = MemUtils.GetGCHandleTarget(new IntPtr(lParam)) as TNotifyChange;
            MemUtils.FreeGCHandle(new IntPtr(lParam));
            try
            {
              gcHandleTarget3.FOnChange(gcHandleTarget4.NotifyType, gcHandleTarget4.TableChanges);
              break;
            }
            finally
            {
              gcHandleTarget4.Free();
            }
          // Frees the payload's handle, passes the alert name and message to DoOnEvent, then frees
          // the message.
          case 1030:
            TOCIAlerter gcHandleTarget5 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as TOCIAlerter;
            AlertMessage gcHandleTarget6 = MemUtils.GetGCHandleTarget(new IntPtr(lParam)) as AlertMessage;
            MemUtils.FreeGCHandle(new IntPtr(lParam));
            try
            {
              gcHandleTarget5.DoOnEvent(gcHandleTarget6.Name, gcHandleTarget6.Message);
              break;
            }
            finally
            {
              gcHandleTarget6.Free();
              // FResponseEvent is signalled in finally, so anything waiting on this alerter is
              // released even when the event handler throws.
              gcHandleTarget5.FResponseEvent.SetEvent();
            }
          // Calls DoOnTimeout with Continue starting as false, then signals FResponseEvent in
          // finally, as for alerter events.
          case 1031:
            TOCIAlerter gcHandleTarget7 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as TOCIAlerter;
            try
            {
              bool Continue = false;
              gcHandleTarget7.DoOnTimeout(ref Continue);
              break;
            }
            finally
            {
              gcHandleTarget7.FResponseEvent.SetEvent();
            }
          // Stops the alerter first. Only when lParam is non-zero does it unwrap the exception,
          // free its handle, pass it to DoOnError and free it.
          case 1032:
            TOCIAlerter gcHandleTarget8 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as TOCIAlerter;
            gcHandleTarget8.Stop();
            if (lParam != 0)
            {
              Exception gcHandleTarget9 = MemUtils.GetGCHandleTarget(new IntPtr(lParam)) as Exception;
              MemUtils.FreeGCHandle(new IntPtr(lParam));
              try
              {
                gcHandleTarget8.DoOnError(gcHandleTarget9);
                break;
              }
              finally
              {
                TObjectHelper.Free(gcHandleTarget9);
              }
            }
            else
              break;
          // Any message not listed falls through to DefWindowProc, and its result is returned.
          default:
            Result = Windows.DefWindowProc(hWindow, Msg, wParam, lParam);
            break;
        }
      }
      catch (Exception ex)
      {
        // A non-Exception object thrown from other code arrives wrapped in
        // RuntimeWrappedException, so the wrapped object is what becomes CurrentException.
        // CurrentException is cleared again after the handler so it does not linger.
        object exception = !(ex is RuntimeWrappedException) ? ex : ((RuntimeWrappedException) ex).WrappedException;
        Elrevia.Delphi.Units.System.CurrentException = exception;
        if (Classes.ApplicationHandleException != null)
          Classes.ApplicationHandleException(null);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return Result;
    }

    /// <summary>
    /// Does nothing once hODACWindow is non-zero. Otherwise it makes sure the class "ODACUtilWnd"
    /// is registered with this WndProc and creates the window. The window's procedure pointer is
    /// then set explicitly to the same marshalled delegate.
    /// </summary>
    public static void AllocODACWnd()
    {
      if (OraClassesUni.hODACWindow != 0U)
        return;
      OraClassesUni.WndClass.hInstance = WinUtils.HInstance();
      TWndClassInfo Info;
      // Registration is checked first so the class can be reused, or replaced when it belongs to a
      // different procedure.
      bool classRegistered = (int) Windows.GetClassInfo(WinUtils.HInstance(), OraClassesUni.WndClass.lpszClassName, out Info) != 0;
      IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof (tagWNDCLASS)));
      IntPtr ptr;
      try
      {
        Marshal.StructureToPtr((object) OraClassesUni.WndClass, buffer, false);
        // Marshalling WndClass converts the lpfnWndProc delegate to a native function pointer. The
        // field is read at offset 4, just after the 4-byte style field, and the temporary buffer
        // is freed right after.
        ptr = Marshal.ReadIntPtr(buffer, 4);
      }
      finally
      {
        Marshal.FreeHGlobal(buffer);
      }
      // Unregisters and registers again when the existing class points at a different procedure.
      // The pointer stays valid only because HWndProc pins the delegate.
      if (!classRegistered || Info.lpfnWndProc != ptr)
      {
        if (classRegistered)
          Windows.UnregisterClass(OraClassesUni.WndClass.lpszClassName, WinUtils.HInstance());
        OraClassesUni.hODACWindow = Windows.RegisterClass(ref OraClassesUni.WndClass);
      }
      // Creates the window with the extended and normal style values given, zero size and no
      // parent or menu. Its handle replaces the value assigned just above.
      OraClassesUni.hODACWindow = Windows.CreateWindowEx(128U, "ODACUtilWnd", "", 2147483648U /*0x80000000*/, 0, 0, 0, 0, 0U, 0U, WinUtils.HInstance(), IntPtr.Zero);
      if (OraClassesUni.hODACWindow <= 0U)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 3835);
      // Sets the window's long value at index -4 to the same native pointer that was compared with
      // the class procedure above.
      Windows.SetWindowLong(OraClassesUni.hODACWindow, -4, (int) ptr);
    }

    /// <summary>
    /// pCtx is a GC handle to the TOCIChangeNotification. The call is forwarded with all its
    /// arguments, pCtx included, and the callback's result is returned as-is.
    /// </summary>
    internal static int OCICallbackChangeNotify(
      IntPtr pCtx,
      IntPtr pSubscrHp,
      IntPtr pPayload,
      uint iPayloadLen,
      IntPtr pDescriptor,
      uint iMode)
    {
      return (MemUtils.GetGCHandleTarget(pCtx) as TOCIChangeNotification).CallbackChangeNotify(pCtx, pSubscrHp, pPayload, iPayloadLen, pDescriptor, iMode);
    }

    /// <summary>
    /// ictxp is a GC handle to the TOCICommand that owns the bind. The result and every ref
    /// argument come straight from its CallbackInBind.
    /// </summary>
    internal static int OCICallbackInBind(
      IntPtr ictxp,
      IntPtr bindp,
      uint iter,
      uint index,
      ref IntPtr bufp,
      ref uint alen,
      ref byte piece,
      ref IntPtr indp)
    {
      return (MemUtils.GetGCHandleTarget(ictxp) as TOCICommand).CallbackInBind(bindp, iter, index, ref bufp, ref alen, ref piece, ref indp);
    }

    internal static int OCICallbackOutBind(
      IntPtr octxp,
      IntPtr bindp,
      uint iter,
      uint index,
      ref IntPtr bufp,
      ref IntPtr alen,
      ref byte piece,
      ref IntPtr indp,
      ref IntPtr rcodep)
    {
      // Forwards to the command's CallbackOutBind and then always clears rcodep, whatever the
      // command did.
      int num = (MemUtils.GetGCHandleTarget(octxp) as TOCICommand).CallbackOutBind(bindp, iter, index, ref bufp, ref alen, ref piece, ref indp);
      rcodep = IntPtr.Zero;
      return num;
    }

    /// <summary>
    /// octxp is a GC handle to a TOCIRecordSet. Its CallbackDefine fills the buffer pointers, and
    /// rcodep is cleared afterwards as in OCICallbackOutBind.
    /// </summary>
    internal static int OCICallbackDefine(
      IntPtr octxp,
      IntPtr defnp,
      uint iter,
      ref IntPtr bufp,
      ref IntPtr alenp,
      ref byte piece,
      ref IntPtr indp,
      ref IntPtr rcodep)
    {
      int num = (MemUtils.GetGCHandleTarget(octxp) as TOCIRecordSet).CallbackDefine(defnp, iter, ref bufp, ref alenp, ref piece, ref indp);
      rcodep = IntPtr.Zero;
      return num;
    }

    /// <summary>
    /// Quotes each dot-separated part recursively without trimming or changing case, so a.b.c
    /// becomes "a"."b"."c" and a name without a dot is wrapped whole.
    /// </summary>
    public static string QuotedOCIName(string Name)
    {
      int num = Elrevia.Delphi.Units.System.Pos(".", Name);
      return num > 0 ? "\"" + Elrevia.Delphi.Units.System.Copy(Name, 1, num - 1) + "\"." + OraClassesUni.QuotedOCIName(Elrevia.Delphi.Units.System.Copy(Name, num + 1, Name?.Length ?? 0)) : "\"" + Name + "\"";
    }

    /// <summary>
    /// True only for names of at least two characters that start and end with a double quote.
    /// Character code 34 in the last check is the same '"'.
    /// </summary>
    internal static bool IsQuotedName(string Name)
    {
      return (Name?.Length ?? 0) > 1 && Name[0] == '"' && Name[(Name?.Length ?? 0) - 1] == 34;
    }

    /// <summary>
    /// Like QuotedOCIName, but each part is trimmed and, unless already quoted, upper-cased before
    /// quoting. scott.emp becomes "SCOTT"."EMP", while "Mixed".tab becomes "Mixed"."TAB".
    /// </summary>
    public static string QuotedSQLName(string Name)
    {
      int num = Elrevia.Delphi.Units.System.Pos(".", Name);
      string Name1;
      if (num > 0)
      {
        Name1 = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Name, 1, num - 1));
        if (!OraClassesUni.IsQuotedName(Name1))
          Name1 = "\"" + CRFunctions._UpperCase(Name1) + "\"";
        return Name1 + "." + OraClassesUni.QuotedSQLName(Elrevia.Delphi.Units.System.Copy(Name, num + 1, Name?.Length ?? 0));
      }
      Name1 = SysUtils.Trim(Name);
      if (!OraClassesUni.IsQuotedName(Name1))
        Name1 = "\"" + CRFunctions._UpperCase(Name1) + "\"";
      return Name1;
    }

    /// <summary>
    /// Reads the form user/password@server as mode. "scott/tiger@orcl as sysdba" gives Username
    /// scott, Password tiger, Server orcl and ConnectMode cmSysDBA. Username keeps any quotes,
    /// while Password and Server pass through UnQuote. part counts the pieces read so far: 0 for
    /// user, 1 for password, 2 for server and 3 for mode. Missing pieces stay empty, and the mode
    /// stays cmNormal.
    /// </summary>
    public static void ParseConnectString(
      [In] string ConnectString,
      ref string Username,
      ref string Password,
      ref string Server,
      ref TConnectMode ConnectMode)
    {
      Username = "";
      Password = "";
      Server = "";
      ConnectMode = TConnectMode.cmNormal;
      int position = 1;
      int part = 0;
      while (true)
      {
        while (position <= (ConnectString?.Length ?? 0) && ConnectString[position - 1] == ' ')
          ++position;
        if (position > (ConnectString?.Length ?? 0))
          break;
        int start = position;
        // A quoted token runs to its closing quote, which is included. An unclosed quote takes the
        // rest of the string.
        if (ConnectString[position - 1] == '"')
        {
          ++position;
          while (position <= (ConnectString?.Length ?? 0))
          {
            char ch = ConnectString[position - 1];
            ++position;
            if (ch == '"')
              break;
          }
        }
        else
        {
          while (position <= (ConnectString?.Length ?? 0))
          {
            char ch = ConnectString[position - 1];
            // '/' and '@' end a token only before the server piece, so a server string may itself
            // contain them. Spaces and quotes always end a token.
            if (ch == ' ' || ch == '"' || ((ch == '/' || ch == '@') && part < 2))
              break;
            ++position;
          }
        }
        string value = Elrevia.Delphi.Units.System.Copy(ConnectString, start, position - start);
        switch (part)
        {
          case 0:
            Username = value;
            break;
          case 1:
            Password = OCISQLInfo.UnQuote(value);
            break;
          case 2:
            Server = OCISQLInfo.UnQuote(value);
            break;
          case 3:
            value = CRFunctions._UpperCase(value);
            // The mode is compared after upper-casing. Anything other than SYSDBA, SYSOPER or
            // SYSASM raises the invalid-connect-string error.
            if (Elrevia.Delphi.Units.System.CompareStr(value, "SYSDBA") == 0)
              ConnectMode = TConnectMode.cmSysDBA;
            else if (Elrevia.Delphi.Units.System.CompareStr(value, "SYSOPER") == 0)
              ConnectMode = TConnectMode.cmSysOper;
            else if (Elrevia.Delphi.Units.System.CompareStr(value, "SYSASM") == 0)
              ConnectMode = TConnectMode.cmSysASM;
            else
              OraErrorUni.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof (OraConstsUni), "Devart.Odac.OraConstsUni:SInvalidConnectString"));
            break;
        }
        // start marks the end of the token, so position <= start below means no space was skipped
        // before the next text.
        start = position;
        while (position <= (ConnectString?.Length ?? 0) && ConnectString[position - 1] == ' ')
          ++position;
        if (position > (ConnectString?.Length ?? 0))
          break;
        // A separator moves to the next piece: '/' only while still at the user and '@' only
        // before the server. "AS " is accepted only after at least one space and before any mode
        // was read. Any other text stops parsing without an error.
        if (part < 1 && ConnectString[position - 1] == '/')
          part = 1;
        else if (part < 2 && ConnectString[position - 1] == '@')
          part = 2;
        else if (part >= 3 || position <= start || Elrevia.Delphi.Units.System.CompareStr(CRFunctions._UpperCase(Elrevia.Delphi.Units.System.Copy(ConnectString, position, 3)), "AS ") != 0)
          break;
        else
          part = 3;
        // Skips the three characters of "AS ", or the single '/' or '@', before the next token.
        if (part == 3)
          position += 3;
        else
          ++position;
      }
    }

    /// <summary>
    /// Releases everything the static constructor and AllocODACWnd set up.
    /// </summary>
    public static void Finalization()
    {
      if (OraClassesUni.GlobalBuf != IntPtr.Zero)
        Marshal.FreeHGlobal(OraClassesUni.GlobalBuf);
      OraClassesUni.hLockConnectCount.Free();
      OCISQLInfo.Free();
      // The window is destroyed before the handles are freed below, so the pinned window procedure
      // delegate stays alive while the window can still receive messages.
      if (OraClassesUni.hODACWindow != 0U)
        Windows.DestroyWindow(OraClassesUni.hODACWindow);
      // Freeing the GC handles lets the delegates be collected. The unmanaged blocks that hold
      // their pointers are released straight after.
      OraClassesUni.HOCICallbackDefine.Free();
      OraClassesUni.HOCICallbackInBind.Free();
      OraClassesUni.HOCICallbackOutBind.Free();
      OraClassesUni.HOCICallbackFailover.Free();
      OraClassesUni.HOCICallbackChangeNotify.Free();
      OraClassesUni.HWndProc.Free();
      Marshal.FreeHGlobal(OraClassesUni.OCICallbackDefinePtr);
      Marshal.FreeHGlobal(OraClassesUni.OCICallbackInBindPtr);
      Marshal.FreeHGlobal(OraClassesUni.OCICallbackOutBindPtr);
      Marshal.FreeHGlobal(OraClassesUni.OCICallbackFailoverPtr);
      Marshal.FreeHGlobal(OraClassesUni.OCICallbackChangeNotifyPtr);
    }

    /// <summary>
    /// Resets the shared connection counter and creates its lock and the SQL info object. Each byte
    /// array is then copied into its own unmanaged block, and the native pointer of its managed
    /// callback delegate is written into that block.
    /// </summary>
    public static void InitializeCallbacks()
    {
      OraClassesUni.ActiveConnectionsCount = 0;
      OraClassesUni.hLockConnectCount = new TCriticalSection();
      OCISQLInfo = new TOCISQLInfo(null);
      // Each block is allocated with exactly the length of its source array, and the whole array
      // is copied into it.
      OraClassesUni.OCICallbackDefinePtr = Marshal.AllocHGlobal(52);
      Marshal.Copy(OraClassesUni.OCICallbackDefineCode, 0, OraClassesUni.OCICallbackDefinePtr, 52);
      OraClassesUni.OCICallbackInBindPtr = Marshal.AllocHGlobal(52);
      Marshal.Copy(OraClassesUni.OCICallbackInBindCode, 0, OraClassesUni.OCICallbackInBindPtr, 52);
      OraClassesUni.OCICallbackOutBindPtr = Marshal.AllocHGlobal(56);
      Marshal.Copy(OraClassesUni.OCICallbackOutBindCode, 0, OraClassesUni.OCICallbackOutBindPtr, 56);
      OraClassesUni.OCICallbackFailoverPtr = Marshal.AllocHGlobal(40);
      Marshal.Copy(OraClassesUni.OCICallbackFailoverCode, 0, OraClassesUni.OCICallbackFailoverPtr, 40);
      OraClassesUni.OCICallbackChangeNotifyPtr = Marshal.AllocHGlobal(44);
      Marshal.Copy(OraClassesUni.OCISubscriptionNotifyCode, 0, OraClassesUni.OCICallbackChangeNotifyPtr, 44);
      DefineCallbackHolder defineHolder = new DefineCallbackHolder();
      InBindCallbackHolder inBindHolder = new InBindCallbackHolder();
      OutBindCallbackHolder outBindHolder = new OutBindCallbackHolder();
      FailoverCallbackHolder failoverHolder = new FailoverCallbackHolder();
      ChangeNotifyCallbackHolder changeNotifyHolder = new ChangeNotifyCallbackHolder();
      // A 20-byte scratch buffer is reused to marshal each holder. Its first pointer-sized slot is
      // read back as the delegate's function pointer, and the buffer is freed in finally even if a
      // step fails.
      IntPtr buffer = Marshal.AllocHGlobal(20);
      try
      {
        defineHolder.Ptr = new TOCICallbackDefine(OraClassesUni.OCICallbackDefine);
        // Pinned with a Normal handle, so the delegate whose pointer goes into native memory is
        // not collected while that pointer can still be called.
        OraClassesUni.HOCICallbackDefine = GCHandle.Alloc(defineHolder.Ptr, GCHandleType.Normal);
        Marshal.StructureToPtr((object) defineHolder, buffer, false);
        // Writes the function pointer at offset 37 of the define block. The other blocks receive
        // theirs at offsets 37, 41, 25 and 29, each 15 bytes before the end of its array.
        Marshal.WriteIntPtr(OraClassesUni.OCICallbackDefinePtr, 37, Marshal.ReadIntPtr(buffer));
        inBindHolder.Ptr = new TOCICallbackInBind(OraClassesUni.OCICallbackInBind);
        OraClassesUni.HOCICallbackInBind = GCHandle.Alloc(inBindHolder.Ptr, GCHandleType.Normal);
        Marshal.StructureToPtr((object) inBindHolder, buffer, false);
        Marshal.WriteIntPtr(OraClassesUni.OCICallbackInBindPtr, 37, Marshal.ReadIntPtr(buffer));
        outBindHolder.Ptr = new TOCICallbackOutBind(OraClassesUni.OCICallbackOutBind);
        OraClassesUni.HOCICallbackOutBind = GCHandle.Alloc(outBindHolder.Ptr, GCHandleType.Normal);
        Marshal.StructureToPtr((object) outBindHolder, buffer, false);
        Marshal.WriteIntPtr(OraClassesUni.OCICallbackOutBindPtr, 41, Marshal.ReadIntPtr(buffer));
        failoverHolder.Ptr = new TOCICallbackFailover(OraClassesUni.OCICallbackFailover);
        OraClassesUni.HOCICallbackFailover = GCHandle.Alloc(failoverHolder.Ptr, GCHandleType.Normal);
        Marshal.StructureToPtr((object) failoverHolder, buffer, false);
        Marshal.WriteIntPtr(OraClassesUni.OCICallbackFailoverPtr, 25, Marshal.ReadIntPtr(buffer));
        changeNotifyHolder.Ptr = new TOCISubscriptionNotify(OraClassesUni.OCICallbackChangeNotify);
        OraClassesUni.HOCICallbackChangeNotify = GCHandle.Alloc(changeNotifyHolder.Ptr, GCHandleType.Normal);
        Marshal.StructureToPtr((object) changeNotifyHolder, buffer, false);
        Marshal.WriteIntPtr(OraClassesUni.OCICallbackChangeNotifyPtr, 29, Marshal.ReadIntPtr(buffer));
        // Pins the window procedure delegate that AllocODACWnd later marshals into a native
        // pointer for the window class and the window.
        OraClassesUni.HWndProc = GCHandle.Alloc(OraClassesUni.WndClass.lpfnWndProc, GCHandleType.Normal);
      }
      finally
      {
        Marshal.FreeHGlobal(buffer);
      }
    }
  }
}
