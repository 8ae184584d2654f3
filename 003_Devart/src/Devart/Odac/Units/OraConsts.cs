/*
 * Defines the keys of localized message strings as string constants, grouped by area: session,
 * exceptions, alerter, OCI checks, pooling and transaction options, queuing and tracing. Each key
 * is a fixed namespace-qualified prefix, a colon and the constant's own identifier. Every member
 * is const, so the compiler copies its value into calling code, and reading one never runs the
 * static constructor. That constructor runs only when the type is touched in some other way. It
 * forces the Elrevia.Delphi.Units.System type to initialize and then calls InitializeConstants,
 * whose body is empty.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Devart.Odac.Units
{
    using TResourceStringKey = String;

    /// <summary>
    /// The type is sealed and holds only constants plus a static constructor. The key type is the
    /// TResourceStringKey alias, which resolves to String, so each field is an ordinary string
    /// constant and can appear in switch cases, attribute arguments and other places that need a
    /// compile-time value.
    /// </summary>
    public sealed class OraConsts
    {
        /// <summary>
        /// The two session keys open the list. Here and in every entry below, the text after the
        /// colon repeats the field's identifier exactly. A renamed field therefore keeps that
        /// pattern only if its string is edited too.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SSessionNotDefined = "Devart.Odac.OraConsts:SSessionNotDefined";
        [TResourceKeyString]public const TResourceStringKey SSessionNotConnected = "Devart.Odac.OraConsts:SSessionNotConnected";

        // Exceptions
        [TResourceKeyString]public const TResourceStringKey SUnsupportedDataType = "Devart.Odac.OraConsts:SUnsupportedDataType";
        /// <summary>
        /// The keys from here down to SBlobNotExpanded sit under the Exceptions heading. Nothing in
        /// this type ties a key to an exception class or a format, so any placeholders a message
        /// uses are decided by the resource text and whoever formats it.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SInvalidBufferSize = "Devart.Odac.OraConsts:SInvalidBufferSize";
        [TResourceKeyString]public const TResourceStringKey SParamIsNotStorable = "Devart.Odac.OraConsts:SParamIsNotStorable";
        [TResourceKeyString]public const TResourceStringKey SCannotChangeBufferSize = "Devart.Odac.OraConsts:SCannotChangeBufferSize";
        [TResourceKeyString]public const TResourceStringKey SInvalidIndex = "Devart.Odac.OraConsts:SInvalidIndex";
        [TResourceKeyString]public const TResourceStringKey SInvalidTableType = "Devart.Odac.OraConsts:SInvalidTableType";
        [TResourceKeyString]public const TResourceStringKey SInvalidNationalType = "Devart.Odac.OraConsts:SInvalidNationalType";
        [TResourceKeyString]public const TResourceStringKey SInvalidDmlArrayType = "Devart.Odac.OraConsts:SInvalidDmlArrayType";
        [TResourceKeyString]public const TResourceStringKey SCursorNotOpened = "Devart.Odac.OraConsts:SCursorNotOpened";
        [TResourceKeyString]public const TResourceStringKey SCursorOpened = "Devart.Odac.OraConsts:SCursorOpened";
        [TResourceKeyString]public const TResourceStringKey SArrayParam = "Devart.Odac.OraConsts:SArrayParam";
        /// <summary>
        /// The parameter-count keys come in pairs, one for too many and one for too few, separately
        /// for input and for output. This gives four distinct keys rather than one message with a
        /// direction argument.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey STooManyInputParams = "Devart.Odac.OraConsts:STooManyInputParams";
        [TResourceKeyString]public const TResourceStringKey SNotEnoughInputParams = "Devart.Odac.OraConsts:SNotEnoughInputParams";
        [TResourceKeyString]public const TResourceStringKey STooNanyOutputParams = "Devart.Odac.OraConsts:STooNanyOutputParams";
        [TResourceKeyString]public const TResourceStringKey SNotEnoughOutputParams = "Devart.Odac.OraConsts:SNotEnoughOutputParams";
        [TResourceKeyString]public const TResourceStringKey SPackageNotExist = "Devart.Odac.OraConsts:SPackageNotExist";
        [TResourceKeyString]public const TResourceStringKey SNoOCISvcCtx = "Devart.Odac.OraConsts:SNoOCISvcCtx";
        [TResourceKeyString]public const TResourceStringKey SObjectNotExist = "Devart.Odac.OraConsts:SObjectNotExist";
        [TResourceKeyString]public const TResourceStringKey SNoObjectType = "Devart.Odac.OraConsts:SNoObjectType";
        [TResourceKeyString]public const TResourceStringKey SObjectNotAllocated = "Devart.Odac.OraConsts:SObjectNotAllocated";
        [TResourceKeyString]public const TResourceStringKey SObjectIsCached = "Devart.Odac.OraConsts:SObjectIsCached";
        [TResourceKeyString]public const TResourceStringKey SNeedThreadSafety = "Devart.Odac.OraConsts:SNeedThreadSafety";
        [TResourceKeyString]public const TResourceStringKey SParamNotFound = "Devart.Odac.OraConsts:SParamNotFound";
        [TResourceKeyString]public const TResourceStringKey SReopenNotAllowed = "Devart.Odac.OraConsts:SReopenNotAllowed";
        [TResourceKeyString]public const TResourceStringKey SLobNotAllocatted = "Devart.Odac.OraConsts:SLobNotAllocatted";
        [TResourceKeyString]public const TResourceStringKey SSvcCtxNotDefined = "Devart.Odac.OraConsts:SSvcCtxNotDefined";
        [TResourceKeyString]public const TResourceStringKey SNeedParamType = "Devart.Odac.OraConsts:SNeedParamType";
        [TResourceKeyString]public const TResourceStringKey SLobNotInited = "Devart.Odac.OraConsts:SLobNotInited";
        [TResourceKeyString]public const TResourceStringKey SCannotDisableLobCache = "Devart.Odac.OraConsts:SCannotDisableLobCache";
        [TResourceKeyString]public const TResourceStringKey SInvalidConnectString = "Devart.Odac.OraConsts:SInvalidConnectString";
        [TResourceKeyString]public const TResourceStringKey SHomeNameDiffers = "Devart.Odac.OraConsts:SHomeNameDiffers";
        [TResourceKeyString]public const TResourceStringKey SDirectDiffers = "Devart.Odac.OraConsts:SDirectDiffers";
        [TResourceKeyString]public const TResourceStringKey SOCIUnicodeDiffers = "Devart.Odac.OraConsts:SOCIUnicodeDiffers";
        [TResourceKeyString]public const TResourceStringKey SCannotChangeParams = "Devart.Odac.OraConsts:SCannotChangeParams";
        [TResourceKeyString]public const TResourceStringKey SNoCorrespondParam = "Devart.Odac.OraConsts:SNoCorrespondParam";
        /// <summary>
        /// The Need...Type keys from here to SNeedNumberType each name one expected kind of value.
        /// Each kind has its own key, so adding a kind means adding a constant here alongside the
        /// resource text for it.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SNeedBlobType = "Devart.Odac.OraConsts:SNeedBlobType";
        [TResourceKeyString]public const TResourceStringKey SNeedLobType = "Devart.Odac.OraConsts:SNeedLobType";
        [TResourceKeyString]public const TResourceStringKey SNeedFileType = "Devart.Odac.OraConsts:SNeedFileType";
        [TResourceKeyString]public const TResourceStringKey SNeedObjectType = "Devart.Odac.OraConsts:SNeedObjectType";
        [TResourceKeyString]public const TResourceStringKey SNeedTimeStampType = "Devart.Odac.OraConsts:SNeedTimeStampType";
        [TResourceKeyString]public const TResourceStringKey SNeedIntervalType = "Devart.Odac.OraConsts:SNeedIntervalType";
        [TResourceKeyString]public const TResourceStringKey SNeedNumberType = "Devart.Odac.OraConsts:SNeedNumberType";
        [TResourceKeyString]public const TResourceStringKey SMissingDataSetField = "Devart.Odac.OraConsts:SMissingDataSetField";
        [TResourceKeyString]public const TResourceStringKey SColumnNotFound = "Devart.Odac.OraConsts:SColumnNotFound";
        [TResourceKeyString]public const TResourceStringKey SUpdatingTableNotDef = "Devart.Odac.OraConsts:SUpdatingTableNotDef";
        [TResourceKeyString]public const TResourceStringKey SCannotWriteExpandedField = "Devart.Odac.OraConsts:SCannotWriteExpandedField";
        [TResourceKeyString]public const TResourceStringKey SCannotReadKeyFields = "Devart.Odac.OraConsts:SCannotReadKeyFields";
        [TResourceKeyString]public const TResourceStringKey SInvalidTimeStamp = "Devart.Odac.OraConsts:SInvalidTimeStamp";
        [TResourceKeyString]public const TResourceStringKey SInvalidInterval = "Devart.Odac.OraConsts:SInvalidInterval";
        [TResourceKeyString]public const TResourceStringKey SCannotConvertStrToBool = "Devart.Odac.OraConsts:SCannotConvertStrToBool";
        [TResourceKeyString]public const TResourceStringKey SNoTimers = "Devart.Odac.OraConsts:SNoTimers";
        [TResourceKeyString]public const TResourceStringKey SBlobNotExpanded = "Devart.Odac.OraConsts:SBlobNotExpanded";

        // Alerter
        [TResourceKeyString]public const TResourceStringKey SAlerterReceiveFailed = "Devart.Odac.OraConsts:SAlerterReceiveFailed";
        /// <summary>
        /// The alerter group has exactly two keys, one for each direction named in the identifiers.
        /// They differ only in the word after the heading name.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SAlerterSendFailed = "Devart.Odac.OraConsts:SAlerterSendFailed";

        /// <summary>
        /// These three keys follow the alerter pair without a heading of their own. Their grouping
        /// comes only from where they sit in the list.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SOLiteSchemaNotSupported = "Devart.Odac.OraConsts:SOLiteSchemaNotSupported";
        [TResourceKeyString]public const TResourceStringKey SUseUnicodeRequired = "Devart.Odac.OraConsts:SUseUnicodeRequired";
        [TResourceKeyString]public const TResourceStringKey SClobMustBeUnicode = "Devart.Odac.OraConsts:SClobMustBeUnicode";

        // CheckOCI
        [TResourceKeyString]public const TResourceStringKey SCannotInitOCI = "Devart.Odac.OraConsts:SCannotInitOCI";
        /// <summary>
        /// SCheckOCI is the unsuffixed key, and the four numbered variants below it are separate
        /// constants. A caller therefore chooses among distinct strings instead of formatting a
        /// number into one message.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SCheckOCI = "Devart.Odac.OraConsts:SCheckOCI";
        [TResourceKeyString]public const TResourceStringKey SCheckOCI73 = "Devart.Odac.OraConsts:SCheckOCI73";
        [TResourceKeyString]public const TResourceStringKey SCheckOCI80 = "Devart.Odac.OraConsts:SCheckOCI80";
        [TResourceKeyString]public const TResourceStringKey SCheckOCI81 = "Devart.Odac.OraConsts:SCheckOCI81";
        [TResourceKeyString]public const TResourceStringKey SCheckOCI90 = "Devart.Odac.OraConsts:SCheckOCI90";

        /// <summary>
        /// Several keys from here on, and in the queuing group, end in WithDirect.
        /// SOCIPoolNotSupported and SOCIPoolNotSupportedWithDirect are separate keys, so the plain
        /// case and the WithDirect case can carry different text.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SDirectPathLoadingNotSupportedWithDirect = "Devart.Odac.OraConsts:SDirectPathLoadingNotSupportedWithDirect";
        [TResourceKeyString]public const TResourceStringKey SProxyPoolNotSupportedWithDirect = "Devart.Odac.OraConsts:SProxyPoolNotSupportedWithDirect";
        [TResourceKeyString]public const TResourceStringKey SOCIPoolNotSupportedWithDirect = "Devart.Odac.OraConsts:SOCIPoolNotSupportedWithDirect";
        [TResourceKeyString]public const TResourceStringKey SOCIPoolNotSupported = "Devart.Odac.OraConsts:SOCIPoolNotSupported";
        [TResourceKeyString]public const TResourceStringKey SMTSPoolNotSupportedWithDirect = "Devart.Odac.OraConsts:SMTSPoolNotSupportedWithDirect";
        [TResourceKeyString]public const TResourceStringKey SStmtCacheNotSupportedWithDirect = "Devart.Odac.OraConsts:SStmtCacheNotSupportedWithDirect";
        /// <summary>
        /// The entries up to STransactionIdTooLong have no heading and concern input rules named in
        /// their identifiers. They are keys only; the checks that raise them live in the code that
        /// uses them.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SClientIdentifierFirstCharShouldNotBeColon = "Devart.Odac.OraConsts:SClientIdentifierFirstCharShouldNotBeColon";
        [TResourceKeyString]public const TResourceStringKey SCannotStartTransactionWithoutId = "Devart.Odac.OraConsts:SCannotStartTransactionWithoutId";
        [TResourceKeyString]public const TResourceStringKey STransactionIdTooLong = "Devart.Odac.OraConsts:STransactionIdTooLong";
        [TResourceKeyString]public const TResourceStringKey SDetachNotSupportedWithMTS = "Devart.Odac.OraConsts:SDetachNotSupportedWithMTS";
        [TResourceKeyString]public const TResourceStringKey STransactionNotSupportedWithDirect = "Devart.Odac.OraConsts:STransactionNotSupportedWithDirect";
        [TResourceKeyString]public const TResourceStringKey SReadOnlyNotSupportedWithMTS = "Devart.Odac.OraConsts:SReadOnlyNotSupportedWithMTS";
        /// <summary>
        /// The four change-notify keys close this run. Two name a version in their identifiers, one
        /// for OCI and one for the server, and remain separate keys.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SChangeNotifyOperationsCannotBeEmpty = "Devart.Odac.OraConsts:SChangeNotifyOperationsCannotBeEmpty";
        [TResourceKeyString]public const TResourceStringKey SChangeNotifyNotSupportedWithDirect = "Devart.Odac.OraConsts:SChangeNotifyNotSupportedWithDirect";
        [TResourceKeyString]public const TResourceStringKey SChangeNotifyOCIVersion = "Devart.Odac.OraConsts:SChangeNotifyOCIVersion";
        [TResourceKeyString]public const TResourceStringKey SChangeNotifyServerVersion = "Devart.Odac.OraConsts:SChangeNotifyServerVersion";

        // Queuing
        [TResourceKeyString]public const TResourceStringKey SQueueNotFound = "Devart.Odac.OraConsts:SQueueNotFound";
        /// <summary>
        /// From SQueueNotFound to SQueueNameNotDefined the keys sit under the Queuing heading. The
        /// SUnknown... entries share one prefix per setting they name, so each unrecognized option
        /// has its own key.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SQueueTableNotFound = "Devart.Odac.OraConsts:SQueueTableNotFound";
        [TResourceKeyString]public const TResourceStringKey SUnknownPayloadType = "Devart.Odac.OraConsts:SUnknownPayloadType";
        [TResourceKeyString]public const TResourceStringKey SUnknownSortOrder = "Devart.Odac.OraConsts:SUnknownSortOrder";
        [TResourceKeyString]public const TResourceStringKey SUnknownRecipientsType = "Devart.Odac.OraConsts:SUnknownRecipientsType";
        [TResourceKeyString]public const TResourceStringKey SUnknownMessageGrouping = "Devart.Odac.OraConsts:SUnknownMessageGrouping";
        [TResourceKeyString]public const TResourceStringKey SUnknownCompatibility = "Devart.Odac.OraConsts:SUnknownCompatibility";
        [TResourceKeyString]public const TResourceStringKey SUnknownSecurityValue = "Devart.Odac.OraConsts:SUnknownSecurityValue";
        [TResourceKeyString]public const TResourceStringKey SUnknownQueueType = "Devart.Odac.OraConsts:SUnknownQueueType";
        [TResourceKeyString]public const TResourceStringKey SSubscriptionNotSupportedWithDirect = "Devart.Odac.OraConsts:SSubscriptionNotSupportedWithDirect";
        [TResourceKeyString]public const TResourceStringKey SSubscriptionOracleVersion = "Devart.Odac.OraConsts:SSubscriptionOracleVersion";
        [TResourceKeyString]public const TResourceStringKey SPurgeNotSupported = "Devart.Odac.OraConsts:SPurgeNotSupported";
        /// <summary>
        /// The payload-array and enqueue keys sit next to each other in the list. They are still
        /// independent constants with no shared value.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SEnqueueArrayNotSupported = "Devart.Odac.OraConsts:SEnqueueArrayNotSupported";
        [TResourceKeyString]public const TResourceStringKey SPayloadArrayTypeNotFound = "Devart.Odac.OraConsts:SPayloadArrayTypeNotFound";
        [TResourceKeyString]public const TResourceStringKey SMessagesNotEnqueued = "Devart.Odac.OraConsts:SMessagesNotEnqueued";
        [TResourceKeyString]public const TResourceStringKey SQueueTableNameNotDefined = "Devart.Odac.OraConsts:SQueueTableNameNotDefined";
        [TResourceKeyString]public const TResourceStringKey SQueueNameNotDefined = "Devart.Odac.OraConsts:SQueueNameNotDefined";

        /// <summary>
        /// The last two keys have no heading. Like every other entry, their values are fixed at
        /// compile time and copied into callers, so changing one of these strings means recompiling
        /// any assembly that reads it.
        /// </summary>
        [TResourceKeyString]public const TResourceStringKey SPlSqlTraceNotSet = "Devart.Odac.OraConsts:SPlSqlTraceNotSet";
        [TResourceKeyString]public const TResourceStringKey SBadCallParameterPrepare = "Devart.Odac.OraConsts:SBadCallParameterPrepare";

        /// <summary>
        /// The static constructor runs once per application domain. It runs on the first call to a
        /// static method of OraConsts, here only InitializeConstants, or on the first instance
        /// created through the implicit public constructor. Reading any constant above never
        /// triggers it, because the compiler substitutes the constant's value directly.
        /// </summary>
        static OraConsts() {
            // RunClassConstructor executes that type's static initializer if it has not run yet
            // and does nothing on later calls. This line fixes the order: the System unit type is
            // fully initialized before InitializeConstants is entered.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitializeConstants();
        }

        /// <summary>
        /// This method is public and its body is empty, so calling it changes no state. Suppose
        /// outside code calls it before anything else has touched OraConsts. The runtime first runs
        /// the static constructor, which calls this method once, and then the outside call runs the
        /// body a second time. With the empty body, neither run has any effect.
        /// </summary>
        public static void InitializeConstants() {
        }
    }
}
