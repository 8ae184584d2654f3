/*
 * Declares static bindings to the SQLite C library for connections, statements, parameter binding,
 * function results and arguments, registration of functions and collations, and keys, plus a type
 * initializer. A typical path is open, then sqlite3_prepare_v2 for a statement handle, bind_* for
 * its parameters, sqlite3_step for each row, column_* to read the current row, then reset or
 * finalize, and finally close. The result_* and value_* entry points serve callbacks registered
 * through create_function or create_collation, working through the context and value pointers the
 * engine passes in. Every handle is a plain IntPtr, so the caller owns it and must release it
 * exactly once.
 */
namespace Devart.SQLiteDac.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Thin P/Invoke layer over the SQLite C interface. Every entry point uses Cdecl to match the
    /// engine's exports. Engine failures come back as return codes or through sqlite3_errcode, not
    /// through the OS last-error value that SetLastError captures. Text results come back as
    /// pointers into the engine's own memory, which the engine keeps (a string result would be
    /// freed by the marshaller); LiteCallUni reads them.
    /// </summary>
    public sealed class LiteCallCLRUni
    {
        /// <summary>
        /// Ansi marshalling hands the engine a temporary single-byte copy of the filename in the
        /// system code page, freed when the call returns. The engine usually writes a connection
        /// handle to ppDb even when the return code reports failure, so a nonzero handle still
        /// needs sqlite3_close.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_open", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_open(String @filename, out IntPtr ppDb);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_open16", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_open16(String @filename, out IntPtr ppDb);

        /// <summary>
        /// flags combine the engine's open-mode bits such as read-only, read-write and create; a
        /// null zVfs marshals as a null pointer, which selects the default VFS.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_open_v2", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_open_v2(String @filename, out IntPtr ppDb, int flags, String zVfs);

        /// <summary>
        /// Closing fails with a busy code and leaves the connection open while any statement on it
        /// is unfinalized, so every statement handle must go through sqlite3_finalize first.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_close", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_close(IntPtr pDb);

        /// <summary>
        /// Reports the code of the most recent failing call on this connection; read it at once,
        /// because a later call on the same handle can overwrite it.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_errcode", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_errcode(IntPtr pDb);

        /// <summary>
        /// The pointer is UTF-8 text that stays valid only until the next call on the same
        /// connection, so copy it before doing anything else.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_errmsg", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_errmsg(IntPtr pDb);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_last_insert_rowid", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sqlite3_last_insert_rowid(IntPtr pDb);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_changes", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_changes(IntPtr pDb);

        /// <summary>
        /// A negative nByte makes the engine read to the terminator; a positive one counts bytes of
        /// the marshalled buffer, not characters. Only the first statement in zSql is compiled, and
        /// with pzTail as IntPtr.Zero the position of the rest is not reported. For an empty or
        /// whitespace-only string the call can succeed with ppStmt left as IntPtr.Zero, which must
        /// be checked before stepping.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_prepare_v2", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_prepare_v2(IntPtr db, String zSql, int nByte, out IntPtr ppStmt, IntPtr pzTail);

        /// <summary>
        /// A row code means column_* can read the current row and a done code means no rows remain;
        /// after done the statement must go through sqlite3_reset before it is stepped again.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_step", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_step(IntPtr pStmt);

        /// <summary>
        /// Rewinds the statement for another run; parameter bindings are kept, so only changed
        /// values need rebinding.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_reset", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_reset(IntPtr pStmt);

        /// <summary>
        /// The handle must not be used afterwards, and finalizing the same handle twice is
        /// undefined; IntPtr.Zero is accepted and does nothing.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_finalize", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_finalize(IntPtr pStmt);

        /// <summary>
        /// Returns zero for statements without a result set; column indexes for the column_* calls
        /// run from 0 to this count minus one.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_count", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_count(IntPtr pStmt);

        /// <summary>
        /// Call this before any conversion such as column_int or column_text, because a conversion
        /// can change the value's stored type and make a later check misleading.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_type", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_type(IntPtr pStmt, int iCol);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_name", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_name(IntPtr pStmt, int iCol);

        /// <summary>
        /// This and the next two entry points exist only in engine builds with column metadata
        /// support; otherwise the first call raises EntryPointNotFoundException. They return
        /// IntPtr.Zero for result columns that are expressions rather than table columns.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_origin_name", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_origin_name(IntPtr pStmt, int iCol);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_table_name", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_table_name(IntPtr pStmt, int iCol);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_database_name", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_database_name(IntPtr pStmt, int iCol);

        /// <summary>
        /// Declared type text from the table definition, or IntPtr.Zero for expression columns; the
        /// storage class of a stored value may still differ from it.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_decltype", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_decltype(IntPtr pStmt, int iCol);

        /// <summary>
        /// Call this before sqlite3_column_bytes, since taking the size first and then the blob can
        /// trigger a conversion that makes the size stale. A zero-length blob gives IntPtr.Zero,
        /// and the pointer lasts only until the next step, reset or finalize.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_blob", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_blob(IntPtr pStmt, int iCol);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_bytes", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_bytes(IntPtr pStmt, int iCol);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_double", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern double sqlite3_column_double(IntPtr pStmt, int iCol);

        /// <summary>
        /// Keeps only the low 32 bits, so values beyond the int range, such as large rowids, need
        /// sqlite3_column_int64.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_int", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_int(IntPtr pStmt, int iCol);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_int64", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sqlite3_column_int64(IntPtr pStmt, int iCol);

        /// <summary>
        /// UTF-8 text, or IntPtr.Zero for NULL; its byte length comes from sqlite3_column_bytes
        /// called afterwards, with the same pointer lifetime as sqlite3_column_blob.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_column_text", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_text(IntPtr pStmt, int iCol);

        /// <summary>
        /// Returns the largest parameter index; bind_* indexes start at 1, so valid values run from
        /// 1 to this count.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_bind_parameter_count", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_parameter_count(IntPtr pStmt);

        /// <summary>
        /// pDestrType tells the engine how to treat pBlob: SQLITE_STATIC keeps the pointer, so the
        /// memory must stay fixed and alive until rebinding or finalize, while SQLITE_TRANSIENT
        /// copies the bytes during the call.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_bind_blob", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_blob(IntPtr pStmt, int Index, IntPtr pBlob, int size, IntPtr pDestrType);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_bind_double", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_double(IntPtr pStmt, int Index, double Value);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_bind_int", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_int(IntPtr pStmt, int Index, int Value);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_bind_int64", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_int64(IntPtr pStmt, int Index, long Value);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_bind_null", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_null(IntPtr pStmt, int Index);

        /// <summary>
        /// Value is marshalled into a temporary ANSI buffer freed when the call returns, so
        /// pDestrType must make the engine copy (SQLITE_TRANSIENT); a kept pointer would refer to
        /// freed memory. A negative size reads to the terminator, and a positive one counts bytes
        /// of that buffer.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_bind_text", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_text(IntPtr pStmt, int Index, String Value, int size, IntPtr pDestrType);

        /// <summary>
        /// Called inside a registered function callback with the context it received, this sets
        /// that invocation's return value; pDestrType follows the copy-or-keep rule of
        /// sqlite3_bind_blob.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_blob", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_blob(IntPtr pContext, IntPtr pBlob, int Size, IntPtr pDestrType);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_double", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_double(IntPtr pContext, double Value);

        /// <summary>
        /// The engine copies the message, and a negative Size reads pMsg to its terminator; the 16
        /// variant below reads it as UTF-16.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_error", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error(IntPtr pContext, IntPtr pMsg, int Size);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_error16", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error16(IntPtr pContext, IntPtr pMsg, int Size);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_error_toobig", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error_toobig(IntPtr pContext);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_error_nomem", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error_nomem(IntPtr pContext);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_error_code", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error_code(IntPtr pContext, int ErrorCode);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_int", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_int(IntPtr pContext, int Value);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_int64", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_int64(IntPtr pContext, long Value);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_null", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_null(IntPtr pContext);

        /// <summary>
        /// pStr is UTF-8 here, while the 16, 16le and 16be variants below take UTF-16 in native,
        /// little-endian and big-endian byte order; Size counts bytes in each case.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_text", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text(IntPtr pContext, IntPtr pStr, int Size, IntPtr pDestrType);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_text16", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text16(IntPtr pContext, IntPtr pStr, int Size, IntPtr pDestrType);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_text16le", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text16le(IntPtr pContext, IntPtr pStr, int Size, IntPtr pDestrType);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_text16be", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text16be(IntPtr pContext, IntPtr pStr, int Size, IntPtr pDestrType);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_value", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_value(IntPtr pContext, IntPtr Value);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_result_zeroblob", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_zeroblob(IntPtr pContext, int Size);

        /// <summary>
        /// The value_* entry points read the argument pointers passed to a function callback, with
        /// the same rules as the column_* readers: check the type first, and take blob or text
        /// before its byte count.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_blob", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_value_blob(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_bytes", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_bytes(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_bytes16", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_bytes16(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_double", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern double sqlite3_value_double(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_int", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_int(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_int64", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sqlite3_value_int64(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_text", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_value_text(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_text16", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_value_text16(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_value_type", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_type(IntPtr pValue);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_user_data", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_user_data(IntPtr pContext);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_libversion", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_libversion();

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_libversion_number", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_libversion_number();

        /// <summary>
        /// func is a native comparison callback, for example from
        /// Marshal.GetFunctionPointerForDelegate; the delegate behind it must stay reachable while
        /// the collation is registered, or the garbage collector can reclaim it while the engine
        /// still calls it. eTextRep picks the encoding of the strings the callback receives.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_create_collation", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_collation(IntPtr pSQLite, String zName, int eTextRep, IntPtr userData, IntPtr func);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_create_collation16", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_collation16(IntPtr pSQLite, String zName, int eTextRep, IntPtr userData, IntPtr func);

        /// <summary>
        /// An nArg of -1 accepts any argument count. A scalar function passes xFunc with xStep and
        /// xFinal as IntPtr.Zero, and an aggregate does the reverse; the delegate-lifetime rule of
        /// sqlite3_create_collation holds for each callback pointer.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_create_function", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_function(IntPtr pSQLite, String zFunctionName, int nArg, int eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_create_function16", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_function16(IntPtr pSQLite, String zFunctionName, int nArg, int eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);

        /// <summary>
        /// Process-wide: nonzero turns on shared cache for connections opened after the call, and
        /// zero turns it off.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_enable_shared_cache", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_enable_shared_cache(int Value);

        /// <summary>
        /// Retries a locked database for up to MilliSeconds before the blocked call returns a busy
        /// code; zero or less turns retrying off. It replaces any handler set through
        /// sqlite3_busy_handler.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_busy_timeout", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_busy_timeout(IntPtr pSQLite, int MilliSeconds);

        /// <summary>
        /// The callback receives userData and a retry count; nonzero means retry, and zero makes
        /// the blocked call fail with a busy code.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_busy_handler", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_busy_handler(IntPtr pSQLite, IntPtr func, IntPtr userData);

        /// <summary>
        /// Present only in engine builds with encryption support; elsewhere the first call raises
        /// EntryPointNotFoundException. size is the byte length of the marshalled ANSI key.
        /// </summary>
        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_key", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_key(IntPtr pSQLite, String Key, int size);

        [DllImport("sqlite3.dll", EntryPoint = "sqlite3_rekey", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_rekey(IntPtr pSQLite, String NewKey, int size);

        /// <summary>
        /// Runs the type initializers of the units this class relies on, in this fixed order;
        /// RunClassConstructor does nothing for a type whose initializer has already run.
        /// </summary>
        static LiteCallCLRUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LiteCallUni).TypeHandle);
            RunStaticInitHook();
        }

        /// <summary>
        /// With an empty body, calling it from outside only forces the static constructor above to
        /// run first.
        /// </summary>
        public static void RunStaticInitHook()
        {
        }
    }
}
