/*
 * Wraps one Oracle Call Interface session for the data-access layer. It chooses a call style: the
 * older LDA/HDA logon path (OCI73) or the handle-based path (OCI80). It opens and closes sessions
 * of three connection types (direct, OCI session pool, MTS), and it keeps per-session state such
 * as NLS settings, charset id, server version, schema and maximum string size, which later calls
 * read lazily. Connect first runs SetupConnection, which brings the process-wide OCI environment
 * in line with this connection under a lock and counts it in ActiveConnectionsCount; Disconnect
 * and each failure path take that count back. Internal statements share the one command from
 * GetCommand, and every native status passes through Check into OraError, which raises, aborts or
 * reports an info message. Settings arrive as numeric property ids through SetProp and GetProp.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Odac
{
	[TUnitNameAttribute("Devart.Odac.OraClassesUni")]
	public partial class TOCIConnection : Devart.Dac.TCRConnection
	{
		/// <summary>
		/// When true, Busy, BusyWait and Release lock and unlock the hBusy mutex, and an OCI73
		/// logon also turns on the library-wide thread-safety flag.
		/// </summary>
		internal bool FThreadSafety;
		/// <summary>
		/// Cached result of GetMaxStringSize. Zero means it has not been worked out yet; Disconnect
		/// and any change of char length through SetProp set it back to zero.
		/// </summary>
		internal ushort FMaxStringSize;
		/// <summary>
		/// Call style used for connection-level calls. None means SetupConnection will take the
		/// library default when it connects.
		/// </summary>
		internal TOCICallStyle FOCICallStyle;
		/// <summary>
		/// Call style that commands use. It is copied from FOCICallStyle when the connection is set
		/// up. A direct session against a server below version 8000 lowers it to OCI73 when the
		/// library supports OCI73.
		/// </summary>
		internal TOCICallStyle FOCICallStyleCommand;
		/// <summary>
		/// Positive error number left by the latest OraError call; SetLastError can overwrite it.
		/// </summary>
		internal int FLastError;
		internal TConnectMode FConnectMode;
		internal bool FEnableIntegers;
		internal bool FEnableLargeint;
		internal bool FEnableNumbers;
		internal bool FEnableWideOraClob;
		/// <summary>
		/// Sent as an attribute of the server handle during a direct session, but only when the
		/// library supports OCI73 and no proxy is used.
		/// </summary>
		internal string FInternalName;
		/// <summary>
		/// Created on first use by GetCommand and reused for every internal statement; Dispose
		/// frees it.
		/// </summary>
		internal TOCICommand FCommand;
		/// <summary>
		/// FOracleVersionFull holds the raw version banner, FOracleVersionSt the dotted number
		/// taken from it, and FOracleVersion the numeric form. SetupConnection and Disconnect clear
		/// all three so they are read again from the next server.
		/// </summary>
		internal string FOracleVersionSt;
		internal string FOracleVersionFull;
		internal ushort FOracleVersion;
		/// <summary>
		/// When set, a direct session borrows this connection's server handle and authenticates
		/// through its session instead of attaching to the server itself.
		/// </summary>
		internal TOCIConnection FProxyConnection;
		/// <summary>
		/// Passed to ObjectTypes.ClearTypes when a native direct session is closed.
		/// </summary>
		internal bool FDisconnectMode;
		/// <summary>
		/// Written to the service context only when the library supports OCI80 alone.
		/// </summary>
		internal int FConnectionTimeout;
		/// <summary>
		/// Set from the connect string for pooled sessions and passed to OCISessionGet as the pool
		/// name.
		/// </summary>
		internal string FOCIPoolName;
		/// <summary>
		/// FStatementCache gates the cache flags at logon and SetStatementCacheSize;
		/// FStatementCacheSize is the size applied after connecting and on each change while
		/// connected.
		/// </summary>
		internal bool FStatementCache;
		internal int FStatementCacheSize;
		internal string FHomeName;
		/// <summary>
		/// Must agree with whether the shared library was set up for OCI80 only. SetupEnvironment
		/// reinitialises the library when it does not; SetupConnection raises instead while other
		/// connections are active.
		/// </summary>
		internal bool FDirect;
		/// <summary>
		/// Whether the environment handle is Unicode. It decides how every string is marshalled to
		/// and from native calls.
		/// </summary>
		internal bool FUnicodeEnv;
		/// <summary>
		/// Chooses which Init*Session method Connect calls and how Disconnect releases the session;
		/// it may change only while disconnected.
		/// </summary>
		internal TConnectionType FConnectionType;
		/// <summary>
		/// Applied before logon as a session attribute with a 9000+ client library, otherwise
		/// afterwards through SetClientIdentifier.
		/// </summary>
		internal string FClientIdentifier;
		internal TOptimizerMode FOptimizerMode;
		internal string FSchema;
		/// <summary>
		/// Normalised schema name kept by GetCachedSchema; an empty value means it must be computed
		/// again.
		/// </summary>
		internal string FCachedSchema;
		internal bool FEnableSQLTimeStamp;
		internal bool FIntervalAsString;
		internal bool FUnicodeAsNational;
		
		/// <summary>
		/// Type-mapping precisions. They start from the unit-wide defaults, and the BCD pairs are
		/// split from one text value into precision and scale by GetPrecAndScale.
		/// </summary>
		internal int FSmallintPrecision;
		internal int FIntegerPrecision;
		internal int FLargeIntPrecision;
		internal int FFloatPrecision;
		internal int FBCDPrecision;
		internal int FBCDScale;
		internal int FFmtBCDPrecision;
		internal int FFmtBCDScale;
		/// <summary>
		/// Five NLS session settings indexed by TNlsParamType. Name is fixed in the constructor.
		/// Value holds either a user choice (IsUserDefined) or what GetSessionParameters read from
		/// the server.
		/// </summary>
		internal TNlsSessionParam[] FNlsParams = new TNlsSessionParam[5];
		internal string FCharset;
		/// <summary>
		/// Server id of FCharset, filled by GetSessionParameters. Zero means no charset has been
		/// resolved.
		/// </summary>
		internal ushort FCharsetId;
		/// <summary>
		/// Bytes per character. When FQueryCharLength is set, GetSessionParameters copies
		/// FMaxCharLength here and Disconnect resets it to zero.
		/// </summary>
		internal ushort FCharLength;
		internal bool FQueryCharLength;
		/// <summary>
		/// Widest and narrowest byte length of one character in the session charset, as measured by
		/// GetSessionParameters; both default to 1 when the server gives null.
		/// </summary>
		internal ushort FMaxCharLength;
		internal ushort FMinCharLength;
		internal bool FUseUnicode;
		/// <summary>
		/// Logon data area used by the OCI73 path. It is 64 bytes of unmanaged memory allocated
		/// here unless SetLDA supplies one. Under OCI80 GetLDA fills it from the service context.
		/// </summary>
		internal CdaHandle LDA;
		/// <summary>
		/// 256-byte host data area for OCI73 logons; it is zeroed before each logon and freed on
		/// Disconnect.
		/// </summary>
		internal IntPtr HDA;
		/// <summary>
		/// Native handles of the live session. hOCIEnv and hOCIError are copied from the shared OCI
		/// state and are cleared, not freed, when the session ends.
		/// </summary>
		internal IntPtr hSvcCtx;
		internal IntPtr hServer;
		internal IntPtr hSession;
		internal IntPtr hOCIError;
		internal IntPtr hOCIEnv;
		internal IntPtr hOCIAuthInfo;
		/// <summary>
		/// Mutex handle created in the constructor and closed in Dispose; it serialises calls when
		/// FThreadSafety is on.
		/// </summary>
		internal int hBusy;
		/// <summary>
		/// Non-zero only while enlisted in an MTS transaction. Enlist asserts that it is zero, and
		/// UnEnlist clears it.
		/// </summary>
		internal IntPtr hMTSSvcCtx;
		/// <summary>
		/// GC handle to this object, given to the failover callback as its context. It lives from
		/// Connect to Disconnect.
		/// </summary>
		private IntPtr FFoCtx;
		protected internal TFailoverCallback FOnFailover;
		protected internal TInfoMessageCallback FOnInfoMessage;

		/// <summary>
		/// Fills defaults from the unit-wide settings. The NLS names set here are the fixed slots
		/// that Connect and SetNlsParameter put into ALTER SESSION statements.
		/// </summary>
		public TOCIConnection()
		{
			this.FAutoCommit = true;
			this.FThreadSafety = true;
			this.FOCICallStyle = TOCICallStyle.None;
			this.FEnableIntegers = true;
			this.FEnableWideOraClob = Devart.Odac.Units.OraClassesUni.EnableWideOraClob;
			this.FCharLength = 0;
			this.FInternalName = "";

			this.FSmallintPrecision = Devart.Odac.Units.OraClassesUni.SmallintPrecision;
			this.FIntegerPrecision = Devart.Odac.Units.OraClassesUni.IntegerPrecision;
			this.FLargeIntPrecision = Devart.Odac.Units.OraClassesUni.LargeIntPrecision;
			this.FFloatPrecision = Devart.Odac.Units.OraClassesUni.FloatPrecision;
			// Each BCD setting is one text value that GetPrecAndScale splits into the precision
			// and scale fields.
			Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Devart.Odac.Units.OraClassesUni.BCDPrecision, ref this.FBCDPrecision, ref this.FBCDScale);
			Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Devart.Odac.Units.OraClassesUni.FmtBCDPrecision, ref this.FFmtBCDPrecision, ref this.FFmtBCDScale);
			this.FUnicodeAsNational = Devart.Odac.Units.OraCallUni.OCIUnicodeAsNational;
			this.FNlsParams[(int)TNlsParamType.nlsDateLanguage].Name = "NLS_DATE_LANGUAGE";
			this.FNlsParams[(int)TNlsParamType.nlsDateFormat].Name = "NLS_DATE_FORMAT";
			this.FNlsParams[(int)TNlsParamType.nlsTimeStampFormat].Name = "NLS_TIMESTAMP_FORMAT";
			this.FNlsParams[(int)TNlsParamType.nlsTimeStampTZFormat].Name = "NLS_TIMESTAMP_TZ_FORMAT";
			this.FNlsParams[(int)TNlsParamType.nlsNumericCharacters].Name = "NLS_NUMERIC_CHARACTERS";
			
			// Mutex without an owner at creation, shared by Busy, BusyWait and Release.
			this.hBusy = Elrevia.Vcl.Units.Windows.CreateMutex(IntPtr.Zero, false, "");
			return;
		}

		/// <summary>
		/// Disposed_ guards against a second call. Disconnecting first releases the session handles
		/// and the connection count before the command and the mutex are released.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				this.Disconnect();
				this.FCommand.Free();
				Elrevia.Vcl.Units.Windows.CloseHandle(this.hBusy);
				base.Dispose();
				this.Disposed_ = true;
			}
			return;
		}

		/// <summary>
		/// Runs one anonymous PL/SQL block that reads the character byte-length range, the NLS
		/// session values and, when a charset name is set on a server of version 8000 or above,
		/// that charset's id. Binds are positional in the order they appear in the block: 0
		/// MaxCharLength, 1 MinCharLength, 2 date language, 3 date format, 4 numeric characters, 5
		/// and 6 the timestamp formats, 7 Charset and 8 CharsetId.
		/// </summary>
		internal void GetSessionParameters()
		{
			// Does nothing while disconnected or under OCILite, so every cached value stays as it
			// was.
			if (this.FConnected && !Devart.Odac.Units.OraCallUni.OCILite)
			{
				TOraParamDesc Param;
				TOCICommand Command = this.GetCommand();
				// Cleared first so that a skipped charset lookup, or one that raises, leaves zero.
				this.FCharsetId = 0;

				bool HasCharset;
				// The charset lookup needs a server of 8000 or above. That guarantees binds 5 and
				// 6 exist, so Charset and CharsetId really sit at positions 7 and 8.
				if (string.IsNullOrEmpty(this.FCharset) || this.GetOracleVersion() < 8000)
				{
					HasCharset = false;
				}
				else
				{
					HasCharset = true;
				}

				// The first SELECT tries Chr of larger and larger code points and takes the first
				// non-null Lengthb. That gives the widest byte length of a character in the
				// session charset, with 1 as the floor. Lengthb(Chr(1)) gives the narrowest.
				string SQL = "declare" + 
				             "  cursor NlsParamsCursor is" +  
				             "    SELECT * FROM nls_session_parameters;" +  
				             "begin" +  
				             "  SELECT Nvl(Lengthb(Chr(16777216)), Nvl(Lengthb(Chr(65536)), Nvl(Lengthb(Chr(256)), 1))), Nvl(Lengthb(Chr(1)), 1)" +
				             "    INTO :MaxCharLength, :MinCharLength FROM dual;" +
				             "  for NlsRecord in NlsParamsCursor loop" +
				             "    if NlsRecord.parameter = 'NLS_DATE_LANGUAGE' then" +
				             "      :NlsDateLanguage := NlsRecord.value;" +
				             "    elsif NlsRecord.parameter = 'NLS_DATE_FORMAT' then" +
				             "      :NlsDateFormat := NlsRecord.value;" +
				             "    elsif NlsRecord.parameter = 'NLS_NUMERIC_CHARACTERS' then" +
				             "      :NlsNumericCharacters := NlsRecord.value;";
				
				// The timestamp NLS parameters are asked for only on 8000+ servers; on older
				// servers binds 5 and 6 are never created.
				if (this.GetOracleVersion() >= 8000)
				{
					SQL = SQL + 
					      "    elsif NlsRecord.parameter = 'NLS_TIMESTAMP_FORMAT' then" +
					      "      :NlsTimeStampFormat := NlsRecord.value;" +
					      "    elsif NlsRecord.parameter = 'NLS_TIMESTAMP_TZ_FORMAT' then" +
					      "      :NlsTimeStampTZFormat := NlsRecord.value;";
				}

				SQL = SQL + 
				      "    end if;" +
				      "  end loop;";

				if (HasCharset)
				{
					SQL = SQL + 
					      "  SELECT NLS_CHARSET_ID";

					// From 9000 the charset bind is wrapped in a cast to Varchar2(50); older
					// servers receive it bare.
					if (this.GetOracleVersion() >= 9000)
					{
						SQL = SQL + "(cast(:Charset as Varchar2(50)))";
					}
					else
					{
						SQL = SQL + "(:Charset)";
					}

					SQL = SQL + " INTO :CharsetId FROM dual;";
				}
				SQL = SQL + "end;";
				Command.SetSQL(SQL);

				int I;
				{
					// Every bind starts as a 40-byte output of data type 1. The two length outputs
					// and CharsetId then become data type 4, and Charset becomes an input.
					// FCommand here is the same object as Command, because GetCommand returns that
					// field.
					int _stop = Command.Params.Count - 1;
					if (_stop >= 0)
					{
						I = 0;
						do
						{
							Param = this.FCommand.Params[I] as TOraParamDesc;
							Param.SetDataType(1);
							Param.SetParamType(Devart.Dac.TParamDirection.pdOutput);
							Param.SetSize(40);
							I++;
						}
						while (I != _stop + 1);
					}
				}
				Command.GetParam(0).SetDataType(4);
				Command.GetParam(1).SetDataType(4);
				if (HasCharset)
				{
					Command.GetParam(7).SetParamType(Devart.Dac.TParamDirection.pdInput);
					Command.GetParam(7).SetValue(this.FCharset);
					Command.GetParam(8).SetDataType(4);
				}

				// Execution errors are swallowed. The reads below take whatever the binds hold,
				// and null lengths fall back to 1.
				try
				{
					Command.Execute(1);
				}
				catch (Exception)
				{
				}

				object V;

				V = this.FCommand.GetParam(0).GetValue();
				if (Elrevia.Vcl.Units.Variants.VarIsNull(V))
				{
					this.FMaxCharLength = 1;
				}
				else
				{
					this.FMaxCharLength = Convert.ToUInt16(V);
				}

				V = this.FCommand.GetParam(1).GetValue();
				if (Elrevia.Vcl.Units.Variants.VarIsNull(V))
				{
					this.FMinCharLength = 1;
				}
				else
				{
					this.FMinCharLength = Convert.ToUInt16(V);
				}

				// Only a queried char length follows the server; a fixed length set through
				// SetProp is kept.
				if (this.FQueryCharLength)
				{
					this.FCharLength = this.FMaxCharLength;
				}
				
				this.FNlsParams[(int)TNlsParamType.nlsDateLanguage].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(2).GetValue());
				this.FNlsParams[(int)TNlsParamType.nlsDateFormat].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(3).GetValue());
				this.FNlsParams[(int)TNlsParamType.nlsNumericCharacters].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(4).GetValue());
				
				// On pre-8000 servers the timestamp slots keep their old values, because their
				// binds do not exist.
				if (this.GetOracleVersion() >= 8000)
				{
					this.FNlsParams[(int)TNlsParamType.nlsTimeStampFormat].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(5).GetValue());
					this.FNlsParams[(int)TNlsParamType.nlsTimeStampTZFormat].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(6).GetValue());
				}

				if (HasCharset)
				{
					V = Command.GetParam(8).GetValue();
					// A null id means the server did not recognise the charset name. RaiseError
					// throws, so FCharsetId stays zero.
					if (Elrevia.Vcl.Units.Variants.VarIsNull(V))
					{
						this.RaiseError("Cannot find charset " + this.FCharset);
					}
					this.FCharsetId = Convert.ToUInt16(V);
				}
			}
			return;
		}

		/// <summary>
		/// Changes the user's password through OCIPasswordChange. On a live session it reuses the
		/// session's service context, server and session handles. Otherwise it runs
		/// SetupConnection, which counts a connection, builds temporary handles on the shared
		/// environment, attaches to FServer and sets the same service-context attributes a direct
		/// session would. It then changes the password, ends the session and detaches, frees the
		/// handles and takes back the count.
		/// </summary>
		public void ChangePassword(string NewPassword)
		{
			if (!this.FConnected)
			{
				this.SetupConnection();
			}

			int Status;
			IntPtr SvcCtx = IntPtr.Zero;
			IntPtr _Server = IntPtr.Zero;
			IntPtr _Session = IntPtr.Zero;

			if (this.FConnected)
			{
				SvcCtx = this.hSvcCtx;
				_Server = this.hServer;
				_Session = this.hSession;
			}
			else
			{
				// The environment and error handles are copied from the shared state; the finally
				// block below only clears them and does not free them.
				this.hOCIEnv = Devart.Odac.Units.OraCallUni.hOCIEnv;
				this.hOCIError = Devart.Odac.Units.OraCallUni.hOCIError;
				this.FUnicodeEnv = Devart.Odac.Units.OraCallUni.IsUnicodeEnv(this.hOCIEnv, this.hOCIError);
				this.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(this.hOCIEnv, ref SvcCtx, 3, 0, IntPtr.Zero));
				this.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(this.hOCIEnv, ref _Server, 8, 0, IntPtr.Zero));
				this.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(this.hOCIEnv, ref _Session, 9, 0, IntPtr.Zero));
			}

			int Utf16Id;
			int TmpUsernameLen = 0, TmpCharsetLen = 0, TmpPasswordLen = 0, TmpNewPasswordLen = 0;
			try
			{
				IntPtr TmpUsername;
				if (!this.FConnected)
				{
					// The local variable named TmpUsername carries the server name at this point,
					// marshalled in the environment's string form.
					TmpUsername = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(this.FServer, ref TmpUsernameLen, this.FUnicodeEnv);
					Status = Devart.Odac.Units.OraCallUni.OCIServerAttach(_Server, this.hOCIError, TmpUsername, TmpUsernameLen, 0);
					Devart.Odac.Units.OraCallUni.FreeStringOCI(TmpUsername, this.FUnicodeEnv);
					this.Check(Status);
				}
				try
				{
					if (!this.FConnected)
					{
						this.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet1(SvcCtx, 3, _Server, 0, 6, this.hOCIError));
						this.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet1(SvcCtx, 3, _Session, 0, 7, this.hOCIError));
						// Timeout and charset attributes are set only when the library supports
						// OCI80 alone, as in InitDirectSession. With FUseUnicode a fixed id of
						// 1000 replaces the FCharset name.
						if (Devart.Odac.Units.OraCallUni.PossibleOCICallStyles == TOCICallStyleSet.OCI80)
						{
							this.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet2(SvcCtx, 3, ref this.FConnectionTimeout, 0, 10001, this.hOCIError));
							if (this.FUseUnicode)
							{
								Utf16Id = 1000;
								this.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet2(SvcCtx, 3, ref Utf16Id, 0, 31, this.hOCIError));
							}
							else
							{
								if (!string.IsNullOrEmpty(this.FCharset))
								{
									TmpUsername = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(this.FCharset, ref TmpCharsetLen, this.FUnicodeEnv);
									Status = Devart.Odac.Units.OraCallUni.OCIAttrSet1(SvcCtx, 3, TmpUsername, 0, 20, this.hOCIError);
									Devart.Odac.Units.OraCallUni.FreeStringOCI(TmpUsername, this.FUnicodeEnv);
									this.Check(Status);
								}
							}
						}
					}
					TmpUsername = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(this.FUsername, ref TmpUsernameLen, this.FUnicodeEnv);
					IntPtr TmpPassword = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(this.FPassword, ref TmpPasswordLen, this.FUnicodeEnv);
					IntPtr TmpNewPassword = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(NewPassword, ref TmpNewPasswordLen, this.FUnicodeEnv);
					// Each marshalled string is freed right after the call and before Check, so
					// they are released whether or not the status is an error.
					Status = Devart.Odac.Units.OraCallUni.OCIPasswordChange(SvcCtx, this.hOCIError, TmpUsername, (uint)TmpUsernameLen, TmpPassword, (uint)TmpPasswordLen, TmpNewPassword, TmpNewPasswordLen, 8);
					Devart.Odac.Units.OraCallUni.FreeStringOCI(TmpUsername, this.FUnicodeEnv);
					Devart.Odac.Units.OraCallUni.FreeStringOCI(TmpPassword, this.FUnicodeEnv);
					Devart.Odac.Units.OraCallUni.FreeStringOCI(TmpNewPassword, this.FUnicodeEnv);
					this.Check(Status);
					if (!this.FConnected)
					{
						// The temporary session is ended only on the unconnected path; a live
						// session stays open after the change.
						this.Check(Devart.Odac.Units.OraCallUni.OCISessionEnd(SvcCtx, this.hOCIError, _Session, 0));
					}
				}
				finally
				{
					// Detaching runs even when the change fails, so the temporary server
					// attachment does not outlive the call.
					if (!this.FConnected)
					{
						this.Check(Devart.Odac.Units.OraCallUni.OCIServerDetach(_Server, this.hOCIError, 0));
					}
				}
			}
			finally
			{
				// Only the temporary path releases handles. Each handle is freed with the same
				// type code it was allocated with (9 session, 8 server, 3 service context).
				if (!this.FConnected)
				{
					this.hOCIError = IntPtr.Zero;
					Devart.Odac.Units.OraCallUni.OCIHandleFree(_Session, 9);
					Devart.Odac.Units.OraCallUni.OCIHandleFree(_Server, 8);
					Devart.Odac.Units.OraCallUni.OCIHandleFree(SvcCtx, 3);
					this.hOCIEnv = IntPtr.Zero;
					// Balances the ActiveConnectionsCount increment that SetupConnection made
					// above.
					Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClassesUni.ActiveConnectionsCount);
				}
			}
		}

		/// <summary>
		/// Sends ALTER SESSION SET Name='Value' through the shared command. Single quotes in the
		/// value are doubled, so a value of DD'x' goes out as 'DD''x'''. Name is inserted unquoted.
		/// While disconnected nothing is sent; Connect later replays values marked IsUserDefined.
		/// </summary>
		internal void SetNlsParameter([In] string Name, [In] string Value)
		{
			if (this.FConnected)
			{
				TOCICommand Cmd = this.GetCommand();
				Cmd.SetSQL("ALTER SESSION SET " + Name + "=" + "'" + (Value ?? "").Replace("'", "''") + "'");
				Cmd.Execute(1);
			}
			return;
		}

		/// <summary>
		/// Works out and caches the longest string bind length, returning 0 while disconnected with
		/// no cached value. The default is 2000 and stays so for OCI73. When the library supports
		/// OCI73, the limit becomes 4000 unless the server version divided by 1000 is 7: 7340 keeps
		/// 2000, 8170 gives 4000. Without OCI73 support it reads the version text and raises the
		/// limit to 4000 unless the first '7' in that text is at 1-based position 7.
		/// </summary>
		internal ushort GetMaxStringSize()
		{
			ushort Result;
			if (this.FMaxStringSize == 0 && this.FConnected)
			{
				this.FMaxStringSize = 2000;
				if (this.FOCICallStyle != TOCICallStyle.OCI73)
				{
					if ((Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) != 0)
					{
						if (this.GetOracleVersion() / 1000 != 7)
						{
							this.FMaxStringSize = 4000;
						}
					}
					else
					{
						// Уточняем версию сервера
						string _OracleVersionFull;
						IntPtr pTmp;
						// An 8-byte buffer receives the version text; it is freed whether or not
						// the read succeeds.
						pTmp = Marshal.AllocHGlobal(8);
						try
						{
							Devart.Odac.Units.OraCallUni.OCIServerVersion(this.hSvcCtx, this.hOCIError, pTmp, 8, 3);
							_OracleVersionFull = Marshal.PtrToStringAnsi(pTmp);
						}
						finally
						{
							Marshal.FreeHGlobal(pTmp);
						}
						if (Elrevia.Delphi.Units.System.Pos("7", _OracleVersionFull) != 7)
						{
							this.FMaxStringSize = 4000;
						}
					}
				}
			}
			Result = this.FMaxStringSize;
			return Result;
		}

		/// <summary>
		/// Sets the statement cache size attribute on the service context. This happens only when
		/// caching is on, the library supports OCI73, the connection uses OCI80 and the client
		/// library version is above 9200; in every other case the call does nothing.
		/// </summary>
		protected internal void SetStatementCacheSize(int Size)
		{
			if (this.FStatementCache &&
				(Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) != 0 && 
				this.FOCICallStyle == TOCICallStyle.OCI80 &&
				Devart.Odac.Units.OraCallUni.OCIVersion > 9200)
			{
				this.CheckOCI80();
				// The attribute call passes Size with length 4, which is the size of an int.
				this.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet2(this.hSvcCtx, 3, ref Size, 4, 176, this.hOCIError));
			}
			return;
		}

		/// <summary>
		/// Brings the shared OCI library in line with this connection before connecting. It calls
		/// FreeOCI when the current environment was built with a different Unicode mode, a
		/// different direct/native choice or a different Oracle home. Switching to direct also
		/// forces the OCI80 call style and initialises the network layer, and switching away frees
		/// it. SetupConnection raises instead of calling this with mismatched settings while other
		/// connections are counted.
		/// </summary>
		protected internal void SetupEnvironment()
		{
			// Проверяем, могли ли мы создать среду в соответствии с Unicode-установками
			if (this.hOCIEnv != IntPtr.Zero &&
				Devart.Odac.Units.OraCallUni.OCIUnicode != Devart.Odac.Units.OraCallUni.IsUnicodeEnv(this.hOCIEnv, this.hOCIError))
			{
				Devart.Odac.Units.OraCallUni.FreeOCI();
			}

			// Проверяем, могли ли мы создать среду в соответствии с Native-установками
			if (this.FDirect != (Devart.Odac.Units.OraCallUni.PossibleOCICallStyles == TOCICallStyleSet.OCI80))
			{
				Devart.Odac.Units.OraCallUni.FreeOCI();
				if (this.FDirect)
				{
					this.FOCICallStyle = TOCICallStyle.OCI80;
					OraNetUni.Units.OraNetUni.InitNet();
				}
				else
				{
					OraNetUni.Units.OraNetUni.FreeNet();
				}
			}

			// Проверяем, могли ли мы создать среду в соответствии с HomeName
			if (!this.FDirect && (this.FHomeName ?? "") != (Devart.Odac.Units.OraCallUni.OracleHomeName ?? ""))
			{
				Devart.Odac.Units.OraCallUni.FreeOCI();
				Devart.Odac.Units.OraCallUni.OracleHomeName = this.FHomeName;
			}
			return;
		}

		/// <summary>
		/// Counts this connection and settles its call style. Under hLockConnectCount it rejects
		/// home-name, direct and Unicode mismatches while other connections are active, then
		/// reconciles the environment and increments ActiveConnectionsCount. Outside the lock it
		/// clears the cached version and initialises OCI once, and any failure after counting
		/// decrements the count again before rethrowing, so a caller that gets an exception has
		/// nothing to undo.
		/// </summary>
		protected internal void SetupConnection()
		{
			Devart.Odac.Units.OraClassesUni.hLockConnectCount.Enter();
			try
			{
				if (Devart.Odac.Units.OraClassesUni.ActiveConnectionsCount > 0)
				{
					if (!this.FDirect && (this.FHomeName ?? "") != (Devart.Odac.Units.OraCallUni.OracleHomeName ?? ""))
					{
						this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SHomeNameDiffers"));
					}
					if (this.FDirect != (Devart.Odac.Units.OraCallUni.PossibleOCICallStyles == TOCICallStyleSet.OCI80))
					{
						this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SDirectDiffers"));
					}
					if (this.hOCIEnv != IntPtr.Zero &&
						Devart.Odac.Units.OraCallUni.OCIUnicode != Devart.Odac.Units.OraCallUni.IsUnicodeEnv(this.hOCIEnv, this.hOCIError))
					{
						this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SOCIUnicodeDiffers"));
					}
				}
				this.SetupEnvironment();
				Devart.Odac.Units.OraClassesUni.ActiveConnectionsCount++;
			}
			finally
			{
				Devart.Odac.Units.OraClassesUni.hLockConnectCount.Leave();
			}
			try
			{
				this.FOracleVersionFull = "";
				this.FOracleVersionSt = "";
				this.FOracleVersion = 0;
			
				if (!Devart.Odac.Units.OraCallUni.OCIInited)
				{
					Devart.Odac.Units.OraClassesUni.OCIInit();
				}

				// PossibleOCICallStyles is tested as a bit set indexed by the style's ordinal:
				// style n is allowed when bit 1<<n is set. When no style is chosen, or the chosen
				// one is not allowed, the library default is used.
				if (this.FOCICallStyle == TOCICallStyle.None ||
					((int)Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & (1 << (int)this.FOCICallStyle)) == 0)
				{
					this.FOCICallStyle = Devart.Odac.Units.OraCallUni.OCICallStyle;
				}

				if (this.FProxyConnection != null)
				{
					// A proxy connection works only with OCI80; CheckOCI80 raises otherwise.
					this.CheckOCI80();
				}
				// Commands start with the connection's style. InitDirectSession may lower it
				// afterwards for old servers.
				this.FOCICallStyleCommand = this.FOCICallStyle;
			}
			catch (Exception)
			{
				Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClassesUni.ActiveConnectionsCount);
				throw;
			}
			return;
		}

		/// <summary>
		/// Sends ALTER SESSION SET OPTIMIZER_MODE for every mode except omDefault. On servers below
		/// 9000 each mode in the enum range omFirstRows1000..omFirstRows collapses to plain
		/// FIRST_ROWS, so omFirstRows10 on version 8170 sends FIRST_ROWS. The range test depends on
		/// the declared order of TOptimizerMode.
		/// </summary>
		protected internal void SetOptimizerMode()
		{
				TOptimizerMode Mode;
				TOCICommand Command;
				string S = default(string);
				if (this.FOptimizerMode != TOptimizerMode.omDefault)
				{
					Mode = this.FOptimizerMode;
					if (this.GetOracleVersion() < 9000 && (Mode >= TOptimizerMode.omFirstRows1000 && Mode <= TOptimizerMode.omFirstRows))
					{
						Mode = TOptimizerMode.omFirstRows;
					}

					switch (Mode)
					{
						case TOptimizerMode.omFirstRows1000:
							S = "FIRST_ROWS_1000";
							break;
						case TOptimizerMode.omFirstRows100:
							S = "FIRST_ROWS_100";
							break;
						case TOptimizerMode.omFirstRows10:
							S = "FIRST_ROWS_10";
							break;
						case TOptimizerMode.omFirstRows1:
							S = "FIRST_ROWS_1";
							break;
						case TOptimizerMode.omFirstRows:
							S = "FIRST_ROWS";
							break;
						case TOptimizerMode.omAllRows:
							S = "ALL_ROWS";
							break;
						case TOptimizerMode.omChoose:
							S = "CHOOSE";
							break;
						case TOptimizerMode.omRule:
							S = "RULE";
							break;
					}
					// The statement runs on the shared command, so it replaces whatever SQL that
					// command held.
					Command = this.GetCommand();
					Command.SetSQL("ALTER SESSION SET OPTIMIZER_MODE = " + S);
					Command.Execute(1);
				}

			return;
		}

		/// <summary>
		/// Rejects an identifier whose first non-blank character is a colon. On servers of 9000 or
		/// later it then calls DBMS_SESSION.SET_IDENTIFIER, binding the identifier as a string
		/// input sized to its length (0 for null). On older servers only the colon check runs.
		/// </summary>
		protected internal void SetClientIdentifier()
		{
			string TrimmedIdentifier = Elrevia.Vcl.Units.SysUtils.TrimLeft(this.FClientIdentifier);
			if (!string.IsNullOrEmpty(TrimmedIdentifier) && TrimmedIdentifier[0] == ':')
			{
				this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SClientIdentifierFirstCharShouldNotBeColon"));
			}
			if (this.GetOracleVersion() >= 9000)
			{
				TOCICommand _Command;
				_Command = this.GetCommand();
				_Command.SetSQL("BEGIN " + "DBMS_SESSION.SET_IDENTIFIER(:a);" + " END;");
				_Command.Params[0].SetDataType(1);
				_Command.Params[0].SetParamType(Devart.Dac.TParamDirection.pdInput);
				_Command.Params[0].SetSize(this.FClientIdentifier == null ? 0 : this.FClientIdentifier.Length);
				_Command.Params[0].Value = this.FClientIdentifier;
				try
				{
					_Command.Execute(1);
				}
				catch (EOraError E)
				{
					// This one error number is rethrown with a hint about the execute grant placed
					// before the server's text; every other error passes through unchanged.
					if (E.ErrorCode == 6550)
					{
						throw new EOraError(E.ErrorCode, "Please execute GRANT EXECUTE ON DBMS_SESSION TO " + this.FUsername + " as SYS" + "\r\n" + "\r\n" + E.Message, null);
					}
					else
					{
						throw;
					}
				}
			}
			return;
		}

		/// <summary>
		/// Throws a plain Exception carrying the message. It is virtual, so a subclass can throw
		/// another type. Callers here rely on it never returning.
		/// </summary>
		protected internal virtual void RaiseError([In] string Msg)
		{
			throw new Exception(Msg);
		}
		
		/// <summary>
		/// Error hook that OraError and MTSError call with Fail set to true; an override that
		/// clears Fail turns the error into an Abort.
		/// </summary>
		protected internal override void DoError(Exception E, ref bool Fail)
		{
			base.DoError(E, ref Fail);
		}

		/// <summary>
		/// A zero status passes silently; any other status goes to MTSError with the error callback
		/// enabled.
		/// </summary>
		protected internal void MTSCheck(int status)
		{
			int vErrorCode;
			if (status != 0)
			{
				vErrorCode = status;
				this.MTSError(ref vErrorCode, true);
			}
		}

		/// <summary>
		/// Resolves an MTS status into an Oracle error code and message and raises an EOraError.
		/// The throw-and-catch gives DoError a thrown exception; if Fail is still true the same
		/// exception is rethrown, otherwise Abort is called. ErrorCode is replaced with the
		/// resolved code for the caller.
		/// </summary>
		protected internal void MTSError(ref int ErrorCode, bool UseCallback)
		{
			EOraError Error;
			string Msg = default(string);
			ErrorCode = Devart.Odac.Units.OraCallUni.GetMTSError(ErrorCode, this.FUnicodeEnv, ref Msg, this.hOCIError);
			try
			{
				throw new EOraError(ErrorCode, Msg, null);
			}
			catch (EOraError E)
			{
				Error = E;
				bool Fail;
				Fail = true;
				if (UseCallback)
				{
					this.DoError(Error, ref Fail);
				}
				if (Fail)
				{
					throw;
				}
				else
				{
					Elrevia.Vcl.Units.SysUtils.Abort();
				}
			}
		}

		/// <summary>
		/// Joins this session to an MTS transaction. Read-only transactions, and any isolation
		/// level other than read committed, are refused before MTS is initialised. An MTS-pooled
		/// connection enlists its own service context. Other connection types get a separate
		/// enlisted context for the same user, password and server, store it in hMTSSvcCtx and join
		/// it to the transaction. UnEnlist undoes either form.
		/// </summary>
		protected internal override void Enlist(Devart.Dac.TMTSTransaction Transaction)
		{
			object V = null;
			// Property 37 is read as a boolean, and true is refused; property 35 is read as a
			// TCRIsolationLevel.
			Transaction.GetProp(37, ref V);
			if (Convert.ToBoolean(V))
			{
				throw new Exception(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SReadOnlyNotSupportedWithMTS"));
			}
			Transaction.GetProp(35, ref V);
			if ((Devart.Dac.TCRIsolationLevel)V != Devart.Dac.TCRIsolationLevel.ilReadCommitted)
			{
				throw new Exception(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SIsolationLevelNotSupportedWithMTS"));
			}

			Devart.Odac.Units.OraCallUni.InitMTS();

			if (this.hMTSSvcCtx != IntPtr.Zero)
			{
				Elrevia.Delphi.Units.System.Assert(false);
			}

			if (this.FConnectionType == TConnectionType.ctMTSPooled)
			{
				// The pooled case keeps a copy of hSvcCtx in hMTSSvcCtx, so UnEnlist knows which
				// context to unenlist.
				this.hMTSSvcCtx = this.hSvcCtx;
				this.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSSvcEnlist(this.hMTSSvcCtx, this.hOCIError, Transaction.MTSTransaction, 0));
			}
			else
			{
				IntPtr pUsername = Marshal.StringToHGlobalAnsi(this.FUsername);
				IntPtr pPassword = Marshal.StringToHGlobalAnsi(this.FPassword);
				IntPtr pServer = Marshal.StringToHGlobalAnsi(this.FServer);
				try
				{
					this.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSEnlCtxGet(this.FUsername, this.FPassword, this.FServer, this.hSvcCtx, this.hOCIError, 0, ref this.hMTSSvcCtx));
				}
				finally
				{
					Marshal.FreeHGlobal(pServer);
					Marshal.FreeHGlobal(pPassword);
					Marshal.FreeHGlobal(pUsername);
				}
				// Joining happens only after the enlisted context was obtained. A failure in
				// either step raises through MTSCheck.
				this.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSJoinTxn(this.hMTSSvcCtx, Transaction.MTSTransaction));
			}
			return;
		}
	
		/// <summary>
		/// Reverses Enlist. A pooled context is unenlisted by enlisting it with no transaction. A
		/// separate context is detached from the transaction and then released. When not enlisted
		/// it does nothing. hMTSSvcCtx is cleared only after the calls succeed, so a later Enlist
		/// passes its zero check.
		/// </summary>
		protected internal override void UnEnlist(Devart.Dac.TMTSTransaction Transaction)
		{
			if (this.hMTSSvcCtx != IntPtr.Zero)
			{
				if (this.FConnectionType == TConnectionType.ctMTSPooled)
				{
					this.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSSvcEnlist(this.hMTSSvcCtx, this.hOCIError, null, 0));
				}
				else
				{
					this.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSJoinTxn(this.hMTSSvcCtx, null));
					this.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSEnlCtxRel(this.hMTSSvcCtx));
				}
				this.hMTSSvcCtx = IntPtr.Zero;
			}
			return;
		}
	
		/// <summary>
		/// Re-exposes the base auto-commit flag at protected internal access without changing its
		/// behaviour; EnableBCD and EnableFMTBCD below do the same.
		/// </summary>
		protected internal bool AutoCommit
		{
			get
			{
				bool Result = base.AutoCommit;
				return Result;
			}
			set
			{
				base.AutoCommit = value;
			}
		}
		
		protected internal bool EnableBCD
		{
			get
			{
				bool Result = base.EnableBCD;
				return Result;
			}
			set
			{
				base.EnableBCD = value;
			}
		}

		protected internal bool EnableFMTBCD
		{
			get
			{
				bool Result = base.EnableFMTBCD;
				return Result;
			}
			set
			{
				base.EnableFMTBCD = value;
			}
		}

		/// <summary>
		/// Read-only view of the end-of-line conversion flag held by the base class.
		/// </summary>
		protected internal bool ConvertEOL
		{
			get
			{
				bool Result = this.FConvertEOL;
				return Result;
			}
		}

		/// <summary>
		/// Factory the base class uses to create commands of this provider's type; CreateCommand
		/// bypasses it and builds TOCICommand directly.
		/// </summary>
		public override Devart.Dac.TCRCommand.CommandFactory GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandFactory Result = TOCICommand.OciCommandClass.Instance;
			return Result;
		}

		/// <summary>
		/// Factory the base class uses to create transaction objects for this connection.
		/// </summary>
		public override Devart.Dac.TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.CrTransactionClassRef Result = TOCITransaction.TransactionFactory.Instance;
			return Result;
		}

		/// <summary>
		/// Raises unless a concrete style, OCI73 or OCI80, is chosen. The final else branches
		/// across this class use it to report an unset style.
		/// </summary>
		public void CheckOCI()
		{
			if (this.FOCICallStyle != TOCICallStyle.OCI73 &&
				this.FOCICallStyle != TOCICallStyle.OCI80)
			{
				this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI"));
			}
			return;
		}

		public void CheckOCI73()
		{
			if (this.FOCICallStyle != TOCICallStyle.OCI73)
			{
				this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI73"));
			}
			return;
		}

		public void CheckOCI80()
		{
			if (this.FOCICallStyle != TOCICallStyle.OCI80)
			{
				this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SCheckOCI80"));
			}
			return;
		}

		/// <summary>
		/// Every native status passes through here. Zero is success; anything else becomes an error
		/// under this connection's call style, with the callback enabled and the owning component
		/// attached.
		/// </summary>
		public void Check(int Status)
		{
			if (Status != 0)
			{
				this.OraError(this.FOCICallStyle, Status, true, this.Component);
			}
			return;
		}

		/// <summary>
		/// Builds an EOraError from a native status. Under OCI73 the status is looked up with
		/// oerhms on the LDA, with -9 looked up as -1, and its absolute value kept, so -1 becomes
		/// error 1. Under OCI80 GetOraError reads the code and text from the error handle. An OCI80
		/// status of 1 is reported to OnInfoMessage and not raised, unless it resolves to the
		/// excluded error code. Otherwise DoError may clear Fail, and the error is then either
		/// thrown or turned into an Abort.
		/// </summary>
		public virtual void OraError(TOCICallStyle FOCICallStyle, int ErrorCode, bool UseCallback, object Component)
		{
			EOraError E;
			string Msg = "";

			int Error1 = 0;
			if (FOCICallStyle == TOCICallStyle.OCI73)
			{
				Error1 = ErrorCode;
				if (Error1 == -9)
				{
					Error1 = -1;
				}
				IntPtr pMsg;
				// The buffer is 513 bytes, but oerhms is told 512, which leaves room for the
				// terminating zero read by PtrToStringAnsi.
				pMsg = Marshal.AllocHGlobal(513);
				try
				{
					Devart.Odac.Units.OraCallUni.oerhms((IntPtr)this.LDA, (short)Error1, pMsg, 512);
					Msg = Marshal.PtrToStringAnsi(pMsg);
				}
				finally
				{
					Marshal.FreeHGlobal(pMsg);
				}
				Error1 = System.Math.Abs(Error1);
			}
			else if (FOCICallStyle == TOCICallStyle.OCI80)
			{
				Error1 = Devart.Odac.Units.OraCallUni.GetOraError(ErrorCode, this.FUnicodeEnv, ref Msg, this.hOCIError);
			}
			else
			{
				this.CheckOCI();
			}

			// Saved before any callback runs, so GetLastError reflects the error even when it is
			// only reported or aborted.
			this.FLastError = Error1;
			bool DoCreate;
			// DoCreate says whether the finally block frees the exception object. It stays true on
			// the info-message path and when DoError clears Fail, and it is cleared only when the
			// exception is about to be thrown.
			DoCreate = true;
			E = new EOraError(Error1, Msg, null);
			bool Fail;
			try
			{
				E.Component = Component;
				if (FOCICallStyle == TOCICallStyle.OCI80 && ErrorCode == 1 && Error1 != 24344 /*error caused by LogOff trigger*/)
				{
					if (this.FOnInfoMessage != null)
					{
						this.FOnInfoMessage(E);
					}
					return;
				}
				else
				{
					Fail = true;
					if (UseCallback)
					{
						this.DoError(E, ref Fail);
					}
					if (Fail)
					{
						DoCreate = false;
					}
				}
			}
			finally
			{
				if (DoCreate)
				{
					E.Free();
				}
			}
			if (Fail)
			{
				throw E;
			}
			else
			{
				Elrevia.Vcl.Units.SysUtils.Abort();
			}
		}

		/// <summary>
		/// The assertion requires the connection to be closed; the new type takes effect on the
		/// next Connect.
		/// </summary>
		public void SetConnectionType(TConnectionType ConnectionType)
		{
			if (this.FConnected)
			{
				Elrevia.Delphi.Units.System.Assert(false);
			}
			this.FConnectionType = ConnectionType;
		}

		/// <summary>
		/// Opens the session unless already connected. SetupConnection counts the connection first,
		/// and any failure before FConnected is set decrements the count. OCI73 logs on with olog
		/// into LDA and HDA; OCI80 dispatches on FConnectionType. After the session exists it sets
		/// the statement cache size and the failover callback, replays user-defined NLS settings,
		/// reads session parameters when a charset or char-length query is wanted, and applies
		/// optimizer mode, client identifier and schema. Only then does the base Connect run. A
		/// failure in these later steps leaves the session open and counted.
		/// </summary>
		public override void Connect([In] string ConnectString)
		{
			ConnectionParams Info = default(ConnectionParams);
			Info.ConnectString = ConnectString;
			if (!this.FConnected)
			{
				TNlsParamType ParamType;
				IntPtr pCbk;
				bool Counted = false;
				try
				{
					// Loads the current shared environment first, so the Unicode check in
					// SetupEnvironment looks at the environment that is actually in use.
					this.hOCIEnv = Devart.Odac.Units.OraCallUni.hOCIEnv;
					this.SetupConnection();
					Counted = true;
					if (this.FOCICallStyle == TOCICallStyle.OCI73)
					{
						// LDA and HDA are allocated on first use and kept for later reconnects;
						// HDA is zeroed before every logon.
						if ((IntPtr)this.LDA == IntPtr.Zero)
						{
							this.LDA = (CdaHandle)Marshal.AllocHGlobal(64);
						}
						if (this.HDA == IntPtr.Zero)
						{
							this.HDA = Marshal.AllocHGlobal(256);
						}
						Devart.Dac.Units.MemUtils.FillChar(this.HDA, 256, 0);
						try
						{
							IntPtr pUsername = Marshal.StringToHGlobalAnsi(this.FUsername);
							IntPtr pPassword = Marshal.StringToHGlobalAnsi(this.FPassword);
							IntPtr pServer = Marshal.StringToHGlobalAnsi(this.FServer);
							try
							{
								this.Check(Devart.Odac.Units.OraCallUni.olog((IntPtr)this.LDA, this.HDA, this.FUsername, -1, this.FPassword, -1, this.FServer, -1, 0));
							}
							finally
							{
								Marshal.FreeHGlobal(pServer);
								Marshal.FreeHGlobal(pPassword);
								Marshal.FreeHGlobal(pUsername);
							}
							// When thread safety is wanted, the library-wide flag is switched on
							// after a successful logon if it is not already on.
							if (this.FThreadSafety && !Devart.Odac.Units.OraCallUni.GetThreadSafety())
							{
								Devart.Odac.Units.OraCallUni.SetThreadSafety(true);
							}
						}
						catch (Exception)
						{
							// A failed logon frees both areas and zeroes the fields, so the next
							// Connect allocates fresh ones.
							Marshal.FreeHGlobal(this.HDA);
							Marshal.FreeHGlobal((IntPtr)this.LDA);
							this.LDA = (CdaHandle)IntPtr.Zero;
							this.HDA = IntPtr.Zero;
							throw;
						}
					}
					else if (this.FOCICallStyle == TOCICallStyle.OCI80)
					{
						// A connection type outside these three opens no session, yet still marks
						// the object connected.
						switch (this.FConnectionType)
						{
							case TConnectionType.ctDefault:
								InitDirectSession(ref Info, this);
								break;
							case TConnectionType.ctOCIPooled:
								InitPooledSession(ref Info, this);
								break;
							case TConnectionType.ctMTSPooled:
								InitMtsSession(this);
								break;
						}
					}
					else
					{
						this.CheckOCI();
					}

					// Set only after the session exists; every failure before this point goes to
					// the catch that takes back the count.
					this.FConnected = true;
				}
				catch (Exception)
				{
					if (Counted)
					{
						Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClassesUni.ActiveConnectionsCount);
					}
					throw;
				}

				// Applied here because the attribute lives on the service context, which exists
				// only now.
				this.SetStatementCacheSize(this.FStatementCacheSize);

				// The failover callback is registered only for a direct, non-proxy OCI80 session
				// on a server of 8000 or above, with a library that supports OCI73. The callback
				// struct is pinned just for the attribute call, while FFoCtx, a GC handle to this
				// object, stays until Disconnect so the callback can find the connection.
				if (this.FProxyConnection == null &&
					(Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) != 0 && 
					this.FOCICallStyle == TOCICallStyle.OCI80 && 
					this.FConnectionType == TConnectionType.ctDefault && 
					this.GetOracleVersion() >= 8000)
				{
					TOCIFoCbkStruct Cbk = new TOCIFoCbkStruct();
					this.FFoCtx = Devart.Dac.Units.MemUtils.AllocGCHandle(this, false);
					Cbk.fo_ctx = this.FFoCtx;
					Cbk.callback_function = Devart.Odac.Units.OraClassesUni.OCICallbackFailoverPtr;
					pCbk = Devart.Dac.Units.MemUtils.AllocGCHandle(Cbk, true);
					try
					{
						this.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet1(this.hServer, 8, Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(pCbk), 0, 43, this.hOCIError));
					}
					finally
					{
						Devart.Dac.Units.MemUtils.FreeGCHandle(pCbk);
					}
				}

				// Replays every user-defined NLS value in enum order, from nlsDateLanguage to
				// nlsTimeStampTZFormat. SetNlsParamValue sends values only while connected, so
				// values set earlier are applied here.
				ParamType = TNlsParamType.nlsDateLanguage;
				do
				{
					if (this.FNlsParams[(int)ParamType].IsUserDefined)
					{
						this.SetNlsParameter(this.FNlsParams[(int)ParamType].Name, this.FNlsParams[(int)ParamType].Value);
					}
					ParamType = ((TNlsParamType)((int)ParamType + 1));
				}
				while (ParamType <= TNlsParamType.nlsTimeStampTZFormat);
				// Session parameters are read at connect time only when a charset must be resolved
				// or the char length is queried; NLS values are otherwise fetched on demand by
				// GetNlsParamValue.
				if (!string.IsNullOrEmpty(this.FCharset) || this.FQueryCharLength)
				{
					this.GetSessionParameters();
				}
								
				this.SetOptimizerMode();
				// A client library of 9000 or later already received the identifier as a session
				// attribute before logon, so the PL/SQL call is needed only for older libraries.
				if (!string.IsNullOrEmpty(this.FClientIdentifier) && Devart.Odac.Units.OraCallUni.OCIVersion < 9000)
				{
					this.SetClientIdentifier();
				}
				if (!string.IsNullOrEmpty(this.FSchema))
				{
					this.SetCurrentSchema(this.FSchema);
				}
				base.Connect(Info.ConnectString);
			}
			return;
		}

		/// <summary>
		/// Closes the session according to call style and connection type, and always resets cached
		/// server state and any NLS values that were not user-defined. FConnected is cleared before
		/// the first native call, so a logoff that fails still leaves the object disconnected. For
		/// a non-native connection (set through SetLDA or SetSvcCtx) the session is not logged off,
		/// and its service context and LDA memory are left alone.
		/// </summary>
		public override void Disconnect()
		{
			if (this.FConnected)
			{
				TNlsParamType ParamType;
				// Captured first because the finally block resets FNativeConnection to true; it
				// decides whether the connection count is decremented.
				bool Native = this.FNativeConnection;
				try
				{
					if (this.FOCICallStyle == TOCICallStyle.OCI73)
					{
						this.FConnected = false;
						try
						{
							if (this.FNativeConnection)
							{
								this.Check(Devart.Odac.Units.OraCallUni.ologof((IntPtr)this.LDA));
							}
						}
						finally
						{
							// HDA is always freed, while LDA is freed only for native connections,
							// since an external LDA belongs to whoever supplied it.
							if (this.HDA != IntPtr.Zero)
							{
								Marshal.FreeHGlobal(this.HDA);
							}
							if ((IntPtr)this.LDA != IntPtr.Zero && this.FNativeConnection)
							{
								Marshal.FreeHGlobal((IntPtr)this.LDA);
							}
							this.HDA = IntPtr.Zero;
							this.LDA = (CdaHandle)IntPtr.Zero;
						}
					}
					else if (this.FOCICallStyle == TOCICallStyle.OCI80)
					{
						this.FConnected = false;
						try
						{
							switch (this.FConnectionType)
							{
								case TConnectionType.ctDefault:
									// For a default session only a native connection ends the
									// session and detaches. Object types cached for this service
									// context are cleared first, using FDisconnectMode.
									if (this.FNativeConnection)
									{
										if (Devart.Odac.Units.OraObjectsUni.ObjectTypes != null)
										{
											Devart.Odac.Units.OraObjectsUni.ObjectTypes.ClearTypes(this.hSvcCtx, this.FDisconnectMode);
										}
										if (this.hOCIError != IntPtr.Zero)
										{
											this.Check(Devart.Odac.Units.OraCallUni.OCISessionEnd(this.hSvcCtx, this.hOCIError, this.hSession, 0));
										}
										if (this.hServer != IntPtr.Zero)
										{
											this.Check(Devart.Odac.Units.OraCallUni.OCIServerDetach(this.hServer, this.hOCIError, 0));
										}
									}
									break;
								// A pooled session goes back to the OCI pool, and an MTS session
								// is released to MTS. The context is zeroed, so the finally block
								// does not free it.
								case TConnectionType.ctOCIPooled:
									this.Check(Devart.Odac.Units.OraCallUni.OCISessionRelease(this.hSvcCtx, this.hOCIError, IntPtr.Zero, 0, 0));
									this.hSvcCtx = IntPtr.Zero;
									break;
								case TConnectionType.ctMTSPooled:
									this.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSSvcRel(this.hSvcCtx));
									this.hSvcCtx = IntPtr.Zero;
									break;
							}
						}
						finally
						{
							// hOCIAuthInfo and hSession are freed with the same type code, 9, that
							// allocated them. Every handle field is then zeroed whether or not it
							// was freed.
							if (this.hOCIAuthInfo != IntPtr.Zero)
							{
								Devart.Odac.Units.OraCallUni.OCIHandleFree(this.hOCIAuthInfo, 9);
							}
							if (this.hSession != IntPtr.Zero)
							{
								Devart.Odac.Units.OraCallUni.OCIHandleFree(this.hSession, 9);
							}
							if (this.hServer != IntPtr.Zero)
							{
								Devart.Odac.Units.OraCallUni.OCIHandleFree(this.hServer, 8);
							}
							if (this.hSvcCtx != IntPtr.Zero && this.FNativeConnection)
							{
								Devart.Odac.Units.OraCallUni.OCIHandleFree(this.hSvcCtx, 3);
							}
							if (this.FFoCtx != IntPtr.Zero)
							{
								Devart.Dac.Units.MemUtils.FreeGCHandle(this.FFoCtx);
								this.FFoCtx = IntPtr.Zero;
							}
							this.hOCIAuthInfo = IntPtr.Zero;
							this.hSession = IntPtr.Zero;
							this.hServer = IntPtr.Zero;
							this.hSvcCtx = IntPtr.Zero;
							this.hOCIError = IntPtr.Zero;
							this.hOCIEnv = IntPtr.Zero;
							// Under OCI80 the LDA memory comes from GetLDA and is freed here only
							// for native connections.
							if ((IntPtr)this.LDA != IntPtr.Zero && this.FNativeConnection)
							{
								Marshal.FreeHGlobal((IntPtr)this.LDA);
								this.LDA = (CdaHandle)IntPtr.Zero;
							}
						}
					}
					else
					{
						this.CheckOCI();
					}
				}
				finally
				{
					this.FNativeConnection = true;
					this.FOracleVersionFull = "";
					this.FOracleVersionSt = "";
					this.FOracleVersion = 0;
					this.FCachedSchema = "";
					this.FMaxStringSize = 0;
					this.FCharsetId = 0;
					// A queried char length is forgotten; a fixed length set through SetProp
					// survives.
					if (this.FQueryCharLength)
					{
						this.FCharLength = 0;
					}
					ParamType = TNlsParamType.nlsDateLanguage;
					// Server-read NLS values are dropped so the next session reads its own;
					// user-defined values are kept for replay on the next Connect.
					do
					{
						if (!this.FNlsParams[(int)ParamType].IsUserDefined)
						{
							this.FNlsParams[(int)ParamType].Value = "";
						}
						ParamType = ((TNlsParamType)((int)ParamType + 1));
					}
					while (ParamType <= TNlsParamType.nlsTimeStampTZFormat);
					// Only native connections were counted by SetupConnection, so only they
					// decrement the count.
					if (Native)
					{
						Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClassesUni.ActiveConnectionsCount);
					}
				}
			}
		}

		/// <summary>
		/// Each call returns a new command bound to this connection, with property 5 set to false;
		/// GetCommand keeps one of these for internal use.
		/// </summary>
		public TOCICommand CreateCommand()
		{
			TOCICommand Result = new TOCICommand();
			Result.SetConnection(this);
			Result.SetProp(5, false);
			return Result;
		}

		/// <summary>
		/// Returns the one shared internal command, creating it on first use. Internal statements
		/// reset its SQL and parameters, so a caller must finish with it before calling another
		/// method that uses it.
		/// </summary>
		public TOCICommand GetCommand()
		{
			if (this.FCommand == null)
			{
				this.FCommand = this.CreateCommand();
			}
			TOCICommand Result = this.FCommand;
			return Result;
		}

		/// <summary>
		/// Numeric server version, cached. Zero means unknown and causes a fresh read through
		/// GetServerVersion. This is the value compared throughout the class against thresholds
		/// such as 8000, 8100, 9000 and 10200.
		/// </summary>
		public ushort GetOracleVersion()
		{
			if (this.FOracleVersion == 0)
			{
				this.FOracleVersion = Devart.Odac.Units.OraCallUni.VersionStrToWord(this.GetServerVersion());
			}
			ushort Result = this.FOracleVersion;
			return Result;
		}

		/// <summary>
		/// Fills FOracleVersionFull through GetServerVersionFull when it is empty, then extracts
		/// the dotted number with ExtractVersionNumber. If extraction yields an empty string, the
		/// work is repeated on the next call.
		/// </summary>
		public override string GetServerVersion()
		{
			if (string.IsNullOrEmpty(this.FOracleVersionSt))
			{
				if (string.IsNullOrEmpty(this.FOracleVersionFull))
				{
					this.GetServerVersionFull();
				}

				if (string.IsNullOrEmpty(this.FOracleVersionSt))
				{
					this.FOracleVersionSt = ExtractVersionNumber(this.FOracleVersionFull);
				}
			}
			string Result = this.FOracleVersionSt;
			return Result;
		}

		/// <summary>
		/// The client library version text comes from shared OCI state, not from the session, so it
		/// is available without connecting.
		/// </summary>
		public override string GetClientVersion()
		{
			string Result = Devart.Odac.Units.OraCallUni.OCIVersionSt;
			return Result;
		}

		/// <summary>
		/// Runs ALTER SESSION SET CURRENT_SCHEMA; an empty name means the default schema for the
		/// logon mode. The name is inserted as given, so it must already be a valid identifier,
		/// quoted where needed. On success FSchema takes the name and FCachedSchema is cleared so
		/// that GetCachedSchema computes it again.
		/// </summary>
		public void SetCurrentSchema(string SchemaName)
		{
			if (Devart.Odac.Units.OraCallUni.OCILite)
			{
				throw new Exception(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SOLiteSchemaNotSupported"));
			}

			if (!this.FConnected)
			{
				throw new Exception(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
			}

			if (string.IsNullOrEmpty(SchemaName))
			{
				SchemaName = this.GetDefaultSchema();
			}

			TOCICommand Cmd = this.GetCommand();
			Cmd.SetSQL("ALTER SESSION SET CURRENT_SCHEMA = " + SchemaName);
			try
			{
				Cmd.Execute(1);
			}
			catch (EOraError E)
			{
				// This one error number is rethrown with a short not-found message and this
				// connection attached; every other error passes through unchanged.
				if (E.ErrorCode == 1435)
				{
					throw new EOraError(E.ErrorCode, "Schema does not exist\n", this);
				}
				else
				{
					throw;
				}
			}
			this.FSchema = SchemaName;
			this.FCachedSchema = "";
			return;
		}

		/// <summary>
		/// Raises while disconnected. Before server version 8100, or under OCILite, it answers from
		/// FSchema or GetDefaultSchema without asking the server. Otherwise it reads
		/// SYS_CONTEXT('USERENV','CURRENT_SCHEMA') into a 50-character output bind and quotes the
		/// result if needed.
		/// </summary>
		public string GetCurrentSchema()
		{
			string Result;
			if (!this.FConnected)
			{
				throw new Exception(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"));
			}

			if (this.GetOracleVersion() < 8100 || Devart.Odac.Units.OraCallUni.OCILite)
			{
				if (string.IsNullOrEmpty(this.FSchema))
				{
					Result = this.GetDefaultSchema();
				}
				else
				{
					Result = this.FSchema;
				}
			}
			else
			{
				TOCICommand Command;
				Devart.Dac.TParamDesc Param;
				Command = this.GetCommand();
				Command.SetSQL("begin " + " :Result := SYS_CONTEXT ('USERENV', 'CURRENT_SCHEMA');" + "end;");
				Param = Command.Params[0];
				Param.SetDataType(1);
				Param.SetParamType(Devart.Dac.TParamDirection.pdOutput);
				Param.SetSize(50);
				Command.Execute(1);

				Result = Devart.Odac.Units.OraClassesUni.OCISQLInfo.QuoteIfNeed(Devart.Dac.Units.CRFunctions._VarToStr(Command.Params[0].GetValue()));
			}

			return Result;
		}

		/// <summary>
		/// SYSOPER and SYSDBA logons map to SYS; any other mode uses the user name normalised by
		/// NormalizeName.
		/// </summary>
		public string GetDefaultSchema()
		{
			string Result;
			if (this.FConnectMode == TConnectMode.cmSysOper || this.FConnectMode == TConnectMode.cmSysDBA)
			{
				Result = "SYS";
			}
			else
			{
				Result = Devart.Odac.Units.OraClassesUni.OCISQLInfo.NormalizeName(this.FUsername, false, true);
			}
			return Result;
		}

		/// <summary>
		/// FSchema normalised when it is set, otherwise the server's current schema (which needs a
		/// live connection). Disconnect and SetCurrentSchema clear the cache.
		/// </summary>
		public string GetCachedSchema()
		{
			if (string.IsNullOrEmpty(this.FCachedSchema))
			{
				if (!string.IsNullOrEmpty(this.FSchema))
				{
					this.FCachedSchema = Devart.Odac.Units.OraClassesUni.OCISQLInfo.NormalizeName(this.FSchema, false, true);
				}
				else
				{
					this.FCachedSchema = this.GetCurrentSchema();
				}
			}
			string Result = this.FCachedSchema;
			return Result;
		}

		/// <summary>
		/// Interrupts a running call on the live session with the break routine for the current
		/// style; it does nothing while disconnected.
		/// </summary>
		public void BreakExec()
		{
			if (this.FConnected)
			{
				if (this.FOCICallStyle == TOCICallStyle.OCI73)
				{
					this.Check(Devart.Odac.Units.OraCallUni.obreak((IntPtr)this.LDA));
				}
				else if (this.FOCICallStyle == TOCICallStyle.OCI80)
				{
					this.Check(Devart.Odac.Units.OraCallUni.OCIBreak(this.hSvcCtx, this.hOCIError));
				}
				else
				{
					this.CheckOCI();
				}
			}
			return;
		}

		/// <summary>
		/// Tries to lock hBusy without waiting. A result of 0 means the lock was acquired. 258, the
		/// Windows timeout result, means another thread holds it and raises ORA-03127a. Any other
		/// result hits an assertion. Each success must be paired with Release.
		/// </summary>
		public void Busy()
		{
			if (this.FThreadSafety)
			{
				switch (Elrevia.Vcl.Units.Windows.WaitForSingleObject(this.hBusy, 0))
				{
					case 0:
						break;
					case 258:
						throw new EOraError(-3127, "ORA-03127a", null);
					default:
						Elrevia.Delphi.Units.System.Assert(false);
						break;
				}
			}
		}

		/// <summary>
		/// Blocks until hBusy is owned. 128 is accepted too; Windows returns it when the previous
		/// owner thread ended without releasing the mutex, and ownership then passes to this
		/// thread.
		/// </summary>
		public void BusyWait()
		{
			if (this.FThreadSafety)
			{
				switch (Elrevia.Vcl.Units.Windows.WaitForSingleObject(this.hBusy, uint.MaxValue))
				{
					case 0:
					case 128:
						break;
					case 258:
						throw new EOraError(-3127, "ORA-03127a", null);
					default:
						Elrevia.Delphi.Units.System.Assert(false);
						break;
				}
			}
		}

		/// <summary>
		/// Releases the mutex taken by Busy or BusyWait; it must run on the thread that took it.
		/// </summary>
		public void Release()
		{
			if (this.FThreadSafety)
			{
				Elrevia.Vcl.Units.Windows.ReleaseMutex(this.hBusy);
			}
		}

		/// <summary>
		/// Creates the shared ODAC window on first use, then returns a MethodThread that carries
		/// the run and end methods together with that window handle.
		/// </summary>
		public Elrevia.Vcl.TThread RunThread(TRunMethod RunMethod, TEndMethod EndMethod)
		{
			if (Devart.Odac.Units.OraClassesUni.hODACWindow == 0)
			{
				Devart.Odac.Units.OraClassesUni.AllocODACWnd();
			}
			TMethodDesc MethodDesc = new TMethodDesc();
			MethodDesc.RunMethod = RunMethod;
			MethodDesc.EndMethod = EndMethod;
			MethodDesc.hWindow = Devart.Odac.Units.OraClassesUni.hODACWindow;
			Elrevia.Vcl.TThread Result = new MethodThread(MethodDesc, false);
			return Result;
		}

		/// <summary>
		/// Clears the caller's reference and reports success; it neither waits for the thread nor
		/// signals it.
		/// </summary>
		public bool StopThread(ref Elrevia.Vcl.TThread hThread, [DefaultParameterValue(false)] bool APeekMessage)
		{
			hThread = null;
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// Under OCI73 it returns the logon area as it is. Under OCI80 it allocates a 64-byte area
		/// on first use and converts the service context into it on every call, so the caller gets
		/// an LDA for the current session.
		/// </summary>
		public CdaHandle GetLDA()
		{
			CdaHandle Result;
			if (this.FOCICallStyle == TOCICallStyle.OCI73)
			{
				Result = this.LDA;
			}
			else if (this.FOCICallStyle == TOCICallStyle.OCI80)
			{
				if ((IntPtr)this.LDA == IntPtr.Zero)
				{
					this.LDA = (CdaHandle)Marshal.AllocHGlobal(64);
				}
				this.Check(Devart.Odac.Units.OraCallUni.OCISvcCtxToLda(this.hSvcCtx, this.hOCIError, (IntPtr)this.LDA));
				Result = this.LDA;
			}
			else
			{
				this.CheckOCI();
				Result = (CdaHandle)IntPtr.Zero;
			}
			return Result;
		}

		/// <summary>
		/// Adopts an LDA created elsewhere. It disconnects, then marks the connection connected and
		/// non-native when the LDA is non-zero; a zero LDA leaves it disconnected and native. The
		/// connection count is not touched, which matches Disconnect decrementing only for native
		/// connections.
		/// </summary>
		public void SetLDA(CdaHandle Value)
		{
			if ((IntPtr)Value != (IntPtr)this.LDA)
			{
				this.Disconnect();
				this.LDA = Value;
				this.FNativeConnection = (IntPtr)this.LDA == IntPtr.Zero;
				this.FConnected = (IntPtr)this.LDA != IntPtr.Zero;
				if ((IntPtr)this.LDA != IntPtr.Zero && !Devart.Odac.Units.OraCallUni.OCIInited)
				{
					Devart.Odac.Units.OraClassesUni.OCIInit();
				}
				this.FOCICallStyleCommand = this.FOCICallStyle;
				if (this.FOCICallStyle == TOCICallStyle.OCI80)
				{
					// Under OCI80 the service context is derived from the adopted LDA so that
					// handle-based calls work on the same session.
					this.Check(Devart.Odac.Units.OraCallUni.OCILdaToSvcCtx(ref this.hSvcCtx, this.hOCIError, (IntPtr)this.LDA));
				}
			}
			return;
		}

		public IntPtr GetSvcCtx()
		{
			this.CheckOCI80();
			IntPtr Result = this.hSvcCtx;

			return Result;
		}

		/// <summary>
		/// Adopts a service context created elsewhere, using the same rules as SetLDA, and requires
		/// OCI80. The error handle comes from the shared state. The environment handle is read from
		/// the context itself, and the Unicode mode is then taken from that environment.
		/// </summary>
		public void SetSvcCtx(IntPtr Value)
		{
			this.CheckOCI80();
			if (Value != this.hSvcCtx)
			{
				this.Disconnect();
				this.hSvcCtx = Value;
				this.FNativeConnection = this.hSvcCtx == IntPtr.Zero;
				this.FConnected = this.hSvcCtx != IntPtr.Zero;
				if (this.hSvcCtx != IntPtr.Zero && !Devart.Odac.Units.OraCallUni.OCIInited)
				{
					Devart.Odac.Units.OraClassesUni.OCIInit();
				}
				this.FOCICallStyleCommand = this.FOCICallStyle;
				this.hOCIError = Devart.Odac.Units.OraCallUni.hOCIError;
				if (Value != IntPtr.Zero)
				{
					// The OrdinalToPtr/PtrToOrdinal pair gives OCIAttrGet1 a place to write the
					// environment handle, and the finally block copies it back into hOCIEnv even
					// when the call fails.
					IntPtr pTmp = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref this.hOCIEnv);
					try
					{
						this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet1(Value, 3, pTmp, IntPtr.Zero, 5, this.hOCIError));
					}
					finally
					{
						Devart.Dac.Units.MemUtils.PtrToOrdinal(pTmp, ref this.hOCIEnv);
					}
					this.FUnicodeEnv = Devart.Odac.Units.OraCallUni.IsUnicodeEnv(this.hOCIEnv, this.hOCIError);
				}
			}
			return;
		}

		/// <summary>
		/// Copies settings only, never live handles or cached server state; the cast assumes Source
		/// is a TOCIConnection. The five NLS entries, user flags included, are copied with
		/// Array.Copy.
		/// </summary>
		public override void Assign(Devart.Dac.TCRConnection Source)
		{
			base.Assign(Source);
			TOCIConnection Src = (Source as TOCIConnection);
			this.FThreadSafety = Src.FThreadSafety;
			this.FConnectMode = Src.FConnectMode;
			this.FEnableIntegers = Src.FEnableIntegers;
			this.FEnableLargeint = Src.FEnableLargeint;
			this.FEnableNumbers = Src.FEnableNumbers;
			this.FEnableWideOraClob = Src.FEnableWideOraClob;
			this.FInternalName = Src.FInternalName;
			this.FConnectionTimeout = Src.FConnectionTimeout;
			this.FStatementCache = Src.FStatementCache;
			this.FStatementCacheSize = Src.FStatementCacheSize;
			this.FHomeName = Src.FHomeName;
			this.FDirect = Src.FDirect;
			this.FConnectionType = Src.FConnectionType;
			this.FClientIdentifier = Src.FClientIdentifier;
			this.FOptimizerMode = Src.FOptimizerMode;
			this.FSchema = Src.FSchema;
			this.FEnableSQLTimeStamp = Src.FEnableSQLTimeStamp;
			this.FIntervalAsString = Src.FIntervalAsString;
			this.FSmallintPrecision = Src.FSmallintPrecision;
			this.FIntegerPrecision = Src.FIntegerPrecision;
			this.FLargeIntPrecision = Src.FLargeIntPrecision;
			this.FFloatPrecision = Src.FFloatPrecision;
			this.FBCDPrecision = Src.FBCDPrecision;
			this.FBCDScale = Src.FBCDScale;
			this.FFmtBCDPrecision = Src.FFmtBCDPrecision;
			this.FFmtBCDScale = Src.FFmtBCDScale;
			this.FCharset = Src.FCharset;
			Array.Copy(Src.FNlsParams, this.FNlsParams, 5);

			this.FCharLength = Src.FCharLength;
			this.FQueryCharLength = Src.FQueryCharLength;
			this.FUseUnicode = Src.FUseUnicode;
			this.FUnicodeAsNational = Src.FUnicodeAsNational;
		}

		/// <summary>
		/// Makes this connection share another's live session. It disconnects, reconciles the
		/// environment, initialises OCI, then adopts the source's LDA or service context according
		/// to the source's call style. Settings are copied through Assign, and the cached schema,
		/// charset id and maximum string size are copied too, so nothing needs to be queried again.
		/// A null source clears both the LDA and the service context.
		/// </summary>
		public override void AssignConnect(Devart.Dac.TCRConnection Source)
		{
			if (!object.Equals(Source, this))
			{
				this.Disconnect();
				this.SetupEnvironment();
				if (!Devart.Odac.Units.OraCallUni.OCIInited)
				{
					Devart.Odac.Units.OraClassesUni.OCIInit();
				}
				if (Source != null)
				{
					TOCIConnection Src = (Source as TOCIConnection);
					this.FOCICallStyle = Src.FOCICallStyle;
					if (this.FOCICallStyle == TOCICallStyle.OCI73)
					{
						this.SetLDA(Src.GetLDA());
					}
					else if (this.FOCICallStyle == TOCICallStyle.OCI80)
					{
						this.SetSvcCtx(Src.GetSvcCtx());
						this.hOCIError = Src.hOCIError;
					}
					else
					{
						this.CheckOCI();
					}

					this.Assign(Src);

					this.FCachedSchema = Src.FCachedSchema;
					this.FCharsetId = Src.FCharsetId;
					this.FMaxStringSize = Src.FMaxStringSize;
					this.FInternalTransaction.AssignConnect(Src.FInternalTransaction);
				}
				else
				{
					this.SetLDA((CdaHandle)IntPtr.Zero);
					this.SetSvcCtx(IntPtr.Zero);
					this.hOCIError = IntPtr.Zero;
				}
			}
			return;
		}

		/// <summary>
		/// Both call styles switch blocking mode through the LDA; under OCI80 GetLDA first converts
		/// the service context into one.
		/// </summary>
		public void SetNonBlocking(bool Value)
		{
			if (this.FConnected)
			{
				if (this.FOCICallStyle == TOCICallStyle.OCI73 || this.FOCICallStyle == TOCICallStyle.OCI80)
				{
					if (Value)
					{
						this.Check(Devart.Odac.Units.OraCallUni.onbset((IntPtr)this.GetLDA()));
					}
					else
					{
						this.Check(Devart.Odac.Units.OraCallUni.onbclr((IntPtr)this.GetLDA()));
					}
				}
				else
				{
					this.CheckOCI();
				}
			}
			return;
		}

		public TOCICallStyle GetOCICallStyle()
		{
			TOCICallStyle Result = this.FOCICallStyle;
			return Result;
		}

		/// <summary>
		/// A style change disconnects first, because the open session belongs to the old style.
		/// </summary>
		public void SetOCICallStyle(TOCICallStyle Value)
		{
			if (Value != this.FOCICallStyle)
			{
				this.Disconnect();
				this.FOCICallStyle = Value;
			}
			return;
		}

		public TOCICallStyle GetOCICallStyleCommand()
		{
			TOCICallStyle Result = this.FOCICallStyleCommand;
			return Result;
		}

		public int GetLastError()
		{
			int Result = this.FLastError;
			return Result;
		}

		public void SetLastError(int Value)
		{
			this.FLastError = Value;
		}

		/// <summary>
		/// Fills Fields with the column names of a table-like object. Under OCI73 nothing is added.
		/// Under OCI80 nothing is added when the library lacks OCI73 or the server version is
		/// exactly 8050. A failed describe returns the cleared list. Each loop pass describes
		/// TableName. Object type 1 or 2 ends the loop, type 7 rebuilds the name from attributes of
		/// the description and describes again, and any other type raises the object-not-exist
		/// error with code 4043.
		/// </summary>
		public void GetTableFields(string TableName, Elrevia.Vcl.TStringList Fields)
		{
			IntPtr DescHandle = IntPtr.Zero, ListHd = IntPtr.Zero, ColHd = IntPtr.Zero, ColParam = IntPtr.Zero;
			int TmpAttrSize = 0, TmpValue = 0;
			Fields.Clear();

			if (this.FOCICallStyleCommand != TOCICallStyle.OCI73)
			{
				if (this.FOCICallStyleCommand == TOCICallStyle.OCI80)
				{
					if ((Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) == 0 || this.GetOracleVersion() == 8050)
					{
						return;
					}
				}
				else
				{
					this.CheckOCI();
				}

				// The describe handle is allocated once and reused on every pass of the loop
				// below; the outer finally frees it.
				this.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(this.hOCIEnv, ref DescHandle, 7, 0, IntPtr.Zero));
				try
				{
					int AttrLen, ColCount, I;
					IntPtr AttrPtr, pTableName;
					int TmpListHd = 1;
					this.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet2(DescHandle, 7, ref TmpListHd, 0, 250, this.hOCIError));
					ushort ACount;
					IntPtr TmpSize = Marshal.AllocHGlobal(4);
					try
					{
						IntPtr pSObj;
						byte ObjType;
						string TmpAttr;
						string TmpSObj = "";
						while (true)
						{
							// The name is marshalled again on every pass, because each pass may
							// rebuild TableName.
							pTableName = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(TableName, ref TmpAttrSize, this.FUnicodeEnv);
							try
							{
								try
								{
									this.Check(Devart.Odac.Units.OraCallUni.OCIDescribeAny(this.GetSvcCtx(), this.hOCIError, pTableName, (uint)TmpAttrSize, 1, 0, 0, DescHandle));
								}
								catch (EOraError)
								{
									return;
								}
							}
							finally
							{
								Devart.Odac.Units.OraCallUni.FreeStringOCI(pTableName, this.FUnicodeEnv);
							}
							AttrPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref ListHd);
							try
							{
								this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet1(DescHandle, 7, AttrPtr, IntPtr.Zero, 124, this.hOCIError));
							}
							finally
							{
								Devart.Dac.Units.MemUtils.PtrToOrdinal(AttrPtr, ref ListHd);
							}
							this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet2(ListHd, 53, ref TmpValue, IntPtr.Zero, 123, this.hOCIError));

							ObjType = (byte)TmpValue;

							if (ObjType == 1 || ObjType == 2)
							{
								break;
							}
							if (ObjType != 7)
							{
								int ErrorCode = 4043;
								string _fmt1 = Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SObjectNotExist");
								object[] _args1 = new object[1];
								_args1[0] = TableName;
								Devart.Odac.Units.OraErrorUni.RaiseOraError(ErrorCode, Devart.Dac.Units.CRFunctions._Format(_fmt1, _args1));
								break;
							}

							// The name is rebuilt from right to left. Attribute 4 gives the object
							// name, attribute 9 a prefix joined with a dot, and attribute 111 a
							// suffix kept after '@'. For example, parts T, S and L give S.T@L.
							// Each part is quoted if needed.
							TableName = "";
							pSObj = IntPtr.Zero;
							AttrPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref pSObj);
							try
							{
								this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet1(ListHd, 53, AttrPtr, TmpSize, 4, this.hOCIError));
							}
							finally
							{
								Devart.Dac.Units.MemUtils.PtrToOrdinal(AttrPtr, ref pSObj);
							}
							AttrLen = Marshal.ReadInt32(TmpSize);

							TmpAttr = Devart.Odac.Units.OraClassesUni.OCISQLInfo.QuoteIfNeed(Devart.Odac.Units.OraCallUni.PtrToStringOCI(pSObj, AttrLen, this.FUnicodeEnv));
							TableName = TmpAttr + TableName;

							pSObj = IntPtr.Zero;
							AttrPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref pSObj);
							try
							{
								this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet1(ListHd, 53, AttrPtr, TmpSize, 9, this.hOCIError));
							}
							finally
							{
								Devart.Dac.Units.MemUtils.PtrToOrdinal(AttrPtr, ref pSObj);
							}
							AttrLen = Marshal.ReadInt32(TmpSize);

							TmpAttr = Devart.Odac.Units.OraClassesUni.OCISQLInfo.QuoteIfNeed(Devart.Odac.Units.OraCallUni.PtrToStringOCI(pSObj, AttrLen, this.FUnicodeEnv));
							if (!string.IsNullOrEmpty(TmpAttr))
							{
								TableName = TmpAttr + "." + TableName;
							}

							pSObj = IntPtr.Zero;
							AttrPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref pSObj);
							try
							{
								this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet1(ListHd, 53, AttrPtr, TmpSize, 111, this.hOCIError));
							}
							finally
							{
								Devart.Dac.Units.MemUtils.PtrToOrdinal(AttrPtr, ref pSObj);
							}
							AttrLen = Marshal.ReadInt32(TmpSize);

							TmpAttr = Devart.Odac.Units.OraClassesUni.OCISQLInfo.QuoteIfNeed(Devart.Odac.Units.OraCallUni.PtrToStringOCI(pSObj, AttrLen, this.FUnicodeEnv));
							if (!string.IsNullOrEmpty(TmpAttr))
							{
								// The '@' suffix is kept in TmpSObj across passes and appended to
								// every later name. A second non-empty suffix ends the method with
								// the list still empty.
								if (!string.IsNullOrEmpty(TmpSObj))
								{
									return;
								}
								TmpSObj = "@" + TmpAttr;
							}

							TableName = TableName + TmpSObj;
						}

						// Attribute 102 gives the column count, and attribute 103 the handle of
						// the column list that the loop below walks.
						this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet2(ListHd, 53, ref TmpValue, IntPtr.Zero, 102, this.hOCIError));
						ACount = (ushort)TmpValue;
						AttrPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref ColHd);
						try
						{
							this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet1(ListHd, 53, AttrPtr, IntPtr.Zero, 103, this.hOCIError));
						}
						finally
						{
							Devart.Dac.Units.MemUtils.PtrToOrdinal(AttrPtr, ref ColHd);
						}

						ColCount = ACount;
						// Column positions are 1-based. Each column's descriptor is freed right
						// after its name is read, even if reading the name fails.
						for (I = 1; I <= ColCount; I++)
						{
							this.Check(Devart.Odac.Units.OraCallUni.OCIParamGet(ColHd, 53, this.hOCIError, ref ColParam, (uint)I));
							try
							{
								pSObj = IntPtr.Zero;
								AttrPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref pSObj);
								try
								{
									this.Check(Devart.Odac.Units.OraCallUni.OCIAttrGet1(ColParam, 53, AttrPtr, TmpSize, 4, this.hOCIError));
								}
								finally
								{
									Devart.Dac.Units.MemUtils.PtrToOrdinal(AttrPtr, ref pSObj);
								}
								AttrLen = Marshal.ReadInt32(TmpSize);
								Fields.Add(Devart.Odac.Units.OraCallUni.PtrToStringOCI(pSObj, AttrLen, this.FUnicodeEnv));
							}
							finally
							{
								Devart.Odac.Units.OraCallUni.OCIDescriptorFree(ColParam, 53);
							}
						}
					}
					finally
					{
						Marshal.FreeHGlobal(TmpSize);
					}
				}
				finally
				{
					this.Check(Devart.Odac.Units.OraCallUni.OCIHandleFree(DescHandle, 7));
				}
			}
			return;
		}

		/// <summary>
		/// Applies one setting by numeric id; ids not listed here go to the base class, whose
		/// result is returned. Several ids act on the live session at once when connected (charset,
		/// char length, NLS values, statement cache size, client identifier, optimizer mode,
		/// schema), while the rest take effect on the next Connect.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant] object Value)
		{
			NamedValue Param = default(NamedValue);
			Param.Value = Value;
			bool Result = true;
			ushort Id;
			string TmpCharset;
			switch (Prop)
			{
				case 1002:
					this.FThreadSafety = Convert.ToBoolean(Param.Value);
					break;
				case 1006:
					SetNlsParamValue(this, ref Param, TNlsParamType.nlsDateFormat);
					break;
				case 1008:
					this.FConnectMode = (TConnectMode)Param.Value;
					break;
				case 1009:
					// The change is skipped when the value equals the current length, unless a
					// queried length is in force and the new value is non-zero. With querying on
					// and FCharLength 3, setting 3 goes through and fixes the length at 3. Setting
					// 0 turns querying on and reads the length from the server now; while
					// disconnected that read does nothing. FMaxStringSize is reset on every
					// change.
					if ((!this.FQueryCharLength || Convert.ToUInt16(Param.Value) == 0) && this.FCharLength == Convert.ToUInt16(Param.Value))
					{
						break;
					}
					this.FCharLength = Convert.ToUInt16(Param.Value);
					this.FMaxStringSize = 0;
					this.FQueryCharLength = this.FCharLength == 0;
					if (this.FCharLength == 0)
					{
						this.GetSessionParameters();
					}
					break;
				case 1011:
					this.FEnableIntegers = Convert.ToBoolean(Param.Value);
					break;
				case 1012:
					this.FInternalName = Devart.Dac.Units.CRFunctions._VarToStr(Param.Value);
					break;
				case 1015:
					Param.Text = Devart.Dac.Units.CRFunctions._VarToStr(Param.Value);
					// An unchanged name, with null equal to empty, is ignored. A new name is
					// checked at once by re-reading session parameters, and on error the previous
					// name and id are restored before the exception is rethrown.
					if ((this.FCharset ?? "") == (Param.Text ?? ""))
					{
						break;
					}
					TmpCharset = this.FCharset;
					Id = this.FCharsetId;
					this.FCharset = Param.Text;
					try
					{
						this.GetSessionParameters();
					}
					catch (Exception)
					{
						this.FCharset = TmpCharset;
						this.FCharsetId = Id;
						throw;
					}
					break;
				case 1016:
					SetNlsParamValue(this, ref Param, TNlsParamType.nlsDateLanguage);
					break;
				case 1017:
					SetNlsParamValue(this, ref Param, TNlsParamType.nlsTimeStampFormat);
					break;
				case 1018:
					SetNlsParamValue(this, ref Param, TNlsParamType.nlsTimeStampTZFormat);
					break;
				case 1021:
					SetNlsParamValue(this, ref Param, TNlsParamType.nlsNumericCharacters);
					break;
				case 1022:
					this.FEnableNumbers = Convert.ToBoolean(Param.Value);
					break;
				case 1023:
					this.FUseUnicode = Convert.ToBoolean(Param.Value);
					break;
				case 1024:
					this.FIntegerPrecision = Convert.ToInt32(Param.Value);
					break;
				case 1025:
					this.FFloatPrecision = Convert.ToInt32(Param.Value);
					break;
				case 1027:
					this.FDisconnectMode = Convert.ToBoolean(Param.Value);
					break;
				case 1031:
					this.FConnectionTimeout = Convert.ToInt32(Param.Value);
					break;
				case 1033:
					this.FStatementCache = Convert.ToBoolean(Param.Value);
					break;
				case 1034:
					// The size is always stored; when connected it is applied at once under the
					// conditions in SetStatementCacheSize.
					this.FStatementCacheSize = Convert.ToInt32(Param.Value);
					if (this.GetConnected())
					{
						this.SetStatementCacheSize(this.FStatementCacheSize);
					}
					break;
				case 1042:
					this.FHomeName = Devart.Dac.Units.CRFunctions._VarToStr(Param.Value);
					break;
				case 1043:
					// Turning direct mode on forces OCI80, disconnecting if the style changes;
					// turning it off leaves the call style alone.
					this.FDirect = Convert.ToBoolean(Param.Value);
					if (this.FDirect)
					{
						this.SetOCICallStyle(TOCICallStyle.OCI80);
					}
					break;
				case 1044:
					// Unchanged values are ignored, with null equal to empty; a new identifier is
					// sent at once when connected.
					if ((Devart.Dac.Units.CRFunctions._VarToStr(Param.Value) ?? "") == (this.FClientIdentifier ?? ""))
					{
						break;
					}
					this.FClientIdentifier = Devart.Dac.Units.CRFunctions._VarToStr(Param.Value);
					if (this.GetConnected())
					{
						this.SetClientIdentifier();
					}
					break;
				case 1045:
					if ((TOptimizerMode)Param.Value == this.FOptimizerMode)
					{
						break;
					}
					this.FOptimizerMode = (TOptimizerMode)Param.Value;
					if (this.GetConnected())
					{
						this.SetOptimizerMode();
					}
					break;
				case 1046:
					// Ignored in direct mode. True selects OCI73 and false the library default,
					// each through SetOCICallStyle, which disconnects when the style changes.
					if (this.FDirect)
					{
						break;
					}
					if (Convert.ToBoolean(Param.Value))
					{
						this.SetOCICallStyle(TOCICallStyle.OCI73);
					}
					else
					{
						this.SetOCICallStyle(Devart.Odac.Units.OraCallUni.OCICallStyle);
					}
					break;
				case 1047:
					// Unchanged schema names are ignored; when connected, a new name is applied
					// through SetCurrentSchema, which may raise if the schema does not exist.
					if ((Devart.Dac.Units.CRFunctions._VarToStr(Param.Value) ?? "") == (this.FSchema ?? ""))
					{
						break;
					}
					this.FSchema = Devart.Dac.Units.CRFunctions._VarToStr(Param.Value);
					if (this.GetConnected())
					{
						this.SetCurrentSchema(this.FSchema);
					}
					break;
				case 1048:
					this.FEnableSQLTimeStamp = Convert.ToBoolean(Param.Value);
					break;
				case 1049:
					this.FIntervalAsString = Convert.ToBoolean(Param.Value);
					break;
				case 1050:
					this.FSmallintPrecision = Convert.ToInt32(Param.Value);
					break;
				case 1051:
					this.FLargeIntPrecision = Convert.ToInt32(Param.Value);
					break;
				case 1052:
					// The value is read as text and split into precision and scale by
					// GetPrecAndScale.
					Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Devart.Dac.Units.CRFunctions._VarToStr(Param.Value), ref this.FBCDPrecision, ref this.FBCDScale);
					break;
				case 1053:
					Devart.Odac.Units.OraClassesUni.GetPrecAndScale(Devart.Dac.Units.CRFunctions._VarToStr(Param.Value), ref this.FFmtBCDPrecision, ref this.FFmtBCDScale);
					break;
				case 1057:
					this.FEnableLargeint = Convert.ToBoolean(Param.Value);
					break;
				case 1058:
					// Overrides the Unicode flag directly; a later session setup replaces it with
					// the mode of the actual environment.
					this.FUnicodeEnv = Convert.ToBoolean(Param.Value);
					break;
				case 1060:
					this.FEnableWideOraClob = Convert.ToBoolean(Param.Value);
					break;
				case 1065:
					this.FUnicodeAsNational = Convert.ToBoolean(Param.Value);
					break;
				default:
					Result = base.SetProp(Prop, Param.Value);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Reads one setting by numeric id; ids not listed go to the base class. Property 40
		/// reports the computed maximum string size. Property 1009 reports 0 while the length is
		/// queried rather than fixed. NLS values that are still empty are read from the server
		/// first.
		/// </summary>
		public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 40:
					Value = this.GetMaxStringSize();
					break;
				case 1009:
					if (this.FQueryCharLength)
					{
						Value = (sbyte) 0;
					}
					else
					{
						Value = this.FCharLength;
					}
					break;
				case 1015:
					Value = this.FCharset;
					break;
				case 1023:
					Value = this.FUseUnicode;
					break;
				case 1006:
					GetNlsParamValue(ref Value, this, TNlsParamType.nlsDateFormat);
					break;
				case 1016:
					GetNlsParamValue(ref Value, this, TNlsParamType.nlsDateLanguage);
					break;
				case 1017:
					GetNlsParamValue(ref Value, this, TNlsParamType.nlsTimeStampFormat);
					break;
				case 1018:
					GetNlsParamValue(ref Value, this, TNlsParamType.nlsTimeStampTZFormat);
					break;
				case 1021:
					GetNlsParamValue(ref Value, this, TNlsParamType.nlsNumericCharacters);
					break;
				default:
					Result = base.GetProp(Prop, ref Value);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Returns false at once when already invalid and never retries. Otherwise it pings when
		/// the library is not OCI80-only and both the client library version and the cached server
		/// version are 10200 or above; in all other cases it commits the internal transaction as a
		/// round trip. Any exception marks the connection invalid.
		/// </summary>
		public override bool CheckIsValid()
		{
			bool Result;
			if (!this.FIsValid)
			{
				Result = false;
			}
			else
			{
				this.FIsValid = true;
				try
				{
					if (Devart.Odac.Units.OraCallUni.PossibleOCICallStyles != TOCICallStyleSet.OCI80 && 
						Devart.Odac.Units.OraCallUni.OCIVersion >= 10200 &&
						this.FOracleVersion >= 10200)
					{
						this.Check(Devart.Odac.Units.OraCallUni.OCIPing(this.GetSvcCtx(), this.hOCIError, 0));
					}
					else
					{
						this.FInternalTransaction.Commit();
					}
				}
				catch (Exception)
				{
					this.FIsValid = false;
				}
				Result = this.FIsValid;
			}
			return Result;
		}

		/// <summary>
		/// Asserts that the connection belongs to a pool, and clears the failover handler before
		/// the base class returns it to the pool.
		/// </summary>
		public override void ReturnToPool()
		{
			if (this.FPool == null)
			{
				Elrevia.Delphi.Units.System.Assert(false);
			}
			this.FOnFailover = null;
			base.ReturnToPool();
		}

		/// <summary>
		/// Must be set before Connect; a direct session then attaches to the proxy's server and
		/// session handles instead of its own.
		/// </summary>
		[Browsable(false)]
		public TOCIConnection ProxyConnection
		{
			get
			{
				TOCIConnection Result = this.FProxyConnection;
				return Result;
			}
			set
			{
				this.FProxyConnection = value;
			}
		}
    
		/// <summary>
		/// Current environment handle; it is zero while disconnected, because Disconnect clears it.
		/// </summary>
		[Browsable(false)]
		public IntPtr OCIEnv
		{
			get
			{
				IntPtr Result = this.hOCIEnv;
				return Result;
			}
		}

		[Browsable(false)]
		public bool UnicodeEnv
		{
			get
			{
				bool Result = this.FUnicodeEnv;
				return Result;
			}
		}
    
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TFailoverCallback get_OnFailover()
		{
			TFailoverCallback Result = FOnFailover;
			return Result;
		}
		
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnFailover(TFailoverCallback Value)
		{
			FOnFailover = Value;
		}

		/// <summary>
		/// Event with a single handler. Add replaces any existing handler instead of combining, and
		/// remove clears it only when the given handler is the current one.
		/// </summary>
		[Browsable(false)] public event TFailoverCallback OnFailover
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnFailover(value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnFailover() == value)
				{
					this.set_OnFailover(null);
				}
			}
		}

		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TInfoMessageCallback get_OnInfoMessage()
		{
			TInfoMessageCallback Result = FOnInfoMessage;
			return Result;
		}
		
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnInfoMessage(TInfoMessageCallback Value)
		{
			FOnInfoMessage = Value;
		}

		/// <summary>
		/// Same single-handler rules as OnFailover; OraError calls this handler for OCI80 info
		/// statuses instead of raising them.
		/// </summary>
		[Browsable(false)] public event TInfoMessageCallback OnInfoMessage
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnInfoMessage(value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnInfoMessage() == value)
				{
					this.set_OnInfoMessage(null);
				}
			}
		}

		/// <summary>
		/// Runs the OraClassesUni class constructor first, so the shared settings read by the
		/// instance constructor are initialised.
		/// </summary>
		static TOCIConnection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Devart.Odac.Units.OraClassesUni).TypeHandle);
		}

		/// <summary>
		/// Maps FConnectMode to the mode flags for beginning a session; MTS uses its own set of
		/// values. Only SYSOPER, SYSDBA and, outside MTS, SYSASM give non-zero flags; every other
		/// mode gives 0.
		/// </summary>
		private static int GetSessionMode([In] TOCIConnection Self, bool MTS)
		{
			int Result;
			if (MTS)
			{
				switch (Self.FConnectMode)
				{
					case TConnectMode.cmSysOper:
						Result = 16;
						break;
					case TConnectMode.cmSysDBA:
						Result = 4;
						break;
					default:
						Result = 0;
						break;
				}
				return Result;
			}
			switch (Self.FConnectMode)
			{
				case TConnectMode.cmSysOper:
					Result = 4;
					break;
				case TConnectMode.cmSysDBA:
					Result = 2;
					break;
				case TConnectMode.cmSysASM:
					Result = 0x8000;
					break;
				default:
					Result = 0;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Builds a direct OCI80 session on the shared environment. It allocates the service
		/// context, server and session handles when missing (no server handle for a proxy), sets
		/// the client identifier with a 9000+ library and attaches to FServer unless proxied. It
		/// then sets credentials, mode and, for OCI80-only libraries, timeout and charset, begins
		/// the session and stores it in the service context. Credential kind 3 is used with a
		/// proxy, 1 with a user name, and 2 without one.
		/// </summary>
		private static void InitDirectSession([In] ref ConnectionParams Info, [In] TOCIConnection Self)
		{
			Self.hOCIEnv = Devart.Odac.Units.OraCallUni.hOCIEnv;
			Self.hOCIError = Devart.Odac.Units.OraCallUni.hOCIError;
			Self.FUnicodeEnv = Devart.Odac.Units.OraCallUni.IsUnicodeEnv(Self.hOCIEnv, Self.hOCIError);
			// A Unicode environment demands that FUseUnicode is set; RaiseError throws before any
			// handle is allocated.
			if (Self.FUnicodeEnv && !Self.FUseUnicode)
			{
				Self.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SUseUnicodeRequired"));
			}
			// Handles are allocated only when their field is zero, so handles kept from an earlier
			// attempt are reused.
			if (Self.hSvcCtx == IntPtr.Zero)
			{
				Self.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(Self.hOCIEnv, ref Self.hSvcCtx, 3, 0, IntPtr.Zero));
			}
			if (Self.FProxyConnection == null && Self.hServer == IntPtr.Zero)
			{
				Self.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(Self.hOCIEnv, ref Self.hServer, 8, 0, IntPtr.Zero));
			}
			if (Self.hSession == IntPtr.Zero)
			{
				Self.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(Self.hOCIEnv, ref Self.hSession, 9, 0, IntPtr.Zero));
			}
			if (!string.IsNullOrEmpty(Self.FClientIdentifier) && Devart.Odac.Units.OraCallUni.OCIVersion >= 9000)
			{
				Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FClientIdentifier, ref Info.Size, Self.FUnicodeEnv);
				Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSession, 9, Info.Handle, (uint)Info.Size, 278, Self.hOCIError);
				Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
				Self.Check(Info.Res);
			}
			try
			{
				if (Self.FProxyConnection == null)
				{
					Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FServer, ref Info.Size, Self.FUnicodeEnv);
					Info.Res = Devart.Odac.Units.OraCallUni.OCIServerAttach(Self.hServer, Self.hOCIError, Info.Handle, Info.Size, 0);
					Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
					Self.Check(Info.Res);
				}
				if ((Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) != 0  && Self.FProxyConnection == null)
				{
					Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FInternalName, ref Info.Size, Self.FUnicodeEnv);
					Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hServer, 8, Info.Handle, 0, 25, Self.hOCIError);
					Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
					Self.Check(Info.Res);
				}
				try
				{
					if (Self.FProxyConnection == null)
					{
						Self.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSvcCtx, 3, Self.hServer, 0, 6, Self.hOCIError));
					}
					else
					{
						Self.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSvcCtx, 3, Self.FProxyConnection.hServer, 0, 6, Self.hOCIError));
					}
					// With a proxy, the user name and any non-empty password are set on this
					// session, and the proxy's session is attached through attribute 99.
					if (Self.FProxyConnection != null)
					{
						Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FUsername, ref Info.Size, Self.FUnicodeEnv);
						Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSession, 9, Info.Handle, (uint)Info.Size, 22, Self.hOCIError);
						Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
						Self.Check(Info.Res);
						if (!string.IsNullOrEmpty(Self.FPassword))
						{
							Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FPassword, ref Info.Size, Self.FUnicodeEnv);
							Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSession, 9, Info.Handle, (uint)Info.Size, 23, Self.hOCIError);
							Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
							Self.Check(Info.Res);
						}
						Self.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSession, 9, Self.FProxyConnection.hSession, 0, 99, Self.hOCIError));
						Info.Credt = 3;
					}
					else
					{
						if (!string.IsNullOrEmpty(Self.FUsername))
						{
							Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FUsername, ref Info.Size, Self.FUnicodeEnv);
							Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSession, 9, Info.Handle, (uint)Info.Size, 22, Self.hOCIError);
							Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
							Self.Check(Info.Res);
							Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FPassword, ref Info.Size, Self.FUnicodeEnv);
							Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSession, 9, Info.Handle, (uint)Info.Size, 23, Self.hOCIError);
							Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
							Self.Check(Info.Res);
							Info.Credt = 1;
						}
						else
						{
							Info.Credt = 2;
						}
					}
					// The statement-cache mode flag 64 is added under the same conditions
					// SetStatementCacheSize checks.
					Info.Mode = (uint)GetSessionMode(Self, false);
					if (Self.FStatementCache &&
						(Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) != 0 && 
						Self.FOCICallStyle == TOCICallStyle.OCI80 && 
						Devart.Odac.Units.OraCallUni.OCIVersion > 9200)
					{
						Info.Mode |= 64;
					}

					if (Devart.Odac.Units.OraCallUni.PossibleOCICallStyles == TOCICallStyleSet.OCI80)
					{
						Self.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet2(Self.hSvcCtx, 3, ref Self.FConnectionTimeout, 0, 10001, Self.hOCIError));
						if (Self.FUseUnicode)
						{
							Info.CharsetId = 1000;
							Self.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet2(Self.hSvcCtx, 3, ref Info.CharsetId, 0, 31, Self.hOCIError));
						}
						else if (!string.IsNullOrEmpty(Self.FCharset))
						{
							Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FCharset, ref Info.Size, Self.FUnicodeEnv);
							Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSvcCtx, 3, Info.Handle, 0, 20, Self.hOCIError);
							Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
							Self.Check(Info.Res);
						}
					}

					Self.Check(Devart.Odac.Units.OraCallUni.OCISessionBegin(Self.hSvcCtx, Self.hOCIError, Self.hSession, Info.Credt, Info.Mode));
					Self.Check(Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hSvcCtx, 3, Self.hSession, 0, 7, Self.hOCIError));
					// Against a server below 8000, commands fall back to OCI73 while the
					// connection itself stays OCI80.
					if ((Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) != 0 && Self.GetOracleVersion() < 8000)
					{
						Self.FOCICallStyleCommand = TOCICallStyle.OCI73;
					}
				}
				catch (Exception)
				{
					// The inner handler detaches from the server, then rethrows to the outer
					// handler, which frees the handles.
					if (Self.hServer != IntPtr.Zero)
					{
						Self.Check(Devart.Odac.Units.OraCallUni.OCIServerDetach(Self.hServer, Self.hOCIError, 0));
					}
					throw;
				}
			}
			catch (Devart.Dac.EFailOver)
			{
			}
			catch (Exception)
			{
				// Frees all three handles and zeroes every handle field, including the borrowed
				// environment and error handles, so a retry starts from fresh allocations.
				if (Self.hSession != IntPtr.Zero)
				{
					Devart.Odac.Units.OraCallUni.OCIHandleFree(Self.hSession, 9);
				}
				if (Self.hServer != IntPtr.Zero)
				{
					Devart.Odac.Units.OraCallUni.OCIHandleFree(Self.hServer, 8);
				}
				if (Self.hSvcCtx != IntPtr.Zero)
				{
					Devart.Odac.Units.OraCallUni.OCIHandleFree(Self.hSvcCtx, 3);
				}
				Self.hSession = IntPtr.Zero;
				Self.hServer = IntPtr.Zero;
				Self.hSvcCtx = IntPtr.Zero;
				Self.hOCIError = IntPtr.Zero;
				Self.hOCIEnv = IntPtr.Zero;
				throw;
			}
		}

		/// <summary>
		/// Takes a session from the OCI pool named by the connect string. User and password are set
		/// on an auth-info handle. The mode is 1, plus 4 with statement caching under the same
		/// conditions as for direct sessions. OCISessionGet fills hSvcCtx. The returned tags and
		/// found flag are not used. On failure only the auth-info handle is freed.
		/// </summary>
		private static void InitPooledSession([In] ref ConnectionParams Info, [In] TOCIConnection Self)
		{
			Self.CheckOCI80();
			Self.FOCIPoolName = Info.ConnectString;
			Self.hOCIEnv = Devart.Odac.Units.OraCallUni.hOCIEnv;
			Self.hOCIError = Devart.Odac.Units.OraCallUni.hOCIError;
			Self.FUnicodeEnv = Devart.Odac.Units.OraCallUni.IsUnicodeEnv(Self.hOCIEnv, Self.hOCIError);
			if (Self.FUnicodeEnv && !Self.FUseUnicode)
			{
				Self.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SUseUnicodeRequired"));
			}
			if (Self.hOCIAuthInfo == IntPtr.Zero)
			{
				Self.Check(Devart.Odac.Units.OraCallUni.OCIHandleAlloc(Self.hOCIEnv, ref Self.hOCIAuthInfo, 9, 0, IntPtr.Zero));
			}
			IntPtr RetTags = IntPtr.Zero;
			uint RetTagsLen = 0;
			Elrevia.Delphi.LongBool Found = default(Elrevia.Delphi.LongBool);
			try
			{
				Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FUsername, ref Info.Size, Self.FUnicodeEnv);
				Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hOCIAuthInfo, 9, Info.Handle, (uint)Info.Size, 22, Self.hOCIError);
				Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
				Self.Check(Info.Res);
				Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FPassword, ref Info.Size, Self.FUnicodeEnv);
				Info.Res = Devart.Odac.Units.OraCallUni.OCIAttrSet1(Self.hOCIAuthInfo, 9, Info.Handle, (uint)Info.Size, 23, Self.hOCIError);
				Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
				Self.Check(Info.Res);
				Info.Mode = 1;
				if (Self.FStatementCache &&
					(Devart.Odac.Units.OraCallUni.PossibleOCICallStyles & TOCICallStyleSet.OCI73) != 0 && 
					Self.FOCICallStyle == TOCICallStyle.OCI80 &&
					Devart.Odac.Units.OraCallUni.OCIVersion > 9200)
				{
					Info.Mode |= 4;
				}
				Info.Handle = Devart.Odac.Units.OraCallUni.StringToHGlobalOCI(Self.FOCIPoolName, ref Info.Size, Self.FUnicodeEnv);
				Info.Res = Devart.Odac.Units.OraCallUni.OCISessionGet(Self.hOCIEnv, Self.hOCIError, ref Self.hSvcCtx, Self.hOCIAuthInfo, Info.Handle, (uint)Info.Size, IntPtr.Zero, 0, ref RetTags, ref RetTagsLen, ref Found, 1);
				Devart.Odac.Units.OraCallUni.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
				Self.Check(Info.Res);
			}
			catch (Exception)
			{
				if (Self.hOCIAuthInfo != IntPtr.Zero)
				{
					Self.Check(Devart.Odac.Units.OraCallUni.OCIHandleFree(Self.hOCIAuthInfo, 9));
					Self.hOCIAuthInfo = IntPtr.Zero;
				}
				throw;
			}
		}

		/// <summary>
		/// Obtains an MTS service context and its environment for the user, password and server
		/// through OraMTSSvcGet, then takes the error handle from the shared state and checks the
		/// Unicode requirement.
		/// </summary>
		private static void InitMtsSession([In] TOCIConnection Self)
		{
			Devart.Odac.Units.OraCallUni.InitMTS();
			IntPtr pUsername = Marshal.StringToHGlobalAnsi(Self.FUsername);
			IntPtr pPassword = Marshal.StringToHGlobalAnsi(Self.FPassword);
			IntPtr pServer = Marshal.StringToHGlobalAnsi(Self.FServer);
			try
			{
				Self.MTSCheck(Devart.Odac.Units.OraCallUni.OraMTSSvcGet(Self.FUsername, Self.FPassword, Self.FServer, ref Self.hSvcCtx, ref Self.hOCIEnv, 1));
			}
			finally
			{
				Marshal.FreeHGlobal(pServer);
				Marshal.FreeHGlobal(pPassword);
				Marshal.FreeHGlobal(pUsername);
			}
			Self.hOCIError = Devart.Odac.Units.OraCallUni.hOCIError;
			Self.FUnicodeEnv = Devart.Odac.Units.OraCallUni.IsUnicodeEnv(Self.hOCIEnv, Self.hOCIError);
			if (Self.FUnicodeEnv && !Self.FUseUnicode)
			{
				Self.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SUseUnicodeRequired"));
			}
		}
		
		/// <summary>
		/// Extracts the dotted version number from a banner. It finds the first '.', steps back
		/// over one digit or, when the character before that is also a digit, two. It then takes
		/// text up to the next space. For example, "Release 10.2.0.1.0 - Production" has its dot at
		/// P=11, L becomes 9, and the result is "10.2.0.1.0". A banner with no dot in the right
		/// place, or no space after the number, gives "".
		/// </summary>
		private static string ExtractVersionNumber(string RawVersion)
		{
			int P, L;
			string Result = "";
			P = Elrevia.Delphi.Units.System.Pos(".", RawVersion);
			if (P > 1)
			{
				L = P - 1;
				if (L > 1 && RawVersion[L - 2] >= '0' && RawVersion[L - 2] <= '9')
				{
					L--;
				}
				P = RawVersion.Substring(L - 1).IndexOf(' ') + 1;
				if (P > 0)
				{
					Result = RawVersion.Substring(L - 1, P - 1);
				}
			}
			return Result;
		}

		/// <summary>
		/// Stores a changed value; an unchanged value, with null equal to empty, does nothing. A
		/// non-empty value becomes user-defined and is sent to the session at once when connected.
		/// An empty value clears the user flag and is not sent, so the session keeps its current
		/// setting until it reconnects.
		/// </summary>
		private static void SetNlsParamValue([In] TOCIConnection Self, [In] ref NamedValue Param, TNlsParamType ParamType)
		{
			Param.Text = Devart.Dac.Units.CRFunctions._VarToStr(Param.Value);
			if ((Self.FNlsParams[(int)ParamType].Value ?? "") != (Param.Text ?? ""))
			{
				Self.FNlsParams[(int)ParamType].Value = Param.Text;
				Self.FNlsParams[(int)ParamType].IsUserDefined = !string.IsNullOrEmpty(Param.Text);
				if (Self.FNlsParams[(int)ParamType].IsUserDefined)
				{
					Self.SetNlsParameter(Self.FNlsParams[(int)ParamType].Name, Self.FNlsParams[(int)ParamType].Value);
				}
			}
			return;
		}
	
		/// <summary>
		/// An empty value triggers GetSessionParameters to fill it from the server; while
		/// disconnected that does nothing, and the empty value is returned.
		/// </summary>
		private static void GetNlsParamValue([In] [Elrevia.Vcl.Variant] ref object Value, [In] TOCIConnection Self, TNlsParamType ParamType)
		{
			if (string.IsNullOrEmpty(Self.FNlsParams[(int)ParamType].Value))
			{
				Self.GetSessionParameters();
			}
			Value = Self.FNlsParams[(int)ParamType].Value;
		}
		/// <summary>
		/// Class reference for the base connection machinery. CreateInstance builds a new
		/// TOCIConnection, and FClassParent links to the base connection factory.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class TOCIConnectionFactory : Devart.Dac.TCRConnection.ClassSelf
		{
			public static new TOCIConnectionFactory Instance;
			public TOCIConnectionFactory()
			{
				FInstanceTypeHandle = typeof(TOCIConnection).TypeHandle;
				FClassParent = Devart.Dac.TCRConnection.ClassSelf.Instance;
			}
			/// <summary>
			/// Creates the single instance, then runs the TOCIConnection class constructor so its
			/// own static setup has run before any instance is created.
			/// </summary>
			static TOCIConnectionFactory()
			{
				Instance = new TOCIConnectionFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOCIConnection).TypeHandle);
			}
			public override object CreateInstance()
			{
				return new TOCIConnection();
			}

		}
	}
}
