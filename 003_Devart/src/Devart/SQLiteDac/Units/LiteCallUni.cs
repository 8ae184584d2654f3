/*
 * Declares a delegate type for each engine function the SQLite classes call, and holds one static
 * field per entry. InitSQLite binds those fields to the native imports of LiteCallCLRUni.
 * Functions that return C strings are wrapped so callers receive a managed string copied from the
 * engine's memory, while the value_text entries keep returning the raw pointer. Two flags record
 * whether the bindings are set and whether the optional column metadata functions exist; the
 * static constructor clears both and registers Finalization, which clears them again. Every field
 * starts out null, so InitSQLite must run before any entry or wrapper such as GetLiteErrorCode is
 * called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Devart.SQLiteDac
{
    // Entry points of the engine, as LiteCallUni holds them.
    public delegate int Tsqlite3_open(string filename, out IntPtr ppDb);
    /// <summary>
    /// On success the engine writes the new connection handle to ppDb. That handle is the pDb or
    /// pSQLite passed to the other entries.
    /// </summary>
    public delegate int Tsqlite3_close(IntPtr pDb);
    public delegate int Tsqlite3_errcode(IntPtr pDb);
    public delegate string Tsqlite3_errmsg(IntPtr pDb);
    public delegate long Tsqlite3_last_insert_rowid(IntPtr pDb);
    public delegate int Tsqlite3_changes(IntPtr pDb);
    /// <summary>
    /// nByte gives the SQL length in bytes, where a negative value means read up to the terminator.
    /// pzTail receives the position after the first statement when it is not zero.
    /// </summary>
    public delegate int Tsqlite3_prepare_v2(IntPtr db, string zSql, int nByte, out IntPtr ppStmt, IntPtr pzTail);
    public delegate int Tsqlite3_step(IntPtr pStmt);
    public delegate int Tsqlite3_reset(IntPtr pStmt);
    public delegate int Tsqlite3_finalize(IntPtr pStmt);
    public delegate int Tsqlite3_column_count(IntPtr pStmt);
    public delegate int Tsqlite3_column_type(IntPtr pStmt, int iCol);
    /// <summary>
    /// Returns a managed string; this shape is also reused by the origin, table, database, declared
    /// type and text column entries.
    /// </summary>
    public delegate string Tsqlite3_column_name(IntPtr pStmt, int iCol);
    public delegate IntPtr Tsqlite3_column_blob(IntPtr pStmt, int iCol);
    public delegate int Tsqlite3_column_bytes(IntPtr pStmt, int iCol);
    public delegate double Tsqlite3_column_double(IntPtr pStmt, int iCol);
    public delegate int Tsqlite3_column_int(IntPtr pStmt, int iCol);
    public delegate long Tsqlite3_column_int64(IntPtr pStmt, int iCol);
    public delegate int Tsqlite3_bind_parameter_count(IntPtr pStmt);
    /// <summary>
    /// pDestrType takes SQLITE_STATIC or SQLITE_TRANSIENT, which tell the engine whether it may
    /// keep the caller's pointer or must copy the data at once.
    /// </summary>
    public delegate int Tsqlite3_bind_blob(IntPtr pStmt, int Index, IntPtr pBlob, int size, IntPtr pDestrType);
    public delegate int Tsqlite3_bind_double(IntPtr pStmt, int Index, double Value);
    public delegate int Tsqlite3_bind_int64(IntPtr pStmt, int Index, long Value);
    public delegate int Tsqlite3_bind_null(IntPtr pStmt, int Index);
    public delegate int Tsqlite3_bind_text(IntPtr pStmt, int Index, string Value, int size, IntPtr pDestrType);
    public delegate void Tsqlite3_result_blob(IntPtr pContext, IntPtr pBlob, int Size, IntPtr pDestrType);
    public delegate void Tsqlite3_result_double(IntPtr pContext, double Value);
    public delegate void Tsqlite3_result_int64(IntPtr pContext, long Value);
    public delegate void Tsqlite3_result_null(IntPtr pContext);
    /// <summary>
    /// The text result is given as a raw pointer plus a byte size, not as a managed string.
    /// </summary>
    public delegate void Tsqlite3_result_text(IntPtr pContext, IntPtr pStr, int Size, IntPtr pDestrType);
    public delegate IntPtr Tsqlite3_value_blob(IntPtr pValue);
    public delegate int Tsqlite3_value_bytes(IntPtr pValue);
    public delegate double Tsqlite3_value_double(IntPtr pValue);
    public delegate long Tsqlite3_value_int64(IntPtr pValue);
    /// <summary>
    /// Returns the engine's pointer rather than a string. The caller must read it before the value
    /// changes.
    /// </summary>
    public delegate IntPtr Tsqlite3_value_text(IntPtr pValue);
    public delegate int Tsqlite3_value_type(IntPtr pValue);
    public delegate IntPtr Tsqlite3_user_data(IntPtr pContext);
    public delegate string Tsqlite3_libversion();
    public delegate int Tsqlite3_create_collation(IntPtr pSQLite, string zName, int eTextRep, IntPtr userData, IntPtr func);
    /// <summary>
    /// xFunc, xStep and xFinal are native function pointers, and pApp is returned to them through
    /// sqlite3_user_data.
    /// </summary>
    public delegate int Tsqlite3_create_function(IntPtr pSQLite, string zFunctionName, int nArg, int eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);
    public delegate int Tsqlite3_enable_shared_cache(int Value);
    public delegate int Tsqlite3_busy_timeout(IntPtr pSQLite, int MilliSeconds);
    /// <summary>
    /// Also the shape of sqlite3_rekey, which takes the same handle, key and size.
    /// </summary>
    public delegate int Tsqlite3_key(IntPtr pSQLite, string Key, int size);
}

namespace Devart.SQLiteDac.Units
{
    /// <summary>
    /// The engine's entry points as the SQLite classes call them. InitSQLite points them at the
    /// imports of LiteCallCLRUni (sqlite3.dll, mapped to the system's library elsewhere); text
    /// results are read from the engine's memory here.
    /// </summary>
    public sealed class LiteCallUni
    {
        /// <summary>Destructor values for bound text and blobs: keep the pointer, or copy now.</summary>
        public static readonly IntPtr SQLITE_STATIC = IntPtr.Zero;
        /// <summary>
        /// -1 tells the engine to copy bound or returned data before the call returns.
        /// </summary>
        public static readonly IntPtr SQLITE_TRANSIENT = new IntPtr(-1);

        public static Tsqlite3_open sqlite3_open;
        public static Tsqlite3_close sqlite3_close;
        public static Tsqlite3_errcode sqlite3_errcode;
        public static Tsqlite3_errmsg sqlite3_errmsg;
        public static Tsqlite3_last_insert_rowid sqlite3_last_insert_rowid;
        public static Tsqlite3_changes sqlite3_changes;
        public static Tsqlite3_prepare_v2 sqlite3_prepare_v2;
        public static Tsqlite3_step sqlite3_step;
        public static Tsqlite3_reset sqlite3_reset;
        public static Tsqlite3_finalize sqlite3_finalize;
        public static Tsqlite3_column_count sqlite3_column_count;
        public static Tsqlite3_column_type sqlite3_column_type;
        public static Tsqlite3_column_name sqlite3_column_name;
        /// <summary>
        /// The four metadata entries reuse the column name shape, since they take the same
        /// arguments and return text.
        /// </summary>
        public static Tsqlite3_column_name sqlite3_column_origin_name;
        public static Tsqlite3_column_name sqlite3_column_table_name;
        public static Tsqlite3_column_name sqlite3_column_database_name;
        public static Tsqlite3_column_name sqlite3_column_decltype;
        public static Tsqlite3_column_blob sqlite3_column_blob;
        public static Tsqlite3_column_bytes sqlite3_column_bytes;
        public static Tsqlite3_column_double sqlite3_column_double;
        public static Tsqlite3_column_int sqlite3_column_int;
        public static Tsqlite3_column_int64 sqlite3_column_int64;
        /// <summary>
        /// Column text uses the string shape, so a value is copied into a managed string when it is
        /// read.
        /// </summary>
        public static Tsqlite3_column_name sqlite3_column_text;
        public static Tsqlite3_bind_parameter_count sqlite3_bind_parameter_count;
        public static Tsqlite3_bind_blob sqlite3_bind_blob;
        public static Tsqlite3_bind_double sqlite3_bind_double;
        public static Tsqlite3_bind_int64 sqlite3_bind_int64;
        public static Tsqlite3_bind_null sqlite3_bind_null;
        public static Tsqlite3_bind_text sqlite3_bind_text;
        public static Tsqlite3_result_blob sqlite3_result_blob;
        public static Tsqlite3_result_double sqlite3_result_double;
        public static Tsqlite3_result_int64 sqlite3_result_int64;
        public static Tsqlite3_result_null sqlite3_result_null;
        public static Tsqlite3_result_text sqlite3_result_text;
        public static Tsqlite3_value_blob sqlite3_value_blob;
        public static Tsqlite3_value_bytes sqlite3_value_bytes;
        /// <summary>
        /// Shares the byte-count shape of sqlite3_value_bytes.
        /// </summary>
        public static Tsqlite3_value_bytes sqlite3_value_bytes16;
        public static Tsqlite3_value_double sqlite3_value_double;
        public static Tsqlite3_value_int64 sqlite3_value_int64;
        public static Tsqlite3_value_text sqlite3_value_text;
        /// <summary>
        /// Like sqlite3_value_text, returns the raw pointer.
        /// </summary>
        public static Tsqlite3_value_text sqlite3_value_text16;
        public static Tsqlite3_value_type sqlite3_value_type;
        public static Tsqlite3_user_data sqlite3_user_data;
        public static Tsqlite3_libversion sqlite3_libversion;
        public static Tsqlite3_create_collation sqlite3_create_collation;
        public static Tsqlite3_create_function sqlite3_create_function;
        public static Tsqlite3_enable_shared_cache sqlite3_enable_shared_cache;
        public static Tsqlite3_busy_timeout sqlite3_busy_timeout;
        public static Tsqlite3_key sqlite3_key;
        /// <summary>
        /// Shares sqlite3_key's shape.
        /// </summary>
        public static Tsqlite3_key sqlite3_rekey;

        /// <summary>
        /// True only between a completed InitSQLite and the next FreeSQLite.
        /// </summary>
        internal static bool FSQLiteInited;
        /// <summary>
        /// Set when the column origin entry could be resolved in the loaded library.
        /// </summary>
        internal static bool FMetaDataAPIAvailable;

        static LiteCallUni()
        {
            // The runtime units are set up before this unit registers its finalization.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            // Registers Finalization to run with the runtime's finalization, so the flags are
            // cleared at shutdown.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialize();
        }

        public static void Initialize()
        {
            FSQLiteInited = false;
            FMetaDataAPIAvailable = false;
        }

        public static void Finalization()
        {
            // Only clears the flags; the delegate fields keep their bindings.
            FreeSQLite();
        }

        public static bool SQLiteInited()
        {
            return FSQLiteInited;
        }

        /// <summary>
        /// Points every entry at the library's import. The column metadata entries exist only in
        /// engines built with them, which IsMetaDataAPIAvailable then reports.
        /// </summary>
        public static void InitSQLite()
        {
            sqlite3_open = LiteCallCLRUni.sqlite3_open;
            sqlite3_close = LiteCallCLRUni.sqlite3_close;
            sqlite3_errcode = LiteCallCLRUni.sqlite3_errcode;
            // The engine owns the returned text, so PtrToStringAnsi copies it at once; a zero
            // pointer comes back as null.
            sqlite3_errmsg = pDb => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_errmsg(pDb));
            sqlite3_last_insert_rowid = LiteCallCLRUni.sqlite3_last_insert_rowid;
            sqlite3_changes = LiteCallCLRUni.sqlite3_changes;
            sqlite3_prepare_v2 = LiteCallCLRUni.sqlite3_prepare_v2;
            sqlite3_step = LiteCallCLRUni.sqlite3_step;
            sqlite3_reset = LiteCallCLRUni.sqlite3_reset;
            sqlite3_finalize = LiteCallCLRUni.sqlite3_finalize;
            sqlite3_column_count = LiteCallCLRUni.sqlite3_column_count;
            sqlite3_column_type = LiteCallCLRUni.sqlite3_column_type;
            // The column name, the four metadata entries and column text use the same copy-on-read
            // wrapping.
            sqlite3_column_name = (pStmt, iCol) => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_column_name(pStmt, iCol));
            sqlite3_column_origin_name = (pStmt, iCol) => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_column_origin_name(pStmt, iCol));
            sqlite3_column_table_name = (pStmt, iCol) => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_column_table_name(pStmt, iCol));
            sqlite3_column_database_name = (pStmt, iCol) => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_column_database_name(pStmt, iCol));
            sqlite3_column_decltype = (pStmt, iCol) => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_column_decltype(pStmt, iCol));
            sqlite3_column_blob = LiteCallCLRUni.sqlite3_column_blob;
            sqlite3_column_bytes = LiteCallCLRUni.sqlite3_column_bytes;
            sqlite3_column_double = LiteCallCLRUni.sqlite3_column_double;
            sqlite3_column_int = LiteCallCLRUni.sqlite3_column_int;
            sqlite3_column_int64 = LiteCallCLRUni.sqlite3_column_int64;
            sqlite3_column_text = (pStmt, iCol) => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_column_text(pStmt, iCol));
            sqlite3_bind_parameter_count = LiteCallCLRUni.sqlite3_bind_parameter_count;
            sqlite3_bind_blob = LiteCallCLRUni.sqlite3_bind_blob;
            sqlite3_bind_double = LiteCallCLRUni.sqlite3_bind_double;
            sqlite3_bind_int64 = LiteCallCLRUni.sqlite3_bind_int64;
            sqlite3_bind_null = LiteCallCLRUni.sqlite3_bind_null;
            sqlite3_bind_text = LiteCallCLRUni.sqlite3_bind_text;
            sqlite3_result_blob = LiteCallCLRUni.sqlite3_result_blob;
            sqlite3_result_double = LiteCallCLRUni.sqlite3_result_double;
            sqlite3_result_int64 = LiteCallCLRUni.sqlite3_result_int64;
            sqlite3_result_null = LiteCallCLRUni.sqlite3_result_null;
            sqlite3_result_text = LiteCallCLRUni.sqlite3_result_text;
            sqlite3_value_blob = LiteCallCLRUni.sqlite3_value_blob;
            sqlite3_value_bytes = LiteCallCLRUni.sqlite3_value_bytes;
            sqlite3_value_bytes16 = LiteCallCLRUni.sqlite3_value_bytes16;
            sqlite3_value_double = LiteCallCLRUni.sqlite3_value_double;
            sqlite3_value_int64 = LiteCallCLRUni.sqlite3_value_int64;
            // Both text entries are bound without wrapping, so they keep returning pointers.
            sqlite3_value_text = LiteCallCLRUni.sqlite3_value_text;
            sqlite3_value_text16 = LiteCallCLRUni.sqlite3_value_text16;
            sqlite3_value_type = LiteCallCLRUni.sqlite3_value_type;
            sqlite3_user_data = LiteCallCLRUni.sqlite3_user_data;
            // Takes the same copy-on-read wrapping, so the library's version text comes back as a
            // managed string.
            sqlite3_libversion = () => Marshal.PtrToStringAnsi(LiteCallCLRUni.sqlite3_libversion());
            sqlite3_create_collation = LiteCallCLRUni.sqlite3_create_collation;
            sqlite3_create_function = LiteCallCLRUni.sqlite3_create_function;
            sqlite3_enable_shared_cache = LiteCallCLRUni.sqlite3_enable_shared_cache;
            sqlite3_busy_timeout = LiteCallCLRUni.sqlite3_busy_timeout;
            sqlite3_key = LiteCallCLRUni.sqlite3_key;
            sqlite3_rekey = LiteCallCLRUni.sqlite3_rekey;
            try
            {
                // Prelink resolves the import now, so a library built without the metadata
                // functions raises EntryPointNotFoundException here rather than at first use. Only
                // that exception is caught.
                Marshal.Prelink(typeof(LiteCallCLRUni).GetMethod("sqlite3_column_origin_name"));
                FMetaDataAPIAvailable = true;
            }
            catch (EntryPointNotFoundException)
            {
                FMetaDataAPIAvailable = false;
            }
            // Set last, so an exception above leaves the flag false.
            FSQLiteInited = true;
        }

        public static void FreeSQLite()
        {
            // Afterwards, SQLiteInited and IsMetaDataAPIAvailable both report false until
            // InitSQLite runs again.
            FSQLiteInited = false;
            FMetaDataAPIAvailable = false;
        }

        public static bool IsMetaDataAPIAvailable()
        {
            return FMetaDataAPIAvailable;
        }

        public static void GetLiteErrorCode(IntPtr pSQLite, ref int ErrorCode)
        {
            // Needs InitSQLite first; until then sqlite3_errcode is null.
            ErrorCode = sqlite3_errcode(pSQLite);
        }

        public static void GetLiteErrorMsg(IntPtr pSQLite, ref string ErrorMsg)
        {
            // Needs InitSQLite first. The message is copied from the engine for this handle.
            ErrorMsg = sqlite3_errmsg(pSQLite);
        }

        /// <summary>The engine's description of a primary result code.</summary>
        public static void GetPredefinedErrorMsg(int ErrorCode, ref string ErrorMsg)
        {
            // Only the low byte picks the text, so an extended code such as 0x10A reads as 10,
            // disk I/O error. Codes 100 and 101 are the row and done results of stepping, and any
            // other value gives "unknown error".
            switch (ErrorCode & 0xFF)
            {
                case 0: ErrorMsg = "not an error"; break;
                case 1: ErrorMsg = "SQL logic error or missing database"; break;
                case 2: ErrorMsg = "internal logic error"; break;
                case 3: ErrorMsg = "access permission denied"; break;
                case 4: ErrorMsg = "callback requested query abort"; break;
                case 5: ErrorMsg = "database is locked"; break;
                case 6: ErrorMsg = "database table is locked"; break;
                case 7: ErrorMsg = "out of memory"; break;
                case 8: ErrorMsg = "attempt to write a readonly database"; break;
                case 9: ErrorMsg = "interrupted"; break;
                case 10: ErrorMsg = "disk I/O error"; break;
                case 11: ErrorMsg = "database disk image is malformed"; break;
                case 12: ErrorMsg = "unknown operation"; break;
                case 13: ErrorMsg = "database or disk is full"; break;
                case 14: ErrorMsg = "unable to open database file"; break;
                case 15: ErrorMsg = "locking protocol"; break;
                case 16: ErrorMsg = "table contains no data"; break;
                case 17: ErrorMsg = "database schema has changed"; break;
                case 18: ErrorMsg = "string or blob too big"; break;
                case 19: ErrorMsg = "constraint failed"; break;
                case 20: ErrorMsg = "datatype mismatch"; break;
                case 21: ErrorMsg = "library routine called out of sequence"; break;
                case 22: ErrorMsg = "large file support is disabled"; break;
                case 23: ErrorMsg = "authorization denied"; break;
                case 24: ErrorMsg = "auxiliary database format error"; break;
                case 25: ErrorMsg = "bind or column index out of range"; break;
                case 26: ErrorMsg = "file is encrypted or is not a database"; break;
                case 100: ErrorMsg = "another row available"; break;
                case 101: ErrorMsg = "no more rows available"; break;
                default: ErrorMsg = "unknown error"; break;
            }
        }
    }
}
