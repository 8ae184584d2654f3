/*
 * Manages one MySQL client connection on top of the shared connection base class: it picks a
 * client API (embedded library, direct protocol or native client), applies connect options, opens
 * the session and then tunes it. Connect runs mysql_init, ApplyConnectOptions and
 * mysql_real_connect, reads the server version, then calls TryToApplyUseUnicode and
 * CheckNoBackslashEscapesMode, which both need that version and an open session. FMySQLAPI and the
 * FMySQL handle are the state every call shares, and the Check overloads turn failed results into
 * EMyError routed through the OnError handler. SetProp and GetProp map numeric property ids onto
 * the fields, and AssignConnect lets a second object borrow an open handle without owning it.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Devart.MyDac
{
	[TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLConnection : TCRConnection
	{
		/// <summary>
		/// Client API that every call goes through; the constructor starts with the direct one and
		/// SetMySQLAPI replaces it when the Embedded or Direct setting changes.
		/// </summary>
		protected internal TMySQLAPI FMySQLAPI;
		/// <summary>
		/// Session handle returned by mysql_init; null while disconnected, and Disconnect resets
		/// it.
		/// </summary>
		protected internal object FMySQL;
		protected internal string FDatabase;
		protected internal Int32 FPort;
		protected internal Boolean FCompress;
		protected internal Boolean FUseUnicode;
		protected internal string FCharset;
		protected internal Int32 FConnectionTimeout;
		protected internal TMyProtocol FProtocol;
		protected internal Boolean FOptimizedBigInt;
		protected internal Boolean FNullForZeroDelphiDate;
		protected internal Boolean FEmbedded;
		protected internal Boolean FDirect;
		protected internal Boolean FCheckPrecision;
		protected internal Boolean FCheckBackslashes;
		/// <summary>
		/// Result of CheckNoBackslashEscapesMode: true unless FCheckBackslashes is set and the
		/// session sql_mode contains NO_BACKSLASH_ESCAPES; GetProp reports it as id 1036.
		/// </summary>
		protected internal Boolean FNeedBackslashes;
		/// <summary>
		/// When set, DoError skips the base error handling and calls OnError directly.
		/// </summary>
		protected internal Boolean FAdditional;
		/// <summary>
		/// Holds name=value lines of embedded-server options; SetEmbParamsStr fills it and Connect
		/// hands it to the embedded API.
		/// </summary>
		protected internal TStringList FEmbParams;
		protected internal string FSSL_Cipher, FSSL_CA;
		protected internal string FSSL_Key, FSSL_Cert;
		/// <summary>
		/// Raw server version text; the three numbers below are decoded from it after connecting.
		/// </summary>
		protected internal string FServerVer;
		protected internal Int32 FServerPrimaryVer, FServerMinorVer, FServerReleaseVer;
		protected internal TGetMySQLConnection FGetMySQLConnection;
		protected internal TReturnMySQLConnection FReturnMySQLConnection;
		
		/// <summary>
		/// True when the loaded client library reports struct version cv410, cv411 or zero; this
		/// decides whether a protocol option and an extra connect flag are used.
		/// </summary>
		protected internal Boolean GetIsClient41()
		{
			Boolean Result;
			if (!((FMySQLAPI != null)))
				DelphiSystem.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2304);
			{
				Result = !(FMySQLAPI.ClientStructVer != TClientStructVer.cv410 && 
					FMySQLAPI.ClientStructVer != TClientStructVer.cv411 && 
					FMySQLAPI.ClientStructVer != 0);
			}
			return Result;
		}

		/// <summary>
		/// Uses the decoded server version, so it is meaningful only after Connect: 4.1 or 5.0
		/// gives true, 4.0 gives false.
		/// </summary>
		protected internal Boolean GetIsServer41()
		{
			Boolean Result;
			if (!((FMySQLAPI != null)))
				DelphiSystem.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2315);
			{
				Result = FServerPrimaryVer >= 5 || FServerPrimaryVer == 4 && FServerMinorVer >= 1;
			}
			return Result;
		}

		/// <summary>
		/// Stores the name and, only on an open connection with a non-empty value, switches the
		/// live session with mysql_select_db; on a closed connection the name is used at the next
		/// connect. Setting the same name again does nothing.
		/// </summary>
		protected internal void SetDatabase(string Value)
		{
			if (!(FDatabase == Value))
			{
				FDatabase = Value;
				if (FConnected && !string.IsNullOrEmpty(Value))
					Check(FMySQLAPI.mysql_select_db(FMySQL, DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(FDatabase))
					), Component);
			}
		}

		/// <summary>
		/// Runs one statement through a temporary command bound to this connection, using the
		/// connect timeout as its command timeout; the command is freed even if execution throws.
		/// </summary>
		protected internal void ExecStatement(string SQL)
		{
			TMySQLCommand cmd = new TMySQLCommand();
			try
			{
				cmd.SetConnection(this);
				cmd.Component = Component;
				cmd.SetSQL(SQL);
				cmd.FCommandTimeout = FConnectionTimeout;
				cmd.Execute(1);
			}
			finally
			{
				cmd.Free();
			}
		}

		/// <summary>
		/// Needs the server version from Connect. Servers before 4.1 lose the Unicode setting;
		/// otherwise Unicode wins over an explicit charset. Example: charset O'x becomes SET NAMES
		/// 'O''x', and any backslash in it is doubled.
		/// </summary>
		protected internal void TryToApplyUseUnicode()
		{
			if (FServerPrimaryVer < 4 || 
				(FServerPrimaryVer == 4 && FServerMinorVer == 0))
			{
				FUseUnicode = false;
				return;
			}
			if (FUseUnicode)
			{
				ExecStatement("SET NAMES utf8");
				return;
			}
			if (!string.IsNullOrEmpty(FCharset))
			{
				ExecStatement("SET NAMES '" + FCharset.Replace("\\", "\\\\").Replace("'", "''") + "'");
				return;
			}
		}

		private static string GetSessionSqlMode(TMySQLConnection Self)
		{
			string Result = null;
			TMySQLRecordset tempRS = new TMySQLRecordset();
			try
			{
				tempRS.FCommand.FConnection = Self;
				tempRS.FCommand.SQL = "SELECT @@session.sql_mode";
				tempRS.SetProp(27, false);
				tempRS.SetProp(25, true);
				tempRS.SetProp(22, true);
				tempRS.Open();
				if (tempRS.RecordCount == 0)
					return Result;
				// Starts at zero so the finally block frees the buffer only when AllocRecBuf has
				// set it.
				IntPtr bookmark = IntPtr.Zero;
				tempRS.AllocRecBuf(ref bookmark);
				try
				{
					tempRS.GetNextRecord(bookmark);
					if (!tempRS.GetNull((UInt16)1, bookmark))
					{
						object temp = null;
						tempRS.GetFieldAsVariant(1, bookmark, ref temp);
						Result = (string)(temp);
					}
				}
				finally
				{
					if (bookmark != IntPtr.Zero)
						tempRS.FreeRecBuf(bookmark);
				}
			}
			finally
			{
				tempRS.Free();
			}
			return Result;
		}

		/// <summary>
		/// With checking off, backslash escaping is assumed. Example: sql_mode
		/// STRICT_TRANS_TABLES,NO_BACKSLASH_ESCAPES gives a Pos above zero, so FNeedBackslashes
		/// becomes false; a null mode leaves it true.
		/// </summary>
		protected internal void CheckNoBackslashEscapesMode()
		{
			if (FCheckBackslashes)
				FNeedBackslashes = DelphiSystem.Pos("NO_BACKSLASH_ESCAPES", SysUtils.UpperCase(GetSessionSqlMode(this))) <= 0;
			else
				FNeedBackslashes = true;
		}

		/// <summary>
		/// In Additional mode the handler gets local reconnect, retry and cause values that are
		/// dropped afterwards, so only its Fail result has an effect.
		/// </summary>
		protected internal override void DoError(Exception E, ref Boolean Fail)
		{
			if (!FAdditional)
			{
				base.DoError(E, ref Fail);
			}
			else
			{
				Boolean Reconnect = false;
				Boolean Retry = false;
				TConnLostCause Cause = default(TConnLostCause);
				if (get_OnError() != null)
					get_OnError()(E, ref Fail, ref Reconnect, ref Retry, 0, ref Cause);
			}
		}

		/// <summary>
		/// Embedded takes priority over Direct; with both off the native client API is used.
		/// </summary>
		protected internal void SetMySQLAPI()
		{
			if (FEmbedded)
				FMySQLAPI = MySqlApiUni.MyAPIEmbedded;
			else if (FDirect)
				FMySQLAPI = MySqlApiDirectUni.MyAPIDirect;
			else
				FMySQLAPI = MySqlApiUni.MyAPIClient;
		}

		/// <summary>
		/// Trims the text, loads it as lines, then normalizes the path options listed below.
		/// </summary>
		protected internal void SetEmbParamsStr(string EmbParams)
		{
			FEmbParams.Text = SysUtils.Trim(EmbParams);
			ApplyEmbParamPath(this, "--basedir");
			ApplyEmbParamPath(this, "--datadir");
			ApplyEmbParamPath(this, "--character-sets-dir");
			ApplyEmbParamPath(this, "--tmpdir");
			ApplyEmbParamPath(this, "--log-bin");
			ApplyEmbParamPath(this, "--log-bin-index");
		}

		/// <summary>
		/// Drops one leading slash or backslash, prefixes a relative --basedir with the project
		/// output directory, and turns backslashes into slashes. Example: --datadir=\data\db
		/// becomes data/db; --basedir=.\bin with output directory out becomes out/./bin.
		/// </summary>
		private static void ApplyEmbParamPath(TMySQLConnection Self, string ParamName)
		{
			string Value = Self.FEmbParams.get_Values(ParamName);
			if (!string.IsNullOrEmpty(Value))
			{
				if (Value[0] == '/' || Value[0] == '\\')
					Value = Value.Substring(1);
				if (Value.Length > 0 && Value[0] == '.' && ParamName == "--basedir" && 
					!string.IsNullOrEmpty(MyClassesUni.CurrentProjectOutputDir))
					Value = SysUtils.IncludeTrailingBackslash(MyClassesUni.CurrentProjectOutputDir) + Value;
				Value = SysUtils.StringReplace(Value, "\\", "/", TReplaceFlags.rfReplaceAll);
				Self.FEmbParams.set_Values(ParamName, Value);
			}
		}

		/// <summary>
		/// Pass-through to the base setting.
		/// </summary>
		protected internal new Boolean EnableBCD
		{
			get
			{
				Boolean Result;
				Result = base.EnableBCD;
				return Result;
			}
			set
			{
				base.EnableBCD = value;
			}
		}

		protected internal new Boolean EnableFMTBCD
		{
			get
			{
				Boolean Result;
				Result = base.EnableFMTBCD;
				return Result;
			}
			set
			{
				base.EnableFMTBCD = value;
			}
		}

		/// <summary>
		/// Defaults: direct API, 15-second connect timeout, no sql_mode check, and backslash
		/// escaping assumed.
		/// </summary>
		public TMySQLConnection()
		{
			FConnectionTimeout = 15;
			FMySQL = null;
			FDirect = true;
			FMySQLAPI = MySqlApiDirectUni.MyAPIDirect;
			FProtocol = TMyProtocol.mpDefault;
			FEmbParams = new TStringList();
			FCheckBackslashes = false;
			FNeedBackslashes = true;
		}

		/// <summary>
		/// Guarded by Disposed_ so a second call does not free FEmbParams again.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FEmbParams.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override TCRCommand.CommandFactory GetCommandClass()
		{
			var Result = TMySQLCommand.CommandFactory.Instance;
			return Result;
		}

		public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			var Result = TMySQLTransaction.TransactionFactory.Instance;
			return Result;
		}

		/// <summary>
		/// Copies settings only, not the handle or the connected state; Source is cast to
		/// TMySQLConnection and its fields are read directly.
		/// </summary>
		public override void Assign(TCRConnection Source)
		{
			base.Assign(Source);
			TMySQLConnection src = Source is TMySQLConnection ? (TMySQLConnection)(Source) : null;
			FConnectionTimeout = src.FConnectionTimeout;
			FDatabase = src.FDatabase;
			FPort = src.FPort;
			FCompress = src.FCompress;
			FUseUnicode = src.FUseUnicode;
			FCharset = src.FCharset;
			FProtocol = src.FProtocol;
			FMySQLAPI = src.FMySQLAPI;
			FDirect = src.FDirect;
			FEmbedded = src.FEmbedded;
			FOptimizedBigInt = src.FOptimizedBigInt;
			FNullForZeroDelphiDate = src.FNullForZeroDelphiDate;
			FCheckPrecision = src.FCheckPrecision;
		}

		/// <summary>
		/// Borrows the source's open handle: after copying settings it shares FMySQL and the
		/// transaction, marks itself connected and clears FNativeConnection, so Disconnect here
		/// drops the handle without closing it. Passing null just disconnects.
		/// </summary>
		public override void AssignConnect(TCRConnection Source)
		{
			if (Source == this)
				return;
			Disconnect();
			if (Source != null)
			{
				TMySQLConnection src = Source is TMySQLConnection ? (TMySQLConnection)(Source) : null;
				Assign(src);
				FMySQL = src.FMySQL;
				FInternalTransaction.AssignConnect(src.FInternalTransaction);
				FConnected = true;
				FNativeConnection = false;
			}
		}

		/// <summary>
		/// For calls that return a handle or pointer: null means failure.
		/// </summary>
		public virtual void Check(Object Status, Object Component)
		{
			if (Status == null)
				MySQLError(Component);
		}

		/// <summary>
		/// For calls that return a status code: any nonzero value means failure.
		/// </summary>
		public virtual void Check(Int32 Status, Object Component)
		{
			if (Status != 0)
				MySQLError(Component);
		}
		
		/// <summary>
		/// For calls with no useful return value: asks the handle for its last error number.
		/// </summary>
		public virtual void Check(Object Component)
		{
			if (FMySQLAPI.mysql_errno(FMySQL) != 0)
				MySQLError(Component);
		}

		/// <summary>
		/// Builds EMyError from the handle's error number and text, decoding the text as UTF-8 when
		/// Unicode is on. OnError may clear Result; the error then ends the operation through Abort
		/// instead of a throw, and the finally block frees E because it was not thrown.
		/// </summary>
		public void MySQLError(Object Component)
		{
			EMyError E;
			Boolean Result = false;
			uint ErrorCode;
			Elrevia.Delphi.AnsiString MessageA;
			string Message;
			ErrorCode = FMySQLAPI.mysql_errno(FMySQL);
			MessageA = FMySQLAPI.mysql_error(FMySQL);
			if (FUseUnicode)
				Message = CRFunctions.Utf8Decode(MessageA);
			else
				Message = DelphiSystem.AnsiToString(MessageA.Data);
			E = new EMyError((int)ErrorCode, Message);
			try
			{
				E.Component = Component;
				Result = true;
				if (get_OnError() != null)
					DoError(E, ref Result);
				if (Result)
					throw E;
				SysUtils.Abort();
			}
			finally
			{
				if (!Result)
					E.Free();
			}
		}
		
		/// <summary>
		/// Same pattern as the Check overloads, but the error is read from the prepared-statement
		/// handle.
		/// </summary>
		public virtual void CheckStmt(Object stmt, Int32 Status, Object Component)
		{
			if (Status != 0)
				MySQLStmtError(stmt, Component);
		}

		/// <summary>
		/// Follows MySQLError, but takes the error number and message from the statement handle.
		/// </summary>
		public void MySQLStmtError(Object stmt, Object Component)
		{
			EMyError E;
			uint ErrorCode;
			Elrevia.Delphi.AnsiString MessageA;
			string Message;
			Boolean Result;
			ErrorCode = FMySQLAPI.mysql_stmt_errno(stmt);
			MessageA = FMySQLAPI.mysql_stmt_error(stmt);
			if (FUseUnicode)
				Message = CRFunctions.Utf8Decode(MessageA);
			else
				Message = DelphiSystem.AnsiToString(MessageA.Data);
			E = new EMyError((int)ErrorCode, Message);
			E.Component = Component;
			Result = true;
			if (get_OnError() != null)
				DoError(E, ref Result);
			if (Result)
				throw E;
			SysUtils.Abort();
		}

		/// <summary>
		/// Runs between mysql_init and mysql_real_connect. Sets the timeout, utf8 as charset when
		/// Unicode is on or the charset is utf8 in any letter case, the IO handler for the direct
		/// API, and the transport options for FProtocol; Obj.Utf8CharsetUsed then tells Connect how
		/// to encode the credentials.
		/// </summary>
		private static void ApplyConnectOptions(ref Utf8MemoryState Obj, TMySQLConnection Self)
		{
			Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_OPT_CONNECT_TIMEOUT, ref Self.FConnectionTimeout
				), Self.Component);
			Obj.Utf8CharsetUsed = Self.FUseUnicode || SysUtils.LowerCase(Self.FCharset) == "utf8";
			if (Obj.Utf8CharsetUsed)
				Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_SET_CHARSET_NAME, "utf8"), Self.Component);
			if ((Self.FMySQLAPI is TMySQLAPIDirect))
				((TMySQLAPIDirect)(Self.FMySQLAPI)).SetIOHandler(Self.FMySQL, Self.FIOHandler);
			// SSL file paths are passed to mysql_ssl_set with forward slashes.
			if (Self.FProtocol == TMyProtocol.mpSSL)
			{
				Self.FSSL_Key = SysUtils.StringReplace(Self.FSSL_Key, "\\", "/", TReplaceFlags.rfReplaceAll);
				Self.FSSL_Cert = SysUtils.StringReplace(Self.FSSL_Cert, "\\", "/", TReplaceFlags.rfReplaceAll);
				Self.FSSL_CA = SysUtils.StringReplace(Self.FSSL_CA, "\\", "/", TReplaceFlags.rfReplaceAll);
				Self.FMySQLAPI.mysql_ssl_set(Self.FMySQL, DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(Self.FSSL_Key)), DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(Self.FSSL_Cert)), DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(Self.FSSL_CA)), null, DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(Self.FSSL_Cipher)));
			}
			else if (Self.FProtocol == TMyProtocol.mpHttp)
			{
				// HTTP tunnelling is available only through the direct API.
				if (!((Self.FMySQLAPI is TMySQLAPIDirect)))
					Db.DatabaseError("Wrong protocol", null);
				((TMySQLAPIDirect)(Self.FMySQLAPI)).SetHttpOptions(Self.FMySQL, Self.HttpOptions);
			}
			else if (Self.FProtocol != TMyProtocol.mpDefault)
			{
				MYSQL_PROTOCOL_TYPE Value;
				int IntValue;
				// A 4.1 client takes an explicit protocol option; an older client only gets the
				// named-pipe option, and other protocols fall back to its default.
				if (Self.IsClient41)
				{
					Value = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_DEFAULT;
					switch (Self.FProtocol)
					{
						case TMyProtocol.mpTCP:
							Value = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_TCP;
							break;
						case TMyProtocol.mpPipe:
							Value = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_PIPE;
							break;
						case TMyProtocol.mpSocket:
							Value = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_SOCKET;
							break;
						case TMyProtocol.mpMemory:
							Value = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_MEMORY;
							break;
						default:
							Db.DatabaseError("Wrong protocol", null);
							break;
					}
					IntValue = (int)Value;
					Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_OPT_PROTOCOL, ref IntValue), Self.Component);
					if (Self.FProtocol == TMyProtocol.mpMemory)
					{
						// For shared memory FServer may hold host,name, and the text after the
						// first comma becomes the memory base name. Example: srv,mem gives Pos 4,
						// and Substring(4) yields mem.
						int i = DelphiSystem.Pos(",", Self.FServer);
						if (i > 0)
						{
							Obj.MemoryName.Data = DelphiSystem.StringToAnsi(Self.FServer.Substring(i));
							Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_SHARED_MEMORY_BASE_NAME, DelphiSystem.AnsiToString(Obj.MemoryName.Data)), Self.Component);
						}
					}
				}
				else if (Self.FProtocol == TMyProtocol.mpPipe)
				{
					IntValue = 0;
					Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_OPT_NAMED_PIPE, ref IntValue), Self.Component);
				}
			}
		}

		/// <summary>
		/// Does nothing when already connected.
		/// </summary>
		public override void Connect(string ConnectString)
		{
			Utf8MemoryState Obj = default(Utf8MemoryState);
			if (FConnected)
				return;
			FServerVer = "";
			FServerPrimaryVer = 0;
			FServerMinorVer = 0;
			// Embedded options must be in place before CheckMySQLLib loads the library.
			if ((FMySQLAPI is TMySQLAPIEmbedded))
				((TMySQLAPIEmbedded)(FMySQLAPI)).Params = FEmbParams;
			FMySQLAPI.CheckMySQLLib();
			// A failover exception ends Connect without cleanup or rethrow; any other exception
			// disconnects and propagates.
			try
			{
				// A leftover handle is released first, so mysql_init starts from null.
				if (FMySQL != null)
					Disconnect();
				{
					if (!(FMySQL == null))
						DelphiSystem.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2012);
					FMySQL = FMySQLAPI.mysql_init(FMySQL);
					Check(FMySQL, Component);
					ApplyConnectOptions(ref Obj, this);
					// Starting flag value; 65536 is added for a 4.1 client and 32 when compression
					// is on, e.g. 2 + 65536 + 32 = 65570 with both.
					uint Flags = 2;
					if (IsClient41)
					{
						Flags = Flags + 65536;
					}
					if (FCompress)
					{
						Flags = Flags + 32;
					}
					string ServerA;
					// An empty server means localhost. With host,name only the host is passed: Pos
					// counts from 1, so Substring(0, p - 1) takes the text before the comma, e.g.
					// srv,mem gives srv.
					if (string.IsNullOrEmpty(FServer))
						ServerA = "localhost" + '\0';
					else
					{
						int p = DelphiSystem.Pos(",", FServer);
						if (p > 0)
						{
							string Host = FServer.Substring(0, p - 1);
							ServerA = DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(Host));
						}
						else
							ServerA = DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(FServer));
					}
					string UsernameA, PasswordA;
					// Credentials are sent as UTF-8 when ApplyConnectOptions requested the utf8
					// charset, and converted to ANSI otherwise.
					if (Obj.Utf8CharsetUsed)
					{
						UsernameA = DelphiSystem.AnsiToString(CRFunctions.Utf8Encode(FUsername).Data);
						PasswordA = DelphiSystem.AnsiToString(CRFunctions.Utf8Encode(FPassword).Data);
					}
					else
					{
						UsernameA = DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(FUsername));
						PasswordA = DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(FPassword));
					}
					Check(FMySQLAPI.mysql_real_connect(FMySQL, ServerA, UsernameA, PasswordA, DelphiSystem.AnsiToString(DelphiSystem.StringToAnsi(FDatabase)), (uint)FPort, null, Flags), Component);
					// Marked connected and native before the version is read, since the steps
					// after it run statements on this session.
					FConnected = true;
					FNativeConnection = true;
					base.Connect(ConnectString);
					FServerVer = DelphiSystem.AnsiToString(FMySQLAPI.mysql_get_server_info(FMySQL).Data);
					MyCallUni.DecodeVersion(FServerVer, out FServerPrimaryVer, out FServerMinorVer, out FServerReleaseVer);
					// These two run last because they rely on the decoded version and issue
					// queries on the new session.
					TryToApplyUseUnicode();
					CheckNoBackslashEscapesMode();
				}
			}
			catch (EFailOver)
			{
			}
			catch (Exception)
			{
				// The half-open handle is closed; errors from that cleanup are swallowed so the
				// original exception is the one rethrown.
				try
				{
					Disconnect();
				}
				catch (Exception)
				{
				}
				throw;
			}
		}

		/// <summary>
		/// Closes the handle only when FNativeConnection is set, which Connect sets and
		/// AssignConnect clears; a borrowed handle is just dropped.
		/// </summary>
		public override void Disconnect()
		{
			if (FMySQL != null && FNativeConnection)
				FMySQLAPI.mysql_close(FMySQL);
			FMySQL = null;
			FConnected = false;
		}

		/// <summary>
		/// Settings take effect at the next connect, except the database, which an open
		/// connection switches to at once. Embedded and Direct choose the API.
		/// </summary>
		public override Boolean SetProp(Int32 Prop, [Variant] object Value)
		{
			Boolean Result = true;
			// Ids not handled here fall through to the base class, whose result is returned.
			switch (Prop)
			{
				// Applied at once to an open session through SetDatabase.
				case 38:
					SetDatabase(Convert.ToString(Value));
					break;
				case 1001:
					FConnectionTimeout = Convert.ToInt32(Value);
					break;
				case 39:
					FPort = Convert.ToInt32(Value);
					break;
				case 1007:
					FCompress = Convert.ToBoolean(Value);
					break;
				case 1009:
					FCharset = Convert.ToString(Value);
					break;
				case 1011:
					FProtocol = (TMyProtocol)Convert.ToInt32(Value);
					break;
				case 1018:
					FUseUnicode = Convert.ToBoolean(Value);
					break;
				case 1019:
					// Parsed and normalized immediately by SetEmbParamsStr.
					SetEmbParamsStr(Convert.ToString(Value));
					break;
				case 1020:
					FSSL_Cipher = Convert.ToString(Value);
					break;
				case 1021:
					FSSL_CA = Convert.ToString(Value);
					break;
				case 1022:
					FSSL_Key = Convert.ToString(Value);
					break;
				case 1023:
					FSSL_Cert = Convert.ToString(Value);
					break;
				case 1030:
					FEmbedded = Convert.ToBoolean(Value);
					SetMySQLAPI();
					break;
				case 1031:
					FDirect = Convert.ToBoolean(Value);
					SetMySQLAPI();
					break;
				case 1032:
					FCheckPrecision = Convert.ToBoolean(Value);
					break;
				case 1033:
					FOptimizedBigInt = Convert.ToBoolean(Value);
					break;
				case 1035:
					FCheckBackslashes = Convert.ToBoolean(Value);
					break;
				case 1041:
					FNullForZeroDelphiDate = Convert.ToBoolean(Value);
					break;
				default:
					Result = base.SetProp(Prop, Value);
					break;
			}
			return Result;
		}

		public override Boolean GetProp(Int32 Prop, [Variant] ref object Value)
		{
			Boolean Result = true;
			// Id 49 reads the last insert id from the live handle and id 1036 reports the computed
			// backslash need; SetProp sets neither.
			switch (Prop)
			{
				case 38:
					Value = FDatabase;
					break;
				case 1001:
					Value = FConnectionTimeout;
					break;
				case 39:
					Value = FPort;
					break;
				case 49:
					Value = FMySQLAPI.mysql_insert_id(FMySQL);
					break;
				case 1007:
					Value = FCompress;
					break;
				case 1009:
					Value = FCharset;
					break;
				case 1018:
					Value = FUseUnicode;
					break;
				case 1035:
					Value = FCheckBackslashes;
					break;
				case 1036:
					Value = FNeedBackslashes;
					break;
				default:
					Result = base.GetProp(Prop, ref Value);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Valid only when an API and a handle exist and the server answers mysql_ping with zero;
		/// the result is also stored in FIsValid.
		/// </summary>
		public override Boolean CheckIsValid()
		{
			FIsValid = FMySQLAPI != null && 
				FMySQL != null && 
				FMySQLAPI.mysql_ping(FMySQL) == 0 && 
				FMySQLAPI.mysql_ping(FMySQL) == 0;
			Boolean Result = FIsValid;
			return Result;
		}
		
		/// <summary>
		/// Built from the decoded parts, e.g. 5, 7 and 30 give 5.7.30; before the first connect it
		/// gives 0.0.0.
		/// </summary>
		public override string GetServerVersion()
		{
			string Result = SysUtils.IntToStr(FServerPrimaryVer) + "." + 
				SysUtils.IntToStr(FServerMinorVer) + "." + 
				SysUtils.IntToStr(FServerReleaseVer);
			return Result;
		}

		/// <summary>
		/// Raw text as the server reported it, unlike the decoded form above.
		/// </summary>
		public override string GetServerVersionFull()
		{
			string Result = FServerVer;
			return Result;
		}

		/// <summary>
		/// Loads the client library if needed, passing embedded options first as Connect does, so
		/// it also works before connecting.
		/// </summary>
		public override string GetClientVersion()
		{
			string Result;
			if (FMySQLAPI.LoadedMySQLLib())
				Result = FMySQLAPI.ClientVer;
			else
			{
				if ((FMySQLAPI is TMySQLAPIEmbedded))
					((TMySQLAPIEmbedded)(FMySQLAPI)).Params = FEmbParams;
				FMySQLAPI.CheckMySQLLib();
				Result = FMySQLAPI.ClientVer;
			}
			return Result;
		}

		/// <summary>
		/// Server-side thread id of this session, read through the MySQLAPI property.
		/// </summary>
		public UInt32 GetThreadId()
		{
			UInt32 Result;
			if (!((FMySQLAPI != null)))
				DelphiSystem.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2333);
			Result = MySQLAPI.mysql_thread_id(FMySQL);
			return Result;
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public Boolean IsClient41 { get { var Result = GetIsClient41(); return Result; }  }
		[System.ComponentModel.BrowsableAttribute(false)]
		public Boolean IsServer41 { get { var Result = GetIsServer41(); return Result; }  }
		[System.ComponentModel.BrowsableAttribute(false)]
		public Int32 ServerPrimaryVer { get { var Result = FServerPrimaryVer; return Result; }  }
		[System.ComponentModel.BrowsableAttribute(false)]
		public Int32 ServerMinorVer { get { var Result = FServerMinorVer; return Result; }  }
		[System.ComponentModel.BrowsableAttribute(false)]
		public Int32 ServerReleaseVer { get { var Result = FServerReleaseVer; return Result; }  }
		[System.ComponentModel.BrowsableAttribute(false)]
		public TMySQLAPI MySQLAPI { get { var Result = FMySQLAPI; return Result; }  }
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public object MySQL { get { var Result = FMySQL; return Result; }  }
		/// <summary>
		/// Single-handler storage: adding replaces any earlier handler, and removing clears it only
		/// when the same delegate is given.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TGetMySQLConnection get_GetMySQLConnection()
		{
			var Result = FGetMySQLConnection; return Result;}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_GetMySQLConnection(TGetMySQLConnection Value)
		{
			FGetMySQLConnection = Value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TGetMySQLConnection GetMySQLConnection
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)] add
			{
				set_GetMySQLConnection(value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)] remove
			{
				if ((object)get_GetMySQLConnection() == (object)value)
					set_GetMySQLConnection(null);
			}
		}
		/// <summary>
		/// Same single-handler storage as GetMySQLConnection.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TReturnMySQLConnection get_ReturnMySQLConnection()
		{
			var Result = FReturnMySQLConnection; return Result;}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_ReturnMySQLConnection(TReturnMySQLConnection Value)
		{
			FReturnMySQLConnection = Value;
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public event TReturnMySQLConnection ReturnMySQLConnection
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)] add
			{
				set_ReturnMySQLConnection(value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)] remove
			{
				if ((object)get_ReturnMySQLConnection() == (object)value)
					set_ReturnMySQLConnection(null);
			}
		}
		/// <summary>
		/// Switches DoError to calling OnError directly.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public Boolean Additional
		{
			get
			{
				var Result = FAdditional; return Result;
			}
			set
			{ FAdditional = value; }
		}
		/// <summary>
		/// Exposes the base class FReconnected flag.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public Boolean Reconnected
		{
			get
			{
				var Result = FReconnected; return Result;
			}
			set
			{ FReconnected = value; }
		}
	}
}
