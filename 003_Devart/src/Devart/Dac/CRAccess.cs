/*
 * Defines the base transaction object for the data-access layer and a typed list of the
 * connections it enlists. A TCRTransaction keeps an active flag, an isolation level, a read-only
 * flag and its own TCRConnections list. Connections are added and removed without duplicates, and
 * settings are read and written through numeric property codes in SetProp and GetProp.
 * GetInTransaction is the one place the active state is read, so CheckActive, CheckInactive and
 * DetectInTransaction all follow any override of it. The base StartTransaction, Commit and
 * Rollback only report an assertion failure, and the retaining and savepoint operations throw a
 * not-supported error.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRAccess")]
	public partial class TCRTransaction: System.IDisposable
	{
		/// <summary>
		/// Active state returned by GetInTransaction; within this class only AssignConnect, which
		/// copies it from another transaction, and Reset, which clears it, write it.
		/// </summary>
		protected internal bool FActive = false;
		protected internal object FComponent = null;

		protected internal TCRErrorProc FOnError = null;

		/// <summary>
		/// List of enlisted connections, created in the constructor and freed in Dispose.
		/// </summary>
		protected internal TCRConnections FConnections = null;
		/// <summary>
		/// Written by SetProp and read by GetProp under property code 35.
		/// </summary>
		protected internal TCRIsolationLevel FIsolationLevel = 0;
		/// <summary>
		/// Written by SetProp and read by GetProp under property code 37.
		/// </summary>
		protected internal bool FReadOnly = false;

		/// <summary>
		/// Set true by the constructor; AssignConnect clears it when it copies an active state from
		/// another transaction.
		/// </summary>
		protected internal bool FNativeTransaction = false;

		/// <summary>
		/// Guards Dispose so the connection list is freed at most once.
		/// </summary>
		protected internal bool Disposed_ = false;

		public TCRTransaction()
		{
			FConnections = new TCRConnections();
			FNativeTransaction = true;
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FConnections.Free();
				Disposed_ = true;
			}
		}

		public void CheckInactive()
		{
			// Throws when a transaction is already running; the test goes through
			// GetInTransaction, so an overridden active test changes what this guards.
			if (GetInTransaction())
				throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SInTransaction"));
		}

		public void CheckActive()
		{
			if (!GetInTransaction())
				throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotInTransaction"));
		}

		/// <summary>
		/// Returns true only when the connection was new; adding the same object again (matched by
		/// Equals through IndexOf) leaves the list unchanged and returns false.
		/// </summary>
		public virtual bool AddConnection(TCRConnection Connection)
		{
			bool Result;
			if (FConnections.IndexOf(Connection) == -1)
			{
				FConnections.Add(Connection);
				Result = true;
			}
			else
				Result = false;
			return Result;
		}

		public virtual bool RemoveConnection(TCRConnection Connection)
		{
			bool Result;
			// Returns false when the connection is not enlisted; AddConnection never inserts a
			// duplicate, so the first match Remove deletes is the only one it added.
			if (FConnections.IndexOf(Connection) >= 0)
			{
				FConnections.Remove(Connection);
				Result = true;
			}
			else
				Result = false;
			return Result;
		}

		public virtual bool SetProp(int Prop, [In][Variant]object Value)
		{
			bool Result;
			Result = true;
			// Code 35 sets the isolation level and 37 the read-only flag; the unboxing cast throws
			// when Value holds a different type.
			switch (Prop)
			{
				case 35:
					FIsolationLevel = (TCRIsolationLevel)Value;
					break;
				case 37:
					FReadOnly = (bool)Value;
					break;
				default:
					// Any other code reports an assertion failure carrying the code as text, and
					// the method returns false.
					Elrevia.Delphi.Units.System.AssertFailure(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3325);
					Result = false;
					break;
			}
			return Result;
		}

		public virtual bool GetProp(int Prop, [Variant]ref object Value)
		{
			bool Result;
			Result = true;
			// Mirrors SetProp: Value receives the boxed field for codes 35 and 37 and is left
			// unchanged for any other code.
			switch (Prop)
			{
				case 35:
					Value = FIsolationLevel;
					break;
				case 37:
					Value = FReadOnly;
					break;
				default:
					Elrevia.Delphi.Units.System.AssertFailure(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3339);
					Result = false;
					break;
			}
			return Result;
		}

		public virtual bool GetInTransaction()
		{
			bool Result;
			Result = FActive;
			return Result;
		}

		/// <summary>
		/// The base ignores CanActivate and only reports the current active state.
		/// </summary>
		public virtual bool DetectInTransaction(bool CanActivate)
		{
			bool Result;
			Result = GetInTransaction();
			return Result;
		}

		public virtual void AssignConnect(TCRTransaction Source)
		{
			// Copies only the active flag from Source; connections, isolation level and read-only
			// flag stay as they were.
			FActive = Source.FActive;
			// An active copied state clears FNativeTransaction, while an inactive one leaves it
			// unchanged.
			if (FActive)
				FNativeTransaction = false;
		}

		public virtual void StartTransaction()
		{
			// The base start, commit and rollback do no work and only report an assertion failure.
			Elrevia.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3346);
		}

		public virtual void Commit()
		{
			Elrevia.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3351);
		}

		public virtual void Rollback()
		{
			Elrevia.Delphi.Units.System.AssertFailure("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3356);
		}

		public virtual void CommitRetaining()
		{
			// Retaining commit and rollback and the three savepoint operations always throw a
			// not-supported exception here.
			throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
		}

		public virtual void RollbackRetaining()
		{
			throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
		}

		public virtual void Savepoint([In]string Name)
		{
			throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
		}

		public virtual void ReleaseSavepoint([In]string Name)
		{
			throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
		}

		public virtual void RollbackToSavepoint([In]string Name)
		{
			throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SOperationNotSupported"));
		}

		public virtual void Reset()
		{
			// Clears only the active flag; connections and settings are kept.
			FActive = false;
		}

		public virtual bool CanRestoreAfterFailover()
		{
			// The base never allows restoring after failover.
			bool Result = false;
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public object Component
		{
			get
			{
				object Result;
				Result = FComponent;
				return Result;
			}
			set
			{
				FComponent = value;
			}
		}
		/// <summary>
		/// Synchronized accessors lock on the instance, so reads and writes of the single handler
		/// field are serialized.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCRErrorProc get_OnError()
		{
			TCRErrorProc Result;
			Result = FOnError;
			return Result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnError(TCRErrorProc Value)
		{
			FOnError = Value;
		}

        [System.ComponentModel.Browsable(false)]
        public event TCRErrorProc OnError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // The event holds one handler: adding replaces the previous one instead of
                // combining delegates.
                set_OnError(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the handler only when the given delegate equals the stored one;
                // any other value is ignored.
                if (get_OnError() == value)
                {
                    set_OnError(null);
                }
            }
        }
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static string ClassName(CrTransactionClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static bool ClassNameIs(CrTransactionClassRef Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(CrTransactionClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static Type ClassInfo(CrTransactionClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static bool InheritsFrom(CrTransactionClassRef Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(CrTransactionClassRef Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static string MethodName(CrTransactionClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the CRAccess unit class's static constructor to run before this type is first
		/// used.
		/// </summary>
		static TCRTransaction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
		}
		
	}
}

namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRAccess")]
	public partial class TCRConnections: TDAList
	{
		/// <summary>
		/// Reads through the base indexer, which range-checks the index; the as cast yields null
		/// for an item that is not a TCRConnection.
		/// </summary>
		internal TCRConnection GetItems(int Index)
		{
			TCRConnection Result;
			Result = base [Index] as TCRConnection;
			return Result;
		}

		/// <summary>
		/// Read-only typed indexer that hides the base object indexer.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TCRConnection this[int Index]
		{
			get
			{
				TCRConnection Result;
				Result = this.GetItems(Index);
				return Result;
			}
		}
		/// <summary>
		/// Runs the CRAccess unit's static initialisation first, as the transaction class does.
		/// </summary>
		static TCRConnections()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
		}
	}
}
