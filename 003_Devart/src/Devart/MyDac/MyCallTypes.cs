/*
 * Gives names to the MySQL client protocol's column type codes and server status bits, and lays
 * out the client library's records so the marshaller can move them to and from native memory.
 * Bindings come in two layouts and column records in three, and a caller must use the layout that
 * matches the loaded library, because each field's offset depends on every field before it.
 * TMySqlFieldInfo has no native layout and only carries a column description in managed code.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Devart.MyDac
{
    /// <summary>
    /// Column type codes of the client protocol (the MYSQL_TYPE_ values of MyCallUni). Callers
    /// spell the same code as MYSQL_TYPE_x, FIELD_TYPE_x, MySQL_x or mtX; those names are aliases
    /// of one value. Four bytes wide, as in the client library's records.
    /// </summary>
    public enum TMySqlFieldType : int
    {
        /// <summary>
        /// Values 0 to 16 have no gaps, then the codes jump to 246 and run up to 255, so a range
        /// check such as value &lt;= MYSQL_TYPE_BIT does not cover every valid code.
        /// </summary>
        MYSQL_TYPE_DECIMAL = 0,
        MYSQL_TYPE_TINY = 1,
        MYSQL_TYPE_SHORT = 2,
        MYSQL_TYPE_LONG = 3,
        MYSQL_TYPE_FLOAT = 4,
        MYSQL_TYPE_DOUBLE = 5,
        MYSQL_TYPE_NULL = 6,
        MYSQL_TYPE_TIMESTAMP = 7,
        MYSQL_TYPE_LONGLONG = 8,
        MYSQL_TYPE_INT24 = 9,
        MYSQL_TYPE_DATE = 10,
        MYSQL_TYPE_TIME = 11,
        MYSQL_TYPE_DATETIME = 12,
        MYSQL_TYPE_YEAR = 13,
        MYSQL_TYPE_NEWDATE = 14,
        MYSQL_TYPE_VARCHAR = 15,
        MYSQL_TYPE_BIT = 16,
        MYSQL_TYPE_NEWDECIMAL = 246,
        MYSQL_TYPE_ENUM = 247,
        MYSQL_TYPE_SET = 248,
        MYSQL_TYPE_TINY_BLOB = 249,
        MYSQL_TYPE_MEDIUM_BLOB = 250,
        MYSQL_TYPE_LONG_BLOB = 251,
        MYSQL_TYPE_BLOB = 252,
        MYSQL_TYPE_VAR_STRING = 253,
        MYSQL_TYPE_STRING = 254,
        MYSQL_TYPE_GEOMETRY = 255,

        /// <summary>
        /// FIELD_TYPE_x equals MYSQL_TYPE_x for every code, so a switch over this enum may name
        /// only one of the two per code, or the compiler rejects the duplicate case label.
        /// </summary>
        FIELD_TYPE_DECIMAL = MYSQL_TYPE_DECIMAL,
        FIELD_TYPE_TINY = MYSQL_TYPE_TINY,
        FIELD_TYPE_SHORT = MYSQL_TYPE_SHORT,
        FIELD_TYPE_LONG = MYSQL_TYPE_LONG,
        FIELD_TYPE_FLOAT = MYSQL_TYPE_FLOAT,
        FIELD_TYPE_DOUBLE = MYSQL_TYPE_DOUBLE,
        FIELD_TYPE_NULL = MYSQL_TYPE_NULL,
        FIELD_TYPE_TIMESTAMP = MYSQL_TYPE_TIMESTAMP,
        FIELD_TYPE_LONGLONG = MYSQL_TYPE_LONGLONG,
        FIELD_TYPE_INT24 = MYSQL_TYPE_INT24,
        FIELD_TYPE_DATE = MYSQL_TYPE_DATE,
        FIELD_TYPE_TIME = MYSQL_TYPE_TIME,
        FIELD_TYPE_DATETIME = MYSQL_TYPE_DATETIME,
        FIELD_TYPE_YEAR = MYSQL_TYPE_YEAR,
        FIELD_TYPE_NEWDATE = MYSQL_TYPE_NEWDATE,
        FIELD_TYPE_VARCHAR = MYSQL_TYPE_VARCHAR,
        FIELD_TYPE_BIT = MYSQL_TYPE_BIT,
        FIELD_TYPE_NEWDECIMAL = MYSQL_TYPE_NEWDECIMAL,
        FIELD_TYPE_ENUM = MYSQL_TYPE_ENUM,
        FIELD_TYPE_SET = MYSQL_TYPE_SET,
        FIELD_TYPE_TINY_BLOB = MYSQL_TYPE_TINY_BLOB,
        FIELD_TYPE_MEDIUM_BLOB = MYSQL_TYPE_MEDIUM_BLOB,
        FIELD_TYPE_LONG_BLOB = MYSQL_TYPE_LONG_BLOB,
        FIELD_TYPE_BLOB = MYSQL_TYPE_BLOB,
        FIELD_TYPE_VAR_STRING = MYSQL_TYPE_VAR_STRING,
        FIELD_TYPE_STRING = MYSQL_TYPE_STRING,
        FIELD_TYPE_GEOMETRY = MYSQL_TYPE_GEOMETRY,

        /// <summary>
        /// The MySQL_x and mtX names cover only some codes (there is no mtTiny), and ToString or
        /// Enum.GetName on a value may return any one of its alias names, so code should not match
        /// on those strings.
        /// </summary>
        MySQL_DECIMAL = MYSQL_TYPE_DECIMAL,
        MySQL_TINY = MYSQL_TYPE_TINY,
        MySQL_SHORT = MYSQL_TYPE_SHORT,
        MySQL_LONG = MYSQL_TYPE_LONG,
        MySQL_FLOAT = MYSQL_TYPE_FLOAT,
        MySQL_DOUBLE = MYSQL_TYPE_DOUBLE,
        MySQL_TIMESTAMP = MYSQL_TYPE_TIMESTAMP,
        MySQL_LONGLONG = MYSQL_TYPE_LONGLONG,
        MySQL_INT24 = MYSQL_TYPE_INT24,
        MySQL_DATE = MYSQL_TYPE_DATE,
        MySQL_TIME = MYSQL_TYPE_TIME,
        MySQL_DATETIME = MYSQL_TYPE_DATETIME,
        MySQL_YEAR = MYSQL_TYPE_YEAR,
        MySQL_NEWDATE = MYSQL_TYPE_NEWDATE,
        MySQL_NEWDECIMAL = MYSQL_TYPE_NEWDECIMAL,

        mtDecimal = MYSQL_TYPE_DECIMAL,
        mtFloat = MYSQL_TYPE_FLOAT,
        mtDouble = MYSQL_TYPE_DOUBLE,
        mtNull = MYSQL_TYPE_NULL,
        mtTimestamp = MYSQL_TYPE_TIMESTAMP,
        mtDate = MYSQL_TYPE_DATE,
        mtTime = MYSQL_TYPE_TIME,
        mtDateTime = MYSQL_TYPE_DATETIME,
        mtNewDate = MYSQL_TYPE_NEWDATE,
        mtBit = MYSQL_TYPE_BIT,
        mtNewDecimal = MYSQL_TYPE_NEWDECIMAL,
        mtTinyBlob = MYSQL_TYPE_TINY_BLOB,
        mtVarString = MYSQL_TYPE_VAR_STRING,
        mtGeometry = MYSQL_TYPE_GEOMETRY
    }

    /// <summary>
    /// Server status bits (MyCallUni.SERVER_STATUS_x), as flags of the session's serverStatus.
    /// </summary>
    [Flags]
    public enum TMySqlStatusFlag : int
    {
        /// <summary>
        /// Each member is a single bit, so several can be set at once; a status of 3, for example,
        /// has both IN_TRANS and AUTOCOMMIT set, and (status &amp; SERVER_STATUS_AUTOCOMMIT) != 0
        /// tests one of them.
        /// </summary>
        SERVER_STATUS_IN_TRANS = 1,
        SERVER_STATUS_AUTOCOMMIT = 2,
        SERVER_STATUS_MORE_RESULTS = 4,
        SERVER_MORE_RESULTS_EXISTS = 8,
        SERVER_QUERY_NO_GOOD_INDEX_USED = 16,
        SERVER_QUERY_NO_INDEX_USED = 32
    }

    /// <summary>
    /// One column description as the protocol reads it (MyCallUni.MySqlFieldInfo builds it).
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TMySqlFieldInfo
    {
        /// <summary>
        /// Auto layout lets the runtime reorder these fields, so the marshaller cannot copy this
        /// record to or from native memory.
        /// </summary>
        public AnsiString Name;
        public AnsiString OrgName;
        public AnsiString Table;
        public AnsiString OrgTable;
        public AnsiString Database;
        public AnsiString DefaultValue;
        public int Length;
        public int Scale;
        public int MaxLength;
        public int Flags;
        public int CharsetNr;
        public TMySqlFieldType _Type;
    }

    /// <summary>
    /// The client library's time record (MYSQL_TIME); second_part is in microseconds, time_type
    /// takes the MyCallUni.MYSQL_TIMESTAMP_x values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MYSQL_TIME
    {
        /// <summary>
        /// With sequential layout the seven uints take bytes 0 to 27, neg sits at 28 and time_type
        /// is padded up to offset 32, giving a 36-byte record; adding or resizing a field shifts
        /// every later offset the library reads.
        /// </summary>
        public uint year;
        public uint month;
        public uint day;
        public uint hour;
        public uint minute;
        public uint second;
        public uint second_part;
        public byte neg;
        public int time_type;
    }

    /// <summary>
    /// The client library's parameter/result binding for clients before 5.1.3; the field order is
    /// the library's, as the bindings are passed to it as a block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MYSQL_BIND
    {
        /// <summary>
        /// IntPtr fields follow the process's pointer size, so offsets differ by bitness:
        /// buffer_type is at 24 and inter_buffer at 32 in a 64-bit process, but at 12 and 20 in a
        /// 32-bit one.
        /// </summary>
        public IntPtr length;
        public IntPtr is_null;
        public IntPtr buffer;
        public TMySqlFieldType buffer_type;
        public uint buffer_length;
        public IntPtr inter_buffer;
        public uint offset;
        public uint internal_length;
        public uint param_number;
        public uint pack_length;
        public byte is_unsigned;
        public byte long_data_used;
        public byte internal_is_null;
        public IntPtr store_param_func;
        public IntPtr fetch_result;
        public IntPtr skip_result;
    }

    /// <summary>
    /// The binding layout of clients from 5.1.3 on (TMySQLAPI.PinBinds copies MYSQL_BIND into it).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MYSQL_BIND503
    {
        /// <summary>
        /// All eight pointers come first here and buffer_type follows the five uints, so a
        /// MYSQL_BIND cannot be reinterpreted as this record and its fields must be copied by name.
        /// The four bytes after buffer_type share one 4-byte slot, so extension lands at 96 in a
        /// 64-bit process and 60 in a 32-bit one.
        /// </summary>
        public IntPtr length;
        public IntPtr is_null;
        public IntPtr buffer;
        public IntPtr error;
        public IntPtr row_ptr;
        public IntPtr store_param_func;
        public IntPtr fetch_result;
        public IntPtr skip_result;
        public uint buffer_length;
        public uint offset;
        public uint length_value;
        public uint param_number;
        public uint pack_length;
        public TMySqlFieldType buffer_type;
        public byte error_value;
        public byte is_unsigned;
        public byte long_data_used;
        public byte is_null_value;
        public IntPtr extension;
    }

    /// <summary>
    /// The client library's column record of 4.0 clients (ClientStructVer cv4).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMYSQL_FIELD4
    {
        /// <summary>
        /// name and table are string fields, which the default ANSI CharSet marshals as pointers to
        /// ANSI text and copies into new strings when the record is read; the IntPtr fields stay
        /// raw pointers that the caller reads itself.
        /// </summary>
        public string name;
        public string table;
        public IntPtr org_table;
        public IntPtr db;
        public IntPtr def;
        public uint length;
        public uint max_length;
        public uint flags;
        public uint decimals;
        public TMySqlFieldType _type;
    }

    /// <summary>
    /// The client library's column record of 4.1.0 clients (ClientStructVer cv410).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMYSQL_FIELD410
    {
        /// <summary>
        /// Unlike the 4.0 record, org_name sits between name and table, which pushes every later
        /// field one pointer further, and charsetnr comes before flags.
        /// </summary>
        public string name;
        public string org_name;
        public string table;
        public string org_table;
        public IntPtr db;
        public IntPtr def;
        public uint length;
        public uint max_length;
        public uint charsetnr;
        public uint flags;
        public uint decimals;
        public TMySqlFieldType _type;
    }

    /// <summary>
    /// The client library's column record from 4.1.1 on (ClientStructVer cv411).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMYSQL_FIELD411
    {
        /// <summary>
        /// Here catalog comes before def, seven length fields follow max_length, and charsetnr
        /// moves after decimals; only name, org_name and table are copied as strings.
        /// </summary>
        public string name;
        public string org_name;
        public string table;
        public IntPtr org_table;
        public IntPtr db;
        public IntPtr catalog;
        public IntPtr def;
        public uint length;
        public uint max_length;
        public uint name_length;
        public uint org_name_length;
        public uint table_length;
        public uint org_table_length;
        public uint db_length;
        public uint catalog_length;
        public uint def_length;
        public uint flags;
        public uint decimals;
        public uint charsetnr;
        public TMySqlFieldType _type;
    }
}
