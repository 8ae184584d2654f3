/*
 * Gives managed code the numeric codes and native entry points of the gds32.dll client library,
 * gathered in one static class. The constants cover parameter-buffer items, info tags, blr_,
 * isc_dyn_ and isc_sdl_ stream codes, SQL type codes and error-argument tags. Each extern forwards
 * to the export of the same name without the leading underscore, except the private one that
 * _isc_event_block wraps to pad its name list to fifteen slots. Callers build unmanaged buffers
 * and handles themselves and pass their addresses as IntPtr. XSQLDA_LENGTH sizes a descriptor
 * block from the loaded client's version.
 */
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl.Units
{
#pragma warning disable 626
#pragma warning disable 169
#pragma warning disable 414
using Elrevia.Delphi;

/// <summary>
/// Holds only constants and static members, so it is used through the type name and never needs an
/// instance. Constants are substituted at compile time, so reading them neither loads the native
/// library nor runs the static constructor.
/// </summary>
public sealed class IBHeader
{
  /// <summary>
  /// Byte-sized truth values for native fields and arguments that take a number rather than a
  /// managed bool. Only 1 and 0 are defined, so code comparing against ISC_TRUE treats any other
  /// nonzero value as not equal to it.
  /// </summary>
  public const byte ISC_TRUE = 1;
  public const byte ISC_FALSE = 0;
  /// <summary>
  /// Option values for the ushort options argument of _isc_dsql_free_statement. They are distinct
  /// powers of two (1, 2, 4), and as byte constants they widen to ushort without a cast.
  /// </summary>
  public const byte DSQL_close = 1;
  public const byte DSQL_drop = 2;
  public const byte DSQL_cancel = 4;
  public const byte METADATALENGTH = 68;
  /// <summary>
  /// Every DllImport below names gds32.dll as its own literal instead of using this constant.
  /// Changing this value alone therefore leaves every import bound to the same file, so the two
  /// must be kept in step by hand.
  /// </summary>
  public const string IBASE_DLL = "gds32.dll";
  /// <summary>
  /// XSQLDA_LENGTH picks between the V1 and current descriptor layouts from the client library
  /// version and does not read these values. SQLDA_CURRENT_VERSION equals SQLDA_VERSION2, so code
  /// using the current value gets 2.
  /// </summary>
  public const byte SQLDA_VERSION1 = 1;
  public const byte SQLDA_VERSION2 = 2;
  public const byte SQLDA_CURRENT_VERSION = 2;
  /// <summary>
  /// Dialect numbers run 1 to 3, and SQL_DIALECT_CURRENT equals SQL_DIALECT_V6 (3). The dsql
  /// imports take dialect as ushort, and these byte constants widen to it implicitly.
  /// </summary>
  public const byte SQL_DIALECT_V5 = 1;
  public const byte SQL_DIALECT_V6_TRANSITION = 2;
  public const byte SQL_DIALECT_V6 = 3;
  public const byte SQL_DIALECT_CURRENT = 3;
  /// <summary>
  /// TIME_SECONDS_PRECISION equals 10 raised to minus TIME_SECONDS_PRECISION_SCALE: the scale -4
  /// gives 10^4 = 10000. With these two values, 15000 units scale to 1.5 and 10000 units to exactly
  /// 1. The scale is sbyte because it is negative and would not fit a byte.
  /// </summary>
  public const ushort TIME_SECONDS_PRECISION = 10000;
  public const sbyte TIME_SECONDS_PRECISION_SCALE = -4;
  /// <summary>
  /// In both pairs the current version equals version 2. TypeAliases lists a _V2 type next to the
  /// older descriptor type for arrays and blobs, so a buffer tagged with version 2 is paired with
  /// the _V2 layout.
  /// </summary>
  public const byte ARR_DESC_VERSION2 = 2;
  public const byte ARR_DESC_CURRENT_VERSION = 2;
  public const byte BLB_DESC_VERSION2 = 2;
  public const byte BLB_DESC_CURRENT_VERSION = 2;
  /// <summary>
  /// Each sec_*_spec value is a different single bit, from 1 up to 512, so several can be ORed into
  /// one mask. For example, sec_uid_spec | sec_password_spec | sec_last_name_spec gives 1 + 8 + 128
  /// = 137. The last two exceed 255 and are declared ushort, so a mask that holds them needs at
  /// least 16 bits. ORing byte constants yields an int in C#.
  /// </summary>
  public const byte sec_uid_spec = 1;
  public const byte sec_gid_spec = 2;
  public const byte sec_server_spec = 4;
  public const byte sec_password_spec = 8;
  public const byte sec_group_name_spec = 16;
  public const byte sec_first_name_spec = 32;
  public const byte sec_middle_name_spec = 64;
  public const byte sec_last_name_spec = 128;
  public const ushort sec_dba_user_name_spec = 256;
  public const ushort sec_dba_password_spec = 512;
  /// <summary>
  /// Protocol codes 1 to 4 are an enumeration, not bits. sec_protocol_spx (3) equals
  /// sec_protocol_tcpip | sec_protocol_netbeui, so ORing two of them yields a third code instead of
  /// a set.
  /// </summary>
  public const byte sec_protocol_tcpip = 1;
  public const byte sec_protocol_netbeui = 2;
  public const byte sec_protocol_spx = 3;
  public const byte sec_protocol_local = 4;
  /// <summary>
  /// Blob filter action codes run consecutively from 0 to 7 with no gaps, so an array of eight
  /// entries indexed by the code covers every value here.
  /// </summary>
  public const byte isc_blob_filter_open = 0;
  public const byte isc_blob_filter_get_segment = 1;
  public const byte isc_blob_filter_close = 2;
  public const byte isc_blob_filter_create = 3;
  public const byte isc_blob_filter_put_segment = 4;
  public const byte isc_blob_filter_alloc = 5;
  public const byte isc_blob_filter_free = 6;
  public const byte isc_blob_filter_seek = 7;
  /// <summary>
  /// The blr_ datatype codes are neither contiguous nor in order; for example, blr_double (27) sits
  /// between blr_float (10) and blr_d_float (11). They overlap the blr_ verb codes further down:
  /// blr_double has the same value as blr_average, so the value alone does not say which group a
  /// code belongs to.
  /// </summary>
  public const byte blr_text = 14;
  public const byte blr_text2 = 15;
  public const byte blr_short = 7;
  public const byte blr_long = 8;
  public const byte blr_quad = 9;
  public const byte blr_float = 10;
  public const byte blr_double = 27;
  public const byte blr_d_float = 11;
  public const byte blr_timestamp = 35;
  public const byte blr_varying = 37;
  public const byte blr_varying2 = 38;
  /// <summary>
  /// blr_blob is 261, which does not fit in a byte, so it is declared ushort.
  /// unchecked((byte)blr_blob) gives 5, which is also blr_message, so writing it into a one-byte
  /// slot changes its meaning.
  /// </summary>
  public const ushort blr_blob = 261;
  public const byte blr_cstring = 40;
  public const byte blr_cstring2 = 41;
  /// <summary>
  /// blr_blob_id (45) has the same value as the verb blr_null further down.
  /// </summary>
  public const byte blr_blob_id = 45;
  public const byte blr_sql_date = 12;
  public const byte blr_sql_time = 13;
  public const byte blr_int64 = 16;
  public const byte blr_boolean_dtype = 17;
  /// <summary>
  /// blr_date carries 35, the same value as blr_timestamp, so both names produce the same byte. One
  /// switch cannot list both as case labels, because duplicate case values do not compile.
  /// </summary>
  public const byte blr_date = 35;
  /// <summary>
  /// Join kinds 0 to 3 and the four error-code kinds that follow reuse small values that also
  /// appear in other groups. Their meaning therefore depends on where they appear in a stream, not
  /// on the number.
  /// </summary>
  public const byte blr_inner = 0;
  public const byte blr_left = 1;
  public const byte blr_right = 2;
  public const byte blr_full = 3;
  public const byte blr_gds_code = 0;
  public const byte blr_sql_code = 1;
  public const byte blr_exception = 2;
  public const byte blr_trigger_code = 3;
  public const byte blr_default_code = 4;
  /// <summary>
  /// blr_version4 and blr_version5 differ by one. A stream reader that switches on this value needs
  /// a case for each.
  /// </summary>
  public const byte blr_version4 = 4;
  public const byte blr_version5 = 5;
  /// <summary>
  /// blr_eoc (76) has the same value as the verb blr_union further down, so the two cannot sit side
  /// by side as case labels in one switch.
  /// </summary>
  public const byte blr_eoc = 76;
  /// <summary>
  /// blr_end is -1 and is declared sbyte because a byte cannot hold it. Writing it into a byte
  /// buffer needs unchecked((byte)blr_end), which gives 255; the same cast without unchecked is a
  /// compile-time error, because the constant overflows.
  /// </summary>
  public const sbyte blr_end = -1;
  /// <summary>
  /// Verb codes start at 1 and mostly rise by one. There are no codes 16, 32, 33, 46, 64 or 82
  /// among them, so a lookup table indexed by verb code has empty slots at those positions.
  /// </summary>
  public const byte blr_assignment = 1;
  public const byte blr_begin = 2;
  public const byte blr_dcl_variable = 3;
  public const byte blr_message = 4;
  public const byte blr_erase = 5;
  public const byte blr_fetch = 6;
  public const byte blr_for = 7;
  public const byte blr_if = 8;
  public const byte blr_loop = 9;
  public const byte blr_modify = 10;
  public const byte blr_handler = 11;
  public const byte blr_receive = 12;
  public const byte blr_select = 13;
  public const byte blr_send = 14;
  public const byte blr_store = 15;
  public const byte blr_label = 17;
  public const byte blr_leave = 18;
  public const byte blr_store2 = 19;
  public const byte blr_post = 20;
  public const byte blr_literal = 21;
  public const byte blr_dbkey = 22;
  public const byte blr_field = 23;
  public const byte blr_fid = 24;
  public const byte blr_parameter = 25;
  public const byte blr_variable = 26;
  /// <summary>
  /// blr_average (27) equals blr_double above, so a reader has to know whether it is at a datatype
  /// or a verb position before it can tell the two apart.
  /// </summary>
  public const byte blr_average = 27;
  public const byte blr_count = 28;
  public const byte blr_maximum = 29;
  public const byte blr_minimum = 30;
  public const byte blr_total = 31;
  public const byte blr_add = 34;
  public const byte blr_subtract = 35;
  public const byte blr_multiply = 36;
  public const byte blr_divide = 37;
  public const byte blr_negate = 38;
  public const byte blr_concatenate = 39;
  /// <summary>
  /// blr_subIntPtr (40) shares its value with blr_cstring, and blr_parameter2 (41) shares it with
  /// blr_cstring2.
  /// </summary>
  public const byte blr_subIntPtr = 40;
  public const byte blr_parameter2 = 41;
  public const byte blr_from = 42;
  public const byte blr_via = 43;
  public const byte blr_user_name = 44;
  public const byte blr_null = 45;
  public const byte blr_eql = 47;
  public const byte blr_neq = 48;
  public const byte blr_gtr = 49;
  public const byte blr_geq = 50;
  public const byte blr_lss = 51;
  public const byte blr_leq = 52;
  public const byte blr_containing = 53;
  public const byte blr_matching = 54;
  public const byte blr_starting = 55;
  public const byte blr_between = 56;
  public const byte blr_or = 57;
  public const byte blr_and = 58;
  public const byte blr_not = 59;
  public const byte blr_any = 60;
  public const byte blr_missing = 61;
  public const byte blr_unique = 62;
  public const byte blr_like = 63;
  public const byte blr_stream = 65;
  public const byte blr_set_index = 66;
  public const byte blr_rse = 67;
  public const byte blr_first = 68;
  public const byte blr_project = 69;
  public const byte blr_sort = 70;
  public const byte blr_boolean = 71;
  public const byte blr_ascending = 72;
  public const byte blr_descending = 73;
  public const byte blr_relation = 74;
  public const byte blr_rid = 75;
  public const byte blr_union = 76;
  public const byte blr_map = 77;
  public const byte blr_group_by = 78;
  public const byte blr_aggregate = 79;
  public const byte blr_join_type = 80;
  public const byte blr_rows = 81;
  /// <summary>
  /// blr_ties and blr_percent are 0 and 1, values also used by blr_inner and blr_left. They are
  /// declared here but take their meaning from where they appear in a stream.
  /// </summary>
  public const byte blr_ties = 0;
  public const byte blr_percent = 1;
  public const byte blr_agg_count = 83;
  public const byte blr_agg_max = 84;
  public const byte blr_agg_min = 85;
  public const byte blr_agg_total = 86;
  public const byte blr_agg_average = 87;
  public const byte blr_parameter3 = 88;
  /// <summary>
  /// blr_run_count is listed with the run aggregates, but its value of 118 falls between
  /// blr_get_bookmark (117) and blr_rs_stream (119). A table built in value order places it there,
  /// not next to blr_run_max (89).
  /// </summary>
  public const byte blr_run_count = 118;
  public const byte blr_run_max = 89;
  public const byte blr_run_min = 90;
  public const byte blr_run_total = 91;
  public const byte blr_run_average = 92;
  public const byte blr_agg_count2 = 93;
  public const byte blr_agg_count_distinct = 94;
  public const byte blr_agg_total_distinct = 95;
  public const byte blr_agg_average_distinct = 96;
  public const byte blr_function = 100;
  public const byte blr_gen_id = 101;
  public const byte blr_prot_mask = 102;
  public const byte blr_upcase = 103;
  public const byte blr_lock_state = 104;
  public const byte blr_value_if = 105;
  public const byte blr_matching2 = 106;
  public const byte blr_index = 107;
  public const byte blr_ansi_like = 108;
  public const byte blr_bookmark = 109;
  public const byte blr_crack = 110;
  public const byte blr_force_crack = 111;
  public const byte blr_seek = 112;
  public const byte blr_find = 113;
  /// <summary>
  /// Seek directions 0 to 4 reuse small values from other groups. blr_continue is 0, the same as
  /// blr_inner and blr_ties.
  /// </summary>
  public const byte blr_continue = 0;
  public const byte blr_forward = 1;
  public const byte blr_backward = 2;
  public const byte blr_bof_forward = 3;
  public const byte blr_eof_backward = 4;
  public const byte blr_lock_relation = 114;
  public const byte blr_lock_record = 115;
  public const byte blr_set_bookmark = 116;
  public const byte blr_get_bookmark = 117;
  public const byte blr_rs_stream = 119;
  public const byte blr_exec_proc = 120;
  public const byte blr_begin_range = 121;
  public const byte blr_end_range = 122;
  public const byte blr_delete_range = 123;
  public const byte blr_procedure = 124;
  public const byte blr_pid = 125;
  public const byte blr_exec_pid = 126;
  public const byte blr_singular = 127;
  public const byte blr_abort = 128;
  public const byte blr_block = 129;
  public const byte blr_error_handler = 130;
  public const byte blr_cast = 131;
  public const byte blr_release_lock = 132;
  public const byte blr_release_locks = 133;
  public const byte blr_start_savepoint = 134;
  public const byte blr_end_savepoint = 135;
  public const byte blr_find_dbkey = 136;
  public const byte blr_range_relation = 137;
  public const byte blr_delete_ranges = 138;
  public const byte blr_plan = 139;
  public const byte blr_merge = 140;
  public const byte blr_join = 141;
  public const byte blr_sequential = 142;
  public const byte blr_navigational = 143;
  public const byte blr_indices = 144;
  public const byte blr_retrieve = 145;
  public const byte blr_relation2 = 146;
  public const byte blr_rid2 = 147;
  public const byte blr_reset_stream = 148;
  public const byte blr_release_bookmark = 149;
  public const byte blr_set_generator = 150;
  public const byte blr_ansi_any = 151;
  public const byte blr_exists = 152;
  public const byte blr_cardinality = 153;
  public const byte blr_record_version = 154;
  public const byte blr_stall = 155;
  public const byte blr_seek_no_warn = 156;
  public const byte blr_find_dbkey_version = 157;
  public const byte blr_ansi_all = 158;
  public const byte blr_extract = 159;
  /// <summary>
  /// Extract parts run 0 to 7 without gaps, so an eight-entry table indexed by the part number
  /// covers all of them.
  /// </summary>
  public const byte blr_extract_year = 0;
  public const byte blr_extract_month = 1;
  public const byte blr_extract_day = 2;
  public const byte blr_extract_hour = 3;
  public const byte blr_extract_minute = 4;
  public const byte blr_extract_second = 5;
  public const byte blr_extract_weekday = 6;
  public const byte blr_extract_yearday = 7;
  /// <summary>
  /// The last verb codes run from 160 to 178 without gaps. The highest, blr_rollback_savepoint at
  /// 178, still fits in a byte, so every blr_ verb here can be written as one byte.
  /// </summary>
  public const byte blr_current_date = 160;
  public const byte blr_current_timestamp = 161;
  public const byte blr_current_time = 162;
  public const byte blr_add2 = 163;
  public const byte blr_subtract2 = 164;
  public const byte blr_multiply2 = 165;
  public const byte blr_divide2 = 166;
  public const byte blr_agg_total2 = 167;
  public const byte blr_agg_total_distinct2 = 168;
  public const byte blr_agg_average2 = 169;
  public const byte blr_agg_average_distinct2 = 170;
  public const byte blr_average2 = 171;
  public const byte blr_gen_id2 = 172;
  public const byte blr_set_generator2 = 173;
  public const byte blr_boolean_true = 174;
  public const byte blr_boolean_false = 175;
  public const byte blr_start_savepoint2 = 176;
  public const byte blr_release_savepoint = 177;
  public const byte blr_rollback_savepoint = 178;
  /// <summary>
  /// The version byte has the same value, 1, as the item isc_dpb_cdd_pathname. A parser tells the
  /// version marker from the item by its position in the buffer, not by the value.
  /// </summary>
  public const byte isc_dpb_version1 = 1;
  /// <summary>
  /// Database parameter item codes rise by one from 1 to 74 with no gaps, so every code fits in one
  /// byte.
  /// </summary>
  public const byte isc_dpb_cdd_pathname = 1;
  public const byte isc_dpb_allocation = 2;
  public const byte isc_dpb_journal = 3;
  public const byte isc_dpb_page_size = 4;
  public const byte isc_dpb_num_buffers = 5;
  public const byte isc_dpb_buffer_length = 6;
  public const byte isc_dpb_debug = 7;
  public const byte isc_dpb_garbage_collect = 8;
  public const byte isc_dpb_verify = 9;
  public const byte isc_dpb_sweep = 10;
  public const byte isc_dpb_enable_journal = 11;
  public const byte isc_dpb_disable_journal = 12;
  public const byte isc_dpb_dbkey_scope = 13;
  public const byte isc_dpb_number_of_users = 14;
  public const byte isc_dpb_trace = 15;
  public const byte isc_dpb_no_garbage_collect = 16;
  public const byte isc_dpb_damaged = 17;
  public const byte isc_dpb_license = 18;
  public const byte isc_dpb_sys_user_name = 19;
  public const byte isc_dpb_encrypt_key = 20;
  public const byte isc_dpb_activate_shadow = 21;
  public const byte isc_dpb_sweep_interval = 22;
  public const byte isc_dpb_delete_shadow = 23;
  public const byte isc_dpb_force_write = 24;
  public const byte isc_dpb_begin_log = 25;
  public const byte isc_dpb_quit_log = 26;
  public const byte isc_dpb_no_reserve = 27;
  public const byte isc_dpb_user_name = 28;
  public const byte isc_dpb_password = 29;
  public const byte isc_dpb_password_enc = 30;
  public const byte isc_dpb_sys_user_name_enc = 31;
  public const byte isc_dpb_interp = 32;
  public const byte isc_dpb_online_dump = 33;
  public const byte isc_dpb_old_file_size = 34;
  public const byte isc_dpb_old_num_files = 35;
  public const byte isc_dpb_old_file = 36;
  public const byte isc_dpb_old_start_page = 37;
  public const byte isc_dpb_old_start_seqno = 38;
  public const byte isc_dpb_old_start_file = 39;
  public const byte isc_dpb_drop_walfile = 40;
  public const byte isc_dpb_old_dump_id = 41;
  public const byte isc_dpb_wal_backup_dir = 42;
  public const byte isc_dpb_wal_chkptlen = 43;
  public const byte isc_dpb_wal_numbufs = 44;
  public const byte isc_dpb_wal_bufsize = 45;
  public const byte isc_dpb_wal_grp_cmt_wait = 46;
  public const byte isc_dpb_lc_messages = 47;
  public const byte isc_dpb_lc_ctype = 48;
  public const byte isc_dpb_cache_manager = 49;
  public const byte isc_dpb_shutdown = 50;
  public const byte isc_dpb_online = 51;
  public const byte isc_dpb_shutdown_delay = 52;
  public const byte isc_dpb_reserved = 53;
  public const byte isc_dpb_overwrite = 54;
  public const byte isc_dpb_sec_attach = 55;
  public const byte isc_dpb_disable_wal = 56;
  public const byte isc_dpb_connect_timeout = 57;
  public const byte isc_dpb_dummy_packet_interval = 58;
  public const byte isc_dpb_gbak_attach = 59;
  public const byte isc_dpb_sql_role_name = 60;
  public const byte isc_dpb_set_page_buffers = 61;
  public const byte isc_dpb_working_directory = 62;
  public const byte isc_dpb_SQL_dialect = 63;
  public const byte isc_dpb_set_db_readonly = 64;
  public const byte isc_dpb_set_db_SQL_dialect = 65;
  public const byte isc_dpb_gfix_attach = 66;
  public const byte isc_dpb_gstat_attach = 67;
  public const byte isc_dpb_last_dpb_constant = 67;
  public const byte isc_dpb_gbak_ods_version = 68;
  public const byte isc_dpb_gbak_ods_minor_version = 69;
  public const byte isc_dpb_set_group_commit = 70;
  public const byte isc_dpb_gbak_validate = 71;
  public const byte isc_dpb_client_interbase_var = 72;
  public const byte isc_dpb_admin_option = 73;
  public const byte isc_dpb_flush_interval = 74;
  /// <summary>
  /// isc_dpb_pages up to isc_dpb_ignore are single bits from 1 to 64, meant to be ORed. For
  /// example, isc_dpb_pages | isc_dpb_records | isc_dpb_indices gives 7. They reuse the low numbers
  /// of the item codes above, so a value of 1 here is not isc_dpb_cdd_pathname.
  /// </summary>
  public const byte isc_dpb_pages = 1;
  public const byte isc_dpb_records = 2;
  public const byte isc_dpb_indices = 4;
  public const byte isc_dpb_transactions = 8;
  public const byte isc_dpb_no_update = 16;
  public const byte isc_dpb_repair = 32;
  public const byte isc_dpb_ignore = 64;
  /// <summary>
  /// The four shutdown values are single bits (1, 2, 4, 8). isc_dpb_shut_force |
  /// isc_dpb_shut_attachment gives 10, and all four together give 15.
  /// </summary>
  public const byte isc_dpb_shut_cache = 1;
  public const byte isc_dpb_shut_attachment = 2;
  public const byte isc_dpb_shut_transaction = 4;
  public const byte isc_dpb_shut_force = 8;
  /// <summary>
  /// RDB_system and RDB_id_assigned are the distinct bits 1 and 2, so together they give 3.
  /// </summary>
  public const byte RDB_system = 1;
  public const byte RDB_id_assigned = 2;
  /// <summary>
  /// Only transaction parameter versions 1 and 3 are defined here; no version 2 constant exists in
  /// this class.
  /// </summary>
  public const byte isc_tpb_version1 = 1;
  public const byte isc_tpb_version3 = 3;
  /// <summary>
  /// Transaction parameter items rise by one from 1 to 20. isc_tpb_last_tpb_constant equals the
  /// highest, isc_tpb_no_auto_undo, so a loop from 1 up to and including it visits every item in
  /// this group.
  /// </summary>
  public const byte isc_tpb_consistency = 1;
  public const byte isc_tpb_concurrency = 2;
  public const byte isc_tpb_shared = 3;
  public const byte isc_tpb_protected = 4;
  public const byte isc_tpb_exclusive = 5;
  public const byte isc_tpb_wait = 6;
  public const byte isc_tpb_nowait = 7;
  public const byte isc_tpb_read = 8;
  public const byte isc_tpb_write = 9;
  public const byte isc_tpb_lock_read = 10;
  public const byte isc_tpb_lock_write = 11;
  public const byte isc_tpb_verb_time = 12;
  public const byte isc_tpb_commit_time = 13;
  public const byte isc_tpb_ignore_limbo = 14;
  public const byte isc_tpb_read_committed = 15;
  public const byte isc_tpb_autocommit = 16;
  public const byte isc_tpb_rec_version = 17;
  public const byte isc_tpb_no_rec_version = 18;
  public const byte isc_tpb_restart_requests = 19;
  public const byte isc_tpb_no_auto_undo = 20;
  public const byte isc_tpb_last_tpb_constant = 20;
  /// <summary>
  /// Blob parameter items run from 1 to 6 after the version value 1. Item 1 and the version share a
  /// value, so position decides which is meant.
  /// </summary>
  public const byte isc_bpb_version1 = 1;
  public const byte isc_bpb_source_type = 1;
  public const byte isc_bpb_target_type = 2;
  public const byte isc_bpb_type = 3;
  public const byte isc_bpb_source_interp = 4;
  public const byte isc_bpb_target_interp = 5;
  public const byte isc_bpb_filter_parameter = 6;
  /// <summary>
  /// The two blob storage kinds are 0 and 1. They are separate values, not bits.
  /// </summary>
  public const byte isc_bpb_type_segmented = 0;
  public const byte isc_bpb_type_stream = 1;
  /// <summary>
  /// Service parameter items run from 1 to 12. isc_spb_last_spb_constant equals the highest item,
  /// isc_spb_sql_role_name, so an inclusive loop up to it covers every item.
  /// </summary>
  public const byte isc_spb_user_name = 1;
  public const byte isc_spb_sys_user_name = 2;
  public const byte isc_spb_sys_user_name_enc = 3;
  public const byte isc_spb_password = 4;
  public const byte isc_spb_password_enc = 5;
  public const byte isc_spb_command_line = 6;
  public const byte isc_spb_dbname = 7;
  public const byte isc_spb_verbose = 8;
  public const byte isc_spb_options = 9;
  public const byte isc_spb_connect_timeout = 10;
  public const byte isc_spb_dummy_packet_interval = 11;
  public const byte isc_spb_sql_role_name = 12;
  public const byte isc_spb_last_spb_constant = 12;
  /// <summary>
  /// isc_spb_current_version and isc_spb_version are both 2, while isc_spb_version1 is 1, so a
  /// buffer tagged with either of the first two names starts with the same byte.
  /// </summary>
  public const byte isc_spb_version1 = 1;
  public const byte isc_spb_current_version = 2;
  public const byte isc_spb_version = 2;
  /// <summary>
  /// Each _mapped_to_server value that has an isc_dpb_ name of the same root uses that database
  /// code. For example, user_name maps to 28, equal to isc_dpb_user_name; password to 29;
  /// connect_timeout to 57; sql_role_name to 60. The values 105 to 109 below are above the highest
  /// isc_dpb_ code in this class (74).
  /// </summary>
  public const byte isc_spb_user_name_mapped_to_server = 28;
  public const byte isc_spb_sys_user_name_mapped_to_server = 19;
  public const byte isc_spb_sys_user_name_enc_mapped_to_server = 31;
  public const byte isc_spb_password_mapped_to_server = 29;
  public const byte isc_spb_password_enc_mapped_to_server = 30;
  public const byte isc_spb_command_line_mapped_to_server = 105;
  public const byte isc_spb_dbname_mapped_to_server = 106;
  public const byte isc_spb_verbose_mapped_to_server = 107;
  public const byte isc_spb_options_mapped_to_server = 108;
  public const byte isc_spb_user_dbname_mapped_tp_server = 109;
  public const byte isc_spb_connect_timeout_mapped_to_server = 57;
  public const byte isc_spb_dummy_packet_interval_mapped_to_server = 58;
  public const byte isc_spb_sql_role_name_mapped_to_server = 60;
  /// <summary>
  /// The first four values are result markers; isc_info_flag_end is 127, the largest value that
  /// still fits in a signed byte. isc_info_data_not_ready and isc_info_db_id are both 4, so what a
  /// 4 means depends on where it sits in a buffer.
  /// </summary>
  public const byte isc_info_end = 1;
  public const byte isc_info_truncated = 2;
  public const byte isc_info_error = 3;
  public const byte isc_info_data_not_ready = 4;
  public const byte isc_info_flag_end = 127;
  /// <summary>
  /// Database info items run from 4 to 73, with 46 missing between isc_info_wal_recv_ckpt_poffset
  /// and isc_info_wal_grpc_wait_usecs.
  /// </summary>
  public const byte isc_info_db_id = 4;
  public const byte isc_info_reads = 5;
  public const byte isc_info_writes = 6;
  public const byte isc_info_fetches = 7;
  public const byte isc_info_marks = 8;
  public const byte isc_info_implementation = 11;
  public const byte isc_info_version = 12;
  public const byte isc_info_base_level = 13;
  /// <summary>
  /// isc_info_svr_maj_ver has the same value, 13, as isc_info_base_level, so either name requests
  /// the same item.
  /// </summary>
  public const byte isc_info_svr_maj_ver = 13;
  public const byte isc_info_page_size = 14;
  public const byte isc_info_num_buffers = 15;
  public const byte isc_info_limbo = 16;
  public const byte isc_info_current_memory = 17;
  public const byte isc_info_max_memory = 18;
  public const byte isc_info_window_turns = 19;
  public const byte isc_info_license = 20;
  public const byte isc_info_allocation = 21;
  public const byte isc_info_attachment_id = 22;
  public const byte isc_info_read_seq_count = 23;
  public const byte isc_info_read_idx_count = 24;
  public const byte isc_info_insert_count = 25;
  public const byte isc_info_update_count = 26;
  public const byte isc_info_delete_count = 27;
  public const byte isc_info_backout_count = 28;
  public const byte isc_info_purge_count = 29;
  public const byte isc_info_expunge_count = 30;
  public const byte isc_info_sweep_interval = 31;
  public const byte isc_info_ods_version = 32;
  public const byte isc_info_ods_minor_version = 33;
  public const byte isc_info_no_reserve = 34;
  public const byte isc_info_logfile = 35;
  public const byte isc_info_cur_logfile_name = 36;
  public const byte isc_info_cur_log_part_offset = 37;
  public const byte isc_info_num_wal_buffers = 38;
  public const byte isc_info_wal_buffer_size = 39;
  public const byte isc_info_wal_ckpt_length = 40;
  public const byte isc_info_wal_cur_ckpt_interval = 41;
  public const byte isc_info_wal_prv_ckpt_fname = 42;
  public const byte isc_info_wal_prv_ckpt_poffset = 43;
  public const byte isc_info_wal_recv_ckpt_fname = 44;
  public const byte isc_info_wal_recv_ckpt_poffset = 45;
  public const byte isc_info_wal_grpc_wait_usecs = 47;
  public const byte isc_info_wal_num_io = 48;
  public const byte isc_info_wal_avg_io_size = 49;
  public const byte isc_info_wal_num_commits = 50;
  public const byte isc_info_wal_avg_grpc_size = 51;
  public const byte isc_info_forced_writes = 52;
  public const byte isc_info_user_names = 53;
  public const byte isc_info_page_errors = 54;
  public const byte isc_info_record_errors = 55;
  public const byte isc_info_bpage_errors = 56;
  public const byte isc_info_dpage_errors = 57;
  public const byte isc_info_ipage_errors = 58;
  public const byte isc_info_ppage_errors = 59;
  public const byte isc_info_tpage_errors = 60;
  public const byte isc_info_set_page_buffers = 61;
  public const byte isc_info_db_SQL_dialect = 62;
  public const byte isc_info_db_read_only = 63;
  public const byte isc_info_db_size_in_pages = 64;
  public const byte isc_info_db_reads = 65;
  public const byte isc_info_db_writes = 66;
  public const byte isc_info_db_fetches = 67;
  public const byte isc_info_db_marks = 68;
  public const byte isc_info_db_group_commit = 69;
  public const byte isc_info_att_charset = 70;
  public const byte isc_info_svr_min_ver = 71;
  public const byte isc_info_ib_env_var = 72;
  public const byte isc_info_server_tcp_port = 73;
  /// <summary>
  /// Implementation codes use 1 to 7 and 25 to 49; nothing in between is defined here.
  /// </summary>
  public const byte isc_info_db_impl_rdb_vms = 1;
  public const byte isc_info_db_impl_rdb_eln = 2;
  public const byte isc_info_db_impl_rdb_eln_dev = 3;
  public const byte isc_info_db_impl_rdb_vms_y = 4;
  public const byte isc_info_db_impl_rdb_eln_y = 5;
  public const byte isc_info_db_impl_jri = 6;
  public const byte isc_info_db_impl_jsv = 7;
  /// <summary>
  /// The four short names isc_a, isc_u, isc_v and isc_s take the values 25 to 28, the same as the
  /// next four names. A switch over these codes can list only one name for each value.
  /// </summary>
  public const byte isc_info_db_impl_isc_a = 25;
  public const byte isc_info_db_impl_isc_u = 26;
  public const byte isc_info_db_impl_isc_v = 27;
  public const byte isc_info_db_impl_isc_s = 28;
  public const byte isc_info_db_impl_isc_apl_68K = 25;
  public const byte isc_info_db_impl_isc_vax_ultr = 26;
  public const byte isc_info_db_impl_isc_vms = 27;
  public const byte isc_info_db_impl_isc_sun_68k = 28;
  public const byte isc_info_db_impl_isc_os2 = 29;
  public const byte isc_info_db_impl_isc_sun4 = 30;
  public const byte isc_info_db_impl_isc_hp_ux = 31;
  public const byte isc_info_db_impl_isc_sun_386i = 32;
  public const byte isc_info_db_impl_isc_vms_orcl = 33;
  public const byte isc_info_db_impl_isc_mac_aux = 34;
  public const byte isc_info_db_impl_isc_rt_aix = 35;
  public const byte isc_info_db_impl_isc_mips_ult = 36;
  public const byte isc_info_db_impl_isc_xenix = 37;
  public const byte isc_info_db_impl_isc_dg = 38;
  public const byte isc_info_db_impl_isc_hp_mpexl = 39;
  public const byte isc_info_db_impl_isc_hp_ux68K = 40;
  public const byte isc_info_db_impl_isc_sgi = 41;
  public const byte isc_info_db_impl_isc_sco_unix = 42;
  public const byte isc_info_db_impl_isc_cray = 43;
  public const byte isc_info_db_impl_isc_imp = 44;
  public const byte isc_info_db_impl_isc_delta = 45;
  public const byte isc_info_db_impl_isc_next = 46;
  public const byte isc_info_db_impl_isc_dos = 47;
  public const byte isc_info_db_impl_isc_winnt = 48;
  public const byte isc_info_db_impl_isc_epson = 49;
  /// <summary>
  /// Class codes use 1 to 4 and 7 to 12; 5 and 6 are not defined in this list.
  /// </summary>
  public const byte isc_info_db_class_access = 1;
  public const byte isc_info_db_class_y_valve = 2;
  public const byte isc_info_db_class_rem_int = 3;
  public const byte isc_info_db_class_rem_srvr = 4;
  public const byte isc_info_db_class_pipe_int = 7;
  public const byte isc_info_db_class_pipe_srvr = 8;
  public const byte isc_info_db_class_sam_int = 9;
  public const byte isc_info_db_class_sam_srvr = 10;
  public const byte isc_info_db_class_gateway = 11;
  public const byte isc_info_db_class_cache = 12;
  /// <summary>
  /// Request info items 4 to 16 reuse the numbers of the database info items above. A code is read
  /// by the info call that produced it.
  /// </summary>
  public const byte isc_info_number_messages = 4;
  public const byte isc_info_max_message = 5;
  public const byte isc_info_max_send = 6;
  public const byte isc_info_max_receive = 7;
  public const byte isc_info_state = 8;
  public const byte isc_info_message_number = 9;
  public const byte isc_info_message_size = 10;
  public const byte isc_info_request_cost = 11;
  public const byte isc_info_access_path = 12;
  public const byte isc_info_req_select_count = 13;
  public const byte isc_info_req_insert_count = 14;
  public const byte isc_info_req_update_count = 15;
  public const byte isc_info_req_delete_count = 16;
  /// <summary>
  /// The rsb_ items are 0 to 4. The type codes that follow start again at 1, and the boolean codes
  /// after those start again at 1, so each group needs its own context.
  /// </summary>
  public const byte isc_info_rsb_end = 0;
  public const byte isc_info_rsb_begin = 1;
  public const byte isc_info_rsb_type = 2;
  public const byte isc_info_rsb_relation = 3;
  public const byte isc_info_rsb_plan = 4;
  /// <summary>
  /// Record-source types run from 1 to 21 without gaps, so a 22-slot table indexed by type leaves
  /// only slot 0 unused.
  /// </summary>
  public const byte isc_info_rsb_unknown = 1;
  public const byte isc_info_rsb_indexed = 2;
  public const byte isc_info_rsb_navigate = 3;
  public const byte isc_info_rsb_sequential = 4;
  public const byte isc_info_rsb_cross = 5;
  public const byte isc_info_rsb_sort = 6;
  public const byte isc_info_rsb_first = 7;
  public const byte isc_info_rsb_boolean = 8;
  public const byte isc_info_rsb_union = 9;
  public const byte isc_info_rsb_aggregate = 10;
  public const byte isc_info_rsb_merge = 11;
  public const byte isc_info_rsb_ext_sequential = 12;
  public const byte isc_info_rsb_ext_indexed = 13;
  public const byte isc_info_rsb_ext_dbkey = 14;
  public const byte isc_info_rsb_left_cross = 15;
  public const byte isc_info_rsb_select = 16;
  public const byte isc_info_rsb_sql_join = 17;
  public const byte isc_info_rsb_simulate = 18;
  public const byte isc_info_rsb_sim_cross = 19;
  public const byte isc_info_rsb_once = 20;
  public const byte isc_info_rsb_procedure = 21;
  /// <summary>
  /// The rsb boolean markers 1 to 4 reuse the values of rsb_unknown to rsb_sequential, one group
  /// up.
  /// </summary>
  public const byte isc_info_rsb_and = 1;
  public const byte isc_info_rsb_or = 2;
  public const byte isc_info_rsb_dbkey = 3;
  public const byte isc_info_rsb_index = 4;
  /// <summary>
  /// Request states run from 2 to 7; 0 and 1 are not defined as states here.
  /// </summary>
  public const byte isc_info_req_active = 2;
  public const byte isc_info_req_inactive = 3;
  public const byte isc_info_req_send = 4;
  public const byte isc_info_req_receive = 5;
  public const byte isc_info_req_select = 6;
  public const byte isc_info_req_sql_stall = 7;
  /// <summary>
  /// Blob info items run from 4 to 7, and the only transaction info item is 4, so both groups start
  /// where the shared markers end/truncated/error (1 to 3) stop.
  /// </summary>
  public const byte isc_info_blob_num_segments = 4;
  public const byte isc_info_blob_max_segment = 5;
  public const byte isc_info_blob_total_length = 6;
  public const byte isc_info_blob_type = 7;
  public const byte isc_info_tra_id = 4;
  /// <summary>
  /// Service actions are numbered 1 to 12 with no gaps.
  /// </summary>
  public const byte isc_action_svc_backup = 1;
  public const byte isc_action_svc_restore = 2;
  public const byte isc_action_svc_repair = 3;
  public const byte isc_action_svc_add_user = 4;
  public const byte isc_action_svc_delete_user = 5;
  public const byte isc_action_svc_modify_user = 6;
  public const byte isc_action_svc_display_user = 7;
  public const byte isc_action_svc_properties = 8;
  public const byte isc_action_svc_add_license = 9;
  public const byte isc_action_svc_remove_license = 10;
  public const byte isc_action_svc_db_stats = 11;
  public const byte isc_action_svc_get_ib_log = 12;
  /// <summary>
  /// Service info items run from 50 to 68 with no gaps.
  /// </summary>
  public const byte isc_info_svc_svr_db_info = 50;
  public const byte isc_info_svc_get_license = 51;
  public const byte isc_info_svc_get_license_mask = 52;
  public const byte isc_info_svc_get_config = 53;
  public const byte isc_info_svc_version = 54;
  public const byte isc_info_svc_server_version = 55;
  public const byte isc_info_svc_implementation = 56;
  public const byte isc_info_svc_capabilities = 57;
  public const byte isc_info_svc_user_dbpath = 58;
  public const byte isc_info_svc_get_env = 59;
  public const byte isc_info_svc_get_env_lock = 60;
  public const byte isc_info_svc_get_env_msg = 61;
  public const byte isc_info_svc_line = 62;
  public const byte isc_info_svc_to_eof = 63;
  public const byte isc_info_svc_timeout = 64;
  public const byte isc_info_svc_get_licensed_users = 65;
  public const byte isc_info_svc_limbo_trans = 66;
  public const byte isc_info_svc_running = 67;
  public const byte isc_info_svc_get_users = 68;
  /// <summary>
  /// The user-security items 5 to 12, the license items 5 to 7, the backup items 5 to 7 and the
  /// property items from 5 all reuse the same numbers. A code is understood only together with the
  /// service action it is sent with.
  /// </summary>
  public const byte isc_spb_sec_userid = 5;
  public const byte isc_spb_sec_groupid = 6;
  public const byte isc_spb_sec_username = 7;
  public const byte isc_spb_sec_password = 8;
  public const byte isc_spb_sec_groupname = 9;
  public const byte isc_spb_sec_firstname = 10;
  public const byte isc_spb_sec_middlename = 11;
  public const byte isc_spb_sec_lastname = 12;
  public const byte isc_spb_lic_key = 5;
  public const byte isc_spb_lic_id = 6;
  public const byte isc_spb_lic_desc = 7;
  public const byte isc_spb_bkp_file = 5;
  public const byte isc_spb_bkp_factor = 6;
  public const byte isc_spb_bkp_length = 7;
  /// <summary>
  /// Backup option values are single bits from 1 to 128, so all eight fit in one byte. For example,
  /// isc_spb_bkp_metadata_only | isc_spb_bkp_no_garbage_collect gives 4 + 8 = 12.
  /// </summary>
  public const byte isc_spb_bkp_ignore_checksums = 1;
  public const byte isc_spb_bkp_ignore_limbo = 2;
  public const byte isc_spb_bkp_metadata_only = 4;
  public const byte isc_spb_bkp_no_garbage_collect = 8;
  public const byte isc_spb_bkp_old_descriptions = 16;
  public const byte isc_spb_bkp_non_transportable = 32;
  public const byte isc_spb_bkp_convert = 64;
  public const byte isc_spb_bkp_expand = 128;
  /// <summary>
  /// Property items run from 5 to 14, with 8 not defined between isc_spb_prp_shutdown_db and
  /// isc_spb_prp_deny_new_attachments.
  /// </summary>
  public const byte isc_spb_prp_page_buffers = 5;
  public const byte isc_spb_prp_sweep_interval = 6;
  public const byte isc_spb_prp_shutdown_db = 7;
  public const byte isc_spb_prp_deny_new_attachments = 9;
  public const byte isc_spb_prp_deny_new_transactions = 10;
  public const byte isc_spb_prp_reserve_space = 11;
  public const byte isc_spb_prp_write_mode = 12;
  public const byte isc_spb_prp_access_mode = 13;
  public const byte isc_spb_prp_set_sql_dialect = 14;
  /// <summary>
  /// These two are bits 8 and 9 (256 and 512). They lie above a byte, so they are ushort, and ORing
  /// them with any byte-range code leaves that code's low byte unchanged.
  /// </summary>
  public const ushort isc_spb_prp_activate = 256;
  public const ushort isc_spb_prp_db_online = 512;
  /// <summary>
  /// These values range from 35 to 40. The read-only and read-write values (39, 40) are the same as
  /// isc_spb_res_am_readonly and isc_spb_res_am_readwrite below.
  /// </summary>
  public const byte isc_spb_prp_res_use_full = 35;
  public const byte isc_spb_prp_res = 36;
  public const byte isc_spb_prp_wm_async = 37;
  public const byte isc_spb_prp_wm_sync = 38;
  public const byte isc_spb_prp_am_readonly = 39;
  public const byte isc_spb_prp_am_readwrite = 40;
  /// <summary>
  /// The repair items 15, 34 and 17 are not consecutive. The transaction items run 18 to 33 without
  /// 32, so isc_spb_rpr_rollback_trans at 34 comes right after isc_spb_tra_advise_unknown at 33.
  /// </summary>
  public const byte isc_spb_rpr_commit_trans = 15;
  public const byte isc_spb_rpr_rollback_trans = 34;
  public const byte isc_spb_rpr_recover_two_phase = 17;
  public const byte isc_spb_tra_id = 18;
  public const byte isc_spb_single_tra_id = 19;
  public const byte isc_spb_multi_tra_id = 20;
  public const byte isc_spb_tra_state = 21;
  public const byte isc_spb_tra_state_limbo = 22;
  public const byte isc_spb_tra_state_commit = 23;
  public const byte isc_spb_tra_state_rollback = 24;
  public const byte isc_spb_tra_state_unknown = 25;
  public const byte isc_spb_tra_host_site = 26;
  public const byte isc_spb_tra_remote_site = 27;
  public const byte isc_spb_tra_db_path = 28;
  public const byte isc_spb_tra_advise = 29;
  public const byte isc_spb_tra_advise_commit = 30;
  public const byte isc_spb_tra_advise_rollback = 31;
  public const byte isc_spb_tra_advise_unknown = 33;
  /// <summary>
  /// Repair options are single bits from 1 to 128. isc_spb_rpr_validate_db | isc_spb_rpr_full gives
  /// 129, and all eight together give 255.
  /// </summary>
  public const byte isc_spb_rpr_validate_db = 1;
  public const byte isc_spb_rpr_sweep_db = 2;
  public const byte isc_spb_rpr_mend_db = 4;
  public const byte isc_spb_rpr_list_limbo_trans = 8;
  public const byte isc_spb_rpr_check_db = 16;
  public const byte isc_spb_rpr_ignore_checksum = 32;
  public const byte isc_spb_rpr_kill_shadows = 64;
  public const byte isc_spb_rpr_full = 128;
  /// <summary>
  /// Restore items run from 9 to 12 and overlap the general service items isc_spb_options to
  /// isc_spb_sql_role_name by value.
  /// </summary>
  public const byte isc_spb_res_buffers = 9;
  public const byte isc_spb_res_page_size = 10;
  public const byte isc_spb_res_length = 11;
  public const byte isc_spb_res_access_mode = 12;
  /// <summary>
  /// Restore option bits run from 256 up to 32768 (bits 8 to 15). 32768 is above short.MaxValue,
  /// which is why these are ushort. All eight together give 65280, which leaves the low byte free.
  /// </summary>
  public const ushort isc_spb_res_deactivate_idx = 256;
  public const ushort isc_spb_res_no_shadow = 512;
  public const ushort isc_spb_res_no_validity = 1024;
  public const ushort isc_spb_res_one_at_a_time = 2048;
  public const ushort isc_spb_res_replace = 4096;
  public const ushort isc_spb_res_create = 8192;
  public const ushort isc_spb_res_use_all_space = 16384;
  public const ushort isc_spb_res_validate = 32768;
  /// <summary>
  /// Same values as the isc_spb_prp_am_ pair above, so either pair yields the same bytes in a
  /// buffer.
  /// </summary>
  public const byte isc_spb_res_am_readonly = 39;
  public const byte isc_spb_res_am_readwrite = 40;
  /// <summary>
  /// The attachment and database counts reuse 5 and 6, which other groups also use for their first
  /// items.
  /// </summary>
  public const byte isc_spb_num_att = 5;
  public const byte isc_spb_num_db = 6;
  /// <summary>
  /// Statistics options are single bits 1 to 64. isc_spb_sts_data_pages | isc_spb_sts_idx_pages
  /// gives 9, and all seven give 127.
  /// </summary>
  public const byte isc_spb_sts_data_pages = 1;
  public const byte isc_spb_sts_db_log = 2;
  public const byte isc_spb_sts_hdr_pages = 4;
  public const byte isc_spb_sts_idx_pages = 8;
  public const byte isc_spb_sts_sys_relations = 16;
  public const byte isc_spb_sts_record_versions = 32;
  public const byte isc_spb_sts_table = 64;
  /// <summary>
  /// Statement info items run from 4 to 25 without gaps, after the shared markers 1 to 3.
  /// </summary>
  public const byte isc_info_sql_select = 4;
  public const byte isc_info_sql_bind = 5;
  public const byte isc_info_sql_num_variables = 6;
  public const byte isc_info_sql_describe_vars = 7;
  public const byte isc_info_sql_describe_end = 8;
  public const byte isc_info_sql_sqlda_seq = 9;
  public const byte isc_info_sql_message_seq = 10;
  public const byte isc_info_sql_type = 11;
  public const byte isc_info_sql_sub_type = 12;
  public const byte isc_info_sql_scale = 13;
  public const byte isc_info_sql_length = 14;
  public const byte isc_info_sql_null_ind = 15;
  public const byte isc_info_sql_field = 16;
  public const byte isc_info_sql_relation = 17;
  public const byte isc_info_sql_owner = 18;
  public const byte isc_info_sql_alias = 19;
  public const byte isc_info_sql_sqlda_start = 20;
  public const byte isc_info_sql_stmt_type = 21;
  public const byte isc_info_sql_get_plan = 22;
  public const byte isc_info_sql_records = 23;
  public const byte isc_info_sql_batch_fetch = 24;
  public const byte isc_info_sql_precision = 25;
  /// <summary>
  /// Statement type results run 1 to 13 with no gaps, so a 14-slot table covers them with slot 0
  /// unused.
  /// </summary>
  public const byte isc_info_sql_stmt_select = 1;
  public const byte isc_info_sql_stmt_insert = 2;
  public const byte isc_info_sql_stmt_update = 3;
  public const byte isc_info_sql_stmt_delete = 4;
  public const byte isc_info_sql_stmt_ddl = 5;
  public const byte isc_info_sql_stmt_get_segment = 6;
  public const byte isc_info_sql_stmt_put_segment = 7;
  public const byte isc_info_sql_stmt_exec_procedure = 8;
  public const byte isc_info_sql_stmt_start_trans = 9;
  public const byte isc_info_sql_stmt_commit = 10;
  public const byte isc_info_sql_stmt_rollback = 11;
  public const byte isc_info_sql_stmt_select_for_upd = 12;
  public const byte isc_info_sql_stmt_set_generator = 13;
  /// <summary>
  /// Configuration keys run from 0 to 30 without gaps, so an array of 31 entries indexed by key
  /// covers all of them.
  /// </summary>
  public const byte ISCCFG_LOCKMEM_KEY = 0;
  public const byte ISCCFG_LOCKSEM_KEY = 1;
  public const byte ISCCFG_LOCKSIG_KEY = 2;
  public const byte ISCCFG_EVNTMEM_KEY = 3;
  public const byte ISCCFG_DBCACHE_KEY = 4;
  public const byte ISCCFG_PRIORITY_KEY = 5;
  public const byte ISCCFG_IPCMAP_KEY = 6;
  public const byte ISCCFG_MEMMIN_KEY = 7;
  public const byte ISCCFG_MEMMAX_KEY = 8;
  public const byte ISCCFG_LOCKORDER_KEY = 9;
  public const byte ISCCFG_ANYLOCKMEM_KEY = 10;
  public const byte ISCCFG_ANYLOCKSEM_KEY = 11;
  public const byte ISCCFG_ANYLOCKSIG_KEY = 12;
  public const byte ISCCFG_ANYEVNTMEM_KEY = 13;
  public const byte ISCCFG_LOCKHASH_KEY = 14;
  public const byte ISCCFG_DEADLOCK_KEY = 15;
  public const byte ISCCFG_LOCKSPIN_KEY = 16;
  public const byte ISCCFG_CONN_TIMEOUT_KEY = 17;
  public const byte ISCCFG_DUMMY_INTRVL_KEY = 18;
  public const byte ISCCFG_TRACE_POOLS_KEY = 19;
  public const byte ISCCFG_REMOTE_BUFFER_KEY = 20;
  public const byte ISCCFG_CPU_AFFINITY_KEY = 21;
  public const byte ISCCFG_SWEEP_QUANTUM_KEY = 22;
  public const byte ISCCFG_USER_QUANTUM_KEY = 23;
  public const byte ISCCFG_SLEEP_TIME_KEY = 24;
  public const byte ISCCFG_MAX_THREADS_KEY = 25;
  public const byte ISCCFG_ADMIN_DB_KEY = 26;
  public const byte ISCCFG_USE_SANCTUARY_KEY = 27;
  public const byte ISCCFG_ENABLE_HT_KEY = 28;
  public const byte ISCCFG_USE_ROUTER_KEY = 29;
  public const byte ISCCFG_SORTMEM_BUFFER_SIZE_KEY = 30;
  /// <summary>
  /// isc_err_base is uint although its value also fits an int. Adding it to an int variable
  /// promotes both operands to long, while adding another uint keeps the result uint.
  /// </summary>
  public const byte isc_facility = 20;
  public const uint isc_err_base = 335544320u;
  public const byte isc_err_factor = 1;
  /// <summary>
  /// Argument tags run 0 to 11 and 15 to 18; 12 to 14 are not defined here. isc_arg_end is 0, so a
  /// zero-filled slot reads as the end tag.
  /// </summary>
  public const byte isc_arg_end = 0;
  public const byte isc_arg_gds = 1;
  public const byte isc_arg_IntPtr = 2;
  public const byte isc_arg_cIntPtr = 3;
  public const byte isc_arg_number = 4;
  public const byte isc_arg_interpreted = 5;
  public const byte isc_arg_vms = 6;
  public const byte isc_arg_unix = 7;
  public const byte isc_arg_domain = 8;
  public const byte isc_arg_dos = 9;
  public const byte isc_arg_mpexl = 10;
  public const byte isc_arg_mpexl_ipc = 11;
  public const byte isc_arg_next_mach = 15;
  public const byte isc_arg_netware = 16;
  public const byte isc_arg_win32 = 17;
  public const byte isc_arg_warning = 18;
  /// <summary>
  /// isc_dyn_eoc is -1, like blr_end, and needs unchecked((byte)isc_dyn_eoc), which gives 255, to
  /// go into a byte buffer.
  /// </summary>
  public const byte isc_dyn_version_1 = 1;
  public const sbyte isc_dyn_eoc = -1;
  /// <summary>
  /// The isc_dyn_ codes are listed by topic, not by value, and run from 2 to 224. Some values
  /// repeat: isc_dyn_shadow_conditional and isc_dyn_grant_user are both 130, and
  /// isc_dyn_grant_user_group and isc_dyn_foreign_key_update are both 205. One switch cannot list
  /// both names of a pair.
  /// </summary>
  public const byte isc_dyn_begin = 2;
  public const byte isc_dyn_end = 3;
  public const byte isc_dyn_if = 4;
  public const byte isc_dyn_def_database = 5;
  public const byte isc_dyn_def_global_fld = 6;
  public const byte isc_dyn_def_local_fld = 7;
  public const byte isc_dyn_def_idx = 8;
  public const byte isc_dyn_def_rel = 9;
  public const byte isc_dyn_def_sql_fld = 10;
  public const byte isc_dyn_def_view = 12;
  public const byte isc_dyn_def_trigger = 15;
  public const byte isc_dyn_def_security_class = 120;
  public const byte isc_dyn_def_dimension = 140;
  public const byte isc_dyn_def_generator = 24;
  public const byte isc_dyn_def_function = 25;
  public const byte isc_dyn_def_filter = 26;
  public const byte isc_dyn_def_function_arg = 27;
  public const byte isc_dyn_def_shadow = 34;
  public const byte isc_dyn_def_trigger_msg = 17;
  public const byte isc_dyn_def_file = 36;
  public const byte isc_dyn_mod_database = 39;
  public const byte isc_dyn_mod_rel = 11;
  public const byte isc_dyn_mod_global_fld = 13;
  public const byte isc_dyn_mod_idx = 102;
  public const byte isc_dyn_mod_local_fld = 14;
  public const byte isc_dyn_mod_sql_fld = 216;
  public const byte isc_dyn_mod_view = 16;
  public const byte isc_dyn_mod_security_class = 122;
  public const byte isc_dyn_mod_trigger = 113;
  public const byte isc_dyn_mod_trigger_msg = 28;
  public const byte isc_dyn_delete_database = 18;
  public const byte isc_dyn_delete_rel = 19;
  public const byte isc_dyn_delete_global_fld = 20;
  public const byte isc_dyn_delete_local_fld = 21;
  public const byte isc_dyn_delete_idx = 22;
  public const byte isc_dyn_delete_security_class = 123;
  public const byte isc_dyn_delete_dimensions = 143;
  public const byte isc_dyn_delete_trigger = 23;
  public const byte isc_dyn_delete_trigger_msg = 29;
  public const byte isc_dyn_delete_filter = 32;
  public const byte isc_dyn_delete_function = 33;
  public const byte isc_dyn_delete_generator = 217;
  public const byte isc_dyn_delete_shadow = 35;
  public const byte isc_dyn_grant = 30;
  public const byte isc_dyn_revoke = 31;
  public const byte isc_dyn_def_primary_key = 37;
  public const byte isc_dyn_def_foreign_key = 38;
  public const byte isc_dyn_def_unique = 40;
  public const byte isc_dyn_def_procedure = 164;
  public const byte isc_dyn_delete_procedure = 165;
  public const byte isc_dyn_def_parameter = 135;
  public const byte isc_dyn_delete_parameter = 136;
  public const byte isc_dyn_mod_procedure = 175;
  public const byte isc_dyn_def_log_file = 176;
  public const byte isc_dyn_def_cache_file = 180;
  public const byte isc_dyn_def_exception = 181;
  public const byte isc_dyn_mod_exception = 182;
  public const byte isc_dyn_del_exception = 183;
  public const byte isc_dyn_drop_log = 194;
  public const byte isc_dyn_drop_cache = 195;
  public const byte isc_dyn_def_default_log = 202;
  public const byte isc_dyn_view_blr = 43;
  public const byte isc_dyn_view_source = 44;
  public const byte isc_dyn_view_relation = 45;
  public const byte isc_dyn_view_context = 46;
  public const byte isc_dyn_view_context_name = 47;
  public const byte isc_dyn_rel_name = 50;
  public const byte isc_dyn_fld_name = 51;
  public const byte isc_dyn_new_fld_name = 215;
  public const byte isc_dyn_idx_name = 52;
  public const byte isc_dyn_description = 53;
  public const byte isc_dyn_security_class = 54;
  public const byte isc_dyn_system_flag = 55;
  public const byte isc_dyn_update_flag = 56;
  public const byte isc_dyn_prc_name = 166;
  public const byte isc_dyn_prm_name = 137;
  public const byte isc_dyn_sql_object = 196;
  public const byte isc_dyn_fld_character_set_name = 174;
  public const byte isc_dyn_restrict_or_cascade = 220;
  public const byte isc_dyn_rel_dbkey_length = 61;
  public const byte isc_dyn_rel_store_trig = 62;
  public const byte isc_dyn_rel_modify_trig = 63;
  public const byte isc_dyn_rel_erase_trig = 64;
  public const byte isc_dyn_rel_store_trig_source = 65;
  public const byte isc_dyn_rel_modify_trig_source = 66;
  public const byte isc_dyn_rel_erase_trig_source = 67;
  public const byte isc_dyn_rel_ext_file = 68;
  public const byte isc_dyn_rel_sql_protection = 69;
  public const byte isc_dyn_rel_constraint = 162;
  public const byte isc_dyn_delete_rel_constraint = 163;
  public const byte isc_dyn_rel_sql_scope = 218;
  public const byte isc_dyn_rel_sql_on_commit = 219;
  public const byte isc_dyn_fld_type = 70;
  public const byte isc_dyn_fld_length = 71;
  public const byte isc_dyn_fld_scale = 72;
  public const byte isc_dyn_fld_sub_type = 73;
  public const byte isc_dyn_fld_segment_length = 74;
  public const byte isc_dyn_fld_query_header = 75;
  public const byte isc_dyn_fld_edit_IntPtr = 76;
  public const byte isc_dyn_fld_validation_blr = 77;
  public const byte isc_dyn_fld_validation_source = 78;
  public const byte isc_dyn_fld_computed_blr = 79;
  public const byte isc_dyn_fld_computed_source = 80;
  public const byte isc_dyn_fld_missing_value = 81;
  public const byte isc_dyn_fld_default_value = 82;
  public const byte isc_dyn_fld_query_name = 83;
  public const byte isc_dyn_fld_dimensions = 84;
  public const byte isc_dyn_fld_not_null = 85;
  public const byte isc_dyn_fld_precision = 86;
  public const byte isc_dyn_fld_char_length = 172;
  public const byte isc_dyn_fld_collation = 173;
  public const byte isc_dyn_fld_default_source = 193;
  public const byte isc_dyn_del_default = 197;
  public const byte isc_dyn_del_validation = 198;
  public const byte isc_dyn_single_validation = 199;
  public const byte isc_dyn_fld_character_set = 203;
  public const byte isc_dyn_fld_source = 90;
  public const byte isc_dyn_fld_base_fld = 91;
  public const byte isc_dyn_fld_position = 92;
  public const byte isc_dyn_fld_update_flag = 93;
  public const byte isc_dyn_idx_unique = 100;
  public const byte isc_dyn_idx_inactive = 101;
  public const byte isc_dyn_idx_type = 103;
  public const byte isc_dyn_idx_foreign_key = 104;
  public const byte isc_dyn_idx_ref_column = 105;
  public const byte isc_dyn_idx_statistic = 204;
  public const byte isc_dyn_trg_type = 110;
  public const byte isc_dyn_trg_blr = 111;
  public const byte isc_dyn_trg_source = 112;
  public const byte isc_dyn_trg_name = 114;
  public const byte isc_dyn_trg_sequence = 115;
  public const byte isc_dyn_trg_inactive = 116;
  public const byte isc_dyn_trg_msg_number = 117;
  public const byte isc_dyn_trg_msg = 118;
  public const byte isc_dyn_scl_acl = 121;
  public const byte isc_dyn_grant_user = 130;
  public const byte isc_dyn_grant_proc = 186;
  public const byte isc_dyn_grant_trig = 187;
  public const byte isc_dyn_grant_view = 188;
  public const byte isc_dyn_grant_options = 132;
  public const byte isc_dyn_grant_user_group = 205;
  public const byte isc_dyn_dim_lower = 141;
  public const byte isc_dyn_dim_upper = 142;
  public const byte isc_dyn_file_name = 125;
  public const byte isc_dyn_file_start = 126;
  public const byte isc_dyn_file_length = 127;
  public const byte isc_dyn_shadow_number = 128;
  public const byte isc_dyn_shadow_man_auto = 129;
  public const byte isc_dyn_shadow_conditional = 130;
  public const byte isc_dyn_log_file_sequence = 177;
  public const byte isc_dyn_log_file_partitions = 178;
  public const byte isc_dyn_log_file_serial = 179;
  public const byte isc_dyn_log_file_overflow = 200;
  public const byte isc_dyn_log_file_raw = 201;
  public const byte isc_dyn_log_group_commit_wait = 189;
  public const byte isc_dyn_log_buffer_size = 190;
  public const byte isc_dyn_log_check_point_length = 191;
  public const byte isc_dyn_log_num_of_buffers = 192;
  public const byte isc_dyn_function_name = 145;
  public const byte isc_dyn_function_type = 146;
  public const byte isc_dyn_func_module_name = 147;
  public const byte isc_dyn_func_entry_point = 148;
  public const byte isc_dyn_func_return_argument = 149;
  public const byte isc_dyn_func_arg_position = 150;
  public const byte isc_dyn_func_mechanism = 151;
  public const byte isc_dyn_filter_in_subtype = 152;
  public const byte isc_dyn_filter_out_subtype = 153;
  public const byte isc_dyn_description2 = 154;
  public const byte isc_dyn_fld_computed_source2 = 155;
  public const byte isc_dyn_fld_edit_IntPtr2 = 156;
  public const byte isc_dyn_fld_query_header2 = 157;
  public const byte isc_dyn_fld_validation_source2 = 158;
  public const byte isc_dyn_trg_msg2 = 159;
  public const byte isc_dyn_trg_source2 = 160;
  public const byte isc_dyn_view_source2 = 161;
  public const byte isc_dyn_xcp_msg2 = 184;
  public const byte isc_dyn_generator_name = 95;
  public const byte isc_dyn_generator_id = 96;
  public const byte isc_dyn_prc_inputs = 167;
  public const byte isc_dyn_prc_outputs = 168;
  public const byte isc_dyn_prc_source = 169;
  public const byte isc_dyn_prc_blr = 170;
  public const byte isc_dyn_prc_source2 = 171;
  public const byte isc_dyn_prm_number = 138;
  public const byte isc_dyn_prm_type = 139;
  public const byte isc_dyn_xcp_msg = 185;
  public const byte isc_dyn_foreign_key_update = 205;
  public const byte isc_dyn_foreign_key_delete = 206;
  public const byte isc_dyn_foreign_key_cascade = 207;
  public const byte isc_dyn_foreign_key_default = 208;
  public const byte isc_dyn_foreign_key_null = 209;
  public const byte isc_dyn_foreign_key_none = 210;
  public const byte isc_dyn_def_sql_role = 211;
  public const byte isc_dyn_sql_role_name = 212;
  public const byte isc_dyn_grant_admin_options = 213;
  public const byte isc_dyn_del_sql_role = 214;
  public const byte isc_dyn_add_admin = 221;
  public const byte isc_dyn_drop_admin = 222;
  public const byte isc_dyn_admin_active = 223;
  public const byte isc_dyn_admin_inactive = 224;
  /// <summary>
  /// isc_dyn_last_dyn_value equals isc_dyn_admin_inactive (224), the highest isc_dyn_ code declared
  /// here. An inclusive bound of 224 therefore covers every one of them.
  /// </summary>
  public const byte isc_dyn_last_dyn_value = 224;
  /// <summary>
  /// The isc_sdl_ stream starts with version 1 and ends with -1, which must be cast unchecked to
  /// the byte 255. The codes in between run from 2 to 36 without gaps.
  /// </summary>
  public const byte isc_sdl_version1 = 1;
  public const sbyte isc_sdl_eoc = -1;
  public const byte isc_sdl_relation = 2;
  public const byte isc_sdl_rid = 3;
  public const byte isc_sdl_field = 4;
  public const byte isc_sdl_fid = 5;
  public const byte isc_sdl_struct = 6;
  public const byte isc_sdl_variable = 7;
  public const byte isc_sdl_scalar = 8;
  public const byte isc_sdl_tiny_integer = 9;
  public const byte isc_sdl_short_integer = 10;
  public const byte isc_sdl_long_integer = 11;
  public const byte isc_sdl_literal = 12;
  public const byte isc_sdl_add = 13;
  public const byte isc_sdl_subtract = 14;
  public const byte isc_sdl_multiply = 15;
  public const byte isc_sdl_divide = 16;
  public const byte isc_sdl_negate = 17;
  public const byte isc_sdl_eql = 18;
  public const byte isc_sdl_neq = 19;
  public const byte isc_sdl_gtr = 20;
  public const byte isc_sdl_geq = 21;
  public const byte isc_sdl_lss = 22;
  public const byte isc_sdl_leq = 23;
  public const byte isc_sdl_and = 24;
  public const byte isc_sdl_or = 25;
  public const byte isc_sdl_not = 26;
  public const byte isc_sdl_while = 27;
  public const byte isc_sdl_assignment = 28;
  public const byte isc_sdl_label = 29;
  public const byte isc_sdl_leave = 30;
  public const byte isc_sdl_begin = 31;
  public const byte isc_sdl_end = 32;
  public const byte isc_sdl_do3 = 33;
  public const byte isc_sdl_do2 = 34;
  public const byte isc_sdl_do1 = 35;
  public const byte isc_sdl_element = 36;
  /// <summary>
  /// Only three interpretation values are given: 0, 5 and 6.
  /// </summary>
  public const byte isc_interp_eng_ascii = 0;
  public const byte isc_interp_jpn_sjis = 5;
  public const byte isc_interp_jpn_euc = 6;
  /// <summary>
  /// Fetch directions run 0 to 5. isc_fetch_next is 0, so a zero-initialized direction field means
  /// next.
  /// </summary>
  public const byte isc_fetch_next = 0;
  public const byte isc_fetch_prior = 1;
  public const byte isc_fetch_first = 2;
  public const byte isc_fetch_last = 3;
  public const byte isc_fetch_absolute = 4;
  public const byte isc_fetch_relative = 5;
  /// <summary>
  /// SQL type codes are ushort, since all of them exceed 255, and every one is even, from 448 up to
  /// 590.
  /// </summary>
  public const ushort SQL_VARYING = 448;
  public const ushort SQL_TEXT = 452;
  public const ushort SQL_DOUBLE = 480;
  public const ushort SQL_FLOAT = 482;
  public const ushort SQL_LONG = 496;
  public const ushort SQL_SHORT = 500;
  public const ushort SQL_TIMESTAMP = 510;
  public const ushort SQL_BLOB = 520;
  public const ushort SQL_D_FLOAT = 530;
  public const ushort SQL_ARRAY = 540;
  public const ushort SQL_QUAD = 550;
  public const ushort SQL_TYPE_TIME = 560;
  public const ushort SQL_TYPE_DATE = 570;
  public const ushort SQL_INT64 = 580;
  /// <summary>
  /// SQL_DATE carries 510, the same as SQL_TIMESTAMP, so code that switches on the type cannot have
  /// separate cases for the two names.
  /// </summary>
  public const ushort SQL_DATE = 510;
  public const ushort SQL_BOOLEAN = 590;
  /// <summary>
  /// Blob subtypes use 0 to 8 and 20 to 24; 9 to 19 are not defined here.
  /// </summary>
  public const byte isc_blob_untyped = 0;
  public const byte isc_blob_text = 1;
  public const byte isc_blob_blr = 2;
  public const byte isc_blob_acl = 3;
  public const byte isc_blob_ranges = 4;
  public const byte isc_blob_summary = 5;
  public const byte isc_blob_format = 6;
  public const byte isc_blob_tra = 7;
  public const byte isc_blob_extfile = 8;
  public const byte isc_blob_formatted_memo = 20;
  public const byte isc_blob_paradox_ole = 21;
  public const byte isc_blob_graphic = 22;
  public const byte isc_blob_dbase_ole = 23;
  public const byte isc_blob_typed_binary = 24;

  /// <summary>
  /// No CallingConvention is set, so the platform default applies; only three imports below name
  /// Cdecl. CharSet affects only string and char parameters. Here the name is an IntPtr, so the
  /// caller supplies the encoded bytes and their count as a short, at most 32767. SetLastError
  /// makes the runtime save the OS error code for Marshal.GetLastWin32Error.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_attach_database", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_attach_database(IntPtr status_vector, short db_name_length, IntPtr db_name, IntPtr db_handle, short parm_buffer_length, IntPtr parm_buffer);
  /// <summary>
  /// Each name and its 2 partner have the same managed signature. The compiler therefore cannot
  /// catch a call to the wrong one of a pair.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_gen_sdl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_gen_sdl(IntPtr status_vector, IntPtr isc_array_desc, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_gen_sdl2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_gen_sdl2(IntPtr status_vector, IntPtr isc_array_desc, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5);
  /// <summary>
  /// slice_length is an int passed by value, while the two put_slice imports below take
  /// slice_length as an IntPtr, so those calls pass an address instead of a count.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_get_slice", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_get_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr dest_array, int slice_length);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_get_slice2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_get_slice2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr dest_array, int slice_length);
  /// <summary>
  /// The bounds and desc lookups each come as a plain and a 2 pair with the same parameters:
  /// handles, then table and column name addresses, then the descriptor address to fill.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_lookup_bounds", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_lookup_bounds(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_lookup_bounds2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_lookup_bounds2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_lookup_desc", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_lookup_desc2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_lookup_desc2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);
  /// <summary>
  /// sql_dtype, sql_length and sql_dimensions are IntPtr, so the caller passes the address of each
  /// value, not the value itself.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_set_desc", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, IntPtr sql_dtype, IntPtr sql_length, IntPtr sql_dimensions, IntPtr descriptor);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_set_desc2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_set_desc2(IntPtr status_vector, IntPtr table_name, IntPtr column_name, IntPtr sql_dtype, IntPtr sql_length, IntPtr sql_dimensions, IntPtr descriptor);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_put_slice", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_put_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr source_array, IntPtr slice_length);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_array_put_slice2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_array_put_slice2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr source_array, IntPtr slice_length);
  /// <summary>
  /// Returns void and takes no status vector, so a failure here cannot be reported through one.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_default_desc", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_blob_default_desc(IntPtr descriptor, IntPtr table_name, IntPtr column_name);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_default_desc2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_blob_default_desc2(IntPtr descriptor, IntPtr table_name, IntPtr column_name);
  /// <summary>
  /// bpb_buffer_length is a ushort value giving the room in bpb_buffer, while bpb_length is an
  /// address the result length is written to.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_gen_bpb", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_blob_gen_bpb(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, ushort bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_gen_bpb2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_blob_gen_bpb2(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, ushort bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);
  /// <summary>
  /// Both buffer lengths are short, so neither the item list nor the result buffer can be described
  /// as longer than 32767 bytes.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_info", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_blob_info(IntPtr status_vector, IntPtr blob_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_lookup_desc", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_blob_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor, IntPtr @global);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_lookup_desc2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_blob_lookup_desc2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor, IntPtr @global);
  /// <summary>
  /// Subtype, character set and segment size go by value as short, unlike the address-based
  /// _isc_array_set_desc.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_set_desc", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_blob_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, short subtype, short charset, short segment_size, IntPtr descriptor);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_blob_set_desc2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_blob_set_desc2(IntPtr status_vector, IntPtr table_name, IntPtr column_name, short subtype, short charset, short segment_size, IntPtr descriptor);
  /// <summary>
  /// _isc_cancel_blob and _isc_close_blob take the same two arguments. The blob handle is passed by
  /// address.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_cancel_blob", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_cancel_blob(IntPtr status_vector, IntPtr blob_handle);
  /// <summary>
  /// event_id is an address, so the caller passes the same storage it gave to _isc_que_events.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_cancel_events", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_cancel_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_close_blob", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_close_blob(IntPtr status_vector, IntPtr blob_handle);
  /// <summary>
  /// _isc_commit_retaining and _isc_commit_transaction share one signature, so only the entry point
  /// decides whether the transaction handle stays usable.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_commit_retaining", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_commit_retaining(IntPtr status_vector, IntPtr tran_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_commit_transaction", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_commit_transaction(IntPtr status_vector, IntPtr tran_handle);
  /// <summary>
  /// blob_handle and blob_id are addresses that receive results. _isc_create_blob2 adds a short
  /// length and the address of a blob parameter buffer built from the isc_bpb_ codes.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_create_blob", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_create_blob(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_create_blob2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_create_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, short bpb_length, IntPtr bpb_address);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_create_database", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_create_database(IntPtr status_vector, short isc_arg2, IntPtr isc_arg3, IntPtr db_handle, short isc_arg5, IntPtr isc_arg6, short isc_arg7);
  /// <summary>
  /// Same buffer pattern as _isc_blob_info: a short-length item list in, a short-length result
  /// buffer out.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_database_info", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_database_info(IntPtr status_vector, IntPtr db_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);
  /// <summary>
  /// ref TCTimeStructure makes the marshaler pass the address of the caller's struct, so the
  /// decoded fields land directly in the managed variable. The sql_date and sql_time decoders below
  /// work the same way.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_decode_date", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_decode_date(IntPtr ib_date, ref TCTimeStructure tm_date);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_decode_sql_date", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_decode_sql_date(IntPtr ib_date, ref TCTimeStructure tm_date);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_decode_sql_time", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_decode_sql_time(IntPtr ib_time, ref TCTimeStructure tm_date);
  /// <summary>
  /// Unlike the other three decoders, this one takes the time structure as an IntPtr, so the caller
  /// allocates that memory and reads it back itself.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_decode_timestamp", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_decode_timestamp(IntPtr ib_timestamp, IntPtr tm_date);
  /// <summary>
  /// Detach and drop take only the status vector and the database handle address.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_detach_database", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_detach_database(IntPtr status_vector, IntPtr db_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_drop_database", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_drop_database(IntPtr status_vector, IntPtr db_handle);
  /// <summary>
  /// Both statement-allocation entry points have identical signatures; stmt_handle is the address
  /// that receives the new handle.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_allocate_statement", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_allocate_statement(IntPtr status_vector, IntPtr db_handle, IntPtr stmt_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_alloc_statement2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_alloc_statement2(IntPtr status_vector, IntPtr db_handle, IntPtr stmt_handle);
  /// <summary>
  /// Both describe calls take the dialect as ushort; the SQL_DIALECT_ constants convert to it
  /// implicitly.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_describe", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_describe(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_describe_bind", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_describe_bind(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
  /// <summary>
  /// The statement length is a ushort, so one call can pass at most 65535 bytes of statement text.
  /// exec_immed2 takes separate input and output descriptor addresses.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_exec_immed2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_exec_immed2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort length, IntPtr statement, ushort dialect, IntPtr in_xsqlda, IntPtr out_xsqlda);
  /// <summary>
  /// _isc_dsql_execute passes one descriptor, and _isc_dsql_execute2 passes separate input and
  /// output descriptors.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_execute", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_execute(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_execute2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_execute2(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort dialect, IntPtr in_xsqlda, IntPtr out_xsqlda);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_execute_immediate", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_execute_immediate(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort length, IntPtr statement, ushort dialect, IntPtr xsqlda);
  /// <summary>
  /// Fetches into the descriptor at xsqlda; its block size can come from XSQLDA_LENGTH.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_fetch", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_fetch(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
  /// <summary>
  /// Takes only the database handle address and no status vector.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_finish", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_finish(IntPtr db_handle);
  /// <summary>
  /// options takes one of DSQL_close, DSQL_drop or DSQL_cancel.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_free_statement", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_free_statement(IntPtr status_vector, IntPtr stmt_handle, ushort options);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_insert", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_insert(IntPtr status_vector, IntPtr stmt_handle, ushort arg3, IntPtr xsqlda);
  /// <summary>
  /// Like exec_immed2, the statement text length is a ushort, so statements longer than 65535 bytes
  /// cannot be described in one call.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_prepare", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_prepare(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort length, IntPtr statement, ushort dialect, IntPtr xsqlda);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_set_cursor_name", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_set_cursor_name(IntPtr status_vector, IntPtr stmt_handle, IntPtr cursor_name, ushort _type);
  /// <summary>
  /// Same short-length item and result buffer pattern as the other info calls; the items are
  /// isc_info_sql_ codes.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_sql_info", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_sql_info(IntPtr status_vector, IntPtr stmt_handle, short item_length, IntPtr items, short buffer_length, IntPtr buffer);
  /// <summary>
  /// The encoders mirror the decoders: the time structure goes in by ref, and the native value is
  /// written to the IntPtr target. _isc_encode_timestamp takes both as IntPtr.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_encode_date", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_encode_date(ref TCTimeStructure tm_date, IntPtr ib_date);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_encode_sql_date", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_encode_sql_date(ref TCTimeStructure tm_date, IntPtr ib_date);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_encode_sql_time", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_encode_sql_time(ref TCTimeStructure tm_date, IntPtr ib_time);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_encode_timestamp", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_encode_timestamp(IntPtr tm_date, IntPtr ib_timestamp);
  /// <summary>
  /// Cdecl is required here because the native function takes a variable argument list. With cdecl
  /// the caller removes the arguments from the stack. The count of names in event_list must equal
  /// id_count, or the native side reads empty names. Up to 15 names are passed as separate arguments.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_event_block", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
  private static extern int isc_event_block_fixed(IntPtr event_buffer, IntPtr result_buffer, ushort id_count, IntPtr n1, IntPtr n2, IntPtr n3, IntPtr n4, IntPtr n5, IntPtr n6, IntPtr n7, IntPtr n8, IntPtr n9, IntPtr n10, IntPtr n11, IntPtr n12, IntPtr n13, IntPtr n14, IntPtr n15);
  /// <summary>
  /// Accepts any number of event-name addresses through params. It copies at most fifteen of them
  /// into a zero-filled array and passes that array's slots as separate arguments. With three
  /// names, n[0] to n[2] carry them and n[3] to n[14] stay IntPtr.Zero. Names after the fifteenth
  /// are dropped.
  /// </summary>
  public static int _isc_event_block(IntPtr event_buffer, IntPtr result_buffer, ushort id_count, params IntPtr[] event_list)
  {
    // A new IntPtr array starts with every element IntPtr.Zero, so slots not filled from
    // event_list go to the native side as zero.
    IntPtr[] n = new IntPtr[15];
    // A null event_list skips the copy and sends fifteen zero pointers. Math.Min keeps the copy
    // within both arrays, so a list longer than fifteen does not throw.
    if (event_list != null)
      Array.Copy(event_list, n, Math.Min(event_list.Length, n.Length));
    // id_count is passed through unchanged and is not derived from event_list.Length, so the
    // caller keeps the two consistent.
    return isc_event_block_fixed(event_buffer, result_buffer, id_count, n[0], n[1], n[2], n[3], n[4], n[5], n[6], n[7], n[8], n[9], n[10], n[11], n[12], n[13], n[14]);
  }
  /// <summary>
  /// Returns void, so results appear only through the status vector and the buffers passed in.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_event_counts", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_event_counts(IntPtr status_vector, short buffer_length, IntPtr event_buffer, IntPtr result_buffer);
  /// <summary>
  /// Cdecl means the caller removes the arguments from the stack. The void* element type makes the
  /// declaration unsafe, so callers need an unsafe context and /unsafe compilation.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_expand_dpb", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
  unsafe public static extern void _isc_expand_dpb(IntPtr dpb, IntPtr dpb_length, params void*[] item_list);
  /// <summary>
  /// Takes the parameter buffer and its length by address, with a ushort and a short value among
  /// the remaining arguments.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_modify_dpb", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_modify_dpb(IntPtr dpb, IntPtr isc_arg2, IntPtr isc_arg3, ushort isc_arg4, IntPtr isc_arg5, short isc_arg6);
  /// <summary>
  /// Takes a single address and nothing else.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_free", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_free(IntPtr isc_arg1);
  /// <summary>
  /// seg_buffer_length is a ushort, capping one read at 65535 bytes. actual_seg_length is an
  /// address that receives how much was read.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_get_segment", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_get_segment(IntPtr status_vector, IntPtr blob_handle, IntPtr actual_seg_length, ushort seg_buffer_length, IntPtr seg_buffer);
  /// <summary>
  /// Takes thirteen arguments: handles by address, shorts and an int by value, and the rest as
  /// addresses.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_get_slice", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_get_slice(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, short isc_arg5, IntPtr isc_arg6, short isc_arg7, IntPtr isc_arg8, int isc_arg9, IntPtr isc_arg10, IntPtr isc_arg11);
  /// <summary>
  /// The status vector comes second here, after the output buffer, the reverse of most imports in
  /// this class.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_interprete", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_interprete(IntPtr buffer, IntPtr status_vector);
  /// <summary>
  /// Same as _isc_create_blob and _isc_create_blob2, but for opening an existing blob by id; the 2
  /// variant adds the parameter buffer.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_open_blob", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_open_blob(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_open_blob2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_open_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, short bpb_length, IntPtr bpb_buffer);
  /// <summary>
  /// msg_length is a short, so the message passed with the prepare is limited to 32767 bytes.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_prepare_transaction2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_prepare_transaction2(IntPtr status_vector, IntPtr tran_handle, short msg_length, IntPtr msg);
  /// <summary>
  /// The SQL error code is passed as a short value together with the status vector.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_print_sqlerror", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_print_sqlerror(short sqlcode, IntPtr status_vector);
  /// <summary>
  /// Takes only the status vector address and returns an int.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_print_status", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_print_status(IntPtr status_vector);
  /// <summary>
  /// seg_buffer_len is a ushort, so a write of more than 65535 bytes has to be split across several
  /// calls.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_put_segment", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_put_segment(IntPtr status_vector, IntPtr blob_handle, ushort seg_buffer_len, IntPtr seg_buffer);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_put_slice", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_put_slice(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, short isc_arg5, IntPtr isc_arg6, short isc_arg7, IntPtr isc_arg8, int isc_arg9, IntPtr isc_arg10);
  /// <summary>
  /// The TISC_CALLBACK delegate is marshaled as a function pointer. The marshaler does not keep the
  /// delegate alive after this call returns, so the caller must hold a reference for as long as the
  /// native side can invoke it.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_que_events", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_que_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id, short length, IntPtr event_buffer, TISC_CALLBACK event_function, IntPtr event_function_arg);
  /// <summary>
  /// The savepoint calls take a name address. The rollback variant adds a ushort Option.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_release_savepoint", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_release_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name);
  /// <summary>
  /// Takes the same arguments as _isc_commit_retaining but calls the rollback entry point.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_rollback_retaining", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_rollback_retaining(IntPtr status_vector, IntPtr tran_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_rollback_savepoint", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_rollback_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name, ushort Option);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_rollback_transaction", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_rollback_transaction(IntPtr status_vector, IntPtr tran_handle);
  /// <summary>
  /// teb_vector_address points to db_handle_count entries laid out as TISC_TEB, the element type
  /// TypeAliases lists for the array form.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_start_multiple", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_start_multiple(IntPtr status_vector, IntPtr tran_handle, short db_handle_count, IntPtr teb_vector_address);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_start_savepoint", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_start_savepoint(IntPtr status_vector, IntPtr tran_handle, IntPtr tran_name);
  /// <summary>
  /// Cdecl like _isc_event_block, but with a fixed list. One call carries exactly one database
  /// handle and one parameter block, addressed by db_handle and tpb_address.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_start_transaction", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
  public static extern int _isc_start_transaction(IntPtr status_vector, IntPtr tran_handle, short db_handle_count, IntPtr db_handle, ushort tpb_length, IntPtr tpb_address);
  /// <summary>
  /// Reads the status vector and returns its code as an int. _isc_sql_interprete and
  /// _isc_print_sqlerror take that code as a short.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_sqlcode", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_sqlcode(IntPtr status_vector);
  /// <summary>
  /// Writes into a caller buffer whose size is given as a short.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_sql_interprete", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_sql_interprete(short sqlcode, IntPtr buffer, short buffer_length);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_transaction_info", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_transaction_info(IntPtr status_vector, IntPtr tran_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);
  /// <summary>
  /// Takes three ushort lengths, each followed by an address.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_transact_request", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_transact_request(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, IntPtr isc_arg7, ushort isc_arg8, IntPtr isc_arg9);
  /// <summary>
  /// _isc_vax_integer returns int and _isc_portable_integer returns long. Both take the byte count
  /// as a short, so only the second can return 64-bit values whole.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_vax_integer", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_vax_integer(IntPtr buffer, short length);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_portable_integer", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern long _isc_portable_integer(IntPtr buffer, short length);
  /// <summary>
  /// Each user call takes a single user data address, laid out as TUserSecData. The sec_*_spec bits
  /// mark which fields in it are filled.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_add_user", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_add_user(IntPtr status_vector, IntPtr user_sec_data);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_delete_user", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_delete_user(IntPtr status_vector, IntPtr user_sec_data);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_modify_user", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_modify_user(IntPtr status_vector, IntPtr user_sec_data);
  /// <summary>
  /// The plain and 2 request compilers share one signature; request_handle is the address that
  /// receives the handle.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_compile_request", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_compile_request(IntPtr status_vector, IntPtr db_handle, IntPtr request_handle, short isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_compile_request2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_compile_request2(IntPtr status_vector, IntPtr db_handle, IntPtr request_handle, short isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_ddl", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_ddl(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, short isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_prepare_transaction", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_prepare_transaction(IntPtr status_vector, IntPtr tran_handle);
  /// <summary>
  /// _isc_receive2 adds a short and an int to the _isc_receive argument list.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_receive", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_receive(IntPtr status_vector, IntPtr request_handle, short isc_arg3, short isc_arg4, IntPtr isc_arg5, short isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_receive2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_receive2(IntPtr status_vector, IntPtr request_handle, short isc_arg3, short isc_arg4, IntPtr isc_arg5, short isc_arg6, short isc_arg7, int isc_arg8);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_reconnect_transaction", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_reconnect_transaction(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, short isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_release_request", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_release_request(IntPtr status_vector, IntPtr request_handle);
  /// <summary>
  /// Besides the request handle, takes two short values before the short-length result buffer.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_request_info", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_request_info(IntPtr status_vector, IntPtr request_handle, short isc_arg3, short isc_arg4, IntPtr isc_arg5, short isc_arg6, IntPtr isc_arg7);
  /// <summary>
  /// Takes a short and an int by value, plus an address.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_seek_blob", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_seek_blob(IntPtr status_vector, IntPtr blob_handle, short isc_arg3, int isc_arg4, IntPtr isc_arg5);
  /// <summary>
  /// _isc_send, _isc_start_and_send, _isc_start_request and _isc_unwind_request take the request
  /// handle and short values. The last three also take the transaction handle.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_send", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_send(IntPtr status_vector, IntPtr request_handle, short isc_arg3, short isc_arg4, IntPtr isc_arg5, short isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_start_and_send", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_start_and_send(IntPtr status_vector, IntPtr request_handle, IntPtr tran_handle, short isc_arg4, short isc_arg5, IntPtr isc_arg6, short isc_arg7);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_start_request", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_start_request(IntPtr status_vector, IntPtr request_handle, IntPtr tran_handle, short isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_unwind_request", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_unwind_request(IntPtr status_vector, IntPtr tran_handle, short isc_arg3);
  /// <summary>
  /// Takes event and result buffers and a short length.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_wait_for_event", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_wait_for_event(IntPtr status_vector, IntPtr db_handle, short length, IntPtr event_buffer, IntPtr result_buffer);
  /// <summary>
  /// These entry points take almost every argument as an IntPtr, so the caller supplies addresses
  /// even for values.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_close", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_close(IntPtr status_vector, IntPtr isc_arg2);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_declare", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_declare(IntPtr status_vector, IntPtr isc_arg2, IntPtr isc_arg3);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_describe", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_describe(IntPtr status_vector, IntPtr isc_arg2, IntPtr isc_arg3);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_describe_bind", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_describe_bind(IntPtr status_vector, IntPtr isc_arg2, IntPtr isc_arg3);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_execute", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_execute(IntPtr status_vector, IntPtr tran_handle, IntPtr isc_arg3, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_execute_immediate", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_execute_immediate(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_fetch", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_fetch(IntPtr status_vector, IntPtr isc_arg2, IntPtr isc_arg3);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_open", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_open(IntPtr status_vector, IntPtr tran_handle, IntPtr isc_arg3, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_prepare", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_prepare(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, IntPtr isc_arg5, IntPtr isc_arg6, IntPtr isc_arg7);
  /// <summary>
  /// The _m forms take each buffer as a ushort length followed by an address instead of a
  /// descriptor block, so no XSQLDA sizing is involved.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_execute_m", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_execute_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_execute2_m", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_execute2_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, IntPtr isc_arg10, ushort isc_arg11, ushort isc_arg12, IntPtr isc_arg13);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_execute_immediate_m", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_execute_immediate_m(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, ushort isc_arg10, IntPtr isc_arg11);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_exec_immed3_m", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_exec_immed3_m(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, ushort isc_arg10, IntPtr isc_arg11, ushort isc_arg12, IntPtr isc_arg13, ushort isc_arg14, ushort isc_arg15, IntPtr isc_arg16);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_fetch_m", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_fetch_m(IntPtr status_vector, IntPtr statement_handle, ushort isc_arg3, IntPtr isc_arg4, ushort isc_arg5, ushort isc_arg6, IntPtr isc_arg7);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_insert_m", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_insert_m(IntPtr status_vector, IntPtr statement_handle, ushort isc_arg3, IntPtr isc_arg4, ushort isc_arg5, ushort isc_arg6, IntPtr isc_arg7);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_prepare_m", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_prepare_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, IntPtr isc_arg10);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_dsql_release", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_dsql_release(IntPtr status_vector, IntPtr isc_arg2);
  /// <summary>
  /// The embed_dsql group mirrors the dsql calls above, with ushort values between the address
  /// arguments.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_close", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_close(IntPtr status_vector, IntPtr isc_arg2);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_declare", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_declare(IntPtr status_vector, IntPtr isc_arg2, IntPtr isc_arg3);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_describe", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_describe(IntPtr status_vector, IntPtr isc_arg2, ushort isc_arg3, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_describe_bind", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_describe_bind(IntPtr status_vector, IntPtr isc_arg2, ushort isc_arg3, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_execute", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_execute(IntPtr status_vector, IntPtr tran_handle, IntPtr isc_arg3, ushort isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_execute2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_execute2(IntPtr status_vector, IntPtr tran_handle, IntPtr isc_arg3, ushort isc_arg4, IntPtr isc_arg5, IntPtr isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_execute_immed", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_execute_immed(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, IntPtr isc_arg7);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_fetch", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_fetch(IntPtr status_vector, IntPtr isc_arg2, ushort isc_arg3, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_open", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_open(IntPtr status_vector, IntPtr tran_handle, IntPtr isc_arg3, ushort isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_open2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_open2(IntPtr status_vector, IntPtr tran_handle, IntPtr isc_arg3, ushort isc_arg4, IntPtr isc_arg5, IntPtr isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_insert", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_insert(IntPtr status_vector, IntPtr isc_arg2, ushort isc_arg3, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_prepare", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_prepare(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, ushort isc_arg5, IntPtr isc_arg6, ushort isc_arg7, IntPtr isc_arg8);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_embed_dsql_release", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_embed_dsql_release(IntPtr status_vector, IntPtr isc_arg2);
  /// <summary>
  /// Returns an IntPtr instead of an int, so a 64-bit pointer result is not truncated.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_open", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern IntPtr _BLOB_open(IntPtr blob_handle, IntPtr isc_arg2, int isc_arg3);
  /// <summary>
  /// isc_arg1 is a char, the only character-typed parameter here, so CharSet.Auto decides its
  /// marshaled width; on Windows, Auto means Unicode, two bytes.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_put", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_put(char isc_arg1, IntPtr isc_arg2);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_close", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_close(IntPtr isc_arg1);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_get", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_get(IntPtr isc_arg1);
  /// <summary>
  /// The dump, edit, load and text functions share one shape: an address, the database and
  /// transaction handle addresses, and one more address.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_display", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_display(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_dump", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_dump(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_edit", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_edit(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_load", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_load(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_text_dump", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_text_dump(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="BLOB_text_load", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _BLOB_text_load(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="Bopen", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _Bopen(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
  /// <summary>
  /// Returns IntPtr, where _Bopen above returns int, and adds a ushort argument.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="Bopen2", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern IntPtr _Bopen2(IntPtr isc_arg1, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, ushort isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_ftof", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_ftof(IntPtr isc_arg1, ushort isc_arg2, IntPtr isc_arg3, ushort isc_arg4);
  /// <summary>
  /// Another callback parameter; the same delegate lifetime rule as _isc_que_events applies while
  /// the native side may still call it.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_print_blr", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_print_blr(IntPtr isc_arg1, TISC_CALLBACK isc_arg2, IntPtr isc_arg3, short isc_arg4);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_set_debug", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_set_debug(int isc_arg1);
  /// <summary>
  /// _isc_qtoq, _isc_vtof and _isc_vtov return void, so nothing reports failure back to the caller.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_qtoq", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_qtoq(IntPtr isc_arg1, IntPtr isc_arg2);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_vtof", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_vtof(IntPtr isc_arg1, IntPtr isc_arg2, ushort isc_arg3);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_vtov", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_vtov(IntPtr isc_arg1, IntPtr isc_arg2, short isc_arg3);
  /// <summary>
  /// Passes a TISC_CALLBACK and an extra address along with the database handle.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_version", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_version(IntPtr db_handle, TISC_CALLBACK isc_arg2, IntPtr isc_arg3);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_reset_fpe", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_reset_fpe(ushort isc_arg1);
  /// <summary>
  /// isc_arg2 and isc_arg5 are ushort lengths paired with the addresses that follow them.
  /// service_handle receives the handle that the detach, query and start calls take.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_service_attach", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_service_attach(IntPtr status_vector, ushort isc_arg2, IntPtr isc_arg3, IntPtr service_handle, ushort isc_arg5, IntPtr isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_service_detach", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_service_detach(IntPtr status_vector, IntPtr service_handle);
  /// <summary>
  /// Takes three ushort lengths, each followed by an address.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_service_query", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_service_query(IntPtr status_vector, IntPtr service_handle, IntPtr recv_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, IntPtr isc_arg7, ushort isc_arg8, IntPtr isc_arg9);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_service_start", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_service_start(IntPtr status_vector, IntPtr service_handle, IntPtr recv_handle, ushort isc_arg4, IntPtr isc_arg5);
  /// <summary>
  /// Writes the version text into the caller's buffer; no length goes with it, so the buffer must
  /// be large enough for whatever is written.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_get_client_version", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern void _isc_get_client_version(IntPtr buffer);
  /// <summary>
  /// The major and minor version calls take no arguments and return int.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_get_client_major_version", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_get_client_major_version();
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_get_client_minor_version", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_get_client_minor_version();
  /// <summary>
  /// The form and window entry points pass handles by address, mostly with further IntPtr
  /// arguments; _isc_drive_menu takes eleven.
  /// </summary>
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_compile_map", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_compile_map(IntPtr status_vector, IntPtr form_handle, IntPtr request_handle, IntPtr isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_compile_menu", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_compile_menu(IntPtr status_vector, IntPtr form_handle, IntPtr request_handle, IntPtr isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_compile_sub_map", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_compile_sub_map(IntPtr status_vector, IntPtr win_handle, IntPtr request_handle, IntPtr isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_create_window", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_create_window(IntPtr status_vector, IntPtr win_handle, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5, IntPtr isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_delete_window", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_delete_window(IntPtr status_vector, IntPtr win_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_drive_form", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_drive_form(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr win_handle, IntPtr request_handle, IntPtr isc_arg6, IntPtr isc_arg7);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_drive_menu", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_drive_menu(IntPtr status_vector, IntPtr win_handle, IntPtr request_handle, IntPtr isc_arg4, IntPtr isc_arg5, IntPtr isc_arg6, IntPtr isc_arg7, IntPtr isc_arg8, IntPtr isc_arg9, IntPtr isc_arg10, IntPtr isc_arg11);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_form_delete", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_form_delete(IntPtr status_vector, IntPtr form_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_form_fetch", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_form_fetch(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr request_handle, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_form_insert", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_form_insert(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr request_handle, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_get_entree", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_get_entree(IntPtr status_vector, IntPtr request_handle, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5, IntPtr isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_initialize_menu", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_initialize_menu(IntPtr status_vector, IntPtr request_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_menu", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_menu(IntPtr status_vector, IntPtr win_handle, IntPtr request_handle, IntPtr isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_load_form", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_load_form(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr form_handle, IntPtr isc_arg5, IntPtr isc_arg6);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_pop_window", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_pop_window(IntPtr status_vector, IntPtr win_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_put_entree", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_put_entree(IntPtr status_vector, IntPtr request_handle, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_reset_form", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_reset_form(IntPtr status_vector, IntPtr request_handle);
  [System.Runtime.InteropServices.DllImportAttribute(@"gds32.dll", EntryPoint="isc_suspend_window", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
  public static extern int _isc_suspend_window(IntPtr status_vector, IntPtr win_handle);

  /// <summary>
  /// Runs once before the first access to a non-const static member, which includes any import or
  /// XSQLDA_LENGTH. Reading only constants does not trigger it.
  /// </summary>
  static IBHeader()
  {
    InitializeUnit();
  }

  /// <summary>
  /// Returns the byte size of a descriptor block for n variables: the header type's size plus n - 1
  /// further variable entries. n is not range-checked, so n = 0 gives the header size minus one
  /// entry.
  /// </summary>
  public static int XSQLDA_LENGTH(int n)
  {
    int result;
    // The client version is queried on every call, not cached, so the result follows whichever
    // library IBIntf reports at call time. Versions 7 and above take the current layout.
    if (IBIntf.GetGDSLibrary().GetIBClientVersion() >= (Currency)7)
    {
      // For n = 3 this returns SizeOf(TXSQLDA) + 2 × SizeOf(TXSQLVAR). Marshal.SizeOf gives the
      // unmanaged size, which is what the native side reads.
      result = Marshal.SizeOf(typeof(TXSQLDA)) + (n - 1) * Marshal.SizeOf(typeof(TXSQLVAR));
    }
    else
    {
      // Older clients get the same formula with the V1 header and entry types, so the same n
      // yields a different byte count.
      result = Marshal.SizeOf(typeof(TXSQLDA_V1)) + (n - 1) * Marshal.SizeOf(typeof(TXSQLVAR_V1));
    }
    return result;
  }

  public static char getb(IntPtr p)
  {
    char result = ' ';
    return result;
  }

  public static int putb(char x, IntPtr p)
  {
    int result = -1;
    return result;
  }

  public static int putbx(char x, IntPtr p)
  {
    int result = -1;
    return result;
  }

  public static void add_spb_length(ref IntPtr p, int length)
  {
  }

  public static void add_spb_numeric(ref IntPtr p, int data)
  {
  }

  public static void InitializeUnit()
  {
  }

  /// <summary>
  /// Records, as private fields, how each native type name is represented here. Handle and pointer
  /// names are IntPtr, and structure names use the matching managed struct type. The fields keep
  /// the native names exactly.
  /// </summary>
  private class TypeAliases
  {
    /// <summary>
    /// Each handle comes as a T and P pair, and both are IntPtr, so the two names cannot be told
    /// apart by their managed type.
    /// </summary>
    private IntPtr TISC_ATT_HANDLE;
    private IntPtr PISC_ATT_HANDLE;
    private IntPtr TISC_BLOB_HANDLE;
    private IntPtr PISC_BLOB_HANDLE;
    private IntPtr TISC_DB_HANDLE;
    private IntPtr PISC_DB_HANDLE;
    private IntPtr TISC_FORM_HANDLE;
    private IntPtr PISC_FORM_HANDLE;
    private IntPtr TISC_REQ_HANDLE;
    private IntPtr PISC_REQ_HANDLE;
    private IntPtr TISC_STMT_HANDLE;
    private IntPtr PISC_STMT_HANDLE;
    private IntPtr TISC_SVC_HANDLE;
    private IntPtr PISC_SVC_HANDLE;
    private IntPtr TISC_TR_HANDLE;
    private IntPtr PISC_TR_HANDLE;
    private IntPtr TISC_WIN_HANDLE;
    private IntPtr PISC_WIN_HANDLE;
    /// <summary>
    /// The callback type is the same delegate used by _isc_que_events, _isc_print_blr and
    /// _isc_version.
    /// </summary>
    private TISC_CALLBACK TISC_CALLBACK;
    private IntPtr PISC_DATE;
    private IntPtr PISC_TIME;
    private TISC_TIMESTAMP TISC_TIMESTAMP;
    private IntPtr PISC_TIMESTAMP;
    /// <summary>
    /// TGDS_QUAD, TGDS__QUAD and TISC_QUAD all map to the one struct TGDS_QUAD, and their three
    /// pointer forms are all IntPtr.
    /// </summary>
    private TGDS_QUAD TGDS_QUAD;
    private TGDS_QUAD TGDS__QUAD;
    private TGDS_QUAD TISC_QUAD;
    private IntPtr PGDS_QUAD;
    private IntPtr PGDS__QUAD;
    private IntPtr PISC_QUAD;
    private TISC_ARRAY_BOUND TISC_ARRAY_BOUND;
    private IntPtr PISC_ARRAY_BOUND;
    private TISC_ARRAY_DESC TISC_ARRAY_DESC;
    private IntPtr PISC_ARRAY_DESC;
    private TISC_ARRAY_DESC_V2 TISC_ARRAY_DESC_V2;
    private IntPtr PISC_ARRAY_DESC_V2;
    private TISC_BLOB_DESC TISC_BLOB_DESC;
    private IntPtr PISC_BLOB_DESC;
    private TISC_BLOB_DESC_V2 TISC_BLOB_DESC_V2;
    private IntPtr PISC_BLOB_DESC_V2;
    private TISC_BLOB_CTL_SOURCE_FUNCTION TISC_BLOB_CTL_SOURCE_FUNCTION;
    private IntPtr PISC_BLOB_CTL;
    private TISC_BLOB_CTL TISC_BLOB_CTL;
    private TBSTREAM TBSTREAM;
    private IntPtr PBSTREAM;
    /// <summary>
    /// Both the V1 and current forms of TXSQLVAR and TXSQLDA are kept, matching the two layouts
    /// XSQLDA_LENGTH chooses between.
    /// </summary>
    private TXSQLVAR_V1 TXSQLVAR_V1;
    private IntPtr PXSQLVAR_V1;
    private TXSQLVAR TXSQLVAR;
    private IntPtr PXSQLVAR;
    private TXSQLDA_V1 TXSQLDA_V1;
    private IntPtr PXSQLDA_V1;
    private TXSQLDA TXSQLDA;
    private IntPtr PXSQLDA;
    private TISC_START_TRANS TISC_START_TRANS;
    private TISC_TEB TISC_TEB;
    private IntPtr PISC_TEB;
    /// <summary>
    /// The transaction block array is a managed TISC_TEB array, while its pointer form is IntPtr.
    /// _isc_start_multiple takes the pointer form.
    /// </summary>
    private TISC_TEB[] TISC_TEB_ARRAY;
    private IntPtr PISC_TEB_ARRAY;
    /// <summary>
    /// TUserSecData is the layout behind the user_sec_data address taken by _isc_add_user,
    /// _isc_delete_user and _isc_modify_user.
    /// </summary>
    private TUserSecData TUserSecData;
    private IntPtr PUserSecData;
    /// <summary>
    /// The service parameter buffer is represented only as an IntPtr. It is built from the isc_spb_
    /// codes in unmanaged memory.
    /// </summary>
    private IntPtr TSPBBuffer;
  }
}
}
