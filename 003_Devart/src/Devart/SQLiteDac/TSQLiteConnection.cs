/*
 * Wraps one SQLite database connection around a native handle. Settings arrive as integer property
 * ids through SetProp and are kept in fields. A few setters also push the new value to an open
 * handle at once, while the rest only matter at the next Connect. Connect takes a process-wide
 * lock to keep a shared count of active connections, opens the file, applies the key and stored
 * settings, and undoes everything if a step fails. Helper objects are created on first request,
 * and the Encode/Decode methods choose between UTF-8 and the default code page.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac
{
	[TUnitName("Devart.SQLiteDac.LiteClassesUni")]
	public partial class TSQLiteConnection : TCRConnection
	{
		/// <summary>
		/// Native handle. It is zero while disconnected and is set either by sqlite3_open or by
		/// copying another connection's handle in AssignConnect.
		/// </summary>
		internal IntPtr FSQLite;
		/// <summary>
		/// Created on first use by CheckCommand and reused by every ExecCommand call; Dispose frees
		/// it.
		/// </summary>
		internal TSQLiteCommand FCommand;
		internal TSQLiteTypes FLiteTypes;
		internal TSQLiteCollationManager FCollationManager;
		internal TSQLiteFunctionManager FFunctionManager;
		internal string FDatabase;
		internal string FClientLibrary;
		internal bool FUseUnicode;
		internal bool FASCIIDataBase;
		internal string FEncryptionKey;
		internal string FDateFormat;
		internal string FTimeFormat;
		internal bool FEnableSharedCache;
		internal int FBusyTimeout;
		internal bool FReadUncommitted;
		internal bool FDefaultCollations;
		internal long FLastInsertId;
	    internal bool FForeignKeys;

		[Browsable(false)]
		public bool ASCIIDataBase
		{
            get { return FASCIIDataBase; }
		}

		/// <summary>
		/// A change of value disconnects first, because the flag feeds IsUnicodeDataBase and so
		/// changes how every string is encoded. Setting the same value leaves an open connection
		/// untouched.
		/// </summary>
		internal void SetASCIIDataBase([In] bool Value)
		{
			if (FASCIIDataBase != Value)
				Disconnect();

			FASCIIDataBase = Value;
		}

		[Browsable(false)]
		public IntPtr SQLite
		{
            get { return FSQLite; }
		}

		[Browsable(false)]
		public bool UseUnicode
		{
            get { return FUseUnicode; }
		}

		/// <summary>
		/// The field is always updated, but the native call is made only while connected; otherwise
		/// Connect applies the stored value after opening.
		/// </summary>
		internal void SetBusyTimeout([In] int Value)
		{
			FBusyTimeout = Value;
			if (FConnected)
				InternalSetBusyTimeout(FBusyTimeout);
		}

		internal void SetReadUncommitted([In] bool Value)
		{
			FReadUncommitted = Value;
			if (FConnected)
				InternalSetReadUncommitted(FReadUncommitted);
		}

		internal void SetDefaultCollations([In] bool Value)
		{
			FDefaultCollations = Value;
			if (FConnected)
				InternalSetDefaultCollations(Value);
		}

		[Browsable(false)]
		public string DateFormat
		{
            get { return FDateFormat; }
		}

		[Browsable(false)]
		public string TimeFormat
		{
            get { return FTimeFormat; }
		}

	    [Browsable(false)]
	    public bool ForeignKeys
	    {
            get { return FForeignKeys; }
	    }

	    internal void SetForeignKeys([In] bool Value)
	    {
	        FForeignKeys = Value;

	        if (FConnected)
	            InternalSetForeignKeys(FForeignKeys);
	    }

	    /// <summary>
	    /// Builds the shared internal command and binds it to this connection once; later calls
	    /// reuse it.
	    /// </summary>
	    internal void CheckCommand()
		{
			if (FCommand == null)
			{
				FCommand = new TSQLiteCommand();
				FCommand.SetConnection(this);
			}
		}

		/// <summary>
		/// Runs a single statement through the shared command, so it needs an open handle.
		/// </summary>
		protected internal void ExecCommand([In] string SQL)
		{
			CheckCommand();

			FCommand.SetSQL(SQL);
			FCommand.Execute(1);
		}

		/// <summary>
		/// Passes the field rather than the parameter; both callers set or pass the field, so the
		/// two always agree.
		/// </summary>
		protected internal void InternalSetBusyTimeout([In] int Value)
		{
			Check(LiteCallUni.sqlite3_busy_timeout(FSQLite, FBusyTimeout));
		}

		protected internal void InternalSetReadUncommitted([In] bool Value)
		{
			if (Value)
				ExecCommand("PRAGMA read_uncommitted = true");
			else
				ExecCommand("PRAGMA read_uncommitted = false");
		}

		/// <summary>
		/// Works through the collation manager, which is created on first use.
		/// </summary>
		protected internal void InternalSetDefaultCollations([In] bool Value)
		{
			if (Value)
				GetCollationManager().RegisterDefaultCollations();
			else
				GetCollationManager().UnRegisterDefaultCollations();
		}

	    protected internal void InternalSetForeignKeys([In] bool Value)
	    {
	        if (Value)
	            ExecCommand("PRAGMA foreign_keys = ON");
	        else
	            ExecCommand("PRAGMA foreign_keys = OFF");
	    }

	    /// <summary>
	    /// Re-exposes the base property under narrower access by hiding it with new.
	    /// </summary>
	    protected internal new bool EnableBCD
	    {
            get { return base.EnableBCD; }
            set { base.EnableBCD = value; }
	    }

	    protected internal new bool EnableFMTBCD
	    {
            get { return base.EnableFMTBCD; }
            set { base.EnableFMTBCD = value; }
	    }

		/// <summary>
		/// Runs the LiteClassesUni type initializer before any instance exists, so the shared lock
		/// and connection counter it holds are ready for Connect.
		/// </summary>
		static TSQLiteConnection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(LiteClassesUni).TypeHandle);
		}

		public TSQLiteConnection() : base()
		{
			// An empty key makes Connect skip DecryptDatabase. The helper objects stay null until
			// first requested.
			FBusyTimeout = 0;
			FEnableSharedCache = false;
			FEncryptionKey = "";
			FReadUncommitted = false;

			FCommand = null;
			FLiteTypes = null;
			FCollationManager = null;
			FForeignKeys = false;
			FFunctionManager = null;
		}

		/// <summary>
		/// Disconnects before freeing the helpers. The Disposed_ flag turns any later call into a
		/// no-op.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Disconnect();

				FFunctionManager?.Free();
				FCollationManager?.Free();
				FLiteTypes?.Free();

				FCommand?.Free();

				base.Dispose();
				Disposed_ = true;
			}
		}

		public override TCRCommand.CommandFactory GetCommandClass()
		{
			return TSQLiteCommand.SQLiteCommandFactory.Instance;
		}

		public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			return TSQLiteTransaction.SQLiteTransactionFactory.Instance;
		}

		/// <summary>
		/// Ids 1005, 1007, 1008, 1010 and 1013 go through setters that act on a live connection,
		/// while the other handled ids only store a field for the next Connect. Unknown ids fall
		/// through to the base class, which supplies the result.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant] object Value)
		{
			bool Result = true;

			switch (Prop)
			{
				case 38:
					FDatabase = Convert.ToString(Value);
					break;

				case 1002:
					FClientLibrary = Convert.ToString(Value);
					break;

				case 1001:
					FUseUnicode = Convert.ToBoolean(Value);
					break;

				case 1005:
					SetASCIIDataBase(Convert.ToBoolean(Value));
					break;

				case 1004:
					FEncryptionKey = Convert.ToString(Value);
					break;

				case 1006:
					FEnableSharedCache = Convert.ToBoolean(Value);
					break;

				case 1007:
					SetBusyTimeout(Convert.ToInt32(Value));
					break;

				case 1008:
					SetReadUncommitted(Convert.ToBoolean(Value));
					break;

				case 1010:
					SetDefaultCollations(Convert.ToBoolean(Value));
					break;

				case 1011:
					FDateFormat = Convert.ToString(Value);
					break;

				case 1012:
					FTimeFormat = Convert.ToString(Value);
					break;

			    case 1013:
			        SetForeignKeys(Convert.ToBoolean(Value));
			        break;

				default:
					Result = base.SetProp(Prop, Value);
					break;
			}

			return Result;
		}

		/// <summary>
		/// Mirrors SetProp. Id 49 is readable here only, since SetProp has no case for it and
		/// passes it on to the base class.
		/// </summary>
		public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
		{
			bool Result = true;

			switch (Prop)
			{
				case 38:
					Value = FDatabase;
					break;

				case 49:
					Value = FLastInsertId;
					break;

				case 1001:
					Value = FUseUnicode;
					break;

				case 1002:
					Value = FClientLibrary;
					break;

				case 1004:
					Value = FEncryptionKey;
					break;

				case 1005:
					Value = FASCIIDataBase;
					break;

				case 1006:
					Value = FEnableSharedCache;
					break;

				case 1007:
					Value = FBusyTimeout;
					break;

				case 1008:
					Value = FReadUncommitted;
					break;

				case 1010:
					Value = FDefaultCollations;
					break;

				case 1011:
					Value = FDateFormat;
					break;

				case 1012:
					Value = FTimeFormat;
					break;

                case 1013:
			        Value = FForeignKeys;
			        break;

				default:
					Result = base.GetProp(Prop, ref Value);
					break;
			}

			return Result;
		}

		/// <summary>
		/// A zero code returns silently. Any other code fetches the message stored on the handle
		/// and raises it through ProcessError.
		/// </summary>
		public void Check(int ErrorCode)
		{
			if (ErrorCode != 0)
			{
				string s = null;
				LiteCallUni.GetLiteErrorMsg(FSQLite, ref s);
				ProcessError(ErrorCode, s, Component);
			}
		}

		/// <summary>
		/// For a non-zero code, this first asks the handle for its own error code and, if that is
		/// non-zero, reports it through Check. Otherwise it uses the predefined message for the
		/// passed code. Example: the call returns 1 but the handle holds 0, so the predefined text
		/// for 1 is reported.
		/// </summary>
		public void CheckExtended(int ErrorCode)
		{
			if (ErrorCode != 0)
			{
				int I = 0;
				LiteCallUni.GetLiteErrorCode(FSQLite, ref I);

				if (I != 0)
					Check(I);
				else
				{
					string s = null;
					LiteCallUni.GetPredefinedErrorMsg(ErrorCode, ref s);
					ProcessError(ErrorCode, s, Component);
				}
			}
		}

		/// <summary>
		/// DoError handlers may clear Fail. If Fail stays true, E is thrown; otherwise E is freed
		/// and Abort raises a silent abort. __repeatFlag frees E also when DoError itself throws,
		/// but never frees an E that is about to be thrown.
		/// </summary>
		public virtual void ProcessError(int ErrorCode, string ErrorMsg, object Component)
		{
				bool __repeatFlag = true;
			    ESQLiteError E;
				E = new ESQLiteError(ErrorCode, ErrorMsg);

				bool Fail = default(bool);
				try
				{
					E.Component = Component;
					Fail = true;
					DoError(E, ref Fail);

					if (Fail)
						__repeatFlag = false;
				}
				finally
				{
					if (__repeatFlag)
						E.Free();
				}

			if (Fail)
				throw E;
			else
				SysUtils.Abort();
		}

		/// <summary>
		/// Does nothing when already connected. Every successful call adds one to the shared
		/// counter, which Disconnect later removes.
		/// </summary>
		public override void Connect([In] string ConnectString)
		{
			if (!FConnected)
			{
				// Under the lock, a client library other than sqlite3.dll may only be set while no
				// other connection is active. If it is allowed, the loaded library is freed before
				// the initialization check below. The counter is raised under the same lock.
				LiteClassesUni.hLockConnectCount.Enter();
				try
				{
					if (!string.IsNullOrEmpty(FClientLibrary) && FClientLibrary != "sqlite3.dll")
					{
						if (LiteClassesUni.ActiveConnectionsCount > 0)
							throw new Exception(LiteConstsUni.SClientLibraryDiffers);
						else
							LiteCallUni.FreeSQLite();
					}
					++LiteClassesUni.ActiveConnectionsCount;
				}
				finally
				{
					LiteClassesUni.hLockConnectCount.Leave();
				}

				try
				{
					if (!LiteCallUni.SQLiteInited())
						LiteCallUni.InitSQLite();

					// Zeroed so the failure path below can tell whether open produced a handle to
					// close.
					FSQLite = IntPtr.Zero;
					try
					{
						// The shared-cache choice is made before the open call so that it applies
						// to this open.
						if (FEnableSharedCache)
							Check(LiteCallUni.sqlite3_enable_shared_cache(1));
						else
							Check(LiteCallUni.sqlite3_enable_shared_cache(0));

                        Check(LiteCallUni.sqlite3_open(AnsiToString(CRFunctions.Utf8Encode(FDatabase).Data), out FSQLite));

						if (!string.IsNullOrEmpty(FEncryptionKey))
							DecryptDatabase(FEncryptionKey);

						// The connection is marked as open before the stored settings are applied
						// through the handle. Collations are registered only when enabled, since a
						// fresh handle has none to remove.
						FConnected = true;

						InternalSetBusyTimeout(FBusyTimeout);
						InternalSetReadUncommitted(FReadUncommitted);
					    InternalSetForeignKeys(FForeignKeys);
						if (FDefaultCollations)
							InternalSetDefaultCollations(FDefaultCollations);

					    // Marks this instance as owner of the handle, so Disconnect closes it.
					    FNativeConnection = true;
						base.Connect(ConnectString);
					}
					catch (EFailOver)
					{
					}
					catch (Exception)
					{
						// On any other failure, the handle is closed and the flag cleared before
						// rethrowing. An EFailOver is caught by the earlier clause, which skips
						// this cleanup and leaves the counter raised.
						if (FSQLite != IntPtr.Zero)
						{
							LiteCallUni.sqlite3_close(FSQLite);
							FSQLite = IntPtr.Zero;
						}

						FConnected = false;
						throw;
					}
				}
				catch (Exception)
				{
					// Undoes the counter increment for any failure after the lock, including one
					// in InitSQLite.
					SysUtils.InterlockedDecrement(ref LiteClassesUni.ActiveConnectionsCount);
					throw;
				}
			}
		}

		/// <summary>
		/// The flag is cleared before closing, so a failing close does not leave the connection
		/// marked open. The finally block clears the handle and lowers the counter even when Check
		/// throws. A handle borrowed through AssignConnect is not closed, and ownership is reset to
		/// true afterwards.
		/// </summary>
		public override void Disconnect()
		{
			if (FConnected)
			{
				FConnected = false;
				try
				{
					if (FNativeConnection)
						Check(LiteCallUni.sqlite3_close(FSQLite));
				}
				finally
				{
					FSQLite = IntPtr.Zero;
				    FNativeConnection = true;

					SysUtils.InterlockedDecrement(ref LiteClassesUni.ActiveConnectionsCount);
				}
			}
		}

		/// <summary>
		/// Always reports the connection as valid without probing the handle.
		/// </summary>
		public override bool CheckIsValid()
		{
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// Copies the listed settings fields only; the handle and connected state are left alone.
		/// </summary>
		public override void Assign(TCRConnection Source)
		{
		    base.Assign(Source);

		    TSQLiteConnection sourceConnection = Source as TSQLiteConnection;

			FDatabase = sourceConnection.FDatabase;
			FClientLibrary = sourceConnection.FClientLibrary;
			FASCIIDataBase = sourceConnection.FASCIIDataBase;
			FBusyTimeout = sourceConnection.FBusyTimeout;
			FDefaultCollations = sourceConnection.FDefaultCollations;
			FEncryptionKey = sourceConnection.FEncryptionKey;
			FEnableSharedCache = sourceConnection.FEnableSharedCache;
			FReadUncommitted = sourceConnection.FReadUncommitted;
			FUseUnicode = sourceConnection.FUseUnicode;
		    FForeignKeys = sourceConnection.FForeignKeys;
		}

		/// <summary>
		/// Shares another connection's open handle. Passing itself does nothing, and passing null
		/// only disconnects. The copy counts as an active connection, but FNativeConnection is
		/// false, so its Disconnect leaves the shared handle open.
		/// </summary>
		public override void AssignConnect(TCRConnection Source)
		{
			if (!ReferenceEquals(Source, this))
			{
				Disconnect();

				if (Source != null)
				{
                    TSQLiteConnection sourceSQLiteConnection = Source as TSQLiteConnection;

                    Assign(sourceSQLiteConnection);
                    FSQLite = sourceSQLiteConnection.FSQLite;
                    FInternalTransaction.AssignConnect(sourceSQLiteConnection.FInternalTransaction);
					System.Threading.Interlocked.Increment(ref LiteClassesUni.ActiveConnectionsCount);
					FConnected = true;

					FNativeConnection = false;
				}
			}
		}

		public override string GetServerVersion()
		{
			// The server version is the library version, because the library opens the database
			// file itself.
			string Result = GetClientVersion();
			return Result;
		}

		public override string GetServerVersionFull()
		{
			string Result = GetClientVersion();
			return Result;
		}

		public override string GetClientVersion()
		{
			// The library's version text is passed through the default code page and back.
			string Result = AnsiToString(StringToAnsi(LiteCallUni.sqlite3_libversion()));
			return Result;
		}

		public override bool CanChangeDatabase()
		{
			// Always false, since a connection stays on the database file it opened.
			bool Result = false;
			return Result;
		}

		/// <summary>
		/// Created once per connection, on first request.
		/// </summary>
		public TSQLiteTypes GetTypes()
		{
			if (FLiteTypes == null)
				FLiteTypes = new TSQLiteTypes(this);
			TSQLiteTypes Result = FLiteTypes;
			return Result;
		}

		public TSQLiteCollationManager GetCollationManager()
		{
			if (FCollationManager == null)
				FCollationManager = new TSQLiteCollationManager(this);
			TSQLiteCollationManager Result = FCollationManager;
			return Result;
		}

		public TSQLiteFunctionManager GetFunctionManager()
		{
			if (FFunctionManager == null)
				FFunctionManager = new TSQLiteFunctionManager(this);
			TSQLiteFunctionManager Result = FFunctionManager;
			return Result;
		}

		public bool IsUnicodeDataBase()
		{
			// UTF-8 is used unless UseUnicode is false and ASCIIDataBase is true. Example:
			// UseUnicode false, ASCIIDataBase true gives false, so strings go out as
			// default-code-page bytes.
			bool Result = (FUseUnicode || !FASCIIDataBase);
			return Result;
		}

		public AnsiString EncodeString(AnsiString AString)
		{
			AnsiString Result = EncodeString(AString, IsUnicodeDataBase());
			return Result;
		}

		/// <summary>
		/// With UTF-8, the bytes are first read with the default code page and then re-encoded as
		/// UTF-8; otherwise the input is returned as is.
		/// </summary>
		public AnsiString EncodeString(AnsiString AString, bool UseUTF8)
		{
			AnsiString Result;

            if (UseUTF8)
                Result = CRFunctions.Utf8Encode(AnsiToString(AString.Data));
            else
                Result = AString;

			return Result;
		}

		public AnsiString EncodeString(string WString)
		{
			AnsiString Result = EncodeString(WString, IsUnicodeDataBase());
			return Result;
		}

		/// <summary>
		/// Without UTF-8, the string is converted with the default code page.
		/// </summary>
		public AnsiString EncodeString(string WString, bool UseUTF8)
		{
			AnsiString Result;

            if (UseUTF8)
                Result = CRFunctions.Utf8Encode(WString);
            else
                Result.Data = StringToAnsi(WString);

			return Result;
		}

		public AnsiString DecodeStringA(AnsiString AString)
		{
			AnsiString Result = DecodeStringA(AString, IsUnicodeDataBase());
			return Result;
		}

		/// <summary>
		/// With UTF-8, the bytes are decoded to text and then stored back in the default code page.
		/// </summary>
		public AnsiString DecodeStringA(AnsiString AString, bool UseUTF8)
		{
			AnsiString Result;

            if (UseUTF8)
                Result.Data = StringToAnsi(CRFunctions.Utf8Decode(AString));
            else
                Result = AString;

			return Result;
		}

		public string DecodeStringW(AnsiString AString)
		{
			string Result = DecodeStringW(AString, IsUnicodeDataBase());
			return Result;
		}

		public string DecodeStringW(AnsiString AString, bool UseUTF8)
		{
            string Result;

            if (UseUTF8)
                Result = CRFunctions.Utf8Decode(AString);
            else
                Result = AnsiToString(AString.Data);

			return Result;
		}

		/// <summary>
		/// Changes the key on the open handle. The key passes through the default code page, and
		/// its length is the character count after that round trip. CheckExtended reports the
		/// failure.
		/// </summary>
		public void EncryptDatabase(string NewKey)
		{
			string k = AnsiToString(StringToAnsi(NewKey));
			CheckExtended(LiteCallUni.sqlite3_rekey(FSQLite, k, k == null ? 0 : k.Length));
		}

		/// <summary>
		/// Connect calls this right after open, before any other statement runs.
		/// </summary>
		public void DecryptDatabase(string Key)
		{
			string k = AnsiToString(StringToAnsi(Key));
			Check(LiteCallUni.sqlite3_key(FSQLite, k, k == null ? 0 : k.Length));
		}

		/// <summary>
		/// A null input gives null, so a missing value never reaches the encoder.
		/// </summary>
		private static string AnsiToString(byte[] Data)
		{
			if (Data == null)
				return null;
			return Encoding.Default.GetString(Data);
		}

		private static byte[] StringToAnsi(string Value)
		{
			if (Value == null)
				return null;
			return Encoding.Default.GetBytes(Value);
		}
	}
}
