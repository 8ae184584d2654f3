/*
 * Holds the process-wide TMySQLAPIClient and TMySQLAPIEmbedded objects, along with the P/Invoke
 * bindings to the client library's C entry points and small helpers for handles and parameter
 * types. The static constructor first runs the class constructors of the units it depends on, then
 * registers Finalization, and only then calls Initialize, so both shared objects exist before any
 * member is used. Handles cross between layers as boxed IntPtr values through ObjToIntPtr and
 * IntPtrToObj. Each entry point that returns text is wrapped so the library's ANSI characters are
 * copied into a managed string. TMYSQL_FIELD is the managed column description that callers fill
 * from whichever client layout is in use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.MyDac
{
    /// <summary>
    /// A column description as TMySQLAPI._mysql_fetch_field_direct returns it, the same for every
    /// client layout and for the direct protocol.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TMYSQL_FIELD
    {
        /// <summary>
        /// Auto layout lets the runtime order these fields as it likes, so the struct cannot be
        /// marshalled to native code and is only filled field by field in managed code.
        /// </summary>
        public AnsiString Name;
        public AnsiString OrgName;
        public AnsiString Table;
        public AnsiString OrgTable;
        public uint Flags;
        public TMySqlFieldType _type;
        public uint LengthInBytes;
        public int CharsetNr;
        public uint Decimals;
    }
}

namespace Devart.MyDac.Units
{
    /// <summary>
    /// The client-library API: the shared TMySQLAPIClient and TMySQLAPIEmbedded objects, the
    /// library's entry points (Client_x), and the conversions between handles and objects.
    /// </summary>
    public sealed class MySqlApiUni
    {
        /// <summary>
        /// Every DllImport below names this file. The runtime loads it on the first call into any
        /// entry point, not when this class is initialised.
        /// </summary>
        private const string LibMySQL = "libmysql.dll";

        /// <summary>
        /// Created in Initialize, freed and set to null in Finalization. Between those two calls,
        /// every user of the unit shares this one object.
        /// </summary>
        public static TMySQLAPIClient MyAPIClient;
        public static TMySQLAPIEmbedded MyAPIEmbedded;

        /// <summary>
        /// The dependency units are initialised before anything here, so their state is ready when
        /// Initialize creates the two API objects.
        /// </summary>
        static MySqlApiUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyConstsUni).TypeHandle);
            // Finalization is registered before Initialize runs, so the objects Initialize creates
            // are covered by the unit's shutdown.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialize();
        }

        public static void Initialize()
        {
            // Assigns new objects whether or not the fields already hold one.
            MyAPIClient = new TMySQLAPIClient();
            MyAPIEmbedded = new TMySQLAPIEmbedded();
        }

        public static void Finalization()
        {
            // Frees each object and clears its field, so any later use of the fields sees null
            // rather than a freed object.
            MyAPIClient.Free();
            MyAPIClient = null;
            MyAPIEmbedded.Free();
            MyAPIEmbedded = null;
        }

        /// <summary>A handle of the client library travels as a boxed IntPtr; null is the zero handle.</summary>
        public static IntPtr ObjToIntPtr(object Obj)
        {
            // Null turns into the zero handle. This matches IntPtrToObj, so a round trip through
            // both methods returns the same handle.
            if (Obj == null)
                return IntPtr.Zero;
            // An unboxing cast: Obj must be a boxed IntPtr, and any other type throws
            // InvalidCastException.
            return (IntPtr)Obj;
        }

        public static object IntPtrToObj(IntPtr Ptr)
        {
            // The zero handle becomes null, so a caller can test for "no handle" with a plain null
            // check.
            if (Ptr == IntPtr.Zero)
                return null;
            return Ptr;
        }

        /// <summary>
        /// The protocol type a parameter of the internal data type is bound and sent as. The
        /// value forms follow TMySqlStmt.WriteParamValue: 16-bit unsigned and 32-bit unsigned
        /// values go as 32-bit integers, BCD values as decimal text.
        /// </summary>
        public static TMySqlFieldType ConvertInternalTypeMySQLFormat(ushort DataType)
        {
            // For example, dtUInt32 becomes MYSQL_TYPE_LONG. A type with no case of its own, such
            // as dtGuid or dtCurrency, falls through to the default and is sent as a variable
            // string.
            switch (DataType)
            {
                // An unknown type is bound as SQL NULL.
                case MemData.dtUnknown:
                    return TMySqlFieldType.MYSQL_TYPE_NULL;
                case MemData.dtString:
                case MemData.dtWideString:
                case MemData.dtExtString:
                case MemData.dtExtWideString:
                    return TMySqlFieldType.MYSQL_TYPE_VAR_STRING;
                // 8-bit integers and booleans share the one-byte TINY type.
                case MemData.dtInt8:
                case MemData.dtBoolean:
                    return TMySqlFieldType.MYSQL_TYPE_TINY;
                case MemData.dtInt16:
                    return TMySqlFieldType.MYSQL_TYPE_SHORT;
                case MemData.dtInt32:
                case MemData.dtUInt16:
                case MemData.dtUInt32:
                    return TMySqlFieldType.MYSQL_TYPE_LONG;
                case MemData.dtInt64:
                    return TMySqlFieldType.MYSQL_TYPE_LONGLONG;
                case MemData.dtFloat:
                    return TMySqlFieldType.MYSQL_TYPE_DOUBLE;
                case MemData.dtDate:
                    return TMySqlFieldType.MYSQL_TYPE_DATE;
                case MemData.dtTime:
                    return TMySqlFieldType.MYSQL_TYPE_TIME;
                case MemData.dtDateTime:
                    return TMySqlFieldType.MYSQL_TYPE_DATETIME;
                case MemData.dtBCD:
                case MemData.dtFMTBCD:
                    return TMySqlFieldType.MYSQL_TYPE_NEWDECIMAL;
                // Every kind of binary or memo data, whether wide or narrow and fixed or variable,
                // is bound as BLOB.
                case MemData.dtBlob:
                case MemData.dtMemo:
                case MemData.dtWideMemo:
                case MemData.dtBytes:
                case MemData.dtVarBytes:
                case MemData.dtExtVarBytes:
                    return TMySqlFieldType.MYSQL_TYPE_BLOB;
                default:
                    return TMySqlFieldType.MYSQL_TYPE_VAR_STRING;
            }
        }

        /// <summary>The text of a BCD parameter, with '.' as decimal separator.</summary>
        public static string BCDParamDescToStr(TParamDesc ParamDesc)
        {
            // The parameter's Value is handed over as it stands, and the conversion itself is done
            // in MyClassesUni.
            return MyClassesUni.ChangeDecimalSeparator(ParamDesc.Value);
        }

        // The client library's entry points. Text results are read from the library's own memory,
        // which the library keeps.
        [DllImport(LibMySQL, EntryPoint = "mysql_num_fields", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Client_mysql_num_fields(IntPtr res);
        /// <summary>
        /// fieldnr is zero-based and must be below the result's mysql_num_fields. The returned
        /// pointer refers to memory the result set owns.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_fetch_field_direct", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_fetch_field_direct(IntPtr res, uint fieldnr);
        [DllImport(LibMySQL, EntryPoint = "mysql_field_count", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Client_mysql_field_count(IntPtr mysql);
        /// <summary>
        /// The C function returns an unsigned 64-bit count. Read as long, the library's all-ones
        /// error value shows up as -1.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_affected_rows", CallingConvention = CallingConvention.StdCall)]
        public static extern long Client_mysql_affected_rows(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_insert_id", CallingConvention = CallingConvention.StdCall)]
        public static extern long Client_mysql_insert_id(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_errno", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Client_mysql_errno(IntPtr mysql);
        /// <summary>
        /// PtrToStringAnsi copies the text and returns null for a zero pointer. The library's
        /// buffer is neither kept nor freed here.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_error", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr mysql_error(IntPtr mysql);
        public static string Client_mysql_error(IntPtr mysql) { return Marshal.PtrToStringAnsi(mysql_error(mysql)); }
        [DllImport(LibMySQL, EntryPoint = "mysql_info", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr mysql_info(IntPtr mysql);
        public static string Client_mysql_info(IntPtr mysql) { return Marshal.PtrToStringAnsi(mysql_info(mysql)); }
        /// <summary>
        /// The id returned here is the value Client_mysql_kill expects for pid.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_thread_id", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Client_mysql_thread_id(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_character_set_name", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr mysql_character_set_name(IntPtr mysql);
        public static string Client_mysql_character_set_name(IntPtr mysql) { return Marshal.PtrToStringAnsi(mysql_character_set_name(mysql)); }
        /// <summary>
        /// Passing the zero handle makes the library allocate a new connection handle. A zero
        /// result means allocation failed.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_init", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_init(IntPtr mysql);
        /// <summary>
        /// The library applies these settings at connect time, so this call has to come before
        /// Client_mysql_real_connect. A null string reaches the library as a null pointer.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_ssl_set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_ssl_set(IntPtr mysql, string key, string cert, string ca, string capath, string cipher);
        /// <summary>
        /// On success the library returns the same handle that was passed in; on failure it returns
        /// zero, and Client_mysql_error holds the reason.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_real_connect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_real_connect(IntPtr mysql, string host, string user, string passwd, string db, uint port, string unix_socket, uint clientflag);
        [DllImport(LibMySQL, EntryPoint = "mysql_close", CallingConvention = CallingConvention.StdCall)]
        public static extern void Client_mysql_close(IntPtr sock);
        [DllImport(LibMySQL, EntryPoint = "mysql_select_db", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_select_db(IntPtr mysql, string db);
        /// <summary>
        /// length is the byte count of the query after ANSI conversion, not its .NET character
        /// count; the two differ only when characters encode to more than one byte.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_real_query", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_real_query(IntPtr mysql, string q, uint length);
        [DllImport(LibMySQL, EntryPoint = "mysql_kill", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_kill(IntPtr mysql, uint pid);
        [DllImport(LibMySQL, EntryPoint = "mysql_ping", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_ping(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_get_server_info", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr mysql_get_server_info(IntPtr mysql);
        public static string Client_mysql_get_server_info(IntPtr mysql) { return Marshal.PtrToStringAnsi(mysql_get_server_info(mysql)); }
        [DllImport(LibMySQL, EntryPoint = "mysql_get_client_info", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr mysql_get_client_info();
        public static string Client_mysql_get_client_info() { return Marshal.PtrToStringAnsi(mysql_get_client_info()); }
        [DllImport(LibMySQL, EntryPoint = "mysql_get_host_info", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr mysql_get_host_info(IntPtr mysql);
        public static string Client_mysql_get_host_info(IntPtr mysql) { return Marshal.PtrToStringAnsi(mysql_get_host_info(mysql)); }
        /// <summary>
        /// Rows are streamed from the server. All of them must be fetched, or the result freed,
        /// before the connection can run another command.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_use_result", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_use_result(IntPtr mysql);
        /// <summary>
        /// This overload passes the address of an int for numeric options. The overload below sends
        /// the same entry point an ANSI char pointer for text options.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_options", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_options(IntPtr mysql, int option, ref int arg);
        [DllImport(LibMySQL, EntryPoint = "mysql_options", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_options2(IntPtr mysql, int option, string arg);
        [DllImport(LibMySQL, EntryPoint = "mysql_free_result", CallingConvention = CallingConvention.StdCall)]
        public static extern void Client_mysql_free_result(IntPtr res);
        /// <summary>
        /// Zero means no more rows or an error. mysql_errno tells the two apart.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_fetch_row", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_fetch_row(IntPtr res);
        /// <summary>
        /// Points at one length per column of the row last fetched, so it is valid only until the
        /// next fetch.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_fetch_lengths", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_fetch_lengths(IntPtr res);
        /// <summary>
        /// Starts the library as a whole, which the embedded server needs before any connection
        /// handle is initialised.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_server_init", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_server_init(int argc, IntPtr argv, IntPtr groups);
        [DllImport(LibMySQL, EntryPoint = "mysql_server_end", CallingConvention = CallingConvention.StdCall)]
        public static extern void Client_mysql_server_end();
        /// <summary>
        /// Statements follow this order: init, prepare, bind_param, execute, then bind_result and
        /// fetch for results, and close last. The handle returned here belongs to the connection
        /// passed in.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_init", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_stmt_init(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_prepare", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_stmt_prepare(IntPtr stmt, string query, uint length);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_execute", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_stmt_execute(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_param_count", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Client_mysql_stmt_param_count(IntPtr stmt);
        /// <summary>
        /// Returns the C library's my_bool: zero on success, nonzero on failure.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_bind_param", CallingConvention = CallingConvention.StdCall)]
        public static extern byte Client_mysql_stmt_bind_param(IntPtr stmt, IntPtr bnd);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_bind_result", CallingConvention = CallingConvention.StdCall)]
        public static extern byte Client_mysql_stmt_bind_result(IntPtr stmt, IntPtr bnd);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_field_count", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Client_mysql_stmt_field_count(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_close", CallingConvention = CallingConvention.StdCall)]
        public static extern byte Client_mysql_stmt_close(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_free_result", CallingConvention = CallingConvention.StdCall)]
        public static extern byte Client_mysql_stmt_free_result(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_errno", CallingConvention = CallingConvention.StdCall)]
        public static extern uint Client_mysql_stmt_errno(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_error", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr mysql_stmt_error(IntPtr stmt);
        public static string Client_mysql_stmt_error(IntPtr stmt) { return Marshal.PtrToStringAnsi(mysql_stmt_error(stmt)); }
        /// <summary>
        /// Returns 0 for a row, 1 for an error, 100 when no rows are left and 101 when data was
        /// truncated into the bound buffers.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_fetch", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_fetch(IntPtr stmt);
        /// <summary>
        /// Fetches one column of the current row into bnd starting at byte offset, so long values
        /// can be read in pieces.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_fetch_column", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_fetch_column(IntPtr stmt, IntPtr bnd, uint column, uint offset);
        /// <summary>
        /// Can be called several times for the same parameter before execute; each chunk is
        /// appended to what was sent before.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_send_long_data", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern byte Client_mysql_stmt_send_long_data(IntPtr stmt, uint param_number, string data, uint length);
        /// <summary>
        /// Zero for a statement that returns no result set. A non-zero result has to be freed with
        /// Client_mysql_free_result.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_result_metadata", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_stmt_result_metadata(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_param_metadata", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Client_mysql_stmt_param_metadata(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_affected_rows", CallingConvention = CallingConvention.StdCall)]
        public static extern long Client_mysql_stmt_affected_rows(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_more_results", CallingConvention = CallingConvention.StdCall)]
        public static extern byte Client_mysql_more_results(IntPtr mysql);
        /// <summary>
        /// Returns 0 when another result follows, -1 when none is left, and a positive value on
        /// error.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_next_result", CallingConvention = CallingConvention.StdCall)]
        public static extern int Client_mysql_next_result(IntPtr mysql);
    }
}
