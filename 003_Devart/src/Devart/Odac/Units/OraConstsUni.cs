/*
 * Defines string resource keys, a set of error code constants and two helpers that throw
 * exceptions, for the Oracle data access layer. OraConstsUni holds public constant strings, each
 * tagged with TResourceKeyStringAttribute. Each value is the namespace and class name, then a
 * colon, then the member's own name. OraErrorUni pairs numeric error codes with two static methods
 * that turn a message, or a code and a message, into a thrown exception. Both classes have static
 * constructors that call public initialization methods with empty bodies, so creating either type
 * does nothing beyond that call.
 */
using System;
using Elrevia.Delphi;

namespace Devart.Odac.Units
{
  #region Сlasses
  /// <summary>
  /// The class is sealed and has only constants and one static method, so it is used through its
  /// type name and has no instance members. Const values are fixed at compile time, so callers
  /// never need an instance or the type's initializer to read them.
  /// </summary>
  public sealed class OraConstsUni
  {
    #region Properties
    #endregion Properties

    #region Constructors
    
    /// <summary>
    /// This runs at most once, before the first access to a static method such as
    /// InitializeConstants. Reading a const field does not trigger it, because the compiler copies
    /// const values into the calling code.
    /// </summary>
    static OraConstsUni()
    {
// This delegates to the public initializer, so the same hook can also be called directly. Because
// InitializeConstants has an empty body, calling it again from elsewhere changes nothing.
InitializeConstants();
    }

    #endregion Constructors

    #region Fields
    /// <summary>
    /// Every constant below follows one pattern: the attribute marks it, and its value is the
    /// namespace-qualified class name, a colon and the member's own identifier. For example,
    /// SSessionNotDefined ends in "OraConstsUni:SSessionNotDefined", and the part after the colon
    /// equals the identifier. C# forbids two members with the same name in one class, so the values
    /// stay distinct as long as each new constant keeps this pattern.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SSessionNotDefined = "Devart.Odac.OraConstsUni:SSessionNotDefined";
    [TResourceKeyStringAttribute]
    public const string SSessionNotConnected = "Devart.Odac.OraConstsUni:SSessionNotConnected";
    [TResourceKeyStringAttribute]
    public const string SUnsupportedDataType = "Devart.Odac.OraConstsUni:SUnsupportedDataType";
    /// <summary>
    /// Const values are compiled into every assembly that references them, so an edited key reaches
    /// callers only after they are rebuilt. Renaming a member without updating its string breaks
    /// the rule, kept by every other entry, that the suffix equals the name.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SInvalidBufferSize = "Devart.Odac.OraConstsUni:SInvalidBufferSize";
    [TResourceKeyStringAttribute]
    public const string SParamIsNotStorable = "Devart.Odac.OraConstsUni:SParamIsNotStorable";
    [TResourceKeyStringAttribute]
    public const string SCannotChangeBufferSize = "Devart.Odac.OraConstsUni:SCannotChangeBufferSize";
    [TResourceKeyStringAttribute]
    public const string SInvalidIndex = "Devart.Odac.OraConstsUni:SInvalidIndex";
    [TResourceKeyStringAttribute]
    public const string SInvalidTableType = "Devart.Odac.OraConstsUni:SInvalidTableType";
    [TResourceKeyStringAttribute]
    public const string SInvalidNationalType = "Devart.Odac.OraConstsUni:SInvalidNationalType";
    [TResourceKeyStringAttribute]
    public const string SInvalidDmlArrayType = "Devart.Odac.OraConstsUni:SInvalidDmlArrayType";
    [TResourceKeyStringAttribute]
    public const string SCursorNotOpened = "Devart.Odac.OraConstsUni:SCursorNotOpened";
    [TResourceKeyStringAttribute]
    public const string SCursorOpened = "Devart.Odac.OraConstsUni:SCursorOpened";
    [TResourceKeyStringAttribute]
    public const string SArrayParam = "Devart.Odac.OraConstsUni:SArrayParam";
    [TResourceKeyStringAttribute]
    public const string STooManyInputParams = "Devart.Odac.OraConstsUni:STooManyInputParams";
    [TResourceKeyStringAttribute]
    public const string SNotEnoughInputParams = "Devart.Odac.OraConstsUni:SNotEnoughInputParams";
    [TResourceKeyStringAttribute]
    public const string STooNanyOutputParams = "Devart.Odac.OraConstsUni:STooNanyOutputParams";
    [TResourceKeyStringAttribute]
    public const string SNotEnoughOutputParams = "Devart.Odac.OraConstsUni:SNotEnoughOutputParams";
    [TResourceKeyStringAttribute]
    public const string SPackageNotExist = "Devart.Odac.OraConstsUni:SPackageNotExist";
    [TResourceKeyStringAttribute]
    public const string SNoOCISvcCtx = "Devart.Odac.OraConstsUni:SNoOCISvcCtx";
    [TResourceKeyStringAttribute]
    public const string SObjectNotExist = "Devart.Odac.OraConstsUni:SObjectNotExist";
    [TResourceKeyStringAttribute]
    public const string SNoObjectType = "Devart.Odac.OraConstsUni:SNoObjectType";
    [TResourceKeyStringAttribute]
    public const string SObjectNotAllocated = "Devart.Odac.OraConstsUni:SObjectNotAllocated";
    [TResourceKeyStringAttribute]
    public const string SObjectIsCached = "Devart.Odac.OraConstsUni:SObjectIsCached";
    [TResourceKeyStringAttribute]
    public const string SNeedThreadSafety = "Devart.Odac.OraConstsUni:SNeedThreadSafety";
    [TResourceKeyStringAttribute]
    public const string SParamNotFound = "Devart.Odac.OraConstsUni:SParamNotFound";
    [TResourceKeyStringAttribute]
    public const string SReopenNotAllowed = "Devart.Odac.OraConstsUni:SReopenNotAllowed";
    [TResourceKeyStringAttribute]
    public const string SLobNotAllocatted = "Devart.Odac.OraConstsUni:SLobNotAllocatted";
    [TResourceKeyStringAttribute]
    public const string SSvcCtxNotDefined = "Devart.Odac.OraConstsUni:SSvcCtxNotDefined";
    [TResourceKeyStringAttribute]
    public const string SNeedParamType = "Devart.Odac.OraConstsUni:SNeedParamType";
    [TResourceKeyStringAttribute]
    public const string SLobNotInited = "Devart.Odac.OraConstsUni:SLobNotInited";
    [TResourceKeyStringAttribute]
    public const string SCannotDisableLobCache = "Devart.Odac.OraConstsUni:SCannotDisableLobCache";
    [TResourceKeyStringAttribute]
    public const string SInvalidConnectString = "Devart.Odac.OraConstsUni:SInvalidConnectString";
    [TResourceKeyStringAttribute]
    public const string SHomeNameDiffers = "Devart.Odac.OraConstsUni:SHomeNameDiffers";
    [TResourceKeyStringAttribute]
    public const string SDirectDiffers = "Devart.Odac.OraConstsUni:SDirectDiffers";
    [TResourceKeyStringAttribute]
    public const string SOCIUnicodeDiffers = "Devart.Odac.OraConstsUni:SOCIUnicodeDiffers";
    [TResourceKeyStringAttribute]
    public const string SCannotChangeParams = "Devart.Odac.OraConstsUni:SCannotChangeParams";
    [TResourceKeyStringAttribute]
    public const string SNoCorrespondParam = "Devart.Odac.OraConstsUni:SNoCorrespondParam";
    [TResourceKeyStringAttribute]
    public const string SNeedBlobType = "Devart.Odac.OraConstsUni:SNeedBlobType";
    [TResourceKeyStringAttribute]
    public const string SNeedLobType = "Devart.Odac.OraConstsUni:SNeedLobType";
    [TResourceKeyStringAttribute]
    public const string SNeedFileType = "Devart.Odac.OraConstsUni:SNeedFileType";
    [TResourceKeyStringAttribute]
    public const string SNeedObjectType = "Devart.Odac.OraConstsUni:SNeedObjectType";
    [TResourceKeyStringAttribute]
    public const string SNeedTimeStampType = "Devart.Odac.OraConstsUni:SNeedTimeStampType";
    [TResourceKeyStringAttribute]
    public const string SNeedIntervalType = "Devart.Odac.OraConstsUni:SNeedIntervalType";
    [TResourceKeyStringAttribute]
    public const string SNeedNumberType = "Devart.Odac.OraConstsUni:SNeedNumberType";
    [TResourceKeyStringAttribute]
    public const string SMissingDataSetField = "Devart.Odac.OraConstsUni:SMissingDataSetField";
    [TResourceKeyStringAttribute]
    public const string SColumnNotFound = "Devart.Odac.OraConstsUni:SColumnNotFound";
    [TResourceKeyStringAttribute]
    public const string SUpdatingTableNotDef = "Devart.Odac.OraConstsUni:SUpdatingTableNotDef";
    [TResourceKeyStringAttribute]
    public const string SCannotWriteExpandedField = "Devart.Odac.OraConstsUni:SCannotWriteExpandedField";
    [TResourceKeyStringAttribute]
    public const string SCannotReadKeyFields = "Devart.Odac.OraConstsUni:SCannotReadKeyFields";
    [TResourceKeyStringAttribute]
    public const string SInvalidTimeStamp = "Devart.Odac.OraConstsUni:SInvalidTimeStamp";
    [TResourceKeyStringAttribute]
    public const string SInvalidInterval = "Devart.Odac.OraConstsUni:SInvalidInterval";
    [TResourceKeyStringAttribute]
    public const string SCannotConvertStrToBool = "Devart.Odac.OraConstsUni:SCannotConvertStrToBool";
    [TResourceKeyStringAttribute]
    public const string SNoTimers = "Devart.Odac.OraConstsUni:SNoTimers";
    [TResourceKeyStringAttribute]
    public const string SBlobNotExpanded = "Devart.Odac.OraConstsUni:SBlobNotExpanded";
    [TResourceKeyStringAttribute]
    public const string SAlerterReceiveFailed = "Devart.Odac.OraConstsUni:SAlerterReceiveFailed";
    [TResourceKeyStringAttribute]
    public const string SAlerterSendFailed = "Devart.Odac.OraConstsUni:SAlerterSendFailed";
    [TResourceKeyStringAttribute]
    public const string SOLiteSchemaNotSupported = "Devart.Odac.OraConstsUni:SOLiteSchemaNotSupported";
    [TResourceKeyStringAttribute]
    public const string SUseUnicodeRequired = "Devart.Odac.OraConstsUni:SUseUnicodeRequired";
    [TResourceKeyStringAttribute]
    public const string SClobMustBeUnicode = "Devart.Odac.OraConstsUni:SClobMustBeUnicode";
    [TResourceKeyStringAttribute]
    public const string SCannotInitOCI = "Devart.Odac.OraConstsUni:SCannotInitOCI";
    /// <summary>
    /// SCheckOCI and the four entries after it share a stem and differ only in their suffix. The
    /// suffix is part of both the identifier and the key, so each of them is a separate entry.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SCheckOCI = "Devart.Odac.OraConstsUni:SCheckOCI";
    [TResourceKeyStringAttribute]
    public const string SCheckOCI73 = "Devart.Odac.OraConstsUni:SCheckOCI73";
    [TResourceKeyStringAttribute]
    public const string SCheckOCI80 = "Devart.Odac.OraConstsUni:SCheckOCI80";
    [TResourceKeyStringAttribute]
    public const string SCheckOCI81 = "Devart.Odac.OraConstsUni:SCheckOCI81";
    [TResourceKeyStringAttribute]
    public const string SCheckOCI90 = "Devart.Odac.OraConstsUni:SCheckOCI90";
    /// <summary>
    /// Every entry from here through SStmtCacheNotSupportedWithDirect ends in WithDirect, except
    /// SOCIPoolNotSupported. The suffix is carried into the key text, so two entries that differ
    /// only by it still map to different keys. SOCIPoolNotSupported and
    /// SOCIPoolNotSupportedWithDirect show this.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SDirectPathLoadingNotSupportedWithDirect = "Devart.Odac.OraConstsUni:SDirectPathLoadingNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SProxyPoolNotSupportedWithDirect = "Devart.Odac.OraConstsUni:SProxyPoolNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SOCIPoolNotSupportedWithDirect = "Devart.Odac.OraConstsUni:SOCIPoolNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SOCIPoolNotSupported = "Devart.Odac.OraConstsUni:SOCIPoolNotSupported";
    [TResourceKeyStringAttribute]
    public const string SMTSPoolNotSupportedWithDirect = "Devart.Odac.OraConstsUni:SMTSPoolNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SStmtCacheNotSupportedWithDirect = "Devart.Odac.OraConstsUni:SStmtCacheNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SClientIdentifierFirstCharShouldNotBeColon = "Devart.Odac.OraConstsUni:SClientIdentifierFirstCharShouldNotBeColon";
    [TResourceKeyStringAttribute]
    public const string SCannotStartTransactionWithoutId = "Devart.Odac.OraConstsUni:SCannotStartTransactionWithoutId";
    [TResourceKeyStringAttribute]
    public const string STransactionIdTooLong = "Devart.Odac.OraConstsUni:STransactionIdTooLong";
    [TResourceKeyStringAttribute]
    public const string SDetachNotSupportedWithMTS = "Devart.Odac.OraConstsUni:SDetachNotSupportedWithMTS";
    [TResourceKeyStringAttribute]
    public const string STransactionNotSupportedWithDirect = "Devart.Odac.OraConstsUni:STransactionNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SReadOnlyNotSupportedWithMTS = "Devart.Odac.OraConstsUni:SReadOnlyNotSupportedWithMTS";
    [TResourceKeyStringAttribute]
    public const string SChangeNotifyOperationsCannotBeEmpty = "Devart.Odac.OraConstsUni:SChangeNotifyOperationsCannotBeEmpty";
    [TResourceKeyStringAttribute]
    public const string SChangeNotifyNotSupportedWithDirect = "Devart.Odac.OraConstsUni:SChangeNotifyNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SChangeNotifyOCIVersion = "Devart.Odac.OraConstsUni:SChangeNotifyOCIVersion";
    [TResourceKeyStringAttribute]
    public const string SChangeNotifyServerVersion = "Devart.Odac.OraConstsUni:SChangeNotifyServerVersion";
    /// <summary>
    /// Adding an entry anywhere in this list needs only the attribute line and a const whose value
    /// is the shared prefix plus the new name. Nothing in this class depends on the order of the
    /// entries, since each key is reached through its own identifier.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SQueueNotFound = "Devart.Odac.OraConstsUni:SQueueNotFound";
    [TResourceKeyStringAttribute]
    public const string SQueueTableNotFound = "Devart.Odac.OraConstsUni:SQueueTableNotFound";
    [TResourceKeyStringAttribute]
    public const string SUnknownPayloadType = "Devart.Odac.OraConstsUni:SUnknownPayloadType";
    [TResourceKeyStringAttribute]
    public const string SUnknownSortOrder = "Devart.Odac.OraConstsUni:SUnknownSortOrder";
    [TResourceKeyStringAttribute]
    public const string SUnknownRecipientsType = "Devart.Odac.OraConstsUni:SUnknownRecipientsType";
    [TResourceKeyStringAttribute]
    public const string SUnknownMessageGrouping = "Devart.Odac.OraConstsUni:SUnknownMessageGrouping";
    [TResourceKeyStringAttribute]
    public const string SUnknownCompatibility = "Devart.Odac.OraConstsUni:SUnknownCompatibility";
    [TResourceKeyStringAttribute]
    public const string SUnknownSecurityValue = "Devart.Odac.OraConstsUni:SUnknownSecurityValue";
    [TResourceKeyStringAttribute]
    public const string SUnknownQueueType = "Devart.Odac.OraConstsUni:SUnknownQueueType";
    [TResourceKeyStringAttribute]
    public const string SSubscriptionNotSupportedWithDirect = "Devart.Odac.OraConstsUni:SSubscriptionNotSupportedWithDirect";
    [TResourceKeyStringAttribute]
    public const string SSubscriptionOracleVersion = "Devart.Odac.OraConstsUni:SSubscriptionOracleVersion";
    [TResourceKeyStringAttribute]
    public const string SPurgeNotSupported = "Devart.Odac.OraConstsUni:SPurgeNotSupported";
    [TResourceKeyStringAttribute]
    public const string SEnqueueArrayNotSupported = "Devart.Odac.OraConstsUni:SEnqueueArrayNotSupported";
    [TResourceKeyStringAttribute]
    public const string SPayloadArrayTypeNotFound = "Devart.Odac.OraConstsUni:SPayloadArrayTypeNotFound";
    [TResourceKeyStringAttribute]
    public const string SMessagesNotEnqueued = "Devart.Odac.OraConstsUni:SMessagesNotEnqueued";
    [TResourceKeyStringAttribute]
    public const string SQueueTableNameNotDefined = "Devart.Odac.OraConstsUni:SQueueTableNameNotDefined";
    [TResourceKeyStringAttribute]
    public const string SQueueNameNotDefined = "Devart.Odac.OraConstsUni:SQueueNameNotDefined";
    [TResourceKeyStringAttribute]
    public const string SPlSqlTraceNotSet = "Devart.Odac.OraConstsUni:SPlSqlTraceNotSet";
    [TResourceKeyStringAttribute]
    public const string SBadCallParameterPrepare = "Devart.Odac.OraConstsUni:SBadCallParameterPrepare";
    #endregion Fields

    #region Methods
    #endregion Methods

    /// <summary>
    /// This is public so it can be called outside the static constructor. Its body is empty, so it
    /// returns at once, allocates nothing and cannot throw, and repeated calls are harmless.
    /// </summary>
    public static void InitializeConstants()
    {
    }

    #region Nested Types
    #endregion Nested Types
  }
  #endregion

  #region Routines
  /// <summary>
  /// Like OraConstsUni, this sealed class is used only through static members: six error code
  /// constants and two methods. Both methods end in a throw, so neither ever returns normally.
  /// </summary>
  public sealed class OraErrorUni
  {
    #region Constants
    /// <summary>
    /// The first three codes are byte constants with the values 0, 1 and 2. Byte values convert
    /// implicitly to int, so they can be compared with the int ErrorCode that RaiseOraError takes.
    /// </summary>
    public const byte erKeyViol = 0;
    public const byte erRequiredFieldMissing = 1;
    public const byte erCheck = 2;
    /// <summary>
    /// Each negative code uses a type that can hold it. The value -54 fits sbyte, whose range is
    /// -128 to 127. The values -2291 and -2292 need short, whose range is -32768 to 32767. A new
    /// constant outside its field type's range fails to compile, so the field type must be widened
    /// to hold it.
    /// </summary>
    public const sbyte erLockRecord = -54;
    public const short erParentKeyNotFound = -2291;
    public const short erChildRecordCount = -2292;
    #endregion Constants

    #region Properties
    #endregion Properties

    #region Constructors
    
    /// <summary>
    /// This has the same shape as in OraConstsUni: the first use of a static method triggers it,
    /// and it calls the empty InitializeErrors. Reading a const such as erCheck does not run it.
    /// </summary>
    static OraErrorUni()
    {
InitializeErrors();
    }

    #endregion Constructors

    #region Fields
    #endregion Fields

    #region Methods
    /// <summary>
    /// This throws a plain System.Exception carrying Msg unchanged, so callers can tell these
    /// failures apart only by their message text. The return type is void, but the method never
    /// returns. On a null Msg, Exception.Message falls back to its default text.
    /// </summary>
    public static void RaiseError(string Msg)
    {
      throw new System.Exception(Msg);
    }
    
    /// <summary>
    /// Unlike RaiseError, this keeps the numeric code with the message by throwing EOraError,
    /// passing null as the third constructor argument. Any int is accepted as ErrorCode, including
    /// the byte, sbyte and short constants above after implicit widening; erLockRecord, for
    /// example, arrives as -54.
    /// </summary>
    public static void RaiseOraError(int ErrorCode, string Msg)
    {
      throw new EOraError(ErrorCode, Msg, null);
    }
    #endregion Methods

    /// <summary>
    /// This is an empty hook called by the static constructor, and it returns at once on every
    /// call.
    /// </summary>
    public static void InitializeErrors()
    {
    }

    #region Nested Types
    #endregion Nested Types
  }
  #endregion
}
