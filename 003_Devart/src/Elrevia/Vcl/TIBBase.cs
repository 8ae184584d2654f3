/*
 * Ties an owning object to at most one database and one transaction, registering with each through
 * AddSQLObject and keeping the returned slot so it can later unregister with RemoveSQLObject. When
 * one side is assigned and the other is still null, the setter fills in the other side from that
 * side's default (FindDefaultTransaction or FindDefaultDatabase). The database and transaction
 * call the Do* hooks. Each hook fires an optional single handler, and the two Free hooks then
 * detach that side. The handle properties go through CheckDatabase and CheckTransaction, which
 * report an IBError when nothing is assigned. Dispose detaches both sides once, guarded by
 * Disposed_.
 */
using System;

using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Sequential layout keeps the nine fields in declaration order, in the tm-style layout that
	/// unmanaged code expects. All fields are 4-byte ints, so Pack=8 adds no padding and the struct
	/// is 9 × 4 = 36 bytes.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
	public struct TCTimeStructure
	{
		public int tm_sec;
		public int tm_min;
		public int tm_hour;
		public int tm_mday;
		public int tm_mon;
		public int tm_year;
		public int tm_wday;
		public int tm_yday;
		public int tm_isdst;
	}

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.IBDatabase")]
	public partial class TIBBase : System.IDisposable
	{
		/// <summary>
		/// The Disposed_ guard makes a second call do nothing. The database is detached before the
		/// transaction. Both setters look up a default only for a non-null value, so passing null
		/// here never pulls in a replacement.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.SetDatabase(null);
				this.SetTransaction(null);
				this.Disposed_ = true;
			}
		}
		/// <summary>
		/// Only the owner is set here; the database and transaction start null and are attached
		/// later through the Database and Transaction properties.
		/// </summary>
		public TIBBase(object AOwner)
		{
			this.FOwner = AOwner;
		}
		/// <summary>
		/// Each Do* hook calls its stored handler with this object as sender, and does nothing when
		/// no handler is set.
		/// </summary>
		protected internal virtual void DoBeforeDatabaseDisconnect()
		{
			if (this.get_BeforeDatabaseDisconnect() != null)
			{
				this.get_BeforeDatabaseDisconnect()(this);
			}
		}
		protected internal virtual void DoAfterDatabaseDisconnect()
		{
			if (this.get_AfterDatabaseDisconnect() != null)
			{
				this.get_AfterDatabaseDisconnect()(this);
			}
		}
		/// <summary>
		/// The handler runs before SetDatabase(null), so it can still read Database and unregister
		/// its own state while the link exists.
		/// </summary>
		protected internal virtual void DoDatabaseFree()
		{
			if (this.get_OnDatabaseFree() != null)
			{
				this.get_OnDatabaseFree()(this);
			}
			this.SetDatabase(null);
		}
		protected internal virtual void DoBeforeTransactionEnd()
		{
			if (this.get_BeforeTransactionEnd() != null)
			{
				this.get_BeforeTransactionEnd()(this);
			}
		}
		protected internal virtual void DoAfterTransactionEnd()
		{
			if (this.get_AfterTransactionEnd() != null)
			{
				this.get_AfterTransactionEnd()(this);
			}
		}
		/// <summary>
		/// Same order as DoDatabaseFree: the handler sees the transaction still attached, and only
		/// then is this object removed from the transaction's list.
		/// </summary>
		protected internal virtual void DoTransactionFree()
		{
			if (this.get_OnTransactionFree() != null)
			{
				this.get_OnTransactionFree()(this);
			}
			this.SetTransaction(null);
		}
		[System.ComponentModel.Browsable(false)]
		public TIBDatabase Database
		{
			get
			{
				TIBDatabase Result = this.FDatabase;
				return Result;
			}
			set
			{
				this.SetDatabase(value);
			}
		}
		/// <summary>
		/// Reading this runs GetDBHandle, which first requires an assigned and active database, so
		/// the handle is never read from a missing database.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public IntPtr DBHandle
		{
			get
			{
				IntPtr Result = this.GetDBHandle();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public object Owner
		{
			get
			{
				object Result = this.FOwner;
				return Result;
			}
		}
		/// <summary>
		/// Requires an assigned transaction that passes CheckInTransaction before the handle is
		/// returned.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public IntPtr TRHandle
		{
			get
			{
				IntPtr Result = this.GetTRHandle();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TIBTransaction Transaction
		{
			get
			{
				TIBTransaction Result = this.FTransaction;
				return Result;
			}
			set
			{
				this.SetTransaction(value);
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// The class-level methods take the class reference as Self and forward it unchanged to
		/// TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static string ClassName(TIBBase.IBBaseFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static bool ClassNameIs(TIBBase.IBBaseFactory Self,
			[System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TIBBase.IBBaseFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static System.Type ClassInfo(TIBBase.IBBaseFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static bool InheritsFrom(TIBBase.IBBaseFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(TIBBase.IBBaseFactory Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodKind.mkClassFunction)]
		public static string MethodName(TIBBase.IBBaseFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Slot number returned by FDatabase.AddSQLObject and handed back to RemoveSQLObject on
		/// detach; it only means something while FDatabase is non-null. FIndexInTransaction plays
		/// the same role for FTransaction.
		/// </summary>
		protected internal int FIndexInDatabase;
		protected internal int FIndexInTransaction;
		protected internal object FOwner;
		/// <summary>
		/// Each handler field holds at most one handler; the matching event add overwrites it.
		/// </summary>
		protected internal TNotifyEvent FBeforeDatabaseDisconnect;
		protected internal TNotifyEvent FAfterDatabaseDisconnect;
		protected internal TNotifyEvent FOnDatabaseFree;
		protected internal TNotifyEvent FBeforeTransactionEnd;
		protected internal TNotifyEvent FAfterTransactionEnd;
		protected internal TNotifyEvent FOnTransactionFree;
		/// <summary>
		/// Set once by Dispose so that repeated disposal does not unregister twice.
		/// </summary>
		protected internal bool Disposed_;


		/// <summary>
		/// Goes through CheckDatabase, so an unassigned or inactive database is reported through
		/// IBError rather than returning a handle.
		/// </summary>
		protected internal virtual IntPtr GetDBHandle()
		{
			IntPtr Result = default(IntPtr);
			this.CheckDatabase();
			Result = this.FDatabase.Handle;
			return Result;
		}
		protected internal virtual IntPtr GetTRHandle()
		{
			IntPtr Result = default(IntPtr);
			this.CheckTransaction();
			Result = this.FTransaction.Handle;
			return Result;
		}
		/// <summary>
		/// A missing database is reported with ibxeDatabaseNotAssigned; an assigned one must also
		/// pass its own CheckActive.
		/// </summary>
		public virtual void CheckDatabase()
		{
			if (this.FDatabase == null)
			{
				Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeDatabaseNotAssigned, new object[] {null});
			}
			this.FDatabase.CheckActive();
		}
		/// <summary>
		/// A missing transaction is reported with ibxeTransactionNotAssigned; an assigned one must
		/// also pass CheckInTransaction.
		/// </summary>
		public virtual void CheckTransaction()
		{
			if (this.FTransaction == null)
			{
				Elrevia.Vcl.Units.IB.IBError(TIBClientError.ibxeTransactionNotAssigned, new object[] {null});
			}
			this.FTransaction.CheckInTransaction();
		}
		/// <summary>
		/// The old database is unregistered using the stored slot before the field is overwritten,
		/// so the slot always belongs to the database it came from. Assigning the same database
		/// again removes and re-adds it, and the slot may change. Trace for Database = D with no
		/// transaction: D.AddSQLObject(this) returns the slot, then Transaction =
		/// D.FindDefaultTransaction(). SetTransaction registers with that transaction and, because
		/// FDatabase is already D, does not ask back for a database, so the two setters do not
		/// loop.
		/// </summary>
		protected internal virtual void SetDatabase(TIBDatabase Value)
		{
			if (this.FDatabase != null)
			{
				this.FDatabase.RemoveSQLObject(this.FIndexInDatabase);
			}
			this.FDatabase = Value;
			if (this.FDatabase != null)
			{
				this.FIndexInDatabase = this.FDatabase.AddSQLObject(this);
				if (this.FTransaction == null)
				{
					this.Transaction = this.FDatabase.FindDefaultTransaction();
				}
			}
		}
		/// <summary>
		/// Mirrors SetDatabase. When a non-null transaction arrives and no database is set, the
		/// transaction's default database is adopted through the Database property. FTransaction is
		/// already assigned at that point, so SetDatabase does not look up a transaction in return.
		/// </summary>
		protected internal virtual void SetTransaction(TIBTransaction Value)
		{
			if (this.FTransaction != null)
			{
				this.FTransaction.RemoveSQLObject(this.FIndexInTransaction);
			}
			this.FTransaction = Value;
			if (this.FTransaction != null)
			{
				this.FIndexInTransaction = this.FTransaction.AddSQLObject(this);
				if (this.FDatabase == null)
				{
					this.Database = this.FTransaction.FindDefaultDatabase();
				}
			}
		}
		/// <summary>
		/// The synchronized get_ and set_ pairs below lock on the instance, like the Do* hooks'
		/// reads of them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_BeforeDatabaseDisconnect()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = this.FBeforeDatabaseDisconnect;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_BeforeDatabaseDisconnect(TNotifyEvent Value)
		{
			this.FBeforeDatabaseDisconnect = Value;
		}
		/// <summary>
		/// This and the five events below share one pattern: add overwrites the single stored
		/// handler, and remove clears it only when the given handler is the one stored.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent BeforeDatabaseDisconnect
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_BeforeDatabaseDisconnect(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_BeforeDatabaseDisconnect() == value)
				{
					this.set_BeforeDatabaseDisconnect(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_AfterDatabaseDisconnect()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = this.FAfterDatabaseDisconnect;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_AfterDatabaseDisconnect(TNotifyEvent Value)
		{
			this.FAfterDatabaseDisconnect = Value;
		}
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent AfterDatabaseDisconnect
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_AfterDatabaseDisconnect(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_AfterDatabaseDisconnect() == value)
				{
					this.set_AfterDatabaseDisconnect(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDatabaseFree()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = this.FOnDatabaseFree;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDatabaseFree(TNotifyEvent Value)
		{
			this.FOnDatabaseFree = Value;
		}
		/// <summary>
		/// DoDatabaseFree reads this handler before detaching the database.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnDatabaseFree
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnDatabaseFree(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnDatabaseFree() == value)
				{
					this.set_OnDatabaseFree(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_BeforeTransactionEnd()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = this.FBeforeTransactionEnd;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_BeforeTransactionEnd(TNotifyEvent Value)
		{
			this.FBeforeTransactionEnd = Value;
		}
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent BeforeTransactionEnd
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_BeforeTransactionEnd(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_BeforeTransactionEnd() == value)
				{
					this.set_BeforeTransactionEnd(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_AfterTransactionEnd()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = this.FAfterTransactionEnd;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_AfterTransactionEnd(TNotifyEvent Value)
		{
			this.FAfterTransactionEnd = Value;
		}
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent AfterTransactionEnd
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_AfterTransactionEnd(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_AfterTransactionEnd() == value)
				{
					this.set_AfterTransactionEnd(null);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnTransactionFree()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = this.FOnTransactionFree;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnTransactionFree(TNotifyEvent Value)
		{
			this.FOnTransactionFree = Value;
		}
		/// <summary>
		/// DoTransactionFree reads this handler before detaching the transaction.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnTransactionFree
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnTransactionFree(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnTransactionFree() == value)
				{
					this.set_OnTransactionFree(null);
				}
			}
		}
	}
}
