/*
 * Wraps a MySQL client library behind virtual entry points and adds helpers on top of them that
 * depend on the client's version. The raw mysql_* methods here only throw the abstract error, so a
 * descendant must override them. The underscore-prefixed helpers call those overrides and decode
 * what they return: field descriptors are read in one of four struct layouts, row values come from
 * the pointer array a fetched row refers to, and bind arrays are pinned around native calls.
 * CheckMySQLLib must run first, because it fills ClientVer and ClientStructVer, which PinBinds,
 * the field reader and SetTimeout consult. The bind helpers share one pinned handle in FbndsGC,
 * taken by PinBinds and released by UnPinBinds in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Devart.MyDac.Units;
namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPI
	{
	    /// <summary>
	    /// Client version text taken from mysql_get_client_info by CheckMySQLLib; PinBinds decodes
	    /// it again on every call.
	    /// </summary>
	    protected internal string FClientVer;
	    /// <summary>
	    /// Field-descriptor layout chosen by CheckMySQLLib; _mysql_fetch_field_direct and
	    /// SetTimeout switch on it.
	    /// </summary>
	    protected internal TClientStructVer FClientStructVer;
	    /// <summary>
	    /// Holds the caller's bind array while it is pinned for clients older than 5.1.3;
	    /// UnPinBinds resets it to an empty array.
	    /// </summary>
	    protected internal MYSQL_BIND[] Fbnds;
	    /// <summary>
	    /// Bind array in the second layout, used for clients at 5.1.3 or later; PinBinds resizes
	    /// and refills it on each call, so the storage is reused.
	    /// </summary>
	    protected internal MYSQL_BIND503[] Fbnds503;
	    /// <summary>
	    /// Handle of whichever array is pinned; only one is stored, so each PinBinds must be
	    /// matched by UnPinBinds before the next call.
	    /// </summary>
	    protected internal System.Runtime.InteropServices.GCHandle FbndsGC;
    	
	    /// <summary>
	    /// Returns the address of element column in a pinned array whose layout matches the client
	    /// version; the native code reads the binds through that address. A null bnds yields
	    /// IntPtr.Zero and pins nothing.
	    /// </summary>
	    protected internal System.IntPtr PinBinds([In] MYSQL_BIND[] bnds, [In, DefaultParameterValue(0U)] uint column)
	    {
		    System.IntPtr result;
		    int Major;
		    int Minor;
		    int Rel;

		    MyCallUni.DecodeVersion(ClientVer, out Major, out Minor, out Rel);
		    // True for 6.x and above and for 5.1.3 or later: 5.1.2 gives false, 5.1.3 gives true,
		    // 5.0.90 gives false, 4.1.22 gives false.
		    bool Ge51SP1 = (Major > 5) | ((Major == 5) & ((Minor > 1) | ((Minor == 1) & (Rel >= 3))));
		    if (!Ge51SP1)
		    {
			    // Older clients use the caller's array unchanged, so that array itself is what
			    // gets pinned.
			    Fbnds = bnds;
		    }
		    else
		    {
			    // Keeps the converted array the same length as the input; a null input gives zero
			    // elements and the loop below does not run.
			    Array.Resize(ref Fbnds503, bnds != null ? bnds.Length : 0);
			    
			    for (int i = 0; i < (bnds != null ? bnds.Length : 0); i++)
			    {
    				
				    Fbnds503[i].length = bnds[i].length;
				    Fbnds503[i].is_null = bnds[i].is_null;
				    Fbnds503[i].buffer = bnds[i].buffer;
				    Fbnds503[i].buffer_type = bnds[i].buffer_type;
				    Fbnds503[i].buffer_length = bnds[i].buffer_length;
				    // Three members change name between the layouts: inter_buffer goes to row_ptr,
				    // internal_length to length_value and internal_is_null to is_null_value.
				    Fbnds503[i].row_ptr = bnds[i].inter_buffer;
				    Fbnds503[i].offset = bnds[i].offset;
				    Fbnds503[i].length_value = bnds[i].internal_length;
				    Fbnds503[i].param_number = bnds[i].param_number;
				    Fbnds503[i].pack_length = bnds[i].pack_length;
				    Fbnds503[i].is_unsigned = bnds[i].is_unsigned;
				    Fbnds503[i].long_data_used = bnds[i].long_data_used;
				    Fbnds503[i].is_null_value = bnds[i].internal_is_null;
				    Fbnds503[i].store_param_func = bnds[i].store_param_func;
				    Fbnds503[i].fetch_result = bnds[i].fetch_result;
				    Fbnds503[i].skip_result = bnds[i].skip_result;
			    }
		    }
		
		    // The copy step above runs before this test, so for a null input on a newer client
		    // Fbnds503 has already been shrunk to zero elements.
		    if (bnds == null)
		    {
			    result = System.IntPtr.Zero;
		    }
		    else if (!Ge51SP1)
		    {
			    // A pinned handle stops the garbage collector from moving the array while native
			    // code holds its address; the pointer is only valid until UnPinBinds frees the
			    // handle.
			    FbndsGC = System.Runtime.InteropServices.GCHandle.Alloc(Fbnds, System.Runtime.InteropServices.GCHandleType.Pinned);
			    // column selects the starting element: column 2 gives the address of the third
			    // bind, and 0 gives the start of the array.
			    result = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Fbnds, (int)(column));
		    }
		    else
		    {
			    FbndsGC = System.Runtime.InteropServices.GCHandle.Alloc(Fbnds503, System.Runtime.InteropServices.GCHandleType.Pinned);
			    result = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Fbnds503, (int)(column));
		    }
		    return result;
	    }

	    protected internal void UnPinBinds()
	    {
		    // A GCHandle that was never allocated converts to IntPtr.Zero, and calling Free on it
		    // throws, so the test skips freeing when nothing was pinned.
		    if ((System.IntPtr)FbndsGC != (System.IntPtr.Zero))
			    FbndsGC.Free();
		    // Drops the reference to the caller's array; Fbnds503 is kept so the next PinBinds can
		    // resize it in place.
		    Fbnds = new MYSQL_BIND[0];
	    }

	    /// <summary>
	    /// Like every mysql_* method in this class, it only throws the abstract-error message, so a
	    /// descendant has to override it before the helpers below can use it.
	    /// </summary>
	    public virtual uint mysql_num_fields(object pres)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_fetch_field_direct(object pres, uint fieldnr)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual uint mysql_field_count(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual long mysql_affected_rows(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual long mysql_insert_id(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual uint mysql_errno(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual AnsiString mysql_error(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual AnsiString mysql_info(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual uint mysql_thread_id(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual AnsiString mysql_character_set_name(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_init(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_ssl_set(object pmysql, [In] string key, [In] string cert, [In] string ca, [In] string capath, [In] string cipher)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    /// <summary>
	    /// Base placeholder for opening a connection; SetTimeout calls mysql_options, which a
	    /// descendant must also override.
	    /// </summary>
	    public virtual object mysql_real_connect(object pmysql, string host, string user, string passwd, string db, uint port, string unix_socket, uint clientflag)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual void mysql_close(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_select_db(object pmysql, [In] string db)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_real_query(object pmysql, [In] AnsiString q, uint length)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_kill(object pmysql, uint pid)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_ping(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual AnsiString mysql_get_server_info(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual AnsiString mysql_get_client_info()
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual AnsiString mysql_get_host_info(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_use_result(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_options(object pmysql, TMySqlOption option, ref int arg)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_options(object pmysql, TMySqlOption option, [In] string arg)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual void mysql_free_result(object pres)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_fetch_row(object pres)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_fetch_lengths(object pres)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_server_init(int argc, System.IntPtr argv, System.IntPtr groups)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual void mysql_server_end()
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_stmt_init(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_stmt_prepare(object pmysql, string query, uint length)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_stmt_execute(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual uint mysql_stmt_param_count(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    /// <summary>
	    /// Receives the pinned pointer from _mysql_stmt_bind_param; the pointer refers to Fbnds or
	    /// Fbnds503, depending on the client version.
	    /// </summary>
	    public virtual byte mysql_stmt_bind_param(object pstmt, System.IntPtr bnd)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual byte mysql_stmt_bind_result(object pstmt, System.IntPtr pbnd)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual uint mysql_stmt_field_count(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual byte mysql_stmt_close(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual byte mysql_stmt_free_result(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual uint mysql_stmt_errno(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual AnsiString mysql_stmt_error(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_stmt_fetch(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    /// <summary>
	    /// Receives the address of the bind at index column from _mysql_stmt_fetch_column, together
	    /// with the same column number.
	    /// </summary>
	    public virtual int mysql_stmt_fetch_column(object pstmt, System.IntPtr bnd, uint column, uint offset)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual byte mysql_stmt_send_long_data(object pstmt, uint param_number, string data, uint length)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_stmt_result_metadata(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual object mysql_stmt_param_metadata(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual long mysql_stmt_affected_rows(object pstmt)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual byte mysql_more_results(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual int mysql_next_result(object pmysql)
	    {
    		
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    /// <summary>
	    /// In the base class the library counts as loaded, and loading or freeing it does nothing.
	    /// </summary>
	    public virtual bool LoadedMySQLLib()
	    {
		    bool result = true;
		    return result;
	    }
	    
	    public virtual void LoadMySQLLib()
	    {
	    }

	    public virtual void FreeMySQLLib()
	    {
	    }

	    public virtual void CheckMySQLLib()
	    {
		    // Reads the version text through the overridden mysql_get_client_info, so the library
		    // must be reachable before this runs.
		    FClientVer = (mysql_get_client_info());
		    int Ver;
		    int Sub;
		    int rel;
		    MyCallUni.DecodeVersion(ClientVer, out Ver, out Sub, out rel);
		    int MajorVer = (Ver);
		    // Maps the decoded version to a descriptor layout, for example 3.23.58 to cv3, 4.0.20
		    // to cv4, 4.1.0 to cv410, 4.1.22 to cv411, and 5.x or 6.x to cv411.
		    if (MajorVer == 3)
		    {
			    FClientStructVer = TClientStructVer.cv3;
		    }
		    else if (MajorVer == 4)
		    {
			    // Minor 0 selects cv4 whatever the release; for any other minor, release 0 selects
			    // cv410, so 4.2.0 would also give cv410.
			    if (Sub == 0)
				    FClientStructVer = TClientStructVer.cv4;
			    else if (rel == 0)
				    FClientStructVer = TClientStructVer.cv410;
			    else
				    FClientStructVer = TClientStructVer.cv411;
		    }
		    else if (MajorVer == 5)
		    {
			    FClientStructVer = TClientStructVer.cv411;
		    }
		    else if (MajorVer == 6)
		    {
			    FClientStructVer = TClientStructVer.cv411;
		    }
		    else
		    {
			    // Majors outside 3 to 6, such as 2 or 7, are rejected here, so ClientStructVer
			    // stays unchanged.
			    throw(new Exception(MyConstsUni.SInvalidClientVersion));
		    }
	    }

	    public static uint CorrectFieldLen([In] uint FieldLen)
	    {
		    // При работе со строками, начинающимися с 0x0, MySql может неверно определять длину колонки
		    // Эти строки приходят либо неуказанной длины, либо 4 Гига
		    uint result = FieldLen;
		    // Caps the reported length, for example 4294967295 becomes 65535, while 255 passes
		    // through unchanged.
		    if (result > 65535)
			    result = 65535;
		    return result;
	    }
	    
	    /// <summary>
	    /// Fetches the raw descriptor pointer through mysql_fetch_field_direct and copies it into a
	    /// TMYSQL_FIELD using the struct layout that CheckMySQLLib selected. Lengths pass through
	    /// CorrectFieldLen in every layout. The Unicode argument is not read.
	    /// </summary>
	    public virtual TMYSQL_FIELD _mysql_fetch_field_direct(object pres, uint fieldnr, [In] bool Unicode)
	    {
		    TMYSQL_FIELD result = new TMYSQL_FIELD();
		    object pField = mysql_fetch_field_direct(pres, fieldnr);
		    System.IntPtr pnt = MySqlApiUni.ObjToIntPtr(pField);
		    // A null descriptor stops the method with an assertion exception before any structure
		    // is read.
		    if (pField == null)
			    throw(new Exception("Assertion failure (D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlApi.pas, line 1400)"));
		    switch (ClientStructVer)
		    {
			    case TClientStructVer.cv3:
				    TMYSQL_FIELD3 v3 = (TMYSQL_FIELD3)(System.Runtime.InteropServices.Marshal.PtrToStructure(pnt, typeof(TMYSQL_FIELD3)));
				    // The cv3 layout has no original names, so Name also fills OrgName, OrgTable
				    // is cleared and the charset number is 0.
				    result.Name = (v3.name);
				    result.OrgName = (v3.name);
				    result.Table = (v3.table);
				    result.OrgTable.Data = (null);
				    result.Flags = v3.flags;
				    result._type = v3._type;
				    result.LengthInBytes = CorrectFieldLen(v3.length);
				    result.CharsetNr = 0;
				    result.Decimals = v3.decimals;
				    break;
			    case TClientStructVer.cv4:
				    TMYSQL_FIELD4 v4 = (TMYSQL_FIELD4)(System.Runtime.InteropServices.Marshal.PtrToStructure(pnt, typeof(TMYSQL_FIELD4)));
				    result.Name = (v4.name);
				    result.OrgName = (v4.name);
				    result.Table = (v4.table);
				    // In cv4 org_table is a raw pointer converted with PtrToStringAnsi; OrgName
				    // still repeats Name and the charset stays 0.
				    result.OrgTable = ((System.Runtime.InteropServices.Marshal.PtrToStringAnsi(v4.org_table)));
				    result.Flags = v4.flags;
				    result._type = v4._type;
				    result.LengthInBytes = CorrectFieldLen(v4.length);
				    result.CharsetNr = 0;
				    result.Decimals = v4.decimals;
				    break;
			    case TClientStructVer.cv410:
				    // cv410 supplies org_name, org_table and charsetnr directly, so no conversion
				    // is needed here.
				    TMYSQL_FIELD410 v410 = (TMYSQL_FIELD410)(System.Runtime.InteropServices.Marshal.PtrToStructure(pnt, typeof(TMYSQL_FIELD410)));
				    result.Name = (v410.name);
				    result.OrgName = (v410.org_name);
				    result.Table = (v410.table);
				    result.OrgTable = (v410.org_table);
				    result.Flags = v410.flags;
				    result._type = v410._type;
				    result.LengthInBytes = CorrectFieldLen(v410.length);
				    result.CharsetNr = (int)v410.charsetnr;
				    result.Decimals = v410.decimals;
				    break;
			    case TClientStructVer.cv411:
				    // cv411 supplies org_name directly, but org_table is a pointer again and is
				    // converted with PtrToStringAnsi.
				    TMYSQL_FIELD411 v411 = (TMYSQL_FIELD411)(System.Runtime.InteropServices.Marshal.PtrToStructure(pnt, typeof(TMYSQL_FIELD411)));
				    result.Name = (v411.name);
				    result.OrgName = (v411.org_name);
				    result.Table = (v411.table);
				    result.OrgTable = ((System.Runtime.InteropServices.Marshal.PtrToStringAnsi(v411.org_table)));
				    result.Flags = v411.flags;
				    result._type = v411._type;
				    result.LengthInBytes = CorrectFieldLen(v411.length);
				    result.CharsetNr = (int)v411.charsetnr;
				    result.Decimals = v411.decimals;
				    break;
			    // Reached only for a layout value outside the four handled cases, for example the
			    // default one left when CheckMySQLLib has not run.
			    default:
				    throw(new Exception(MyConstsUni.SInvalidClientVersion));
		    }
		    return result;
	    }
	    
	    /// <summary>
	    /// Pass-through to mysql_fetch_row; the row object it returns is what the
	    /// _mysql_fetch_value_* helpers index into.
	    /// </summary>
	    public virtual object _mysql_fetch_row(object pres)
	    {
		    object result = mysql_fetch_row(pres);
		    return result;
	    }
	    
	    public virtual int _mysql_stmt_fetch(object pstmt, out object row)
	    {
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual void _mysql_fetch_lengths(object pres, ref int[] Lens)
	    {
		    int i;
		    object p;
		    // Casts the unsigned field count to int; a count above int.MaxValue turns negative,
		    // and the guard below then gives an empty array with no reads.
		    int n = ((int)mysql_num_fields(pres));
		    Array.Resize(ref Lens, n < 0 ? 0 : n);
		    p = mysql_fetch_lengths(pres);
		    // Reads one 32-bit length per field at a 4-byte stride, so with 3 fields the offsets
		    // are 0, 4 and 8.
		    for (i = 0; i < n; i++)
			    Lens[i] = System.Runtime.InteropServices.Marshal.ReadInt32(p, i * 4);
		}

	    public virtual bool _mysql_fetch_value_is_null(object row, uint fieldnr)
	    {
		    // The row is an array of pointers, one per field, at stride IntPtr.Size; field 2 on a
		    // 64-bit process is read at offset 16. A zero pointer marks SQL NULL.
		    bool result = (System.Runtime.InteropServices.Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * ((int)(fieldnr))) == (System.IntPtr.Zero));
		    return result;
	    }
   
	    public virtual System.IntPtr _mysql_fetch_value_ptr(object pres, object row, uint fieldnr)
	    {
		    System.IntPtr result = System.Runtime.InteropServices.Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * ((int)(fieldnr)));
		    return result;
	    }
	    
	    public virtual void _mysql_fetch_value_to_buff(object row, uint fieldnr, byte[] Buff, int Off, int Len)
	    {
		    // Copies Len bytes and then writes a zero at Off + Len, so Buff needs at least Off +
		    // Len + 1 bytes: Off 4 with Len 5 needs 10.
		    System.IntPtr PAnsiStr = System.Runtime.InteropServices.Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * ((int)(fieldnr)));
		    Marshal.Copy(PAnsiStr, Buff, Off, Len);
		    Buff[Off + Len] = 0;
	    }
	    
	    public virtual void _mysql_fetch_value_to_buff(object row, uint fieldnr, System.IntPtr pBuff, int Len)
	    {
		    // _mysql_fetch_value_ptr does not read pres, which is why null is passed here.
		    System.IntPtr PAnsiStr = _mysql_fetch_value_ptr(null, row, fieldnr);
		    Devart.Dac.Units.MemUtils.CopyBuffer(PAnsiStr, pBuff, Len);
	    }
	    
	    public virtual void _mysql_fetch_value_to_str(object row, uint fieldnr, byte[] Buff, int Off, int Len)
	    {
		    // Same result as the byte-array form of _mysql_fetch_value_to_buff: Len bytes followed
		    // by a zero at Off + Len.
		    System.IntPtr PAnsiStr = _mysql_fetch_value_ptr(null, row, fieldnr);
            Marshal.Copy(PAnsiStr, Buff, Off, Len);
		    Buff[Off + Len] = 0;
	    }
	    
	    public virtual void _mysql_fetch_value_to_str(object row, uint fieldnr, System.IntPtr pBuff, int Len)
	    {
		    System.IntPtr PAnsiStr = _mysql_fetch_value_ptr(null, row, fieldnr);
		    // Hands the value pointer to MemUtils.StrLCopy with Len as the limit, rather than
		    // copying a fixed byte count.
		    Devart.Dac.Units.MemUtils.StrLCopy(pBuff, PAnsiStr, Len);
	    }
	    
	    /// <summary>
	    /// Off is always 0 because the value starts at the head of the new array. The array holds
	    /// Len + 1 bytes, copied from the value so that the byte after it is included; Len of 5
	    /// gives a 6-byte array.
	    /// </summary>
	    public virtual byte[] _mysql_fetch_value_arr(object row, uint fieldnr, out int Off, int Len)
	    {
		    byte[] result;
		    Off = 0;
		    result = new byte[Len + 1 < 0 ? 0 : Len + 1];
		    System.IntPtr PAnsiStr = System.Runtime.InteropServices.Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * ((int)(fieldnr)));
		    System.Runtime.InteropServices.Marshal.Copy(PAnsiStr, result, 0, Len + 1);
	        return result;
	    }

	    public virtual AnsiString _mysql_fetch_value_str(object row, uint fieldnr)
	    {
		    AnsiString result;
		    System.IntPtr PAnsiStr = System.Runtime.InteropServices.Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * ((int)(fieldnr)));
		    // PtrToStringAnsi stops at the first zero byte and returns null for a zero pointer, so
		    // a SQL NULL field gives a null string.
		    result = (System.Runtime.InteropServices.Marshal.PtrToStringAnsi(PAnsiStr));
		    return result;
	    }

	    public virtual int _mysql_stmt_execute(object pstmt, Devart.Dac.TParamDescs Params, [In] bool Unicode)
	    {
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    /// <summary>
	    /// Pins the binds, calls the native bind while they are pinned, and unpins them in finally,
	    /// so the handle is released even when the native call throws.
	    /// </summary>
	    public virtual byte _mysql_stmt_bind_param(object pstmt, [In] MYSQL_BIND[] bnds)
	    {
		    byte result;
		    System.IntPtr PBnds = PinBinds(bnds, 0U);
		    try
		    {
			    result = mysql_stmt_bind_param(pstmt, PBnds);
		    }
		    finally
		    {
				UnPinBinds();
		    }
		    return result;
	    }

	    /// <summary>
	    /// Same pin, call and unpin sequence as _mysql_stmt_bind_param, for result binds.
	    /// </summary>
	    public virtual byte _mysql_stmt_bind_result(object pstmt, [In] MYSQL_BIND[] bnds)
	    {
		    byte result;
		    System.IntPtr PBnds = PinBinds(bnds, 0U);
		    try
		    {
			    result = mysql_stmt_bind_result(pstmt, PBnds);
		    }
		    finally
		    {
				UnPinBinds();
		    }
		    return result;
	    }

	    /// <summary>
	    /// Pins starting at column, so the native call gets the address of that bind; bnds is
	    /// passed by ref, but this method never replaces it.
	    /// </summary>
	    public virtual int _mysql_stmt_fetch_column(object pstmt, ref MYSQL_BIND[] bnds, uint column, uint offset)
	    {
		    int result;
		    System.IntPtr PBnds = PinBinds(bnds, column);
		    try
		    {
			    result = mysql_stmt_fetch_column(pstmt, PBnds, column, offset);
		    }
		    finally
		    {
			    UnPinBinds();
		    }
		    return result;
	    }

	    public virtual void _mysql_stmt_fetch_lengths(object prow, ref int[] Lens)
	    {
		    throw(new Exception(SysConst.SAbstractError));
	    }

	    public virtual System.IntPtr _mysql_stmt_fetch_value_ptr(object pstmt, uint fieldnr)
	    {
		    throw(new Exception(SysConst.SAbstractError));
	    }
	    
	    /// <summary>
	    /// Applies the same value as both read and write timeout through mysql_options. The cv4
	    /// layout has no case in the switch, so no option is set for it.
	    /// </summary>
	    public void SetTimeout(object pmysql, int Timeout)
	    {
		    switch (ClientStructVer)
		    {
			    case TClientStructVer.cv3:
			    case TClientStructVer.cv410:
			    case TClientStructVer.cv411:
				    if (Timeout == 0)
					    Timeout = 60 * 60 * 24 * 365;
				    // Timeout is passed by ref but is the method's own copy, so the caller's
				    // argument is not changed.
				    mysql_options(pmysql, TMySqlOption.MYSQL_OPT_READ_TIMEOUT, ref Timeout);
				    mysql_options(pmysql, TMySqlOption.MYSQL_OPT_WRITE_TIMEOUT, ref Timeout);
				    break;
		    }
	    }
	    
		[BrowsableAttribute(false)]
		public TClientStructVer ClientStructVer { get { return FClientStructVer; } }
		[BrowsableAttribute(false)]
		public string ClientVer { get { return FClientVer; } }
		
		/// <summary>
		/// Forwards to TObjectHelper.Free, which performs the actual release.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		/// <summary>
		/// Return the class type of an object instance.
		/// </summary>
		/// <returns>The class type of the object instance.</returns>
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Returns the unqualified name of the class. 
		/// </summary>
		/// <returns>The unqualified name of the class</returns>
		[TMethod(TMethodKind.mkBoundStaticMethod)]
		public static string ClassName(MySQLAPIFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		/// <summary>
		/// Indicates whether the class has a specified name. 
		/// </summary>
		/// <param name="Name">Name of the class</param> 
		/// <returns>True if and only if Name is (case insensitive) the name of the class, or of one of its ancestors</returns>
		[TMethod(TMethodKind.mkBoundStaticMethod)]
		public static bool ClassNameIs(MySQLAPIFactory Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		/// <summary>
		/// Returns the class type that is the immediate ancestor of a class. Remarks ClassParent applies to class types. For class instances, the same effect can be obtained using the ClassType and ClassParent method together. 
		/// </summary><returns>The class type that is the immediate ancestor of <paramref name="Self"/></returns>
		[TMethod(TMethodKind.mkBoundStaticMethod)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(MySQLAPIFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		/// <summary>
		/// Returns the Type that identifies the <paramref name="Self"/> class.
		/// </summary>
		/// <returns>A Type value that is the type of the class <paramref name="Self"/></returns>
		[TMethod(TMethodKind.mkBoundStaticMethod)]
		public static System.Type ClassInfo(MySQLAPIFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		/// <summary>
		/// Indicates whether the class is <paramref name="AClass"/> or a descendant of <paramref name="AClass"/>.
		/// </summary>
		/// <param name="AClass">The class type to check</param>
		/// <returns>True if <paramref name="Self"/> is <paramref name="AClass"/>, or if <paramref name="Self"/> is a descendant of <paramref name="AClass"/>, otherwise false</returns>
		[TMethod(TMethodKind.mkBoundStaticMethod)]
		public static bool InheritsFrom(MySQLAPIFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		/// <summary>
		/// Given the name of a method, returns the member that implements the method. 
		/// </summary>
		/// <param name="AName">Original name of the method, for example 'MyMethod'</param>
		[TMethod(TMethodKind.mkBoundStaticMethod)]
		public static System.Reflection.MemberInfo MethodAddress(MySQLAPIFactory Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		/// <summary>
		/// Given the code address of a method, returns the name of the method. 
		/// </summary>
		/// <param name="ACode">The code address of the method</param>
		[TMethod(TMethodKind.mkBoundStaticMethod)]
		public static string MethodName(MySQLAPIFactory Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		/// <summary>
		/// Given the name of a field, returns the value of the field. 
		/// </summary>
		/// <param name="AName">The name of the field.</param>
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Send a message to an object instance. 
		/// </summary>
		/// <param name="Message">A message record with its MsgID field assigned to a user-defined message constant</param>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

        /// <summary>
        /// Leaves ClientVer null and ClientStructVer at its default value until CheckMySQLLib runs.
        /// </summary>
        public TMySQLAPI() {}
    }
}
