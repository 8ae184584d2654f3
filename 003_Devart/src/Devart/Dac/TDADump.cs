/*
 * A database dump component: it backs up data through a replaceable processor object and restores
 * data by running SQL script text one statement at a time. Every backup entry point ends in
 * InternalBackup. That method opens the connection, makes sure a processor of the right type
 * exists, calls its Backup and then disconnects, even when the backup fails. The restore entry
 * points create a short-lived script object, give it the connection, Debug flag and OnError
 * handler, and report progress as a percentage of the script's position. The connection, SQL text,
 * table list, options and the stream set during a stream backup are fields shared by these paths.
 * The remaining members forward component and persistence work to TComponentHelper,
 * TPersistentHelper and TObjectHelper.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;
namespace Devart.Dac
{
	[Elrevia.Delphi.TUnitNameAttribute(@"Devart.Dac.DADump")]
	public partial class TDADump : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
	{
		/// <summary>
		/// Guards Dispose, so the owned lists, options and processor are freed at most once.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Connection used by both backup and restore; it is changed only through SetConnection,
		/// which keeps the free-notification registration in step with it.
		/// </summary>
		protected internal TCustomDAConnection FConnection;
		protected internal bool FDebug;
		/// <summary>
		/// True when the component was constructed in the designing state; Loaded sets it back to
		/// false once streaming finishes.
		/// </summary>
		protected internal bool FDesignCreate;
		protected internal TDABackupProgressEvent FOnBackupProgress;
		protected internal TOnErrorEvent FOnError;
		protected internal TDARestoreProgressEvent FOnRestoreProgress;
		/// <summary>
		/// Created once in the constructor by CreateOptions; the Options setter copies values into
		/// this instance instead of replacing it.
		/// </summary>
		protected internal TDADumpOptions FOptions;
		/// <summary>
		/// Created on demand by CheckProcessor during a backup, so it stays null until the first
		/// backup; it is freed when replaced and in Dispose.
		/// </summary>
		protected internal TDADumpProcessor FProcessor;
		/// <summary>
		/// Script text that Restore executes; the SQL setter copies text into this list rather than
		/// storing the caller's list.
		/// </summary>
		protected internal TStrings FSQL;
		/// <summary>
		/// Assigned only for the length of a BackupToStream call and cleared in its finally block.
		/// </summary>
		protected internal TStream FStream;
		/// <summary>
		/// Table list for backups; BackupQuery empties it for the duration of a query backup and
		/// then puts the saved entries back.
		/// </summary>
		protected internal TStringList FTables;
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class DumpFactory : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Single shared class reference that creates TDADump instances through CreateInstance.
			/// </summary>
			public static DumpFactory Instance;
			/// <summary>
			/// Builds the shared instance, then forces TDADump's static constructor, and through it
			/// the DADump unit's, to run before the factory is used.
			/// </summary>
			static DumpFactory()
			{
				Instance = new DumpFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDADump).TypeHandle);
			}
			public DumpFactory() : base()
			{
				// Records the type this class reference stands for, so base ClassReference
				// operations resolve to TDADump.
				FInstanceTypeHandle = typeof(Devart.Dac.TDADump).TypeHandle;
			}
			/// <summary>
			/// Returns a new TDADump owned by Owner, typed as object, so callers cast the result.
			/// </summary>
			public virtual object CreateInstance(Component Owner)
			{
				object Result;
				Result = new TDADump(Owner);
				return Result;
			}
			/// <summary>
			/// Registration is handled entirely by TComponentHelper.UpdateRegistry for this class
			/// reference.
			/// </summary>
			protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID)
			{
				Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		
		/// <summary>
		/// Virtual, so a descendant can return a different processor factory; CheckProcessor
		/// compares the current processor against the type of whatever this returns.
		/// </summary>
		protected internal virtual TDADumpProcessor.DumpProcessorFactory GetProcessorClass()
		{
			Elrevia.Delphi.Units.System.Assert(@"Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\DADump.pas", 578);
			TDADumpProcessor.DumpProcessorFactory Result = TDADumpProcessor.DumpProcessorFactory.Instance;
			return Result;
		}
		
		/// <summary>
		/// Does nothing when Value is the processor already held, so a live processor is never
		/// freed and then stored again. Otherwise the old processor is freed before the new one is
		/// stored.
		/// </summary>
		protected internal virtual void SetProcessor(TDADumpProcessor Value)
		{
			if (!(System.Object.Equals(Value, FProcessor)))
			{
				FreeProcessor();
				FProcessor = Value;
			}
		}
		
		/// <summary>
		/// Asks the factory for a processor owned by this dump. The "as" cast turns a result of
		/// another type into null, which SetProcessor then stores.
		/// </summary>
		protected internal void CreateProcessor()
		{
			SetProcessor(GetProcessorClass().CreateInstance(this) as Devart.Dac.TDADumpProcessor);
		}
		
		/// <summary>
		/// Clears the field after freeing, so CheckProcessor and Dispose do not work with a freed
		/// object.
		/// </summary>
		protected internal void FreeProcessor()
		{
			FProcessor.Free();
			FProcessor = default;
		}
		
		/// <summary>
		/// IsInstanceOfType returns false for null, so the first backup creates a processor. A
		/// processor whose type no longer matches GetProcessorClass is also replaced. A processor
		/// of the right type is reused.
		/// </summary>
		protected internal void CheckProcessor()
		{
			if ((!GetProcessorClass().InstanceType().IsInstanceOfType(FProcessor)))
			{
				FreeProcessor();
				CreateProcessor();
			}
		}
		
		/// <summary>
		/// Copies TableNames, Connection, SQL text, Debug and Options into another TDADump through
		/// its property setters, so Options and SQL are copied into the target's own objects. Event
		/// handlers are not copied. Targets of any other type go to TPersistentHelper.AssignTo.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			if ((Dest is Devart.Dac.TDADump))
			{
				(Dest as Devart.Dac.TDADump).TableNames = TableNames;
				(Dest as Devart.Dac.TDADump).Connection = Connection;
				(Dest as Devart.Dac.TDADump).SQL.Text = SQL.Text;
				(Dest as Devart.Dac.TDADump).Debug = Debug;
				(Dest as Devart.Dac.TDADump).Options = Options;
			}
			else
			{
				Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
			}
		}
		
		/// <summary>
		/// Interface entry point that routes to the virtual AssignTo, so overrides in descendants
		/// take effect.
		/// </summary>
		void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}
		
		/// <summary>
		/// Base version returns an empty string after the assertion call; TableNames reads through
		/// this virtual method.
		/// </summary>
		protected internal virtual string GetTableNames()
		{
			string Result = @"";
			Elrevia.Delphi.Units.System.Assert(@"Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\DADump.pas", 626);
			return Result;
		}
		
		/// <summary>
		/// Base version performs only the assertion call and stores nothing; TableNames writes
		/// through this virtual method.
		/// </summary>
		protected internal virtual void SetTableNames(string Value)
		{
			Elrevia.Delphi.Units.System.Assert(@"Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\DADump.pas", 631);
		}
		
		/// <summary>
		/// Called once from the constructor; the options receive this dump as their owner.
		/// </summary>
		protected internal virtual TDADumpOptions CreateOptions()
		{
			TDADumpOptions Result = new Devart.Dac.TDADumpOptions(this);
			return Result;
		}
		
		/// <summary>
		/// The script has no owner component, so the caller must free it; Restore and
		/// RestoreFromStream do this in finally blocks.
		/// </summary>
		protected internal virtual TDAScript CreateScript()
		{
			TDAScript Result = new Devart.Dac.TDAScript(default(System.ComponentModel.Component));
			return Result;
		}
		
		/// <summary>
		/// When the assigned connection component is being removed, Connection is cleared first so
		/// the dump keeps no reference to it. The notification then continues to the helper.
		/// </summary>
		protected internal virtual void Notification(System.ComponentModel.Component Component, Elrevia.Vcl.TOperation Operation)
		{
			if ((System.Object.Equals(Component, FConnection) && Operation == Elrevia.Vcl.TOperation.opRemove))
			{
				Connection = default;
			}
			Elrevia.Vcl.TComponentHelper.Notification(this, Component, Operation);
		}
		
		void Elrevia.Vcl.IComponentHost.Notification(System.ComponentModel.Component Component, Elrevia.Vcl.TOperation Operation)
		{
			Notification(Component, Operation);
		}
		
		/// <summary>
		/// Removes the free notification from the old connection and registers it on the new one,
		/// so Notification learns when the new connection is removed. Assigning the current
		/// connection again is a no-op.
		/// </summary>
		protected internal void SetConnection(TCustomDAConnection Value)
		{
			if ((!(System.Object.Equals(Value, FConnection))))
			{
				if ((FConnection != default(Devart.Dac.TCustomDAConnection)))
				{
					RemoveFreeNotification(FConnection);
				}
				FConnection = Value;
				if ((FConnection != default(Devart.Dac.TCustomDAConnection)))
				{
					FreeNotification(FConnection);
				}
			}
		}
		
		/// <summary>
		/// Raises an exception with the resource message when no connection is assigned; otherwise
		/// connects through TDBAccessUtils.InternalConnect.
		/// </summary>
		protected internal virtual void BeginConnection()
		{
			if ((FConnection == default(Devart.Dac.TCustomDAConnection)))
			{
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), @"Devart.Dac.DAConsts:SConnectionNotDefined"));
			}
			Devart.Dac.TDBAccessUtils.InternalConnect(TDBAccessUtils.DBAccessUtilsFactory.Instance, FConnection);
		}
		
		/// <summary>
		/// Paired with BeginConnection: InternalBackup calls it in a finally block after a
		/// successful BeginConnection.
		/// </summary>
		protected internal void EndConnection()
		{
			Devart.Dac.TDBAccessUtils.InternalDisconnect(TDBAccessUtils.DBAccessUtilsFactory.Instance, FConnection);
		}
		
		/// <summary>
		/// CompareStr is case-sensitive, so a change in letter case alone still counts as a change;
		/// identical text skips the copy. BeginUpdate and EndUpdate group the change notifications,
		/// and the finally block ends the update even if Assign throws.
		/// </summary>
		protected internal void SetSQL(Elrevia.Vcl.TStrings Value)
		{
			if ((Elrevia.Delphi.Units.System.CompareStr(FSQL.Text, Value.Text) != 0))
			{
				FSQL.BeginUpdate();
				try
				{
					FSQL.Assign(Value);
				}
				finally
				{
					FSQL.EndUpdate();
				}
			}
		}
		
		/// <summary>
		/// Copies into the existing options object, so the dump keeps ownership of FOptions and the
		/// caller keeps ownership of Value.
		/// </summary>
		protected internal void SetOptions(TDADumpOptions Value)
		{
			FOptions.Assign(Value);
		}
		
		/// <summary>
		/// Runs the standard loaded handling first, then marks the component as no longer in its
		/// design-time creation phase.
		/// </summary>
		protected internal virtual void Loaded()
		{
			Elrevia.Vcl.TComponentHelper.Loaded(this);
			FDesignCreate = false;
		}
		
		void Elrevia.Vcl.IComponentHost.Loaded()
		{
			Loaded();
		}
		
		/// <summary>
		/// The connection opens before the try block, so a failed connect is never followed by a
		/// disconnect. CheckProcessor runs inside the try block, so a failure while creating the
		/// processor still disconnects.
		/// </summary>
		protected internal void InternalBackup(string Query)
		{
			BeginConnection();
			try
			{
				CheckProcessor();
				FProcessor.Backup(Query);
			}
			finally
			{
				EndConnection();
			}
		}
		
		/// <summary>
		/// Read-only view of the current processor; it is null until the first backup creates one.
		/// </summary>
		protected internal Devart.Dac.TDADumpProcessor Processor
		{
			get
			{
				Devart.Dac.TDADumpProcessor Result = FProcessor;
				return Result;
			}
		}
		
		/// <summary>
		/// TComponentHelper.Create must run first because the csDesigning test reads the component
		/// state that it sets up; the owned options and string lists are created afterward.
		/// </summary>
		public TDADump(System.ComponentModel.Component Owner) : base()
		{
			Elrevia.Vcl.TComponentHelper.Create(this, Owner);
			FDesignCreate = ((Elrevia.Vcl.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) != 0);
			FOptions = CreateOptions();
			FSQL = new Elrevia.Vcl.TStringList();
			FTables = new Elrevia.Vcl.TStringList();
		}
		
		/// <summary>
		/// Frees the table list, SQL list, options and processor, then the base component, and sets
		/// the flag last so later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if ((!Disposed_))
			{
				FTables.Free();
				FSQL.Free();
				FOptions.Free();
				FProcessor.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Backs up with an empty query, which is passed to the processor unchanged.
		/// </summary>
		public void Backup()
		{
			InternalBackup(@"");
		}
		
		/// <summary>
		/// The caller keeps ownership of Stream: it is only referenced through FStream during the
		/// backup and is never freed here. Clearing FStream in the finally block keeps a later
		/// backup from picking up a stale stream.
		/// </summary>
		public void BackupToStream(Elrevia.Vcl.TStream Stream, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(@"")] string Query)
		{
			FStream = Stream;
			try
			{
				InternalBackup(Query);
			}
			finally
			{
				FStream = default;
			}
		}
		
		/// <summary>
		/// Opens the file with the given mode value and frees the stream in a finally block,
		/// whether or not the backup succeeds.
		/// </summary>
		public void BackupToFile([System.Runtime.InteropServices.In] string FileName, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(@"")] string Query)
		{
			Elrevia.Vcl.TStream Stream = new Elrevia.Vcl.TFileStream(FileName, ((ushort)(0xFFFF)));
			try
			{
				BackupToStream(Stream, Query);
			}
			finally
			{
				Stream.Free();
			}
		}
		
		/// <summary>
		/// A query that is empty or only whitespace, for example "   ", trims to "" and raises
		/// EDatabaseError before any connection is made. A non-empty query is backed up with the
		/// table list emptied, and the finally block restores the saved list even when the backup
		/// throws.
		/// </summary>
		public void BackupQuery([System.Runtime.InteropServices.In] string Query)
		{
			if ((Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim(Query), @"") == 0))
			{
				throw new Elrevia.Vcl.EDatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), @"Devart.Dac.DAConsts:SEmptySQLStatement"));
			}
			Elrevia.Vcl.TStringList SaveTables = new Elrevia.Vcl.TStringList();
			SaveTables.Assign(FTables);
			FTables.Clear();
			try
			{
				InternalBackup(Query);
			}
			finally
			{
				FTables.Assign(SaveTables);
				SaveTables.Free();
			}
		}
		
		/// <summary>
		/// Executes the SQL property text statement by statement through a new script that uses
		/// this dump's connection, Debug flag and OnError handler.
		/// </summary>
		public void Restore()
		{
			Devart.Dac.TDAScript Script = CreateScript();
			try
			{
				Script.Connection = Connection;
				Script.Debug = Debug;
				Script.SQL = SQL;
				string SQLText = SQL.Text;
				// Progress is measured in characters of the script text; a null text counts as
				// size 0.
				int TotalSize = (SQLText == null) ? 0 : SQLText.Length;
				Script.set_OnError(get_OnError());
				// ExecuteNext runs one statement per call and returns false when none remain.
				while (Script.ExecuteNext())
				{
					if ((FOnRestoreProgress != default(Devart.Dac.TDARestoreProgressEvent)) && (TotalSize > 0))
					{
						// Percentage is StartPos / TotalSize * 100, rounded. For example, StartPos
						// 500 with TotalSize 2000 gives 25. The TotalSize > 0 test skips the
						// division for empty text, and no progress is reported without a handler.
						FOnRestoreProgress(this, ((int)(Elrevia.Delphi.Units.System.Round(((double)(Script.StartPos)) / ((double)(TotalSize)) * 100))));
					}
				}
			}
			finally
			{
				Script.Free();
			}
		}
		
		/// <summary>
		/// Reads statements directly from Stream, with progress measured against the stream's Size,
		/// which is read before the script opens it. The inner finally closes the script's hold on
		/// the stream before the outer finally frees the script. The caller keeps ownership of
		/// Stream.
		/// </summary>
		public void RestoreFromStream(Elrevia.Vcl.TStream Stream)
		{
			Devart.Dac.TDAScript Script = CreateScript();
			try
			{
				long TotalSize = Stream.Size;
				Script.Connection = Connection;
				Script.Debug = Debug;
				Script.set_OnError(get_OnError());
				Devart.Dac.TDAScriptUtils.Open(TDAScriptUtils.ScriptUtilsFactory.Instance, Script, Stream);
				try
				{
					while (Script.ExecuteNext())
					{
						if ((FOnRestoreProgress != default(Devart.Dac.TDARestoreProgressEvent)) && (TotalSize > 0))
						{
							FOnRestoreProgress(this, ((int)(Elrevia.Delphi.Units.System.Round(((double)(Script.StartPos)) / ((double)(TotalSize)) * 100))));
						}
					}
				}
				finally
				{
					Devart.Dac.TDAScriptUtils.Close(TDAScriptUtils.ScriptUtilsFactory.Instance, Script);
				}
			}
			finally
			{
				Script.Free();
			}
		}
		
		public void RestoreFromFile([System.Runtime.InteropServices.In] string FileName)
		{
			// Opens the file with the given mode value and frees it in a finally block after the
			// restore, even if a statement fails.
			Elrevia.Vcl.TFileStream Stream = new Elrevia.Vcl.TFileStream(FileName, ((ushort)(0x0020)));
			try
			{
				RestoreFromStream(Stream);
			}
			finally
			{
				Stream.Free();
			}
		}

        /// <summary>
        /// Assignment goes through SetConnection, which maintains the free-notification
        /// registration.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
		public Devart.Dac.TCustomDAConnection Connection
		{
			get
			{
				Devart.Dac.TCustomDAConnection Result = FConnection;
				return Result;
			}
			set
			{
				SetConnection(value);
			}
		}

        /// <summary>
        /// Assignment copies values into the owned options object rather than replacing it.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
		public Devart.Dac.TDADumpOptions Options
		{
			get
			{
				Devart.Dac.TDADumpOptions Result = FOptions;
				return Result;
			}
			set
			{
				SetOptions(value);
			}
		}

        /// <summary>
        /// Both accessors go through virtual methods, so the stored form depends on the descendant.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
		public string TableNames
		{
			get
			{
				string Result = GetTableNames();
				return Result;
			}
			set
			{
				SetTableNames(value);
			}
		}

        /// <summary>
        /// Assignment copies the lines into the owned list, and only when the text differs.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
		public Elrevia.Vcl.TStrings SQL
		{
			get
			{
				Elrevia.Vcl.TStrings Result = FSQL;
				return Result;
			}
			set
			{
				SetSQL(value);
			}
		}

        /// <summary>
        /// Passed to each script that Restore or RestoreFromStream creates.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool Debug
		{
			get
			{
				bool Result = FDebug;
				return Result;
			}
			set
			{
				FDebug = value;
			}
		}
		
		/// <summary>
		/// Synchronized accessors for the backup progress handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Devart.Dac.TDABackupProgressEvent get_OnBackupProgress()
		{
			Devart.Dac.TDABackupProgressEvent Result = FOnBackupProgress;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnBackupProgress(Devart.Dac.TDABackupProgressEvent Value)
		{
			FOnBackupProgress = Value;
		}
		
		/// <summary>
		/// Adding a handler replaces any existing one instead of combining them, so at most one
		/// handler is ever held. Removing clears the field only when the given delegate equals the
		/// stored one; removing any other delegate leaves the stored handler in place.
		/// </summary>
		public event Devart.Dac.TDABackupProgressEvent OnBackupProgress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnBackupProgress(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((get_OnBackupProgress() == value))
				{
					set_OnBackupProgress(default(Devart.Dac.TDABackupProgressEvent));
				}
			}
		}
		
		/// <summary>
		/// Synchronized accessors for the restore progress handler that both restore loops read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Devart.Dac.TDARestoreProgressEvent get_OnRestoreProgress()
		{
			Devart.Dac.TDARestoreProgressEvent Result = FOnRestoreProgress;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnRestoreProgress(Devart.Dac.TDARestoreProgressEvent Value)
		{
			FOnRestoreProgress = Value;
		}
		
		/// <summary>
		/// Same single-handler rule as OnBackupProgress: add replaces, and remove clears only a
		/// matching handler.
		/// </summary>
		public event Devart.Dac.TDARestoreProgressEvent OnRestoreProgress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnRestoreProgress(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((get_OnRestoreProgress() == value))
				{
					set_OnRestoreProgress(default(Devart.Dac.TDARestoreProgressEvent));
				}
			}
		}
		
		/// <summary>
		/// Synchronized accessors for the error handler; each restore method passes the current
		/// value to its script.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Devart.Dac.TOnErrorEvent get_OnError()
		{
			Devart.Dac.TOnErrorEvent Result = FOnError;
			return Result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnError(Devart.Dac.TOnErrorEvent Value)
		{
			FOnError = Value;
		}
		
		/// <summary>
		/// Single-handler event: add replaces the stored handler, and remove clears it only when it
		/// matches.
		/// </summary>
		public event Devart.Dac.TOnErrorEvent OnError
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnError(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((get_OnError() == value))
				{
					set_OnError(default(Devart.Dac.TOnErrorEvent));
				}
			}
		}
		
		/// <summary>
		/// Component name handling is delegated to TComponentHelper for this instance.
		/// </summary>
		[return:Elrevia.Vcl.TComponentName]
		protected internal string GetName()
		{
			return Elrevia.Vcl.TComponentHelper.GetName(this);
		}

        [return: Elrevia.Vcl.TComponentName]
		[System.Runtime.CompilerServices.SpecialName]
		public string get_Name()
		{
			string Result = GetName();
			return Result;
		}

        /// <summary>
        /// Virtual, so the IComponentHost entry point and set_Name both reach an overriding
        /// implementation.
        /// </summary>
        protected internal virtual void SetName([Elrevia.Vcl.TComponentName] [System.Runtime.InteropServices.In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
		}

        void Elrevia.Vcl.IComponentHost.SetName(string NewName)
		{
			SetName(NewName);
		}

        [System.Runtime.CompilerServices.SpecialName]
		public void set_Name([Elrevia.Vcl.TComponentName] [System.Runtime.InteropServices.In] string NewName)
		{
			SetName(NewName);
		}
		
		/// <summary>
		/// Decides whether the name is written during streaming by delegating to TComponentHelper.
		/// </summary>
		public bool stored_Name()
		{
			return Elrevia.Vcl.TComponentHelper.stored_Name(this);
		}
		
		/// <summary>
		/// Tag is stored by TComponentHelper, not in a field of this class.
		/// </summary>
		[return:Elrevia.Vcl.Variant]
		protected internal object GetTag()
		{
			return Elrevia.Vcl.TComponentHelper.GetTag(this);
		}

        [Elrevia.Vcl.Variant]
        [System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			[return:Elrevia.Vcl.Variant]
			get
			{
				object Result = GetTag();
				return Result;
			}
			[param:Elrevia.Vcl.Variant]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
		{
			Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
		}
		
		protected internal void ChangeName([Elrevia.Vcl.TComponentName] [System.Runtime.InteropServices.In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
		}
		
		/// <summary>
		/// Virtual hook for extra streamed properties; the base version adds only what
		/// TComponentHelper defines.
		/// </summary>
		protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
		}
		
		void Elrevia.Vcl.IComponentHost.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			GetChildren(Proc, Root);
		}
		
		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
			return Result;
		}
		
		System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildOwner()
		{
			System.ComponentModel.Component Result = GetChildOwner();
			return Result;
		}
		
		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.GetChildParent(this);
			return Result;
		}
		
		System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildParent()
		{
			System.ComponentModel.Component Result = GetChildParent();
			return Result;
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject Result = Elrevia.Vcl.TComponentHelper.GetOwner(this);
			return Result;
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
		{
			System.MarshalByRefObject Result = GetOwner();
			return Result;
		}
		
		protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
		{
			Elrevia.Vcl.TComponentSite Result = Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
			return Result;
		}
		
		/// <summary>
		/// Handler that forwards disposal notices from other components to TComponentHelper.
		/// </summary>
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void PaletteCreated()
		{
			Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
		}
		
		void Elrevia.Vcl.IComponentHost.PaletteCreated()
		{
			PaletteCreated();
		}
		
		protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
		{
			Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
		}
		
		void Elrevia.Vcl.IComponentHost.ReadState(Elrevia.Vcl.TReader Reader)
		{
			ReadState(Reader);
		}
		
		protected internal void SetAncestor(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
		}
		
		protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren)
		{
			Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		
		protected internal void SetInline(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
		}
		
		protected internal void SetDesignInstance(bool Value)
		{
			Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
		}
		
		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
		}
		
		void Elrevia.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			Elrevia.Vcl.TComponentHelper.Updating(this);
		}
		
		void Elrevia.Vcl.IComponentHost.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			Elrevia.Vcl.TComponentHelper.Updated(this);
		}
		
		void Elrevia.Vcl.IComponentHost.Updated()
		{
			Updated();
		}
		
		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		
		void Elrevia.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
		}
		
		void Elrevia.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
		}
		
		void Elrevia.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
		{
			Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
		}
		
		void Elrevia.Vcl.IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer)
		{
			WriteState(Writer);
		}
		
		/// <summary>
		/// Frees owned components through TComponentHelper; the lists, options and processor that
		/// this dump owns are freed in Dispose instead.
		/// </summary>
		public void DestroyComponents()
		{
			Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
		}
		
		public void Destroying()
		{
			Elrevia.Vcl.TComponentHelper.Destroying(this);
		}
		
		public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
		{
			bool Result = Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
			return Result;
		}
		
		public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName)
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
			return Result;
		}
		
		/// <summary>
		/// Registers this dump with AComponent's removal notifications through TComponentHelper;
		/// SetConnection uses it for the assigned connection.
		/// </summary>
		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
		}
		
		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		
		public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
		{
			Elrevia.Vcl.TComponentEnumerator Result = Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
			return Result;
		}
		
		public virtual System.ComponentModel.Component GetParentComponent()
		{
			System.ComponentModel.Component Result = Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
			return Result;
		}
		
		public virtual string GetNamePath()
		{
			string Result = Elrevia.Vcl.TComponentHelper.GetNamePath(this);
			return Result;
		}
		
		public virtual bool HasParent()
		{
			bool Result = Elrevia.Vcl.TComponentHelper.HasParent(this);
			return Result;
		}
		
		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
		}
		
		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
		}
		
		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
		}
		
		public void SetSubComponent(bool IsSubComponent)
		{
			Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		
		public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
		{
			bool Result = Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
			return Result;
		}
		
		public bool IsImplementorOf([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I)
		{
			bool Result = Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
			return Result;
		}
		
		public bool ReferenceInterface([System.Runtime.InteropServices.In] [Elrevia.Delphi.IInterface] object I, Elrevia.Vcl.TOperation Operation)
		{
			bool Result = Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
			return Result;
		}
		
		/// <summary>
		/// Static helpers that rename or reparent any component through TComponentHelper.
		/// </summary>
		public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In] string NewName)
		{
			Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		
		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
		}
		
		/// <summary>
		/// Assigning from a source goes through TPersistentHelper, which can reach the virtual
		/// AssignTo of the source.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
		}
		
		public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
		{
			Elrevia.Vcl.IDesignerNotify Result = Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
			return Result;
		}
		
		/// <summary>
		/// Forces the DADump unit's static constructor to run before any TDADump member is used.
		/// </summary>
		static TDADump()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
		}
		
		/// <summary>
		/// Frees the object through TObjectHelper.Free.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			Elrevia.Delphi.ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassType(this);
			return Result;
		}

        /// <summary>
        /// Class-level queries take the factory instance as Self and forward it to TObjectHelper,
        /// so they describe the TDADump type rather than an instance.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
		public static string ClassName(Devart.Dac.TDADump.DumpFactory Self)
		{
			string Result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
			return Result;
		}

        [Elrevia.Delphi.TMethod(4)]
		public static bool ClassNameIs(Devart.Dac.TDADump.DumpFactory Self, [System.Runtime.InteropServices.In] string Name)
		{
			bool Result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}

        [Elrevia.Delphi.TMethod(4)]
		[return:Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(Devart.Dac.TDADump.DumpFactory Self)
		{
			Elrevia.Delphi.ClassReference Result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
			return Result;
		}

        [Elrevia.Delphi.TMethod(4)]
		public static System.Type ClassInfo(Devart.Dac.TDADump.DumpFactory Self)
		{
			System.Type Result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
			return Result;
		}

        [Elrevia.Delphi.TMethod(4)]
		public static bool InheritsFrom(Devart.Dac.TDADump.DumpFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool Result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}

        [Elrevia.Delphi.TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(Devart.Dac.TDADump.DumpFactory Self, [System.Runtime.InteropServices.In] string AName)
		{
			System.Reflection.MemberInfo Result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}

        [Elrevia.Delphi.TMethod(4)]
		public static string MethodName(Devart.Dac.TDADump.DumpFactory Self, System.Reflection.MemberInfo ACode)
		{
			string Result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		/// <summary>
		/// Instance-level reflection and message dispatch, delegated to TObjectHelper for this
		/// object.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			object Result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
