/*
 * Abstract base for a database connection that keeps the server, user name, password, option flags
 * and HTTP options, and owns an internal transaction built in the constructor from the subclass's
 * transaction class. Subclasses supply the actual connect, disconnect and version queries; this
 * base adds lazily created SQL info, an error path in DoError that can disconnect and reconnect,
 * and a way to hand the connection back to a pool. Options are also read and written through
 * integer property codes in SetProp and GetProp. Each of the three callbacks holds at most one
 * handler, read and written under a lock on the instance.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRAccess")]
	public abstract partial class TCRConnection : IDisposable
	{
		protected internal THttpOptions FHttpOptions;
		protected internal TCRIOHandler FIOHandler;
		internal TErrorProc FOnError;
		
		internal TReconnectProc FOnReconnectError;
		
		internal TReconnectProc FOnReconnectSuccess;
		
		internal uint FConnectionTime;
		
		internal TSQLInfo FSQLinfo;
		
		protected internal TCRTransaction FInternalTransaction;
		
		protected internal bool FConnected;
		
		protected internal bool FNativeConnection;
		
		protected internal string FUsername;
		
		protected internal string FPassword;
		
		protected internal string FServer;
		
		protected internal bool FAutoCommit;
		
		protected internal bool FConvertEOL;
		
		protected internal bool FIsValid;
		
		protected internal object FPool;
		
		protected internal int FPoolVersion;
		
		protected internal object FComponent;
		
		protected internal bool FDisconnectedMode;
		
		protected internal bool FEnableBCD;
		
		protected internal bool FEnableFMTBCD;
		
		protected internal bool FInProcessError;
		
		protected internal bool FReconnected;
		
		protected internal TSortType FDefaultSortType;
		
		protected internal bool Disposed_;

		public abstract void Disconnect();

		public abstract void AssignConnect(TCRConnection Source);

		public abstract bool CheckIsValid();

		public abstract string GetServerVersion();

		public abstract string GetServerVersionFull();

		public abstract string GetClientVersion();

		public abstract TCRCommand.CommandFactory GetCommandClass();

		public abstract TCRTransaction.CrTransactionClassRef GetTransactionClass();

		/// <summary>
		/// Builds the SQL info on first use and caches it in FSQLinfo, so later calls return the
		/// same instance until Dispose frees it.
		/// </summary>
		internal TSQLInfo GetSQLInfo()
		{
			if (FSQLinfo == null)
			{
				FSQLinfo = CreateSQLInfo();
			}
			return FSQLinfo;
		}

		/// <summary>
		/// Asks the subclass's command class for its SQL info class and creates an instance of it,
		/// passing in that command class's parser class.
		/// </summary>
		protected internal virtual TSQLInfo CreateSQLInfo()
		{
			TSQLInfo __result;
			__result = GetCommandClass().GetSQLInfoClass().CreateInstance(GetCommandClass().GetParserClass()) as TSQLInfo;
			return __result;
		}

		/// <summary>
		/// Copies the settings into the existing FHttpOptions instead of replacing the reference,
		/// so the object freed in Dispose is always the one this connection created.
		/// </summary>
		protected internal void SetHttpOptions(THttpOptions Value)
		{
			FHttpOptions.Assign(Value);
		}

		protected internal virtual void Enlist(TMTSTransaction MTSTransaction)
		{
			throw new Exception("MS DTC transactions not supported");
		}

		protected internal virtual void UnEnlist(TMTSTransaction MTSTransaction)
		{
			throw new Exception("MS DTC transactions not supported");
		}

		/// <summary>
		/// Runs the error handler and, if it asks for a reconnect, disconnects and reconnects,
		/// repeating until a reconnect succeeds or the handler stops asking. FInProcessError blocks
		/// reentry: a nested call made while the handler or the reconnect is running skips the loop
		/// and returns at once.
		/// </summary>
		protected internal virtual void DoError(Exception E, ref bool Fail)
		{
			int Attempt;
			bool Reconnect;
			bool Failover;
			TConnLostCause ConnLostCause;
			Attempt = 0;
			ConnLostCause = default(TConnLostCause);
			while (!FInProcessError)
			{
				// The first pass starts with Reconnect false, and the handler must set it to true.
				// Later passes start with it true, so a failed reconnect is retried unless the
				// handler sets it to false. For example, if the first Connect fails, Attempt
				// becomes 1 and the next pass calls the handler with Attempt 1 and Reconnect
				// already true.
				Reconnect = (Attempt > 0);
				Failover = false;
				if (get_OnError() != null)
				{
					FInProcessError = true;
					try
					{
						get_OnError()(E, ref Fail, ref Reconnect, ref Failover, Attempt, ref ConnLostCause);
					}
					finally
					{
						FInProcessError = false;
					}
				}
				if (Reconnect)
				{
					FReconnected = false;
					try
					{
						// FInProcessError stays true from here through Connect, so errors raised
						// while reconnecting do not start a second recovery. Only the first
						// attempt disconnects, and any error from Disconnect is ignored.
						FInProcessError = true;
						if (Attempt == 0)
						{
							Disconnect();
						}
					}
					catch (Exception)
					{
					}
					// A failed Connect is swallowed and leaves FReconnected false, so the loop can
					// try again.
					try
					{
						Connect("");
						if (FOnReconnectSuccess != null)
						{
							FOnReconnectSuccess();
						}
						FReconnected = true;
					}
					catch (Exception)
					{
					}
					FInProcessError = false;
					// When the handler asked for failover and the reconnect worked, EFailOver
					// carries the cause the handler reported up to the caller instead of returning
					// normally.
					if (FReconnected & Failover)
					{
						throw new EFailOver(ConnLostCause);
					}
					Attempt++;
				}
				// Reports a final failure once the handler stops retrying after at least one
				// failed attempt. FConnected is set to true only while the callback runs, and any
				// error the callback raises is ignored.
				if (!Reconnect && Attempt > 0 && !FReconnected && get_OnReconnectError() != null)
				{
					FInProcessError = true;
					FConnected = true;
					try
					{
						get_OnReconnectError()();
					}
					catch (Exception)
					{
					}
					FConnected = false;
					FInProcessError = false;
				}
				// The loop ends when no reconnect was requested or the last reconnect succeeded.
				if (!Reconnect || FReconnected)
				{
					break;
				}
			}
		}

		protected internal bool AutoCommit
		{
			get
			{
				bool __result;
				__result = FAutoCommit;
				return __result;
			}
			set
			{
				FAutoCommit = value;
			}
		}

		protected internal bool EnableBCD
		{
			get
			{
				bool __result;
				__result = FEnableBCD;
				return __result;
			}
			set
			{
				FEnableBCD = value;
			}
		}

		protected internal bool EnableFMTBCD
		{
			get
			{
				bool __result;
				__result = FEnableFMTBCD;
				return __result;
			}
			set
			{
				FEnableFMTBCD = value;
			}
		}

		/// <summary>
		/// GetTransactionClass is abstract, so the subclass override runs here before the subclass
		/// constructor body. The transaction it returns is registered with this connection and
		/// owned by it.
		/// </summary>
		public TCRConnection()
		{
			FConnected = false;
			FNativeConnection = true;
			FIsValid = true;
			FHttpOptions = new THttpOptions();
			FInternalTransaction = GetTransactionClass().CreateInstance() as TCRTransaction;
			FInternalTransaction.AddConnection(this);
			FSQLinfo = null;
		}

		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The connection is disconnected before the
		/// objects it owns are freed.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disconnect();
				TObjectHelper.Free(FHttpOptions);
				TObjectHelper.Free(FInternalTransaction);
				TObjectHelper.Free(FSQLinfo);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Only records the tick count in FConnectionTime and marks the connection valid again.
		/// </summary>
		public virtual void Connect([In()]string ConnectString)
		{
			FConnectionTime = Elrevia.Vcl.Units.Windows.GetTickCount();
			FIsValid = true;
		}

		/// <summary>
		/// Copies the server, credentials, decimal flags and error handler. The IO handler is
		/// shared by reference. Connection state, AutoCommit and the pool fields are not copied.
		/// </summary>
		public virtual void Assign(TCRConnection Source)
		{
			FServer = Source.FServer;
			FUsername = Source.FUsername;
			FPassword = Source.FPassword;
			FEnableBCD = Source.FEnableBCD;
			FEnableFMTBCD = Source.FEnableFMTBCD;
			FOnError = Source.FOnError;
			IOHandler = Source.FIOHandler;
		}

		public bool GetConnected()
		{
			bool __result;
			__result = FConnected;
			return __result;
		}

		/// <summary>
		/// Calls Connect with an empty connect string whenever the value is true, without first
		/// checking FConnected.
		/// </summary>
		public void SetConnected(bool Value)
		{
			if (Value)
			{
				Connect("");
			}
			else
			{
				Disconnect();
			}
		}

		public TCRTransaction GetInternalTransaction()
		{
			TCRTransaction __result;
			__result = FInternalTransaction;
			return __result;
		}

		public virtual void SetUsername([In()]string Value)
		{
			FUsername = Value;
		}

		public virtual void SetPassword([In()]string Value)
		{
			FPassword = Value;
		}

		public virtual void SetServer([In()]string Value)
		{
			FServer = Value;
		}

		public string GetUsername()
		{
			string __result;
			__result = FUsername;
			return __result;
		}

		public string GetPassword()
		{
			string __result;
			__result = FPassword;
			return __result;
		}

		public string GetServer()
		{
			string __result;
			__result = FServer;
			return __result;
		}

		/// <summary>
		/// Needs Pool to be set first. The error handler and owning component are cleared before
		/// the connection goes back, so the next user does not inherit the previous owner's handler
		/// or component.
		/// </summary>
		public virtual void ReturnToPool()
		{
			Debug.Assert(FPool != null, "Assertion failure");
			FOnError = null;
			Component = null;
			(FPool as TCRConnectionPool).PutConnection(this);
		}

		public virtual bool CanChangeDatabase()
		{
			bool __result;
			__result = true;
			return __result;
		}

		/// <summary>
		/// Sets an option by integer code and returns false for an unknown code, which also fails
		/// an assertion in debug builds. Codes 38 and 39 are accepted but change nothing. Code 48
		/// is cast straight to TSortType, while the others go through the variant boolean
		/// conversion.
		/// </summary>
		public virtual bool SetProp(int Prop, [In(), Variant()]object Value)
		{
			bool __result;
			__result = true;
			switch (Prop)
			{
				case 5:
					FAutoCommit = VariantHelper.op_Implicit(Value);
					break;
				case 28:
					FConvertEOL = VariantHelper.op_Implicit(Value);
					break;
				case 31:
					FDisconnectedMode = VariantHelper.op_Implicit(Value);
					break;
				case 38:
				case 39:
					break;
				case 48:
					FDefaultSortType = (TSortType)Value;
					break;
				case 41:
					FEnableBCD = VariantHelper.op_Implicit(Value);
					break;
				case 42:
					FEnableFMTBCD = VariantHelper.op_Implicit(Value);
					break;
				default:
					Debug.Assert(false, SysUtils.IntToStr(Prop));
					__result = false;
					break;
			}
			return __result;
		}

		/// <summary>
		/// Only code 1 returns a stored value, the user name. Codes 40 and 49 always return zero,
		/// and any other code returns false.
		/// </summary>
		public virtual bool GetProp(int Prop, [Variant()]ref object Value)
		{
			bool __result;
			__result = true;
			switch (Prop)
			{
				case 1:
					Value = VariantHelper.op_Implicit(FUsername);
					break;
				case 40:
					Value = VariantHelper.op_Implicit((sbyte)0);
					break;
				case 49:
					Value = VariantHelper.op_Implicit((sbyte)0);
					break;
				default:
					Debug.Assert(false, SysUtils.IntToStr(Prop));
					__result = false;
					break;
			}
			return __result;
		}

		public TErrorProc get_OnError()
		{
			TErrorProc __result;
			lock (this)
			{
				__result = FOnError;
			}
			return __result;
		}

		public void set_OnError(TErrorProc Value)
		{
			lock (this)
			{
				FOnError = Value;
			}
		}

		/// <summary>
		/// Adding a handler replaces the stored one instead of combining them, so only the last
		/// added handler runs. Removing a handler clears the field only when it is the same
		/// delegate that is stored. The nested lock is safe because the monitor lock is reentrant.
		/// </summary>
		[Browsable(false)]public event TErrorProc OnError
		{
			add
			{
				lock (this)
				{
					set_OnError(value);
				}
			}
			remove
			{
				lock (this)
				{
					if (ReferenceEquals(get_OnError(), value))
					{
						set_OnError(null);
					}
				}
			}
		}

		public TReconnectProc get_OnReconnectError()
		{
			TReconnectProc __result;
			lock (this)
			{
				__result = FOnReconnectError;
			}
			return __result;
		}

		public void set_OnReconnectError(TReconnectProc Value)
		{
			lock (this)
			{
				FOnReconnectError = Value;
			}
		}

		/// <summary>
		/// Same single-handler rule as OnError: adding replaces the stored handler, and removing
		/// clears it only for the same delegate.
		/// </summary>
		[Browsable(false)]public event TReconnectProc OnReconnectError
		{
			add
			{
				lock (this)
				{
					set_OnReconnectError(value);
				}
			}
			remove
			{
				lock (this)
				{
					if (ReferenceEquals(get_OnReconnectError(), value))
					{
						set_OnReconnectError(null);
					}
				}
			}
		}

		public TReconnectProc get_OnReconnectSuccess()
		{
			TReconnectProc __result;
			lock (this)
			{
				__result = FOnReconnectSuccess;
			}
			return __result;
		}

		public void set_OnReconnectSuccess(TReconnectProc Value)
		{
			lock (this)
			{
				FOnReconnectSuccess = Value;
			}
		}

		/// <summary>
		/// Same single-handler rule. DoError reads FOnReconnectSuccess directly rather than through
		/// this locked accessor.
		/// </summary>
		[Browsable(false)]public event TReconnectProc OnReconnectSuccess
		{
			add
			{
				lock (this)
				{
					set_OnReconnectSuccess(value);
				}
			}
			remove
			{
				lock (this)
				{
					if (ReferenceEquals(get_OnReconnectSuccess(), value))
					{
						set_OnReconnectSuccess(null);
					}
				}
			}
		}

		/// <summary>
		/// The tick count taken by the last Connect call.
		/// </summary>
		[Browsable(false)]
		public uint ConnectionTime
		{
			get
			{
				uint __result;
				__result = FConnectionTime;
				return __result;
			}
		}

		/// <summary>
		/// Connect sets this back to true, and CheckIsValid is the subclass's own test of the
		/// connection.
		/// </summary>
		[Browsable(false)]
		public bool IsValid
		{
			get
			{
				bool __result;
				__result = FIsValid;
				return __result;
			}
			set
			{
				FIsValid = value;
			}
		}

		[Browsable(false)]
		public object Pool
		{
			get
			{
				object __result;
				__result = FPool;
				return __result;
			}
			set
			{
				FPool = value;
			}
		}

		/// <summary>
		/// The pool version this connection is tagged with. This class stores the value but never
		/// checks it.
		/// </summary>
		[Browsable(false)]
		public int PoolVersion
		{
			get
			{
				int __result;
				__result = FPoolVersion;
				return __result;
			}
			set
			{
				FPoolVersion = value;
			}
		}

		[Browsable(false)]
		public object Component
		{
			get
			{
				object __result;
				__result = FComponent;
				return __result;
			}
			set
			{
				FComponent = value;
			}
		}

		[Browsable(false)]
		public bool DisconnectedMode
		{
			get
			{
				bool __result;
				__result = FDisconnectedMode;
				return __result;
			}
			set
			{
				FDisconnectedMode = value;
			}
		}

		[Browsable(false)]
		public bool NativeConnection
		{
			get
			{
				bool __result;
				__result = FNativeConnection;
				return __result;
			}
		}

		[Browsable(false)]
		public TCRIOHandler IOHandler
		{
			get
			{
				TCRIOHandler __result;
				__result = FIOHandler;
				return __result;
			}
			set
			{
				FIOHandler = value;
			}
		}

		[Browsable(false)]
		public THttpOptions HttpOptions
		{
			get
			{
				THttpOptions __result;
				__result = FHttpOptions;
				return __result;
			}
			set
			{
				SetHttpOptions(value);
			}
		}

		/// <summary>
		/// Each read goes through GetSQLInfo, so the first read creates the instance.
		/// </summary>
		[Browsable(false)]
		public TSQLInfo SQLInfo
		{
			get
			{
				TSQLInfo __result;
				__result = GetSQLInfo();
				return __result;
			}
		}

		/// <summary>
		/// Free and the class-level helpers below all pass straight to TObjectHelper, using this
		/// instance or the given class reference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(TCRConnection.ClassSelf Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TCRConnection.ClassSelf Self, [In()]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TCRConnection.ClassSelf Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(TCRConnection.ClassSelf Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TCRConnection.ClassSelf Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(TCRConnection.ClassSelf Self, [In()]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TCRConnection.ClassSelf Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In()]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
