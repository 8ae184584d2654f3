/*
 * Declares entry points of the InterBase/Firebird client library as static P/Invoke methods, so
 * managed code can call its C API directly; every import names gds32.dll and binds to the export
 * of the same name. The class keeps no state. Native handles, status vectors, descriptors and
 * buffers are all passed in as pointers, so callers own that unmanaged memory and must keep it
 * alive and in place for each call. Callers follow the API's order: attach, start a transaction,
 * allocate and prepare a statement, execute and fetch, then commit or roll back and detach. Each
 * export is resolved only on its first call, so a client library that lacks one export fails only
 * on calls to it.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Devart.IbDac.Units;

namespace Devart.IbDac.Units
{
  /// <summary>
  /// Imports that return Int32 give back the first error code of the status vector. Zero means
  /// success, and nonzero means the vector at status_vector holds the error. SetLastError only
  /// captures the Win32 error code; database errors arrive through the status vector, not
  /// Marshal.GetLastWin32Error.
  /// </summary>
  public sealed class IBCCallCLRUni
  {
    /// <summary>
    /// db_handle is the address of an unmanaged handle slot, which must hold zero before the call;
    /// on success the library writes the new connection handle there. A db_name_length of 0 makes
    /// the library read db_name as a zero-terminated string. parm_buffer is pinned only for the
    /// call, and as an Int16 its length tops out at 32767 bytes.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_attach_database", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_attach_database(IntPtr status_vector, Int16 db_name_length, IntPtr db_name, IntPtr db_handle, Int16 parm_buffer_length, Byte[] parm_buffer);

    /// <summary>
    /// Array calls take descriptors by pointer. Each export ending in 2 has the same signature as
    /// its base call, so only the descriptor memory passed in tells them apart, and it must use the
    /// layout that export reads.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_array_gen_sdl", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_gen_sdl(IntPtr status_vector, IntPtr isc_array_desc, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5);

    [DllImport("gds32.dll", EntryPoint = "isc_array_gen_sdl2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_gen_sdl2(IntPtr status_vector, IntPtr isc_array_desc, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5);

    /// <summary>
    /// slice_length points to the byte count for dest_array. array_id is the address of the array
    /// id read from the row, and both buffers must stay in place until the call returns.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_array_get_slice", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_get_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr dest_array, IntPtr slice_length);

    [DllImport("gds32.dll", EntryPoint = "isc_array_get_slice2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_get_slice2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr dest_array, IntPtr slice_length);

    /// <summary>
    /// table_name and column_name point to zero-terminated names. The descriptor is filled in
    /// place, so it must already be allocated at full size.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_array_lookup_bounds", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_lookup_bounds(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);

    [DllImport("gds32.dll", EntryPoint = "isc_array_lookup_bounds2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_lookup_bounds2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);

    [DllImport("gds32.dll", EntryPoint = "isc_array_lookup_desc", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);

    [DllImport("gds32.dll", EntryPoint = "isc_array_lookup_desc2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_lookup_desc2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);

    /// <summary>
    /// Fills the descriptor from the arguments alone, with no database or transaction handle,
    /// unlike the lookup calls above.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_array_set_desc", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, IntPtr sql_dtype, IntPtr sql_length, IntPtr sql_dimensions, IntPtr descriptor);

    [DllImport("gds32.dll", EntryPoint = "isc_array_set_desc2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_set_desc2(IntPtr status_vector, IntPtr table_name, IntPtr column_name, IntPtr sql_dtype, IntPtr sql_length, IntPtr sql_dimensions, IntPtr descriptor);

    /// <summary>
    /// The counterpart of get_slice: source_array is read, and the id of the stored array is
    /// written through array_id so it can be put into the row.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_array_put_slice", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_put_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr source_array, IntPtr slice_length);

    [DllImport("gds32.dll", EntryPoint = "isc_array_put_slice2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_array_put_slice2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr source_array, IntPtr slice_length);

    /// <summary>
    /// Returns void, so there is no status to check; the descriptor is simply filled with defaults
    /// for the named column.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_blob_default_desc", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_blob_default_desc(IntPtr descriptor, IntPtr table_name, IntPtr column_name);

    [DllImport("gds32.dll", EntryPoint = "isc_blob_default_desc2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_blob_default_desc2(IntPtr descriptor, IntPtr table_name, IntPtr column_name);

    /// <summary>
    /// Builds a blob parameter buffer that converts between the two descriptors. bpb_buffer holds
    /// at most bpb_buffer_length bytes, and the size actually written goes to the UInt16 at
    /// bpb_length.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_blob_gen_bpb", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_blob_gen_bpb(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, UInt16 bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);

    [DllImport("gds32.dll", EntryPoint = "isc_blob_gen_bpb2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_blob_gen_bpb2(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, UInt16 bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);

    /// <summary>
    /// Info calls share one shape: item_list_buffer names the items wanted and result_buffer
    /// receives tagged results. Both lengths are Int16, so no buffer above 32767 bytes can be
    /// described.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_blob_info", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_blob_info(IntPtr status_vector, IntPtr blob_handle, Int16 item_list_buffer_length, IntPtr item_list_buffer, Int16 result_buffer_length, IntPtr result_buffer);

    /// <summary>
    /// Unlike isc_blob_lookup_desc2, the names here are Byte arrays, pinned for the call and read
    /// as C strings, so each array needs a trailing zero byte.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_blob_lookup_desc", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_blob_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, Byte[] table_name, Byte[] column_name, IntPtr descriptor, IntPtr @global);

    [DllImport("gds32.dll", EntryPoint = "isc_blob_lookup_desc2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_blob_lookup_desc2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor, IntPtr @global);

    /// <summary>
    /// subtype, charset and segment_size go straight into the descriptor as Int16 values; a segment
    /// size above 32767 cannot be expressed here.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_blob_set_desc", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_blob_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, Int16 subtype, Int16 charset, Int16 segment_size, IntPtr descriptor);

    [DllImport("gds32.dll", EntryPoint = "isc_blob_set_desc2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_blob_set_desc2(IntPtr status_vector, IntPtr table_name, IntPtr column_name, Int16 subtype, Int16 charset, Int16 segment_size, IntPtr descriptor);

    /// <summary>
    /// Discards a blob being written instead of storing it, where isc_close_blob keeps it; both
    /// clear the handle slot on success.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_cancel_blob", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_cancel_blob(IntPtr status_vector, IntPtr blob_handle);

    /// <summary>
    /// event_id is the address of the id that isc_que_events wrote; cancelling stops a pending
    /// callback for that registration.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_cancel_events", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_cancel_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id);

    [DllImport("gds32.dll", EntryPoint = "isc_close_blob", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_close_blob(IntPtr status_vector, IntPtr blob_handle);

    /// <summary>
    /// Commits but keeps the transaction handle open, so cursors and prepared statements on it
    /// survive. isc_commit_transaction below ends the transaction and zeroes the handle slot.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_commit_retaining", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_commit_retaining(IntPtr status_vector, IntPtr tran_handle);

    [DllImport("gds32.dll", EntryPoint = "isc_commit_transaction", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_commit_transaction(IntPtr status_vector, IntPtr tran_handle);

    /// <summary>
    /// The blob_handle slot must hold zero, and blob_id receives the id to store in the row. A null
    /// bpb_address array is marshalled as a null pointer, which matches a bpb_length of 0 for
    /// default parameters.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_create_blob2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_create_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, Int16 bpb_length, Byte[] bpb_address);

    [DllImport("gds32.dll", EntryPoint = "isc_database_info", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_database_info(IntPtr status_vector, IntPtr db_handle, Int16 item_list_buffer_length, IntPtr item_list_buffer, Int16 result_buffer_length, IntPtr result_buffer);

    /// <summary>
    /// Converts the 8-byte timestamp at ib_date into the struct passed by reference; the sql_date
    /// and sql_time forms read 4-byte values. The managed layout of TCTimeStructure must match the
    /// C tm struct these calls fill, or fields land in the wrong place.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_decode_date", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_decode_date(IntPtr ib_date, ref TCTimeStructure tm_date);

    [DllImport("gds32.dll", EntryPoint = "isc_decode_sql_date", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_decode_sql_date(IntPtr ib_date, ref TCTimeStructure tm_date);

    [DllImport("gds32.dll", EntryPoint = "isc_decode_sql_time", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_decode_sql_time(IntPtr ib_time, ref TCTimeStructure tm_date);

    /// <summary>
    /// On success the handle slot is zeroed. Statements allocated on this connection with
    /// isc_dsql_alloc_statement2 are released along with it.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_detach_database", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_detach_database(IntPtr status_vector, IntPtr db_handle);

    /// <summary>
    /// Deletes the database of an attached connection and ends the attachment, so the handle is
    /// unusable afterwards.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_drop_database", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_drop_database(IntPtr status_vector, IntPtr db_handle);

    /// <summary>
    /// stmt_handle must point to a zeroed slot. The 2 form ties the statement to the connection so
    /// that detaching frees it.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_alloc_statement2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_alloc_statement2(IntPtr status_vector, IntPtr db_handle, IntPtr stmt_handle);

    /// <summary>
    /// Fills the output XSQLDA. If sqld comes back larger than sqln, the descriptor was too small.
    /// For example, a five-column select described into a descriptor with sqln of 1 reports sqld 5,
    /// so the caller reallocates for five entries and describes again.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_describe", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_describe(IntPtr status_vector, IntPtr stmt_handle, UInt16 dialect, IntPtr xsqlda);

    /// <summary>
    /// Describes input parameters rather than output columns, with the same rule that sqln must
    /// cover sqld.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_describe_bind", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_describe_bind(IntPtr status_vector, IntPtr stmt_handle, UInt16 dialect, IntPtr xsqlda);

    /// <summary>
    /// For a select, this opens the cursor that isc_dsql_fetch then reads; for other statements the
    /// xsqlda supplies input values.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_execute", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_execute(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, UInt16 dialect, IntPtr xsqlda);

    /// <summary>
    /// out_xsqlda receives a single result row directly, so statements that return at most one row
    /// need no fetch.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_execute2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_execute2(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, UInt16 dialect, IntPtr in_xsqlda, IntPtr out_xsqlda);

    /// <summary>
    /// statement is a raw pointer here, while isc_dsql_prepare takes a Byte array. A length of 0
    /// makes the library read the text as zero-terminated.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_execute_immediate", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_execute_immediate(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, UInt16 length, IntPtr statement, UInt16 dialect, IntPtr xsqlda);

    /// <summary>
    /// Returns 100 after the last row and 0 for each row placed into the XSQLDA buffers. A loop
    /// therefore stops on 100 and treats any other nonzero value as an error.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_fetch", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_fetch(IntPtr status_vector, IntPtr stmt_handle, UInt16 dialect, IntPtr xsqlda);

    /// <summary>
    /// options chooses between closing the cursor while keeping the prepared statement (DSQL_close,
    /// 1) and dropping the handle entirely (DSQL_drop, 2).
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_free_statement", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_free_statement(IntPtr status_vector, IntPtr stmt_handle, UInt16 options);

    /// <summary>
    /// The statement bytes are pinned only for the call. As a UInt16, length limits the text to
    /// 65535 bytes.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_prepare", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_prepare(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, UInt16 length, Byte[] statement, UInt16 dialect, IntPtr xsqlda);

    /// <summary>
    /// The cursor name is read from unmanaged memory; _type is passed through unchanged.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_set_cursor_name", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_set_cursor_name(IntPtr status_vector, IntPtr stmt_handle, IntPtr cursor_name, UInt16 _type);

    /// <summary>
    /// Uses the same item-list and result-buffer shape as the other info calls, for a prepared
    /// statement.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_sql_info", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_sql_info(IntPtr status_vector, IntPtr stmt_handle, Int16 item_length, IntPtr items, Int16 buffer_length, IntPtr buffer);

    /// <summary>
    /// The reverse of the decode calls: reads the struct and writes the encoded value to ib_date,
    /// which must point to memory of the matching size.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_encode_date", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_encode_date(ref TCTimeStructure tm_date, IntPtr ib_date);

    [DllImport("gds32.dll", EntryPoint = "isc_encode_sql_date", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_encode_sql_date(ref TCTimeStructure tm_date, IntPtr ib_date);

    [DllImport("gds32.dll", EntryPoint = "isc_encode_sql_time", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_encode_sql_time(ref TCTimeStructure tm_date, IntPtr ib_time);

    /// <summary>
    /// This is the only import declared Cdecl. The C function takes a variable argument list, and
    /// under cdecl the caller clears the stack, so passing all fifteen event pointers works while
    /// the library reads only the first id_count. The library allocates both buffers and writes
    /// their addresses through the ref parameters. The returned length is what isc_que_events and
    /// isc_event_counts take, and both buffers go back through isc_free.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_event_block", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    public static extern Int32 isc_event_block(ref IntPtr event_buffer, ref IntPtr result_buffer, UInt16 id_count, IntPtr event_1, IntPtr event_2, IntPtr event_3, IntPtr event_4, IntPtr event_5, IntPtr event_6, IntPtr event_7, IntPtr event_8, IntPtr event_9, IntPtr event_10, IntPtr event_11, IntPtr event_12, IntPtr event_13, IntPtr event_14, IntPtr event_15);

    /// <summary>
    /// Releases memory the client library allocated, such as the event buffers above; memory
    /// allocated by managed code does not belong here.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_free", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_free(IntPtr buffer);

    /// <summary>
    /// Here status_vector receives per-event counts rather than errors. For each event it gets the
    /// difference between result_buffer and event_buffer, and the result is then copied into
    /// event_buffer so the next comparison starts from the new totals.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_event_counts", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_event_counts(IntPtr status_vector, Int16 buffer_length, IntPtr event_buffer, IntPtr result_buffer);

    /// <summary>
    /// Reads at most seg_buffer_length bytes (up to 65535) and writes the count read to the UInt16
    /// at actual_seg_length. A segment larger than the buffer and the end of the blob are both
    /// reported through the return code, so a read loop must check it.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_get_segment", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_get_segment(IntPtr status_vector, IntPtr blob_handle, IntPtr actual_seg_length, UInt16 seg_buffer_length, IntPtr seg_buffer);

    /// <summary>
    /// In the C API this takes the address of the status-vector pointer and advances it past each
    /// message it formats. Repeated calls therefore walk the vector until one returns zero.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_interprete", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_interprete(IntPtr buffer, IntPtr status_vector);

    /// <summary>
    /// Opens an existing blob by the id at blob_id. The handle slot must hold zero, and the bpb
    /// rules match isc_create_blob2.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_open_blob2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_open_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, Int16 bpb_length, Byte[] bpb_buffer);

    /// <summary>
    /// The first phase of a two-phase commit; msg carries msg_length bytes stored with the prepared
    /// transaction.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_prepare_transaction2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_prepare_transaction2(IntPtr status_vector, IntPtr tran_handle, Int16 msg_length, IntPtr msg);

    /// <summary>
    /// Writes one segment. The UInt16 length caps each segment at 65535 bytes, so larger data must
    /// be split across calls.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_put_segment", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_put_segment(IntPtr status_vector, IntPtr blob_handle, UInt16 seg_buffer_len, IntPtr seg_buffer);

    /// <summary>
    /// Registers for one asynchronous notification; event_function runs with event_function_arg
    /// when an event fires and must be queued again to hear later ones. If it comes from
    /// Marshal.GetFunctionPointerForDelegate, the delegate must stay referenced until the callback
    /// runs or isc_cancel_events returns.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_que_events", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_que_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id, Int16 length, IntPtr event_buffer, IntPtr event_function, IntPtr event_function_arg);

    /// <summary>
    /// Savepoints are addressed by the name at tran_name within the given transaction.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_release_savepoint", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_release_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name);

    [DllImport("gds32.dll", EntryPoint = "isc_rollback_retaining", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_rollback_retaining(IntPtr status_vector, IntPtr tran_handle);

    /// <summary>
    /// Option is passed through unchanged; the transaction stays open after rolling back to the
    /// savepoint.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_rollback_savepoint", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_rollback_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name, UInt16 Option);

    [DllImport("gds32.dll", EntryPoint = "isc_rollback_transaction", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_rollback_transaction(IntPtr status_vector, IntPtr tran_handle);

    /// <summary>
    /// teb_vector_address points to db_handle_count entries. Each entry names a database handle and
    /// its transaction parameter buffer, and tran_handle receives one transaction spanning them
    /// all.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_start_multiple", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_start_multiple(IntPtr status_vector, IntPtr tran_handle, Int16 db_handle_count, IntPtr teb_vector_address);

    [DllImport("gds32.dll", EntryPoint = "isc_start_savepoint", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_start_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name);

    /// <summary>
    /// Reduces the status vector to a single SQLCODE. isc_sql_interprete below turns that code into
    /// text in a buffer of buffer_length bytes.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_sqlcode", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_sqlcode(IntPtr status_vector);

    [DllImport("gds32.dll", EntryPoint = "isc_sql_interprete", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_sql_interprete(Int16 sqlcode, IntPtr buffer, Int16 buffer_length);

    [DllImport("gds32.dll", EntryPoint = "isc_transaction_info", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_transaction_info(IntPtr status_vector, IntPtr tran_handle, Int16 item_list_buffer_length, IntPtr item_list_buffer, Int16 result_buffer_length, IntPtr result_buffer);

    /// <summary>
    /// The single-argument form of isc_prepare_transaction2, with no message attached.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_prepare_transaction", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_prepare_transaction(IntPtr status_vector, IntPtr tran_handle);

    /// <summary>
    /// isc_arg4 is the only Int32 argument among these blob calls.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_seek_blob", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_seek_blob(IntPtr status_vector, IntPtr blob_handle, Int16 isc_arg3, Int32 isc_arg4, IntPtr isc_arg5);

    /// <summary>
    /// The message-based imports below pass raw buffers with UInt16 lengths instead of XSQLDA
    /// pointers. Their isc_arg parameters keep the positions of the native arguments, so argument
    /// order must not change.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_execute2_m", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_execute2_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, UInt16 isc_arg4, IntPtr isc_arg5, UInt16 isc_arg6, UInt16 isc_arg7, IntPtr isc_arg8, UInt16 isc_arg9, IntPtr isc_arg10, UInt16 isc_arg11, UInt16 isc_arg12, IntPtr isc_arg13);

    [DllImport("gds32.dll", EntryPoint = "isc_dsql_exec_immed3_m", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_exec_immed3_m(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, UInt16 isc_arg4, IntPtr isc_arg5, UInt16 isc_arg6, UInt16 isc_arg7, IntPtr isc_arg8, UInt16 isc_arg9, UInt16 isc_arg10, IntPtr isc_arg11, UInt16 isc_arg12, IntPtr isc_arg13, UInt16 isc_arg14, UInt16 isc_arg15, IntPtr isc_arg16);

    [DllImport("gds32.dll", EntryPoint = "isc_dsql_fetch_m", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_fetch_m(IntPtr status_vector, IntPtr statement_handle, UInt16 isc_arg3, IntPtr isc_arg4, UInt16 isc_arg5, UInt16 isc_arg6, IntPtr isc_arg7);

    [DllImport("gds32.dll", EntryPoint = "isc_dsql_insert_m", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_insert_m(IntPtr status_vector, IntPtr statement_handle, UInt16 isc_arg3, IntPtr isc_arg4, UInt16 isc_arg5, UInt16 isc_arg6, IntPtr isc_arg7);

    [DllImport("gds32.dll", EntryPoint = "isc_dsql_prepare_m", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 isc_dsql_prepare_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, UInt16 isc_arg4, IntPtr isc_arg5, UInt16 isc_arg6, UInt16 isc_arg7, IntPtr isc_arg8, UInt16 isc_arg9, IntPtr isc_arg10);

    /// <summary>
    /// dialect is an int and number_of_sql a uint here, unlike the UInt16 dialect of the other DSQL
    /// imports. The library reads number_of_sql statements through sql.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_batch_execute_immed", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_dsql_batch_execute_immed(IntPtr status_vector, IntPtr db_handle, IntPtr tr_handle, int dialect, uint number_of_sql, IntPtr sql, IntPtr rows_affected);

    /// <summary>
    /// The BLOB_ and Bopen calls work on blob streams. The returned IntPtr is a stream pointer, not
    /// a blob handle slot; the other BLOB_ calls take it, and BLOB_close releases it.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "BLOB_open", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern IntPtr BLOB_open(IntPtr blob_handle, IntPtr isc_arg2, Int32 isc_arg3);

    /// <summary>
    /// AnsiChar is passed by value, so its managed layout decides what the native side reads.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "BLOB_put", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_put(AnsiChar isc_arg1, IntPtr isc_arg2);

    [DllImport("gds32.dll", EntryPoint = "BLOB_close", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_close(IntPtr isc_arg1);

    [DllImport("gds32.dll", EntryPoint = "BLOB_get", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_get(IntPtr isc_arg1);

    /// <summary>
    /// These four-argument helpers take db_handle and tran_handle as handle-slot addresses, like
    /// the isc_ calls.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "BLOB_display", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_display(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    [DllImport("gds32.dll", EntryPoint = "BLOB_dump", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_dump(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    [DllImport("gds32.dll", EntryPoint = "BLOB_edit", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_edit(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    [DllImport("gds32.dll", EntryPoint = "BLOB_load", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_load(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    [DllImport("gds32.dll", EntryPoint = "BLOB_text_dump", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_text_dump(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    [DllImport("gds32.dll", EntryPoint = "BLOB_text_load", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern Int32 BLOB_text_load(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    [DllImport("gds32.dll", EntryPoint = "Bopen", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern IntPtr Bopen(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    /// <summary>
    /// Bopen2 has one more UInt16 argument than Bopen; both return a stream pointer, as BLOB_open
    /// does.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "Bopen2", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern IntPtr Bopen2(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, UInt16 isc_arg5);

    /// <summary>
    /// Writes the version text into buffer, which the caller must size; the major and minor calls
    /// below return plain ints and need no buffer.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_get_client_version", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern void isc_get_client_version(IntPtr buffer);

    [DllImport("gds32.dll", EntryPoint = "isc_get_client_major_version", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_get_client_major_version();

    [DllImport("gds32.dll", EntryPoint = "isc_get_client_minor_version", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_get_client_minor_version();

    /// <summary>
    /// Tib_xmlda is passed by reference, so fields the library writes are visible after return.
    /// sqlda must already be described, as for isc_dsql_fetch.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_dsql_xml_fetch", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_dsql_xml_fetch(IntPtr status, IntPtr stmt, UInt16 da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);

    [DllImport("gds32.dll", EntryPoint = "isc_dsql_xml_fetch_all", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_dsql_xml_fetch_all(IntPtr status, IntPtr stmt, UInt16 da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);

    [DllImport("gds32.dll", EntryPoint = "isc_dsql_xml_buffer_fetch", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_dsql_xml_buffer_fetch(IntPtr status, IntPtr stmt, IntPtr buffer, int buffer_size, UInt16 da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);

    /// <summary>
    /// service_handle is a handle slot, as with isc_attach_database. The Byte array is pinned only
    /// for the call, and isc_service_detach below clears the slot.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_service_attach", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_service_attach(IntPtr status_vector, UInt16 isc_arg2, IntPtr isc_arg3, IntPtr service_handle, UInt16 isc_arg5, Byte[] isc_arg6);

    [DllImport("gds32.dll", EntryPoint = "isc_service_detach", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_service_detach(IntPtr status_vector, IntPtr service_handle);

    /// <summary>
    /// Each Byte array is pinned only for the call, so the library cannot keep it, and the UInt16
    /// lengths cap each buffer at 65535 bytes.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "isc_service_query", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_service_query(IntPtr status_vector, IntPtr service_handle, IntPtr recv_handle, UInt16 isc_arg4, Byte[] isc_arg5, UInt16 isc_arg6, Byte[] isc_arg7, UInt16 isc_arg8, IntPtr isc_arg9);

    [DllImport("gds32.dll", EntryPoint = "isc_service_start", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int isc_service_start(IntPtr status_vector, IntPtr service_handle, IntPtr recv_handle, UInt16 isc_arg4, Byte[] isc_arg5);

    /// <summary>
    /// This is the only export here with the fb_ prefix. On a client library that lacks it, the
    /// first call throws EntryPointNotFoundException while the isc_ imports keep working.
    /// </summary>
    [DllImport("gds32.dll", EntryPoint = "fb_cancel_operation", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int fb_cancel_operation(IntPtr status_vector, IntPtr stmt_handle, UInt16 options);
  }
}
