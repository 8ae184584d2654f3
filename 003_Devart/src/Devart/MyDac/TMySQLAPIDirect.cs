/*
 * Implements the MySQL client API calls of TMySQLAPI over managed session, result-set and
 * statement objects instead of a native client library. Each opaque handle is cast to
 * TMySqlSession, TMySqlResultSet, TMySqlStmt or TMySqlBinds, and null handles are only checked
 * with Debug.Assert, so callers must pass live handles. Most wrappers clear errno and error, run
 * the operation, and turn an EMySqlException into a stored code and message plus a code or null
 * return instead of throwing. Query text for plain queries and prepares goes through one grow-only
 * byte buffer shared under a critical section. A typical order is mysql_init, options,
 * mysql_real_connect, mysql_real_query, mysql_use_result, mysql_fetch_row with the
 * _mysql_fetch_value helpers, mysql_free_result, then mysql_close.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.MyDac
{
	[TUnitNameAttribute("Devart.MyDac.MySqlApiDirectUni")]
	public partial class TMySQLAPIDirect : TMySQLAPI, System.IDisposable
	{
		/// <summary>
		/// Error code raised by mysql_use_result and mysql_next_result when the session status is
		/// not the one they need; the message carries the numeric status.
		/// </summary>
		private const int CR_COMMANDS_OUT_OF_SYNC = 2014;

		/// <summary>
		/// Scratch copy of query text shared by every session that uses this API object; it only
		/// grows, to the largest length seen, and is touched only while FQueryBufferCS is held.
		/// </summary>
		protected internal byte[] FQueryBuffer;
		/// <summary>
		/// Serialises use of FQueryBuffer across threads; created in the constructor and freed once
		/// in Dispose.
		/// </summary>
		protected internal TCriticalSection FQueryBufferCS;
		/// <summary>
		/// Set by Dispose so a second call does not free the critical section again.
		/// </summary>
		protected internal bool Disposed_;

		public TMySQLAPIDirect()
			: base()
		{
			FQueryBufferCS = new TCriticalSection();
		}

		/// <summary>
		/// Frees only the critical section; sessions, result sets and statements are released
		/// through mysql_close, mysql_free_result and mysql_stmt_close.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FQueryBufferCS.Free();
				Disposed_ = true;
			}
		}

		public override uint mysql_num_fields(object pres)
		{
			if (pres == null)
				System.Diagnostics.Debug.Assert(false);
			uint Result;
			Result = (uint)(pres as TMySqlResultSet).FieldCount;
			return Result;
		}


		public override object mysql_fetch_field_direct(object pres, uint fieldnr)
		{
			System.Diagnostics.Debug.Assert(false);
			object Result = default(object);
			return Result;
		}


		/// <summary>
		/// Reads the field count the session kept from its last query result, not the count of an
		/// open result set; mysql_num_fields gives that.
		/// </summary>
		public override uint mysql_field_count(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			uint Result;
			Result = (uint)(pmysql as TMySqlSession).fieldCount;
			return Result;
		}


		/// <summary>
		/// Returns the value the session object holds, with no server round trip; mysql_next_result
		/// sets it to -1 before reading the next result.
		/// </summary>
		public override long mysql_affected_rows(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			long Result;
			Result = (pmysql as TMySqlSession).affectedRows;
			return Result;
		}


		public override long mysql_insert_id(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			long Result;
			Result = (pmysql as TMySqlSession).insertId;
			return Result;
		}


		/// <summary>
		/// errno and error are reset by each wrapper that clears them and filled only from a caught
		/// EMySqlException, so they describe the latest such call on this session.
		/// </summary>
		public override uint mysql_errno(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			uint Result;
			Result = (pmysql as TMySqlSession).errno;
			return Result;
		}


		public override AnsiString mysql_error(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			AnsiString Result;
			Result = (pmysql as TMySqlSession).error;
			return Result;
		}


		public override AnsiString mysql_info(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			AnsiString Result;
			Result = (pmysql as TMySqlSession).info;
			return Result;
		}


		public override uint mysql_thread_id(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			uint Result;
			Result = (uint)(pmysql as TMySqlSession).threadId;
			return Result;
		}


		/// <summary>
		/// Always throws NotSupportedException; the charset is set through mysql_options with
		/// MYSQL_SET_CHARSET_NAME instead.
		/// </summary>
		public override AnsiString mysql_character_set_name(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			throw new System.NotSupportedException();
		}


		/// <summary>
		/// Ignores the argument and returns a new TMySqlSession; that object is the handle passed
		/// to every later session call.
		/// </summary>
		public override object mysql_init(object pmysql)
		{
			object Result;
			Result = new TMySqlSession();
			return Result;
		}


		/// <summary>
		/// Only stores settings: it switches the protocol to SSL, encodes the five strings with
		/// Encoding.Default onto the session and returns 0 without contacting the server.
		/// </summary>
		public override int mysql_ssl_set(object pmysql, [In] string key, [In] string cert, [In] string ca, [In] string capath, [In] string cipher)
		{
			int Result = 0;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			TMySqlSession session;
			session = pmysql as TMySqlSession;
			session.protocolType = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_SSL;
			session.SSL_key = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(key) };
			session.SSL_cert = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(cert) };
			session.SSL_ca = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(ca) };
			session.SSL_capath = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(capath) };
			session.SSL_cipher = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(cipher) };
			return Result;
		}


		/// <summary>
		/// On success returns the same handle that was passed in; on EMySqlException returns null
		/// and leaves the code and message on the session for mysql_errno and mysql_error.
		/// </summary>
		public override object mysql_real_connect(object pmysql, string host, string user, string passwd, string db, uint port, string unix_socket, uint clientflag)
		{
			object Result;
			TMySqlSession session;
			EMySqlException e;
			Result = pmysql;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				session.Connect(new AnsiString { Data = System.Text.Encoding.Default.GetBytes(host) }, new AnsiString { Data = System.Text.Encoding.Default.GetBytes(user) }, new AnsiString { Data = System.Text.Encoding.Default.GetBytes(passwd) }, new AnsiString { Data = System.Text.Encoding.Default.GetBytes(db) }, port, unix_socket, clientflag);
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = null;
				(pmysql as TMySqlSession).errno = (uint)e.ErrorCode;
				(pmysql as TMySqlSession).error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// A null handle is ignored. Close errors are swallowed so that Free still runs.
		/// </summary>
		public override void mysql_close(object pmysql)
		{
			if (pmysql != null)
			{
				TMySqlSession session;
				session = pmysql as TMySqlSession;
				try
				{
					session.Close();
					// Detaching the open result set leaves its Session null, so a later
					// mysql_free_result skips FreeQuery on the closed session and only frees the
					// result set.
					if (session.ResultSet != null)
						(session.ResultSet as TMySqlResultSet).Session = null;
				}
				catch (EMySqlException)
				{
				}
				// Free sits in its own try so its EMySqlException is swallowed as well;
				// mysql_close never reports errors.
				try
				{
					session.Free();
				}
				catch (EMySqlException)
				{
				}
			}
		}


		/// <summary>
		/// Returns 0 on success or the exception's error code, which is also stored in errno.
		/// </summary>
		public override int mysql_select_db(object pmysql, [In] string db)
		{
			int Result;
			TMySqlSession session;
			EMySqlException e;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				session.SelectDb(new AnsiString { Data = System.Text.Encoding.Default.GetBytes(db) });
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Sends _length bytes of q as a query and reads the server's reply; returns 0 or the error
		/// code. q.Data must hold at least _length bytes.
		/// </summary>
		public override int mysql_real_query(object pmysql, [In] AnsiString q, uint _length)
		{
			int Result;
			TMySqlSession session;
			EMySqlException e;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				// The buffer is shared by all sessions of this API object, so two threads querying
				// at once would overwrite each other's text without this lock.
				FQueryBufferCS.Acquire();
				try
				{
					// Growth example: buffer of 100 bytes, _length 250, gives a new 250-byte array
					// with the old 100 bytes copied in, then overwritten by the new text. With
					// _length 50 the 100-byte buffer is reused and only its first 50 bytes are
					// sent.
					if (_length > (FQueryBuffer == null ? 0 : FQueryBuffer.Length))
					{
						byte[] FNewBuffer;
						FNewBuffer = new byte[(int)((uint)(_length < 0 ? 0 : (int)_length))];
						if ((_length > 0) && (FQueryBuffer != null))
						{
							int copyCount;
							if ((copyCount = FQueryBuffer.Length) > _length)
								copyCount = (int)_length;
							if (copyCount > 0)
								System.Array.Copy(FQueryBuffer, FNewBuffer, copyCount);
						}
						FQueryBuffer = FNewBuffer;
					}
					// The same _length is used as the count to copy and as the count to send, so
					// only that prefix of the bytes reaches the server.
					System.Array.Copy(q.Data, 0, FQueryBuffer, 0, (int)_length);
					session.SimpleCommand(TServerCommand.scQuery, FQueryBuffer, (int)_length, true);
				}
				finally
				{
					FQueryBufferCS.Release();
				}
				// The reply is read after the lock is released, so a slow result does not block
				// other sessions from sending queries.
				session.ReadQueryResult();
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Sends a process-kill command carrying the thread id as four little-endian bytes, for
		/// example pid 258 as 02 01 00 00; returns 0 or the error code.
		/// </summary>
		public override int mysql_kill(object pmysql, uint pid)
		{
			int Result;
			TMySqlSession session;
			EMySqlException e;
			byte[] b;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				b = new byte[4];
				WriteInt32LittleEndian(b, 0, (int)pid);
				session.SimpleCommand(TServerCommand.scProcessKill, b, 4, false);
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Returns 0 when the session's Ping succeeds, otherwise the error code, which is also
		/// stored on the session.
		/// </summary>
		public override int mysql_ping(object pmysql)
		{
			int Result;
			TMySqlSession session;
			EMySqlException e;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				session.Ping();
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Returns the server version the session already holds; null only if reading it raised
		/// EMySqlException.
		/// </summary>
		public override AnsiString mysql_get_server_info(object pmysql)
		{
			AnsiString Result;
			TMySqlSession session;
			EMySqlException e;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				Result = session.serverVersion;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = null;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Fixed client version text reported by this implementation; CheckMySQLLib stores it in
		/// FClientVer.
		/// </summary>
		public override AnsiString mysql_get_client_info()
		{
			AnsiString Result;
			Result = new AnsiString { Data = new byte[] { (byte)'7', (byte)'.', (byte)'0', (byte)'.', (byte)'0', (byte)' ', (byte)'D', (byte)'i', (byte)'r', (byte)'e', (byte)'c', (byte)'t' } };
			return Result;
		}


		/// <summary>
		/// Returns the session's stored host description, or null with errno set on
		/// EMySqlException.
		/// </summary>
		public override AnsiString mysql_get_host_info(object pmysql)
		{
			AnsiString Result;
			TMySqlSession session;
			EMySqlException e;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				Result = session.hostInfo;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = null;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Turns the pending query result into a streaming result set. Unlike the other session
		/// wrappers it does not reset errno and error first.
		/// </summary>
		public override object mysql_use_result(object pmysql)
		{
			object Result;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			EMySqlException e;
			TMySqlSession session = pmysql as TMySqlSession;
			try
			{
				// A query with no result columns yields null with no error; because fields is
				// cleared below, a second call for the same result also returns null.
				if ((session.fields == null ? 0 : session.fields.Length) == 0)
				{
					Result = null;
					return Result;
				}
				// The session must be in msGetResult, which reading a query result is expected to
				// leave it in; any other status raises the out-of-sync error and returns null.
				if (session.status != TMySqlStatus.msGetResult)
					throw new EMySqlException(CR_COMMANDS_OUT_OF_SYNC, new object[0], "mysql.status = " + SysUtils.IntToStr((byte)(session.status)));
				// create MySQLResultSet
				Result = new TMySqlResultSet(session);
				// The session keeps a link to the result set so mysql_close can detach it and
				// mysql_free_result can release the query.
				session.ResultSet = Result;

				// release mem of null exec
				session.fields = null;
				// change status for reading result
				session.status = TMySqlStatus.msUseResult;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = null;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Only four numeric options are applied; any other option is ignored and still returns 0.
		/// </summary>
		public override int mysql_options(object pmysql, TMySqlOption option, ref int arg)
		{
			int Result;
			TMySqlSession session;
			EMySqlException e;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				switch (option)
				{
					case TMySqlOption.MYSQL_OPT_PROTOCOL:
						// The protocol value is cut to its low byte before being cast to the
						// protocol enum.
						session.protocolType = (MYSQL_PROTOCOL_TYPE)(byte)arg;
						break;
					case TMySqlOption.MYSQL_OPT_NAMED_PIPE:
						session.protocolType = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_PIPE;
						break;
					case TMySqlOption.MYSQL_OPT_CONNECT_TIMEOUT:
						session._connectTimeout = arg;
						break;
					// Read and write timeouts share one commandTimeout, so whichever is set last
					// wins.
					case TMySqlOption.MYSQL_OPT_READ_TIMEOUT:
					case TMySqlOption.MYSQL_OPT_WRITE_TIMEOUT:
						session.commandTimeout = arg;
						break;
				}
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Only MYSQL_SET_CHARSET_NAME is stored, encoded with Encoding.Default; other string
		/// options are ignored and return 0.
		/// </summary>
		public override int mysql_options(object pmysql, TMySqlOption option, [In] string arg)
		{
			int Result;
			TMySqlSession session;
			EMySqlException e;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				if (option == TMySqlOption.MYSQL_SET_CHARSET_NAME)
					session.charset = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(arg) };
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Clears the result set and, while it is still attached to a session, frees the session's
		/// query state and detaches it before freeing the result set. Errors before Free are
		/// swallowed so Free still runs.
		/// </summary>
		public override void mysql_free_result(object pres)
		{
			if (pres == null)
				System.Diagnostics.Debug.Assert(false);
			TMySqlResultSet resultSet = pres as TMySqlResultSet;
			TMySqlSession session;
			// make result buffer ready to next SimpleCommand
			try
			{
				session = resultSet.Session;
				resultSet.Clear();
				if (session != null)
				{
					session.FreeQuery();
					session.ResultSet = null;
				}
			}
			catch (EMySqlException)
			{
			}
			resultSet.Free();
		}


		/// <summary>
		/// Returns the row binds for the next row, or null both at the end of data and on error;
		/// callers tell them apart by mysql_errno, which is 0 at end of data.
		/// </summary>
		public override object mysql_fetch_row(object pres)
		{
			object Result = default(object);
			if (pres == null)
				System.Diagnostics.Debug.Assert(false);
			TMySqlResultSet resultSet;
			resultSet = pres as TMySqlResultSet;
			if (resultSet.Session == null)
				System.Diagnostics.Debug.Assert(false);
			resultSet.Session.errno = 0;
			resultSet.Session.error = null;
			TMySqlBinds res;
			EMySqlException e;
			try
			{
				res = resultSet.Bind;
				if (resultSet.Read(ref res))
					Result = res;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = null;
				resultSet.Session.errno = (uint)e.ErrorCode;
				resultSet.Session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
				// при отлове ошибки так делаем
				if ((resultSet.Session.serverStatus & (int)TMySqlStatusFlag.SERVER_MORE_RESULTS_EXISTS) == 0)
					resultSet.Session.status = TMySqlStatus.msReady;
			}
			return Result;
		}


		public override object mysql_fetch_lengths(object pres)
		{
			System.Diagnostics.Debug.Assert(false);
			object Result = default(object);
			return Result;
		}


		public override int mysql_server_init(int argc, IntPtr argv, IntPtr groups)
		{
			System.Diagnostics.Debug.Assert(false);
			int Result = 0;
			return Result;
		}


		public override void mysql_server_end()
		{
			System.Diagnostics.Debug.Assert(false);
		}


		/// <summary>
		/// The statement keeps the session it was created from; no server call is made here.
		/// </summary>
		public override object mysql_stmt_init(object pmysql)
		{
			object Result;
			Result = new TMySqlStmt(pmysql as TMySqlSession);
			return Result;
		}


		/// <summary>
		/// Same shared-buffer path as mysql_real_query, but the text is first converted with
		/// StringToAnsi and Prepare runs entirely inside the lock; _length must not exceed the byte
		/// length of that converted text.
		/// </summary>
		public override int mysql_stmt_prepare(object pstmt, string q, uint _length)
		{
			int Result;
			TMySqlStmt statement;
			EMySqlException e;
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			statement = pstmt as TMySqlStmt;
			statement.errno = 0;
			statement.error = null;
			try
			{
				FQueryBufferCS.Acquire();
				try
				{
					if (_length > (FQueryBuffer == null ? 0 : FQueryBuffer.Length))
					{
						byte[] FNewBuffer;
						FNewBuffer = new byte[(int)((uint)(_length < 0 ? 0 : (int)_length))];
						if ((_length > 0) && (FQueryBuffer != null))
						{
							int copyCount;
							if ((copyCount = FQueryBuffer.Length) > _length)
								copyCount = (int)_length;
							if (copyCount > 0)
								System.Array.Copy(FQueryBuffer, FNewBuffer, copyCount);
						}
						FQueryBuffer = FNewBuffer;
					}
					System.Array.Copy(Elrevia.Delphi.Units.System.StringToAnsi(q), 0, FQueryBuffer, 0, (int)_length);
					statement.Prepare(FQueryBuffer, (int)_length);
				}
				finally
				{
					FQueryBufferCS.Release();
				}
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				statement.errno = (uint)e.ErrorCode;
				statement.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		public override uint mysql_stmt_param_count(object pstmt)
		{
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			uint Result;
			Result = (uint)(pstmt as TMySqlStmt).ParamCount;
			return Result;
		}


		public override uint mysql_stmt_field_count(object pstmt)
		{
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			uint Result;
			Result = (uint)(pstmt as TMySqlStmt).FieldCount;
			return Result;
		}


		/// <summary>
		/// Frees the statement and always returns 0; unlike other calls it has no null assert and
		/// sets no error.
		/// </summary>
		public override byte mysql_stmt_close(object pstmt)
		{
			(pstmt as TMySqlStmt).Free();
			byte Result;
			Result = 0;
			return Result;
		}


		public override byte mysql_stmt_free_result(object pstmt)
		{
			(pstmt as TMySqlStmt).FreeResult();
			byte Result;
			Result = 0;
			return Result;
		}


		/// <summary>
		/// Statement calls keep their own errno and error, separate from the session's.
		/// </summary>
		public override uint mysql_stmt_errno(object pstmt)
		{
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			uint Result;
			Result = (pstmt as TMySqlStmt).errno;
			return Result;
		}


		public override AnsiString mysql_stmt_error(object pstmt)
		{
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			AnsiString Result;
			Result = (pstmt as TMySqlStmt).error;
			return Result;
		}


		public override int mysql_stmt_fetch(object pstmt)
		{
			System.Diagnostics.Debug.Assert(false);
			int Result = 0;
			return Result;
		}


		public override int _mysql_stmt_fetch_column(object pstmt, ref MYSQL_BIND[] bnds, uint column, uint offset)
		{
			System.Diagnostics.Debug.Assert(false);
			int Result = 0;
			return Result;
		}


		public override byte mysql_stmt_send_long_data(object pstmt, uint param_number, string data, uint length)
		{
			System.Diagnostics.Debug.Assert(false);
			byte Result = 0;
			return Result;
		}


		/// <summary>
		/// Returns the statement's result object, whose ResultBind and GCHandleData are what
		/// _mysql_stmt_fetch_value_ptr reads.
		/// </summary>
		public override object mysql_stmt_result_metadata(object pstmt)
		{
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			object Result;
			Result = (pstmt as TMySqlStmt).Result;
			return Result;
		}


		public override object mysql_stmt_param_metadata(object pstmt)
		{
			System.Diagnostics.Debug.Assert(false);
			object Result = default(object);
			return Result;
		}


		public override long mysql_stmt_affected_rows(object pstmt)
		{
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			long Result;
			Result = (pstmt as TMySqlStmt).AffectedRows;
			return Result;
		}


		/// <summary>
		/// Returns 1 when the last server status had SERVER_MORE_RESULTS_EXISTS set, else 0.
		/// </summary>
		public override byte mysql_more_results(object pmysql)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			byte Result;
			TMySqlSession session;
			session = pmysql as TMySqlSession;
			if ((session.serverStatus & (int)TMySqlStatusFlag.SERVER_MORE_RESULTS_EXISTS) != 0)
				Result = 1;
			else
				Result = 0;
			return Result;
		}


		/// <summary>
		/// Requires status msReady; returns 0 after reading the next result, -1 when the server
		/// flagged no further results, or an error code.
		/// </summary>
		public override int mysql_next_result(object pmysql)
		{
			int Result;
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			TMySqlSession session;
			EMySqlException e;
			session = pmysql as TMySqlSession;
			session.errno = 0;
			session.error = null;
			try
			{
				if (session.status != TMySqlStatus.msReady)
					throw new EMySqlException(CR_COMMANDS_OUT_OF_SYNC, new object[0], "mysql.status = " + SysUtils.IntToStr((byte)(session.status)));
				session.affectedRows = -1;
				if ((session.serverStatus & (int)TMySqlStatusFlag.SERVER_MORE_RESULTS_EXISTS) != 0)
				{
					session.ReadQueryResult();
					Result = 0;
				}
				else
					Result = -1;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				session.errno = (uint)e.ErrorCode;
				session.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Resizes Lens to the result set's field count, then fills each entry from the current row
		/// binds. Example: Lens of 2 and 3 fields gives a new array of 3 with the old 2 copied,
		/// then all 3 overwritten; a negative count gives an empty array.
		/// </summary>
		public override void _mysql_fetch_lengths(object pres, ref int[] Lens)
		{
			if (pres == null)
				System.Diagnostics.Debug.Assert(false);
			int res;
			TMySqlResultSet resultSet;
			resultSet = pres as TMySqlResultSet;
			if ((Lens == null ? 0 : Lens.Length) != resultSet.FieldCount)
			{
				int[] newLens = new int[resultSet.FieldCount < 0 ? 0 : resultSet.FieldCount];
				if (Lens != null)
					System.Array.Copy(Lens, newLens, System.Math.Min(Lens.Length, newLens.Length));
				Lens = newLens;
			}
			for (res = 0; res <= resultSet.FieldCount - 1; res++)
			{
				Lens[res] = resultSet.Bind.Binds[res].Length;
			}
		}


		/// <summary>
		/// fieldnr indexes the row's binds directly and is not range-checked here.
		/// </summary>
		public override bool _mysql_fetch_value_is_null(object prow, uint fieldnr)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			TMySqlBind b = (prow as TMySqlBinds).Binds[(int)fieldnr];
			var Result = b.IsNull;
			return Result;
		}


		/// <summary>
		/// An Offset of 0 means the field has no bytes and gives IntPtr.Zero; otherwise the result
		/// is the pinned data's address plus Offset, valid only while that data stays pinned.
		/// </summary>
		public override IntPtr _mysql_fetch_value_ptr(object pres, object prow, uint fieldnr)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			if (pres == null)
				System.Diagnostics.Debug.Assert(false);
			int Offset;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			TMySqlResultSet resultSet;
			IntPtr Result = System.IntPtr.Zero;
			resultBind = prow as TMySqlBinds;
			bind = resultBind.Binds[(int)fieldnr];
			Offset = bind.Offset;
			if (Offset != 0)
			{
				resultSet = pres as TMySqlResultSet;
				Result = MemUtils.PtrOffset(MemUtils.GetAddrOfPinnedObject(resultSet.GCHandleData), Offset);
			}
			return Result;
		}


		/// <summary>
		/// Copies Len bytes from the row buffer at the field's Offset into Buff at Off; with Offset
		/// 0 or Len 0, Buff is left unchanged.
		/// </summary>
		public override void _mysql_fetch_value_to_buff(object prow, uint fieldnr, byte[] Buff, int Off, int Len)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			int Offset;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			resultBind = prow as TMySqlBinds;
			bind = resultBind.Binds[(int)fieldnr];
			Offset = bind.Offset;
			if ((Offset != 0) && (Len != 0))
			{
				System.Buffer.BlockCopy(resultBind.Buffer, Offset, Buff, Off, Len);
			}
		}


		/// <summary>
		/// Same as the array overload but copies into unmanaged memory at pBuff via Marshal.Copy.
		/// </summary>
		public override void _mysql_fetch_value_to_buff(object prow, uint fieldnr, IntPtr pBuff, int Len)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			int Offset;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			resultBind = prow as TMySqlBinds;
			bind = resultBind.Binds[(int)fieldnr];
			Offset = bind.Offset;
			if ((Offset != 0) && (Len != 0))
			{
				Marshal.Copy(resultBind.Buffer, Offset, pBuff, Len);
			}
		}


		/// <summary>
		/// Always writes a terminating zero at Off + Len, even when there is no data, so Buff needs
		/// Len + 1 bytes from Off. Example: Off 10, Len 5 copies into bytes 10 to 14 and writes 0
		/// at 15.
		/// </summary>
		public override void _mysql_fetch_value_to_str(object prow, uint fieldnr, byte[] Buff, int Off, int Len)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			int Offset;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			resultBind = prow as TMySqlBinds;
			bind = resultBind.Binds[(int)fieldnr];
			Offset = bind.Offset;
			if ((Offset == 0) || (Len == 0))
				Buff[Off + Len] = 0;
			else
			{
				System.Buffer.BlockCopy(resultBind.Buffer, Offset, Buff, Off, Len);
				Buff[Off + Len] = 0;
			}
		}


		/// <summary>
		/// Unlike the array overload, writes the terminating zero only when bytes were copied; with
		/// Offset 0 or Len 0 nothing at pBuff changes.
		/// </summary>
		public override void _mysql_fetch_value_to_str(object prow, uint fieldnr, IntPtr pBuff, int Len)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			int Offset;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			resultBind = prow as TMySqlBinds;
			bind = resultBind.Binds[(int)fieldnr];
			Offset = bind.Offset;
			if ((Offset != 0) && (Len != 0))
			{
				Marshal.Copy(resultBind.Buffer, Offset, pBuff, Len);
				Marshal.WriteByte(pBuff, Len, (byte)0);
			}
		}


		/// <summary>
		/// Copies nothing: returns the whole row buffer and sets Off to the field's start, so the
		/// caller reads the field in place.
		/// </summary>
		public override byte[] _mysql_fetch_value_arr(object prow, uint fieldnr, out int Off, int Len)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			byte[] Result;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			resultBind = prow as TMySqlBinds;
			bind = resultBind.Binds[(int)fieldnr];
			Result = resultBind.Buffer;
			Off = bind.Offset;
			return Result;
		}


		/// <summary>
		/// Builds a new AnsiString from the field's Length bytes at its Offset, decoded and
		/// re-encoded with Encoding.Default.
		/// </summary>
		public override AnsiString _mysql_fetch_value_str(object prow, uint fieldnr)
		{
			if (prow == null)
				System.Diagnostics.Debug.Assert(false);
			AnsiString Result;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			resultBind = prow as TMySqlBinds;
			bind = resultBind.Binds[(int)fieldnr];
			int Off = bind.Offset;
			int Len = bind.Length;
			Result = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(System.Text.Encoding.Default.GetString(resultBind.Buffer, Off, Len)) };
			return Result;
		}


		/// <summary>
		/// Copies one column's metadata from the result set into a TMYSQL_FIELD. An empty original
		/// name falls back to the column name.
		/// </summary>
		public override TMYSQL_FIELD _mysql_fetch_field_direct(object pres, uint fieldnr, [In] bool Unicode)
		{
			if (pres == null)
				System.Diagnostics.Debug.Assert(false);
			TMYSQL_FIELD Result = default(TMYSQL_FIELD);
			TMySqlResultSet resultSet;
			int extraSpace;
			TMySqlFieldInfo frec;
			resultSet = pres as TMySqlResultSet;
			if (fieldnr >= resultSet.FieldCount)
				System.Diagnostics.Debug.Assert(false);
			if (resultSet.Fields == null)
				System.Diagnostics.Debug.Assert(false);
			if (fieldnr >= (resultSet.Fields == null ? 0 : resultSet.Fields.Length))
				System.Diagnostics.Debug.Assert(false);
			frec = resultSet.Fields[(int)fieldnr];
			Result.Name = frec.Name;
			if (Elrevia.Delphi.Units.System.AnsiToString(frec.OrgName.Data).CompareTo("") != 0)
				Result.OrgName = frec.OrgName;
			else
				Result.OrgName = frec.Name;
			Result.Table = frec.Table;
			Result.OrgTable = frec.OrgTable;
			Result.Flags = (uint)frec.Flags;
			Result._type = frec._Type;
			Result.Decimals = (uint)frec.Scale;
			Result.CharsetNr = frec.CharsetNr;
			Result.LengthInBytes = CorrectFieldLen((uint)frec.Length);
			// For Unicode callers, a column with a table name on a session without protocol41
			// whose type is string-like has its length tripled; if CorrectFieldLen yields 20, 60
			// is reported.
			if (Unicode && (Elrevia.Delphi.Units.System.AnsiToString(Result.Table.Data).CompareTo("") != 0) && !resultSet.Session.protocol41)
				if ((frec._Type == TMySqlFieldType.MYSQL_TYPE_VAR_STRING) || (frec._Type == TMySqlFieldType.MYSQL_TYPE_STRING) || (frec._Type == TMySqlFieldType.MYSQL_TYPE_VARCHAR) || (frec._Type == TMySqlFieldType.MYSQL_TYPE_ENUM) || (frec._Type == TMySqlFieldType.MYSQL_TYPE_SET))
				{
					extraSpace = 3;
					Result.LengthInBytes = (uint)((int)Result.LengthInBytes * extraSpace);
				}
			return Result;
		}


		/// <summary>
		/// Runs the prepared statement with the given parameters; returns 0 or the error code,
		/// stored on the statement.
		/// </summary>
		public override int _mysql_stmt_execute(object pstmt, TParamDescs Params, [In] bool Unicode)
		{
			int Result;
			TMySqlStmt statement;
			EMySqlException e;
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			statement = pstmt as TMySqlStmt;
			statement.errno = 0;
			statement.error = null;
			try
			{
				statement.Execute(Params, Unicode);
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				statement.errno = (uint)e.ErrorCode;
				statement.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// Returns whatever statement.Fetch returns and hands back the row binds it produced; on
		/// EMySqlException row stays null and the code is returned.
		/// </summary>
		public override int _mysql_stmt_fetch(object pstmt, out object row)
		{
			int Result;
			TMySqlStmt statement;
			EMySqlException e;
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			statement = pstmt as TMySqlStmt;
			statement.errno = 0;
			statement.error = null;
			row = null;
			try
			{
				TMySqlBinds res = null;
				Result = statement.Fetch(ref res);
				row = res;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				Result = e.ErrorCode;
				statement.errno = (uint)e.ErrorCode;
				statement.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
				// при отлове ошибки так делаем
				if ((statement.Session.serverStatus & (int)TMySqlStatusFlag.SERVER_MORE_RESULTS_EXISTS) == 0)
					statement.Session.status = TMySqlStatus.msReady;
			}
			return Result;
		}


		/// <summary>
		/// Creates binds sized to the statement's field count and gives them to the statement; if
		/// binding throws, the new binds are freed before the exception goes on.
		/// </summary>
		public override byte _mysql_stmt_bind_result(object pstmt, [In] MYSQL_BIND[] bnds)
		{
			byte Result;
			TMySqlStmt statement;
			TMySqlBinds resultBind;
			EMySqlException e;
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			statement = pstmt as TMySqlStmt;
			statement.errno = 0;
			statement.error = null;
			resultBind = null;
			try
			{
				try
				{
					resultBind = new TMySqlBinds(statement.FieldCount);
					statement.BindResult(resultBind);
				}
				catch
				{
					resultBind.Free();
					throw;
				}
				Result = 0;
			}
			catch (EMySqlException ex)
			{
				e = ex;
				// The error code is cut to a byte here, so 2014 is returned as 222 while errno
				// keeps 2014.
				Result = (byte)e.ErrorCode;
				statement.errno = (uint)e.ErrorCode;
				statement.error = new AnsiString { Data = System.Text.Encoding.Default.GetBytes(e.Message) };
			}
			return Result;
		}


		/// <summary>
		/// prow is a row of binds here, not a statement; Lens is resized to its bind count, keeping
		/// the old prefix, then filled with each bind's Length.
		/// </summary>
		public override void _mysql_stmt_fetch_lengths(object prow, ref int[] Lens)
		{
			int cnt, I;
			TMySqlBinds resultBind;
			resultBind = prow as TMySqlBinds;
			cnt = resultBind.Binds == null ? 0 : resultBind.Binds.Length;
			if ((Lens == null ? 0 : Lens.Length) != cnt)
			{
				int[] newLens = new int[cnt];
				if (Lens != null)
					System.Array.Copy(Lens, newLens, System.Math.Min(Lens.Length, cnt));
				Lens = newLens;
			}
			for (I = 0; I <= cnt - 1; I++)
			{
				Lens[I] = resultBind.Binds[I].Length;
			}
		}


		/// <summary>
		/// Reads the statement's current result binds; an Offset of 0 gives IntPtr.Zero, otherwise
		/// the pinned data's address plus Offset.
		/// </summary>
		public override IntPtr _mysql_stmt_fetch_value_ptr(object pstmt, uint fieldnr)
		{
			if (pstmt == null)
				System.Diagnostics.Debug.Assert(false);
			int Offset;
			TMySqlStmt statement;
			TMySqlBinds resultBind;
			TMySqlBind bind;
			IntPtr Result = System.IntPtr.Zero;
			statement = pstmt as TMySqlStmt;
			resultBind = statement.Result.ResultBind;
			bind = resultBind.Binds[(int)fieldnr];
			Offset = bind.Offset;
			if (Offset != 0)
			{
				Result = MemUtils.PtrOffset(MemUtils.GetAddrOfPinnedObject(statement.Result.GCHandleData), Offset);
			}
			return Result;
		}


		/// <summary>
		/// Loads no library: marks the client as the direct kind and takes its version from
		/// mysql_get_client_info.
		/// </summary>
		public override void CheckMySQLLib()
		{
			FClientStructVer = TClientStructVer.cvDirect;
			FClientVer = System.Text.Encoding.Default.GetString(mysql_get_client_info().Data);
		}


		/// <summary>
		/// Not part of the overridden API; stores the handler on the session object.
		/// </summary>
		public void SetIOHandler(object pmysql, TCRIOHandler IOHandler)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			TMySqlSession session;
			session = pmysql as TMySqlSession;
			session.IOHandler = IOHandler;
		}


		/// <summary>
		/// Stores the HTTP options on the session object.
		/// </summary>
		public void SetHttpOptions(object pmysql, THttpOptions HttpOptions)
		{
			if (pmysql == null)
				System.Diagnostics.Debug.Assert(false);
			TMySqlSession session;
			session = pmysql as TMySqlSession;
			session.HttpOptions = HttpOptions;
		}

		/// <summary>
		/// Forces the class constructor of MySqlApiDirectUni to run before this type is first used.
		/// </summary>
		static TMySQLAPIDirect()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MySqlApiDirectUni).TypeHandle);
		}

		/// <summary>
		/// Writes val low byte first into buff at _pos to _pos + 3; 0x01020304 becomes 04 03 02 01.
		/// The last byte needs no mask because the cast keeps only the low 8 bits.
		/// </summary>
		private static void WriteInt32LittleEndian(byte[] buff, int _pos, int val)
		{
			buff[_pos] = (byte)(val & 0xff);
			buff[_pos + 1] = (byte)((val >> 0x08) & 0xff);
			buff[_pos + 2] = (byte)((val >> 0x10) & 0xff);
			buff[_pos + 3] = (byte)(val >> 0x18);
		}
	}
}
