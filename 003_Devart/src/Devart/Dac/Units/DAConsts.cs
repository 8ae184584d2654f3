/*
 * Two static holder classes serve the data-access units. DAConsts holds line-break, tab and UTF-8
 * length constants and a set of resource keys, each spelled as "Devart.Dac.DAConsts:" followed by
 * the constant's own name. GetConst builds the same key from a bare name and loads the message
 * through LoadResString against the DAConsts type. CRFunctions is a set of thin pass-throughs to
 * SysUtils, Variants and System helpers for case handling, comparison, quoting, formatting and
 * UTF-8/ANSI conversion, plus a byte swap and a floating-point check. Both classes have a static
 * constructor that calls an Initialize method, which is empty in each.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Devart.Dac.Units
{
  /// <summary>
  /// Static-only holder: every member is a constant or a static method, and no instance state
  /// exists.
  /// </summary>
  public sealed class DAConsts 
  {
    /// <summary>
    /// Runs once, before the first use of a static method or property. Reading a const does not
    /// trigger it, because C# compiles constant values into the calling code. Because Initialize is
    /// empty, the constructor has no effect.
    /// </summary>
    static DAConsts() {
      Devart.Dac.Units.DAConsts.Initialize();
    }

    /// <summary>
    /// Two characters, CR then LF. SLLineSeparator below is the LF alone, so the two differ in
    /// length by one.
    /// </summary>
    public const string LineSeparator = "\r\n";
    public const char SLLineSeparator = '\n';
    public const char Tabulation = '\t';
// string 3 bytes
    public const byte MaxUTF8CharLen = 3;

    #region Resource strings
    
    /// <summary>
    /// Each key below follows one rule: the value is "Devart.Dac.DAConsts:" plus the constant's own
    /// name, e.g. SFieldNotFound holds "Devart.Dac.DAConsts:SFieldNotFound". GetConst rebuilds keys
    /// the same way, so renaming a constant without changing its value, or the reverse, breaks that
    /// match.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SUnknownDataType = "Devart.Dac.DAConsts:SUnknownDataType";
    
    [TResourceKeyStringAttribute]
    public const string SDataTypeNotSupported = "Devart.Dac.DAConsts:SDataTypeNotSupported";
    
    [TResourceKeyStringAttribute]
    public const string SFieldNotFound = "Devart.Dac.DAConsts:SFieldNotFound";
    
    /// <summary>
    /// The key carries the spelling "SAttributeNotFount" exactly as the name does, so a GetConst
    /// lookup must pass that same spelling.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SAttributeNotFount = "Devart.Dac.DAConsts:SAttributeNotFount";
    
    [TResourceKeyStringAttribute]
    public const string SCannotConvertType = "Devart.Dac.DAConsts:SCannotConvertType";
    
    [TResourceKeyStringAttribute]
    public const string SIllegalFilter = "Devart.Dac.DAConsts:SIllegalFilter";
    
    [TResourceKeyStringAttribute]
    public const string SNeedBlobType = "Devart.Dac.DAConsts:SNeedBlobType";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidSharedObject = "Devart.Dac.DAConsts:SInvalidSharedObject";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidBlob = "Devart.Dac.DAConsts:SInvalidBlob";
    
    [TResourceKeyStringAttribute]
    public const string SBlobMustBeCached = "Devart.Dac.DAConsts:SBlobMustBeCached";
    
    [TResourceKeyStringAttribute]
    public const string SCachedAlreadyEnabled = "Devart.Dac.DAConsts:SCachedAlreadyEnabled";
    
    [TResourceKeyStringAttribute]
    public const string SKeyFieldsRequired = "Devart.Dac.DAConsts:SKeyFieldsRequired";
    
    /// <summary>
    /// A separate key from SKeyFieldsRequired above; the two resolve to different resource entries
    /// even though their names share a prefix.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SKeyFieldsReq = "Devart.Dac.DAConsts:SKeyFieldsReq";
    
    [TResourceKeyStringAttribute]
    public const string SNoKeyFields = "Devart.Dac.DAConsts:SNoKeyFields";
    
    [TResourceKeyStringAttribute]
    public const string SBadTableInfoName = "Devart.Dac.DAConsts:SBadTableInfoName";
    
    [TResourceKeyStringAttribute]
    public const string SBadStatementType = "Devart.Dac.DAConsts:SBadStatementType";
    
    [TResourceKeyStringAttribute]
    public const string SBadUpdatingTable = "Devart.Dac.DAConsts:SBadUpdatingTable";
    
    [TResourceKeyStringAttribute]
    public const string SKeyFieldNotFound = "Devart.Dac.DAConsts:SKeyFieldNotFound";
    
    [TResourceKeyStringAttribute]
    public const string SNotRows = "Devart.Dac.DAConsts:SNotRows";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidUnComprBlobSize = "Devart.Dac.DAConsts:SInvalidUnComprBlobSize";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidComprBlobSize = "Devart.Dac.DAConsts:SInvalidComprBlobSize";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidComprBlobHeader = "Devart.Dac.DAConsts:SInvalidComprBlobHeader";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidComprBlobData = "Devart.Dac.DAConsts:SInvalidComprBlobData";
    
    [TResourceKeyStringAttribute]
    public const string SDataSetIsNotPrepared = "Devart.Dac.DAConsts:SDataSetIsNotPrepared";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidKeyField = "Devart.Dac.DAConsts:SInvalidKeyField";
    
    [TResourceKeyStringAttribute]
    public const string SNotCachedUpdate = "Devart.Dac.DAConsts:SNotCachedUpdate";
    
    [TResourceKeyStringAttribute]
    public const string SUpdateWrongDB = "Devart.Dac.DAConsts:SUpdateWrongDB";
    
    [TResourceKeyStringAttribute]
    public const string SConnectionNotDefined = "Devart.Dac.DAConsts:SConnectionNotDefined";
    
    [TResourceKeyStringAttribute]
    public const string SConnectionNotConnected = "Devart.Dac.DAConsts:SConnectionNotConnected";
    
    [TResourceKeyStringAttribute]
    public const string SCannotConnect = "Devart.Dac.DAConsts:SCannotConnect";
    
    [TResourceKeyStringAttribute]
    public const string SMacroNotFound = "Devart.Dac.DAConsts:SMacroNotFound";
    
    [TResourceKeyStringAttribute]
    public const string SNotInTransaction = "Devart.Dac.DAConsts:SNotInTransaction";
    
    [TResourceKeyStringAttribute]
    public const string SInTransaction = "Devart.Dac.DAConsts:SInTransaction";
    
    [TResourceKeyStringAttribute]
    public const string STransactionNotAssigned = "Devart.Dac.DAConsts:STransactionNotAssigned";
    
    [TResourceKeyStringAttribute]
    public const string SUpdateFailed = "Devart.Dac.DAConsts:SUpdateFailed";
    
    [TResourceKeyStringAttribute]
    public const string SCustomUpdateFailed = "Devart.Dac.DAConsts:SCustomUpdateFailed";
    
    [TResourceKeyStringAttribute]
    public const string SRefreshFailed = "Devart.Dac.DAConsts:SRefreshFailed";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidFetchRows = "Devart.Dac.DAConsts:SInvalidFetchRows";
    
    [TResourceKeyStringAttribute]
    public const string SNoCorrespondParam = "Devart.Dac.DAConsts:SNoCorrespondParam";
    
    [TResourceKeyStringAttribute]
    public const string SUnknownParamDataType = "Devart.Dac.DAConsts:SUnknownParamDataType";
    
    [TResourceKeyStringAttribute]
    public const string SRecordChanged = "Devart.Dac.DAConsts:SRecordChanged";
    
    [TResourceKeyStringAttribute]
    public const string STableNameNotDefined = "Devart.Dac.DAConsts:STableNameNotDefined";
    
    [TResourceKeyStringAttribute]
    public const string SStoredProcNotDefined = "Devart.Dac.DAConsts:SStoredProcNotDefined";
    
    [TResourceKeyStringAttribute]
    public const string SConnectionIsClosed = "Devart.Dac.DAConsts:SConnectionIsClosed";
    
    [TResourceKeyStringAttribute]
    public const string SCannotPerformIfPooling = "Devart.Dac.DAConsts:SCannotPerformIfPooling";
    
    [TResourceKeyStringAttribute]
    public const string SMaxConnectionsReached = "Devart.Dac.DAConsts:SMaxConnectionsReached";
    
    [TResourceKeyStringAttribute]
    public const string SDataSetNotDefined = "Devart.Dac.DAConsts:SDataSetNotDefined";
    
    [TResourceKeyStringAttribute]
    public const string SCannotChangeIsUnicode = "Devart.Dac.DAConsts:SCannotChangeIsUnicode";
    
    [TResourceKeyStringAttribute]
    public const string SColumnNotFound = "Devart.Dac.DAConsts:SColumnNotFound";
    
    [TResourceKeyStringAttribute]
    public const string SNoTimers = "Devart.Dac.DAConsts:SNoTimers";
    
    /// <summary>
    /// Unlike its neighbours, this name starts with a lower-case "s", and the key keeps that case.
    /// GetConst("sBlobNotCompressed") rebuilds this exact key.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string sBlobNotCompressed = "Devart.Dac.DAConsts:sBlobNotCompressed";
    
    [TResourceKeyStringAttribute]
    public const string SCompressorNotLinked = "Devart.Dac.DAConsts:SCompressorNotLinked";
    
    [TResourceKeyStringAttribute]
    public const string SUncompressorNotLinked = "Devart.Dac.DAConsts:SUncompressorNotLinked";
    
    [TResourceKeyStringAttribute]
    public const string SUpdateComponentCircularReferences = "Devart.Dac.DAConsts:SUpdateComponentCircularReferences";
    
    [TResourceKeyStringAttribute]
    public const string SUpdateComponentInvalidType = "Devart.Dac.DAConsts:SUpdateComponentInvalidType";
    
    [TResourceKeyStringAttribute]
    public const string SUpdateObjectEmptySQL = "Devart.Dac.DAConsts:SUpdateObjectEmptySQL";
    
    [TResourceKeyStringAttribute]
    public const string SDateEncodeError = "Devart.Dac.DAConsts:SDateEncodeError";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidXML = "Devart.Dac.DAConsts:SInvalidXML";
    
    [TResourceKeyStringAttribute]
    public const string SWrongTblCount = "Devart.Dac.DAConsts:SWrongTblCount";
    
    [TResourceKeyStringAttribute]
    public const string SBackupQueryWrongTableCount = "Devart.Dac.DAConsts:SBackupQueryWrongTableCount";
    
    [TResourceKeyStringAttribute]
    public const string SBHCaption = "Devart.Dac.DAConsts:SBHCaption";
    
    [TResourceKeyStringAttribute]
    public const string SBHTableData = "Devart.Dac.DAConsts:SBHTableData";
    
    [TResourceKeyStringAttribute]
    public const string SAreYouSureRestore = "Devart.Dac.DAConsts:SAreYouSureRestore";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidBatchMove = "Devart.Dac.DAConsts:SInvalidBatchMove";
    
    [TResourceKeyStringAttribute]
    public const string SCannotFindField = "Devart.Dac.DAConsts:SCannotFindField";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidLexem = "Devart.Dac.DAConsts:SInvalidLexem";
    
    [TResourceKeyStringAttribute]
    public const string SEmptySQLStatement = "Devart.Dac.DAConsts:SEmptySQLStatement";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidBlobPosition = "Devart.Dac.DAConsts:SInvalidBlobPosition";
    
    [TResourceKeyStringAttribute]
    public const string SNoConnectionsInTransaction = "Devart.Dac.DAConsts:SNoConnectionsInTransaction";
    
    [TResourceKeyStringAttribute]
    public const string SMultiConnectionsInTransaction = "Devart.Dac.DAConsts:SMultiConnectionsInTransaction";
    
    [TResourceKeyStringAttribute]
    public const string SConnectionInTransactionNotActive = "Devart.Dac.DAConsts:SConnectionInTransactionNotActive";
    
    [TResourceKeyStringAttribute]
    public const string SUnsupportedIsolationLevel = "Devart.Dac.DAConsts:SUnsupportedIsolationLevel";
    
    [TResourceKeyStringAttribute]
    public const string SIsolationLevelNotSupportedWithMTS = "Devart.Dac.DAConsts:SIsolationLevelNotSupportedWithMTS";
    
    [TResourceKeyStringAttribute]
    public const string SReadOnlyTransactionNotSupported = "Devart.Dac.DAConsts:SReadOnlyTransactionNotSupported";
    
    [TResourceKeyStringAttribute]
    public const string SOperationNotSupported = "Devart.Dac.DAConsts:SOperationNotSupported";
    
    [TResourceKeyStringAttribute]
    public const string SMultipleTransactionsNotSupported = "Devart.Dac.DAConsts:SMultipleTransactionsNotSupported";
    
    [TResourceKeyStringAttribute]
    public const string SMTSNotSupported = "Devart.Dac.DAConsts:SMTSNotSupported";
    
    [TResourceKeyStringAttribute]
    public const string SVarSubtypeNotSupported = "Devart.Dac.DAConsts:SVarSubtypeNotSupported";
    
    [TResourceKeyStringAttribute]
    public const string SInvalidParamsArray = "Devart.Dac.DAConsts:SInvalidParamsArray";
    
    [TResourceKeyStringAttribute]
    public const string SUnsupportedMetaDataKind = "Devart.Dac.DAConsts:SUnsupportedMetaDataKind";
    
    [TResourceKeyStringAttribute]
    public const string SRestrictionMustBeSet = "Devart.Dac.DAConsts:SRestrictionMustBeSet";
    
    [TResourceKeyStringAttribute]
    public const string SEventsNotDefined = "Devart.Dac.DAConsts:SEventsNotDefined";
    
    [TResourceKeyStringAttribute]
    public const string SMDIsNotMemDataSet = "Devart.Dac.DAConsts:SMDIsNotMemDataSet";
    #endregion

    /// <summary>The message of the unit's constant of that name.</summary>
    public static string GetConst(string Name) {
      // Builds the key by prefixing the bare name. For example, Name "SNotRows" gives
      // "Devart.Dac.DAConsts:SNotRows", which equals the constant SNotRows. typeof(DAConsts) names
      // the type whose resources LoadResString searches, so the result is the message text, not
      // the key.
      return Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:" + Name);
    }

    /// <summary>
    /// Returns the loaded message for SCannotConvertType rather than the key string. Each read
    /// calls GetConst again; nothing is cached here.
    /// </summary>
    public static string _SCannotConvertType {
      get { return GetConst("SCannotConvertType"); }
    }

    /// <summary>
    /// Empty body, so the static constructor's call does nothing. Any setup added here runs once,
    /// before the first static method or property use.
    /// </summary>
    public static void Initialize() {
    }
  } // class DAConsts
  
  
  /// <summary>
  /// Static-only helper class. Each method forwards its arguments unchanged to one library routine
  /// and returns that routine's result, apart from SwapLongWord and MathCheckDouble, which compute
  /// their own.
  /// </summary>
  public sealed class CRFunctions 
  {
    static CRFunctions() {
      Devart.Dac.Units.CRFunctions.Initialize();
    }

    /// <summary>
    /// Lower-cases through SysUtils.AnsiLowerCase rather than string.ToLower. _UpperCase below is
    /// its counterpart through AnsiUpperCase.
    /// </summary>
    public static string _LowerCase([In] string S) {
      string _result;
      _result = SysUtils.AnsiLowerCase(S);
      return _result;
    }

    public static string _UpperCase([In] string S) {
      string _result;
      _result = SysUtils.AnsiUpperCase(S);
      return _result;
    }

    /// <summary>
    /// Case-insensitive comparison through AnsiCompareText. The int result is passed back as is,
    /// with no mapping to -1/0/1.
    /// </summary>
    public static int _CompareText([In] string S1, [In] string S2) {
      int _result;
      _result = SysUtils.AnsiCompareText(S1, S2);
      return _result;
    }

    /// <summary>
    /// Boolean form of the case-insensitive comparison, through AnsiSameText.
    /// </summary>
    public static bool _SameText([In] string S1, [In] string S2) {
      bool _result;
      _result = SysUtils.AnsiSameText(S1, S2);
      return _result;
    }

    /// <summary>
    /// The caller picks the quote character. _DequotedStr below calls AnsiDequotedStr with the same
    /// kind of argument to undo the quoting.
    /// </summary>
    public static string _QuotedStr([In] string S, char AQuote) {
      string _result;
      _result = SysUtils.AnsiQuotedStr(S, AQuote);
      return _result;
    }

    public static string _DequotedStr([In] string S, char AQuote) {
      string _result;
      _result = SysUtils.AnsiDequotedStr(S, AQuote);
      return _result;
    }

    /// <summary>
    /// Converts a variant value to text with Variants.VarToStr; the [Variant] marker on the
    /// parameter is kept for that call.
    /// </summary>
    public static string _VarToStr([In, Variant] object V) {
      string _result;
      _result = Variants.VarToStr(V);
      return _result;
    }

    /// <summary>
    /// Args arrives as a params array and is handed to SysUtils.Format as one array. The
    /// placeholders in AFormat are read by that routine, not here.
    /// </summary>
    public static string _Format([In] string AFormat, [In] params object[] Args) {
      string _result;
      _result = SysUtils.Format(AFormat, Args);
      return _result;
    }

    /// <summary>
    /// Source comes first here, but the work is done by the destination: Dest.Assign(Source) makes
    /// Dest take Source's content. Swapping the arguments copies the other way.
    /// </summary>
    public static void AssignStrings(TStrings Source, TStrings Dest) {
      Dest.Assign(Source);
    }

    /// <summary>
    /// Turns a string into UTF-8 bytes held in an AnsiString, through System.UTF8Encode. Utf8Decode
    /// below is the reverse, back to a string.
    /// </summary>
    public static AnsiString Utf8Encode([In] string WS) {
      AnsiString _result;
      _result = Elrevia.Delphi.Units.System.UTF8Encode(WS);
      return _result;
    }

    public static string Utf8Decode([In] AnsiString S) {
      string _result;
      _result = Elrevia.Delphi.Units.System.UTF8Decode(S);
      return _result;
    }

    /// <summary>
    /// Both input and output are AnsiString. This converts ANSI-encoded bytes into UTF-8 bytes, and
    /// Utf8ToAnsi below goes the other way, each through the System routine of the same name.
    /// </summary>
    public static AnsiString AnsiToUtf8([In] AnsiString S) {
      AnsiString _result;
      _result = Elrevia.Delphi.Units.System.AnsiToUtf8(S);
      return _result;
    }

    public static AnsiString Utf8ToAnsi([In] AnsiString S) {
      AnsiString _result;
      _result = Elrevia.Delphi.Units.System.Utf8ToAnsi(S);
      return _result;
    }

    /// <summary>
    /// Reverses the four bytes of a 32-bit value. Each byte is masked before shifting, so no bits
    /// spill into a neighbouring position; shifts on uint fill with zeros. For 0x11223344:
    /// 0x44&lt;&lt;24 is 0x44000000, 0x3300&lt;&lt;8 is 0x00330000, 0x220000&gt;&gt;8 is
    /// 0x00002200, and 0x11000000&gt;&gt;24 is 0x00000011. OR-ing them gives 0x44332211. Swapping
    /// twice returns the input.
    /// </summary>
    public static uint SwapLongWord([In] uint Value) {
      uint _result;
      _result = ((Value & 0x000000FF) << 24 | (Value & 0x0000FF00) << 8 | (Value & 0x00FF0000) >> 8 | (Value & 0xFF000000) >> 24);
      return _result;
    }

    // A floating-point fault (overflow, invalid operation) raises here, as the processor's
    // exception check would; a finite value passes unchanged.
    public static double MathCheckDouble(double Value) {
      // NaN and both infinities all raise the same OverflowException; there is no separate
      // exception for an invalid operation. For example, 1.0/0.0 is positive infinity and throws,
      // while 1e308 or 0.0 is returned unchanged.
      if (double.IsNaN(Value) || double.IsInfinity(Value))
        throw new System.OverflowException();
      return Value;
    }

    /// <summary>
    /// Empty body, called once from the static constructor above.
    /// </summary>
    public static void Initialize() {
    }
  } // class CRFunctions
} // namespace Devart.Dac.Units
