using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.IbDac.Units
{
  /// <summary>
  /// The client-library unit: the shared list of loaded client libraries and the helpers that pass
  /// text to and from them. Nothing here loads the library; the first TGDS built by GetGDS binds
  /// the entry points, and the first call through one of them loads the file.
  /// </summary>
  public sealed class IBCCallUni
  {
    /// <summary>
    /// One TGDS per client library file, shared by every connection, blob and array.
    /// </summary>
    public static TGDSList GDSList;

    static IBCCallUni()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
      Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
      Initialize();
    }

    public static void Initialize()
    {
      GDSList = new TGDSList();
    }

    public static void Finalization()
    {
      // Frees every TGDS in the list with it.
      GDSList.Free();
      GDSList = null;
    }

    /// <summary>
    /// Text for the client library: UTF-8 in Unicode mode, the ANSI code page otherwise, always
    /// zero-terminated. A null string gives a single terminator.
    /// </summary>
    public static byte[] StringToPtrGDS([In] string S, bool UseUnicode)
    {
      Encoding Enc = UseUnicode ? Encoding.UTF8 : Encoding.Default;
      byte[] Bytes = Enc.GetBytes(S ?? "");
      byte[] Result = new byte[Bytes.Length + 1];
      Buffer.BlockCopy(Bytes, 0, Result, 0, Bytes.Length);
      return Result;
    }

    /// <summary>
    /// The text from StringToPtrGDS is a managed array that is pinned only for the call, so there
    /// is nothing left to release.
    /// </summary>
    public static void FreeStringGDS(byte[] P, bool UseUnicode)
    {
    }

    /// <summary>
    /// Reads Length bytes at P, UTF-8 in Unicode mode, ANSI otherwise. A negative Length reads up
    /// to the terminator.
    /// </summary>
    public static string PtrToStringGDS(IntPtr P, int Length, bool UseUnicode)
    {
      if (P == IntPtr.Zero)
        return "";
      if (Length < 0)
      {
        Length = 0;
        while (Marshal.ReadByte(P, Length) != 0)
          Length++;
      }
      byte[] Bytes = new byte[Length];
      Marshal.Copy(P, Bytes, 0, Length);
      return (UseUnicode ? Encoding.UTF8 : Encoding.Default).GetString(Bytes);
    }

    /// <summary>
    /// Converts SourceBytes of UTF-8 at Source to UTF-16 at Dest, writing at most DestBytes bytes
    /// (with AddNull, two of them are kept for the terminator). Returns the bytes of text written,
    /// without the terminator.
    /// </summary>
    public static int Utf8ToWs(IntPtr Source, int SourceBytes, IntPtr Dest, int DestBytes, bool AddNull)
    {
      byte[] Bytes = new byte[Math.Max(SourceBytes, 0)];
      if (SourceBytes > 0)
        Marshal.Copy(Source, Bytes, 0, SourceBytes);
      char[] Chars = Encoding.UTF8.GetChars(Bytes);
      int MaxChars = (AddNull ? DestBytes - 2 : DestBytes) / 2;
      int Count = Math.Max(Math.Min(Chars.Length, MaxChars), 0);
      if (Count > 0)
        Marshal.Copy(Chars, 0, Dest, Count);
      if (AddNull && DestBytes >= 2)
        Marshal.WriteInt16(Dest, Count * 2, 0);
      return Count * 2;
    }
  }
}

namespace Devart.IbDac
{
  /// <summary>
  /// Data type codes of the array descriptors, as the client library reports them.
  /// </summary>
  public enum TGDSDataTypes : byte
  {
    blr_short = 7,
    blr_long = 8,
    blr_float = 10,
    blr_sql_date = 12,
    blr_sql_time = 13,
    blr_text = 14,
    blr_text2 = 15,
    blr_int64 = 16,
    blr_boolean = 17,
    blr_double = 27,
    blr_timestamp = 35,
    blr_varying = 37,
    blr_varying2 = 38,
    blr_cstring = 40,
    blr_cstring2 = 41
  }

  /// <summary>
  /// The XML fetch descriptor of the client library, passed by reference: names of the tags and
  /// the output file, then the fetch state the library keeps in it.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct Tib_xmlda
  {
    public IntPtr xmlda_file_name;
    public IntPtr xmlda_header_tag;
    public IntPtr xmlda_database_tag;
    public IntPtr xmlda_table_tag;
    public IntPtr xmlda_row_tag;
    public IntPtr xmlda_file_ptr;
    public IntPtr xmlda_temp_buffer;
    public int xmlda_fetch_stat;
    public uint xmlda_flags;
    public uint xmlda_more_data;
    public uint xmlda_temp_size;
    public ushort xmlda_status;
    public ushort xmlda_more;
    public ushort xmlda_version;
    public ushort xmlda_array_size;
    public uint xmlda_reserved;
  }

  /// <summary>
  /// Marshalling this record writes the native entry point of Ptr at its start.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct CallbackHolder
  {
    public TISC_CALLBACK Ptr;
  }
}

namespace Devart.IbDac
{
  /// <summary>
  /// The client library's codes as callers write them (SQL.X): column types of an XSQLVAR (the
  /// low bit, nullable, is added to them), statement types and the free-statement options.
  /// </summary>
  public sealed class SQL
  {
    public const int SQL_VARYING = Elrevia.Vcl.Units.IBHeader.SQL_VARYING;
    public const int SQL_TEXT = Elrevia.Vcl.Units.IBHeader.SQL_TEXT;
    public const int SQL_DOUBLE = Elrevia.Vcl.Units.IBHeader.SQL_DOUBLE;
    public const int SQL_FLOAT = Elrevia.Vcl.Units.IBHeader.SQL_FLOAT;
    public const int SQL_LONG = Elrevia.Vcl.Units.IBHeader.SQL_LONG;
    public const int SQL_SHORT = Elrevia.Vcl.Units.IBHeader.SQL_SHORT;
    public const int SQL_TIMESTAMP = Elrevia.Vcl.Units.IBHeader.SQL_TIMESTAMP;
    public const int SQL_BLOB = Elrevia.Vcl.Units.IBHeader.SQL_BLOB;
    public const int SQL_ARRAY = Elrevia.Vcl.Units.IBHeader.SQL_ARRAY;
    public const int SQL_QUAD = Elrevia.Vcl.Units.IBHeader.SQL_QUAD;
    public const int SQL_TYPE_TIME = Elrevia.Vcl.Units.IBHeader.SQL_TYPE_TIME;
    public const int SQL_TYPE_DATE = Elrevia.Vcl.Units.IBHeader.SQL_TYPE_DATE;
    public const int SQL_INT64 = Elrevia.Vcl.Units.IBHeader.SQL_INT64;
    public const int SQL_BOOLEAN = Elrevia.Vcl.Units.IBHeader.SQL_BOOLEAN;
    public const int isc_info_sql_stmt_select = Elrevia.Vcl.Units.IBHeader.isc_info_sql_stmt_select;
    public const int isc_info_sql_stmt_select_for_upd = Elrevia.Vcl.Units.IBHeader.isc_info_sql_stmt_select_for_upd;
    public const int isc_info_sql_stmt_exec_procedure = Elrevia.Vcl.Units.IBHeader.isc_info_sql_stmt_exec_procedure;
    public const int DSQL_close = Elrevia.Vcl.Units.IBHeader.DSQL_close;
    public const int DSQL_drop = Elrevia.Vcl.Units.IBHeader.DSQL_drop;
  }
}

namespace Devart.IbDac
{
  /// <summary>
  /// The data types of the record buffers (the library's dt* codes) by name.
  /// </summary>
  public enum TIBCDataType : ushort
  {
    dtString = Devart.Dac.Units.MemData.dtString,
    dtSmallInt = Devart.Dac.Units.MemData.dtSmallint,
    dtInteger = Devart.Dac.Units.MemData.dtInteger,
    dtFloat = Devart.Dac.Units.MemData.dtFloat,
    dtDate = Devart.Dac.Units.MemData.dtDate,
    dtTime = Devart.Dac.Units.MemData.dtTime,
    dtDateTime = Devart.Dac.Units.MemData.dtDateTime,
    dtBoolean = Devart.Dac.Units.MemData.dtBoolean,
    dtLargeInt = Devart.Dac.Units.MemData.dtLargeint,
    dtBlob = Devart.Dac.Units.MemData.dtBlob,
    dtMemo = Devart.Dac.Units.MemData.dtMemo,
    dtObject = Devart.Dac.Units.MemData.dtObject,
    dtArray = Devart.Dac.Units.MemData.dtArray,
    dtExtString = Devart.Dac.Units.MemData.dtExtString,
    dtBytes = Devart.Dac.Units.MemData.dtBytes,
    dtVarBytes = Devart.Dac.Units.MemData.dtVarBytes,
    dtExtVarBytes = Devart.Dac.Units.MemData.dtExtVarBytes,
    dtWideString = Devart.Dac.Units.MemData.dtWideString,
    dtExtWideString = Devart.Dac.Units.MemData.dtExtWideString,
    dtBCD = Devart.Dac.Units.MemData.dtBCD,
    dtFMTBCD = Devart.Dac.Units.MemData.dtFMTBCD,
    dtWideMemo = Devart.Dac.Units.MemData.dtWideMemo
  }

  /// <summary>
  /// DPBConstantNames[n - 1] is the name of database parameter code n, as a connection's Params
  /// lines write it (lower case, without the isc_dpb_ prefix). The last code has no name, so no
  /// line selects it.
  /// </summary>
  internal sealed class DPB
  {
    internal static readonly string[] DPBConstantNames = new string[] {
      "cdd_pathname", "allocation", "journal", "page_size", "num_buffers", "buffer_length",
      "debug", "garbage_collect", "verify", "sweep", "enable_journal", "disable_journal",
      "dbkey_scope", "number_of_users", "trace", "no_garbage_collect", "damaged", "license",
      "sys_user_name", "encrypt_key", "activate_shadow", "sweep_interval", "delete_shadow",
      "force_write", "begin_log", "quit_log", "no_reserve", "user_name", "password",
      "password_enc", "sys_user_name_enc", "interp", "online_dump", "old_file_size",
      "old_num_files", "old_file", "old_start_page", "old_start_seqno", "old_start_file",
      "drop_walfile", "old_dump_id", "wal_backup_dir", "wal_chkptlen", "wal_numbufs",
      "wal_bufsize", "wal_grp_cmt_wait", "lc_messages", "lc_ctype", "cache_manager", "shutdown",
      "online", "shutdown_delay", "reserved", "overwrite", "sec_attach", "disable_wal",
      "connect_timeout", "dummy_packet_interval", "gbak_attach", "sql_role_name",
      "set_page_buffers", "working_directory", "sql_dialect", "set_db_readonly",
      "set_db_sql_dialect", "gfix_attach", "gstat_attach", "gbak_ods_version",
      "gbak_ods_minor_version", "set_group_commit", "gbak_validate", "client_interbase_var",
      "admin_option", "flush_interval", ""
    };
  }
}
