/*
 * Manages one PostgreSQL connection on top of a wire-protocol object (version 2.0 or 3.0) that it
 * creates in Connect, frees in Disconnect, or borrows from another connection in AssignConnect.
 * After the protocol connects, Connect runs setup queries through one shared command and record
 * sets: client encoding, integer_datetimes, bytea_output and search_path. Server errors and
 * notices pass through DecodeError before reaching DoError or the user handlers. Two extra lazily
 * created connections copy this one's settings: a reference-counted fetch connection that holds an
 * open transaction while in use, and an auxiliary connection.
 */
namespace Devart.PgDac {
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Devart.Dac;
	using Devart.Dac.Units;

	[TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
	public partial class TPgSQLConnection : TCRConnection
	{
		#region Properties

		internal string FDatabase;
		internal int FPort;
		internal TProtocolVersion FProtocolVersion;
		internal int FConnectionTimeout;
		internal string FApplicationName;

		internal TSSLMode FSSL_Mode;
		internal string FSSL_CACert;  
		internal string FSSL_Cert; 
		internal string FSSL_Key; 
		internal string FSSL_CipherList; 

		internal bool FUseUnicode;
		internal string FCharset;
		internal string FSchema;
		internal string FCachedSchema;
		internal bool FEnablePgTimeStamps;
		internal bool FIntervalAsString;   
		internal bool FEnableGeometrics;
		internal bool FEnableComposites;

		internal TPgSQLProtocol FProtocol;
		internal TPgSQLCommand FCommand;   
		internal TPgSQLTypes FTypes;
		internal TPgSQLConnection FFetchConnection;
		internal TPgSQLConnection FAuxConnection;
		internal TPgSQLNotificationsHandler FNotificationsHandler;
		internal bool FInTransaction;
		internal bool FIntegerDateTimes;
		internal bool FByteaOutputAsHex;

		internal int FFetchConCount;

		internal TPgProtocolNoticeEvent FOnNotice;
		internal TPgSQLNotificationEvent FOnNotification;

		/// <summary>
		/// Accessors are synchronized on the instance, so reads and writes of the handler field
		/// from different threads are serialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TPgProtocolNoticeEvent get_OnNotice()
		{
			TPgProtocolNoticeEvent _result;
			_result = FOnNotice;
			return _result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnNotice(TPgProtocolNoticeEvent Value)
		{
			FOnNotice = Value;
		}

		[BrowsableAttribute(false)]
		public event TPgProtocolNoticeEvent OnNotice
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnNotice(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnNotice() == value) set_OnNotice(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TPgSQLNotificationEvent get_OnNotification()
		{
			TPgSQLNotificationEvent _result;
			_result = FOnNotification;
			return _result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnNotification(TPgSQLNotificationEvent Value)
		{
			FOnNotification = Value;
		}

		[BrowsableAttribute(false)]
		public event TPgSQLNotificationEvent OnNotification
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnNotification(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnNotification() == value) set_OnNotification(null); }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Forces the PgClassesUni unit's static constructor to run before any connection is used.
		/// </summary>
		static TPgSQLConnection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgClassesUni).TypeHandle);
		}

		public TPgSQLConnection()
		{
			// Protocol 3.0 is the default; Connect uses this value to choose the protocol factory.
			FProtocolVersion  = TProtocolVersion.pv30;
			FTypes = new TPgSQLTypes(this);
		}

		public override void Dispose()
		{   
			// The Disposed_ guard makes repeated calls do nothing. Disconnect runs first so the
			// protocol is closed before the owned command, types, helper connections and
			// notification handler are freed.
			if(!Disposed_)
			{
				Disconnect();

				FCommand?.Free();
				FTypes.Free();
				FFetchConnection?.Free();
				FAuxConnection?.Free();
				FNotificationsHandler?.Free();

				base.Dispose();

				Disposed_ = true;
			}
		}

		public override TCRCommand.CommandFactory GetCommandClass()
		{
			TCRCommand.CommandFactory _result = TPgSQLCommand.CommandFactory.Instance;
			return _result;
		}

		public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			TCRTransaction.CrTransactionClassRef _result = TPgSQLTransaction.PgSQLTransactionFactory.Instance;
			return _result;
		}

		public override bool GetProp(int Prop, ref object Value)
		{
			bool _result = true;

			// Only these property ids are answered here; any other id goes to the base class,
			// whose result is returned.
			switch (Prop)
			{
				case 38:
					Value = FDatabase;
					break;
				case 1001:
					Value = FSchema;
					break;
				case 1002:
					Value = FUseUnicode;
					break;
				case 1017:
					Value = FProtocolVersion;
					break;
				case 1005:
					Value = FEnablePgTimeStamps;
					break;
				case 1006:
					Value = FIntervalAsString;
					break;
				case 1007:
					Value = FEnableGeometrics;
					break;
				case 1008:
					Value = FEnableComposites;
					break;
				default:
					_result = base.GetProp(Prop, ref Value);
					break;
			}

			return _result;
		}

		public override bool CheckIsValid()
		{
			bool _result;
			// Once a connection is marked invalid it stays invalid; a valid one is checked with a
			// live ping, and any exception from the ping marks it invalid.
			if (!FIsValid)
			  _result = false;
			else
			{
				try
				{
					FProtocol.Ping(true);
				}

				catch (Exception)
				{
					FIsValid = false;
				}

				_result = FIsValid;
			}

			return _result;
		}

		public override void ReturnToPool()
		{
			base.ReturnToPool();

			// Clearing the handlers keeps a pooled connection from calling the previous user's
			// handlers.
			FOnNotice = null;
			FOnNotification = null;
		}

		public override void Connect(String ConnectString)
		{   
			// Calling Connect on a connected instance does nothing.
			if (!FConnected)
			{
				try
				{
					switch (FProtocolVersion)
					{
						case TProtocolVersion.pv20:
							ConnectProtocol(this, TPgSQLProtocol20.PgSQLProtocol20Factory.Instance, false);
							break;
						case TProtocolVersion.pv30:
							ConnectProtocol(this, TPgSQLProtocol30.PgSQLProtocol30Factory.Instance, false);
							break;
						default:
							Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 4013);
							break;
					}

					// FConnected must be set before the setup steps below, because they run
					// commands and SetCurrentSchema throws when the connection is closed.
					FConnected = true;
					FNativeConnection = true;

					// Protocol notices and notifications are routed through DoOnNotice and
					// DoOnNotification, which decode them before the user handlers see them.
					FProtocol.set_OnNotice(DoOnNotice);
					FProtocol.set_OnNotification(DoOnNotification);

					// Encoding is set before other queries so later text is exchanged in the
					// chosen encoding; the two version-dependent probes follow.
					SetClientEncoding();
					GetIntegerDateTimes();
					GetByteaOutput();

					if (!string.IsNullOrEmpty(FSchema))
					  SetCurrentSchema(FSchema);

					base.Connect(ConnectString);
				}

				catch (EFailOver)
				{
				}

				catch (Exception)
				{
					// Any other failure tears down what was opened; an error from that cleanup is
					// ignored so the original exception is rethrown.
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
		}

		public override void Disconnect()
		{
			if (FConnected)
			{
				// The cached schema is cleared so the next GetCachedSchema call recomputes it
				// after a reconnect.
				FCachedSchema  = "";
				FConnected = false;

				// The protocol is closed and freed only when this connection created it; one
				// borrowed through AssignConnect stays with its owner. FProtocol is freed and
				// nulled even if the protocol's Disconnect throws.
				if (FNativeConnection)
				{
					try
					{
						FProtocol.Disconnect();
					}

					finally
					{
						FProtocol.Free();
						FProtocol = null;
					}
				}
				// Helper connections are disconnected but kept, so PrepareFetchConnection and
				// CheckAuxConnection can reconnect them later.
				if (FFetchConnection != null)
				  FFetchConnection.Disconnect();
				if (FAuxConnection != null)
				  FAuxConnection.Disconnect();
			}

		}

		/// <summary>
		/// Copies connection settings only, without opening anything; the live protocol is shared
		/// separately by AssignConnect.
		/// </summary>
		public override void Assign(TCRConnection Source)
		{
			TPgSQLConnection Src;

			base.Assign(Source);

			Src = Source as TPgSQLConnection;

			FDatabase = Src.FDatabase;
			FPort = Src.FPort;
			FProtocolVersion = Src.FProtocolVersion;
			FConnectionTimeout = Src.FConnectionTimeout;

			FSSL_Mode = Src.FSSL_Mode;
			FSSL_CACert = Src.FSSL_CACert;
			FSSL_Cert = Src.FSSL_Cert;
			FSSL_Key = Src.FSSL_Key;
			FSSL_CipherList = Src.FSSL_CipherList;

			FUseUnicode = Src.FUseUnicode;
			FCharset = Src.FCharset;
			FSchema = Src.FSchema;
			FEnablePgTimeStamps = Src.FEnablePgTimeStamps;
			FIntervalAsString = Src.FIntervalAsString;
			FEnableGeometrics = Src.FEnableGeometrics;
			FEnableComposites = Src.FEnableComposites;
		}

		public override void AssignConnect(TCRConnection Source)
		{
			TPgSQLConnection Src;

			// Assigning a connection to itself does nothing; otherwise the current link is dropped
			// first, and a null Source just leaves this connection disconnected.
			if (!object.Equals(Source, this))
			{
				Disconnect();

				if (Source != null)
				{
					Src = Source as TPgSQLConnection;
					Assign(Src);
					// The source's protocol is shared, not copied; FNativeConnection = false below
					// keeps Disconnect from freeing the source's protocol.
					FProtocol = Src.FProtocol;
					FInternalTransaction.AssignConnect(Src.FInternalTransaction);

					FConnected = true;
					FNativeConnection = false;
				}

			}
		}

		public override String GetServerVersion()
		{
			String _result;

			_result = Elrevia.Delphi.Units.System.AnsiBytesToString(FProtocol.ServerVersion.Data);

			return _result;
		}

		public override String GetServerVersionFull()
		{
			String _result;

			_result = Elrevia.Delphi.Units.System.AnsiBytesToString(FProtocol.ServerVersionFull.Data);

			return _result;
		}

		/// <summary>
		/// Returns a fixed client version string.
		/// </summary>
		public override String GetClientVersion()
		{
			String _result = "8.0 Direct";

			return _result;
		}

		public int GetMajorServerVersion()
		{
			int _result;

			// Returns 0 when not connected, so version checks then fail for any major version
			// above 0.
			if (GetConnected())
			  _result = FProtocol.MajorServerVersion;
			else
			  _result = 0;

			return _result;
		}

		public int GetMinorServerVersion()
		{
			int _result;

			if (GetConnected())
			  _result = FProtocol.MinorServerVersion;
			else
			  _result = 0;

			return _result;
		}

		public bool VersionIsEqualOrHigher(int MajorVer, int MinorVer)
		{
			bool _result;

			// Worked examples: server 8.4 with (8, 1) gives 8 >= 8 and 4 >= 1, so true; server 9.0
			// with (8, 1) is true because the major differs; server 8.0 with (8, 1) is false.
			_result = (GetMajorServerVersion() >= MajorVer) && ((GetMajorServerVersion() != MajorVer) || (GetMinorServerVersion() >= MinorVer));

			return _result;
		}

		public int GetProcessID()
		{
			int _result;

			if (FProtocol == null)
			  Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 4150);

			_result = FProtocol.GetBackendPID();

			return _result;
		}

		public TProtocolVersion GetProtocolVersion()
		{
			TProtocolVersion _result;

			_result = FProtocolVersion;

			return _result;
		}

		public TPgSQLProtocol GetProtocol()
		{
			TPgSQLProtocol _result;

			_result = FProtocol;

			return _result;
		}

		public TPgSQLTypes GetTypes()
		{
			TPgSQLTypes _result;

			_result = FTypes;

			return _result;
		}

		public string GetCurrentSchema()
		{
			TPgSQLCommand LCommand;
			string _result;

			// Asks the server each time, running SELECT CURRENT_SCHEMA() on the shared command and
			// reading the value through an output parameter.
			if (!FConnected)
			  throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));

			LCommand = GetCommand();
			LCommand.SQL = "SELECT CURRENT_SCHEMA()";
			LCommand.AddParam().SetParamType(TParamDirection.pdOutput);
			LCommand.Execute(1);

			_result = Convert.ToString(LCommand.Params[0].Value);
			return _result;
		}

		public void SetCurrentSchema(String Value)
		{
			if (!FConnected)
			  throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));

			// An empty value resets search_path to public; otherwise schema names are quoted when
			// needed, and that quoted form is what FSchema keeps.
			if (string.IsNullOrEmpty(Value))
			  Value = "public";
			else
			  Value = Devart.PgDac.Units.PgClassesUni.PgSQLInfo.QuoteSchemasIfNeed(Value);

			ExecCommand("SET search_path TO " + Value);
			FSchema = Value;
			// The cache is cleared so GetCachedSchema next returns the new FSchema.
			FCachedSchema  = "";
		}

		public string GetCachedSchema()
		{
			string _result;
			// The schema is computed lazily: FSchema wins, otherwise the server is queried. If the
			// server returns an empty string, the query runs again on the next call.
			if (string.IsNullOrEmpty(FCachedSchema))
			{
				if (!string.IsNullOrEmpty(FSchema))
				  FCachedSchema  = FSchema;
				else
				  FCachedSchema  = GetCurrentSchema();
			}

			_result = FCachedSchema;
			return _result;
		}

		public bool GetInTransaction()
		{
			bool _result;

			_result = FInTransaction;

			return _result;
		}

		public TPgSQLNotificationsHandler GetNotificationsHandler()
		{
			TPgSQLNotificationsHandler _result;

			// Created on first request and freed in Dispose.
			if (FNotificationsHandler == null)
			  FNotificationsHandler = new TPgSQLNotificationsHandler(this);

			_result = FNotificationsHandler;

			return _result;
		}

		public override bool CanChangeDatabase()
		{
			bool _result = false;

			return _result;
		}

		/// <summary>
		/// Returns a new command bound to this connection, with property 1009 set; the caller owns
		/// it.
		/// </summary>
		public TPgSQLCommand CreateCommand()
		{
			TPgSQLCommand _result;

			_result = new TPgSQLCommand();
			_result.SetConnection(this);
			_result.SetProp(1009, true);

			return _result;
		}

		public TPgSQLCommand GetCommand()
		{
			TPgSQLCommand _result;

			// One command is created lazily and reused by ExecCommand and GetCurrentSchema, so
			// each call replaces the SQL of the previous one.
			if (FCommand == null)
			  FCommand = CreateCommand();

			_result = FCommand;

			return _result;
		}

		public void ExecCommand(String SQL)
		{
			TPgSQLCommand LCommand;

			LCommand = GetCommand();

			LCommand.SetSQL(SQL);

			LCommand.Execute(1);
		}

		public void BreakExec()
		{
			// Asks the server to cancel the running statement; does nothing when no protocol
			// exists.
			if (FProtocol != null)
			  FProtocol.RequestCancel();
		}

		private static void ConnectProtocol(TPgSQLConnection Self, TPgSQLProtocol.ProtocolClassRef ProtocolClass, bool SuppressError)
		{
			Exception E;

			// A static method with an explicit Self parameter. FProtocol is assigned before
			// connecting so a failure can free it, and it is nulled, so a failed attempt never
			// leaves a half-open protocol.
			Self.FProtocol = ProtocolClass.CreateInstance() as TPgSQLProtocol;

			try
			{
				// SSL options must be set before Connect, which opens the socket.
				Self.FProtocol.SetSSLOptions((_TSSLMode)Self.FSSL_Mode, Self.FIOHandler, Self.FSSL_CACert, Self.FSSL_Cert, Self.FSSL_Key, Self.FSSL_CipherList);

				int Port = Self.FPort;
				// Port 0 means unset and falls back to 5432, the standard PostgreSQL port.
				if (Port == 0)
				  Port = 5432;

				// Database, user, password and application name go out as UTF-8 bytes, while the
				// server name is converted with StringToAnsiBytes.
				AnsiString Database = CRFunctions.Utf8Encode(Self.FDatabase);
				AnsiString IpUsername = CRFunctions.Utf8Encode(Self.FUsername);
				AnsiString IpPassword = CRFunctions.Utf8Encode(Self.FPassword);
				AnsiString ApplicationName = CRFunctions.Utf8Encode(Self.FApplicationName);

				AnsiString Server = new AnsiString();
				Server.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(Self.FServer);

				Self.FProtocol.Connect(Server, Port, Self.FConnectionTimeout, Database, IpUsername, IpPassword, ApplicationName);
			}

			catch (Exception E1)
			{
				E = E1;
				Self.FProtocol.Free();
				Self.FProtocol = null;

				// PostgreSQL errors are decoded and reported through ProcessInternalException
				// unless SuppressError is set, in which case the method returns with FProtocol
				// null; Connect always passes false. Other exceptions are rethrown unchanged.
				if (E is EPgError)
				{
					if (!SuppressError)
					  Self.ProcessInternalException(E as EPgError, Self.Component);
				}

				else
				  throw;
			}

		}

		internal void ProcessInternalException(EPgError E, object Component)
		{
			EPgError DecodedError;
			bool Fail;

			DecodedError = DecodeError(E);
			DecodedError.Component = Component;

			try
			{
				E = DecodedError;
				Fail = true;
				// DoError can set Fail to false to mark the error handled. When Fail stays true,
				// DecodedError is nulled so the finally block does not free the object that is
				// about to be thrown.
				DoError(E, ref Fail);
				if (Fail)
				  DecodedError = null;
			}

			finally
			{
				DecodedError?.Free();
			}

			if (Fail)
			  throw E;

			// Reached only when the error was handled; the decoded copy has already been freed and
			// the operation is stopped with SysUtils.Abort.
			SysUtils.Abort();
		}

		/// <summary>
		/// Reference-counted: each call must be matched by ReleaseFetchConnection. The helper
		/// connection copies this one's settings, connects if needed, and starts its internal
		/// transaction only on the first acquire. Example: two prepares leave the count at 2 with
		/// one transaction, and the second release rolls it back.
		/// </summary>
		internal void PrepareFetchConnection()
		{
			if (FFetchConnection == null)
			  FFetchConnection = new TPgSQLConnection();

			if (!FFetchConnection.FConnected)
			{
				FFetchConnection.Assign(this);
				FFetchConnection.Connect("");
			}

			FFetchConCount++;
			if (FFetchConCount == 1)
			{
				FFetchConnection.GetInternalTransaction().StartTransaction();
			}
		}

		internal void ReleaseFetchConnection()
		{
			FFetchConCount--;
			if (FFetchConCount == 0)
			{
				// The transaction is rolled back, never committed, when the last user releases the
				// fetch connection.
				FFetchConnection.GetInternalTransaction().Rollback();
			}
		}

		/// <summary>
		/// Like PrepareFetchConnection but with no counting or transaction: it only makes sure a
		/// connected helper with the same settings exists.
		/// </summary>
		internal void CheckAuxConnection()
		{
			if (FAuxConnection == null)
			  FAuxConnection = new TPgSQLConnection();

			if (!FAuxConnection.FConnected)
			{
				FAuxConnection.Assign(this);
				FAuxConnection.Connect("");
			}

		}

		internal void SetClientEncoding()
		{
			String SetCmd;

			SetCmd = "";

			AnsiString ParameterName = new AnsiString();
			ParameterName.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes("client_encoding");
			// Reads the encoding the server reports for this session, upper-cased, so a SET is
			// sent only when the wanted encoding differs.
			AnsiString ClientEncoding = FProtocol.GetServerParameter(ParameterName);
			string Cur = MemUtils.AnsiUpperCase(Elrevia.Delphi.Units.System.AnsiBytesToString(ClientEncoding.Data));

			if (FUseUnicode)
			{
				// With Unicode on, servers 8.1 and later get UTF8 and older ones UNICODE;
				// otherwise FCharset is compared case-insensitively and its single quotes are
				// doubled for the SQL literal.
				if (VersionIsEqualOrHigher(8, 1))
				{
					if (Cur != "UTF8")
					  SetCmd = "SET client_encoding='UTF8'";
				}

				else
				  if (Cur != "UNICODE")
				SetCmd = "SET client_encoding='UNICODE'";
			}

			else
			  if (!string.IsNullOrEmpty(FCharset) && (MemUtils.AnsiUpperCase(FCharset) != Cur))
			SetCmd = $"SET client_encoding='{FCharset.Replace("'", "''")}'";

			if (SetCmd != "")
			  ExecCommand(SetCmd);
		}

		internal void GetIntegerDateTimes()
		{
			TPgSQLRecordSet RecordSet;
			nint Buffer = default;
			object Value = null;

			// Servers before 8.0 are treated as using non-integer datetimes without asking.
			if (!VersionIsEqualOrHigher(8, 0))
			  FIntegerDateTimes = false;
			else
			{
				// Reads the setting through a record set with property 1009 set; the record buffer
				// and the record set are each freed in finally blocks. An empty result is treated
				// as off.
				RecordSet = new TPgSQLRecordSet();

				try
				{
					RecordSet.SetConnection(this);
					RecordSet.SetProp(1009, true);
					RecordSet.SetSQL("show integer_datetimes");
					RecordSet.Open();
					RecordSet.AllocRecBuf(ref Buffer);

					try
					{
						RecordSet.GetNextRecord(Buffer);
						if (RecordSet.Eof)
						  FIntegerDateTimes = false;
						else
						{
							RecordSet.GetFieldAsVariant(1, Buffer, ref Value);
							FIntegerDateTimes = SysUtils.AnsiLowerCase(Variants.VarToStr(Value)) == "on";
						}

					}

					finally
					{
						RecordSet.FreeRecBuf(Buffer);
					}

					RecordSet.Close();
				}

				finally
				{
					RecordSet.Free();
				}

			}

		}

		internal void GetByteaOutput()
		{
			TPgSQLRecordSet RecordSet;
			nint Buffer = default;
			object Value = null;

			// Servers before 9.0 are treated as not using hex bytea output; newer ones are asked,
			// and only the value hex sets the flag.
			if (!VersionIsEqualOrHigher(9, 0))
			  FByteaOutputAsHex = false;
			else
			{
				RecordSet = new TPgSQLRecordSet();

				try
				{
					RecordSet.SetConnection(this);
					RecordSet.SetProp(1009, true);
					RecordSet.SetSQL("show bytea_output");
					RecordSet.Open();
					RecordSet.AllocRecBuf(ref Buffer);

					try
					{
						RecordSet.GetNextRecord(Buffer);
						if (RecordSet.Eof)
						  FByteaOutputAsHex = false;
						else
						{
							RecordSet.GetFieldAsVariant(1, Buffer, ref Value);
							FByteaOutputAsHex = SysUtils.AnsiLowerCase(Variants.VarToStr(Value)) == "hex";
						}

					}

					finally
					{
						RecordSet.FreeRecBuf(Buffer);
					}

					RecordSet.Close();
				}

				finally
				{
					RecordSet.Free();
				}

			}

		}

		internal EPgError DecodeError(EPgError E)
		{
			EPgError _result;

			string Message;
			string DetailMsg;
			string Hint;
			string CallStack;
			string FileName;
			string ProcedureName;

			// With Unicode on, each text field arrives as UTF-8 bytes held in a string, so it is
			// turned back into bytes and decoded. Severity, code, position and line number are
			// copied unchanged, and the caller owns the returned error.
			if (FUseUnicode)
			{
				AnsiString Raw = new AnsiString();
				Raw.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(E.Message);
				Message = CRFunctions.Utf8Decode(Raw);
				Raw.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(E.DetailMsg);
				DetailMsg = CRFunctions.Utf8Decode(Raw);
				Raw.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(E.Hint);
				Hint = CRFunctions.Utf8Decode(Raw);
				Raw.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(E.CallStack);
				CallStack = CRFunctions.Utf8Decode(Raw);
				Raw.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(E.FileName);
				FileName = CRFunctions.Utf8Decode(Raw);
				Raw.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(E.ProcedureName);
				ProcedureName = CRFunctions.Utf8Decode(Raw);
			}

			else
			{
				Message = E.Message;
				DetailMsg = E.DetailMsg;
				Hint = E.Hint;
				CallStack = E.CallStack;
				FileName = E.FileName;
				ProcedureName = E.ProcedureName;
			}

			_result = new EPgError(E.Severity, E.ErrorCode, Message, DetailMsg, Hint, CallStack, FileName, ProcedureName, E.Position, E.LineNumber);

			return _result;
		}

		internal void DoOnNotice(TPgErrors Errors)
		{
			int I;
			TPgErrors Errors1;

			// Without a handler nothing is decoded. The decoded list is freed as soon as the
			// handler returns, so handlers must not keep it.
			if (FOnNotice != null)
			{
				Errors1 = new TPgErrors();

				try
				{
					for (I = 0; I < Errors.Count; I++)
					  Errors1.Add(DecodeError(Errors[I]));

					FOnNotice(Errors1);
				}

				finally
				{
					Errors1.Free();
				}

			}

		}

		internal void DoOnNotification(AnsiString Name, int PID, AnsiString Message)
		{
			string Name1;
			string Message1;

			if (FOnNotification != null)
			{
				// Channel name and payload are UTF-8 decoded when Unicode is on, otherwise
				// converted with AnsiBytesToString; nothing is done without a handler.
				if (FUseUnicode)
				{
					Name1 = CRFunctions.Utf8Decode(Name);
					Message1 = CRFunctions.Utf8Decode(Message);

					FOnNotification(Name1, PID, Message1);
				}

				else
				  FOnNotification(Elrevia.Delphi.Units.System.AnsiBytesToString(Name.Data), PID, Elrevia.Delphi.Units.System.AnsiBytesToString(Message.Data));
			}

		}
		#endregion

		#region Obsolete
		/// <summary>
		/// Both properties only pass through to the base class values.
		/// </summary>
		protected internal bool EnableBCD
		{
			get { bool _result = base.EnableBCD; return _result; }
			set { base.EnableBCD = value; }
		}

		protected internal bool EnableFMTBCD
		{
			get { bool _result = base.EnableFMTBCD; return _result; }
			set { base.EnableFMTBCD = value; }
		}
		#endregion
	}
}
