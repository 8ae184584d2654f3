// Stand-in for the runtime library's IBIntf unit (the client-library interface), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// The client library as an IGDSLibrary: each entry point forwards to the IBHeader import of
	/// the same name. The library is bound at the first call; TryIBLoad reports whether it can be
	/// found.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBIntf")]
	internal sealed class TGDSLibrary : IGDSLibrary
	{
		private bool FLoaded;

		public void LoadIBLibrary()
		{
			TryIBLoad();
		}

		public bool TryIBLoad()
		{
			if (!FLoaded)
			{
				try
				{
					IBHeader._isc_get_client_major_version();
					FLoaded = true;
				}
				catch (DllNotFoundException)
				{
				}
				catch (EntryPointNotFoundException)
				{
				}
			}
			return FLoaded;
		}

		public void CheckIBLoaded()
		{
			if (!TryIBLoad())
				IB.IBError(TIBClientError.ibxeInterBaseMissing, new object[] { null });
		}

		/// <summary>
		/// Major.minor version of the client library, e.g. 3.0.
		/// </summary>
		public Currency GetIBClientVersion()
		{
			CheckIBLoaded();
			return (Currency)(IBHeader._isc_get_client_major_version() + IBHeader._isc_get_client_minor_version() / 10.0);
		}

		public int isc_attach_database(nint status_vector, short db_name_length, nint db_name, nint db_handle, short parm_buffer_length, nint parm_buffer) { return IBHeader._isc_attach_database(status_vector, db_name_length, db_name, db_handle, parm_buffer_length, parm_buffer); }
		public int isc_array_gen_sdl2(nint status_vector, nint isc_array_desc, nint isc_arg3, nint isc_arg4, nint isc_arg5) { return IBHeader._isc_array_gen_sdl2(status_vector, isc_array_desc, isc_arg3, isc_arg4, isc_arg5); }
		public int isc_array_get_slice(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint dest_array, int slice_length) { return IBHeader._isc_array_get_slice(status_vector, db_handle, trans_handle, array_id, descriptor, dest_array, slice_length); }
		public int isc_array_get_slice2(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint dest_array, int slice_length) { return IBHeader._isc_array_get_slice2(status_vector, db_handle, trans_handle, array_id, descriptor, dest_array, slice_length); }
		public int isc_array_lookup_bounds(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor) { return IBHeader._isc_array_lookup_bounds(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		public int isc_array_lookup_bounds2(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor) { return IBHeader._isc_array_lookup_bounds2(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		public int isc_array_lookup_desc(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor) { return IBHeader._isc_array_lookup_desc(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		public int isc_array_lookup_desc2(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor) { return IBHeader._isc_array_lookup_desc2(status_vector, db_handle, trans_handle, table_name, column_name, descriptor); }
		public int isc_array_set_desc(nint status_vector, nint table_name, nint column_name, nint sql_dtype, nint sql_length, nint sql_dimensions, nint descriptor) { return IBHeader._isc_array_set_desc(status_vector, table_name, column_name, sql_dtype, sql_length, sql_dimensions, descriptor); }
		public int isc_array_set_desc2(nint status_vector, nint table_name, nint column_name, nint sql_dtype, nint sql_length, nint sql_dimensions, nint descriptor) { return IBHeader._isc_array_set_desc2(status_vector, table_name, column_name, sql_dtype, sql_length, sql_dimensions, descriptor); }
		public int isc_array_put_slice(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint source_array, nint slice_length) { return IBHeader._isc_array_put_slice(status_vector, db_handle, trans_handle, array_id, descriptor, source_array, slice_length); }
		public int isc_array_put_slice2(nint status_vector, nint db_handle, nint trans_handle, nint array_id, nint descriptor, nint source_array, nint slice_length) { return IBHeader._isc_array_put_slice2(status_vector, db_handle, trans_handle, array_id, descriptor, source_array, slice_length); }
		public void isc_blob_default_desc(nint descriptor, nint table_name, nint column_name) { IBHeader._isc_blob_default_desc(descriptor, table_name, column_name); }
		public void isc_blob_default_desc2(nint descriptor, nint table_name, nint column_name) { IBHeader._isc_blob_default_desc2(descriptor, table_name, column_name); }
		public int isc_blob_gen_bpb(nint status_vector, nint to_descriptor, nint from_descriptor, ushort bpb_buffer_length, nint bpb_buffer, nint bpb_length) { return IBHeader._isc_blob_gen_bpb(status_vector, to_descriptor, from_descriptor, bpb_buffer_length, bpb_buffer, bpb_length); }
		public int isc_blob_gen_bpb2(nint status_vector, nint to_descriptor, nint from_descriptor, ushort bpb_buffer_length, nint bpb_buffer, nint bpb_length) { return IBHeader._isc_blob_gen_bpb2(status_vector, to_descriptor, from_descriptor, bpb_buffer_length, bpb_buffer, bpb_length); }
		public int isc_blob_info(nint status_vector, nint blob_handle, short item_list_buffer_length, nint item_list_buffer, short result_buffer_length, nint result_buffer) { return IBHeader._isc_blob_info(status_vector, blob_handle, item_list_buffer_length, item_list_buffer, result_buffer_length, result_buffer); }
		public int isc_blob_lookup_desc(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor, nint @global) { return IBHeader._isc_blob_lookup_desc(status_vector, db_handle, trans_handle, table_name, column_name, descriptor, @global); }
		public int isc_blob_lookup_desc2(nint status_vector, nint db_handle, nint trans_handle, nint table_name, nint column_name, nint descriptor, nint @global) { return IBHeader._isc_blob_lookup_desc2(status_vector, db_handle, trans_handle, table_name, column_name, descriptor, @global); }
		public int isc_blob_set_desc(nint status_vector, nint table_name, nint column_name, short subtype, short charset, short segment_size, nint descriptor) { return IBHeader._isc_blob_set_desc(status_vector, table_name, column_name, subtype, charset, segment_size, descriptor); }
		public int isc_blob_set_desc2(nint status_vector, nint table_name, nint column_name, short subtype, short charset, short segment_size, nint descriptor) { return IBHeader._isc_blob_set_desc2(status_vector, table_name, column_name, subtype, charset, segment_size, descriptor); }
		public int isc_cancel_blob(nint status_vector, nint blob_handle) { return IBHeader._isc_cancel_blob(status_vector, blob_handle); }
		public int isc_cancel_events(nint status_vector, nint db_handle, nint event_id) { return IBHeader._isc_cancel_events(status_vector, db_handle, event_id); }
		public int isc_close_blob(nint status_vector, nint blob_handle) { return IBHeader._isc_close_blob(status_vector, blob_handle); }
		public int isc_commit_retaining(nint status_vector, nint tran_handle) { return IBHeader._isc_commit_retaining(status_vector, tran_handle); }
		public int isc_commit_transaction(nint status_vector, nint tran_handle) { return IBHeader._isc_commit_transaction(status_vector, tran_handle); }
		public int isc_create_blob2(nint status_vector, nint db_handle, nint tran_handle, nint blob_handle, nint blob_id, short bpb_length, nint bpb_address) { return IBHeader._isc_create_blob2(status_vector, db_handle, tran_handle, blob_handle, blob_id, bpb_length, bpb_address); }
		public int isc_database_info(nint status_vector, nint db_handle, short item_list_buffer_length, nint item_list_buffer, short result_buffer_length, nint result_buffer) { return IBHeader._isc_database_info(status_vector, db_handle, item_list_buffer_length, item_list_buffer, result_buffer_length, result_buffer); }
		public void isc_decode_date(nint ib_date, ref Elrevia.Vcl.TCTimeStructure tm_date) { IBHeader._isc_decode_date(ib_date, ref tm_date); }
		public void isc_decode_sql_date(nint ib_date, ref Elrevia.Vcl.TCTimeStructure tm_date) { IBHeader._isc_decode_sql_date(ib_date, ref tm_date); }
		public void isc_decode_sql_time(nint ib_time, ref Elrevia.Vcl.TCTimeStructure tm_date) { IBHeader._isc_decode_sql_time(ib_time, ref tm_date); }
		public void isc_decode_timestamp(nint ib_timestamp, nint tm_date) { IBHeader._isc_decode_timestamp(ib_timestamp, tm_date); }
		public int isc_detach_database(nint status_vector, nint db_handle) { return IBHeader._isc_detach_database(status_vector, db_handle); }
		public int isc_drop_database(nint status_vector, nint db_handle) { return IBHeader._isc_drop_database(status_vector, db_handle); }
		public int isc_dsql_alloc_statement2(nint status_vector, nint db_handle, nint stmt_handle) { return IBHeader._isc_dsql_alloc_statement2(status_vector, db_handle, stmt_handle); }
		public int isc_dsql_describe(nint status_vector, nint stmt_handle, ushort dialect, nint xsqlda) { return IBHeader._isc_dsql_describe(status_vector, stmt_handle, dialect, xsqlda); }
		public int isc_dsql_describe_bind(nint status_vector, nint stmt_handle, ushort dialect, nint xsqlda) { return IBHeader._isc_dsql_describe_bind(status_vector, stmt_handle, dialect, xsqlda); }
		public int isc_dsql_execute(nint status_vector, nint tran_handle, nint stmt_handle, ushort dialect, nint xsqlda) { return IBHeader._isc_dsql_execute(status_vector, tran_handle, stmt_handle, dialect, xsqlda); }
		public int isc_dsql_execute2(nint status_vector, nint tran_handle, nint stmt_handle, ushort dialect, nint in_xsqlda, nint out_xsqlda) { return IBHeader._isc_dsql_execute2(status_vector, tran_handle, stmt_handle, dialect, in_xsqlda, out_xsqlda); }
		public int isc_dsql_execute_immediate(nint status_vector, nint db_handle, nint tran_handle, ushort length, nint statement, ushort dialect, nint xsqlda) { return IBHeader._isc_dsql_execute_immediate(status_vector, db_handle, tran_handle, length, statement, dialect, xsqlda); }
		public int isc_dsql_fetch(nint status_vector, nint stmt_handle, ushort dialect, nint xsqlda) { return IBHeader._isc_dsql_fetch(status_vector, stmt_handle, dialect, xsqlda); }
		public int isc_dsql_free_statement(nint status_vector, nint stmt_handle, ushort options) { return IBHeader._isc_dsql_free_statement(status_vector, stmt_handle, options); }
		public int isc_dsql_prepare(nint status_vector, nint tran_handle, nint stmt_handle, ushort length, nint statement, ushort dialect, nint xsqlda) { return IBHeader._isc_dsql_prepare(status_vector, tran_handle, stmt_handle, length, statement, dialect, xsqlda); }
		public int isc_dsql_set_cursor_name(nint status_vector, nint stmt_handle, nint cursor_name, ushort _type) { return IBHeader._isc_dsql_set_cursor_name(status_vector, stmt_handle, cursor_name, _type); }
		public int isc_dsql_sql_info(nint status_vector, nint stmt_handle, short item_length, nint items, short buffer_length, nint buffer) { return IBHeader._isc_dsql_sql_info(status_vector, stmt_handle, item_length, items, buffer_length, buffer); }
		public void isc_encode_date(ref Elrevia.Vcl.TCTimeStructure tm_date, nint ib_date) { IBHeader._isc_encode_date(ref tm_date, ib_date); }
		public void isc_encode_sql_date(ref Elrevia.Vcl.TCTimeStructure tm_date, nint ib_date) { IBHeader._isc_encode_sql_date(ref tm_date, ib_date); }
		public void isc_encode_sql_time(ref Elrevia.Vcl.TCTimeStructure tm_date, nint ib_time) { IBHeader._isc_encode_sql_time(ref tm_date, ib_time); }
		public void isc_encode_timestamp(nint tm_date, nint ib_timestamp) { IBHeader._isc_encode_timestamp(tm_date, ib_timestamp); }
		public int isc_event_block(nint event_buffer, nint result_buffer, ushort id_count, params nint[] event_list) { return IBHeader._isc_event_block(event_buffer, result_buffer, id_count, event_list); }
		public void isc_event_counts(nint status_vector, short buffer_length, nint event_buffer, nint result_buffer) { IBHeader._isc_event_counts(status_vector, buffer_length, event_buffer, result_buffer); }
		public int isc_free(nint isc_arg1) { return IBHeader._isc_free(isc_arg1); }
		public int isc_get_segment(nint status_vector, nint blob_handle, nint actual_seg_length, ushort seg_buffer_length, nint seg_buffer) { return IBHeader._isc_get_segment(status_vector, blob_handle, actual_seg_length, seg_buffer_length, seg_buffer); }
		public int isc_interprete(nint buffer, nint status_vector) { return IBHeader._isc_interprete(buffer, status_vector); }
		public int isc_open_blob2(nint status_vector, nint db_handle, nint tran_handle, nint blob_handle, nint blob_id, short bpb_length, nint bpb_buffer) { return IBHeader._isc_open_blob2(status_vector, db_handle, tran_handle, blob_handle, blob_id, bpb_length, bpb_buffer); }
		public int isc_prepare_transaction2(nint status_vector, nint tran_handle, short msg_length, nint msg) { return IBHeader._isc_prepare_transaction2(status_vector, tran_handle, msg_length, msg); }
		public int isc_put_segment(nint status_vector, nint blob_handle, ushort seg_buffer_len, nint seg_buffer) { return IBHeader._isc_put_segment(status_vector, blob_handle, seg_buffer_len, seg_buffer); }
		public int isc_que_events(nint status_vector, nint db_handle, nint event_id, short length, nint event_buffer, Elrevia.Vcl.TISC_CALLBACK event_function, nint event_function_arg) { return IBHeader._isc_que_events(status_vector, db_handle, event_id, length, event_buffer, event_function, event_function_arg); }
		public int isc_release_savepoint(nint status_vector, nint tran_handle, nint tran_name) { return IBHeader._isc_release_savepoint(status_vector, tran_handle, tran_name); }
		public int isc_rollback_retaining(nint status_vector, nint tran_handle) { return IBHeader._isc_rollback_retaining(status_vector, tran_handle); }
		public int isc_rollback_savepoint(nint status_vector, nint tran_handle, nint tran_name, ushort Option) { return IBHeader._isc_rollback_savepoint(status_vector, tran_handle, tran_name, Option); }
		public int isc_rollback_transaction(nint status_vector, nint tran_handle) { return IBHeader._isc_rollback_transaction(status_vector, tran_handle); }
		public int isc_start_multiple(nint status_vector, nint tran_handle, short db_handle_count, nint teb_vector_address) { return IBHeader._isc_start_multiple(status_vector, tran_handle, db_handle_count, teb_vector_address); }
		public int isc_start_savepoint(nint status_vector, nint tran_handle, nint tran_name) { return IBHeader._isc_start_savepoint(status_vector, tran_handle, tran_name); }
		public int isc_sqlcode(nint status_vector) { return IBHeader._isc_sqlcode(status_vector); }
		public void isc_sql_interprete(short sqlcode, nint buffer, short buffer_length) { IBHeader._isc_sql_interprete(sqlcode, buffer, buffer_length); }
		public int isc_vax_integer(nint buffer, short length) { return IBHeader._isc_vax_integer(buffer, length); }
		public int isc_add_user(nint status_vector, nint user_sec_data) { return IBHeader._isc_add_user(status_vector, user_sec_data); }
		public int isc_delete_user(nint status_vector, nint user_sec_data) { return IBHeader._isc_delete_user(status_vector, user_sec_data); }
		public int isc_modify_user(nint status_vector, nint user_sec_data) { return IBHeader._isc_modify_user(status_vector, user_sec_data); }
		public int isc_prepare_transaction(nint status_vector, nint tran_handle) { return IBHeader._isc_prepare_transaction(status_vector, tran_handle); }
		public int BLOB_put(char isc_arg1, nint isc_arg2) { return IBHeader._BLOB_put(isc_arg1, isc_arg2); }
		public int BLOB_get(nint isc_arg1) { return IBHeader._BLOB_get(isc_arg1); }
		public int isc_service_attach(nint status_vector, ushort isc_arg2, nint isc_arg3, nint service_handle, ushort isc_arg5, nint isc_arg6) { return IBHeader._isc_service_attach(status_vector, isc_arg2, isc_arg3, service_handle, isc_arg5, isc_arg6); }
		public int isc_service_detach(nint status_vector, nint service_handle) { return IBHeader._isc_service_detach(status_vector, service_handle); }
		public int isc_service_query(nint status_vector, nint service_handle, nint recv_handle, ushort isc_arg4, nint isc_arg5, ushort isc_arg6, nint isc_arg7, ushort isc_arg8, nint isc_arg9) { return IBHeader._isc_service_query(status_vector, service_handle, recv_handle, isc_arg4, isc_arg5, isc_arg6, isc_arg7, isc_arg8, isc_arg9); }
		public int isc_service_start(nint status_vector, nint service_handle, nint recv_handle, ushort isc_arg4, nint isc_arg5) { return IBHeader._isc_service_start(status_vector, service_handle, recv_handle, isc_arg4, isc_arg5); }
		public void isc_get_client_version(nint buffer) { IBHeader._isc_get_client_version(buffer); }
		public int isc_get_client_major_version() { return IBHeader._isc_get_client_major_version(); }
		public int isc_get_client_minor_version() { return IBHeader._isc_get_client_minor_version(); }
		public int isc_transaction_info(nint status_vector, nint tran_handle, short item_list_buffer_length, nint item_list_buffer, short result_buffer_length, nint result_buffer) { return IBHeader._isc_transaction_info(status_vector, tran_handle, item_list_buffer_length, item_list_buffer, result_buffer_length, result_buffer); }
	}
}

namespace Elrevia.Vcl.Units
{
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;

	/// <summary>
	/// The IBIntf unit: hands out the one client-library interface.
	/// </summary>
	public sealed class IBIntf
	{
		private static IGDSLibrary FGDSLibrary;

		static IBIntf()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}

		public static IGDSLibrary GetGDSLibrary()
		{
			if (FGDSLibrary == null)
				FGDSLibrary = new TGDSLibrary();
			return FGDSLibrary;
		}
	}
}
