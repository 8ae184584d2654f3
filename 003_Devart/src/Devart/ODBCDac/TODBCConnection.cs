/*
 * Wraps an ODBC connection handle for the Dac connection layer. Connect gets the CLI wrapper,
 * allocates a connection handle, applies the timeout, builds a connection string from FServer and
 * the credentials, and calls SQLDriverConnect. After connecting, it reads the driver's ODBC
 * version and identifier case for later checks. Every failing ODBC return code goes through Check
 * and ProcessError, which lets the OnError handler choose between raising the error and a silent
 * abort. A single lazily created record set serves ExecSQL, and AssignConnect lets one instance
 * borrow another's live handle.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;
using Elrevia.Delphi.Units;

namespace Devart.ODBCDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ODBCDac.ODBCClassesUni")]
	public class TODBCConnection : Devart.Dac.TCRConnection
	{
		internal TODBCCli FCli;
		
		/// <summary>
		/// Connection handle; IntPtr.Zero whenever no handle is allocated, and reset to that on
		/// failed Connect and on Disconnect.
		/// </summary>
		internal IntPtr FSQLHDbc;
		
		internal bool FUseUnicode;
		
		internal int FConnectionTimeout;
		
		internal TDSNType FDSNType;
		
		/// <summary>
		/// Packed driver ODBC version: major number in the high byte, minor in the low byte (see
		/// ObtainDriverInfo).
		/// </summary>
		internal ushort FDriverODBCVer;
		
		internal Devart.Dac.TIdentCase FIdentCase;
		
		internal bool FDetectFieldsOnPrepare;
		
		protected internal TODBCRecordSet FRecordSet;
		
		/// <summary>
		/// Empty means "not cached yet"; Disconnect clears both cached values so they are fetched
		/// again after reconnecting.
		/// </summary>
		protected internal String FCachedCatalog;
		
		protected internal String FCachedSchema;
		
		internal String GetDriverInfo(ushort InfoType)
		{
			String Result;
			// The buffer is freed in the finally block even when Check throws on a failed call.
			IntPtr pValue = Marshal.AllocHGlobal(512);
			Int16 nLen = default(Int16);
			try
			{
				Check(FCli.SQLGetInfoStr(FSQLHDbc, InfoType, pValue, 256, ref nLen));
				Result = ODBCCallUni.PtrToXString(pValue);
			}
			finally
			{
				Marshal.FreeHGlobal(pValue);
			}
			return Result;
		}
		
		internal void ObtainDriverInfo()
		{
			// Splits the driver's version string at the first dot. For "03.80", Pos gives 3, the
			// text before it gives 3 and the text after it gives 80, so FDriverODBCVer = (3 << 8)
			// | 80 = 848. Without a dot, "3" gives 768. Unparsable parts become 0.
			int nPos = 0, odbc_ver = 0, odbc_rel = 0;
			String ver_ = GetDriverODBCVersion();
			nPos = Elrevia.Delphi.Units.System.Pos(".", ver_);
			if (nPos > 0)
			{
				odbc_rel = SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.Copy(ver_, 1, nPos - 1), 0);
				odbc_ver = SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.Copy(ver_, nPos + 1, System.Int32.MaxValue), 0);
			}
			else
			{
				odbc_rel = SysUtils.StrToIntDef(ver_, 0);
				odbc_ver = 0;
			}
			FDriverODBCVer = (ushort)((odbc_rel << 8) | odbc_ver);
			int nVal = default(int);
			// Info type 28 returns a code that is mapped to identifier case. Codes 1 to 4 map as
			// shown, and any other value falls back to icMixed.
			Check(FCli.SQLGetInfoInt(FSQLHDbc, 28, ref nVal, 4, IntPtr.Zero));
			switch ((ushort)nVal)
			{
				case 1:
					FIdentCase = Devart.Dac.TIdentCase.icUpper;
					break;
				
				
				case 2:
					FIdentCase = Devart.Dac.TIdentCase.icLower;
					break;
				
				
				case 4:
					FIdentCase = Devart.Dac.TIdentCase.icMixed;
					break;
				
				
				case 3:
					FIdentCase = Devart.Dac.TIdentCase.icMixedCaseSensitive;
					break;
				
				
				default:
					FIdentCase = Devart.Dac.TIdentCase.icMixed;
					break;
				
			}
		}
		
		protected internal override Devart.Dac.TSQLInfo CreateSQLInfo()
		{
			Devart.Dac.TSQLInfo Result = base.CreateSQLInfo();
			(Result as TODBCSQLInfo).FConnection = this;
			return Result;
		}
		
		protected internal virtual String GetConnectionString()
		{
			TDSNType ServerType;
			ServerType = FDSNType;
			// With ntAuto the kind is guessed from FServer. "=" is tested first, so a full
			// connection string that mentions a .dsn file stays a connection string.
			if (ServerType == TDSNType.ntAuto)
			{
				if (Elrevia.Delphi.Units.System.Pos("=", FServer) > 0)
					ServerType = TDSNType.ntConnectionString;
				else if (Elrevia.Delphi.Units.System.Pos(".dsn", FServer) > 0)
					ServerType = TDSNType.ntFile;
				else
					ServerType = TDSNType.ntName;
			}
			
			string Result = default(String);
			switch (ServerType)
			{
				case TDSNType.ntName:
					// For example, FServer "Sales" with user "u" and password "p" gives
					// "DSN=Sales;UID=u;PWD=p".
					Result = CRFunctions._Format("DSN=%s;UID=%s;PWD=%s", new object[] {FServer, FUsername, FPassword});
					break;
				
				
				case TDSNType.ntFile:
					Result = CRFunctions._Format("FILEDSN=%s;UID=%s;PWD=%s", new object[] {FServer, FUsername, FPassword});
					break;
				
				
				case TDSNType.ntConnectionString:
					Result = FServer;
					// A user-supplied connection string keeps its own UID/PWD. Credentials are
					// appended only when the string lacks that key and the value is non-empty.
					if ((Elrevia.Delphi.Units.System.Pos("UID=", Result) == 0) && !string.IsNullOrEmpty(FUsername))
						Result = Result + ";UID=" + FUsername;
					if ((Elrevia.Delphi.Units.System.Pos("PWD=", Result) == 0) && !string.IsNullOrEmpty(FPassword))
						Result = Result + ";PWD=" + FPassword;
					break;
				
			}
			return Result;
		}
		
		protected internal virtual TODBCCli GetCli()
		{
			TODBCCli Result;
			Result = ODBCCallUni.GetODBCCli();
			return Result;
		}
		
		protected internal virtual void ApplyConnectProps()
		{
		}
		
		protected internal virtual bool IsCommentAllowed()
		{
			bool Result = false;
			Result = true;
			return Result;
		}
		
		protected internal virtual bool IsEmptyStringAllowed()
		{
			bool Result = false;
			Result = true;
			return Result;
		}
		
		protected internal virtual bool IsBlockFetchAllowed()
		{
			bool Result = false;
			// Only the high byte (the major version from ObtainDriverInfo) counts, so 848 (3.80)
			// allows block fetch and 512 (2.0) does not.
			Result = (FDriverODBCVer >> 8) >= 3;
			return Result;
		}
		
		protected internal virtual bool IsReturnValueAllowed()
		{
			bool Result = false;
			Result = true;
			return Result;
		}
		
		protected internal virtual bool OutParamIsInOut()
		{
			bool Result = false;
			Result = false;
			return Result;
		}
		
		protected internal void CheckRecordSet()
		{
			if (FRecordSet == null)
			{
				// Created through the factory so subclasses overriding GetRecordSetClass get their
				// own record set type, bound back to this connection.
				FRecordSet = ((((GetRecordSetClass().CreateInstance()) as Devart.Dac.TCRRecordSet)) as TODBCRecordSet);
				FRecordSet.SetConnection(this);
			}
		}
		
		protected internal bool IsDriverPresent([In] String Name)
		{
			Int16 nLen = default(Int16), nRet = default(Int16);
			bool Result;
			Result = false;
			IntPtr pValue = Marshal.AllocHGlobal(512);
			try
			{
				// The first call uses direction 2 and later calls use direction 1, walking the
				// driver list until return code 100 ends it. Names are compared with SameText, so
				// case does not matter. On a match the loop exits early.
				Int16 nRes = FCli.SQLDrivers(FCli.SQLHEnv, 2, pValue, 256, ref nLen, IntPtr.Zero, 0, ref nRet);
				while (nRes != 100)
				{
					string s = ODBCCallUni.PtrToXString(pValue);
					if (CRFunctions._SameText(s, Name))
					{
						Result = true;
						Elrevia.Delphi.Units.System.CurrentException = null;
						break;
					}
					nRes = FCli.SQLDrivers(FCli.SQLHEnv, 1, pValue, 256, ref nLen, IntPtr.Zero, 0, ref nRet);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(pValue);
			}
			return Result;
		}
		
		protected internal bool EnableBCD
		{
			get
			{
				bool Result;
				Result = base.EnableBCD;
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
				bool Result;
				Result = base.EnableFMTBCD;
				return Result;
			}
			
			set
			{
				base.EnableFMTBCD = value;
			}
			
		}
		
		public TODBCConnection()
		{
			// The record set is created here, so FRecordSet is non-null for ExecSQL and Dispose.
			FDetectFieldsOnPrepare = true;
			CheckRecordSet();
		}
		
		public override void Dispose()
		{
			if (!Disposed_)
			{
				// Disconnect runs first so the handle is released before the record set and base
				// state are torn down.
				Disconnect();
				FRecordSet.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public override Devart.Dac.TCRCommand.CommandFactory GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandFactory Result;
			Result = TODBCCommand.IParserProvider.Instance;
			return Result;
		}
		
		public override Devart.Dac.TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.CrTransactionClassRef Result;
			Result = TODBCTransaction.ODBCTransactionFactory.Instance;
			return Result;
		}
		
		public virtual Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			Devart.Dac.TCRRecordSet.CRRecordSetFactory Result;
			Result = TODBCRecordSet.ODBCRecordSetFactory.Instance;
			return Result;
		}
		
		public override bool SetProp(int Prop, [In] [Variant] Object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 1001:
					FUseUnicode = Convert.ToBoolean(Value);
					break;
				
				
				case 1002:
					FConnectionTimeout = Convert.ToInt32(Value);
					break;
				
				
				case 1004:
					FDSNType = (TDSNType)Value;
					break;
				
				
				case 1005:
					FDetectFieldsOnPrepare = Convert.ToBoolean(Value);
					break;
				
				
				default:
					Result = base.SetProp(Prop, Value);
					break;
				
			}
			return Result;
		}
		
		public override bool GetProp(int Prop, [Variant] ref Object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 40:
					Value = (short)8000;
					break;
				
				
				case 1001:
					Value = FUseUnicode;
					break;
				
				
				case 1002:
					Value = FConnectionTimeout;
					break;
				
				
				case 1004:
					Value = FDSNType;
					break;
				
				
				case 1005:
					Value = FDetectFieldsOnPrepare;
					break;
				
				
				default:
					Result = base.GetProp(Prop, ref Value);
					break;
				
			}
			return Result;
		}
		
		public void Check(Int16 ErrorCode)
		{
			// Only return codes that ODBCCallUni classifies as errors are handled; success codes
			// pass silently.
			if (ODBCCallUni.IsODBCError(ErrorCode))
				ProcessError(2, FSQLHDbc, ErrorCode, Component);
		}
		
		public virtual void ProcessError(Int16 HandleType, IntPtr Handle, Int16 ErrorCode, Object Component)
		{
			EODBCError E;
			bool isFreeError;
			bool raiseError;
			isFreeError = true;
			// Error details are read from the given handle. Check passes handle type 2 with the
			// connection handle.
			E = FCli.GetODBCError(HandleType, Handle, ErrorCode);
			try
			{
				E.Component = Component;
				raiseError = true;
				// DoError may clear raiseError. In that case E is freed here and Abort is raised
				// instead. When it stays true, E is kept alive because it is thrown afterwards. If
				// DoError itself throws, the finally block still frees E.
				DoError(E, ref raiseError);
				if (raiseError)
					isFreeError = false;
			}
			finally
			{
				if (isFreeError)
					E.Free();
			}
			if (raiseError)
				throw E;
			else
				SysUtils.Abort();
		}
		
		public override void Connect([In] String ConnectString)
		{
			String s;
			Int16 nLen = default(Int16);
			if (!FConnected)
			{
				// The CLI wrapper and its environment are set up lazily, because the connection
				// handle is allocated from FCli.SQLHEnv.
				if (FCli == null)
					FCli = GetCli();
				if (!FCli.IsInited())
					FCli.InitEnvironment();
				Check(FCli.SQLAllocHandle(2, FCli.SQLHEnv, ref FSQLHDbc));
				try
				{
					// A zero timeout leaves the driver default. Otherwise attribute 103 is set
					// before SQLDriverConnect, while the handle is still unconnected.
					if (FConnectionTimeout != 0)
						Check(FCli.SQLSetConnectAttrInt(FSQLHDbc, 103, FConnectionTimeout, 0));
					s = GetConnectionString();
					Check(FCli.SQLDriverConnect(FSQLHDbc, 0, s, (short)(s != null ?s.Length:0), IntPtr.Zero, 0, ref nLen, 0));
					// FConnected and the native flag are set before ObtainDriverInfo, because it
					// issues calls on the now-open handle.
					FConnected = true;
					FNativeConnection = true;
					ObtainDriverInfo();
					ApplyConnectProps();
					base.Connect(ConnectString);
				}
				catch (Devart.Dac.EFailOver __E)
				{
					Elrevia.Delphi.Units.System.CurrentException = __E;
					Elrevia.Delphi.Units.System.CurrentException = null;
				}
				catch (System.Exception __E)
				{
					object E = __E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)__E).WrappedException : __E;
					
					Elrevia.Delphi.Units.System.CurrentException = E;
					// On any failure after allocation, the handle is freed and cleared and
					// FConnected reset, so a later Connect starts fresh. The original exception is
					// then rethrown.
					if (FSQLHDbc != IntPtr.Zero)
					{
						FCli.SQLFreeHandle(2, FSQLHDbc);
						FSQLHDbc = IntPtr.Zero;
					}
					FConnected = false;
					throw;
				}
			}
		}
		
		public override void Disconnect()
		{
			if (FConnected)
			{
				// Cleared first, so a second Disconnect call, even one triggered while handling a
				// failed SQLDisconnect, does nothing.
				FConnected = false;
				try
				{
					// SQLDisconnect is only issued for a connection this instance opened itself.
					// In every case the finally block frees the handle and restores the native
					// flag.
					if (FNativeConnection)
						Check(FCli.SQLDisconnect(FSQLHDbc));
				}
				finally
				{
					FCli.SQLFreeHandle(2, FSQLHDbc);
					FSQLHDbc = IntPtr.Zero;
					FNativeConnection = true;
					FCachedCatalog = "";
					FCachedSchema = "";
				}
			}
		}
		
		public override bool CheckIsValid()
		{
			bool Result = false;
			Result = true;
			return Result;
		}
		
		public override void Assign(Devart.Dac.TCRConnection Source)
		{
			base.Assign(Source);
			TODBCConnection src = (Source as TODBCConnection);
			FUseUnicode = src.FUseUnicode;
			FConnectionTimeout = src.FConnectionTimeout;
			FDSNType = src.FDSNType;
		}
		
		public override void AssignConnect(Devart.Dac.TCRConnection Source)
		{
			// Shares the source's CLI wrapper and live handle instead of opening a new one.
			// FNativeConnection = false makes Disconnect skip SQLDisconnect for the borrowed
			// handle.
			if (!object.Equals(Source, this))
			{
				Disconnect();
				if (Source != null)
				{
					TODBCConnection src = (Source as TODBCConnection);
					Assign(src);
					FCli = src.FCli;
					FSQLHDbc = src.FSQLHDbc;
					FDriverODBCVer = src.FDriverODBCVer;
					FIdentCase = src.FIdentCase;
					FCachedCatalog = src.FCachedCatalog;
					FCachedSchema = src.FCachedSchema;
					FInternalTransaction.AssignConnect(src.FInternalTransaction);
					FConnected = true;
					FNativeConnection = false;
				}
			}
		}
		
		public override String GetServerVersion()
		{
			String Result;
			Result = GetDriverInfo(18);
			return Result;
		}
		
		public override String GetServerVersionFull()
		{
			String Result;
			// Concatenates info types 17 and 18 with a space; GetServerVersion returns only the
			// type 18 part.
			Result = GetDriverInfo(17) + Char.ToString(' ') + GetDriverInfo(18);
			return Result;
		}
		
		public override String GetClientVersion()
		{
			String Result;
			Result = GetDriverInfo(7);
			return Result;
		}
		
		public String GetDriverODBCVersion()
		{
			String Result;
			Result = GetDriverInfo(77);
			return Result;
		}
		
		public override bool CanChangeDatabase()
		{
			bool Result = false;
			Result = false;
			return Result;
		}
		
		public virtual String GetCurrentCatalog()
		{
			String Result;
			Result = "";
			return Result;
		}
		
		public virtual String GetCachedCatalog()
		{
			String Result;
			// Because GetCurrentCatalog here returns "", the cache stays empty and is re-queried
			// on every call unless a subclass returns a non-empty name.
			if (string.IsNullOrEmpty(FCachedCatalog))
				FCachedCatalog = GetCurrentCatalog();
			Result = FCachedCatalog;
			return Result;
		}
		
		public virtual String GetCurrentSchema()
		{
			String Result;
			Result = "";
			return Result;
		}
		
		public virtual String GetCachedSchema()
		{
			String Result;
			if (string.IsNullOrEmpty(FCachedSchema))
				FCachedSchema = GetCurrentSchema();
			Result = FCachedSchema;
			return Result;
		}
		
		public void ExecSQL([In] String SQL)
		{
			// All ExecSQL calls reuse the one shared record set, replacing its SQL each time.
			CheckRecordSet();
			FRecordSet.SetSQL(SQL);
			FRecordSet.ExecCommand();
		}
		
		static TODBCConnection()
		{
			// Forces the unit's static constructor to run before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
		}
		
		[Browsable(false)]
		public TODBCCli Cli
		{
			get
			{
				TODBCCli Result;
				Result = FCli;
				return Result;
			}
			
		}
		
		[Browsable(false)]
		public IntPtr SQLHDbc
		{
			get
			{
				IntPtr Result;
				Result = FSQLHDbc;
				return Result;
			}
			
		}
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class ODBCConnectionFactory : Devart.Dac.TCRConnection.ClassSelf
		{
			public static new ODBCConnectionFactory Instance;
			public ODBCConnectionFactory()
			{
				// The factory creates TODBCConnection instances and links to the base connection
				// factory as its parent.
				FInstanceTypeHandle = typeof(TODBCConnection).TypeHandle;
				FClassParent = Devart.Dac.TCRConnection.ClassSelf.Instance;
			}
			static ODBCConnectionFactory()
			{
				Instance = new ODBCConnectionFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCConnection).TypeHandle);
			}
			public override object CreateInstance() { return new TODBCConnection(); }
		}
	}
}
