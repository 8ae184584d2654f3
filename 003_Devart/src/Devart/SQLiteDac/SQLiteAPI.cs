/*
 * Declares the delegate types through which managed code calls native SQLite functions and through
 * which SQLite calls back into managed code, plus two auto-layout holders and an index-type enum.
 * Each _sqlite3_* delegate mirrors one native signature, with connections, statements, function
 * contexts and values passed as opaque IntPtr handles. The usual path is open, prepare_v2, bind,
 * step, column reads, reset or finalize, then close; user functions and collations are registered
 * through create_function and create_collation.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Devart.SQLiteDac
{
  #region Delegate definitions

  /// <summary>
  /// Matches SQLite's scalar-function callback: Context goes to the _sqlite3_result_* calls, and
  /// pData points to ParamCount value pointers read with the _sqlite3_value_* calls. A delegate
  /// whose pointer is handed to native code must stay referenced while SQLite can call it, or the
  /// collector may reclaim it.
  /// </summary>
  public delegate void TCallBackLiteFunction(IntPtr Context, Int32 ParamCount, IntPtr pData);

  /// <summary>
  /// Matches the collation compare callback: both strings arrive as pointers with byte lengths and
  /// need not be NUL-terminated; the result is negative, zero or positive.
  /// </summary>
  public delegate Int32 TCallBackLiteCollation(IntPtr pUserData, Int32 StrSize1,
    IntPtr pStr1, Int32 StrSize2, IntPtr pStr2);

  public delegate Int32 TLiteWideCollation(String Str1, String Str2);
  public delegate Int32 TLiteCollation(String Str1, String Str2);
  public delegate Int32 TLiteAnsiCollation(Elrevia.Delphi.AnsiString Str1, Elrevia.Delphi.AnsiString Str2);
  [return: Elrevia.Vcl.Variant]
  public delegate Object TLiteFunction(Object[]/*Variant*/ InValues);

  /// <summary>
  /// The CA1030 suppressions only silence a design-analysis warning and do not affect marshaling.
  /// userData is handed back to func on each busy call.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_busy_handler(IntPtr pSQLite, IntPtr func, IntPtr userData);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_busy_timeout(IntPtr pSQLite, Int32 MilliSeconds);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_changes(IntPtr pDb);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_close(IntPtr pDb);
  /// <summary>
  /// A String without MarshalAs is marshaled as ANSI text, while the 16 variants mark names LPWStr
  /// and pass UTF-16; eTextRep states the encoding the callback expects.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_create_collation(IntPtr pSQLite, String zName,
    Int32 eTextRep, IntPtr userData, IntPtr func);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_create_collation16(IntPtr pSQLite, [MarshalAs(UnmanagedType.LPWStr)] String zName,
    Int32 eTextRep, IntPtr userData, IntPtr func);
  /// <summary>
  /// nArg of -1 accepts any argument count; a scalar function sets xFunc and leaves xStep and
  /// xFinal zero, an aggregate does the reverse, and pApp returns through _sqlite3_user_data.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_create_function(IntPtr pSQLite, String zFunctionName,
    Int32 nArg, Int32 eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_create_function16(IntPtr pSQLite, [MarshalAs(UnmanagedType.LPWStr)] String zFunctionName,
    Int32 nArg, Int32 eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_enable_shared_cache(Int32 Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_errcode(IntPtr pDb);
  /// <summary>
  /// The pointer refers to message text owned by SQLite; it is copied out, never freed, and a later
  /// call on the connection may replace it.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_errmsg(IntPtr pDb);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_key(IntPtr pSQLite, String key, Int32 size);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int64 _sqlite3_last_insert_rowid(IntPtr pDb);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_libversion_number();
  
  /// <summary>
  /// SQLite sets ppDb even on most failed opens, so that handle still needs _sqlite3_close.
  /// </summary>
  public delegate Int32 _sqlite3_open16([MarshalAs(UnmanagedType.LPWStr)] String filename, out IntPtr ppDb);
  public delegate Int32 _sqlite3_open(String filename, out IntPtr ppDb);
  /// <summary>
  /// A null zVfs marshals as a null pointer and selects the default VFS.
  /// </summary>
  public delegate Int32 _sqlite3_open_v2(String filename, out IntPtr ppDb, Int32 flags, String zVfs);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_rekey(IntPtr pSQLite, String newkey, Int32 size);

  /// <summary>
  /// Bind indexes start at 1, so the first placeholder is 1. pDestrType tells SQLite whether to
  /// copy the buffer; if it does not, the buffer must stay valid until the statement is rebound,
  /// reset or finalized.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_bind_blob(IntPtr pStmt, Int32 Index, IntPtr pBlob,
    Int32 Size, IntPtr pDestrType);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_bind_double(IntPtr pStmt, Int32 Index, Double Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_bind_int(IntPtr pStmt, Int32 Index, Int32 Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_bind_int64(IntPtr pStmt, Int32 Index, Int64 Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_bind_null(IntPtr pStmt, Int32 Index);
  
  public delegate Int32 _sqlite3_bind_parameter_count(IntPtr pStmt);
  /// <summary>
  /// A negative Size makes SQLite read up to the first NUL; otherwise Size counts bytes of the
  /// marshaled ANSI text, not characters.
  /// </summary>
  public delegate Int32 _sqlite3_bind_text(IntPtr pStmt, Int32 Index, String Value, 
    Int32 Size, IntPtr pDestrType);

  /// <summary>
  /// Column indexes start at 0, unlike bind indexes. Pointers from the column_* calls refer to
  /// SQLite-owned memory valid only until the next step, reset or finalize, or a type conversion on
  /// that column.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_column_blob(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_column_bytes(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_column_count(IntPtr pStmt);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_column_database_name(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_column_decltype(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Double _sqlite3_column_double(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_column_int(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int64 _sqlite3_column_int64(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_column_name(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_column_origin_name(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_column_table_name(IntPtr pStmt, Int32 iCol);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_column_text(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_column_type(IntPtr pStmt, Int32 iCol);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_finalize(IntPtr pStmt);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_libversion();

  /// <summary>
  /// A negative nByte reads zSql to its first NUL; a non-zero pzTail receives a pointer past the
  /// first statement, so multi-statement text is prepared one statement at a time. ppStmt is zero
  /// for text holding only whitespace or comments.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_prepare_v2(IntPtr db, String zSql, Int32 nByte, out IntPtr ppStmt, IntPtr pzTail);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_reset(IntPtr pStmt);

  /// <summary>
  /// Called inside a function callback with its Context; the last result_* call before the callback
  /// returns sets the result.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_blob(IntPtr pContext, IntPtr pBlob, Int32 Size, IntPtr pDestrType);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_double(IntPtr pContext, Double Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_error(IntPtr pContext, IntPtr pMsg, Int32 Size);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_error16(IntPtr pContext, IntPtr pMsg, Int32 Size);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_error_code(IntPtr pContext, Int32 ErrorCode);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_error_nomem(IntPtr pContext);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_error_toobig(IntPtr pContext);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_int(IntPtr pContext, Int32 Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_int64(IntPtr pContext, Int64 Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_null(IntPtr pContext);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_text(IntPtr pContext, IntPtr pStr, Int32 Size, IntPtr pDestrType);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_text16(IntPtr pContext, IntPtr pStr, Int32 Size, IntPtr pDestrType);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_text16be(IntPtr pContext, IntPtr pStr, Int32 Size, IntPtr pDestrType);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_text16le(IntPtr pContext, IntPtr pStr, Int32 Size, IntPtr pDestrType);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_value(IntPtr pContext, IntPtr Value);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void _sqlite3_result_zeroblob(IntPtr pContext, Int32 Size);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_step(IntPtr pStmt);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_user_data(IntPtr pContext);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_value_blob(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_value_bytes(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_value_bytes16(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Double _sqlite3_value_double(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_value_int(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int64 _sqlite3_value_int64(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_value_text(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate IntPtr _sqlite3_value_text16(IntPtr pValue);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Int32 _sqlite3_value_type(IntPtr pValue);

  #endregion

  #region Types used only inside of Devart.SQLiteDac classes
  /// <summary>
  /// Auto layout keeps these holders managed-only; copies share the referenced objects.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct SQLiteRecordSetPair
  {
    public Devart.Dac.TCRRecordSet SourceRecordSet;
    public Devart.Dac.TCRRecordSet DestRecordSet;
  };
  [StructLayout(LayoutKind.Auto)]
  internal struct SQLiteMetaDataBuffer
  {
    public Devart.Dac.TData MetaData;
    public IntPtr RecBuf;
  };
  #endregion

  #region Enum definitions

  /// <summary>
  /// Byte values follow declaration order: itPrimaryKey 0, itUnique 1, itNonUnique 2.
  /// </summary>
  public enum TIndexType : byte
  {
    itPrimaryKey,
    itUnique,
    itNonUnique
  }

  #endregion
}
