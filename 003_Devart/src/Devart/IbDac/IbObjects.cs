/*
 * Defines the InterBase/Firebird-side type vocabulary: holder structs that bundle working values
 * (offsets, index arrays, parse state, record-set and command pairs), byte-backed enums for modes
 * and descriptor variants, and delegate types whose signatures follow the isc_* client API. Most
 * API delegates take a status vector first and return an int status; in the ISC API that status is
 * nonzero on failure, and the details go into the vector. The holder structs declare fields only
 * and are value types. Each assignment or by-value argument copies their fields, while any arrays
 * or objects those fields point to stay shared.
 */
using Elrevia.Vcl;
using System;
using System.Data.Common;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.IbDac
{
    /// <summary>
    /// Auto layout lets the runtime order the fields as it chooses, so this and every other holder
    /// struct here cannot be marshaled to native code and only group managed state; a default
    /// instance has ComplexFieldOffset and ItemSize at 0.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ComplexFieldState
    {
        public int ComplexFieldOffset;

        public Devart.Dac.PBlockHeader Block;

        public int ItemSize;
    }

    /// <summary>
    /// Wrapping one int in a struct means a copy made by assignment or by a by-value argument
    /// changes independently, so code that must see an update has to pass the holder by ref.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct TpbSizeHolder
    {
        public int TPBSize;
    }

    /// <summary>
    /// ResultIndexState and ValueIndexState have matching field types but are distinct types, so
    /// neither can be assigned to the other; an Indices array copied with either struct is still
    /// the same array, so writes through one copy are visible in all.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ResultIndexState
    {
        public object Result;

        public int[] Indices;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ValueIndexState
    {
        public object Values;

        public int[] Indices;
    }

    /// <summary>
    /// IndicesHolder and IndexBuffer both hold just an int[]; in a default instance that array is
    /// null, so one must be assigned before any element is read.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct IndicesHolder
    {
        public int[] Indices;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct TableColumnName
    {
        public string TableName;

        public string ColumnName;
    }

    /// <summary>
    /// ItemCount is stored apart from Indices, so nothing here keeps it equal to Indices.Length;
    /// Result is a string, so changing it replaces the reference rather than editing text shared
    /// with other copies.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ValueResultState
    {
        public object Values;

        public int[] Indices;

        public string Result;

        public int ItemCount;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct IndexBuffer
    {
        public int[] Indices;
    }

    /// <summary>
    /// In a default instance all four references are null; the source and destination sides are set
    /// independently, so a half-filled pair is possible.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct RecordSetCommandPair
    {
        public Devart.Dac.TCRRecordSet SourceRecordSet;

        public Devart.Dac.TCRRecordSet DestRecordSet;

        public Devart.Dac.TCRCommand SourceCommand;

        public Devart.Dac.TCRCommand DestCommand;
    }

    /// <summary>
    /// Code starts at 0 in a default instance; SQLParser is a reference, so every copy of this
    /// struct works on the same parser object.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct SqlParseState
    {
        public int Code;

        public Devart.Dac.TParser SQLParser;

        public string StatementText;
    }

    /// <summary>
    /// Implicit byte ordinals make adGDS 0 and adGDS7 1, so a default TARRAYDESCType field reads
    /// adGDS; TXSQLVARType below follows the same two-value pattern.
    /// </summary>
    public enum TARRAYDESCType : byte
    {
        adGDS,
        adGDS7
    }

    /// <summary>
    /// The TBLOB_* delegates describe a stream-style blob interface: TBLOB_open returns an IntPtr
    /// stream handle, and TBLOB_get, TBLOB_put and TBLOB_close each take such a handle as their
    /// blob_stream argument.
    /// </summary>
    public delegate int TBLOB_close(IntPtr blob_stream);

    public delegate int TBLOB_display(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    public delegate int TBLOB_dump(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    public delegate int TBLOB_edit(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    public delegate int TBLOB_get(IntPtr blob_stream);

    public delegate int TBLOB_load(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    public delegate IntPtr TBLOB_open(IntPtr blob_handle, IntPtr isc_arg2, int isc_arg3);

    /// <summary>
    /// Writes one AnsiChar per call, so putting 10 bytes on a stream takes 10 calls.
    /// </summary>
    public delegate int TBLOB_put(Elrevia.Delphi.AnsiChar put_char, IntPtr blob_stream);

    public delegate int TBLOB_text_dump(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    public delegate int TBLOB_text_load(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);

    /// <summary>
    /// TBopen2 has the same first four parameters as TBopen plus a trailing ushort; both hand back
    /// the opened stream as an IntPtr.
    /// </summary>
    public delegate IntPtr TBopen(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr open_mode);

    public delegate IntPtr TBopen2(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, ushort isc_arg5);

    /// <summary>
    /// A managed-level callback: the event name arrives as a string and its count as an int, unlike
    /// TISC_CALLBACK, which sees only raw pointers.
    /// </summary>
    public delegate void TGDSAlerterEventCallback(string EventName, int EventCount);

    /// <summary>
    /// Ordinals run 0 to 5 in declaration order, so iblCustom is 5 and a default field is
    /// iblSnapshot.
    /// </summary>
    public enum TIBCIsolationLevel : byte
    {
        iblSnapshot,
        iblReadCommitted,
        iblReadOnlyReadCommitted,
        iblTableStability,
        iblReadOnlyTableStability,
        iblCustom
    }

    /// <summary>
    /// Has the shape of the completion routine that isc_que_events calls: P is the user argument,
    /// Length the event buffer length, and Updated the buffer holding the new counts.
    /// </summary>
    public delegate void TISC_CALLBACK(IntPtr P, short Length, IntPtr Updated);

    public enum TXSQLVARType : byte
    {
        vtGDS,
        vtGDS7
    }

    /// <summary>
    /// By the ISC convention these int-returning calls give 0 on success and nonzero on failure,
    /// and the error is written into status_vector.
    /// </summary>
    public delegate int Tfb_cancel_operation(IntPtr status_vector, IntPtr stmt_handle, ushort options);

    public delegate int Tisc_array_gen_sdl(IntPtr status_vector, IntPtr isc_array_desc, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5);

    public delegate int Tisc_array_get_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr dest_array, IntPtr slice_length);

    public delegate int Tisc_array_lookup_bounds(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);

    public delegate int Tisc_array_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);

    public delegate int Tisc_array_put_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr source_array, IntPtr slice_length);

    public delegate int Tisc_array_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, IntPtr sql_dtype, IntPtr sql_length, IntPtr sql_dimensions, IntPtr descriptor);

    /// <summary>
    /// db_name_length and parm_buffer_length are short, so a name or parameter buffer over 32767
    /// bytes cannot be described; the length passed must be the number of bytes actually filled in
    /// parm_buffer, not the array's capacity.
    /// </summary>
    public delegate int Tisc_attach_database(IntPtr status_vector, short db_name_length, IntPtr db_name, IntPtr db_handle, short parm_buffer_length, byte[] parm_buffer);

    public delegate void Tisc_blob_default_desc(IntPtr descriptor, IntPtr table_name, IntPtr column_name);

    public delegate void Tisc_blob_default_desc2(IntPtr descriptor, IntPtr table_name, IntPtr column_name);

    public delegate int Tisc_blob_gen_bpb(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, ushort bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);

    public delegate int Tisc_blob_gen_bpb2(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, ushort bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);

    /// <summary>
    /// Like Tisc_database_info, Tisc_dsql_sql_info and Tisc_transaction_info, this passes both the
    /// item list and the result buffer as a pointer plus a short length, which caps each buffer at
    /// 32767 bytes.
    /// </summary>
    public delegate int Tisc_blob_info(IntPtr status_vector, IntPtr blob_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);

    /// <summary>
    /// Takes table and column names as managed byte arrays, where Tisc_blob_lookup_desc2 takes the
    /// same positions as IntPtr and so needs native memory that the caller has already prepared.
    /// </summary>
    public delegate int Tisc_blob_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, byte[] table_name, byte[] column_name, IntPtr descriptor, IntPtr @global);

    public delegate int Tisc_blob_lookup_desc2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor, IntPtr @global);

    public delegate int Tisc_blob_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, short subtype, short charset, short segment_size, IntPtr descriptor);

    public delegate int Tisc_blob_set_desc2(IntPtr status_vector, IntPtr table_name, IntPtr column_name, short subtype, short charset, short segment_size, IntPtr descriptor);

    public delegate int Tisc_cancel_blob(IntPtr status_vector, IntPtr blob_handle);

    public delegate int Tisc_cancel_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id);

    public delegate int Tisc_close_blob(IntPtr status_vector, IntPtr blob_handle);

    public delegate int Tisc_commit_retaining(IntPtr status_vector, IntPtr tran_handle);

    public delegate int Tisc_commit_transaction(IntPtr status_vector, IntPtr tran_handle);

    /// <summary>
    /// bpb_length is a short count of the bytes in use in bpb_address; bpb_buffer in
    /// Tisc_open_blob2 follows the same rule.
    /// </summary>
    public delegate int Tisc_create_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, short bpb_length, byte[] bpb_address);

    public delegate int Tisc_database_info(IntPtr status_vector, IntPtr db_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);

    /// <summary>
    /// The decode delegates fill the caller's TCTimeStructure through ref, and the encode delegates
    /// further down read one, so that structure's layout has to match the native side for these
    /// calls to work.
    /// </summary>
    public delegate void Tisc_decode_date(IntPtr ib_date, ref TCTimeStructure tm_date);

    public delegate void Tisc_decode_sql_date(IntPtr ib_date, ref TCTimeStructure tm_date);

    public delegate void Tisc_decode_sql_time(IntPtr ib_time, ref TCTimeStructure tm_date);

    public delegate int Tisc_detach_database(IntPtr status_vector, IntPtr db_handle);

    public delegate int Tisc_drop_database(IntPtr status_vector, IntPtr db_handle);

    public delegate int Tisc_dsql_alloc_statement2(IntPtr status_vector, IntPtr db_handle, IntPtr stmt_handle);

    public delegate int Tisc_dsql_batch_execute_immed(IntPtr status_vector, IntPtr db_handle, IntPtr tr_handle, int dialect, uint number_of_sql, IntPtr sql, IntPtr rows_affected);

    /// <summary>
    /// dialect is a ushort here and in prepare, execute, execute-immediate and fetch, while
    /// Tisc_dsql_batch_execute_immed takes it as an int.
    /// </summary>
    public delegate int Tisc_dsql_describe(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);

    public delegate int Tisc_dsql_describe_bind(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);

    public delegate int Tisc_dsql_exec_immed3_m(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, ushort isc_arg10, IntPtr isc_arg11, ushort isc_arg12, IntPtr isc_arg13, ushort isc_arg14, ushort isc_arg15, IntPtr isc_arg16);

    public delegate int Tisc_dsql_execute(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);

    public delegate int Tisc_dsql_execute2(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort dialect, IntPtr in_xsqlda, IntPtr out_xsqlda);

    public delegate int Tisc_dsql_execute2_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, IntPtr isc_arg10, ushort isc_arg11, ushort isc_arg12, IntPtr isc_arg13);

    public delegate int Tisc_dsql_execute_immediate(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort length, IntPtr statement, ushort dialect, IntPtr xsqlda);

    /// <summary>
    /// In the ISC API a return of 100 means the cursor has no more rows, which is not an error, so
    /// that value has to be checked before any nonzero result is treated as a failure.
    /// </summary>
    public delegate int Tisc_dsql_fetch(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);

    public delegate int Tisc_dsql_fetch_m(IntPtr status_vector, IntPtr statement_handle, ushort isc_arg3, IntPtr isc_arg4, ushort isc_arg5, ushort isc_arg6, IntPtr isc_arg7);

    /// <summary>
    /// In the ISC API, options 1 closes the statement's cursor and 2 drops the statement itself.
    /// </summary>
    public delegate int Tisc_dsql_free_statement(IntPtr status_vector, IntPtr stmt_handle, ushort options);

    public delegate int Tisc_dsql_insert_m(IntPtr status_vector, IntPtr statement_handle, ushort isc_arg3, IntPtr isc_arg4, ushort isc_arg5, ushort isc_arg6, IntPtr isc_arg7);

    /// <summary>
    /// The SQL text is a byte array with a ushort length, so it must be encoded to bytes before the
    /// call, and at most 65535 bytes can be passed.
    /// </summary>
    public delegate int Tisc_dsql_prepare(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort length, byte[] statement, ushort dialect, IntPtr xsqlda);

    public delegate int Tisc_dsql_prepare_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, IntPtr isc_arg10);

    public delegate int Tisc_dsql_set_cursor_name(IntPtr status_vector, IntPtr stmt_handle, IntPtr cursor_name, ushort _type);

    public delegate int Tisc_dsql_sql_info(IntPtr status_vector, IntPtr stmt_handle, short item_length, IntPtr items, short buffer_length, IntPtr buffer);

    public delegate int Tisc_dsql_xml_buffer_fetch(IntPtr status, IntPtr stmt, IntPtr buffer, int buffer_size, ushort da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);

    public delegate int Tisc_dsql_xml_fetch(IntPtr status, IntPtr stmt, ushort da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);

    public delegate int Tisc_dsql_xml_fetch_all(IntPtr status, IntPtr stmt, ushort da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);

    public delegate void Tisc_encode_date(ref TCTimeStructure tm_date, IntPtr ib_date);

    public delegate void Tisc_encode_sql_date(ref TCTimeStructure tm_date, IntPtr ib_date);

    public delegate void Tisc_encode_sql_time(ref TCTimeStructure tm_date, IntPtr ib_time);

    /// <summary>
    /// Takes a fixed list of fifteen event pointers instead of a variable list, so one block covers
    /// at most 15 names and id_count says how many leading slots are used; both buffers come back
    /// through ref.
    /// </summary>
    public delegate int Tisc_event_block(ref IntPtr event_buffer, ref IntPtr result_buffer, ushort id_count, IntPtr event_1, IntPtr event_2, IntPtr event_3, IntPtr event_4, IntPtr event_5, IntPtr event_6, IntPtr event_7, IntPtr event_8, IntPtr event_9, IntPtr event_10, IntPtr event_11, IntPtr event_12, IntPtr event_13, IntPtr event_14, IntPtr event_15);

    /// <summary>
    /// In the ISC API this compares the event and result buffers of buffer_length bytes and writes
    /// the per-event count changes into status_vector.
    /// </summary>
    public delegate void Tisc_event_counts(IntPtr status_vector, short buffer_length, IntPtr event_buffer, IntPtr result_buffer);

    public delegate int Tisc_free(IntPtr Buffer);

    public delegate int Tisc_get_client_major_version();

    public delegate int Tisc_get_client_minor_version();

    public delegate void Tisc_get_client_version(IntPtr buffer);

    /// <summary>
    /// seg_buffer_length is a ushort, so one read fills at most 65535 bytes, and the count actually
    /// read is written through actual_seg_length.
    /// </summary>
    public delegate int Tisc_get_segment(IntPtr status_vector, IntPtr blob_handle, IntPtr actual_seg_length, ushort seg_buffer_length, IntPtr seg_buffer);

    public delegate int Tisc_interprete(IntPtr buffer, IntPtr status_vector);

    public delegate int Tisc_open_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, short bpb_length, byte[] bpb_buffer);

    public delegate int Tisc_prepare_transaction(IntPtr status_vector, IntPtr tran_handle);

    public delegate int Tisc_prepare_transaction2(IntPtr status_vector, IntPtr tran_handle, short msg_length, IntPtr msg);

    public delegate int Tisc_put_segment(IntPtr status_vector, IntPtr blob_handle, ushort seg_buffer_len, IntPtr seg_buffer);

    /// <summary>
    /// event_function is a raw pointer, so a TISC_CALLBACK delegate converted for it must stay
    /// referenced from managed code while the event is queued, or the garbage collector may reclaim
    /// it.
    /// </summary>
    public delegate int Tisc_que_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id, short length, IntPtr event_buffer, IntPtr event_function, IntPtr event_function_arg);

    public delegate int Tisc_release_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name);

    public delegate int Tisc_rollback_retaining(IntPtr status_vector, IntPtr tran_handle);

    public delegate int Tisc_rollback_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name, ushort Option);

    public delegate int Tisc_rollback_transaction(IntPtr status_vector, IntPtr tran_handle);

    public delegate int Tisc_seek_blob(IntPtr status_vector, IntPtr blob_handle, short mode, int offset, IntPtr actual_offset);

    /// <summary>
    /// The service delegates pass their request buffers as byte[] with ushort lengths, which limits
    /// each buffer to 65535 bytes.
    /// </summary>
    public delegate int Tisc_service_attach(IntPtr status_vector, ushort isc_arg2, IntPtr isc_arg3, IntPtr service_handle, ushort isc_arg5, byte[] isc_arg6);

    public delegate int Tisc_service_detach(IntPtr status_vector, IntPtr service_handle);

    public delegate int Tisc_service_query(IntPtr status_vector, IntPtr service_handle, IntPtr recv_handle, ushort isc_arg4, byte[] isc_arg5, ushort isc_arg6, byte[] isc_arg7, ushort isc_arg8, IntPtr isc_arg9);

    public delegate int Tisc_service_start(IntPtr status_vector, IntPtr service_handle, IntPtr recv_handle, ushort isc_arg4, byte[] isc_arg5);

    public delegate void Tisc_sql_interprete(short sqlcode, IntPtr buffer, short buffer_length);

    public delegate int Tisc_sqlcode(IntPtr status_vector);

    /// <summary>
    /// db_handle_count is the number of entries at teb_vector_address, one for each database the
    /// transaction spans.
    /// </summary>
    public delegate int Tisc_start_multiple(IntPtr status_vector, IntPtr tran_handle, short db_handle_count, IntPtr teb_vector_address);

    public delegate int Tisc_start_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name);

    public delegate int Tisc_transaction_info(IntPtr status_vector, IntPtr tran_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);

    /// <summary>
    /// _gmInsert is 0, so a default field selects it; _imInsert and _TCP in the two enums below are
    /// likewise the zero defaults.
    /// </summary>
    public enum _TGeneratorMode : byte
    {
        _gmInsert,
        _gmPost
    }

    public enum _TIBCInsertMode : byte
    {
        _imInsert,
        _imUpdateOrInsert
    }

    public enum _TIBCProtocol : byte
    {
        _TCP,
        _NetBEUI,
        _SPX
    }
}
