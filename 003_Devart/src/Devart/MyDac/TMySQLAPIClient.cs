/*
 * Maps the abstract MySQL client API of TMySQLAPI onto native entry points in MySqlApiUni, turning
 * object handles into IntPtr with ObjToIntPtr and back with IntPtrToObj, and turning returned
 * strings into AnsiString byte data. Prepared-statement execution binds parameters in two passes
 * that share a ParamBlockState. InitParamBinding sizes each MYSQL_BIND and records its offset in a
 * single unmanaged block. WriteParamValue then fills that block or points binds at pinned arrays,
 * blob memory or ANSI copies, all released by _mysql_stmt_execute in its finally block. The client
 * library is loaded by name, checked before use, and unloaded by FreeMySQLLib or Dispose.
 */
using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac;
using Devart.MyDac.Units;

namespace Devart.MyDac
{
	[TUnitNameAttribute("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPIClient : TMySQLAPI, System.IDisposable
	{
		/// <summary>
		/// Internal data type codes compared with ParamDesc.GetDataType() in both binding switches;
		/// a code not listed there hits the default branch and throws EAssertionFailed.
		/// </summary>
		private const ushort dtUnknown = 0;
		private const ushort dtString = 1;
		private const ushort dtByte = 2;
		private const ushort dtSmallInt = 3;
		private const ushort dtInteger = 4;
		private const ushort dtFloat = 5;
		private const ushort dtDate = 6;
		private const ushort dtTime = 7;
		private const ushort dtDateTime = 8;
		private const ushort dtWord = 9;
		private const ushort dtBoolean = 10;
		private const ushort dtLargeInt = 11;
		private const ushort dtBlob = 13;
		private const ushort dtMemo = 14;
		private const ushort dtBytes = 21;
		private const ushort dtVarBytes = 22;
		private const ushort dtBCD = 24;
		private const ushort dtWideString = 25;
		private const ushort dtFmtBCD = 27;
		private const ushort dtTimeStamp = 28;
		private const ushort dtWideMemo = 30;

		// variant array of bytes
		private const int varByteArray = 0x2011;

		/// <summary>
		/// Becomes the ErrorCode of the EOSError thrown by CheckMySQLLib when the library fails to
		/// load.
		/// </summary>
		protected internal uint FLastError;
		/// <summary>
		/// Module handle from LoadLibrary; LoadedMySQLLib treats only positive values as loaded,
		/// and FreeMySQLLib resets it to 0.
		/// </summary>
		protected internal int hMySQLLib;
		/// <summary>
		/// Makes Dispose run its cleanup once; later calls do nothing.
		/// </summary>
		protected internal bool Disposed_ = false;
		/// <summary>
		/// Unloads the client library only if a handle is held, then marks the object disposed so a
		/// second call is a no-op.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (LoadedMySQLLib())
					FreeMySQLLib();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Converts with Encoding.Default; null passes through as null, so an absent native string
		/// stays absent in AnsiString.Data.
		/// </summary>
		private static byte[] ToAnsiBytes(string s)
		{
			if (s == null)
				return null;
			return Encoding.Default.GetBytes(s);
		}

		/// <summary>
		/// Inverse of ToAnsiBytes with the same encoding, used to turn AnsiString query text back
		/// into a string for the native call.
		/// </summary>
		private static string FromAnsiBytes(byte[] data)
		{
			if (data == null)
				return null;
			return Encoding.Default.GetString(data);
		}

		private static void Assert(bool condition)
		{
			Assert(condition, "Assertion failure");
		}

		/// <summary>
		/// Throws EAssertionFailed with the given message when the condition is false; used for
		/// parameter count and type checks.
		/// </summary>
		private static void Assert(bool condition, string message)
		{
			if (!condition)
				throw new EAssertionFailed(message);
		}

		/// <summary>
		/// Like the wrappers that follow, forwards to the matching MySqlApiUni entry point after
		/// unwrapping the handle with ObjToIntPtr.
		/// </summary>
		public override uint mysql_num_fields(object pres)
		{
			return MySqlApiUni.Client_mysql_num_fields(MySqlApiUni.ObjToIntPtr(pres));
		}

		public override object mysql_fetch_field_direct(object pres, uint fieldnr)
		{
			IntPtr field = MySqlApiUni.Client_mysql_fetch_field_direct(MySqlApiUni.ObjToIntPtr(pres), fieldnr);
			return MySqlApiUni.IntPtrToObj(field);
		}

		public override uint mysql_field_count(object pmysql)
		{
			return MySqlApiUni.Client_mysql_field_count(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		public override long mysql_affected_rows(object pmysql)
		{
			return MySqlApiUni.Client_mysql_affected_rows(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		public override long mysql_insert_id(object pmysql)
		{
			return MySqlApiUni.Client_mysql_insert_id(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		public override uint mysql_errno(object pmysql)
		{
			return MySqlApiUni.Client_mysql_errno(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		/// <summary>
		/// The native error text is re-encoded into AnsiString.Data through ToAnsiBytes; a null
		/// string leaves Data null.
		/// </summary>
		public override AnsiString mysql_error(object pmysql)
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ToAnsiBytes(MySqlApiUni.Client_mysql_error(MySqlApiUni.ObjToIntPtr(pmysql)));
			return Result;
		}

		public override AnsiString mysql_info(object pmysql)
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ToAnsiBytes(MySqlApiUni.Client_mysql_info(MySqlApiUni.ObjToIntPtr(pmysql)));
			return Result;
		}

		public override uint mysql_thread_id(object pmysql)
		{
			return MySqlApiUni.Client_mysql_thread_id(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		public override AnsiString mysql_character_set_name(object pmysql)
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ToAnsiBytes(MySqlApiUni.Client_mysql_character_set_name(MySqlApiUni.ObjToIntPtr(pmysql)));
			return Result;
		}

		public override object mysql_init(object pmysql)
		{
			return MySqlApiUni.IntPtrToObj(MySqlApiUni.Client_mysql_init(MySqlApiUni.ObjToIntPtr(pmysql)));
		}

		public override int mysql_ssl_set(object pmysql, [In] string key, [In] string cert, [In] string ca, [In] string capath, [In] string cipher)
		{
			return MySqlApiUni.Client_mysql_ssl_set(MySqlApiUni.ObjToIntPtr(pmysql), key, cert, ca, capath, cipher);
		}

		public override object mysql_real_connect(object pmysql, string host, string user, string passwd, string db, uint port, string unix_socket, uint clientflag)
		{
			return MySqlApiUni.IntPtrToObj(MySqlApiUni.Client_mysql_real_connect(MySqlApiUni.ObjToIntPtr(pmysql), host, user, passwd, db, port, unix_socket, clientflag));
		}

		public override void mysql_close(object sock)
		{
			MySqlApiUni.Client_mysql_close(MySqlApiUni.ObjToIntPtr(sock));
		}

		public override int mysql_select_db(object pmysql, [In] string db)
		{
			return MySqlApiUni.Client_mysql_select_db(MySqlApiUni.ObjToIntPtr(pmysql), db);
		}

		/// <summary>
		/// The query bytes are decoded back to a string before the call, while length is passed on
		/// unchanged.
		/// </summary>
		public override int mysql_real_query(object pmysql, [In] AnsiString q, uint length)
		{
			return MySqlApiUni.Client_mysql_real_query(MySqlApiUni.ObjToIntPtr(pmysql), FromAnsiBytes(q.Data), length);
		}

		public override int mysql_kill(object pmysql, uint pid)
		{
			return MySqlApiUni.Client_mysql_kill(MySqlApiUni.ObjToIntPtr(pmysql), pid);
		}

		public override int mysql_ping(object pmysql)
		{
			return MySqlApiUni.Client_mysql_ping(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		public override AnsiString mysql_get_server_info(object pmysql)
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ToAnsiBytes(MySqlApiUni.Client_mysql_get_server_info(MySqlApiUni.ObjToIntPtr(pmysql)));
			return Result;
		}

		public override AnsiString mysql_get_client_info()
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ToAnsiBytes(MySqlApiUni.Client_mysql_get_client_info());
			return Result;
		}

		public override AnsiString mysql_get_host_info(object pmysql)
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ToAnsiBytes(MySqlApiUni.Client_mysql_get_host_info(MySqlApiUni.ObjToIntPtr(pmysql)));
			return Result;
		}

		public override object mysql_use_result(object pmysql)
		{
			return MySqlApiUni.IntPtrToObj(MySqlApiUni.Client_mysql_use_result(MySqlApiUni.ObjToIntPtr(pmysql)));
		}

		/// <summary>
		/// The option enum is narrowed to a byte; this integer overload goes to
		/// Client_mysql_options, the string overload below to Client_mysql_options2.
		/// </summary>
		public override int mysql_options(object pmysql, TMySqlOption option, ref int arg)
		{
			return MySqlApiUni.Client_mysql_options(MySqlApiUni.ObjToIntPtr(pmysql), (byte)option, ref arg);
		}

		public override int mysql_options(object pmysql, TMySqlOption option, [In] string arg)
		{
			return MySqlApiUni.Client_mysql_options2(MySqlApiUni.ObjToIntPtr(pmysql), (byte)option, arg);
		}

		public override void mysql_free_result(object pres)
		{
			MySqlApiUni.Client_mysql_free_result(MySqlApiUni.ObjToIntPtr(pres));
		}

		public override object mysql_fetch_row(object pres)
		{
			return MySqlApiUni.IntPtrToObj(MySqlApiUni.Client_mysql_fetch_row(MySqlApiUni.ObjToIntPtr(pres)));
		}

		public override object mysql_fetch_lengths(object pres)
		{
			return MySqlApiUni.IntPtrToObj(MySqlApiUni.Client_mysql_fetch_lengths(MySqlApiUni.ObjToIntPtr(pres)));
		}

		public override int mysql_server_init(int argc, IntPtr argv, IntPtr groups)
		{
			return MySqlApiUni.Client_mysql_server_init(argc, argv, groups);
		}

		public override void mysql_server_end()
		{
			MySqlApiUni.Client_mysql_server_end();
		}

		/// <summary>
		/// The native result is returned as is, without IntPtrToObj, unlike the other wrappers that
		/// return handles.
		/// </summary>
		public override object mysql_stmt_init(object pmysql)
		{
			object Result = MySqlApiUni.Client_mysql_stmt_init(MySqlApiUni.ObjToIntPtr(pmysql));
			return Result;
		}

		public override int mysql_stmt_prepare(object pmysql, string query, uint length)
		{
			return MySqlApiUni.Client_mysql_stmt_prepare(MySqlApiUni.ObjToIntPtr(pmysql), query, length);
		}

		public override int mysql_stmt_execute(object pstmt)
		{
			return MySqlApiUni.Client_mysql_stmt_execute(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override uint mysql_stmt_param_count(object pstmt)
		{
			return MySqlApiUni.Client_mysql_stmt_param_count(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override byte mysql_stmt_bind_param(object pstmt, IntPtr bnd)
		{
			return MySqlApiUni.Client_mysql_stmt_bind_param(MySqlApiUni.ObjToIntPtr(pstmt), bnd);
		}

		public override byte mysql_stmt_bind_result(object pstmt, IntPtr pbnd)
		{
			return MySqlApiUni.Client_mysql_stmt_bind_result(MySqlApiUni.ObjToIntPtr(pstmt), pbnd);
		}

		public override uint mysql_stmt_field_count(object pstmt)
		{
			return MySqlApiUni.Client_mysql_stmt_field_count(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override byte mysql_stmt_close(object pstmt)
		{
			return MySqlApiUni.Client_mysql_stmt_close(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override byte mysql_stmt_free_result(object pstmt)
		{
			return MySqlApiUni.Client_mysql_stmt_free_result(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override uint mysql_stmt_errno(object pstmt)
		{
			return MySqlApiUni.Client_mysql_stmt_errno(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override AnsiString mysql_stmt_error(object pstmt)
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ToAnsiBytes(MySqlApiUni.Client_mysql_stmt_error(MySqlApiUni.ObjToIntPtr(pstmt)));
			return Result;
		}

		/// <summary>
		/// Forwards to Client_mysql_fetch, and fetch_column below to Client_mysql_fetch_column,
		/// passing the statement handle.
		/// </summary>
		public override int mysql_stmt_fetch(object pstmt)
		{
			return MySqlApiUni.Client_mysql_fetch(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override int mysql_stmt_fetch_column(object pstmt, IntPtr bnd, uint column, uint offset)
		{
			return MySqlApiUni.Client_mysql_fetch_column(MySqlApiUni.ObjToIntPtr(pstmt), bnd, column, offset);
		}

		public override byte mysql_stmt_send_long_data(object pstmt, uint param_number, string data, uint length)
		{
			return MySqlApiUni.Client_mysql_stmt_send_long_data(MySqlApiUni.ObjToIntPtr(pstmt), param_number, data, length);
		}

		public override object mysql_stmt_result_metadata(object pstmt)
		{
			return MySqlApiUni.IntPtrToObj(MySqlApiUni.Client_mysql_stmt_result_metadata(MySqlApiUni.ObjToIntPtr(pstmt)));
		}

		public override object mysql_stmt_param_metadata(object pstmt)
		{
			return MySqlApiUni.IntPtrToObj(MySqlApiUni.Client_mysql_stmt_param_metadata(MySqlApiUni.ObjToIntPtr(pstmt)));
		}

		public override long mysql_stmt_affected_rows(object pstmt)
		{
			return MySqlApiUni.Client_mysql_stmt_affected_rows(MySqlApiUni.ObjToIntPtr(pstmt));
		}

		public override byte mysql_more_results(object pmysql)
		{
			return MySqlApiUni.Client_mysql_more_results(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		public override int mysql_next_result(object pmysql)
		{
			return MySqlApiUni.Client_mysql_next_result(MySqlApiUni.ObjToIntPtr(pmysql));
		}

		/// <summary>
		/// First binding pass: fills is_null and buffer_type, stores this parameter's offset within
		/// the shared block in pBnd.buffer, and advances a.ParamBlockSize by the bytes it reserves.
		/// With Integer, LargeInt and Byte parameters the offsets are 0, 4 and 12, and the block
		/// size ends at 13.
		/// </summary>
		private static unsafe void InitParamBinding([In] ref ParamBlockState a, TParamDesc ParamDesc, ref MYSQL_BIND pBnd, IntPtr is_null)
		{
			string s;

			// No separate length array is used, so the length comes from buffer_length.
			pBnd.length=IntPtr.Zero;
			pBnd.is_null=is_null;

			// Writes this parameter's one-byte null flag into the shared is_null array: 1 for
			// null, 0 otherwise.
			if (ParamDesc.GetNull())
				Marshal.WriteByte(pBnd.is_null,(byte)1);
			else
				Marshal.WriteByte(pBnd.is_null,(byte)0);

			ushort AParamType = ParamDesc.GetDataType();
			pBnd.buffer_type = MySqlApiUni.ConvertInternalTypeMySQLFormat(AParamType);
			// The block is not allocated yet, so buffer temporarily holds a numeric offset;
			// WriteParamValue turns it into a real address.
			pBnd.buffer=(System.IntPtr)(long)a.ParamBlockSize;

			switch (AParamType)
			{
				// These reserve no space in the block; blob data is bound later straight from the
				// TBlob's own memory.
				case dtUnknown:
				case dtBlob:
					pBnd.buffer_length = (uint)0;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtByte:
				case dtBoolean:
					pBnd.buffer_length=1;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtSmallInt:    
					pBnd.buffer_length=2;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtInteger: 
					pBnd.buffer_length=4;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtLargeInt:    
					pBnd.buffer_length=8;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtFloat:   
					pBnd.buffer_length=8;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtDate:
				case dtTime:
				case dtDateTime:
					// Date and time values reserve room for one MYSQL_TIME, which WriteParamValue
					// writes with StructureToPtr.
					pBnd.buffer_length=(uint)sizeof(MYSQL_TIME);
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				// Four bytes match the Int32 that WriteParamValue writes for both Word and BCD.
				case dtWord:
				case dtBCD:
					pBnd.buffer_length=4;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtString:  
				case dtMemo:
				case dtBytes:
				case dtVarBytes:
				case dtWideString:
				case dtWideMemo:
					// Byte arrays, blobs and all values in non-Unicode mode get no block space
					// because WriteParamValue points them at pinned or separately allocated memory
					// instead.
					if (a.Unicode == false || Elrevia.Vcl.Units.Variants.VarType(ParamDesc.Value) == varByteArray || (ParamDesc.Value is TBlob))   
						pBnd.buffer_length=0;	
					else
					{
						s = VariantHelper.op_Implicit(ParamDesc.Value);
						// Reserves three bytes per UTF-16 code unit, the most UTF-8 needs for one,
						// so "héllo" reserves 15. An empty or null string reserves 0, which sends
						// it down the ANSI path in WriteParamValue.
						pBnd.buffer_length=(uint)(((s != null) ? s.Length : 0)*3);
					}
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtFmtBCD:
					pBnd.buffer_length=26;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				case dtTimeStamp:
					pBnd.buffer_length=78;
					a.ParamBlockSize +=  pBnd.buffer_length;
					break;
				default: 
					// An unrecognised type code fails here, before any block memory is allocated.
					Assert (false, Elrevia.Vcl.Units.SysUtils.Format ("Invalid internal field type $%X (%d)", new object[] {ParamDesc.GetDataType(),ParamDesc.GetDataType()}));
					break;
			}

		}
		/// <summary>
		/// Second binding pass, run after a.ParamBlock exists: resolves the stored offset into an
		/// address and writes the value there, or redirects buffer to other memory. Values marked
		/// null are left as the zero-filled block content.
		/// </summary>
		private static unsafe void WriteParamValue([In] ref ParamBlockState a, TParamDesc ParamDesc, ref MYSQL_BIND pBnd)
		{
			uint m;
			string s;
			
			ushort dt = ParamDesc.GetDataType();

			// Turns the offset recorded by InitParamBinding into an address inside the block
			// allocated by _mysql_stmt_execute.
			pBnd.buffer = MemUtils.PtrOffset(a.ParamBlock, (int)pBnd.buffer);
			if(!ParamDesc.GetNull())
			{
				int vt = Elrevia.Vcl.Units.Variants.VarType(ParamDesc.Value);
				// UTF-8 path: only for string and memo types in Unicode mode that reserved block
				// space, which excludes byte arrays, blobs and empty strings.
				if (a.Unicode && pBnd.buffer_length > 0 && ((dt == dtString) || (dt == dtMemo) || (dt == dtWideString) || (dt == dtWideMemo))) 
				{
					s = VariantHelper.op_Implicit(ParamDesc.Value);
					// Scratch size is three bytes per code unit plus a terminator, so "abc" needs
					// 10; the shared UTF8Buff only grows, and is reused across parameters.
					m = (uint)(((s != null) ? s.Length : 0) * 3 + 1 /* terminate zero */ );
									
					// check if current buffer of UTF8 is big enough
					if ((int)m > ((a.UTF8Buff != null) ? a.UTF8Buff.Length : 0))
						Array.Resize(ref a.UTF8Buff, (int)m);

					System.Text.Encoding enc = System.Text.Encoding.UTF8;
					// m becomes the actual encoded byte count, at most the space reserved by
					// InitParamBinding, so the copy stays inside this parameter's slot.
					m = (uint)enc.GetBytes (s, 0, (s != null) ? s.Length : 0, a.UTF8Buff, 0);
					
					// set the terminate zero
					a.UTF8Buff[m] = 0;
					// The length passed to the library excludes the terminating zero, e.g. "abc"
					// gives 3.

					Marshal.Copy(a.UTF8Buff,0,pBnd.buffer,(int)m);
					// The bind length is overwritten with the real encoded length, replacing the
					// reservation.
					pBnd.buffer_length = m;
				}
				else if (dt == dtString || 
					dt == dtBlob || 
					dt == dtMemo || 
					dt == dtBytes || 
					dt == dtVarBytes || 
					dt == dtWideString ||
					dt == dtWideMemo)
				{
					// Byte arrays are not copied: the variant is pinned, its handle kept in
					// ParamsGC for release after execution, and the bind points into it.
					if (vt == varByteArray)
					{
						m = (uint)((a.ParamsGC != null) ? a.ParamsGC.Length : 0);
						Array.Resize(ref a.ParamsGC, (int)m + 1);

						a.ParamsGC[m] = MemUtils.AllocGCHandle(ParamDesc.Value, true);

						IntPtr o = MemUtils.GetAddrOfPinnedObject(a.ParamsGC[m]);
						// Length is the array's element count from its first-dimension bounds, for
						// example 0..9 gives 10.
						m = (uint)(Elrevia.Vcl.Units.Variants.VarArrayHighBound(ParamDesc.Value, 1) - Elrevia.Vcl.Units.Variants.VarArrayLowBound(ParamDesc.Value, 1) + 1);

						pBnd.buffer = o;
						pBnd.buffer_length = m;
					}
					else if (ParamDesc.Value is TBlob)
					{
						// Blob data is bound in place with length vb.Size, starting just past the
						// first piece's TPieceHeader; a blob with no first piece binds a null
						// buffer.
						Assert(ParamDesc.Value != null);
						TBlob vb = (TBlob)ParamDesc.Value;

						// Defrag runs before FirstPiece is read, since the bind covers Size bytes
						// from that single piece.
						vb.Defrag();

						pBnd.buffer_length = vb.Size;
						if (vb.FirstPiece() == IntPtr.Zero)
							pBnd.buffer = IntPtr.Zero;
						else
							pBnd.buffer = MemUtils.PtrOffset((System.IntPtr)vb.FirstPiece(), 
							sizeof(TPieceHeader));
					}
					else
					{
						// Strings outside the UTF-8 path get their own unmanaged ANSI copy,
						// recorded in ParamsStr so it can be freed after execution.
						m = (uint)((a.ParamsStr != null) ? a.ParamsStr.Length : 0);
						Array.Resize(ref a.ParamsStr, (int)m + 1);

						// The ANSI copy is unmanaged and is released in the finally block of
						// _mysql_stmt_execute. The length below is the byte count without the
						// terminator.
						a.ParamsStr[m] = Marshal.StringToHGlobalAnsi(VariantHelper.op_Implicit(ParamDesc.Value));
						pBnd.buffer = a.ParamsStr[m];

						s = VariantHelper.op_Implicit(ParamDesc.Value);
						// Length is the Encoding.Default byte count of the string, or 0 when it is
						// null.
						m = (uint)((s != null) ? System.Text.Encoding.Default.GetByteCount(s) : 0);
						pBnd.buffer_length = m;
					}
				}
				else 	
				{
					// Fixed-size types are written into their slot in the block; each write width
					// matches what InitParamBinding reserved.
					IntPtr lbuf = pBnd.buffer;
					switch(dt)
					{
						case dtByte:
							Marshal.WriteByte(lbuf, (byte)VariantHelper.op_Implicit(ParamDesc.Value));
							break;
						case dtSmallInt:
							Marshal.WriteInt16(lbuf, (short)VariantHelper.op_Implicit(ParamDesc.Value));
							break;
						case dtInteger: 
							Marshal.WriteInt32(lbuf, VariantHelper.op_Implicit(ParamDesc.Value));
							break;
						case dtFloat:
							// The double is stored through its 64-bit pattern, filling the 8
							// reserved bytes.
							Marshal.WriteInt64(lbuf, BitConverter.DoubleToInt64Bits(VariantHelper.op_Implicit(ParamDesc.Value)));
							break;
						case dtDate:
						case dtTime:
						case dtDateTime:
							MYSQL_TIME t = MyCallUni.DateTimeToMYSQL_TIME(VariantHelper.op_Implicit(ParamDesc.Value));
							Marshal.StructureToPtr(t, lbuf, false);
							break;
						case dtWord:
							ushort W = VariantHelper.op_Implicit(ParamDesc.Value);
							// The 16-bit value is widened to a 32-bit write to fill its 4-byte
							// slot.
							Marshal.WriteInt32(lbuf, W);
							break;
						case dtBoolean:
							bool B = VariantHelper.op_Implicit(ParamDesc.Value);
							// true is written as 1, false as 0.
							Marshal.WriteByte(lbuf, (byte) Convert.ToInt32(B));
							break;
						case dtLargeInt:
							long L = VariantHelper.op_Implicit(ParamDesc.Value);
							Marshal.WriteInt64(lbuf, L);
							break;
						case dtBCD: 
							Marshal.WriteInt32(lbuf, VariantHelper.op_Implicit(ParamDesc.Value));
							break;
						case dtFmtBCD:
						case dtTimeStamp:
							// These are sent as text produced by BCDParamDescToStr, written into
							// the slot reserved for them.
							AnsiString P = default(AnsiString);
							P.Data = ToAnsiBytes(MySqlApiUni.BCDParamDescToStr(ParamDesc));
							m = (uint)((P.Data != null) ? P.Data.Length : 0);
							// Copies the text plus its terminator (m + 1 bytes) while reporting
							// only m as the bind length.
							MemUtils.CopyBufferAnsi(P, lbuf, (int)(m + 1));
							pBnd.buffer_length = m;
							break;
						default: 
							Assert (false, Elrevia.Vcl.Units.SysUtils.Format ("Invalid internal field type $%X (%d)", new object[] {dt,dt}));
							break;
					}
				}
			}
		}
		/// <summary>
		/// Executes a prepared statement: sizes and fills the MYSQL_BIND array and parameter block,
		/// binds it, and executes. Returns the nonzero bind result without executing, otherwise the
		/// execute result; all unmanaged memory and pinned handles are released in finally on every
		/// path.
		/// </summary>
		public override unsafe int _mysql_stmt_execute(object pstmt, Devart.Dac.TParamDescs Params, [In] bool Unicode)
		{
			ParamBlockState a = default(ParamBlockState);
			
			int paramcount;
			
			int i;
			MYSQL_BIND[] MyParams = null;

			GCHandle my = new GCHandle();
			IntPtr arr;
			IntPtr is_null;
			
			int funcidx;
            
			int lParamCountOffset;
			a.Unicode = Unicode;

			// A leading result parameter has no placeholder in the statement, so binds start at
			// Params[1]; with a result plus two inputs, MyParams[0] takes Params[1].
			if ((Params.Count > 0) && (Params[0].GetParamType() == TParamDirection.pdResult))
				lParamCountOffset = 1;
			else
				lParamCountOffset = 0;	

			// The statement's placeholder count must equal the parameter count minus any result
			// parameter, otherwise EAssertionFailed is thrown.
			Assert((int)mysql_stmt_param_count(pstmt) == Params.Count - lParamCountOffset);

			paramcount=(int)mysql_stmt_param_count(pstmt);
			a.ParamBlock = IntPtr.Zero;
			is_null = IntPtr.Zero;
			try
			{
				if (paramcount != 0)
				{
					Array.Resize(ref MyParams, paramcount);
					// One byte of null flags per parameter, shared by all binds through offsets.
					is_null = Marshal.AllocHGlobal(paramcount << 0);
                    
					// MyParams is pinned so the native library can read it through a fixed address
					// until the finally block frees the handle.
					my = GCHandle.Alloc(MyParams, GCHandleType.Pinned);
					arr = Marshal.UnsafeAddrOfPinnedArrayElement(MyParams, 0);
					// Zeroes every MYSQL_BIND so fields the passes do not set start as 0.
					MemUtils.FillChar(arr, paramcount * sizeof(MYSQL_BIND), 0);

					a.ParamBlockSize = 0;
					// All sizing must finish before the block can be allocated, so this pass runs
					// completely before any value is written.
					for (i = 0; i <= paramcount - 1; i ++ )
					{
						// skip result param

						InitParamBinding(ref a, Params[i + lParamCountOffset], ref MyParams[i], MemUtils.PtrOffset(is_null,i * 1 /* sizeof(char) */));
					}

					// One allocation holds every parameter slot; zero-filling it also leaves null
					// parameters' slots at 0.
					a.ParamBlock = Marshal.AllocHGlobal((int)a.ParamBlockSize);
					MemUtils.FillChar(a.ParamBlock, (int)a.ParamBlockSize, 0);

                    
					// Writes values now that the block address exists to resolve each stored
					// offset.
					for (i = 0; i <= paramcount - 1; i ++ )
					{
						// skip result param

						WriteParamValue(ref a, Params[i + lParamCountOffset],ref MyParams[i]);

					}
					
					// A nonzero bind result is returned immediately; finally still releases all
					// resources.
					funcidx = _mysql_stmt_bind_param(pstmt,MyParams);
					if (funcidx != 0)
						return funcidx;
				}

				// Also reached with no parameters, in which case nothing is bound.
				funcidx = mysql_stmt_execute(pstmt);
			}
			finally
			{
				// ParamBlock and is_null start as IntPtr.Zero, which FreeHGlobal ignores, so this
				// cleanup also holds if allocation or binding threw early.
				Marshal.FreeHGlobal(a.ParamBlock);
				if (my.IsAllocated)
					my.Free();

				Marshal.FreeHGlobal(is_null);    

				// Unpins every byte array bound in place, then frees every unmanaged ANSI copy
				// made by WriteParamValue.
				for (i = 0; i <= ((a.ParamsGC!=null)?a.ParamsGC.Length: 0)-1; i++)
					MemUtils.FreeGCHandle(a.ParamsGC[i]);

				for (i = 0; i <= ((a.ParamsStr!=null)?a.ParamsStr.Length: 0)-1; i++)
					Marshal.FreeHGlobal(a.ParamsStr[i]);

			}

			return funcidx;
		}

		/// <summary>
		/// Reads the field count of the result, then copies that many 32-bit lengths from the
		/// native lengths array into Lens, which is resized to match.
		/// </summary>
		public override void _mysql_fetch_lengths(object pres, ref int[] Lens)
		{
			int num_fields;
			IntPtr llens = MySqlApiUni.ObjToIntPtr(pres);
			num_fields=(int)MySqlApiUni.Client_mysql_num_fields(llens);
			llens=MySqlApiUni.Client_mysql_fetch_lengths(llens);
			// Clamps a negative count to an empty array.
			Array.Resize(ref Lens, (num_fields < 0) ? 0 : num_fields);
			Marshal.Copy(llens, Lens, 0, num_fields);
			
		}

		/// <summary>
		/// Loaded only when the handle is positive; 0 means not loaded.
		/// </summary>
		public override bool LoadedMySQLLib()
		{
			bool Result = hMySQLLib > 0;
			return Result;
		}

		/// <summary>
		/// Loads the library only when no handle is held; the file name comes from GetLibraryName
		/// on this instance's class reference.
		/// </summary>
		public override void LoadMySQLLib()
		{
			if (!LoadedMySQLLib())
			{
				System.String buf = ((TMySQLAPIClient.LibraryNameProvider)Elrevia.Delphi.Units.System.GetClassReference(this)).GetLibraryName();
				hMySQLLib = Elrevia.Vcl.Units.Windows.LoadLibrary(buf);


				LoadedMySQLLib();
				
			}
		}

		/// <summary>
		/// Releases and zeroes the handle if one is held, then runs the base cleanup either way.
		/// </summary>
		public override void FreeMySQLLib()
		{
			if (hMySQLLib != 0)
			{
				Elrevia.Vcl.Units.Windows.FreeLibrary(hMySQLLib);
				hMySQLLib = 0;
			}
			base.FreeMySQLLib();
		}

		/// <summary>
		/// Tries to load the library and throws EOSError naming the expected file, with FLastError
		/// as its code, when no handle results; otherwise continues to the base check.
		/// </summary>
		public override void CheckMySQLLib()
		{
			LoadMySQLLib();
			if (!LoadedMySQLLib())
				throw new EOSError("MySQL client library couldn't be loaded. Please place " + ((TMySQLAPIClient.LibraryNameProvider)Elrevia.Delphi.Units.System.GetClassReference(this)).GetLibraryName() + " file to system folder (included to PATH) or to the folder with executable unit of main program.") { ErrorCode = (int)FLastError };
			base.CheckMySQLLib();
		}

		#region Constructor

		/// <summary>
		/// Makes the MySqlApiUni type initializer run before this class is used, since every
		/// wrapper calls into it.
		/// </summary>
		static TMySQLAPIClient()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MySqlApiUni).TypeHandle);
		}

		#endregion Constructor

		#region auto methods
		public TMySQLAPIClient()
		{
		}
		#endregion auto methods
	}
}
