/*
 * Gathers the ODBC constants (return codes, handle kinds, attribute and info ids, SQL and C type
 * codes, capability bitmasks) together with a few helpers used by the ODBC layer. ODBCCallUni
 * keeps one shared static TODBCCli. GetODBCCli creates it on the first request while holding the
 * LockODBCCli critical section, and every later caller gets that same instance. The static
 * constructor first forces the listed units to initialize, then registers Finalization to free the
 * lock at shutdown, then calls InitializeState to create the lock and clear the cached client.
 * IsODBCError, SQL_LEN_DATA_AT_EXEC and PtrToXString are stateless conversions of return codes,
 * lengths and native strings.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.ODBCDac.Units
{
 /// <summary>
 /// Holds only static members. C# const values are copied into each caller at compile time, so
 /// changing any constant below means rebuilding every assembly that reads it. Each constant's C#
 /// type is the smallest of byte, sbyte, ushort, short or uint that holds its value, and that type
 /// does not necessarily match the SQLSMALLINT or SQLINTEGER parameter it is passed to.
 /// </summary>
 public sealed class ODBCCallUni
 {
  /// <summary>
  /// Library name of the ODBC driver manager. ODBCDLL below holds the identical string, so an edit
  /// to one must be made to the other to keep them equal.
  /// </summary>
  public const string ODBCDLLName = "odbc32.dll";

  public const string ODBCDLL = "odbc32.dll";

  /// <summary>
  /// Byte count of the little-endian value array in an ODBC numeric structure. 16 bytes hold
  /// unsigned integers up to 2^128 - 1, about 3.4e38, which is enough for 38 decimal digits of
  /// precision.
  /// </summary>
  public const byte SQL_MAX_NUMERIC_LEN = 16;

  /// <summary>
  /// Indicator values that take the place of a byte count. -1 marks a NULL value and -2 marks a
  /// parameter whose data is sent later through SQLPutData. Both are negative, so they must be
  /// tested before an indicator is used as a length.
  /// </summary>
  public const sbyte SQL_NULL_DATA = -1;

  public const sbyte SQL_DATA_AT_EXEC = -2;

  /// <summary>
  /// Return codes of ODBC calls. IsODBCError treats only 0 and 1 as success. SQL_NO_DATA (100),
  /// SQL_NEED_DATA (99) and SQL_STILL_EXECUTING (2) are normal outcomes of some calls, so code that
  /// expects them checks for them before asking that helper.
  /// </summary>
  public const byte SQL_SUCCESS = 0;

  public const byte SQL_SUCCESS_WITH_INFO = 1;

  public const byte SQL_NO_DATA = 100;

  /// <summary>
  /// The negative codes are typed sbyte. Comparing one with a short return code widens it with its
  /// sign, so -1 still matches -1.
  /// </summary>
  public const sbyte SQL_ERROR = -1;

  public const sbyte SQL_INVALID_HANDLE = -2;

  public const byte SQL_STILL_EXECUTING = 2;

  public const byte SQL_NEED_DATA = 99;

  public const byte SQL_INTERVAL_COLSIZE = 28;

  /// <summary>
  /// Passed as a string length to say the buffer is null-terminated and the driver must find its
  /// end itself. SQL_NTSL has the same value and is used for 32-bit length arguments.
  /// </summary>
  public const sbyte SQL_NTS = -3;

  public const sbyte SQL_NTSL = -3;

  /// <summary>
  /// Upper bound, in characters, for the message text of one diagnostic record. A buffer of this
  /// size plus a terminator holds any message the driver manager reports through SQLGetDiagRec.
  /// </summary>
  public const ushort SQL_MAX_MESSAGE_LENGTH = 512;

  /// <summary>
  /// Character lengths of the ODBC literal forms. yyyy-mm-dd is 10 characters and hh:mm:ss is 8. A
  /// timestamp is a date, one space and a time, 10 + 1 + 8 = 19, before any fractional seconds.
  /// </summary>
  public const byte SQL_DATE_LEN = 10;

  public const byte SQL_TIME_LEN = 8;

  public const byte SQL_TIMESTAMP_LEN = 19;

  /// <summary>
  /// Handle kinds passed to SQLAllocHandle, SQLFreeHandle and the diagnostic calls. The environment
  /// (1) must exist before a connection (2) is allocated from it. The connection must exist before
  /// statements (3) and explicit descriptors (4). Freeing runs in the reverse order.
  /// </summary>
  public const byte SQL_HANDLE_ENV = 1;

  public const byte SQL_HANDLE_DBC = 2;

  public const byte SQL_HANDLE_STMT = 3;

  public const byte SQL_HANDLE_DESC = 4;

  /// <summary>
  /// SQL_ATTR_OUTPUT_NTS and SQL_ATTR_AUTO_IPD share the value 10001, and so does
  /// SQL_CURSOR_SENSITIVITY further down. The number only has a meaning together with the call it
  /// is passed to: an environment attribute, a connection attribute or an info request. A switch on
  /// the value alone cannot tell them apart, and two of the names cannot appear as case labels in
  /// one switch.
  /// </summary>
  public const ushort SQL_ATTR_OUTPUT_NTS = 10001;

  public const ushort SQL_ATTR_AUTO_IPD = 10001;

  public const ushort SQL_ATTR_METADATA_ID = 10014;

  /// <summary>
  /// Statement attribute id. SQL_LD_COMPAT_NO and SQL_LD_COMPAT_YES below are its two values.
  /// </summary>
  public const ushort SQL_ATTR_LONGDATA_COMPAT = 1253;

  public const byte SQL_LD_COMPAT_NO = 0;

  public const byte SQL_LD_COMPAT_YES = 1;

  /// <summary>
  /// Statement attributes that return the four descriptor handles attached to a statement: the
  /// application row and parameter descriptors and their implementation counterparts.
  /// </summary>
  public const ushort SQL_ATTR_APP_ROW_DESC = 10010;

  public const ushort SQL_ATTR_APP_PARAM_DESC = 10011;

  public const ushort SQL_ATTR_IMP_ROW_DESC = 10012;

  public const ushort SQL_ATTR_IMP_PARAM_DESC = 10013;

  /// <summary>
  /// Statement attribute ids that are negative, unlike the others. SQL_NONSCROLLABLE and
  /// SQL_SCROLLABLE are the values for the first. SQL_UNSPECIFIED, SQL_INSENSITIVE and
  /// SQL_SENSITIVE further down are the values for the second.
  /// </summary>
  public const sbyte SQL_ATTR_CURSOR_SCROLLABLE = -1;

  public const sbyte SQL_ATTR_CURSOR_SENSITIVITY = -2;

  public const byte SQL_NONSCROLLABLE = 0;

  public const byte SQL_SCROLLABLE = 1;

  /// <summary>
  /// Descriptor field ids for SQLGetDescField and SQLSetDescField. The ids 1001-1013 and 1099
  /// belong to ODBC 3. The small-numbered SQL_DESC_* ids declared later reuse the numbers of the
  /// matching SQL_COLUMN_* attributes.
  /// </summary>
  public const ushort SQL_DESC_COUNT = 1001;

  public const ushort SQL_DESC_TYPE = 1002;

  public const ushort SQL_DESC_LENGTH = 1003;

  public const ushort SQL_DESC_OCTET_LENGTH_PTR = 1004;

  public const ushort SQL_DESC_PRECISION = 1005;

  public const ushort SQL_DESC_SCALE = 1006;

  public const ushort SQL_DESC_DATETIME_INTERVAL_CODE = 1007;

  public const ushort SQL_DESC_NULLABLE = 1008;

  /// <summary>
  /// Fields that hold addresses. A descriptor keeps such an address and reads or writes through it
  /// on later calls, so the memory passed must stay valid and unmoved for as long as the descriptor
  /// refers to it.
  /// </summary>
  public const ushort SQL_DESC_INDICATOR_PTR = 1009;

  public const ushort SQL_DESC_DATA_PTR = 1010;

  public const ushort SQL_DESC_NAME = 1011;

  public const ushort SQL_DESC_UNNAMED = 1012;

  public const ushort SQL_DESC_OCTET_LENGTH = 1013;

  public const ushort SQL_DESC_ALLOC_TYPE = 1099;

  /// <summary>
  /// Diagnostic field ids for SQLGetDiagField. SQL_DIAG_NUMBER gives the count of status records,
  /// which are numbered from 1. SQL_DIAG_SQLSTATE, SQL_DIAG_NATIVE and SQL_DIAG_MESSAGE_TEXT read
  /// the contents of one record.
  /// </summary>
  public const byte SQL_DIAG_RETURNCODE = 1;

  public const byte SQL_DIAG_NUMBER = 2;

  public const byte SQL_DIAG_ROW_COUNT = 3;

  public const byte SQL_DIAG_SQLSTATE = 4;

  public const byte SQL_DIAG_NATIVE = 5;

  public const byte SQL_DIAG_MESSAGE_TEXT = 6;

  public const byte SQL_DIAG_DYNAMIC_FUNCTION = 7;

  public const byte SQL_DIAG_CLASS_ORIGIN = 8;

  public const byte SQL_DIAG_SUBCLASS_ORIGIN = 9;

  public const byte SQL_DIAG_CONNECTION_NAME = 10;

  public const byte SQL_DIAG_SERVER_NAME = 11;

  public const byte SQL_DIAG_DYNAMIC_FUNCTION_CODE = 12;

  /// <summary>
  /// Codes returned in SQL_DIAG_DYNAMIC_FUNCTION_CODE that name the kind of statement just
  /// executed. They are not contiguous, two are negative (CREATE INDEX -1, DROP INDEX -2), and 0
  /// means unknown. A lookup therefore needs explicit cases and cannot index an array.
  /// </summary>
  public const byte SQL_DIAG_ALTER_DOMAIN = 3;

  public const byte SQL_DIAG_ALTER_TABLE = 4;

  public const byte SQL_DIAG_CALL = 7;

  public const byte SQL_DIAG_CREATE_ASSERTION = 6;

  public const byte SQL_DIAG_CREATE_CHARACTER_SET = 8;

  public const byte SQL_DIAG_CREATE_COLLATION = 10;

  public const byte SQL_DIAG_CREATE_DOMAIN = 23;

  public const sbyte SQL_DIAG_CREATE_INDEX = -1;

  public const byte SQL_DIAG_CREATE_SCHEMA = 64;

  public const byte SQL_DIAG_CREATE_TABLE = 77;

  public const byte SQL_DIAG_CREATE_TRANSLATION = 79;

  public const byte SQL_DIAG_CREATE_VIEW = 84;

  public const byte SQL_DIAG_DELETE_WHERE = 19;

  public const byte SQL_DIAG_DROP_ASSERTION = 24;

  public const byte SQL_DIAG_DROP_CHARACTER_SET = 25;

  public const byte SQL_DIAG_DROP_COLLATION = 26;

  public const byte SQL_DIAG_DROP_DOMAIN = 27;

  public const sbyte SQL_DIAG_DROP_INDEX = -2;

  public const byte SQL_DIAG_DROP_SCHEMA = 31;

  public const byte SQL_DIAG_DROP_TABLE = 32;

  public const byte SQL_DIAG_DROP_TRANSLATION = 33;

  public const byte SQL_DIAG_DROP_VIEW = 36;

  public const byte SQL_DIAG_DYNAMIC_DELETE_CURSOR = 38;

  public const byte SQL_DIAG_DYNAMIC_UPDATE_CURSOR = 81;

  public const byte SQL_DIAG_GRANT = 48;

  public const byte SQL_DIAG_INSERT = 50;

  public const byte SQL_DIAG_REVOKE = 59;

  public const byte SQL_DIAG_SELECT_CURSOR = 85;

  public const byte SQL_DIAG_UNKNOWN_STATEMENT = 0;

  public const byte SQL_DIAG_UPDATE_WHERE = 82;

  /// <summary>
  /// SQL type codes reported for columns and parameters, with 0 for unknown. SQL_ALL_TYPES below
  /// reuses 0 to ask SQLGetTypeInfo for every type.
  /// </summary>
  public const byte SQL_UNKNOWN_TYPE = 0;

  public const byte SQL_CHAR = 1;

  public const byte SQL_NUMERIC = 2;

  public const byte SQL_DECIMAL = 3;

  public const byte SQL_INTEGER = 4;

  public const byte SQL_SMALLINT = 5;

  public const byte SQL_FLOAT = 6;

  public const byte SQL_REAL = 7;

  public const byte SQL_DOUBLE = 8;

  /// <summary>
  /// SQL_DATETIME (9) is the verbose date/time type. Each concise code is 10 times it plus the
  /// subcode: 90 + SQL_CODE_DATE 1 = 91, 90 + 2 = 92 for time, 90 + 3 = 93 for timestamp.
  /// </summary>
  public const byte SQL_DATETIME = 9;

  public const byte SQL_VARCHAR = 12;

  public const byte SQL_TYPE_DATE = 91;

  public const byte SQL_TYPE_TIME = 92;

  public const byte SQL_TYPE_TIMESTAMP = 93;

  /// <summary>
  /// Cursor sensitivity values, used with SQL_ATTR_CURSOR_SENSITIVITY.
  /// </summary>
  public const byte SQL_UNSPECIFIED = 0;

  public const byte SQL_INSENSITIVE = 1;

  public const byte SQL_SENSITIVE = 2;

  /// <summary>
  /// SQL_DEFAULT (99) lets the driver choose the C type from the SQL type. SQL_ARD_TYPE (-99) tells
  /// SQLGetData to use the type already set in the application row descriptor.
  /// </summary>
  public const byte SQL_ALL_TYPES = 0;

  public const byte SQL_DEFAULT = 99;

  public const sbyte SQL_ARD_TYPE = -99;

  /// <summary>
  /// Subcodes stored in SQL_DESC_DATETIME_INTERVAL_CODE when the verbose type is SQL_DATETIME.
  /// </summary>
  public const byte SQL_CODE_DATE = 1;

  public const byte SQL_CODE_TIME = 2;

  public const byte SQL_CODE_TIMESTAMP = 3;

  public const byte SQL_FALSE = 0;

  public const byte SQL_TRUE = 1;

  /// <summary>
  /// Values of SQL_DESC_NULLABLE and SQL_COLUMN_NULLABLE. Value 2 means the driver cannot tell, so
  /// code that maps nullability to a boolean must decide how to treat it.
  /// </summary>
  public const byte SQL_NO_NULLS = 0;

  public const byte SQL_NULLABLE = 1;

  public const byte SQL_NULLABLE_UNKNOWN = 2;

  public const byte SQL_PRED_NONE = 0;

  public const byte SQL_PRED_CHAR = 1;

  public const byte SQL_PRED_BASIC = 2;

  /// <summary>
  /// Values of SQL_DESC_UNNAMED and SQL_DESC_ALLOC_TYPE. A descriptor allocated by the user (2) can
  /// be freed explicitly, while one allocated automatically (1) lives and dies with its statement.
  /// </summary>
  public const byte SQL_NAMED = 0;

  public const byte SQL_UNNAMED = 1;

  public const byte SQL_DESC_ALLOC_AUTO = 1;

  public const byte SQL_DESC_ALLOC_USER = 2;

  /// <summary>
  /// Options for SQLFreeStmt. 0 closes the cursor, 1 drops the statement, 2 releases column
  /// bindings and 3 releases parameter bindings. Only SQL_DROP frees the handle itself; the other
  /// three leave it usable.
  /// </summary>
  public const byte SQL_CLOSE = 0;

  public const byte SQL_DROP = 1;

  public const byte SQL_UNBIND = 2;

  public const byte SQL_RESET_PARAMS = 3;

  /// <summary>
  /// Orientations for SQLFetchScroll. The SQL_FD_FETCH_* bits further down encode the same
  /// orientations as 1 shifted left by (orientation - 1). For example, SQL_FETCH_ABSOLUTE 5 becomes
  /// 1 &lt;&lt; 4 = 16.
  /// </summary>
  public const byte SQL_FETCH_NEXT = 1;

  public const byte SQL_FETCH_FIRST = 2;

  public const byte SQL_FETCH_LAST = 3;

  public const byte SQL_FETCH_PRIOR = 4;

  public const byte SQL_FETCH_ABSOLUTE = 5;

  public const byte SQL_FETCH_RELATIVE = 6;

  /// <summary>
  /// Completion types for SQLEndTran and SQLTransact. 0 commits and 1 rolls back.
  /// </summary>
  public const byte SQL_COMMIT = 0;

  public const byte SQL_ROLLBACK = 1;

  /// <summary>
  /// Scope values and pseudo-column values found in the result rows of SQLSpecialColumns.
  /// </summary>
  public const byte SQL_SCOPE_CURROW = 0;

  public const byte SQL_SCOPE_TRANSACTION = 1;

  public const byte SQL_SCOPE_SESSION = 2;

  public const byte SQL_PC_UNKNOWN = 0;

  public const byte SQL_PC_NON_PSEUDO = 1;

  public const byte SQL_PC_PSEUDO = 2;

  public const byte SQL_ROW_IDENTIFIER = 1;

  /// <summary>
  /// Uniqueness arguments for SQLStatistics and the index types in its result. SQL_INDEX_ALL and
  /// SQL_INDEX_CLUSTERED both equal 1: one is an input option, the other a value in the TYPE
  /// column.
  /// </summary>
  public const byte SQL_INDEX_UNIQUE = 0;

  public const byte SQL_INDEX_ALL = 1;

  public const byte SQL_INDEX_CLUSTERED = 1;

  public const byte SQL_INDEX_HASHED = 2;

  public const byte SQL_INDEX_OTHER = 3;

  /// <summary>
  /// Function ids for SQLGetFunctions. Ids below 100 use the ODBC 2 numbering. The ids from 1001
  /// upward belong to functions added in ODBC 3.
  /// </summary>
  public const byte SQL_API_SQLALLOCCONNECT = 1;

  public const byte SQL_API_SQLALLOCENV = 2;

  public const ushort SQL_API_SQLALLOCHANDLE = 1001;

  public const byte SQL_API_SQLALLOCSTMT = 3;

  public const byte SQL_API_SQLBINDCOL = 4;

  public const ushort SQL_API_SQLBINDPARAM = 1002;

  public const byte SQL_API_SQLCANCEL = 5;

  public const ushort SQL_API_SQLCLOSECURSOR = 1003;

  public const byte SQL_API_SQLCOLATTRIBUTE = 6;

  public const byte SQL_API_SQLCOLUMNS = 40;

  public const byte SQL_API_SQLCONNECT = 7;

  public const ushort SQL_API_SQLCOPYDESC = 1004;

  public const byte SQL_API_SQLDATASOURCES = 57;

  public const byte SQL_API_SQLDESCRIBECOL = 8;

  public const byte SQL_API_SQLDISCONNECT = 9;

  public const ushort SQL_API_SQLENDTRAN = 1005;

  public const byte SQL_API_SQLERROR = 10;

  public const byte SQL_API_SQLEXECDIRECT = 11;

  public const byte SQL_API_SQLEXECUTE = 12;

  public const byte SQL_API_SQLFETCH = 13;

  public const ushort SQL_API_SQLFETCHSCROLL = 1021;

  public const byte SQL_API_SQLFREECONNECT = 14;

  public const byte SQL_API_SQLFREEENV = 15;

  public const ushort SQL_API_SQLFREEHANDLE = 1006;

  public const byte SQL_API_SQLFREESTMT = 16;

  public const ushort SQL_API_SQLGETCONNECTATTR = 1007;

  public const byte SQL_API_SQLGETCONNECTOPTION = 42;

  public const byte SQL_API_SQLGETCURSORNAME = 17;

  public const byte SQL_API_SQLGETDATA = 43;

  public const ushort SQL_API_SQLGETADSCFIELD = 1008;

  public const ushort SQL_API_SQLGETADSCREC = 1009;

  public const ushort SQL_API_SQLGETDIAGFIELD = 1010;

  public const ushort SQL_API_SQLGETDIAGREC = 1011;

  public const ushort SQL_API_SQLGETENVATTR = 1012;

  public const byte SQL_API_SQLGETFUNCTIONS = 44;

  public const byte SQL_API_SQLGETINFO = 45;

  public const ushort SQL_API_SQLGETSTMTATTR = 1014;

  public const byte SQL_API_SQLGETSTMTOPTION = 46;

  public const byte SQL_API_SQLGETTYPEINFO = 47;

  public const byte SQL_API_SQLNUMRESULTCOLS = 18;

  public const byte SQL_API_SQLPARAMDATA = 48;

  public const byte SQL_API_SQLPREPARE = 19;

  public const byte SQL_API_SQLPUTDATA = 49;

  public const byte SQL_API_SQLROWCOUNT = 20;

  public const ushort SQL_API_SQLSETCONNECTATTR = 1016;

  public const byte SQL_API_SQLSETCONNECTOPTION = 50;

  public const byte SQL_API_SQLSETCURSORNAME = 21;

  public const ushort SQL_API_SQLSETADSCFIELD = 1017;

  public const ushort SQL_API_SQLSETADSCREC = 1018;

  public const ushort SQL_API_SQLSETENVATTR = 1019;

  public const byte SQL_API_SQLSETPARAM = 22;

  public const ushort SQL_API_SQLSETSTMTATTR = 1020;

  public const byte SQL_API_SQLSETSTMTOPTION = 51;

  public const byte SQL_API_SQLSPECIALCOLUMNS = 52;

  public const byte SQL_API_SQLSTATISTICS = 53;

  public const byte SQL_API_SQLTABLES = 54;

  public const byte SQL_API_SQLTRANSACT = 23;

  /// <summary>
  /// Info types for SQLGetInfo. Many appear twice, under an older and a newer name with the same
  /// number, such as SQL_MAX_COLUMN_NAME_LEN and SQL_MAXIMUM_COLUMN_NAME_LENGTH, both 30. A switch
  /// can list only one name from each pair.
  /// </summary>
  public const byte SQL_MAX_DRIVER_CONNECTIONS = 0;

  public const byte SQL_MAXIMUM_DRIVER_CONNECTIONS = 0;

  public const byte SQL_MAX_CONCURRENT_ACTIVITIES = 1;

  public const byte SQL_MAXIMUM_CONCURRENT_ACTIVITIES = 1;

  public const byte SQL_DATA_SOURCE_NAME = 2;

  public const byte SQL_FETCH_DIRECTION = 8;

  public const byte SQL_SERVER_NAME = 13;

  public const byte SQL_SEARCH_PATTERN_ESCAPE = 14;

  public const byte SQL_DBMS_NAME = 17;

  public const byte SQL_DBMS_VER = 18;

  public const byte SQL_ACCESSIBLE_TABLES = 19;

  public const byte SQL_ACCESSIBLE_PROCEDURES = 20;

  public const byte SQL_CURSOR_COMMIT_BEHAVIOR = 23;

  public const byte SQL_DATA_SOURCE_READ_ONLY = 25;

  public const byte SQL_DEFAULT_TXN_ISOLATION = 26;

  public const byte SQL_IDENTIFIER_CASE = 28;

  public const byte SQL_IDENTIFIER_QUOTE_CHAR = 29;

  public const byte SQL_MAX_COLUMN_NAME_LEN = 30;

  public const byte SQL_MAXIMUM_COLUMN_NAME_LENGTH = 30;

  public const byte SQL_MAX_CURSOR_NAME_LEN = 31;

  public const byte SQL_MAXIMUM_CURSOR_NAME_LENGTH = 31;

  public const byte SQL_MAX_SCHEMA_NAME_LEN = 32;

  public const byte SQL_MAXIMUM_SCHEMA_NAME_LENGTH = 32;

  public const byte SQL_MAX_CATALOG_NAME_LEN = 34;

  public const byte SQL_MAXIMUM_CATALOG_NAME_LENGTH = 34;

  public const byte SQL_MAX_TABLE_NAME_LEN = 35;

  public const byte SQL_SCROLL_CONCURRENCY = 43;

  public const byte SQL_TXN_CAPABLE = 46;

  public const byte SQL_TRANSACTION_CAPABLE = 46;

  public const byte SQL_USER_NAME = 47;

  public const byte SQL_TXN_ISOLATION_OPTION = 72;

  public const byte SQL_TRANSACTION_ISOLATION_OPTION = 72;

  public const byte SQL_INTEGRITY = 73;

  public const byte SQL_GETDATA_EXTENSIONS = 81;

  public const byte SQL_NULL_COLLATION = 85;

  public const byte SQL_ALTER_TABLE = 86;

  public const byte SQL_ORDER_BY_COLUMNS_IN_SELECT = 90;

  public const byte SQL_SPECIAL_CHARACTERS = 94;

  public const byte SQL_MAX_COLUMNS_IN_GROUP_BY = 97;

  public const byte SQL_MAXIMUM_COLUMNS_IN_GROUP_BY = 97;

  public const byte SQL_MAX_COLUMNS_IN_INDEX = 98;

  public const byte SQL_MAXIMUM_COLUMNS_IN_INDEX = 98;

  public const byte SQL_MAX_COLUMNS_IN_ORDER_BY = 99;

  public const byte SQL_MAXIMUM_COLUMNS_IN_ORDER_BY = 99;

  public const byte SQL_MAX_COLUMNS_IN_SELECT = 100;

  public const byte SQL_MAXIMUM_COLUMNS_IN_SELECT = 100;

  public const byte SQL_MAX_COLUMNS_IN_TABLE = 101;

  public const byte SQL_MAX_INDEX_SIZE = 102;

  public const byte SQL_MAXIMUM_INDEX_SIZE = 102;

  public const byte SQL_MAX_ROW_SIZE = 104;

  public const byte SQL_MAXIMUM_ROW_SIZE = 104;

  public const byte SQL_MAX_STATEMENT_LEN = 105;

  public const byte SQL_MAXIMUM_STATEMENT_LENGTH = 105;

  public const byte SQL_MAX_TABLES_IN_SELECT = 106;

  public const byte SQL_MAXIMUM_TABLES_IN_SELECT = 106;

  public const byte SQL_MAX_USER_NAME_LEN = 107;

  public const byte SQL_MAXIMUM_USER_NAME_LENGTH = 107;

  public const byte SQL_OJ_CAPABILITIES = 115;

  public const byte SQL_OUTER_JOIN_CAPABILITIES = 115;

  /// <summary>
  /// Info types numbered from 10000 belong to the ODBC 3 range. SQL_CURSOR_SENSITIVITY shares 10001
  /// with two attribute ids above.
  /// </summary>
  public const ushort SQL_XOPEN_CLI_YEAR = 10000;

  public const ushort SQL_CURSOR_SENSITIVITY = 10001;

  public const ushort SQL_DESCRIBE_PARAMETER = 10002;

  public const ushort SQL_CATALOG_NAME = 10003;

  public const ushort SQL_COLLATION_SEQ = 10004;

  public const ushort SQL_MAX_IDENTIFIER_LEN = 10005;

  public const ushort SQL_MAXIMUM_IDENTIFIER_LENGTH = 10005;

  /// <summary>
  /// Bitmask returned for SQL_ALTER_TABLE. Each flag is a distinct power of two, combined with OR
  /// and tested with AND. 65536 is one more than ushort's maximum of 65535, which is why the last
  /// four flags are typed uint.
  /// </summary>
  public const byte SQL_AT_ADD_COLUMN = 1;

  public const byte SQL_AT_DROP_COLUMN = 2;

  public const byte SQL_AT_ADD_CONSTRAINT = 8;

  public const byte SQL_AT_COLUMN_SINGLE = 32;

  public const byte SQL_AT_ADD_COLUMN_DEFAULT = 64;

  public const byte SQL_AT_ADD_COLUMN_COLLATION = 128;

  public const ushort SQL_AT_SET_COLUMN_DEFAULT = 256;

  public const ushort SQL_AT_DROP_COLUMN_DEFAULT = 512;

  public const ushort SQL_AT_DROP_COLUMN_CASCADE = 1024;

  public const ushort SQL_AT_DROP_COLUMN_RESTRICT = 2048;

  public const ushort SQL_AT_ADD_TABLE_CONSTRAINT = 4096;

  public const ushort SQL_AT_DROP_TABLE_CONSTRAINT_CASCADE = 8192;

  public const ushort SQL_AT_DROP_TABLE_CONSTRAINT_RESTRICT = 16384;

  public const ushort SQL_AT_CONSTRAINT_NAME_DEFINITION = 32768;

  public const uint SQL_AT_CONSTRAINT_INITIALLY_DEFERRED = 65536u;

  public const uint SQL_AT_CONSTRAINT_INITIALLY_IMMEDIATE = 131072u;

  public const uint SQL_AT_CONSTRAINT_DEFERRABLE = 262144u;

  public const uint SQL_AT_CONSTRAINT_NON_DEFERRABLE = 524288u;

  /// <summary>
  /// Values returned for SQL_ASYNC_MODE: no asynchronous support, asynchrony set per connection, or
  /// per statement.
  /// </summary>
  public const byte SQL_AM_NONE = 0;

  public const byte SQL_AM_CONNECTION = 1;

  public const byte SQL_AM_STATEMENT = 2;

  /// <summary>
  /// Values for the cursor commit and rollback behavior info types. 0 deletes prepared statements,
  /// 1 closes cursors but keeps them prepared, and 2 preserves both.
  /// </summary>
  public const byte SQL_CB_DELETE = 0;

  public const byte SQL_CB_CLOSE = 1;

  public const byte SQL_CB_PRESERVE = 2;

  /// <summary>
  /// Bits returned for SQL_FETCH_DIRECTION. They follow the 1 &lt;&lt; (orientation - 1) rule:
  /// SQL_FETCH_LAST 3 gives 4 and SQL_FETCH_RELATIVE 6 gives 32.
  /// </summary>
  public const byte SQL_FD_FETCH_NEXT = 1;

  public const byte SQL_FD_FETCH_FIRST = 2;

  public const byte SQL_FD_FETCH_LAST = 4;

  public const byte SQL_FD_FETCH_PRIOR = 8;

  public const byte SQL_FD_FETCH_ABSOLUTE = 16;

  public const byte SQL_FD_FETCH_RELATIVE = 32;

  /// <summary>
  /// SQLGetData extension bits. When neither of these first two is set, SQLGetData may only read
  /// columns after the last bound column, in ascending order.
  /// </summary>
  public const byte SQL_GD_ANY_COLUMN = 1;

  public const byte SQL_GD_ANY_ORDER = 2;

  /// <summary>
  /// Identifier case values. These are plain values, not bits, so 3 (sensitive) is not the union of
  /// 1 and 2.
  /// </summary>
  public const byte SQL_IC_UPPER = 1;

  public const byte SQL_IC_LOWER = 2;

  public const byte SQL_IC_SENSITIVE = 3;

  public const byte SQL_IC_MIXED = 4;

  /// <summary>
  /// Outer join capability bits for SQL_OJ_CAPABILITIES. Each has its own bit so several are
  /// reported together.
  /// </summary>
  public const byte SQL_OJ_LEFT = 1;

  public const byte SQL_OJ_RIGHT = 2;

  public const byte SQL_OJ_FULL = 4;

  public const byte SQL_OJ_NESTED = 8;

  public const byte SQL_OJ_NOT_ORDERED = 16;

  public const byte SQL_OJ_INNER = 32;

  public const byte SQL_OJ_ALL_COMPARISON_OPS = 64;

  /// <summary>
  /// Scroll concurrency bits. They are one power of two per option, which lines up with
  /// SQL_CONCUR_* values 1-4 as 1 &lt;&lt; (value - 1).
  /// </summary>
  public const byte SQL_SCCO_READ_ONLY = 1;

  public const byte SQL_SCCO_LOCK = 2;

  public const byte SQL_SCCO_OPT_ROWVER = 4;

  public const byte SQL_SCCO_OPT_VALUES = 8;

  /// <summary>
  /// Values for SQL_TXN_CAPABLE, ranging from no transactions (0) to DDL handling variants (3, 4).
  /// They are plain values, not bits.
  /// </summary>
  public const byte SQL_TC_NONE = 0;

  public const byte SQL_TC_DML = 1;

  public const byte SQL_TC_ALL = 2;

  public const byte SQL_TC_DDL_COMMIT = 3;

  public const byte SQL_TC_DDL_IGNORE = 4;

  /// <summary>
  /// Isolation-level bits, each with an equal-valued alias. SQL_TXN_VERSIONING (16), declared
  /// further down, adds one more bit to the same mask.
  /// </summary>
  public const byte SQL_TXN_READ_UNCOMMITTED = 1;

  public const byte SQL_TRANSACTION_READ_UNCOMMITTED = 1;

  public const byte SQL_TXN_READ_COMMITTED = 2;

  public const byte SQL_TRANSACTION_READ_COMMITTED = 2;

  public const byte SQL_TXN_REPEATABLE_READ = 4;

  public const byte SQL_TRANSACTION_REPEATABLE_READ = 4;

  public const byte SQL_TXN_SERIALIZABLE = 8;

  public const byte SQL_TRANSACTION_SERIALIZABLE = 8;

  /// <summary>
  /// Null-collation values for SQL_NULL_COLLATION. SQL_NC_START and SQL_NC_END further down extend
  /// the same set with 2 and 4.
  /// </summary>
  public const byte SQL_NC_HIGH = 0;

  public const byte SQL_NC_LOW = 1;

  /// <summary>
  /// Wide-character SQL types. SQL_C_WCHAR uses the same -8, so for wide characters the SQL and C
  /// type codes coincide.
  /// </summary>
  public const sbyte SQL_WCHAR = -8;

  public const sbyte SQL_WVARCHAR = -9;

  public const sbyte SQL_WLONGVARCHAR = -10;

  /// <summary>
  /// Length of an SQLSTATE in characters, without a terminator. A null-terminated buffer for it
  /// needs 6.
  /// </summary>
  public const byte SQL_SQLSTATE_SIZE = 5;

  public const byte SQL_MAX_DSN_LENGTH = 32;

  public const ushort SQL_MAX_OPTION_STRING_LENGTH = 256;

  public const byte SQL_NO_DATA_FOUND = 100;

  /// <summary>
  /// Handle kind for a shared environment. SQL_ATTR_ODBC_VERSION below must be set to SQL_OV_ODBC3
  /// (3) or SQL_OV_ODBC2 (2) on a new environment before any connection handle is allocated from
  /// it.
  /// </summary>
  public const byte SQL_HANDLE_SENV = 5;

  public const byte SQL_ATTR_ODBC_VERSION = 200;

  /// <summary>
  /// Pooling attributes and their values. SQL_CP_DEFAULT equals SQL_CP_OFF, and
  /// SQL_CP_MATCH_DEFAULT equals SQL_CP_STRICT_MATCH.
  /// </summary>
  public const byte SQL_ATTR_CONNECTION_POOLING = 201;

  public const byte SQL_ATTR_CP_MATCH = 202;

  public const byte SQL_CP_OFF = 0;

  public const byte SQL_CP_ONE_PER_DRIVER = 1;

  public const byte SQL_CP_ONE_PER_HENV = 2;

  public const byte SQL_CP_DEFAULT = 0;

  public const byte SQL_CP_STRICT_MATCH = 0;

  public const byte SQL_CP_RELAXED_MATCH = 1;

  public const byte SQL_CP_MATCH_DEFAULT = 0;

  public const byte SQL_OV_ODBC2 = 2;

  public const byte SQL_OV_ODBC3 = 3;

  /// <summary>
  /// ODBC 2 connection option names. The SQL_ATTR_* names further down reuse 101-112, so for
  /// example SQL_ACCESS_MODE and SQL_ATTR_ACCESS_MODE are the same id.
  /// </summary>
  public const byte SQL_ACCESS_MODE = 101;

  public const byte SQL_AUTOCOMMIT = 102;

  public const byte SQL_LOGIN_TIMEOUT = 103;

  public const byte SQL_OPT_TRACE = 104;

  public const byte SQL_OPT_TRACEFILE = 105;

  public const byte SQL_TRANSLATE_DLL = 106;

  public const byte SQL_TRANSLATE_OPTION = 107;

  public const byte SQL_TXN_ISOLATION = 108;

  public const byte SQL_CURRENT_QUALIFIER = 109;

  public const byte SQL_ODBC_CURSORS = 110;

  public const byte SQL_QUIET_MODE = 111;

  public const byte SQL_PACKET_SIZE = 112;

  public const byte SQL_ATTR_ACCESS_MODE = 101;

  public const byte SQL_ATTR_AUTOCOMMIT = 102;

  /// <summary>
  /// Connection attributes 113-115 and 1207-1209 have no ODBC 2 option name.
  /// </summary>
  public const byte SQL_ATTR_CONNECTION_TIMEOUT = 113;

  public const byte SQL_ATTR_CURRENT_CATALOG = 109;

  public const byte SQL_ATTR_DISCONNECT_BEHAVIOR = 114;

  public const ushort SQL_ATTR_ENLIST_IN_DTC = 1207;

  public const ushort SQL_ATTR_ENLIST_IN_XA = 1208;

  public const byte SQL_ATTR_LOGIN_TIMEOUT = 103;

  public const byte SQL_ATTR_ODBC_CURSORS = 110;

  public const byte SQL_ATTR_PACKET_SIZE = 112;

  public const byte SQL_ATTR_QUIET_MODE = 111;

  public const byte SQL_ATTR_TRACE = 104;

  public const byte SQL_ATTR_TRACEFILE = 105;

  public const byte SQL_ATTR_TRANSLATE_LIB = 106;

  public const byte SQL_ATTR_TRANSLATE_OPTION = 107;

  public const byte SQL_ATTR_TXN_ISOLATION = 108;

  public const ushort SQL_ATTR_CONNECTION_DEAD = 1209;

  public const byte SQL_ATTR_ANSI_APP = 115;

  /// <summary>
  /// Connection defaults: read-write, autocommit on, a 15-second login timeout and tracing off.
  /// </summary>
  public const byte SQL_MODE_READ_WRITE = 0;

  public const byte SQL_MODE_READ_ONLY = 1;

  public const byte SQL_MODE_DEFAULT = 0;

  public const byte SQL_AUTOCOMMIT_OFF = 0;

  public const byte SQL_AUTOCOMMIT_ON = 1;

  public const byte SQL_AUTOCOMMIT_DEFAULT = 1;

  public const byte SQL_LOGIN_TIMEOUT_DEFAULT = 15;

  public const byte SQL_OPT_TRACE_OFF = 0;

  public const byte SQL_OPT_TRACE_ON = 1;

  public const byte SQL_OPT_TRACE_DEFAULT = 0;

  public const string SQL_OPT_TRACE_FILE_DEFAULT = "\\\\SQL.LOG";

  /// <summary>
  /// Cursor library choices. SQL_CUR_DEFAULT equals SQL_CUR_USE_DRIVER (2).
  /// </summary>
  public const byte SQL_CUR_USE_IF_NEEDED = 0;

  public const byte SQL_CUR_USE_ODBC = 1;

  public const byte SQL_CUR_USE_DRIVER = 2;

  public const byte SQL_CUR_DEFAULT = 2;

  /// <summary>
  /// Disconnect behavior values, then the values reported for dead connections and ANSI
  /// applications.
  /// </summary>
  public const byte SQL_DB_RETURN_TO_POOL = 0;

  public const byte SQL_DB_DISCONNECT = 1;

  public const byte SQL_DB_DEFAULT = 0;

  public const byte SQL_DTC_DONE = 0;

  public const byte SQL_CD_TRUE = 1;

  public const byte SQL_CD_FALSE = 0;

  public const byte SQL_AA_TRUE = 1;

  public const byte SQL_AA_FALSE = 0;

  /// <summary>
  /// ODBC 2 statement option names 0-14. The SQL_ATTR_* names below reuse those numbers and add
  /// 15-27 for array, offset and pointer attributes.
  /// </summary>
  public const byte SQL_QUERY_TIMEOUT = 0;

  public const byte SQL_MAX_ROWS = 1;

  public const byte SQL_NOSCAN = 2;

  public const byte SQL_MAX_LENGTH = 3;

  public const byte SQL_ASYNC_ENABLE = 4;

  public const byte SQL_BIND_TYPE = 5;

  public const byte SQL_CURSOR_TYPE = 6;

  public const byte SQL_CONCURRENCY = 7;

  public const byte SQL_KEYSET_SIZE = 8;

  public const byte SQL_ROWSET_SIZE = 9;

  public const byte SQL_SIMULATE_CURSOR = 10;

  public const byte SQL_RETRIEVE_DATA = 11;

  public const byte SQL_USE_BOOKMARKS = 12;

  public const byte SQL_GET_BOOKMARK = 13;

  public const byte SQL_ROW_NUMBER = 14;

  public const byte SQL_ATTR_ASYNC_ENABLE = 4;

  public const byte SQL_ATTR_CONCURRENCY = 7;

  public const byte SQL_ATTR_CURSOR_TYPE = 6;

  public const byte SQL_ATTR_ENABLE_AUTO_IPD = 15;

  public const byte SQL_ATTR_FETCH_BOOKMARK_PTR = 16;

  public const byte SQL_ATTR_KEYSET_SIZE = 8;

  public const byte SQL_ATTR_MAX_LENGTH = 3;

  public const byte SQL_ATTR_MAX_ROWS = 1;

  public const byte SQL_ATTR_NOSCAN = 2;

  /// <summary>
  /// Pointer-valued statement attributes. The driver keeps the address and uses it on later execute
  /// and fetch calls, so the memory must stay valid and unmoved while the statement uses it.
  /// </summary>
  public const byte SQL_ATTR_PARAM_BIND_OFFSET_PTR = 17;

  public const byte SQL_ATTR_PARAM_BIND_TYPE = 18;

  public const byte SQL_ATTR_PARAM_OPERATION_PTR = 19;

  public const byte SQL_ATTR_PARAM_STATUS_PTR = 20;

  public const byte SQL_ATTR_PARAMS_PROCESSED_PTR = 21;

  public const byte SQL_ATTR_PARAMSET_SIZE = 22;

  public const byte SQL_ATTR_QUERY_TIMEOUT = 0;

  public const byte SQL_ATTR_RETRIEVE_DATA = 11;

  public const byte SQL_ATTR_ROW_BIND_OFFSET_PTR = 23;

  public const byte SQL_ATTR_ROW_BIND_TYPE = 5;

  public const byte SQL_ATTR_ROW_NUMBER = 14;

  public const byte SQL_ATTR_ROW_OPERATION_PTR = 24;

  public const byte SQL_ATTR_ROW_STATUS_PTR = 25;

  public const byte SQL_ATTR_ROWS_FETCHED_PTR = 26;

  /// <summary>
  /// Row count per fetch. Any array bound to the statement must have at least this many elements.
  /// </summary>
  public const byte SQL_ATTR_ROW_ARRAY_SIZE = 27;

  public const byte SQL_ATTR_SIMULATE_CURSOR = 10;

  public const byte SQL_ATTR_USE_BOOKMARKS = 12;

  /// <summary>
  /// Column attribute ids for SQLColAttributes. They run from 0 to 18, the range that
  /// SQL_COLATT_OPT_MIN and SQL_COLATT_OPT_MAX give.
  /// </summary>
  public const byte SQL_COLUMN_COUNT = 0;

  public const byte SQL_COLUMN_NAME = 1;

  public const byte SQL_COLUMN_TYPE = 2;

  public const byte SQL_COLUMN_LENGTH = 3;

  public const byte SQL_COLUMN_PRECISION = 4;

  public const byte SQL_COLUMN_SCALE = 5;

  public const byte SQL_COLUMN_DISPLAY_SIZE = 6;

  public const byte SQL_COLUMN_NULLABLE = 7;

  public const byte SQL_COLUMN_UNSIGNED = 8;

  public const byte SQL_COLUMN_MONEY = 9;

  public const byte SQL_COLUMN_UPDATABLE = 10;

  public const byte SQL_COLUMN_AUTO_INCREMENT = 11;

  public const byte SQL_COLUMN_CASE_SENSITIVE = 12;

  public const byte SQL_COLUMN_SEARCHABLE = 13;

  public const byte SQL_COLUMN_TYPE_NAME = 14;

  public const byte SQL_COLUMN_TABLE_NAME = 15;

  public const byte SQL_COLUMN_OWNER_NAME = 16;

  public const byte SQL_COLUMN_QUALIFIER_NAME = 17;

  public const byte SQL_COLUMN_LABEL = 18;

  /// <summary>
  /// Column attribute id specific to a driver, outside the 0-18 range. Only drivers that define it
  /// answer it.
  /// </summary>
  public const ushort SQL_CA_SS_VARIANT_TYPE = 1215;

  public const byte SQL_COLATT_OPT_MAX = 18;

  public const byte SQL_COLATT_OPT_MIN = 0;

  /// <summary>
  /// Values of SQL_COLUMN_UPDATABLE. Value 2 means the driver cannot tell.
  /// </summary>
  public const byte SQL_ATTR_READONLY = 0;

  public const byte SQL_ATTR_WRITE = 1;

  public const byte SQL_ATTR_READWRITE_UNKNOWN = 2;

  /// <summary>
  /// Searchability values. SQL_PRED_SEARCHABLE equals SQL_SEARCHABLE (3).
  /// </summary>
  public const byte SQL_UNSEARCHABLE = 0;

  public const byte SQL_LIKE_ONLY = 1;

  public const byte SQL_ALL_EXCEPT_LIKE = 2;

  public const byte SQL_SEARCHABLE = 3;

  public const byte SQL_PRED_SEARCHABLE = 3;

  /// <summary>
  /// Returned as a length indicator when the driver cannot say how much data remains. Like
  /// SQL_NULL_DATA it is negative, so a loop that reads long data in chunks must not use it as a
  /// byte count.
  /// </summary>
  public const sbyte SQL_NO_TOTAL = -4;

  public const byte SQL_COL_PRED_CHAR = 1;

  public const byte SQL_COL_PRED_BASIC = 2;

  /// <summary>
  /// Passed as the buffer-length argument of attribute calls to give the size of a fixed-size
  /// value. SQL_IS_POINTER shares -4 with SQL_NO_TOTAL, but the two occur in different arguments.
  /// </summary>
  public const sbyte SQL_IS_POINTER = -4;

  public const sbyte SQL_IS_UINTEGER = -5;

  public const sbyte SQL_IS_INTEGER = -6;

  public const sbyte SQL_IS_USMALLINT = -7;

  public const sbyte SQL_IS_SMALLINT = -8;

  /// <summary>
  /// Default values for statement attributes. For query timeout, max rows and max length, 0 means
  /// no limit.
  /// </summary>
  public const byte SQL_PARAM_BIND_BY_COLUMN = 0;

  public const byte SQL_PARAM_BIND_TYPE_DEFAULT = 0;

  public const byte SQL_QUERY_TIMEOUT_DEFAULT = 0;

  public const byte SQL_MAX_ROWS_DEFAULT = 0;

  public const byte SQL_NOSCAN_OFF = 0;

  public const byte SQL_NOSCAN_ON = 1;

  public const byte SQL_NOSCAN_DEFAULT = 0;

  public const byte SQL_MAX_LENGTH_DEFAULT = 0;

  public const byte SQL_ASYNC_ENABLE_OFF = 0;

  public const byte SQL_ASYNC_ENABLE_ON = 1;

  public const byte SQL_ASYNC_ENABLE_DEFAULT = 0;

  public const byte SQL_BIND_BY_COLUMN = 0;

  public const byte SQL_BIND_TYPE_DEFAULT = 0;

  /// <summary>
  /// Concurrency values. The default is read-only (1).
  /// </summary>
  public const byte SQL_CONCUR_READ_ONLY = 1;

  public const byte SQL_CONCUR_LOCK = 2;

  public const byte SQL_CONCUR_ROWVER = 3;

  public const byte SQL_CONCUR_VALUES = 4;

  public const byte SQL_CONCUR_DEFAULT = 1;

  /// <summary>
  /// Cursor types. The default is forward-only (0), and the keyset default size 0 lets the keyset
  /// grow to the whole result.
  /// </summary>
  public const byte SQL_CURSOR_FORWARD_ONLY = 0;

  public const byte SQL_CURSOR_KEYSET_DRIVEN = 1;

  public const byte SQL_CURSOR_DYNAMIC = 2;

  public const byte SQL_CURSOR_STATIC = 3;

  public const byte SQL_CURSOR_TYPE_DEFAULT = 0;

  public const byte SQL_ROWSET_SIZE_DEFAULT = 1;

  public const byte SQL_KEYSET_SIZE_DEFAULT = 0;

  /// <summary>
  /// Values for SQL_SIMULATE_CURSOR.
  /// </summary>
  public const byte SQL_SC_NON_UNIQUE = 0;

  public const byte SQL_SC_TRY_UNIQUE = 1;

  public const byte SQL_SC_UNIQUE = 2;

  /// <summary>
  /// Values for SQL_RETRIEVE_DATA and SQL_USE_BOOKMARKS. SQL_UB_ON and SQL_UB_FIXED are both 1.
  /// </summary>
  public const byte SQL_RD_OFF = 0;

  public const byte SQL_RD_ON = 1;

  public const byte SQL_RD_DEFAULT = 1;

  public const byte SQL_UB_OFF = 0;

  public const byte SQL_UB_ON = 1;

  public const byte SQL_UB_DEFAULT = 0;

  public const byte SQL_UB_FIXED = 1;

  public const byte SQL_UB_VARIABLE = 2;

  /// <summary>
  /// Further descriptor field ids. Several equal the matching SQL_COLUMN_* ids: DISPLAY_SIZE 6,
  /// UNSIGNED 8, TYPE_NAME 14, TABLE_NAME 15, SCHEMA/OWNER 16, CATALOG/QUALIFIER 17, LABEL 18, and
  /// CONCISE_TYPE/COLUMN_TYPE 2.
  /// </summary>
  public const byte SQL_DESC_ARRAY_SIZE = 20;

  public const byte SQL_DESC_ARRAY_STATUS_PTR = 21;

  public const byte SQL_DESC_AUTO_UNIQUE_VALUE = 11;

  public const byte SQL_DESC_BASE_COLUMN_NAME = 22;

  public const byte SQL_DESC_BASE_TABLE_NAME = 23;

  public const byte SQL_DESC_BIND_OFFSET_PTR = 24;

  public const byte SQL_DESC_BIND_TYPE = 25;

  public const byte SQL_DESC_CASE_SENSITIVE = 12;

  public const byte SQL_DESC_CATALOG_NAME = 17;

  public const byte SQL_DESC_CONCISE_TYPE = 2;

  public const byte SQL_DESC_DATETIME_INTERVAL_PRECISION = 26;

  public const byte SQL_DESC_DISPLAY_SIZE = 6;

  public const byte SQL_DESC_FIXED_PREC_SCALE = 9;

  public const byte SQL_DESC_LABEL = 18;

  public const byte SQL_DESC_LITERAL_PREFIX = 27;

  public const byte SQL_DESC_LITERAL_SUFFIX = 28;

  public const byte SQL_DESC_LOCAL_TYPE_NAME = 29;

  public const byte SQL_DESC_MAXIMUM_SCALE = 30;

  public const byte SQL_DESC_MINIMUM_SCALE = 31;

  public const byte SQL_DESC_NUM_PREC_RADIX = 32;

  public const byte SQL_DESC_PARAMETER_TYPE = 33;

  public const byte SQL_DESC_ROWS_PROCESSED_PTR = 34;

  public const byte SQL_DESC_ROWVER = 35;

  public const byte SQL_DESC_SCHEMA_NAME = 16;

  public const byte SQL_DESC_SEARCHABLE = 13;

  public const byte SQL_DESC_TYPE_NAME = 14;

  public const byte SQL_DESC_TABLE_NAME = 15;

  public const byte SQL_DESC_UNSIGNED = 8;

  public const byte SQL_DESC_UPDATABLE = 10;

  /// <summary>
  /// Diagnostic record fields with negative ids, which is why they are typed short.
  /// </summary>
  public const short SQL_DIAG_CURSOR_ROW_COUNT = -1249;

  public const short SQL_DIAG_ROW_NUMBER = -1248;

  public const short SQL_DIAG_COLUMN_NUMBER = -1247;

  /// <summary>
  /// ODBC 2 date/time codes. SQL_DATE 9 equals SQL_DATETIME. SQL_INTERVAL and SQL_TIME both equal
  /// 10: the first is a verbose type stored in SQL_DESC_TYPE, the second the ODBC 2 concise time
  /// type.
  /// </summary>
  public const byte SQL_DATE = 9;

  public const byte SQL_INTERVAL = 10;

  public const byte SQL_TIME = 10;

  public const byte SQL_TIMESTAMP = 11;

  /// <summary>
  /// Long, binary and small integer types, all negative.
  /// </summary>
  public const sbyte SQL_LONGVARCHAR = -1;

  public const sbyte SQL_BINARY = -2;

  public const sbyte SQL_VARBINARY = -3;

  public const sbyte SQL_LONGVARBINARY = -4;

  public const sbyte SQL_BIGINT = -5;

  public const sbyte SQL_TINYINT = -6;

  public const sbyte SQL_BIT = -7;

  public const sbyte SQL_GUID = -11;

  /// <summary>
  /// Type codes from drivers beyond the standard ranges. Their meaning depends on the driver that
  /// reports them. Those below -128 are typed short.
  /// </summary>
  public const short SQL_VARIANT = -150;

  public const sbyte SQL_GRAPHIC = -95;

  public const sbyte SQL_VARGRAPHIC = -96;

  public const sbyte SQL_LONGVARGRAPHIC = -97;

  public const sbyte SQL_BLOB = -98;

  public const sbyte SQL_CLOB = -99;

  public const short SQL_DBCLOB = -350;

  public const short SQL_XML = -370;

  public const short SQL_DATALINK = -400;

  public const short SQL_USER_DEFINED_TYPE = -450;

  public const byte SQL_BLOB_LOCATOR = 31;

  public const byte SQL_CLOB_LOCATOR = 41;

  public const short SQL_DBCLOB_LOCATOR = -351;

  public const short SQL_REFCURSOR = -403;

  /// <summary>
  /// Interval subcodes 1-13. Each SQL_INTERVAL_* concise code is 100 plus its subcode, so
  /// DAY_TO_SECOND is 100 + 10 = 110.
  /// </summary>
  public const byte SQL_CODE_YEAR = 1;

  public const byte SQL_CODE_MONTH = 2;

  public const byte SQL_CODE_DAY = 3;

  public const byte SQL_CODE_HOUR = 4;

  public const byte SQL_CODE_MINUTE = 5;

  public const byte SQL_CODE_SECOND = 6;

  public const byte SQL_CODE_YEAR_TO_MONTH = 7;

  public const byte SQL_CODE_DAY_TO_HOUR = 8;

  public const byte SQL_CODE_DAY_TO_MINUTE = 9;

  public const byte SQL_CODE_DAY_TO_SECOND = 10;

  public const byte SQL_CODE_HOUR_TO_MINUTE = 11;

  public const byte SQL_CODE_HOUR_TO_SECOND = 12;

  public const byte SQL_CODE_MINUTE_TO_SECOND = 13;

  public const byte SQL_INTERVAL_YEAR = 101;

  public const byte SQL_INTERVAL_MONTH = 102;

  public const byte SQL_INTERVAL_DAY = 103;

  public const byte SQL_INTERVAL_HOUR = 104;

  public const byte SQL_INTERVAL_MINUTE = 105;

  public const byte SQL_INTERVAL_SECOND = 106;

  public const byte SQL_INTERVAL_YEAR_TO_MONTH = 107;

  public const byte SQL_INTERVAL_DAY_TO_HOUR = 108;

  public const byte SQL_INTERVAL_DAY_TO_MINUTE = 109;

  public const byte SQL_INTERVAL_DAY_TO_SECOND = 110;

  public const byte SQL_INTERVAL_HOUR_TO_MINUTE = 111;

  public const byte SQL_INTERVAL_HOUR_TO_SECOND = 112;

  public const byte SQL_INTERVAL_MINUTE_TO_SECOND = 113;

  /// <summary>
  /// Aliases for the wide-character SQL types, with values equal to SQL_WCHAR, SQL_WVARCHAR and
  /// SQL_WLONGVARCHAR.
  /// </summary>
  public const sbyte SQL_UNICODE = -8;

  public const sbyte SQL_UNICODE_VARCHAR = -9;

  public const sbyte SQL_UNICODE_LONGVARCHAR = -10;

  public const sbyte SQL_UNICODE_CHAR = -8;

  /// <summary>
  /// SQL_C_DEFAULT (99) equals SQL_DEFAULT. It asks the driver to choose the C type from the
  /// column's SQL type.
  /// </summary>
  public const byte SQL_C_DEFAULT = 99;

  /// <summary>
  /// Offsets that give signed and unsigned C integer codes from the base codes. SQL_C_SLONG = 4 +
  /// (-20) = -16 and SQL_C_ULONG = 4 + (-22) = -18. The same rule gives -15 and -17 for short, -26
  /// and -28 from tinyint -6, and -25 and -27 from bigint -5.
  /// </summary>
  public const sbyte SQL_SIGNED_OFFSET = -20;

  public const sbyte SQL_UNSIGNED_OFFSET = -22;

  /// <summary>
  /// C type codes that reuse the SQL type numbers for char, long, short, float, double, numeric and
  /// the date/time types.
  /// </summary>
  public const byte SQL_C_CHAR = 1;

  public const sbyte SQL_C_WCHAR = -8;

  public const byte SQL_C_LONG = 4;

  public const byte SQL_C_SHORT = 5;

  public const byte SQL_C_FLOAT = 7;

  public const byte SQL_C_DOUBLE = 8;

  public const byte SQL_C_NUMERIC = 2;

  public const byte SQL_C_DATE = 9;

  public const byte SQL_C_TIME = 10;

  public const byte SQL_C_TIMESTAMP = 11;

  public const byte SQL_C_TYPE_DATE = 91;

  public const byte SQL_C_TYPE_TIME = 92;

  public const byte SQL_C_TYPE_TIMESTAMP = 93;

  public const byte SQL_C_INTERVAL_YEAR = 101;

  public const byte SQL_C_INTERVAL_MONTH = 102;

  public const byte SQL_C_INTERVAL_DAY = 103;

  public const byte SQL_C_INTERVAL_HOUR = 104;

  public const byte SQL_C_INTERVAL_MINUTE = 105;

  public const byte SQL_C_INTERVAL_SECOND = 106;

  public const byte SQL_C_INTERVAL_YEAR_TO_MONTH = 107;

  public const byte SQL_C_INTERVAL_DAY_TO_HOUR = 108;

  public const byte SQL_C_INTERVAL_DAY_TO_MINUTE = 109;

  public const byte SQL_C_INTERVAL_DAY_TO_SECOND = 110;

  public const byte SQL_C_INTERVAL_HOUR_TO_MINUTE = 111;

  public const byte SQL_C_INTERVAL_HOUR_TO_SECOND = 112;

  public const byte SQL_C_INTERVAL_MINUTE_TO_SECOND = 113;

  public const sbyte SQL_C_BINARY = -2;

  public const sbyte SQL_C_BIT = -7;

  public const sbyte SQL_C_SBIGINT = -25;

  public const sbyte SQL_C_UBIGINT = -27;

  public const sbyte SQL_C_TINYINT = -6;

  public const sbyte SQL_C_SLONG = -16;

  public const sbyte SQL_C_SSHORT = -15;

  public const sbyte SQL_C_STINYINT = -26;

  public const sbyte SQL_C_ULONG = -18;

  public const sbyte SQL_C_USHORT = -17;

  public const sbyte SQL_C_UTINYINT = -28;

  /// <summary>
  /// SQL_C_BOOKMARK equals SQL_C_ULONG (-18) and SQL_C_VARBOOKMARK equals SQL_C_BINARY (-2), so a
  /// bookmark is read as one of those types.
  /// </summary>
  public const sbyte SQL_C_BOOKMARK = -18;

  public const sbyte SQL_C_GUID = -11;

  /// <summary>
  /// SQL_TYPE_NULL shares 0 with SQL_UNKNOWN_TYPE.
  /// </summary>
  public const byte SQL_TYPE_NULL = 0;

  public const sbyte SQL_C_VARBOOKMARK = -2;

  public const byte SQL_C_BLOB_LOCATOR = 31;

  public const byte SQL_C_CLOB_LOCATOR = 41;

  public const short SQL_C_DBCLOB_LOCATOR = -351;

  /// <summary>
  /// Values in the row-number and column-number diagnostic fields. -1 means the record has no row
  /// or column, and -2 means the driver cannot tell.
  /// </summary>
  public const sbyte SQL_NO_ROW_NUMBER = -1;

  public const sbyte SQL_NO_COLUMN_NUMBER = -1;

  public const sbyte SQL_ROW_NUMBER_UNKNOWN = -2;

  public const sbyte SQL_COLUMN_NUMBER_UNKNOWN = -2;

  /// <summary>
  /// Indicator values for parameters. -5 asks for the procedure parameter's default value. -6 tells
  /// SQLSetPos and bulk operations to skip the column.
  /// </summary>
  public const sbyte SQL_DEFAULT_PARAM = -5;

  public const sbyte SQL_IGNORE = -6;

  public const sbyte SQL_COLUMN_IGNORE = -6;

  /// <summary>
  /// Base of SQL_LEN_DATA_AT_EXEC. An indicator at or below -100 carries a length encoded as -100
  /// minus the length.
  /// </summary>
  public const sbyte SQL_LEN_DATA_AT_EXEC_OFFSET = -100;

  public const sbyte SQL_LEN_BINARY_ATTR_OFFSET = -100;

  /// <summary>
  /// Parameter directions for SQLBindParameter and the COLUMN_TYPE values of SQLProcedureColumns.
  /// SQL_PARAM_TYPE_DEFAULT equals input-output (2).
  /// </summary>
  public const byte SQL_PARAM_TYPE_UNKNOWN = 0;

  public const byte SQL_PARAM_INPUT = 1;

  public const byte SQL_PARAM_INPUT_OUTPUT = 2;

  public const byte SQL_RESULT_COL = 3;

  public const byte SQL_PARAM_OUTPUT = 4;

  public const byte SQL_RETURN_VALUE = 5;

  public const byte SQL_PARAM_TYPE_DEFAULT = 2;

  public const sbyte SQL_SETPARAM_VALUE_MAX = -1;

  /// <summary>
  /// More function ids at the ODBC 2 extension level. SQL_API_SQLCOLATTRIBUTES shares 6 with
  /// SQL_API_SQLCOLATTRIBUTE.
  /// </summary>
  public const byte SQL_API_SQLALLOCHANDLESTD = 73;

  public const byte SQL_API_SQLBULKOPERATIONS = 24;

  public const byte SQL_API_SQLBINDPARAMETER = 72;

  public const byte SQL_API_SQLBROWSECONNECT = 55;

  public const byte SQL_API_SQLCOLATTRIBUTES = 6;

  public const byte SQL_API_SQLCOLUMNPRIVILEGES = 56;

  public const byte SQL_API_SQLDESCRIBEPARAM = 58;

  public const byte SQL_API_SQLDRIVERCONNECT = 41;

  public const byte SQL_API_SQLDRIVERS = 71;

  public const byte SQL_API_SQLEXTENDEDFETCH = 59;

  public const byte SQL_API_SQLFOREIGNKEYS = 60;

  public const byte SQL_API_SQLMORERESULTS = 61;

  public const byte SQL_API_SQLNATIVESQL = 62;

  public const byte SQL_API_SQLNUMPARAMS = 63;

  public const byte SQL_API_SQLPARAMOPTIONS = 64;

  public const byte SQL_API_SQLPRIMARYKEYS = 65;

  public const byte SQL_API_SQLPROCEDURECOLUMNS = 66;

  public const byte SQL_API_SQLPROCEDURES = 67;

  public const byte SQL_API_SQLSETPOS = 68;

  public const byte SQL_API_SQLSETSCROLLOPTIONS = 69;

  public const byte SQL_API_SQLTABLEPRIVILEGES = 70;

  /// <summary>
  /// Special arguments to SQLGetFunctions. 0 fills an array of 100 flags indexed by ODBC 2 id. 999
  /// fills a bitmap of SQL_API_ODBC3_ALL_FUNCTIONS_SIZE 16-bit words, 250 × 16 = 4000 bits.
  /// Function 1021 sits in word 1021 &gt;&gt; 4 = 63, at bit 1021 &amp; 15 = 13.
  /// </summary>
  public const byte SQL_API_ALL_FUNCTIONS = 0;

  public const byte SQL_API_LOADBYORDINAL = 199;

  public const ushort SQL_API_ODBC3_ALL_FUNCTIONS = 999;

  public const byte SQL_API_ODBC3_ALL_FUNCTIONS_SIZE = 250;

  /// <summary>
  /// Further info types. The catalog and schema names share numbers with the older qualifier and
  /// owner names: SQL_QUALIFIER_TERM and SQL_CATALOG_TERM are both 42.
  /// </summary>
  public const byte SQL_INFO_FIRST = 0;

  public const byte SQL_ACTIVE_CONNECTIONS = 0;

  public const byte SQL_ACTIVE_STATEMENTS = 1;

  public const byte SQL_DRIVER_HDBC = 3;

  public const byte SQL_DRIVER_HENV = 4;

  public const byte SQL_DRIVER_HSTMT = 5;

  public const byte SQL_DRIVER_NAME = 6;

  public const byte SQL_DRIVER_VER = 7;

  public const byte SQL_ODBC_API_CONFORMANCE = 9;

  public const byte SQL_ODBC_VER = 10;

  public const byte SQL_ROW_UPDATES = 11;

  public const byte SQL_ODBC_SAG_CLI_CONFORMANCE = 12;

  public const byte SQL_ODBC_SQL_CONFORMANCE = 15;

  public const byte SQL_PROCEDURES = 21;

  public const byte SQL_CONCAT_NULL_BEHAVIOR = 22;

  public const byte SQL_CURSOR_ROLLBACK_BEHAVIOR = 24;

  public const byte SQL_EXPRESSIONS_IN_ORDERBY = 27;

  public const byte SQL_MAX_OWNER_NAME_LEN = 32;

  public const byte SQL_MAX_PROCEDURE_NAME_LEN = 33;

  public const byte SQL_MAX_QUALIFIER_NAME_LEN = 34;

  public const byte SQL_MULT_RESULT_SETS = 36;

  public const byte SQL_MULTIPLE_ACTIVE_TXN = 37;

  public const byte SQL_OUTER_JOINS = 38;

  public const byte SQL_OWNER_TERM = 39;

  public const byte SQL_PROCEDURE_TERM = 40;

  public const byte SQL_QUALIFIER_NAME_SEPARATOR = 41;

  public const byte SQL_QUALIFIER_TERM = 42;

  public const byte SQL_SCROLL_OPTIONS = 44;

  public const byte SQL_TABLE_TERM = 45;

  public const byte SQL_CONVERT_FUNCTIONS = 48;

  public const byte SQL_NUMERIC_FUNCTIONS = 49;

  public const byte SQL_STRING_FUNCTIONS = 50;

  public const byte SQL_SYSTEM_FUNCTIONS = 51;

  public const byte SQL_TIMEDATE_FUNCTIONS = 52;

  /// <summary>
  /// Each SQL_CONVERT_* info type returns a bitmask of SQL_CVT_* flags that name the target types
  /// the source type can be converted to.
  /// </summary>
  public const byte SQL_CONVERT_BIGINT = 53;

  public const byte SQL_CONVERT_BINARY = 54;

  public const byte SQL_CONVERT_BIT = 55;

  public const byte SQL_CONVERT_CHAR = 56;

  public const byte SQL_CONVERT_DATE = 57;

  public const byte SQL_CONVERT_DECIMAL = 58;

  public const byte SQL_CONVERT_DOUBLE = 59;

  public const byte SQL_CONVERT_FLOAT = 60;

  public const byte SQL_CONVERT_INTEGER = 61;

  public const byte SQL_CONVERT_LONGVARCHAR = 62;

  public const byte SQL_CONVERT_NUMERIC = 63;

  public const byte SQL_CONVERT_REAL = 64;

  public const byte SQL_CONVERT_SMALLINT = 65;

  public const byte SQL_CONVERT_TIME = 66;

  public const byte SQL_CONVERT_TIMESTAMP = 67;

  public const byte SQL_CONVERT_TINYINT = 68;

  public const byte SQL_CONVERT_VARBINARY = 69;

  public const byte SQL_CONVERT_VARCHAR = 70;

  public const byte SQL_CONVERT_LONGVARBINARY = 71;

  public const byte SQL_ODBC_SQL_OPT_IEF = 73;

  public const byte SQL_CORRELATION_NAME = 74;

  public const byte SQL_NON_NULLABLE_COLUMNS = 75;

  public const byte SQL_DRIVER_HLIB = 76;

  public const byte SQL_DRIVER_ODBC_VER = 77;

  public const byte SQL_LOCK_TYPES = 78;

  public const byte SQL_POS_OPERATIONS = 79;

  public const byte SQL_POSITIONED_STATEMENTS = 80;

  public const byte SQL_BOOKMARK_PERSISTENCE = 82;

  public const byte SQL_STATIC_SENSITIVITY = 83;

  public const byte SQL_FILE_USAGE = 84;

  public const byte SQL_COLUMN_ALIAS = 87;

  public const byte SQL_GROUP_BY = 88;

  public const byte SQL_KEYWORDS = 89;

  public const byte SQL_OWNER_USAGE = 91;

  public const byte SQL_QUALIFIER_USAGE = 92;

  public const byte SQL_QUOTED_IDENTIFIER_CASE = 93;

  public const byte SQL_SUBQUERIES = 95;

  public const byte SQL_UNION = 96;

  public const byte SQL_MAX_ROW_SIZE_INCLUDES_LONG = 103;

  public const byte SQL_MAX_CHAR_LITERAL_LEN = 108;

  public const byte SQL_TIMEDATE_ADD_INTERVALS = 109;

  public const byte SQL_TIMEDATE_DIFF_INTERVALS = 110;

  public const byte SQL_NEED_LONG_DATA_LEN = 111;

  public const byte SQL_MAX_BINARY_LITERAL_LEN = 112;

  public const byte SQL_LIKE_ESCAPE_CLAUSE = 113;

  public const byte SQL_QUALIFIER_LOCATION = 114;

  public const byte SQL_ACTIVE_ENVIRONMENTS = 116;

  public const byte SQL_ALTER_DOMAIN = 117;

  public const byte SQL_SQL_CONFORMANCE = 118;

  public const byte SQL_DATETIME_LITERALS = 119;

  public const ushort SQL_ASYNC_MODE = 10021;

  public const byte SQL_BATCH_ROW_COUNT = 120;

  public const byte SQL_BATCH_SUPPORT = 121;

  /// <summary>
  /// ODBC 3 aliases of qualifier and owner info types: 114, 41, 42, 92, and further down 39 and 91.
  /// </summary>
  public const byte SQL_CATALOG_LOCATION = 114;

  public const byte SQL_CATALOG_NAME_SEPARATOR = 41;

  public const byte SQL_CATALOG_TERM = 42;

  public const byte SQL_CATALOG_USAGE = 92;

  public const byte SQL_CONVERT_WCHAR = 122;

  public const byte SQL_CONVERT_INTERVAL_DAY_TIME = 123;

  public const byte SQL_CONVERT_INTERVAL_YEAR_MONTH = 124;

  public const byte SQL_CONVERT_WLONGVARCHAR = 125;

  public const byte SQL_CONVERT_WVARCHAR = 126;

  public const byte SQL_CREATE_ASSERTION = 127;

  public const byte SQL_CREATE_CHARACTER_SET = 128;

  public const byte SQL_CREATE_COLLATION = 129;

  public const byte SQL_CREATE_DOMAIN = 130;

  public const byte SQL_CREATE_SCHEMA = 131;

  public const byte SQL_CREATE_TABLE = 132;

  public const byte SQL_CREATE_TRANSLATION = 133;

  public const byte SQL_CREATE_VIEW = 134;

  public const byte SQL_DRIVER_HDESC = 135;

  public const byte SQL_DROP_ASSERTION = 136;

  public const byte SQL_DROP_CHARACTER_SET = 137;

  public const byte SQL_DROP_COLLATION = 138;

  public const byte SQL_DROP_DOMAIN = 139;

  public const byte SQL_DROP_SCHEMA = 140;

  public const byte SQL_DROP_TABLE = 141;

  public const byte SQL_DROP_TRANSLATION = 142;

  public const byte SQL_DROP_VIEW = 143;

  public const byte SQL_DYNAMIC_CURSOR_ATTRIBUTES1 = 144;

  public const byte SQL_DYNAMIC_CURSOR_ATTRIBUTES2 = 145;

  public const byte SQL_FORWARD_ONLY_CURSOR_ATTRIBUTES1 = 146;

  public const byte SQL_FORWARD_ONLY_CURSOR_ATTRIBUTES2 = 147;

  public const byte SQL_INDEX_KEYWORDS = 148;

  public const byte SQL_INFO_SCHEMA_VIEWS = 149;

  public const byte SQL_KEYSET_CURSOR_ATTRIBUTES1 = 150;

  public const byte SQL_KEYSET_CURSOR_ATTRIBUTES2 = 151;

  public const ushort SQL_MAX_ASYNC_CONCURRENT_STATEMENTS = 10022;

  public const byte SQL_ODBC_INTERFACE_CONFORMANCE = 152;

  public const byte SQL_PARAM_ARRAY_ROW_COUNTS = 153;

  public const byte SQL_PARAM_ARRAY_SELECTS = 154;

  public const byte SQL_SCHEMA_TERM = 39;

  public const byte SQL_SCHEMA_USAGE = 91;

  public const byte SQL_SQL92_DATETIME_FUNCTIONS = 155;

  public const byte SQL_SQL92_FOREIGN_KEY_DELETE_RULE = 156;

  public const byte SQL_SQL92_FOREIGN_KEY_UPDATE_RULE = 157;

  public const byte SQL_SQL92_GRANT = 158;

  public const byte SQL_SQL92_NUMERIC_VALUE_FUNCTIONS = 159;

  public const byte SQL_SQL92_PREDICATES = 160;

  public const byte SQL_SQL92_RELATIONAL_JOIN_OPERATORS = 161;

  public const byte SQL_SQL92_REVOKE = 162;

  public const byte SQL_SQL92_ROW_VALUE_CONSTRUCTOR = 163;

  public const byte SQL_SQL92_STRING_FUNCTIONS = 164;

  public const byte SQL_SQL92_VALUE_EXPRESSIONS = 165;

  public const byte SQL_STANDARD_CLI_CONFORMANCE = 166;

  public const byte SQL_STATIC_CURSOR_ATTRIBUTES1 = 167;

  public const byte SQL_STATIC_CURSOR_ATTRIBUTES2 = 168;

  public const byte SQL_AGGREGATE_FUNCTIONS = 169;

  public const byte SQL_DDL_INDEX = 170;

  public const byte SQL_DM_VER = 171;

  public const byte SQL_INSERT_STATEMENT = 172;

  public const byte SQL_CONVERT_GUID = 173;

  public const byte SQL_UNION_STATEMENT = 96;

  public const ushort SQL_DTC_TRANSITION_COST = 1750;

  /// <summary>
  /// SQL_CVT_* conversion target bits, one power of two each. The flags above 32768 are typed uint
  /// because 65536 no longer fits a ushort.
  /// </summary>
  public const byte SQL_CVT_CHAR = 1;

  public const byte SQL_CVT_NUMERIC = 2;

  public const byte SQL_CVT_DECIMAL = 4;

  public const byte SQL_CVT_INTEGER = 8;

  public const byte SQL_CVT_SMALLINT = 16;

  public const byte SQL_CVT_FLOAT = 32;

  public const byte SQL_CVT_REAL = 64;

  public const byte SQL_CVT_DOUBLE = 128;

  public const ushort SQL_CVT_VARCHAR = 256;

  public const ushort SQL_CVT_LONGVARCHAR = 512;

  public const ushort SQL_CVT_BINARY = 1024;

  public const ushort SQL_CVT_VARBINARY = 2048;

  public const ushort SQL_CVT_BIT = 4096;

  public const ushort SQL_CVT_TINYINT = 8192;

  public const ushort SQL_CVT_BIGINT = 16384;

  public const ushort SQL_CVT_DATE = 32768;

  public const uint SQL_CVT_TIME = 65536u;

  public const uint SQL_CVT_TIMESTAMP = 131072u;

  public const uint SQL_CVT_LONGVARBINARY = 262144u;

  public const uint SQL_CVT_INTERVAL_YEAR_MONTH = 524288u;

  public const uint SQL_CVT_INTERVAL_DAY_TIME = 1048576u;

  public const uint SQL_CVT_WCHAR = 2097152u;

  public const uint SQL_CVT_WLONGVARCHAR = 4194304u;

  public const uint SQL_CVT_WVARCHAR = 8388608u;

  public const uint SQL_CVT_GUID = 16777216u;

  /// <summary>
  /// Bits for SQL_CONVERT_FUNCTIONS that report whether CONVERT, CAST or both are supported.
  /// </summary>
  public const byte SQL_FN_CVT_CONVERT = 1;

  public const byte SQL_FN_CVT_CAST = 2;

  /// <summary>
  /// Scalar string function bits for SQL_STRING_FUNCTIONS. The SQL_SSF_* group after them answers
  /// SQL_SQL92_STRING_FUNCTIONS.
  /// </summary>
  public const byte SQL_FN_STR_CONCAT = 1;

  public const byte SQL_FN_STR_INSERT = 2;

  public const byte SQL_FN_STR_LEFT = 4;

  public const byte SQL_FN_STR_LTRIM = 8;

  public const byte SQL_FN_STR_LENGTH = 16;

  public const byte SQL_FN_STR_LOCATE = 32;

  public const byte SQL_FN_STR_LCASE = 64;

  public const byte SQL_FN_STR_REPEAT = 128;

  public const ushort SQL_FN_STR_REPLACE = 256;

  public const ushort SQL_FN_STR_RIGHT = 512;

  public const ushort SQL_FN_STR_RTRIM = 1024;

  public const ushort SQL_FN_STR_SUBSTRING = 2048;

  public const ushort SQL_FN_STR_UCASE = 4096;

  public const ushort SQL_FN_STR_ASCII = 8192;

  public const ushort SQL_FN_STR_CHAR = 16384;

  public const ushort SQL_FN_STR_DIFFERENCE = 32768;

  public const uint SQL_FN_STR_LOCATE_2 = 65536u;

  public const uint SQL_FN_STR_SOUNDEX = 131072u;

  public const uint SQL_FN_STR_SPACE = 262144u;

  public const uint SQL_FN_STR_BIT_LENGTH = 524288u;

  public const uint SQL_FN_STR_CHAR_LENGTH = 1048576u;

  public const uint SQL_FN_STR_CHARACTER_LENGTH = 2097152u;

  public const uint SQL_FN_STR_OCTET_LENGTH = 4194304u;

  public const uint SQL_FN_STR_POSITION = 8388608u;

  public const byte SQL_SSF_CONVERT = 1;

  public const byte SQL_SSF_LOWER = 2;

  public const byte SQL_SSF_UPPER = 4;

  public const byte SQL_SSF_SUBSTRING = 8;

  public const byte SQL_SSF_TRANSLATE = 16;

  public const byte SQL_SSF_TRIM_BOTH = 32;

  public const byte SQL_SSF_TRIM_LEADING = 64;

  public const byte SQL_SSF_TRIM_TRAILING = 128;

  /// <summary>
  /// Numeric function bits for SQL_NUMERIC_FUNCTIONS. The SQL_SNVF_* group answers
  /// SQL_SQL92_NUMERIC_VALUE_FUNCTIONS.
  /// </summary>
  public const byte SQL_FN_NUM_ABS = 1;

  public const byte SQL_FN_NUM_ACOS = 2;

  public const byte SQL_FN_NUM_ASIN = 4;

  public const byte SQL_FN_NUM_ATAN = 8;

  public const byte SQL_FN_NUM_ATAN2 = 16;

  public const byte SQL_FN_NUM_CEILING = 32;

  public const byte SQL_FN_NUM_COS = 64;

  public const byte SQL_FN_NUM_COT = 128;

  public const ushort SQL_FN_NUM_EXP = 256;

  public const ushort SQL_FN_NUM_FLOOR = 512;

  public const ushort SQL_FN_NUM_LOG = 1024;

  public const ushort SQL_FN_NUM_MOD = 2048;

  public const ushort SQL_FN_NUM_SIGN = 4096;

  public const ushort SQL_FN_NUM_SIN = 8192;

  public const ushort SQL_FN_NUM_SQRT = 16384;

  public const ushort SQL_FN_NUM_TAN = 32768;

  public const uint SQL_FN_NUM_PI = 65536u;

  public const uint SQL_FN_NUM_RAND = 131072u;

  public const uint SQL_FN_NUM_DEGREES = 262144u;

  public const uint SQL_FN_NUM_LOG10 = 524288u;

  public const uint SQL_FN_NUM_POWER = 1048576u;

  public const uint SQL_FN_NUM_RADIANS = 2097152u;

  public const uint SQL_FN_NUM_ROUND = 4194304u;

  public const uint SQL_FN_NUM_TRUNCATE = 8388608u;

  public const byte SQL_SNVF_BIT_LENGTH = 1;

  public const byte SQL_SNVF_CHAR_LENGTH = 2;

  public const byte SQL_SNVF_CHARACTER_LENGTH = 4;

  public const byte SQL_SNVF_EXTRACT = 8;

  public const byte SQL_SNVF_OCTET_LENGTH = 16;

  public const byte SQL_SNVF_POSITION = 32;

  /// <summary>
  /// Date/time function bits for SQL_TIMEDATE_FUNCTIONS. SQL_SDF_* answers the SQL92 datetime info
  /// type.
  /// </summary>
  public const byte SQL_FN_TD_NOW = 1;

  public const byte SQL_FN_TD_CURDATE = 2;

  public const byte SQL_FN_TD_DAYOFMONTH = 4;

  public const byte SQL_FN_TD_DAYOFWEEK = 8;

  public const byte SQL_FN_TD_DAYOFYEAR = 16;

  public const byte SQL_FN_TD_MONTH = 32;

  public const byte SQL_FN_TD_QUARTER = 64;

  public const byte SQL_FN_TD_WEEK = 128;

  public const ushort SQL_FN_TD_YEAR = 256;

  public const ushort SQL_FN_TD_CURTIME = 512;

  public const ushort SQL_FN_TD_HOUR = 1024;

  public const ushort SQL_FN_TD_MINUTE = 2048;

  public const ushort SQL_FN_TD_SECOND = 4096;

  public const ushort SQL_FN_TD_TIMESTAMPADD = 8192;

  public const ushort SQL_FN_TD_TIMESTAMPDIFF = 16384;

  public const ushort SQL_FN_TD_DAYNAME = 32768;

  public const uint SQL_FN_TD_MONTHNAME = 65536u;

  public const uint SQL_FN_TD_CURRENT_DATE = 131072u;

  public const uint SQL_FN_TD_CURRENT_TIME = 262144u;

  public const uint SQL_FN_TD_CURRENT_TIMESTAMP = 524288u;

  public const uint SQL_FN_TD_EXTRACT = 1048576u;

  public const byte SQL_SDF_CURRENT_DATE = 1;

  public const byte SQL_SDF_CURRENT_TIME = 2;

  public const byte SQL_SDF_CURRENT_TIMESTAMP = 4;

  public const byte SQL_FN_SYS_USERNAME = 1;

  public const byte SQL_FN_SYS_DBNAME = 2;

  public const byte SQL_FN_SYS_IFNULL = 4;

  /// <summary>
  /// Interval bits returned for SQL_TIMEDATE_ADD_INTERVALS and SQL_TIMEDATE_DIFF_INTERVALS.
  /// </summary>
  public const byte SQL_FN_TSI_FRAC_SECOND = 1;

  public const byte SQL_FN_TSI_SECOND = 2;

  public const byte SQL_FN_TSI_MINUTE = 4;

  public const byte SQL_FN_TSI_HOUR = 8;

  public const byte SQL_FN_TSI_DAY = 16;

  public const byte SQL_FN_TSI_WEEK = 32;

  public const byte SQL_FN_TSI_MONTH = 64;

  public const byte SQL_FN_TSI_QUARTER = 128;

  public const ushort SQL_FN_TSI_YEAR = 256;

  /// <summary>
  /// Cursor capability bits returned by the *_CURSOR_ATTRIBUTES1 info types, which are asked once
  /// per cursor type.
  /// </summary>
  public const byte SQL_CA1_NEXT = 1;

  public const byte SQL_CA1_ABSOLUTE = 2;

  public const byte SQL_CA1_RELATIVE = 4;

  public const byte SQL_CA1_BOOKMARK = 8;

  public const byte SQL_CA1_LOCK_NO_CHANGE = 64;

  public const byte SQL_CA1_LOCK_EXCLUSIVE = 128;

  public const ushort SQL_CA1_LOCK_UNLOCK = 256;

  public const ushort SQL_CA1_POS_POSITION = 512;

  public const ushort SQL_CA1_POS_UPDATE = 1024;

  public const ushort SQL_CA1_POS_DELETE = 2048;

  public const ushort SQL_CA1_POS_REFRESH = 4096;

  public const ushort SQL_CA1_POSITIONED_UPDATE = 8192;

  public const ushort SQL_CA1_POSITIONED_DELETE = 16384;

  public const ushort SQL_CA1_SELECT_FOR_UPDATE = 32768;

  public const uint SQL_CA1_BULK_ADD = 65536u;

  public const uint SQL_CA1_BULK_UPDATE_BY_BOOKMARK = 131072u;

  public const uint SQL_CA1_BULK_DELETE_BY_BOOKMARK = 262144u;

  public const uint SQL_CA1_BULK_FETCH_BY_BOOKMARK = 524288u;

  /// <summary>
  /// Bits returned by the *_CURSOR_ATTRIBUTES2 info types.
  /// </summary>
  public const byte SQL_CA2_READ_ONLY_CONCURRENCY = 1;

  public const byte SQL_CA2_LOCK_CONCURRENCY = 2;

  public const byte SQL_CA2_OPT_ROWVER_CONCURRENCY = 4;

  public const byte SQL_CA2_OPT_VALUES_CONCURRENCY = 8;

  public const byte SQL_CA2_SENSITIVITY_ADDITIONS = 16;

  public const byte SQL_CA2_SENSITIVITY_DELETIONS = 32;

  public const byte SQL_CA2_SENSITIVITY_UPDATES = 64;

  public const byte SQL_CA2_MAX_ROWS_SELECT = 128;

  public const ushort SQL_CA2_MAX_ROWS_INSERT = 256;

  public const ushort SQL_CA2_MAX_ROWS_DELETE = 512;

  public const ushort SQL_CA2_MAX_ROWS_UPDATE = 1024;

  public const ushort SQL_CA2_MAX_ROWS_CATALOG = 2048;

  /// <summary>
  /// Union of the five MAX_ROWS bits: 128 + 256 + 512 + 1024 + 2048 = 3968. (value &amp; 3968) ==
  /// 3968 checks that all five are set.
  /// </summary>
  public const ushort SQL_CA2_MAX_ROWS_AFFECTS_ALL = 3968;

  public const ushort SQL_CA2_CRC_EXACT = 4096;

  public const ushort SQL_CA2_CRC_APPROXIMATE = 8192;

  public const ushort SQL_CA2_SIMULATE_NON_UNIQUE = 16384;

  public const ushort SQL_CA2_SIMULATE_TRY_UNIQUE = 32768;

  public const uint SQL_CA2_SIMULATE_UNIQUE = 65536u;

  /// <summary>
  /// Conformance levels. These are plain values that rise with capability.
  /// </summary>
  public const byte SQL_OAC_NONE = 0;

  public const byte SQL_OAC_LEVEL1 = 1;

  public const byte SQL_OAC_LEVEL2 = 2;

  public const byte SQL_OSCC_NOT_COMPLIANT = 0;

  public const byte SQL_OSCC_COMPLIANT = 1;

  public const byte SQL_OSC_MINIMUM = 0;

  public const byte SQL_OSC_CORE = 1;

  public const byte SQL_OSC_EXTENDED = 2;

  public const byte SQL_CB_NULL = 0;

  public const byte SQL_CB_NON_NULL = 1;

  /// <summary>
  /// Scroll option bits for SQL_SCROLL_OPTIONS.
  /// </summary>
  public const byte SQL_SO_FORWARD_ONLY = 1;

  public const byte SQL_SO_KEYSET_DRIVEN = 2;

  public const byte SQL_SO_DYNAMIC = 4;

  public const byte SQL_SO_MIXED = 8;

  public const byte SQL_SO_STATIC = 16;

  /// <summary>
  /// Extra SQL_FETCH_DIRECTION bits. SQL_FD_FETCH_BOOKMARK is 1 &lt;&lt; (8 - 1) = 128, matching
  /// SQL_FETCH_BOOKMARK 8.
  /// </summary>
  public const byte SQL_FD_FETCH_RESUME = 64;

  public const byte SQL_FD_FETCH_BOOKMARK = 128;

  public const byte SQL_TXN_VERSIONING = 16;

  public const byte SQL_CN_NONE = 0;

  public const byte SQL_CN_DIFFERENT = 1;

  public const byte SQL_CN_ANY = 2;

  public const byte SQL_NNC_NULL = 0;

  public const byte SQL_NNC_NON_NULL = 1;

  public const byte SQL_NC_START = 2;

  public const byte SQL_NC_END = 4;

  /// <summary>
  /// File usage values. SQL_FILE_QUALIFIER and SQL_FILE_CATALOG are both 2.
  /// </summary>
  public const byte SQL_FILE_NOT_SUPPORTED = 0;

  public const byte SQL_FILE_TABLE = 1;

  public const byte SQL_FILE_QUALIFIER = 2;

  public const byte SQL_FILE_CATALOG = 2;

  /// <summary>
  /// Further SQLGetData extension bits in the same mask as SQL_GD_ANY_COLUMN and SQL_GD_ANY_ORDER.
  /// </summary>
  public const byte SQL_GD_BLOCK = 4;

  public const byte SQL_GD_BOUND = 8;

  public const byte SQL_PS_POSITIONED_DELETE = 1;

  public const byte SQL_PS_POSITIONED_UPDATE = 2;

  public const byte SQL_PS_SELECT_FOR_UPDATE = 4;

  public const byte SQL_GB_NOT_SUPPORTED = 0;

  public const byte SQL_GB_GROUP_BY_EQUALS_SELECT = 1;

  public const byte SQL_GB_GROUP_BY_CONTAINS_SELECT = 2;

  public const byte SQL_GB_NO_RELATION = 3;

  public const byte SQL_GB_COLLATE = 4;

  /// <summary>
  /// Usage bits for the schema/owner and catalog/qualifier info types. Old and new names carry the
  /// same values pair by pair.
  /// </summary>
  public const byte SQL_OU_DML_STATEMENTS = 1;

  public const byte SQL_OU_PROCEDURE_INVOCATION = 2;

  public const byte SQL_OU_TABLE_DEFINITION = 4;

  public const byte SQL_OU_INDEX_DEFINITION = 8;

  public const byte SQL_OU_PRIVILEGE_DEFINITION = 16;

  public const byte SQL_SU_DML_STATEMENTS = 1;

  public const byte SQL_SU_PROCEDURE_INVOCATION = 2;

  public const byte SQL_SU_TABLE_DEFINITION = 4;

  public const byte SQL_SU_INDEX_DEFINITION = 8;

  public const byte SQL_SU_PRIVILEGE_DEFINITION = 16;

  public const byte SQL_QU_DML_STATEMENTS = 1;

  public const byte SQL_QU_PROCEDURE_INVOCATION = 2;

  public const byte SQL_QU_TABLE_DEFINITION = 4;

  public const byte SQL_QU_INDEX_DEFINITION = 8;

  public const byte SQL_QU_PRIVILEGE_DEFINITION = 16;

  public const byte SQL_CU_DML_STATEMENTS = 1;

  public const byte SQL_CU_PROCEDURE_INVOCATION = 2;

  public const byte SQL_CU_TABLE_DEFINITION = 4;

  public const byte SQL_CU_INDEX_DEFINITION = 8;

  public const byte SQL_CU_PRIVILEGE_DEFINITION = 16;

  public const byte SQL_SQ_COMPARISON = 1;

  public const byte SQL_SQ_EXISTS = 2;

  public const byte SQL_SQ_IN = 4;

  public const byte SQL_SQ_QUANTIFIED = 8;

  public const byte SQL_SQ_CORRELATED_SUBQUERIES = 16;

  public const byte SQL_U_UNION = 1;

  public const byte SQL_U_UNION_ALL = 2;

  /// <summary>
  /// Bookmark persistence bits.
  /// </summary>
  public const byte SQL_BP_CLOSE = 1;

  public const byte SQL_BP_DELETE = 2;

  public const byte SQL_BP_DROP = 4;

  public const byte SQL_BP_TRANSACTION = 8;

  public const byte SQL_BP_UPDATE = 16;

  public const byte SQL_BP_OTHER_HSTMT = 32;

  public const byte SQL_BP_SCROLL = 64;

  /// <summary>
  /// Bits for SQL_STATIC_SENSITIVITY.
  /// </summary>
  public const byte SQL_SS_ADDITIONS = 1;

  public const byte SQL_SS_DELETIONS = 2;

  public const byte SQL_SS_UPDATES = 4;

  public const byte SQL_CV_CREATE_VIEW = 1;

  public const byte SQL_CV_CHECK_OPTION = 2;

  public const byte SQL_CV_CASCADED = 4;

  public const byte SQL_CV_LOCAL = 8;

  public const byte SQL_LCK_NO_CHANGE = 1;

  public const byte SQL_LCK_EXCLUSIVE = 2;

  public const byte SQL_LCK_UNLOCK = 4;

  /// <summary>
  /// Bits in SQL_POS_OPERATIONS. For the SQLSetPos operations further down, the bit for operation n
  /// is 1 &lt;&lt; n: POSITION 0 gives 1, REFRESH 1 gives 2, UPDATE 2 gives 4, DELETE 3 gives 8 and
  /// ADD 4 gives 16.
  /// </summary>
  public const byte SQL_POS_POSITION = 1;

  public const byte SQL_POS_REFRESH = 2;

  public const byte SQL_POS_UPDATE = 4;

  public const byte SQL_POS_DELETE = 8;

  public const byte SQL_POS_ADD = 16;

  public const byte SQL_QL_START = 1;

  public const byte SQL_QL_END = 2;

  public const byte SQL_AF_AVG = 1;

  public const byte SQL_AF_COUNT = 2;

  public const byte SQL_AF_MAX = 4;

  public const byte SQL_AF_MIN = 8;

  public const byte SQL_AF_SUM = 16;

  public const byte SQL_AF_DISTINCT = 32;

  public const byte SQL_AF_ALL = 64;

  /// <summary>
  /// SQL conformance bits, then datetime literal bits. The interval entries above 128 are typed
  /// ushort.
  /// </summary>
  public const byte SQL_SC_SQL92_ENTRY = 1;

  public const byte SQL_SC_FIPS127_2_TRANSITIONAL = 2;

  public const byte SQL_SC_SQL92_INTERMEDIATE = 4;

  public const byte SQL_SC_SQL92_FULL = 8;

  public const byte SQL_DL_SQL92_DATE = 1;

  public const byte SQL_DL_SQL92_TIME = 2;

  public const byte SQL_DL_SQL92_TIMESTAMP = 4;

  public const byte SQL_DL_SQL92_INTERVAL_YEAR = 8;

  public const byte SQL_DL_SQL92_INTERVAL_MONTH = 16;

  public const byte SQL_DL_SQL92_INTERVAL_DAY = 32;

  public const byte SQL_DL_SQL92_INTERVAL_HOUR = 64;

  public const byte SQL_DL_SQL92_INTERVAL_MINUTE = 128;

  public const ushort SQL_DL_SQL92_INTERVAL_SECOND = 256;

  public const ushort SQL_DL_SQL92_INTERVAL_YEAR_TO_MONTH = 512;

  public const ushort SQL_DL_SQL92_INTERVAL_DAY_TO_HOUR = 1024;

  public const ushort SQL_DL_SQL92_INTERVAL_DAY_TO_MINUTE = 2048;

  public const ushort SQL_DL_SQL92_INTERVAL_DAY_TO_SECOND = 4096;

  public const ushort SQL_DL_SQL92_INTERVAL_HOUR_TO_MINUTE = 8192;

  public const ushort SQL_DL_SQL92_INTERVAL_HOUR_TO_SECOND = 16384;

  public const ushort SQL_DL_SQL92_INTERVAL_MINUTE_TO_SECOND = 32768;

  public const byte SQL_CL_START = 1;

  public const byte SQL_CL_END = 2;

  /// <summary>
  /// Batch support values for the batch row count and batch support info types.
  /// </summary>
  public const byte SQL_BRC_PROCEDURES = 1;

  public const byte SQL_BRC_EXPLICIT = 2;

  public const byte SQL_BRC_ROLLED_UP = 4;

  public const byte SQL_BS_SELECT_EXPLICIT = 1;

  public const byte SQL_BS_ROW_COUNT_EXPLICIT = 2;

  public const byte SQL_BS_SELECT_PROC = 4;

  public const byte SQL_BS_ROW_COUNT_PROC = 8;

  public const byte SQL_PARC_BATCH = 1;

  public const byte SQL_PARC_NO_BATCH = 2;

  public const byte SQL_PAS_BATCH = 1;

  public const byte SQL_PAS_NO_BATCH = 2;

  public const byte SQL_PAS_NO_SELECT = 3;

  /// <summary>
  /// Index keyword values. SQL_IK_ALL (3) is the union of ASC 1 and DESC 2.
  /// </summary>
  public const byte SQL_IK_NONE = 0;

  public const byte SQL_IK_ASC = 1;

  public const byte SQL_IK_DESC = 2;

  public const byte SQL_IK_ALL = 3;

  /// <summary>
  /// Information schema view bits.
  /// </summary>
  public const byte SQL_ISV_ASSERTIONS = 1;

  public const byte SQL_ISV_CHARACTER_SETS = 2;

  public const byte SQL_ISV_CHECK_CONSTRAINTS = 4;

  public const byte SQL_ISV_COLLATIONS = 8;

  public const byte SQL_ISV_COLUMN_DOMAIN_USAGE = 16;

  public const byte SQL_ISV_COLUMN_PRIVILEGES = 32;

  public const byte SQL_ISV_COLUMNS = 64;

  public const byte SQL_ISV_CONSTRAINT_COLUMN_USAGE = 128;

  public const ushort SQL_ISV_CONSTRAINT_TABLE_USAGE = 256;

  public const ushort SQL_ISV_DOMAIN_CONSTRAINTS = 512;

  public const ushort SQL_ISV_DOMAINS = 1024;

  public const ushort SQL_ISV_KEY_COLUMN_USAGE = 2048;

  public const ushort SQL_ISV_REFERENTIAL_CONSTRAINTS = 4096;

  public const ushort SQL_ISV_SCHEMATA = 8192;

  public const ushort SQL_ISV_SQL_LANGUAGES = 16384;

  public const ushort SQL_ISV_TABLE_CONSTRAINTS = 32768;

  public const uint SQL_ISV_TABLE_PRIVILEGES = 65536u;

  public const uint SQL_ISV_TABLES = 131072u;

  public const uint SQL_ISV_TRANSLATIONS = 262144u;

  public const uint SQL_ISV_USAGE_PRIVILEGES = 524288u;

  public const uint SQL_ISV_VIEW_COLUMN_USAGE = 1048576u;

  public const uint SQL_ISV_VIEW_TABLE_USAGE = 2097152u;

  public const uint SQL_ISV_VIEWS = 4194304u;

  /// <summary>
  /// DDL capability bits, one group per info type from SQL_ALTER_DOMAIN through SQL_DROP_VIEW.
  /// </summary>
  public const byte SQL_AD_CONSTRAINT_NAME_DEFINITION = 1;

  public const byte SQL_AD_ADD_DOMAIN_CONSTRAINT = 2;

  public const byte SQL_AD_DROP_DOMAIN_CONSTRAINT = 4;

  public const byte SQL_AD_ADD_DOMAIN_DEFAULT = 8;

  public const byte SQL_AD_DROP_DOMAIN_DEFAULT = 16;

  public const byte SQL_AD_ADD_CONSTRAINT_INITIALLY_DEFERRED = 32;

  public const byte SQL_AD_ADD_CONSTRAINT_INITIALLY_IMMEDIATE = 64;

  public const byte SQL_AD_ADD_CONSTRAINT_DEFERRABLE = 128;

  public const ushort SQL_AD_ADD_CONSTRAINT_NON_DEFERRABLE = 256;

  public const byte SQL_CS_CREATE_SCHEMA = 1;

  public const byte SQL_CS_AUTHORIZATION = 2;

  public const byte SQL_CS_DEFAULT_CHARACTER_SET = 4;

  public const byte SQL_CTR_CREATE_TRANSLATION = 1;

  public const byte SQL_CA_CREATE_ASSERTION = 1;

  public const byte SQL_CA_CONSTRAINT_INITIALLY_DEFERRED = 16;

  public const byte SQL_CA_CONSTRAINT_INITIALLY_IMMEDIATE = 32;

  public const byte SQL_CA_CONSTRAINT_DEFERRABLE = 64;

  public const byte SQL_CA_CONSTRAINT_NON_DEFERRABLE = 128;

  public const byte SQL_CCS_CREATE_CHARACTER_SET = 1;

  public const byte SQL_CCS_COLLATE_CLAUSE = 2;

  public const byte SQL_CCS_LIMITED_COLLATION = 4;

  public const byte SQL_CCOL_CREATE_COLLATION = 1;

  public const byte SQL_CDO_CREATE_DOMAIN = 1;

  public const byte SQL_CDO_DEFAULT = 2;

  public const byte SQL_CDO_CONSTRAINT = 4;

  public const byte SQL_CDO_COLLATION = 8;

  public const byte SQL_CDO_CONSTRAINT_NAME_DEFINITION = 16;

  public const byte SQL_CDO_CONSTRAINT_INITIALLY_DEFERRED = 32;

  public const byte SQL_CDO_CONSTRAINT_INITIALLY_IMMEDIATE = 64;

  public const byte SQL_CDO_CONSTRAINT_DEFERRABLE = 128;

  public const ushort SQL_CDO_CONSTRAINT_NON_DEFERRABLE = 256;

  public const byte SQL_CT_CREATE_TABLE = 1;

  public const byte SQL_CT_COMMIT_PRESERVE = 2;

  public const byte SQL_CT_COMMIT_DELETE = 4;

  public const byte SQL_CT_GLOBAL_TEMPORARY = 8;

  public const byte SQL_CT_LOCAL_TEMPORARY = 16;

  public const byte SQL_CT_CONSTRAINT_INITIALLY_DEFERRED = 32;

  public const byte SQL_CT_CONSTRAINT_INITIALLY_IMMEDIATE = 64;

  public const byte SQL_CT_CONSTRAINT_DEFERRABLE = 128;

  public const ushort SQL_CT_CONSTRAINT_NON_DEFERRABLE = 256;

  public const ushort SQL_CT_COLUMN_CONSTRAINT = 512;

  public const ushort SQL_CT_COLUMN_DEFAULT = 1024;

  public const ushort SQL_CT_COLUMN_COLLATION = 2048;

  public const ushort SQL_CT_TABLE_CONSTRAINT = 4096;

  public const ushort SQL_CT_CONSTRAINT_NAME_DEFINITION = 8192;

  public const byte SQL_DI_CREATE_INDEX = 1;

  public const byte SQL_DI_DROP_INDEX = 2;

  public const byte SQL_DC_DROP_COLLATION = 1;

  public const byte SQL_DD_DROP_DOMAIN = 1;

  public const byte SQL_DD_RESTRICT = 2;

  public const byte SQL_DD_CASCADE = 4;

  public const byte SQL_DS_DROP_SCHEMA = 1;

  public const byte SQL_DS_RESTRICT = 2;

  public const byte SQL_DS_CASCADE = 4;

  public const byte SQL_DCS_DROP_CHARACTER_SET = 1;

  public const byte SQL_DA_DROP_ASSERTION = 1;

  public const byte SQL_DT_DROP_TABLE = 1;

  public const byte SQL_DT_RESTRICT = 2;

  public const byte SQL_DT_CASCADE = 4;

  public const byte SQL_DTR_DROP_TRANSLATION = 1;

  public const byte SQL_DV_DROP_VIEW = 1;

  public const byte SQL_DV_RESTRICT = 2;

  public const byte SQL_DV_CASCADE = 4;

  public const byte SQL_IS_INSERT_LITERALS = 1;

  public const byte SQL_IS_INSERT_SEARCHED = 2;

  public const byte SQL_IS_SELECT_INTO = 4;

  /// <summary>
  /// Interface conformance levels. These are plain values, not bits.
  /// </summary>
  public const byte SQL_OIC_CORE = 1;

  public const byte SQL_OIC_LEVEL1 = 2;

  public const byte SQL_OIC_LEVEL2 = 3;

  /// <summary>
  /// SQL92 capability bits, one group per SQL_SQL92_* info type.
  /// </summary>
  public const byte SQL_SFKD_CASCADE = 1;

  public const byte SQL_SFKD_NO_ACTION = 2;

  public const byte SQL_SFKD_SET_DEFAULT = 4;

  public const byte SQL_SFKD_SET_NULL = 8;

  public const byte SQL_SFKU_CASCADE = 1;

  public const byte SQL_SFKU_NO_ACTION = 2;

  public const byte SQL_SFKU_SET_DEFAULT = 4;

  public const byte SQL_SFKU_SET_NULL = 8;

  public const byte SQL_SG_USAGE_ON_DOMAIN = 1;

  public const byte SQL_SG_USAGE_ON_CHARACTER_SET = 2;

  public const byte SQL_SG_USAGE_ON_COLLATION = 4;

  public const byte SQL_SG_USAGE_ON_TRANSLATION = 8;

  public const byte SQL_SG_WITH_GRANT_OPTION = 16;

  public const byte SQL_SG_DELETE_TABLE = 32;

  public const byte SQL_SG_INSERT_TABLE = 64;

  public const byte SQL_SG_INSERT_COLUMN = 128;

  public const ushort SQL_SG_REFERENCES_TABLE = 256;

  public const ushort SQL_SG_REFERENCES_COLUMN = 512;

  public const ushort SQL_SG_SELECT_TABLE = 1024;

  public const ushort SQL_SG_UPDATE_TABLE = 2048;

  public const ushort SQL_SG_UPDATE_COLUMN = 4096;

  public const byte SQL_SP_EXISTS = 1;

  public const byte SQL_SP_ISNOTNULL = 2;

  public const byte SQL_SP_ISNULL = 4;

  public const byte SQL_SP_MATCH_FULL = 8;

  public const byte SQL_SP_MATCH_PARTIAL = 16;

  public const byte SQL_SP_MATCH_UNIQUE_FULL = 32;

  public const byte SQL_SP_MATCH_UNIQUE_PARTIAL = 64;

  public const byte SQL_SP_OVERLAPS = 128;

  public const ushort SQL_SP_UNIQUE = 256;

  public const ushort SQL_SP_LIKE = 512;

  public const ushort SQL_SP_IN = 1024;

  public const ushort SQL_SP_BETWEEN = 2048;

  public const ushort SQL_SP_COMPARISON = 4096;

  public const ushort SQL_SP_QUANTIFIED_COMPARISON = 8192;

  public const byte SQL_SRJO_CORRESPONDING_CLAUSE = 1;

  public const byte SQL_SRJO_CROSS_JOIN = 2;

  public const byte SQL_SRJO_EXCEPT_JOIN = 4;

  public const byte SQL_SRJO_FULL_OUTER_JOIN = 8;

  public const byte SQL_SRJO_INNER_JOIN = 16;

  public const byte SQL_SRJO_INTERSECT_JOIN = 32;

  public const byte SQL_SRJO_LEFT_OUTER_JOIN = 64;

  public const byte SQL_SRJO_NATURAL_JOIN = 128;

  public const ushort SQL_SRJO_RIGHT_OUTER_JOIN = 256;

  public const ushort SQL_SRJO_UNION_JOIN = 512;

  public const byte SQL_SR_USAGE_ON_DOMAIN = 1;

  public const byte SQL_SR_USAGE_ON_CHARACTER_SET = 2;

  public const byte SQL_SR_USAGE_ON_COLLATION = 4;

  public const byte SQL_SR_USAGE_ON_TRANSLATION = 8;

  public const byte SQL_SR_GRANT_OPTION_FOR = 16;

  public const byte SQL_SR_CASCADE = 32;

  public const byte SQL_SR_RESTRICT = 64;

  public const byte SQL_SR_DELETE_TABLE = 128;

  public const ushort SQL_SR_INSERT_TABLE = 256;

  public const ushort SQL_SR_INSERT_COLUMN = 512;

  public const ushort SQL_SR_REFERENCES_TABLE = 1024;

  public const ushort SQL_SR_REFERENCES_COLUMN = 2048;

  public const ushort SQL_SR_SELECT_TABLE = 4096;

  public const ushort SQL_SR_UPDATE_TABLE = 8192;

  public const ushort SQL_SR_UPDATE_COLUMN = 16384;

  public const byte SQL_SRVC_VALUE_EXPRESSION = 1;

  public const byte SQL_SRVC_NULL = 2;

  public const byte SQL_SRVC_DEFAULT = 4;

  public const byte SQL_SRVC_ROW_SUBQUERY = 8;

  public const byte SQL_SVE_CASE = 1;

  public const byte SQL_SVE_CAST = 2;

  public const byte SQL_SVE_COALESCE = 4;

  public const byte SQL_SVE_NULLIF = 8;

  public const byte SQL_SCC_XOPEN_CLI_VERSION1 = 1;

  public const byte SQL_SCC_ISO92_CLI = 2;

  public const byte SQL_US_UNION = 1;

  public const byte SQL_US_UNION_ALL = 2;

  /// <summary>
  /// Bits for SQL_DTC_TRANSITION_COST.
  /// </summary>
  public const byte SQL_DTC_ENLIST_EXPENSIVE = 1;

  public const byte SQL_DTC_UNENLIST_EXPENSIVE = 2;

  /// <summary>
  /// Directions for SQLDataSources that limit the listing to user (31) or system (32) data sources,
  /// used in place of SQL_FETCH_FIRST.
  /// </summary>
  public const byte SQL_FETCH_FIRST_USER = 31;

  public const byte SQL_FETCH_FIRST_SYSTEM = 32;

  /// <summary>
  /// Row 0 in SQLSetPos applies the operation to every row of the rowset.
  /// </summary>
  public const byte SQL_ENTIRE_ROWSET = 0;

  public const byte SQL_POSITION = 0;

  public const byte SQL_REFRESH = 1;

  public const byte SQL_UPDATE = 2;

  public const byte SQL_DELETE = 3;

  public const byte SQL_ADD = 4;

  /// <summary>
  /// The highest SQLSetPos operation, SQL_ADD 4. The bookmark operations 5-7 are for
  /// SQLBulkOperations.
  /// </summary>
  public const byte SQL_SETPOS_MAX_OPTION_VALUE = 4;

  public const byte SQL_UPDATE_BY_BOOKMARK = 5;

  public const byte SQL_DELETE_BY_BOOKMARK = 6;

  public const byte SQL_FETCH_BY_BOOKMARK = 7;

  /// <summary>
  /// Lock types for SQLSetPos. SQL_SETPOS_MAX_LOCK_VALUE is the last of them, 2.
  /// </summary>
  public const byte SQL_LOCK_NO_CHANGE = 0;

  public const byte SQL_LOCK_EXCLUSIVE = 1;

  public const byte SQL_LOCK_UNLOCK = 2;

  public const byte SQL_SETPOS_MAX_LOCK_VALUE = 2;

  /// <summary>
  /// Identifier types and pseudo-column values for SQLSpecialColumns. SQL_PC_NOT_PSEUDO equals
  /// SQL_PC_NON_PSEUDO.
  /// </summary>
  public const byte SQL_BEST_ROWID = 1;

  public const byte SQL_ROWVER = 2;

  public const byte SQL_PC_NOT_PSEUDO = 1;

  /// <summary>
  /// Accuracy argument of SQLStatistics, and the TYPE value (0) of the row that holds table-wide
  /// statistics.
  /// </summary>
  public const byte SQL_QUICK = 0;

  public const byte SQL_ENSURE = 1;

  public const byte SQL_TABLE_STAT = 0;

  /// <summary>
  /// The search-pattern wildcard that matches any sequence of characters, under three names for the
  /// catalog, schema and table-type arguments.
  /// </summary>
  public const char SQL_ALL_CATALOGS = '%';

  public const char SQL_ALL_SCHEMAS = '%';

  public const char SQL_ALL_TABLE_TYPES = '%';

  /// <summary>
  /// Completion modes for SQLDriverConnect. SQL_DRIVER_NOPROMPT (0) never shows a dialog and fails
  /// if the connection string is incomplete.
  /// </summary>
  public const byte SQL_DRIVER_NOPROMPT = 0;

  public const byte SQL_DRIVER_COMPLETE = 1;

  public const byte SQL_DRIVER_PROMPT = 2;

  public const byte SQL_DRIVER_COMPLETE_REQUIRED = 3;

  public const byte SQL_FETCH_BOOKMARK = 8;

  /// <summary>
  /// Values in the row status array. SQL_ROW_PROCEED and SQL_ROW_IGNORE are values for the row
  /// operation array.
  /// </summary>
  public const byte SQL_ROW_SUCCESS = 0;

  public const byte SQL_ROW_DELETED = 1;

  public const byte SQL_ROW_UPDATED = 2;

  public const byte SQL_ROW_NOROW = 3;

  public const byte SQL_ROW_ADDED = 4;

  public const byte SQL_ROW_ERROR = 5;

  public const byte SQL_ROW_SUCCESS_WITH_INFO = 6;

  public const byte SQL_ROW_PROCEED = 0;

  public const byte SQL_ROW_IGNORE = 1;

  /// <summary>
  /// Values in the parameter status array, then the parameter operation values.
  /// </summary>
  public const byte SQL_PARAM_SUCCESS = 0;

  public const byte SQL_PARAM_SUCCESS_WITH_INFO = 6;

  public const byte SQL_PARAM_ERROR = 5;

  public const byte SQL_PARAM_UNUSED = 7;

  public const byte SQL_PARAM_DIAG_UNAVAILABLE = 1;

  public const byte SQL_PARAM_PROCEED = 0;

  public const byte SQL_PARAM_IGNORE = 1;

  /// <summary>
  /// Referential actions reported in the update and delete rules of SQLForeignKeys, and
  /// deferrability values 5-7.
  /// </summary>
  public const byte SQL_CASCADE = 0;

  public const byte SQL_RESTRICT = 1;

  public const byte SQL_SET_NULL = 2;

  public const byte SQL_NO_ACTION = 3;

  public const byte SQL_SET_DEFAULT = 4;

  public const byte SQL_INITIALLY_DEFERRED = 5;

  public const byte SQL_INITIALLY_IMMEDIATE = 6;

  public const byte SQL_NOT_DEFERRABLE = 7;

  /// <summary>
  /// Values of PROCEDURE_TYPE in SQLProcedures results.
  /// </summary>
  public const byte SQL_PT_UNKNOWN = 0;

  public const byte SQL_PT_PROCEDURE = 1;

  public const byte SQL_PT_FUNCTION = 2;
  /// <summary>
  /// Shared client instance. It is null until GetODBCCli first creates it and is set back to null
  /// by InitializeState.
  /// </summary>
  internal static TODBCCli ODBCCli;

  /// <summary>
  /// Critical section that guards creation of ODBCCli. GetODBCCli also passes it to the TODBCCli
  /// constructor, so the instance works with the same lock. InitializeState creates it and
  /// Finalization frees it.
  /// </summary>
  internal static TCriticalSection LockODBCCli;

  /// <summary>
  /// Runs before the first call to a method of ODBCCallUni or the first access to ODBCCli or
  /// LockODBCCli. Reading a const does not trigger it, because constants are compiled into the
  /// caller. The RunClassConstructor calls make the static constructors of the listed units run
  /// first, in this order, so whatever they set up exists before this type's state is built.
  /// </summary>
  static ODBCCallUni() {
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCErrorUni).TypeHandle);
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallCLRUni).TypeHandle);
   // Registered before InitializeState runs. Finalization frees LockODBCCli, which InitializeState
   // creates on the next line.
   Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
   InitializeState();
  }

  /// <summary>
  /// Encodes a data-at-execution length as -100 - Length. Length 50 gives -150, and Length 0 gives
  /// -100, equal to SQL_LEN_DATA_AT_EXEC_OFFSET. For any nonnegative Length small enough not to
  /// overflow, the result is at most -100, which keeps it apart from SQL_NULL_DATA -1,
  /// SQL_DATA_AT_EXEC -2 and SQL_NTS -3.
  /// </summary>
  public static int SQL_LEN_DATA_AT_EXEC(int Length) {
   int a = -Length + -100;
   return a;
  }

  public static TODBCCli GetODBCCli() {
   // The lock is entered before the null test so that two threads cannot both see null and each
   // build an instance. If the TODBCCli constructor throws, the finally still releases the lock,
   // ODBCCli stays null, and the next call tries again.
   LockODBCCli.Enter();
   try {
    if (ODBCCli == null) {
     ODBCCli = new TODBCCli(LockODBCCli);
    }
   } finally {
    LockODBCCli.Leave();
   }
   // Read after Leave. This method assigns the field only while it is null, so every call after
   // the first returns the same instance until InitializeState clears it.
   TODBCCli a = ODBCCli;
   return a;
  }

  /// <summary>
  /// Returns false only for 0 (SQL_SUCCESS) and 1 (SQL_SUCCESS_WITH_INFO). Every other code gives
  /// true: -1 and -2, but also 2, 99 and 100. A fetch past the last row, which returns SQL_NO_DATA
  /// 100, therefore also counts as an error here.
  /// </summary>
  public static bool IsODBCError(short ReturnCode) {
   int b;
   if (ReturnCode == 0 || ReturnCode == 1) {
    b = 0;
   } else {
    b = 1;
   }
   bool a = b != 0;
   return a;
  }

  /// <summary>
  /// Copies a null-terminated UTF-16 string from native memory with Marshal.PtrToStringUni. The
  /// copy stops at the first zero character, and a zero pointer yields null rather than a string. P
  /// must point to a buffer that ends with a terminator.
  /// </summary>
  public static string PtrToXString(nint P) {
   string a = System.Runtime.InteropServices.Marshal.PtrToStringUni(P);
   return a;
  }

  /// <summary>
  /// Registered by the static constructor to free LockODBCCli at shutdown. GetODBCCli enters that
  /// lock, so it belongs to code that runs before this.
  /// </summary>
  public static void Finalization() {
   try {
    LockODBCCli.Free();
   } finally {
   }
  }

  /// <summary>
  /// Resets shared state to a fresh lock and no cached client. Called from the static constructor.
  /// A second call would replace the lock and drop the reference to any TODBCCli built earlier,
  /// which still holds the old lock.
  /// </summary>
  public static void InitializeState() {
   LockODBCCli = new TCriticalSection();
   ODBCCli = null;
  }

  /// <summary>
  /// Private nested type with no methods. Its fields place the ODBC handle types, the date/time,
  /// interval and numeric structure types, and one delegate type per ODBC function side by side.
  /// </summary>
  private class OdbcApiTable
  {
   /// <summary>
   /// Handle fields: a generic handle plus one for each kind named by SQL_HANDLE_ENV, DBC, STMT and
   /// DESC, all pointer-sized integers.
   /// </summary>
   private nint TSQLHandle;

   private nint TSQLHEnv;

   private nint TSQLHDbc;

   private nint TSQLHStmt;

   private nint TSQLHDesc;

   /// <summary>
   /// Each date/time and interval structure type appears twice, under its own type name and under
   /// an uppercase alias name of the same type.
   /// </summary>
   private TSQLDateStruct TSQLDateStruct;

   private TSQLDateStruct SQL_DATE_STRUCT;

   private TSQLTimeStruct TSQLTimeStruct;

   private TSQLTimeStruct SQL_TIME_STRUCT;

   private TSQLTimeStampStruct TSQLTimeStampStruct;

   private TSQLTimeStampStruct SQL_TIMESTAMP_STRUCT;

   private TSQLYearMonth TSQLYearMonth;

   private TSQLYearMonth SQL_YEAR_MONTH;

   private TSQLDaySecond TSQLDaySecond;

   private TSQLDaySecond SQL_DAY_SECOND;

   private SQLInterval SQLInterval;

   private TSQLInterval TSQLInterval;

   private TSQLNumericStruct TSQLNumericStruct;

   /// <summary>
   /// Function delegate fields. Some native calls have variants suffixed Str, Int or Ptr, such as
   /// _SQLColAttributeStr and _SQLColAttributeInt, giving one typed signature for each kind of
   /// value that a single native function exchanges.
   /// </summary>
   private _SQLAllocHandle _SQLAllocHandle;

   private _SQLBindCol _SQLBindCol;

   private _SQLBindParam _SQLBindParam;

   private _SQLCancel _SQLCancel;

   private _SQLCloseCursor _SQLCloseCursor;

   private _SQLColAttributeStr _SQLColAttributeStr;

   private _SQLColAttributeInt _SQLColAttributeInt;

   private _SQLColumns _SQLColumns;

   private _SQLConnect _SQLConnect;

   private _SQLCopyDesc _SQLCopyDesc;

   private _SQLDataSources _SQLDataSources;

   private _SQLDescribeCol _SQLDescribeCol;

   private _SQLDisconnect _SQLDisconnect;

   private _SQLEndTran _SQLEndTran;

   private _SQLExecDirect _SQLExecDirect;

   private _SQLExecute _SQLExecute;

   private _SQLFetch _SQLFetch;

   private _SQLFetchScroll _SQLFetchScroll;

   private _SQLFreeHandle _SQLFreeHandle;

   private _SQLGetConnectAttrInt _SQLGetConnectAttrInt;

   private _SQLGetConnectAttrStr _SQLGetConnectAttrStr;

   private _SQLGetConnectOption _SQLGetConnectOption;

   private _SQLGetCursorName _SQLGetCursorName;

   private _SQLGetData _SQLGetData;

   private _SQLGetDescFieldPtr _SQLGetDescFieldPtr;

   private _SQLGetDescFieldInt _SQLGetDescFieldInt;

   private _SQLGetDescFieldStr _SQLGetDescFieldStr;

   private _SQLGetDescRec _SQLGetDescRec;

   private _SQLGetDiagField _SQLGetDiagField;

   private _SQLGetDiagRec _SQLGetDiagRec;

   private _SQLGetEnvAttr _SQLGetEnvAttr;

   private _SQLGetFunctions _SQLGetFunctions;

   private _SQLGetInfoInt _SQLGetInfoInt;

   private _SQLGetInfoStr _SQLGetInfoStr;

   private _SQLGetStmtAttrPtr _SQLGetStmtAttrPtr;

   private _SQLGetStmtOption _SQLGetStmtOption;

   private _SQLGetTypeInfo _SQLGetTypeInfo;

   private _SQLNumResultCols _SQLNumResultCols;

   private _SQLParamData _SQLParamData;

   private _SQLPrepare _SQLPrepare;

   private _SQLPutData _SQLPutData;

   private _SQLRowCount _SQLRowCount;

   private _SQLSetConnectAttrInt _SQLSetConnectAttrInt;

   private _SQLSetConnectAttrStr _SQLSetConnectAttrStr;

   private _SQLSetConnectOption _SQLSetConnectOption;

   private _SQLSetCursorName _SQLSetCursorName;

   private _SQLSetDescFieldPtr _SQLSetDescFieldPtr;

   private _SQLSetDescFieldInt _SQLSetDescFieldInt;

   private _SQLSetDescRec _SQLSetDescRec;

   private _SQLSetEnvAttrInt _SQLSetEnvAttrInt;

   private _SQLSetParam _SQLSetParam;

   private _SQLSetStmtAttrPtr _SQLSetStmtAttrPtr;

   private _SQLSetStmtAttrInt _SQLSetStmtAttrInt;

   private _SQLSetStmtAttrStr _SQLSetStmtAttrStr;

   private _SQLSetStmtOption _SQLSetStmtOption;

   private _SQLSpecialColumns _SQLSpecialColumns;

   private _SQLStatistics _SQLStatistics;

   private _SQLTables _SQLTables;

   private _SQLTransact _SQLTransact;

   /// <summary>
   /// Character buffer for an SQLSTATE, which is SQL_SQLSTATE_SIZE (5) characters long.
   /// </summary>
   private char[] TSQLState;

   /// <summary>
   /// Delegates for the ODBC 2 extension calls, whose ids are among the SQL_API_* values 24 through
   /// 73.
   /// </summary>
   private _SQLDriverConnect _SQLDriverConnect;

   private _SQLBrowseConnect _SQLBrowseConnect;

   private _SQLBulkOperations _SQLBulkOperations;

   private _SQLColAttributes _SQLColAttributes;

   private _SQLColumnPrivileges _SQLColumnPrivileges;

   private _SQLDescribeParam _SQLDescribeParam;

   private _SQLExtendedFetch _SQLExtendedFetch;

   private _SQLForeignKeys _SQLForeignKeys;

   private _SQLMoreResults _SQLMoreResults;

   private _SQLNativeSQL _SQLNativeSQL;

   private _SQLNumParams _SQLNumParams;

   private _SQLParamOptions _SQLParamOptions;

   private _SQLPrimaryKeys _SQLPrimaryKeys;

   private _SQLProcedureColumns _SQLProcedureColumns;

   private _SQLProcedures _SQLProcedures;

   private _SQLSetPos _SQLSetPos;

   private _SQLTablePrivileges _SQLTablePrivileges;

   private _SQLDrivers _SQLDrivers;

   private _SQLBindParameter _SQLBindParameter;

   /// <summary>
   /// Field of the client type. The shared client instance itself lives in ODBCCallUni.ODBCCli.
   /// </summary>
   private TODBCCli TODBCCli;
  }
 }
}
