using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
  /// <summary>
  /// One client library: its entry points as delegates over the IBCCallCLRUni imports, its version,
  /// and the lock that serialises calls into it (Busy/Release). Binding the delegates loads
  /// nothing; the library file is loaded by the first call.
  /// </summary>
  public partial class TGDS
  {
    protected internal bool Disposed_;
    internal string FGDSName;
    internal TCriticalSection FLock;
    /// <summary>
    /// Client version, e.g. 6 for a library without the version calls, 7.5 for 7.5.
    /// </summary>
    public Currency Version;
    public string VersionSt;
    /// <summary>
    /// Set while an error callback runs for a fatal error, so the handlers skip detaching.
    /// </summary>
    public bool AlerterFatalError;

    public Tisc_attach_database isc_attach_database;
    public Tisc_array_get_slice isc_array_get_slice;
    public Tisc_array_lookup_bounds isc_array_lookup_bounds;
    public Tisc_array_put_slice isc_array_put_slice;
    public Tisc_blob_info isc_blob_info;
    public Tisc_blob_lookup_desc isc_blob_lookup_desc;
    public Tisc_cancel_events isc_cancel_events;
    public Tisc_close_blob isc_close_blob;
    public Tisc_commit_retaining isc_commit_retaining;
    public Tisc_commit_transaction isc_commit_transaction;
    public Tisc_create_blob2 isc_create_blob2;
    public Tisc_database_info isc_database_info;
    public Tisc_detach_database isc_detach_database;
    public Tisc_drop_database isc_drop_database;
    public Tisc_dsql_alloc_statement2 isc_dsql_alloc_statement2;
    public Tisc_dsql_describe isc_dsql_describe;
    public Tisc_dsql_describe_bind isc_dsql_describe_bind;
    public Tisc_dsql_execute isc_dsql_execute;
    public Tisc_dsql_execute2 isc_dsql_execute2;
    public Tisc_dsql_execute_immediate isc_dsql_execute_immediate;
    public Tisc_dsql_fetch isc_dsql_fetch;
    public Tisc_dsql_free_statement isc_dsql_free_statement;
    public Tisc_dsql_prepare isc_dsql_prepare;
    public Tisc_dsql_set_cursor_name isc_dsql_set_cursor_name;
    public Tisc_dsql_sql_info isc_dsql_sql_info;
    public Tisc_event_block isc_event_block;
    public Tisc_event_counts isc_event_counts;
    public Tisc_free isc_free;
    public Tisc_get_segment isc_get_segment;
    public Tisc_interprete isc_interprete;
    public Tisc_open_blob2 isc_open_blob2;
    public Tisc_prepare_transaction isc_prepare_transaction;
    public Tisc_put_segment isc_put_segment;
    public Tisc_que_events isc_que_events;
    public Tisc_release_savepoint isc_release_savepoint;
    public Tisc_rollback_retaining isc_rollback_retaining;
    public Tisc_rollback_savepoint isc_rollback_savepoint;
    public Tisc_rollback_transaction isc_rollback_transaction;
    public Tisc_seek_blob isc_seek_blob;
    public Tisc_sql_interprete isc_sql_interprete;
    public Tisc_sqlcode isc_sqlcode;
    public Tisc_start_multiple isc_start_multiple;
    public Tisc_start_savepoint isc_start_savepoint;
    public Tisc_transaction_info isc_transaction_info;
    public Tfb_cancel_operation fb_cancel_operation;

    static TGDS()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCCallUni).TypeHandle);
    }

    /// <summary>
    /// An empty LibFile means the default client library.
    /// </summary>
    public TGDS([In] string LibFile)
    {
      FLock = new TCriticalSection();
      FGDSName = Elrevia.Vcl.Units.SysUtils.Trim(LibFile);
      LoadGDS();
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FLock.Free();
        Disposed_ = true;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    /// <summary>
    /// The file this object stands for; FindGDS compares it with the requested name.
    /// </summary>
    public string GDSName
    {
      get { return FGDSName; }
    }

    internal void LoadGDS()
    {
      isc_attach_database = IBCCallCLRUni.isc_attach_database;
      isc_array_get_slice = IBCCallCLRUni.isc_array_get_slice;
      isc_array_lookup_bounds = IBCCallCLRUni.isc_array_lookup_bounds;
      isc_array_put_slice = IBCCallCLRUni.isc_array_put_slice;
      isc_blob_info = IBCCallCLRUni.isc_blob_info;
      isc_blob_lookup_desc = IBCCallCLRUni.isc_blob_lookup_desc;
      isc_cancel_events = IBCCallCLRUni.isc_cancel_events;
      isc_close_blob = IBCCallCLRUni.isc_close_blob;
      isc_commit_retaining = IBCCallCLRUni.isc_commit_retaining;
      isc_commit_transaction = IBCCallCLRUni.isc_commit_transaction;
      isc_create_blob2 = IBCCallCLRUni.isc_create_blob2;
      isc_database_info = IBCCallCLRUni.isc_database_info;
      isc_detach_database = IBCCallCLRUni.isc_detach_database;
      isc_drop_database = IBCCallCLRUni.isc_drop_database;
      isc_dsql_alloc_statement2 = IBCCallCLRUni.isc_dsql_alloc_statement2;
      isc_dsql_describe = IBCCallCLRUni.isc_dsql_describe;
      isc_dsql_describe_bind = IBCCallCLRUni.isc_dsql_describe_bind;
      isc_dsql_execute = IBCCallCLRUni.isc_dsql_execute;
      isc_dsql_execute2 = IBCCallCLRUni.isc_dsql_execute2;
      isc_dsql_execute_immediate = IBCCallCLRUni.isc_dsql_execute_immediate;
      isc_dsql_fetch = IBCCallCLRUni.isc_dsql_fetch;
      isc_dsql_free_statement = IBCCallCLRUni.isc_dsql_free_statement;
      isc_dsql_prepare = IBCCallCLRUni.isc_dsql_prepare;
      isc_dsql_set_cursor_name = IBCCallCLRUni.isc_dsql_set_cursor_name;
      isc_dsql_sql_info = IBCCallCLRUni.isc_dsql_sql_info;
      isc_event_block = IBCCallCLRUni.isc_event_block;
      isc_event_counts = IBCCallCLRUni.isc_event_counts;
      isc_free = IBCCallCLRUni.isc_free;
      isc_get_segment = IBCCallCLRUni.isc_get_segment;
      isc_interprete = IBCCallCLRUni.isc_interprete;
      isc_open_blob2 = IBCCallCLRUni.isc_open_blob2;
      isc_prepare_transaction = IBCCallCLRUni.isc_prepare_transaction;
      isc_put_segment = IBCCallCLRUni.isc_put_segment;
      isc_que_events = IBCCallCLRUni.isc_que_events;
      isc_release_savepoint = IBCCallCLRUni.isc_release_savepoint;
      isc_rollback_retaining = IBCCallCLRUni.isc_rollback_retaining;
      isc_rollback_savepoint = IBCCallCLRUni.isc_rollback_savepoint;
      isc_rollback_transaction = IBCCallCLRUni.isc_rollback_transaction;
      isc_seek_blob = IBCCallCLRUni.isc_seek_blob;
      isc_sql_interprete = IBCCallCLRUni.isc_sql_interprete;
      isc_sqlcode = IBCCallCLRUni.isc_sqlcode;
      isc_start_multiple = IBCCallCLRUni.isc_start_multiple;
      isc_start_savepoint = IBCCallCLRUni.isc_start_savepoint;
      isc_transaction_info = IBCCallCLRUni.isc_transaction_info;
      fb_cancel_operation = IBCCallCLRUni.fb_cancel_operation;
      GetClientVersion();
    }

    /// <summary>
    /// Libraries older than version 7 lack the version calls: they count as version 6. This is
    /// the first call into the library, so a missing file is reported here.
    /// </summary>
    internal void GetClientVersion()
    {
      try
      {
        int Major = IBCCallCLRUni.isc_get_client_major_version();
        int Minor = IBCCallCLRUni.isc_get_client_minor_version();
        Version = (Currency)(Major + Minor / 10.0);
        IntPtr Buf = Marshal.AllocHGlobal(256);
        try
        {
          Marshal.WriteByte(Buf, 0);
          IBCCallCLRUni.isc_get_client_version(Buf);
          VersionSt = Marshal.PtrToStringAnsi(Buf);
        }
        finally
        {
          Marshal.FreeHGlobal(Buf);
        }
      }
      catch (EntryPointNotFoundException)
      {
        Version = 6;
        VersionSt = "6";
      }
    }

    /// <summary>
    /// Busy and Release enclose every call into the library.
    /// </summary>
    public void Busy()
    {
      FLock.Acquire();
    }

    public void Release()
    {
      FLock.Release();
    }

    /// <summary>
    /// Reads the error in StatusVector: GDSCode is its first code, Message the library's text for
    /// every entry (one line each), SQLMessage the text for ErrorCode (the SQL code). The status
    /// vector itself is left as it is.
    /// </summary>
    public void GetIBError(int ErrorCode, bool UseUnicode, ref int GDSCode, ref IntPtr StatusVector, ref string Message, ref string SQLMessage)
    {
      IntPtr Buf = Marshal.AllocHGlobal(1024);
      IntPtr PStatus = Marshal.AllocHGlobal(IntPtr.Size);
      try
      {
        Encoding Enc = UseUnicode ? Encoding.UTF8 : Encoding.Default;
        GDSCode = Marshal.ReadInt32(StatusVector, 4);
        Marshal.WriteIntPtr(PStatus, StatusVector);
        StringBuilder Msg = new StringBuilder();
        Busy();
        try
        {
          while (isc_interprete(Buf, PStatus) > 0)
          {
            if (Msg.Length > 0)
              Msg.Append("\r\n");
            Msg.Append(ReadText(Buf, Enc));
          }
          Marshal.WriteByte(Buf, 0);
          isc_sql_interprete((short)ErrorCode, Buf, 1024);
        }
        finally
        {
          Release();
        }
        Message = Msg.ToString();
        SQLMessage = ReadText(Buf, Enc);
      }
      finally
      {
        Marshal.FreeHGlobal(PStatus);
        Marshal.FreeHGlobal(Buf);
      }
    }

    private static string ReadText(IntPtr Buf, Encoding Enc)
    {
      int Len = 0;
      while (Marshal.ReadByte(Buf, Len) != 0)
        Len++;
      byte[] Bytes = new byte[Len];
      Marshal.Copy(Buf, Bytes, 0, Len);
      return Enc.GetString(Bytes);
    }
  }
}
