// Stand-in for the runtime library's IBDatabase and IBSQL units (database, transaction, statement), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// A database attachment through the client library. Handle is the address of the native
	/// handle slot (zero in the slot means detached). Params holds name=value pairs of the
	/// attachment (user_name, password, lc_ctype, sql_role_name).
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBDatabase")]
	public class TIBDatabase : TCustomConnection
	{
		internal IntPtr FHandle;
		internal string FDatabaseName = "";
		internal TStrings FParams;
		internal int FSQLDialect = 3;
		internal readonly List<TIBBase> FSQLObjects = new List<TIBBase>();
		internal readonly List<TIBTransaction> FTransactions = new List<TIBTransaction>();
		internal TIBTransaction FDefaultTransaction;
		internal TIBTransaction FInternalTransaction;
		internal IGDSLibrary FGDSLibrary;

		public TIBDatabase(Component AOwner) : base(AOwner)
		{
			FGDSLibrary = IBIntf.GetGDSLibrary();
			FParams = new TStringList();
			FHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
			LoginPrompt = true;
		}

		static TIBDatabase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IB).TypeHandle);
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				Close();
				foreach (TIBBase sqlObject in FSQLObjects.ToArray())
					if (sqlObject != null)
						sqlObject.DoDatabaseFree();
				foreach (TIBTransaction transaction in FTransactions.ToArray())
					if (transaction != null)
						transaction.RemoveDatabase(this);
				if (FInternalTransaction != null)
					FInternalTransaction.Free();
				FParams.Free();
				base.Dispose();
				Marshal.FreeHGlobal(FHandle);
			}
		}

		public IntPtr Handle { get { return FHandle; } }
		public string DatabaseName { get { return FDatabaseName; } set { CheckInactive(); FDatabaseName = value ?? ""; } }
		public TStrings Params { get { return FParams; } set { FParams.Assign(value); } }
		/// <summary>
		/// Any value is stored here, whereas the library rejects a dialect below 1.
		/// </summary>
		public int SQLDialect { get { return FSQLDialect; } set { FSQLDialect = value; } }
		public TIBTransaction DefaultTransaction { get { return FDefaultTransaction; } set { FDefaultTransaction = value; if (value != null && value.DefaultDatabase == null) value.DefaultDatabase = this; } }
		/// <summary>
		/// Returns Connected without contacting the server, whereas the library's TestConnected
		/// probes the server and, when the probe fails, force-closes the attachment and returns
		/// false.
		/// </summary>
		public bool TestConnected() { return Connected; }

		protected internal override bool GetConnected()
		{
			return Marshal.ReadIntPtr(FHandle) != IntPtr.Zero;
		}

		public void CheckActive()
		{
			if (!Connected)
				IB.IBError(TIBClientError.ibxeDatabaseClosed, new object[] { null });
		}

		public void CheckInactive()
		{
			if (Connected)
				IB.IBError(TIBClientError.ibxeDatabaseOpen, new object[] { null });
		}

		public int Call(int ErrCode, bool RaiseError)
		{
			if (RaiseError && ErrCode > 0)
				IB.IBDataBaseError();
			return ErrCode;
		}

		/// <summary>
		/// Builds the parameter buffer from Params and attaches to DatabaseName.
		/// </summary>
		protected internal override void DoConnect()
		{
			if (FDatabaseName == "")
				IB.IBError(TIBClientError.ibxeDatabaseNameMissing, new object[] { null });
			FGDSLibrary.CheckIBLoaded();
			// Only the four Params entries below reach the parameter buffer, and every other name
			// is ignored; the library puts each parameter name it recognizes into the buffer.
			List<byte> dpb = new List<byte> { IBHeader.isc_dpb_version1 };
			AddDpb(dpb, IBHeader.isc_dpb_user_name, FParams.get_Values("user_name"));
			AddDpb(dpb, IBHeader.isc_dpb_password, FParams.get_Values("password"));
			AddDpb(dpb, IBHeader.isc_dpb_lc_ctype, FParams.get_Values("lc_ctype"));
			AddDpb(dpb, IBHeader.isc_dpb_sql_role_name, FParams.get_Values("sql_role_name"));
			IntPtr name = Marshal.StringToHGlobalAnsi(FDatabaseName);
			IntPtr buffer = Marshal.AllocHGlobal(dpb.Count);
			try
			{
				Marshal.Copy(dpb.ToArray(), 0, buffer, dpb.Count);
				Call(FGDSLibrary.isc_attach_database(IB.StatusVector(), 0, name, FHandle, (short)dpb.Count, buffer), true);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
				Marshal.FreeHGlobal(name);
			}
		}

		private static void AddDpb(List<byte> Dpb, byte Code, string Value)
		{
			if (string.IsNullOrEmpty(Value))
				return;
			byte[] bytes = Encoding.Default.GetBytes(Value);
			Dpb.Add(Code);
			Dpb.Add((byte)bytes.Length);
			Dpb.AddRange(bytes);
		}

		/// <summary>
		/// Ends the transactions on this database, tells the SQL objects and detaches.
		/// </summary>
		protected internal override void DoDisconnect()
		{
			if (!Connected)
				return;
			foreach (TIBTransaction transaction in FTransactions.ToArray())
				if (transaction != null && transaction.InTransaction)
					transaction.Rollback();
			foreach (TIBBase sqlObject in FSQLObjects.ToArray())
				if (sqlObject != null)
					sqlObject.DoBeforeDatabaseDisconnect();
			Call(FGDSLibrary.isc_detach_database(IB.StatusVector(), FHandle), true);
			foreach (TIBBase sqlObject in FSQLObjects.ToArray())
				if (sqlObject != null)
					sqlObject.DoAfterDatabaseDisconnect();
		}

		public int AddSQLObject(TIBBase ds)
		{
			int index = FSQLObjects.IndexOf(null);
			if (index < 0)
			{
				FSQLObjects.Add(ds);
				return FSQLObjects.Count - 1;
			}
			FSQLObjects[index] = ds;
			return index;
		}

		public void RemoveSQLObject(int Idx)
		{
			if (Idx >= 0 && Idx < FSQLObjects.Count)
				FSQLObjects[Idx] = null;
		}

		internal int AddTransaction(TIBTransaction TR)
		{
			if (!FTransactions.Contains(TR))
				FTransactions.Add(TR);
			return FTransactions.IndexOf(TR);
		}

		internal void RemoveTransaction(TIBTransaction TR)
		{
			FTransactions.Remove(TR);
			if (FDefaultTransaction == TR)
				FDefaultTransaction = null;
		}

		public TIBTransaction FindDefaultTransaction()
		{
			if (FDefaultTransaction != null)
				return FDefaultTransaction;
			foreach (TIBTransaction transaction in FTransactions)
				if (transaction != null && transaction.DefaultDatabase == this)
					return transaction;
			return null;
		}

		/// <summary>
		/// Lists the user tables (and the system tables when asked) of the database.
		/// </summary>
		public void GetTableNames(TStrings List, bool SystemTables = false)
		{
			if (!Connected)
				Open();
			if (FInternalTransaction == null)
			{
				FInternalTransaction = new TIBTransaction(null);
				FInternalTransaction.DefaultDatabase = this;
			}
			TIBSQL query = new TIBSQL(null);
			try
			{
				query.Database = this;
				query.Transaction = FInternalTransaction;
				query.SQL.Text = SystemTables
					? "select rdb$relation_name from rdb$relations where rdb$view_blr is null order by rdb$relation_name"
					: "select rdb$relation_name from rdb$relations where rdb$view_blr is null and (rdb$system_flag is null or rdb$system_flag = 0) order by rdb$relation_name";
				bool started = !FInternalTransaction.InTransaction;
				if (started)
					FInternalTransaction.StartTransaction();
				try
				{
					List.BeginUpdate();
					try
					{
						List.Clear();
						query.ExecQuery();
						while (!query.Eof)
						{
							List.Add(SysUtils.TrimRight(Convert.ToString(query.Current[0].Value)));
							query.Next();
						}
					}
					finally
					{
						List.EndUpdate();
					}
				}
				finally
				{
					query.Close();
					if (started)
						FInternalTransaction.Commit();
				}
			}
			finally
			{
				query.Free();
			}
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class IBDatabaseFactory : TCustomConnection.ComponentFactory
		{
			public static new IBDatabaseFactory Instance;

			public IBDatabaseFactory()
			{
				FInstanceTypeHandle = typeof(TIBDatabase).TypeHandle;
				FClassParent = TCustomConnection.ComponentFactory.Instance;
			}

			static IBDatabaseFactory()
			{
				Instance = new TIBDatabase.IBDatabaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBDatabase).TypeHandle);
			}

			public override object CreateInstance(Component AOwner)
			{
				return new TIBDatabase(AOwner);
			}
		}
	}

	/// <summary>
	/// A transaction over the databases added to it (the default database first). Params holds
	/// the transaction options (read_committed, rec_version, nowait, read, write, concurrency,
	/// consistency, wait); without options it is a read-write snapshot that waits on locks.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBDatabase")]
	public class TIBTransaction : Component
	{
		internal IntPtr FHandle;
		internal TIBDatabase FDefaultDatabase;
		internal readonly List<TIBDatabase> FDatabases = new List<TIBDatabase>();
		internal readonly List<TIBBase> FSQLObjects = new List<TIBBase>();
		internal TStrings FParams;
		internal IGDSLibrary FGDSLibrary;
		protected internal bool Disposed_;

		public TIBTransaction(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FGDSLibrary = IBIntf.GetGDSLibrary();
			FParams = new TStringList();
			FHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
		}

		static TIBTransaction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IB).TypeHandle);
		}

		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				// An open transaction is rolled back here, whereas the library ends it with
				// DefaultAction, which commits unless it is changed.
				if (InTransaction)
					Rollback();
				foreach (TIBBase sqlObject in FSQLObjects.ToArray())
					if (sqlObject != null)
						sqlObject.DoTransactionFree();
				foreach (TIBDatabase database in FDatabases.ToArray())
					database.RemoveTransaction(this);
				FParams.Free();
				TComponentHelper.Destroying(this);
				base.Dispose();
				Marshal.FreeHGlobal(FHandle);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !Disposed_)
				Dispose();
			else
				base.Dispose(disposing);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public IntPtr Handle { get { return FHandle; } }
		public TStrings Params { get { return FParams; } set { FParams.Assign(value); } }
		public bool InTransaction { get { return Marshal.ReadIntPtr(FHandle) != IntPtr.Zero; } }
		public bool Active { get { return InTransaction; } set { if (value && !InTransaction) StartTransaction(); else if (!value && InTransaction) Rollback(); } }

		public TIBDatabase DefaultDatabase
		{
			get { return FDefaultDatabase; }
			set
			{
				if (InTransaction)
					IB.IBError(TIBClientError.ibxeCannotSetDatabase, new object[] { null });
				if (FDefaultDatabase != null && FDefaultDatabase != value)
					RemoveDatabase(FDefaultDatabase);
				FDefaultDatabase = value;
				if (value != null)
					AddDatabase(value);
			}
		}

		public int AddDatabase(TIBDatabase db)
		{
			if (!FDatabases.Contains(db))
			{
				FDatabases.Add(db);
				db.AddTransaction(this);
			}
			return FDatabases.IndexOf(db);
		}

		public void RemoveDatabase(TIBDatabase db)
		{
			if (FDatabases.Remove(db))
				db.RemoveTransaction(this);
			if (FDefaultDatabase == db)
				FDefaultDatabase = null;
		}

		public int AddSQLObject(TIBBase ds)
		{
			int index = FSQLObjects.IndexOf(null);
			if (index < 0)
			{
				FSQLObjects.Add(ds);
				return FSQLObjects.Count - 1;
			}
			FSQLObjects[index] = ds;
			return index;
		}

		public void RemoveSQLObject(int Idx)
		{
			if (Idx >= 0 && Idx < FSQLObjects.Count)
				FSQLObjects[Idx] = null;
		}

		public TIBDatabase FindDefaultDatabase()
		{
			if (FDefaultDatabase != null)
				return FDefaultDatabase;
			return FDatabases.Count > 0 ? FDatabases[0] : null;
		}

		public void CheckInTransaction()
		{
			if (!InTransaction)
				IB.IBError(TIBClientError.ibxeNotInTransaction, new object[] { null });
		}

		public void CheckNotInTransaction()
		{
			if (InTransaction)
				IB.IBError(TIBClientError.ibxeInTransaction, new object[] { null });
		}

		public int Call(int ErrCode, bool RaiseError)
		{
			if (RaiseError && ErrCode > 0)
				IB.IBDataBaseError();
			return ErrCode;
		}

		private byte[] BuildTPB()
		{
			List<byte> tpb = new List<byte> { IBHeader.isc_tpb_version3 };
			bool any = false;
			for (int i = 0; i < FParams.Count; i++)
			{
				string name = SysUtils.LowerCase(SysUtils.Trim(FParams.get_Strings(i)));
				byte code;
				switch (name)
				{
					case "consistency": code = 1; break;
					case "concurrency": code = IBHeader.isc_tpb_concurrency; break;
					case "wait": code = IBHeader.isc_tpb_wait; break;
					case "nowait": code = IBHeader.isc_tpb_nowait; break;
					case "read": code = 8; break;
					case "write": code = IBHeader.isc_tpb_write; break;
					case "read_committed": code = IBHeader.isc_tpb_read_committed; break;
					case "rec_version": code = IBHeader.isc_tpb_rec_version; break;
					case "no_rec_version": code = 18; break;
					// An unrecognized line is skipped silently, and that includes names the
					// library accepts, such as lock_read; the library raises an error for a name
					// it does not know.
					default: continue;
				}
				tpb.Add(code);
				any = true;
			}
			if (!any)
				tpb.AddRange(new byte[] { IBHeader.isc_tpb_write, IBHeader.isc_tpb_concurrency, IBHeader.isc_tpb_wait });
			return tpb.ToArray();
		}

		/// <summary>
		/// Starts the transaction on every added database; each must be connected.
		/// </summary>
		public void StartTransaction()
		{
			CheckNotInTransaction();
			if (FDatabases.Count == 0)
				IB.IBError(TIBClientError.ibxeNoDatabasesInTransaction, new object[] { null });
			foreach (TIBDatabase database in FDatabases)
				database.CheckActive();
			byte[] tpb = BuildTPB();
			IntPtr tpbBuffer = Marshal.AllocHGlobal(tpb.Length);
			int tebSize = Marshal.SizeOf(typeof(TISC_TEB));
			IntPtr teb = Marshal.AllocHGlobal(tebSize * FDatabases.Count);
			try
			{
				Marshal.Copy(tpb, 0, tpbBuffer, tpb.Length);
				for (int i = 0; i < FDatabases.Count; i++)
				{
					TISC_TEB entry;
					entry.db_handle = FDatabases[i].Handle;
					entry.tpb_length = tpb.Length;
					entry.tpb_address = tpbBuffer;
					Marshal.StructureToPtr(entry, teb + i * tebSize, false);
				}
				Call(FGDSLibrary.isc_start_multiple(IB.StatusVector(), FHandle, (short)FDatabases.Count, teb), true);
			}
			finally
			{
				Marshal.FreeHGlobal(teb);
				Marshal.FreeHGlobal(tpbBuffer);
			}
		}

		private void EndTransaction(bool DoCommit)
		{
			CheckInTransaction();
			foreach (TIBBase sqlObject in FSQLObjects.ToArray())
				if (sqlObject != null)
					sqlObject.DoBeforeTransactionEnd();
			if (DoCommit)
				Call(FGDSLibrary.isc_commit_transaction(IB.StatusVector(), FHandle), true);
			else
				Call(FGDSLibrary.isc_rollback_transaction(IB.StatusVector(), FHandle), true);
			foreach (TIBBase sqlObject in FSQLObjects.ToArray())
				if (sqlObject != null)
					sqlObject.DoAfterTransactionEnd();
		}

		public void Commit()
		{
			EndTransaction(true);
		}

		public void Rollback()
		{
			EndTransaction(false);
		}

		public void CommitRetaining()
		{
			CheckInTransaction();
			Call(FGDSLibrary.isc_commit_retaining(IB.StatusVector(), FHandle), true);
		}

		public void RollbackRetaining()
		{
			CheckInTransaction();
			Call(FGDSLibrary.isc_rollback_retaining(IB.StatusVector(), FHandle), true);
		}
	}

	/// <summary>
	/// Column or parameter of a version-1 descriptor area in native memory.
	/// </summary>
	[TUnitName("Elrevia.Vcl.IBSQL")]
	public class TSQLVAR_V1 : TSQLVAR
	{
		internal IntPtr FXSQLVAR;

		private static int Offset(string Field) { return (int)Marshal.OffsetOf(typeof(TXSQLVAR_V1), Field); }

		private string GetName(string Field, string LengthField)
		{
			int length = global::System.Math.Min((int)Marshal.ReadInt16(FXSQLVAR, Offset(LengthField)), 32);
			byte[] bytes = new byte[global::System.Math.Max(length, 0)];
			Marshal.Copy(FXSQLVAR + Offset(Field), bytes, 0, bytes.Length);
			return Encoding.Default.GetString(bytes);
		}

		private void SetName(string Field, string LengthField, string Value)
		{
			byte[] bytes = Encoding.Default.GetBytes(Value ?? "");
			int length = global::System.Math.Min(bytes.Length, 32);
			Marshal.WriteInt16(FXSQLVAR, Offset(LengthField), (short)length);
			Marshal.Copy(bytes, 0, FXSQLVAR + Offset(Field), length);
		}

		protected internal override string GetAliasName() { return GetName("aliasname", "aliasname_length"); }
		protected internal override string GetOwnName() { return GetName("ownname", "ownname_length"); }
		protected internal override string GetRelName() { return GetName("relname", "relname_length"); }
		protected internal override string GetSqlName() { return GetName("sqlname", "sqlname_length"); }
		protected internal override IntPtr GetSqlData() { return Marshal.ReadIntPtr(FXSQLVAR, Offset("sqldata")); }
		protected internal override IntPtr GetSqlInd() { return Marshal.ReadIntPtr(FXSQLVAR, Offset("sqlind")); }
		protected internal override short GetSqlLen() { return Marshal.ReadInt16(FXSQLVAR, Offset("sqllen")); }
		protected internal override short GetSqlPrecision() { return 0; }
		protected internal override short GetSqlScale() { return Marshal.ReadInt16(FXSQLVAR, Offset("sqlscale")); }
		protected internal override short GetSqlSubtype() { return Marshal.ReadInt16(FXSQLVAR, Offset("sqlsubtype")); }
		protected internal override short GetSqlType() { return Marshal.ReadInt16(FXSQLVAR, Offset("sqltype")); }
		protected internal override IntPtr GetSQLVAR() { return FXSQLVAR; }
		protected internal override void SetAliasName([In] string Value) { SetName("aliasname", "aliasname_length", Value); }
		protected internal override void SetOwnName([In] string Value) { SetName("ownname", "ownname_length", Value); }
		protected internal override void SetRelName([In] string Value) { SetName("relname", "relname_length", Value); }
		protected internal override void SetSqlName([In] string Value) { SetName("sqlname", "sqlname_length", Value); }
		protected internal override void SetSqlData([In] IntPtr Value) { Marshal.WriteIntPtr(FXSQLVAR, Offset("sqldata"), Value); }
		protected internal override void SetSqlInd([In] IntPtr Value) { Marshal.WriteIntPtr(FXSQLVAR, Offset("sqlind"), Value); }
		protected internal override void SetSqlLen([In] short Value) { Marshal.WriteInt16(FXSQLVAR, Offset("sqllen"), Value); }
		protected internal override void SetSqlPrecision([In] short Value) { }
		protected internal override void SetSqlScale([In] short Value) { Marshal.WriteInt16(FXSQLVAR, Offset("sqlscale"), Value); }
		protected internal override void SetSqlSubtype([In] short Value) { Marshal.WriteInt16(FXSQLVAR, Offset("sqlsubtype"), Value); }
		protected internal override void SetSqlType([In] short Value) { Marshal.WriteInt16(FXSQLVAR, Offset("sqltype"), Value); }
		protected internal override void SetSQLVAR([In] IntPtr Value) { FXSQLVAR = Value; }

		/// <summary>
		/// Reallocates the data buffer for a new size.
		/// </summary>
		public override void SetDataSize(int oldsize, int newsize)
		{
			// The old buffer is freed and a fresh, uncleared one is allocated, so earlier bytes
			// are lost; the library reallocates instead, keeping the old bytes and zeroing the
			// added ones.
			IntPtr data = SqlData;
			if (data != IntPtr.Zero)
				Marshal.FreeHGlobal(data);
			SqlData = newsize > 0 ? Marshal.AllocHGlobal(newsize) : IntPtr.Zero;
		}

		public override void SetIndSize(int oldsize, int newsize)
		{
			IntPtr ind = SqlInd;
			if (ind != IntPtr.Zero)
				Marshal.FreeHGlobal(ind);
			SqlInd = newsize > 0 ? Marshal.AllocHGlobal(newsize) : IntPtr.Zero;
		}
	}
}
