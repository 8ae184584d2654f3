/*
 * Holds the numeric constants of the MySQL client/server protocol and a few static helpers built
 * on them. The constants cover column flag bits, client capability bits, server status bits,
 * column type codes and client and server error numbers. DecodeVersion splits a dotted version
 * string into three integers. MySqlFieldInfo builds a column description record and uses
 * IsNumField to add NUM_FLAG to its Flags, and the Is* predicates later test single bits of that
 * Flags value. DateTimeToMYSQL_TIME converts a TDateTime into the protocol's MYSQL_TIME record.
 * The static constructor initializes the units this code depends on, registers an exit procedure
 * and verifies the size of a native struct.
 */
namespace Devart.MyDac.Units {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    /// <summary>
    /// Every member shown is static, so the class is never instantiated and works as a container
    /// for protocol constants and helpers.
    /// </summary>
    public sealed class MyCallUni {
        public const string LOCAL_HOST = "localhost";
        public const char LOCAL_HOST_NAMEDPIPE = '.';
        /// <summary>
        /// 365 * 24 * 60 * 60 evaluates to 31,536,000, which fits in a uint.
        /// </summary>
        public const uint CLIENT_NET_READ_TIMEOUT = 365 * 24 * 60 * 60;
        /// <summary>
        /// Column flag bits. Each one is a distinct power of two so several can be ORed into one
        /// Flags value. Bits up to 128 fit in a byte, 256 through 32768 need a ushort, and 65536
        /// needs a uint.
        /// </summary>
        public const byte NOT_NULL_FLAG = 1;
        public const byte PRI_KEY_FLAG = 2;
        public const byte UNIQUE_KEY_FLAG = 4;
        public const byte MULTIPLE_KEY_FLAG = 8;
        public const byte BLOB_FLAG = 16;
        public const byte UNSIGNED_FLAG = 32;
        public const byte ZEROFILL_FLAG = 64;
        public const byte BINARY_FLAG = 128;
        public const ushort ENUM_FLAG = 256;
        public const ushort AUTO_INCREMENT_FLAG = 512;
        public const ushort TIMESTAMP_FLAG = 1024;
        public const ushort SET_FLAG = 2048;
        /// <summary>
        /// MySqlFieldInfo ORs this bit into Flags whenever IsNumField accepts the column.
        /// </summary>
        public const ushort NUM_FLAG = 32768;
        public const ushort PART_KEY_FLAG = 16384;
        public const ushort GROUP_FLAG = 32768;
        public const uint UNIQUE_FLAG = 65536;
        /// <summary>
        /// Client capability bits, each a separate power of two, used to build the capability mask
        /// below.
        /// </summary>
        public const byte CLIENT_LONG_PASSWORD = 1;
        public const byte CLIENT_FOUND_ROWS = 2;
        public const byte CLIENT_LONG_FLAG = 4;
        public const byte CLIENT_CONNECT_WITH_DB = 8;
        public const byte CLIENT_NO_SCHEMA = 16;
        public const byte CLIENT_COMPRESS = 32;
        public const byte CLIENT_ODBC = 64;
        public const byte CLIENT_LOCAL_FILES = 128;
        public const ushort CLIENT_IGNORE_SPACE = 256;
        public const ushort CLIENT_PROTOCOL_41 = 512;
        public const ushort CLIENT_INTERACTIVE = 1024;
        public const ushort CLIENT_SSL = 2048;
        public const ushort CLIENT_IGNORE_SIGPIPE = 4096;
        public const ushort CLIENT_TRANSACTIONS = 8192;
        public const ushort CLIENT_RESERVED = 16384;
        public const ushort CLIENT_SECURE_CONNECTION = 32768;
        public const uint CLIENT_MULTI_STATEMENTS = 65536;
        public const uint CLIENT_MULTI_RESULTS = 131072;
        /// <summary>
        /// The listed flags are distinct single bits, so adding them gives the same result as ORing
        /// them: 1+4+128+512+8192+32768+65536+131072 = 238213. If a flag already in the sum were
        /// added a second time, the addition would carry into a different bit and change the mask.
        /// </summary>
        public const uint CLIENT_CAPABILITIES = (uint)(CLIENT_LONG_PASSWORD + CLIENT_LONG_FLAG + CLIENT_LOCAL_FILES +
            CLIENT_PROTOCOL_41 + CLIENT_TRANSACTIONS + CLIENT_SECURE_CONNECTION + CLIENT_MULTI_STATEMENTS + CLIENT_MULTI_RESULTS);
        /// <summary>
        /// Server status bits, tested against a status value one bit at a time.
        /// </summary>
        public const byte SERVER_STATUS_IN_TRANS = 1;
        public const byte SERVER_STATUS_AUTOCOMMIT = 2;
        public const byte SERVER_STATUS_MORE_RESULTS = 4;
        public const byte SERVER_MORE_RESULTS_EXISTS = 8;
        public const byte SERVER_QUERY_NO_GOOD_INDEX_USED = 16;
        public const byte SERVER_QUERY_NO_INDEX_USED = 32;
        public const byte MYSQL_ERRMSG_SIZE = 200;
        public const byte NET_READ_TIMEOUT = 30;
        public const byte NET_WRITE_TIMEOUT = 60;
        /// <summary>
        /// 8 * 60 * 60 evaluates to 28800.
        /// </summary>
        public const ushort NET_WAIT_TIMEOUT = 8 * 60 * 60;
        /// <summary>
        /// ~0u sets every bit, giving 4294967295, the largest uint. Because the field is static
        /// rather than const, it can be reassigned at run time.
        /// </summary>
        public static uint packet_error = unchecked(((uint)(~0u)));
        /// <summary>
        /// Column type codes. They run contiguously from 0 to 16 and then from 246 to 255, so each
        /// fits in a byte. IsNumField relies on the order of the low range: every code from DECIMAL
        /// (0) through INT24 (9) counts as numeric unless the TIMESTAMP exception applies.
        /// </summary>
        public const byte MYSQL_TYPE_DECIMAL = 0;
        public const byte MYSQL_TYPE_TINY = 1;
        public const byte MYSQL_TYPE_SHORT = 2;
        public const byte MYSQL_TYPE_LONG = 3;
        public const byte MYSQL_TYPE_FLOAT = 4;
        public const byte MYSQL_TYPE_DOUBLE = 5;
        public const byte MYSQL_TYPE_NULL = 6;
        public const byte MYSQL_TYPE_TIMESTAMP = 7;
        public const byte MYSQL_TYPE_LONGLONG = 8;
        public const byte MYSQL_TYPE_INT24 = 9;
        public const byte MYSQL_TYPE_DATE = 10;
        public const byte MYSQL_TYPE_TIME = 11;
        public const byte MYSQL_TYPE_DATETIME = 12;
        public const byte MYSQL_TYPE_YEAR = 13;
        public const byte MYSQL_TYPE_NEWDATE = 14;
        public const byte MYSQL_TYPE_VARCHAR = 15;
        public const byte MYSQL_TYPE_BIT = 16;
        public const byte MYSQL_TYPE_NEWDECIMAL = 246;
        public const byte MYSQL_TYPE_ENUM = 247;
        public const byte MYSQL_TYPE_SET = 248;
        public const byte MYSQL_TYPE_TINY_BLOB = 249;
        public const byte MYSQL_TYPE_MEDIUM_BLOB = 250;
        public const byte MYSQL_TYPE_LONG_BLOB = 251;
        public const byte MYSQL_TYPE_BLOB = 252;
        public const byte MYSQL_TYPE_VAR_STRING = 253;
        public const byte MYSQL_TYPE_STRING = 254;
        public const byte MYSQL_TYPE_GEOMETRY = 255;
        /// <summary>
        /// FIELD_TYPE_* names alias the MYSQL_TYPE_* codes value for value, so code can use either
        /// spelling.
        /// </summary>
        public const byte FIELD_TYPE_DECIMAL = MYSQL_TYPE_DECIMAL;
        public const byte FIELD_TYPE_TINY = MYSQL_TYPE_TINY;
        public const byte FIELD_TYPE_SHORT = MYSQL_TYPE_SHORT;
        public const byte FIELD_TYPE_LONG = MYSQL_TYPE_LONG;
        public const byte FIELD_TYPE_FLOAT = MYSQL_TYPE_FLOAT;
        public const byte FIELD_TYPE_DOUBLE = MYSQL_TYPE_DOUBLE;
        public const byte FIELD_TYPE_NULL = MYSQL_TYPE_NULL;
        public const byte FIELD_TYPE_TIMESTAMP = MYSQL_TYPE_TIMESTAMP;
        public const byte FIELD_TYPE_LONGLONG = MYSQL_TYPE_LONGLONG;
        public const byte FIELD_TYPE_INT24 = MYSQL_TYPE_INT24;
        public const byte FIELD_TYPE_DATE = MYSQL_TYPE_DATE;
        public const byte FIELD_TYPE_TIME = MYSQL_TYPE_TIME;
        public const byte FIELD_TYPE_DATETIME = MYSQL_TYPE_DATETIME;
        public const byte FIELD_TYPE_YEAR = MYSQL_TYPE_YEAR;
        public const byte FIELD_TYPE_NEWDATE = MYSQL_TYPE_NEWDATE;
        public const byte FIELD_TYPE_BIT = MYSQL_TYPE_BIT;
        public const byte FIELD_TYPE_NEWDECIMAL = MYSQL_TYPE_NEWDECIMAL;
        public const byte FIELD_TYPE_ENUM = MYSQL_TYPE_ENUM;
        public const byte FIELD_TYPE_SET = MYSQL_TYPE_SET;
        public const byte FIELD_TYPE_TINY_BLOB = MYSQL_TYPE_TINY_BLOB;
        public const byte FIELD_TYPE_MEDIUM_BLOB = MYSQL_TYPE_MEDIUM_BLOB;
        public const byte FIELD_TYPE_LONG_BLOB = MYSQL_TYPE_LONG_BLOB;
        public const byte FIELD_TYPE_BLOB = MYSQL_TYPE_BLOB;
        public const byte FIELD_TYPE_VAR_STRING = MYSQL_TYPE_VAR_STRING;
        public const byte FIELD_TYPE_STRING = MYSQL_TYPE_STRING;
        /// <summary>
        /// These two aliases point at TINY and ENUM, so a type code by itself cannot tell CHAR from
        /// TINY or INTERVAL from ENUM.
        /// </summary>
        public const byte FIELD_TYPE_CHAR = MYSQL_TYPE_TINY;
        public const byte FIELD_TYPE_INTERVAL = MYSQL_TYPE_ENUM;
        public const byte FIELD_TYPE_GEOMETRY = MYSQL_TYPE_GEOMETRY;
        public const byte CLIENT_ERRMAP = 2;
        /// <summary>
        /// Error numbers from 2000 upward.
        /// </summary>
        public const ushort CR_UNKNOWN_ERROR = 2000;
        public const ushort CR_SOCKET_CREATE_ERROR = 2001;
        public const ushort CR_CONNECTION_ERROR = 2002;
        public const ushort CR_CONN_HOST_ERROR = 2003;
        public const ushort CR_IPSOCK_ERROR = 2005;
        public const ushort CR_UNKNOWN_HOST = 2005;
        public const ushort CR_SERVER_GONE_ERROR = 2006;
        public const ushort CR_VERSION_ERROR = 2007;
        public const ushort CR_OUT_OF_MEMORY = 2008;
        public const ushort CR_WRONG_HOST_INFO = 2009;
        public const ushort CR_LOCALHOST_CONNECTION = 2010;
        public const ushort CR_TCP_CONNECTION = 2011;
        public const ushort CR_SERVER_HANDSHAKE_ERR = 2012;
        public const ushort CR_SERVER_LOST = 2013;
        public const ushort CR_COMMANDS_OUT_OF_SYNC = 2014;
        public const ushort CR_NAMEDPIPE_CONNECTION = 2015;
        public const ushort CR_NAMEDPIPEWAIT_ERROR = 2016;
        public const ushort CR_NAMEDPIPEOPEN_ERROR = 2017;
        public const ushort CR_NAMEDPIPESETSTATE_ERROR = 2018;
        public const ushort CR_CANT_READ_CHARSET = 2019;
        public const ushort CR_NET_PACKET_TOO_LARGE = 2020;
        public const ushort NULL_POINTER = 2028;
        public const ushort NO_PREPARE_STMT = 2029;
        public const ushort NOT_ALL_PARAMS_BOUND = 2030;
        public const ushort DATA_TRUNCATED = 2031;
        public const ushort NO_PARAMETERS_EXISTS = 2032;
        public const ushort INVALID_PARAMETER_NO = 2033;
        public const ushort INVALID_BUFFER_USE = 2034;
        public const ushort UNSUPPORTED_PARAM_TYPE = 2035;
        public const ushort CONN_UNKNOW_PROTOCOL = 2046;
        /// <summary>
        /// Error numbers from 1000 upward, numbered consecutively through 1217.
        /// </summary>
        public const ushort ER_HASHCHK = 1000;
        public const ushort ER_NISAMCHK = 1001;
        public const ushort ER_NO = 1002;
        public const ushort ER_YES = 1003;
        public const ushort ER_CANT_CREATE_FILE = 1004;
        public const ushort ER_CANT_CREATE_TABLE = 1005;
        public const ushort ER_CANT_CREATE_DB = 1006;
        public const ushort ER_DB_CREATE_EXISTS = 1007;
        public const ushort ER_DB_DROP_EXISTS = 1008;
        public const ushort ER_DB_DROP_DELETE = 1009;
        public const ushort ER_DB_DROP_RMDIR = 1010;
        public const ushort ER_CANT_DELETE_FILE = 1011;
        public const ushort ER_CANT_FIND_SYSTEM_REC = 1012;
        public const ushort ER_CANT_GET_STAT = 1013;
        public const ushort ER_CANT_GET_WD = 1014;
        public const ushort ER_CANT_LOCK = 1015;
        public const ushort ER_CANT_OPEN_FILE = 1016;
        public const ushort ER_FILE_NOT_FOUND = 1017;
        public const ushort ER_CANT_READ_DIR = 1018;
        public const ushort ER_CANT_SET_WD = 1019;
        public const ushort ER_CHECKREAD = 1020;
        public const ushort ER_DISK_FULL = 1021;
        public const ushort ER_DUP_KEY = 1022;
        public const ushort ER_ERROR_ON_CLOSE = 1023;
        public const ushort ER_ERROR_ON_READ = 1024;
        public const ushort ER_ERROR_ON_RENAME = 1025;
        public const ushort ER_ERROR_ON_WRITE = 1026;
        public const ushort ER_FILE_USED = 1027;
        public const ushort ER_FILSORT_ABORT = 1028;
        public const ushort ER_FORM_NOT_FOUND = 1029;
        public const ushort ER_GET_ERRNO = 1030;
        public const ushort ER_ILLEGAL_HA = 1031;
        public const ushort ER_KEY_NOT_FOUND = 1032;
        public const ushort ER_NOT_FORM_FILE = 1033;
        public const ushort ER_NOT_KEYFILE = 1034;
        public const ushort ER_OLD_KEYFILE = 1035;
        public const ushort ER_OPEN_AS_READONLY = 1036;
        public const ushort ER_OUTOFMEMORY = 1037;
        public const ushort ER_OUT_OF_SORTMEMORY = 1038;
        public const ushort ER_UNEXPECTED_EOF = 1039;
        public const ushort ER_CON_COUNT_ERROR = 1040;
        public const ushort ER_OUT_OF_RESOURCES = 1041;
        public const ushort ER_BAD_HOST_ERROR = 1042;
        public const ushort ER_HANDSHAKE_ERROR = 1043;
        public const ushort ER_DBACCESS_DENIED_ERROR = 1044;
        public const ushort ER_ACCESS_DENIED_ERROR = 1045;
        public const ushort ER_NO_DB_ERROR = 1046;
        public const ushort ER_UNKNOWN_COM_ERROR = 1047;
        public const ushort ER_BAD_NULL_ERROR = 1048;
        public const ushort ER_BAD_DB_ERROR = 1049;
        public const ushort ER_TABLE_EXISTS_ERROR = 1050;
        public const ushort ER_BAD_TABLE_ERROR = 1051;
        public const ushort ER_NON_UNIQ_ERROR = 1052;
        public const ushort ER_SERVER_SHUTDOWN = 1053;
        public const ushort ER_BAD_FIELD_ERROR = 1054;
        public const ushort ER_WRONG_FIELD_WITH_GROUP = 1055;
        public const ushort ER_WRONG_GROUP_FIELD = 1056;
        public const ushort ER_WRONG_SUM_SELECT = 1057;
        public const ushort ER_WRONG_VALUE_COUNT = 1058;
        public const ushort ER_TOO_LONG_IDENT = 1059;
        public const ushort ER_DUP_FIELDNAME = 1060;
        public const ushort ER_DUP_KEYNAME = 1061;
        public const ushort ER_DUP_ENTRY = 1062;
        public const ushort ER_WRONG_FIELD_SPEC = 1063;
        public const ushort ER_PARSE_ERROR = 1064;
        public const ushort ER_EMPTY_QUERY = 1065;
        public const ushort ER_NONUNIQ_TABLE = 1066;
        public const ushort ER_INVALID_DEFAULT = 1067;
        public const ushort ER_MULTIPLE_PRI_KEY = 1068;
        public const ushort ER_TOO_MANY_KEYS = 1069;
        public const ushort ER_TOO_MANY_KEY_PARTS = 1070;
        public const ushort ER_TOO_LONG_KEY = 1071;
        public const ushort ER_KEY_COLUMN_DOES_NOT_EXITS = 1072;
        public const ushort ER_BLOB_USED_AS_KEY = 1073;
        public const ushort ER_TOO_BIG_FIELDLENGTH = 1074;
        public const ushort ER_WRONG_AUTO_KEY = 1075;
        public const ushort ER_READY = 1076;
        public const ushort ER_NORMAL_SHUTDOWN = 1077;
        public const ushort ER_GOT_SIGNAL = 1078;
        public const ushort ER_SHUTDOWN_COMPLETE = 1079;
        public const ushort ER_FORCING_CLOSE = 1080;
        public const ushort ER_IPSOCK_ERROR = 1081;
        public const ushort ER_NO_SUCH_INDEX = 1082;
        public const ushort ER_WRONG_FIELD_TERMINATORS = 1083;
        public const ushort ER_BLOBS_AND_NO_TERMINATED = 1084;
        public const ushort ER_TEXTFILE_NOT_READABLE = 1085;
        public const ushort ER_FILE_EXISTS_ERROR = 1086;
        public const ushort ER_LOAD_INFO = 1087;
        public const ushort ER_ALTER_INFO = 1088;
        public const ushort ER_WRONG_SUB_KEY = 1089;
        public const ushort ER_CANT_REMOVE_ALL_FIELDS = 1090;
        public const ushort ER_CANT_DROP_FIELD_OR_KEY = 1091;
        public const ushort ER_INSERT_INFO = 1092;
        public const ushort ER_INSERT_TABLE_USED = 1093;
        public const ushort ER_NO_SUCH_THREAD = 1094;
        public const ushort ER_KILL_DENIED_ERROR = 1095;
        public const ushort ER_NO_TABLES_USED = 1096;
        public const ushort ER_TOO_BIG_SET = 1097;
        public const ushort ER_NO_UNIQUE_LOGFILE = 1098;
        public const ushort ER_TABLE_NOT_LOCKED_FOR_WRITE = 1099;
        public const ushort ER_TABLE_NOT_LOCKED = 1100;
        public const ushort ER_BLOB_CANT_HAVE_DEFAULT = 1101;
        public const ushort ER_WRONG_DB_NAME = 1102;
        public const ushort ER_WRONG_TABLE_NAME = 1103;
        public const ushort ER_TOO_BIG_SELECT = 1104;
        public const ushort ER_UNKNOWN_ERROR = 1105;
        public const ushort ER_UNKNOWN_PROCEDURE = 1106;
        public const ushort ER_WRONG_PARAMCOUNT_TO_PROCEDURE = 1107;
        public const ushort ER_WRONG_PARAMETERS_TO_PROCEDURE = 1108;
        public const ushort ER_UNKNOWN_TABLE = 1109;
        public const ushort ER_FIELD_SPECIFIED_TWICE = 1110;
        public const ushort ER_INVALID_GROUP_FUNC_USE = 1111;
        public const ushort ER_UNSUPPORTED_EXTENSION = 1112;
        public const ushort ER_TABLE_MUST_HAVE_COLUMNS = 1113;
        public const ushort ER_RECORD_FILE_FULL = 1114;
        public const ushort ER_UNKNOWN_CHARACTER_SET = 1115;
        public const ushort ER_TOO_MANY_TABLES = 1116;
        public const ushort ER_TOO_MANY_FIELDS = 1117;
        public const ushort ER_TOO_BIG_ROWSIZE = 1118;
        public const ushort ER_STACK_OVERRUN = 1119;
        public const ushort ER_WRONG_OUTER_JOIN = 1120;
        public const ushort ER_NULL_COLUMN_IN_INDEX = 1121;
        public const ushort ER_CANT_FIND_UDF = 1122;
        public const ushort ER_CANT_INITIALIZE_UDF = 1123;
        public const ushort ER_UDF_NO_PATHS = 1124;
        public const ushort ER_UDF_EXISTS = 1125;
        public const ushort ER_CANT_OPEN_LIBRARY = 1126;
        public const ushort ER_CANT_FIND_DL_ENTRY = 1127;
        public const ushort ER_FUNCTION_NOT_DEFINED = 1128;
        public const ushort ER_HOST_IS_BLOCKED = 1129;
        public const ushort ER_HOST_NOT_PRIVILEGED = 1130;
        public const ushort ER_PASSWORD_ANONYMOUS_USER = 1131;
        public const ushort ER_PASSWORD_NOT_ALLOWED = 1132;
        public const ushort ER_PASSWORD_NO_MATCH = 1133;
        public const ushort ER_UPDATE_INFO = 1134;
        public const ushort ER_CANT_CREATE_THREAD = 1135;
        public const ushort ER_WRONG_VALUE_COUNT_ON_ROW = 1136;
        public const ushort ER_CANT_REOPEN_TABLE = 1137;
        public const ushort ER_INVALID_USE_OF_NULL = 1138;
        public const ushort ER_REGEXP_ERROR = 1139;
        public const ushort ER_MIX_OF_GROUP_FUNC_AND_FIELDS = 1140;
        public const ushort ER_NONEXISTING_GRANT = 1141;
        public const ushort ER_TABLEACCESS_DENIED_ERROR = 1142;
        public const ushort ER_COLUMNACCESS_DENIED_ERROR = 1143;
        public const ushort ER_ILLEGAL_GRANT_FOR_TABLE = 1144;
        public const ushort ER_GRANT_WRONG_HOST_OR_USER = 1145;
        public const ushort ER_NO_SUCH_TABLE = 1146;
        public const ushort ER_NONEXISTING_TABLE_GRANT = 1147;
        public const ushort ER_NOT_ALLOWED_COMMAND = 1148;
        public const ushort ER_SYNTAX_ERROR = 1149;
        public const ushort ER_DELAYED_CANT_CHANGE_LOCK = 1150;
        public const ushort ER_TOO_MANY_DELAYED_THREADS = 1151;
        public const ushort ER_ABORTING_CONNECTION = 1152;
        public const ushort ER_NET_PACKET_TOO_LARGE = 1153;
        public const ushort ER_NET_READ_ERROR_FROM_PIPE = 1154;
        public const ushort ER_NET_FCNTL_ERROR = 1155;
        public const ushort ER_NET_PACKETS_OUT_OF_ORDER = 1156;
        public const ushort ER_NET_UNCOMPRESS_ERROR = 1157;
        public const ushort ER_NET_READ_ERROR = 1158;
        public const ushort ER_NET_READ_INTERRUPTED = 1159;
        public const ushort ER_NET_ERROR_ON_WRITE = 1160;
        public const ushort ER_NET_WRITE_INTERRUPTED = 1161;
        public const ushort ER_TOO_LONG_STRING = 1162;
        public const ushort ER_TABLE_CANT_HANDLE_BLOB = 1163;
        public const ushort ER_TABLE_CANT_HANDLE_AUTO_INCREMENT = 1164;
        public const ushort ER_DELAYED_INSERT_TABLE_LOCKED = 1165;
        public const ushort ER_WRONG_COLUMN_NAME = 1166;
        public const ushort ER_WRONG_KEY_COLUMN = 1167;
        public const ushort ER_WRONG_MRG_TABLE = 1168;
        public const ushort ER_DUP_UNIQUE = 1169;
        public const ushort ER_BLOB_KEY_WITHOUT_LENGTH = 1170;
        public const ushort ER_PRIMARY_CANT_HAVE_NULL = 1171;
        public const ushort ER_TOO_MANY_ROWS = 1172;
        public const ushort ER_REQUIRES_PRIMARY_KEY = 1173;
        public const ushort ER_NO_RAID_COMPILED = 1174;
        public const ushort ER_UPDATE_WITHOUT_KEY_IN_SAFE_MODE = 1175;
        public const ushort ER_KEY_DOES_NOT_EXITS = 1176;
        public const ushort ER_CHECK_NO_SUCH_TABLE = 1177;
        public const ushort ER_CHECK_NOT_IMPLEMENTED = 1178;
        public const ushort ER_CANT_DO_THIS_DURING_AN_TRANSACTION = 1179;
        public const ushort ER_ERROR_DURING_COMMIT = 1180;
        public const ushort ER_ERROR_DURING_ROLLBACK = 1181;
        public const ushort ER_ERROR_DURING_FLUSH_LOGS = 1182;
        public const ushort ER_ERROR_DURING_CHECKPOINT = 1183;
        public const ushort ER_NEW_ABORTING_CONNECTION = 1184;
        public const ushort ER_DUMP_NOT_IMPLEMENTED = 1185;
        public const ushort ER_FLUSH_MASTER_BINLOG_CLOSED = 1186;
        public const ushort ER_INDEX_REBUILD = 1187;
        public const ushort ER_MASTER = 1188;
        public const ushort ER_MASTER_NET_READ = 1189;
        public const ushort ER_MASTER_NET_WRITE = 1190;
        public const ushort ER_FT_MATCHING_KEY_NOT_FOUND = 1191;
        public const ushort ER_LOCK_OR_ACTIVE_TRANSACTION = 1192;
        public const ushort ER_UNKNOWN_SYSTEM_VARIABLE = 1193;
        public const ushort ER_CRASHED_ON_USAGE = 1194;
        public const ushort ER_CRASHED_ON_REPAIR = 1195;
        public const ushort ER_WARNING_NOT_COMPLETE_ROLLBACK = 1196;
        public const ushort ER_TRANS_CACHE_FULL = 1197;
        public const ushort ER_SLAVE_MUST_STOP = 1198;
        public const ushort ER_SLAVE_NOT_RUNNING = 1199;
        public const ushort ER_BAD_SLAVE = 1200;
        public const ushort ER_MASTER_INFO = 1201;
        public const ushort ER_SLAVE_THREAD = 1202;
        public const ushort ER_TOO_MANY_USER_CONNECTIONS = 1203;
        public const ushort ER_SET_CONSTANTS_ONLY = 1204;
        public const ushort ER_LOCK_WAIT_TIMEOUT = 1205;
        public const ushort ER_LOCK_TABLE_FULL = 1206;
        public const ushort ER_READ_ONLY_TRANSACTION = 1207;
        public const ushort ER_DROP_DB_WITH_READ_LOCK = 1208;
        public const ushort ER_CREATE_DB_WITH_READ_LOCK = 1209;
        public const ushort ER_WRONG_ARGUMENTS = 1210;
        public const ushort ER_NO_PERMISSION_TO_CREATE_USER = 1211;
        public const ushort ER_UNION_TABLES_IN_DIFFERENT_DIR = 1212;
        public const ushort ER_LOCK_DEADLOCK = 1213;
        public const ushort ER_TABLE_CANT_HANDLE_FULLTEXT = 1214;
        public const ushort ER_CANNOT_ADD_FOREIGN = 1215;
        public const ushort ER_NO_REFERENCED_ROW = 1216;
        public const ushort ER_ROW_IS_REFERENCED = 1217;
        public const byte ER_ERROR_MESSAGES = 218;
        public const ushort ER_TRG_DOES_NOT_EXIST = 1360;
        public const byte PROTOCOL_VERSION = 10;
        public const string MYSQL_SERVER_VERSION = "7.0.0 Direct";
        public const string MYSQL_SERVER_SUFFIX = "";
        public const byte FRM_VER = 6;
        public const ushort MYSQL_VERSION_ID = 32351;
        public const string MYSQL_UNIX_ADDR = "/tmp/mysql.sock";
        public const ushort MYSQL_PORT = 3306;
        /// <summary>
        /// Signed constants. NULL_LENGTH and the two negative timestamp kinds lie outside the range
        /// of the unsigned codes they sit beside.
        /// </summary>
        public const sbyte NULL_LENGTH = -1;
        public const byte MYSQL_NO_DATA = 100;
        public const byte MYSQL_DATA_TRUNCATED = 101;
        public const sbyte MYSQL_TIMESTAMP_NONE = -2;
        public const sbyte MYSQL_TIMESTAMP_ERROR = -1;
        /// <summary>
        /// MYSQL_TIME kind codes. DateTimeToMYSQL_TIME always stores MYSQL_TIMESTAMP_DATETIME.
        /// </summary>
        public const byte MYSQL_TIMESTAMP_DATE = 0;
        public const byte MYSQL_TIMESTAMP_DATETIME = 1;
        public const byte MYSQL_TIMESTAMP_TIME = 2;
        public const string DACProductName = "MyDAC";
        /// <summary>
        /// Pos and Copy use 1-based positions, so Version[I - 1] reads the character at 1-based
        /// position I. Trace for "5.0.45-log": the dot is at position 2, so Major is parsed from
        /// Copy(V,1,1) = "5". The first scan stops at the dot at position 4, so Minor is parsed
        /// from Copy(V,3,1) = "0". The second scan starts after that character and stops at '-' at
        /// position 7, so Release is parsed from Copy(V,5,2) = "45".
        /// </summary>
        public static void DecodeVersion([In] string Version, out int Major, out int Minor, out int Release) {
            int I;
            // Only the first dot is located. Everything before it goes to StrToInt, so text such
            // as "v5" in front of the dot is converted as it stands.
            int P = Elrevia.Delphi.Units.System.Pos(".", Version);
            Major = SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Version, 1, P - 1));
            I = P + 1;
            while (!(I > (Version == null ? 0 : Version.Length))) {
                if (!(Version[I - 1] >= '0' && Version[I - 1] <= '9'))
                    break;
                ++I;
            }
            Minor = SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Version, P + 1, I - P - 1));
            // P now sits on the character that ended Minor. Release starts one position later, so
            // whatever single character separates Minor from Release is skipped without being
            // checked. For "5.1" with nothing after it, P becomes 4 and Copy(V,5,0) yields an
            // empty string for StrToInt.
            P = I;
            I = P + 1;
            while (!(I > (Version == null ? 0 : Version.Length))) {
                if (!(Version[I - 1] >= '0' && Version[I - 1] <= '9'))
                    break;
                ++I;
            }
            Release = SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Version, P + 1, I - P - 1));
        }
        /// <summary>
        /// Copies every argument into a fresh record and then may widen Flags. Example: a LONG
        /// column passed flags 3 (NOT_NULL | PRI_KEY) comes back with Flags = 3 | 32768 = 32771.
        /// </summary>
        public static TMySqlFieldInfo MySqlFieldInfo([In] AnsiString name, [In] AnsiString orgName, [In] AnsiString table, [In] AnsiString orgTable, [In] AnsiString database, [In] AnsiString defaultValue, [In] int length, [In] int scale, [In] int maxLength, [In] int flags, [In] int charsetnr, [In] TMySqlFieldType _type) {
            TMySqlFieldInfo result = default(TMySqlFieldInfo);
            result.Name = name;
            result.OrgName = orgName;
            result.Table = table;
            result.OrgTable = orgTable;
            result.Database = database;
            result.DefaultValue = defaultValue;
            result.Length = length;
            result.Scale = scale;
            result.MaxLength = maxLength;
            result.Flags = flags;
            result.CharsetNr = charsetnr;
            result._Type = _type;
            // IsNumField reads _Type and Length from result, so both must be assigned above this
            // call. If the call were moved earlier, it would test default values instead of the
            // real column.
            if (IsNumField(result)) {
                result.Flags = flags | NUM_FLAG;
            }
            return result;
        }
        /// <summary>
        /// Accepts type codes 0 through 9 and YEAR (13). Within that range it rejects a TIMESTAMP
        /// whose Length is neither 14 nor 8. Examples: TIMESTAMP with Length 14 gives true,
        /// TIMESTAMP with Length 19 gives false, DATE (10) gives false, NEWDECIMAL (246) gives
        /// false, and NULL (6) gives true.
        /// </summary>
        public static bool IsNumField([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((byte)FieldInfo._Type <= MYSQL_TYPE_INT24 &&
                !((byte)FieldInfo._Type == MYSQL_TYPE_TIMESTAMP && FieldInfo.Length != 14 && FieldInfo.Length != 8)) ||
                (byte)FieldInfo._Type == MYSQL_TYPE_YEAR;
            return result;
        }
        public static bool IsNotNull([In] TMySqlFieldInfo FieldInfo) {
            // Each predicate from here down ANDs Flags with one flag constant and reports whether
            // that bit is set. Other bits have no effect. For example, Flags 32771 makes IsNotNull
            // and IsPrimaryKey true and IsUniqueKey false.
            bool result = ((uint)(FieldInfo.Flags & NOT_NULL_FLAG)) != 0;
            return result;
        }
        public static bool IsPrimaryKey([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((uint)(FieldInfo.Flags & PRI_KEY_FLAG)) != 0;
            return result;
        }
        public static bool IsUniqueKey([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((uint)(FieldInfo.Flags & UNIQUE_KEY_FLAG)) != 0;
            return result;
        }
        public static bool IsMultipleKey([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((uint)(FieldInfo.Flags & MULTIPLE_KEY_FLAG)) != 0;
            return result;
        }
        /// <summary>
        /// Works the same way for bit 32. A Flags value built by MySqlFieldInfo may also carry
        /// NUM_FLAG, and that bit does not affect this test.
        /// </summary>
        public static bool IsUnsigned([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((uint)(FieldInfo.Flags & UNSIGNED_FLAG)) != 0;
            return result;
        }
        public static bool IsZeroFill([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((uint)(FieldInfo.Flags & ZEROFILL_FLAG)) != 0;
            return result;
        }
        public static bool IsBinary([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((uint)(FieldInfo.Flags & BINARY_FLAG)) != 0;
            return result;
        }
        /// <summary>
        /// AUTO_INCREMENT_FLAG is 512, so this test needs the int-width Flags value and would miss
        /// the bit if Flags were narrowed to a byte.
        /// </summary>
        public static bool IsAutoIncrement([In] TMySqlFieldInfo FieldInfo) {
            bool result = ((uint)(FieldInfo.Flags & AUTO_INCREMENT_FLAG)) != 0;
            return result;
        }
        /// <summary>
        /// The static constructor registers this method as an exit procedure, so it runs when the
        /// runtime unit processes its exit list.
        /// </summary>
        public static void Finalization() {
            try {
            } finally {
            }
        }
        /// <summary>
        /// sizeof on this struct needs an unsafe context. The expected size is three pointers and
        /// five 4-byte fields rounded up to the pointer size: 32 in a 32-bit process, 48 in a
        /// 64-bit one.
        /// </summary>
        public static unsafe void CheckStructSizes() {
            // Rounds the raw size up to a multiple of the pointer size by adding size-1 and
            // masking off the low bits. In 32-bit: 12+20 = 32, 32+3 = 35, 35 & ~3 = 32. In 64-bit:
            // 24+20 = 44, 44+7 = 51, 51 & ~7 = 48.
            if (sizeof(TMYSQL_FIELD3) != ((3 * global::System.IntPtr.Size + 5 * 4 + global::System.IntPtr.Size - 1) & ~(global::System.IntPtr.Size - 1))) {
                // A mismatch is reported through the runtime's assertion helper. The check itself
                // runs once, from the static constructor.
                Elrevia.Delphi.Units.System._Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyCall.pas", 993);
            }
        }
        /// <summary>
        /// Reading a const compiles in its value and does not trigger this constructor. Calling a
        /// static method or reading packet_error does.
        /// </summary>
        static MyCallUni() {
            // RunClassConstructor forces each dependent unit's static initialization to finish
            // before this class registers its exit procedure and checks struct sizes.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DateUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyConstsUni).TypeHandle);
            Elrevia.Delphi.Units.System.AddExitProc(new _FinalizeHandler(Finalization));
            // This check runs last, after the units it relies on are initialized, so a struct
            // layout mismatch is reported the first time the class is used.
            CheckStructSizes();
        }
        /// <summary>
        /// Decodes the date-time into its components and copies each one into the record, always
        /// marking the result as a non-negative DATETIME.
        /// </summary>
        public static MYSQL_TIME DateTimeToMYSQL_TIME([In] TDateTime dt) {
            MYSQL_TIME result;
            ushort year;
            ushort month;
            ushort day;
            ushort hour;
            ushort minute;
            ushort second;
            ushort millisecond;
            DateUtils.DecodeDateTime(dt, out year, out month, out day, out hour,
                out minute, out second, out millisecond);
            result.year = year;
            result.month = month;
            result.day = day;
            result.hour = hour;
            result.minute = minute;
            result.second = second;
            // MYSQL_TIME stores the fractional second in microseconds, so milliseconds are
            // multiplied by 1000. For example, 250 ms becomes 250000. The cast to uint happens
            // before the multiply, and since the largest millisecond value is 999, the product
            // stays within range.
            result.second_part = ((uint)(millisecond))*1000;
            result.neg = 0;
            result.time_type = MYSQL_TIMESTAMP_DATETIME;
            return result;
        }
    }
}
