/*
 * A dataset component runs a named stored procedure. Instead of taking hand-written SQL, it keeps
 * a procedure name and an overload number and builds the call text from them. Changing
 * StoredProcName or Overload clears SQL, except while the component is being read in. The next
 * PrepareSQL, reached through Prepare, BeforeOpenCursor or DoBeforeExecute, then rebuilds the call
 * with InternalCreateProcCall. Insert, delete and edit are stopped with SysUtils.Abort unless
 * LocalUpdate is on or matching update SQL or an update object exists. The remaining members
 * re-expose inherited properties, accessor methods and events with designer attributes, and a
 * nested factory creates instances for a given owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Odac;
using Devart.Odac.Units;
namespace Devart.Odac
{
	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraStoredProc : TCustomOraQuery
	{
		/// <summary>
		/// Keeps the name, the overload and the SQL text consistent. Nothing happens when the new
		/// value equals the stored name by ordinal comparison. Otherwise the SQL is cleared, the
		/// trimmed name is stored, and the overload is taken from the name. Because the comparison
		/// uses the untrimmed value against the trimmed stored name, assigning " P" when "P" is
		/// stored still counts as a change and clears SQL again.
		/// </summary>
		internal void SetStoredProcName(string Value)
		{
			string FullName = null;
			int Overload = 0;
			// Ordinal comparison, so names differing only in letter case count as different and
			// trigger the whole reset path.
			if (System.String.CompareOrdinal(Value, FStoredProcName) != 0)
			{
				// While the component is being read in (csReading), the SQL text is left as
				// loaded. Outside reading, clearing it is what lets PrepareSQL, which only builds
				// when SQL has no lines, generate a fresh call for the new name.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
				{
					SQL.Text = "";
				}
				// The stored name is trimmed, but the parse below runs on the untrimmed Value.
				FStoredProcName = SysUtils.Trim(Value);
				// The overload is only derived from the name outside reading, so an Overload value
				// read in separately is not overwritten here.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
				{
					// ParseSPName fills FullName and Overload from the given name. Only the
					// overload it returns is kept; FullName is discarded in this method.
					if (OraSqlInfo.ParseSPName(OraSqlInfo.OraSqlInfoFactory.Prototype, Value, ref FullName, ref Overload))
					{
						FOverload = Overload;
					}
					else
					{
						// A name that does not parse resets the overload to zero, the same as the
						// property's DefaultValue.
						FOverload = 0;
					}
				}
				// At design time, with a non-empty name and a connected connection, the call text
				// is generated straight away rather than waiting for Prepare or open.
				// UsedConnection is checked for null before Connected is read.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && (System.String.CompareOrdinal(FStoredProcName, "") != 0) && (UsedConnection() != null) && UsedConnection().Connected)
				{
					PrepareSQL();
				}
			}
		}
		/// <summary>
		/// Forces the class constructor of the Ora unit type to run before this class is first
		/// used, so that unit's static setup is done first.
		/// </summary>
		static TOraStoredProc()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
		/// <summary>
		/// Stores a new overload number and rewrites the stored name to carry it. For example, if
		/// the current name parses to full name X, a value of 2 makes the name "X:2", and a value
		/// of 0 (or a negative one) makes it just X. Equal values do nothing. SQL is cleared,
		/// except while reading, so the next PrepareSQL rebuilds the call.
		/// </summary>
		internal void SetOverload(int Value)
		{
			string FullName = null;
			int Overload = 0;
			if (Value != FOverload)
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
				{
					SQL.Text = "";
				}
				// FOverload is set before the name is rebuilt, so the suffix below uses the new
				// number.
				FOverload = Value;
				// StoredProcName is read through its getter, which returns the field, so
				// SetStoredProcName is not re-entered. The overload the parse returns is ignored,
				// because the stored value comes from Value. If the parse fails, or the component
				// is reading, the name is left unchanged.
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && OraSqlInfo.ParseSPName(OraSqlInfo.OraSqlInfoFactory.Prototype, StoredProcName, ref FullName, ref Overload))
				{
					// Only positive numbers get a ":" suffix. Zero and negative values both give
					// the bare full name.
					if (FOverload > 0)
					{
						FStoredProcName = FullName + ":" + SysUtils.IntToStr(FOverload);
					}
					else
					{
						FStoredProcName = FullName;
					}
				}
			}
		}
		/// <summary>
		/// Passes the owner to the base query constructor; no other state is set here, so the name
		/// starts null and the overload starts at 0.
		/// </summary>
		public TOraStoredProc(Component Owner)
			: base(Owner)
		{
		}
		/// <summary>
		/// Accepts command text from a provider as the procedure name. An empty string is ignored,
		/// so the current name and SQL stay. Any other text goes through the StoredProcName setter,
		/// which clears SQL and re-derives the overload.
		/// </summary>
		protected internal override void PSSetCommandText([In] string CommandText)
		{
			if ((System.String.CompareOrdinal(CommandText, "") != 0))
			{
				StoredProcName = CommandText;
			}
		}
		/// <summary>
		/// Runs the base before-insert step first, then refuses the insert unless one of these
		/// holds: LocalUpdate is set, SQLInsert has lines, or an UpdateObject with InsertSQL lines
		/// or an InsertObject is attached. SysUtils.Abort ends the operation by raising its abort
		/// exception.
		/// </summary>
		protected internal override void DoBeforeInsert()
		{
			base.DoBeforeInsert();
			if (!LocalUpdate && (SQLInsert.Count <= 0))
			{
				// With no UpdateObject at all, the inner condition short-circuits to true and the
				// insert is aborted.
				if ((UpdateObject == null) || ((UpdateObject.InsertSQL.Count <= 0) && (UpdateObject.InsertObject == null)))
				{
					SysUtils.Abort();
				}
			}
		}
		/// <summary>
		/// Same rule as DoBeforeInsert, applied to delete. It checks SQLDelete, and on the update
		/// object DeleteSQL and DeleteObject.
		/// </summary>
		protected internal override void DoBeforeDelete()
		{
			base.DoBeforeDelete();
			if (!LocalUpdate && (SQLDelete.Count <= 0))
			{
				if ((UpdateObject == null) || ((UpdateObject.DeleteSQL.Count <= 0) && (UpdateObject.DeleteObject == null)))
				{
					SysUtils.Abort();
				}
			}
		}
		/// <summary>
		/// Same rule as DoBeforeInsert, applied to edit. It checks SQLUpdate, and on the update
		/// object ModifySQL and ModifyObject.
		/// </summary>
		protected internal override void DoBeforeEdit()
		{
			base.DoBeforeEdit();
			if (!LocalUpdate && (SQLUpdate.Count <= 0))
			{
				if ((UpdateObject == null) || ((UpdateObject.ModifySQL.Count <= 0) && (UpdateObject.ModifyObject == null)))
				{
					SysUtils.Abort();
				}
			}
		}
		/// <summary>
		/// The call text must exist before the base execute step runs, so PrepareSQL goes first.
		/// When already prepared, the SQL is left as it was prepared.
		/// </summary>
		protected internal override void DoBeforeExecute()
		{
			if (!Prepared)
			{
				PrepareSQL();
			}
			base.DoBeforeExecute();
		}
		/// <summary>
		/// Returns true unconditionally, reporting to the base class that this dataset's SQL text
		/// is generated rather than user-written.
		/// </summary>
		protected internal override bool SQLAutoGenerated()
		{
			bool result = true;
			return result;
		}
		/// <summary>
		/// PrepareSQL is called on every open; it does nothing when SQL already has lines. It must
		/// run before the base step opens the cursor with that text.
		/// </summary>
		protected internal override void BeforeOpenCursor(bool InfoQuery)
		{
			PrepareSQL();
			base.BeforeOpenCursor(InfoQuery);
		}
		/// <summary>
		/// After the base copy, a TOraStoredProc target gets this name and overload written
		/// straight to its fields. Going through the setters would instead clear the target's SQL
		/// and recompute its overload from the name. Targets of other types only get the base copy.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			base.AssignTo(Dest);
			if ((Dest is TOraStoredProc))
			{
				(Dest as TOraStoredProc).FStoredProcName = FStoredProcName;
				(Dest as TOraStoredProc).FOverload = FOverload;
			}
		}
		/// <summary>
		/// Builds the call text and then prepares it. Both steps are skipped when already prepared,
		/// so repeated calls do not regenerate SQL.
		/// </summary>
		public override void Prepare()
		{
			if (!Prepared)
			{
				PrepareSQL();
				base.Prepare();
			}
		}
		/// <summary>
		/// Generates the procedure call only when SQL has no lines, so SQL that is already present,
		/// generated or typed in, is kept. GetFinalSPName combines StoredProcName with Overload
		/// into the name used for the call. The second flag passed is true only when no parameters
		/// exist yet. Clearing SQL, as both setters do, is the way to force regeneration.
		/// </summary>
		public void PrepareSQL()
		{
			if (SQL.Count == 0)
			{
				InternalCreateProcCall(OraSqlInfo.GetFinalSPName(OraSqlInfo.OraSqlInfoFactory.Prototype, StoredProcName, Overload), Params.Count == 0, false);
			}
		}
		/// <summary>
		/// Runs the procedure through Execute, whose DoBeforeExecute override generates the call
		/// text first if the dataset is not prepared.
		/// </summary>
		public void ExecProc()
		{
			Execute();
		}
		/// <summary>
		/// Exposes the procedure name. Assignments go through SetStoredProcName, so they clear SQL
		/// and re-derive Overload.
		/// </summary>
		[Browsable(true)]
		public string StoredProcName
		{
			get
			{
				string result;
				result = FStoredProcName;
				return result;
			}
			set
			{
				SetStoredProcName(value);
			}
		}
		/// <summary>
		/// Exposes the overload number. Assignments go through SetOverload, which also rewrites the
		/// name suffix. The default of 0 means no suffix.
		/// </summary>
		[Browsable(true), DefaultValue(0)]
		public int Overload
		{
			get
			{
				int result;
				result = FOverload;
				return result;
			}
			set
			{
				SetOverload(value);
			}
		}
		/// <summary>
		/// Re-exposes the base insert SQL. Its line count is one of the conditions DoBeforeInsert
		/// checks before allowing an insert.
		/// </summary>
		[Browsable(true)]
		public TStrings SQLInsert
		{
			get
			{
				TStrings result;
				result = base.SQLInsert;
				return result;
			}
			set
			{
				base.SQLInsert = value;
			}
		}
		/// <summary>
		/// Re-exposes the base delete SQL. DoBeforeDelete aborts a delete when this is empty and no
		/// other update source is set.
		/// </summary>
		[Browsable(true)]
		public TStrings SQLDelete
		{
			get
			{
				TStrings result;
				result = base.SQLDelete;
				return result;
			}
			set
			{
				base.SQLDelete = value;
			}
		}
		/// <summary>
		/// Re-exposes the base update SQL. DoBeforeEdit checks it before allowing an edit.
		/// </summary>
		[Browsable(true)]
		public TStrings SQLUpdate
		{
			get
			{
				TStrings result;
				result = base.SQLUpdate;
				return result;
			}
			set
			{
				base.SQLUpdate = value;
			}
		}
		[Browsable(true)]
		public TStrings SQLLock
		{
			get
			{
				TStrings result;
				result = base.SQLLock;
				return result;
			}
			set
			{
				base.SQLLock = value;
			}
		}
		[Browsable(true)]
		public TStrings SQLRefresh
		{
			get
			{
				TStrings result;
				result = base.SQLRefresh;
				return result;
			}
			set
			{
				base.SQLRefresh = value;
			}
		}
		/// <summary>
		/// When true, DoBeforeInsert, DoBeforeDelete and DoBeforeEdit skip their update-SQL checks.
		/// </summary>
		[DefaultValue(false), Browsable(true)]
		public bool LocalUpdate
		{
			get
			{
				bool result;
				result = base.LocalUpdate;
				return result;
			}
			set
			{
				base.LocalUpdate = value;
			}
		}
		[Browsable(true)]
		public TOraSession Session
		{
			get
			{
				TOraSession result;
				result = base.Session;
				return result;
			}
			set
			{
				base.Session = value;
			}
		}
		/// <summary>
		/// ParamCheck is reached through explicit get_/set_/stored_ methods rather than a property,
		/// each passing straight to the base member.
		/// </summary>
		public bool get_ParamCheck()
		{
			bool result;
			result = base.ParamCheck;
			return result;
		}
		public void set_ParamCheck(bool Value)
		{
			base.ParamCheck = Value;
		}
		/// <summary>
		/// Returns false unconditionally, unlike stored_Params and the other stored_ methods here,
		/// which defer to the base class.
		/// </summary>
		public bool stored_ParamCheck()
		{
			bool result = false;
			return result;
		}
		/// <summary>
		/// Holds the generated call text. The setters for StoredProcName and Overload empty it, and
		/// PrepareSQL fills it again only while it is empty.
		/// </summary>
		[Browsable(true)]
		public TStrings SQL
		{
			get
			{
				TStrings result;
				result = base.SQL;
				return result;
			}
			set
			{
				base.SQL = value;
			}
		}
		[DefaultValue(false), Browsable(true)]
		public bool Debug
		{
			get
			{
				bool result;
				result = base.Debug;
				return result;
			}
			set
			{
				base.Debug = value;
			}
		}
		/// <summary>
		/// Params.Count is read by PrepareSQL to decide the second flag passed to
		/// InternalCreateProcCall.
		/// </summary>
		public TOraParams get_Params()
		{
			TOraParams result;
			result = base.Params;
			return result;
		}
		public void set_Params(TOraParams Value)
		{
			base.Params = Value;
		}
		public bool stored_Params()
		{
			bool result;
			result = base.stored_Params();
			return result;
		}
		/// <summary>
		/// Re-exposes the base fetch size, declared with a designer default of 25.
		/// </summary>
		[Browsable(true), DefaultValue(25)]
		public int FetchRows
		{
			get
			{
				int result;
				result = base.FetchRows;
				return result;
			}
			set
			{
				base.FetchRows = value;
			}
		}
		[Browsable(true), DefaultValue(false)]
		public bool FetchAll
		{
			get
			{
				bool result;
				result = base.FetchAll;
				return result;
			}
			set
			{
				base.FetchAll = value;
			}
		}
		[DefaultValue(false), Browsable(true)]
		public bool NonBlocking
		{
			get
			{
				bool result;
				result = base.NonBlocking;
				return result;
			}
			set
			{
				base.NonBlocking = value;
			}
		}
		[DefaultValue(false), Browsable(true)]
		public bool ReadOnly
		{
			get
			{
				bool result;
				result = base.ReadOnly;
				return result;
			}
			set
			{
				base.ReadOnly = value;
			}
		}
		[DefaultValue(false), Browsable(true)]
		public bool UniDirectional
		{
			get
			{
				bool result;
				result = base.UniDirectional;
				return result;
			}
			set
			{
				base.UniDirectional = value;
			}
		}
		[DefaultValue(false), Browsable(true)]
		public bool CachedUpdates
		{
			get
			{
				bool result;
				result = base.CachedUpdates;
				return result;
			}
			set
			{
				base.CachedUpdates = value;
			}
		}
		/// <summary>
		/// AutoCommit is the one Boolean option in this group declared with a default of true.
		/// </summary>
		[Browsable(true), DefaultValue(true)]
		public bool AutoCommit
		{
			get
			{
				bool result;
				result = base.AutoCommit;
				return result;
			}
			set
			{
				base.AutoCommit = value;
			}
		}
		[Browsable(true), DefaultValue(0)]
		public TLockMode LockMode
		{
			get
			{
				TLockMode result;
				result = base.LockMode;
				return result;
			}
			set
			{
				base.LockMode = value;
			}
		}
		[DefaultValue(0), Browsable(true)]
		public TRefreshOptions RefreshOptions
		{
			get
			{
				TRefreshOptions result;
				result = base.RefreshOptions;
				return result;
			}
			set
			{
				base.RefreshOptions = value;
			}
		}
		[Browsable(true)]
		public TOraDataSetOptions Options
		{
			get
			{
				TOraDataSetOptions result;
				result = base.Options;
				return result;
			}
			set
			{
				base.Options = value;
			}
		}
		[Browsable(true)]
		public TOraChangeNotification ChangeNotification
		{
			get
			{
				TOraChangeNotification result;
				result = base.ChangeNotification;
				return result;
			}
			set
			{
				base.ChangeNotification = value;
			}
		}
		/// <summary>
		/// ReturnParams, LocalConstraints, RefreshMode and OptionsDS follow the same
		/// get_/set_/stored_ pattern as ParamCheck, with stored_ deferring to the base.
		/// </summary>
		public bool get_ReturnParams()
		{
			bool result;
			result = base.ReturnParams;
			return result;
		}
		public void set_ReturnParams(bool Value)
		{
			base.ReturnParams = Value;
		}
		public bool stored_ReturnParams()
		{
			bool result;
			result = base.stored_ReturnParams();
			return result;
		}
		public bool get_LocalConstraints()
		{
			bool result;
			result = base.LocalConstraints;
			return result;
		}
		public void set_LocalConstraints(bool Value)
		{
			base.LocalConstraints = Value;
		}
		public bool stored_LocalConstraints()
		{
			bool result;
			result = base.stored_LocalConstraints();
			return result;
		}
		public TRefreshMode get_RefreshMode()
		{
			TRefreshMode result;
			result = base.RefreshMode;
			return result;
		}
		public void set_RefreshMode(TRefreshMode Value)
		{
			base.RefreshMode = Value;
		}
		public bool stored_RefreshMode()
		{
			bool result;
			result = base.stored_RefreshMode();
			return result;
		}
		public TOraDataSetOptionsDS get_OptionsDS()
		{
			TOraDataSetOptionsDS result;
			result = base.OptionsDS;
			return result;
		}
		public void set_OptionsDS(TOraDataSetOptionsDS Value)
		{
			base.OptionsDS = Value;
		}
		public bool stored_OptionsDS()
		{
			bool result;
			result = base.stored_OptionsDS();
			return result;
		}
		/// <summary>
		/// Each handler below has a get_/set_ pair marked Synchronized, so calls on one instance
		/// are serialized on that instance. Each pair calls the base accessor of the same name.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TBeforeExecuteEvent get_BeforeExecute()
		{
			TBeforeExecuteEvent result;
			result = base.get_BeforeExecute();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeExecute(TBeforeExecuteEvent Value)
		{
			base.set_BeforeExecute(Value);
		}
		/// <summary>
		/// The event's add and remove are also Synchronized and forward the handler to the base
		/// event of the same name, so this class keeps no handler list of its own.
		/// </summary>
		public event TBeforeExecuteEvent BeforeExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeExecute -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TAfterExecuteEvent get_AfterExecute()
		{
			TAfterExecuteEvent result;
			result = base.get_AfterExecute();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterExecute(TAfterExecuteEvent Value)
		{
			base.set_AfterExecute(Value);
		}
		public event TAfterExecuteEvent AfterExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterExecute -= value;
			}
		}
		/// <summary>
		/// The update-execute events forward to the base in the same way. They fire around the
		/// update statements that DoBeforeInsert, DoBeforeDelete and DoBeforeEdit require to be
		/// present.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TUpdateExecuteEvent get_BeforeUpdateExecute()
		{
			TUpdateExecuteEvent result;
			result = base.get_BeforeUpdateExecute();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeUpdateExecute(TUpdateExecuteEvent Value)
		{
			base.set_BeforeUpdateExecute(Value);
		}
		public event TUpdateExecuteEvent BeforeUpdateExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeUpdateExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeUpdateExecute -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TUpdateExecuteEvent get_AfterUpdateExecute()
		{
			TUpdateExecuteEvent result;
			result = base.get_AfterUpdateExecute();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterUpdateExecute(TUpdateExecuteEvent Value)
		{
			base.set_AfterUpdateExecute(Value);
		}
		public event TUpdateExecuteEvent AfterUpdateExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterUpdateExecute += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterUpdateExecute -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TUpdateErrorEvent get_OnUpdateError()
		{
			TUpdateErrorEvent result;
			result = base.get_OnUpdateError();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnUpdateError(TUpdateErrorEvent Value)
		{
			base.set_OnUpdateError(Value);
		}
		public event TUpdateErrorEvent OnUpdateError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnUpdateError += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnUpdateError -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TUpdateRecordEvent get_OnUpdateRecord()
		{
			TUpdateRecordEvent result;
			result = base.get_OnUpdateRecord();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnUpdateRecord(TUpdateRecordEvent Value)
		{
			base.set_OnUpdateRecord(Value);
		}
		public event TUpdateRecordEvent OnUpdateRecord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnUpdateRecord += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnUpdateRecord -= value;
			}
		}
		/// <summary>
		/// The attached update object is the fallback source that the before-insert, before-delete
		/// and before-edit checks consult when the matching SQL list is empty. A null value means
		/// only those lists or LocalUpdate can allow a change.
		/// </summary>
		[Browsable(true)]
		public TOraUpdateSQL UpdateObject
		{
			get
			{
				TOraUpdateSQL result;
				result = base.UpdateObject;
				return result;
			}
			set
			{
				base.UpdateObject = value;
			}
		}
		/// <summary>
		/// Opening through Active reaches BeforeOpenCursor, which generates the call text first
		/// when SQL is empty.
		/// </summary>
		[DefaultValue(false), Browsable(true)]
		public bool Active
		{
			get
			{
				bool result;
				result = base.Active;
				return result;
			}
			set
			{
				base.Active = value;
			}
		}
		[DefaultValue(true), Browsable(true)]
		public bool AutoCalcFields
		{
			get
			{
				bool result;
				result = base.AutoCalcFields;
				return result;
			}
			set
			{
				base.AutoCalcFields = value;
			}
		}
		[Browsable(true), DefaultValue(false)]
		public bool Filtered
		{
			get
			{
				bool result;
				result = base.Filtered;
				return result;
			}
			set
			{
				base.Filtered = value;
			}
		}
		[Browsable(true)]
		public string Filter
		{
			get
			{
				string result;
				result = base.Filter;
				return result;
			}
			set
			{
				base.Filter = value;
			}
		}
		[DefaultValue(0), Browsable(true)]
		public TFilterOptions FilterOptions
		{
			get
			{
				TFilterOptions result;
				result = base.FilterOptions;
				return result;
			}
			set
			{
				base.FilterOptions = value;
			}
		}
		[Browsable(true)]
		public string IndexFieldNames
		{
			get
			{
				string result;
				result = base.IndexFieldNames;
				return result;
			}
			set
			{
				base.IndexFieldNames = value;
			}
		}
		[Browsable(true), DefaultValue(false)]
		public bool ObjectView
		{
			get
			{
				bool result;
				result = base.ObjectView;
				return result;
			}
			set
			{
				base.ObjectView = value;
			}
		}
		/// <summary>
		/// The dataset life-cycle events from here on use the same Synchronized get_/set_ pair and
		/// forwarding event pattern as the execute events above.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeOpen()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeOpen();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeOpen(TDataSetNotifyEvent Value)
		{
			base.set_BeforeOpen(Value);
		}
		public event TDataSetNotifyEvent BeforeOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeOpen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeOpen -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterOpen()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterOpen();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterOpen(TDataSetNotifyEvent Value)
		{
			base.set_AfterOpen(Value);
		}
		public event TDataSetNotifyEvent AfterOpen
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterOpen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterOpen -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeClose()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeClose();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeClose(TDataSetNotifyEvent Value)
		{
			base.set_BeforeClose(Value);
		}
		public event TDataSetNotifyEvent BeforeClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeClose += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeClose -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterClose()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterClose();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterClose(TDataSetNotifyEvent Value)
		{
			base.set_AfterClose(Value);
		}
		public event TDataSetNotifyEvent AfterClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterClose += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterClose -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeInsert()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeInsert();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeInsert(TDataSetNotifyEvent Value)
		{
			base.set_BeforeInsert(Value);
		}
		public event TDataSetNotifyEvent BeforeInsert
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeInsert += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeInsert -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterInsert()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterInsert();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterInsert(TDataSetNotifyEvent Value)
		{
			base.set_AfterInsert(Value);
		}
		public event TDataSetNotifyEvent AfterInsert
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterInsert += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterInsert -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeEdit()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeEdit();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeEdit(TDataSetNotifyEvent Value)
		{
			base.set_BeforeEdit(Value);
		}
		public event TDataSetNotifyEvent BeforeEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeEdit += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeEdit -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterEdit()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterEdit();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterEdit(TDataSetNotifyEvent Value)
		{
			base.set_AfterEdit(Value);
		}
		public event TDataSetNotifyEvent AfterEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterEdit += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterEdit -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforePost()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforePost();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforePost(TDataSetNotifyEvent Value)
		{
			base.set_BeforePost(Value);
		}
		public event TDataSetNotifyEvent BeforePost
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforePost += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforePost -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterPost()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterPost();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterPost(TDataSetNotifyEvent Value)
		{
			base.set_AfterPost(Value);
		}
		public event TDataSetNotifyEvent AfterPost
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterPost += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterPost -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeCancel()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeCancel();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeCancel(TDataSetNotifyEvent Value)
		{
			base.set_BeforeCancel(Value);
		}
		public event TDataSetNotifyEvent BeforeCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeCancel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeCancel -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterCancel()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterCancel();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterCancel(TDataSetNotifyEvent Value)
		{
			base.set_AfterCancel(Value);
		}
		public event TDataSetNotifyEvent AfterCancel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterCancel += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterCancel -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeDelete()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeDelete();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeDelete(TDataSetNotifyEvent Value)
		{
			base.set_BeforeDelete(Value);
		}
		public event TDataSetNotifyEvent BeforeDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeDelete += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeDelete -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterDelete()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterDelete();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterDelete(TDataSetNotifyEvent Value)
		{
			base.set_AfterDelete(Value);
		}
		public event TDataSetNotifyEvent AfterDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterDelete += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterDelete -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeScroll()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeScroll();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeScroll(TDataSetNotifyEvent Value)
		{
			base.set_BeforeScroll(Value);
		}
		public event TDataSetNotifyEvent BeforeScroll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeScroll += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeScroll -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterScroll()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterScroll();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterScroll(TDataSetNotifyEvent Value)
		{
			base.set_AfterScroll(Value);
		}
		public event TDataSetNotifyEvent AfterScroll
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterScroll += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterScroll -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_OnCalcFields()
		{
			TDataSetNotifyEvent result;
			result = base.get_OnCalcFields();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnCalcFields(TDataSetNotifyEvent Value)
		{
			base.set_OnCalcFields(Value);
		}
		public event TDataSetNotifyEvent OnCalcFields
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnCalcFields += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnCalcFields -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetErrorEvent get_OnDeleteError()
		{
			TDataSetErrorEvent result;
			result = base.get_OnDeleteError();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnDeleteError(TDataSetErrorEvent Value)
		{
			base.set_OnDeleteError(Value);
		}
		public event TDataSetErrorEvent OnDeleteError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnDeleteError += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnDeleteError -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetErrorEvent get_OnEditError()
		{
			TDataSetErrorEvent result;
			result = base.get_OnEditError();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnEditError(TDataSetErrorEvent Value)
		{
			base.set_OnEditError(Value);
		}
		public event TDataSetErrorEvent OnEditError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnEditError += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnEditError -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TFilterRecordEvent get_OnFilterRecord()
		{
			TFilterRecordEvent result;
			result = base.get_OnFilterRecord();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnFilterRecord([In] TFilterRecordEvent Value)
		{
			base.set_OnFilterRecord(Value);
		}
		public event TFilterRecordEvent OnFilterRecord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnFilterRecord += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnFilterRecord -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_OnNewRecord()
		{
			TDataSetNotifyEvent result;
			result = base.get_OnNewRecord();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnNewRecord(TDataSetNotifyEvent Value)
		{
			base.set_OnNewRecord(Value);
		}
		public event TDataSetNotifyEvent OnNewRecord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnNewRecord += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnNewRecord -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetErrorEvent get_OnPostError()
		{
			TDataSetErrorEvent result;
			result = base.get_OnPostError();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_OnPostError(TDataSetErrorEvent Value)
		{
			base.set_OnPostError(Value);
		}
		public event TDataSetErrorEvent OnPostError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.OnPostError += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.OnPostError -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterRefresh()
		{
			TDataSetNotifyEvent result;
			result = base.get_AfterRefresh();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_AfterRefresh(TDataSetNotifyEvent Value)
		{
			base.set_AfterRefresh(Value);
		}
		public event TDataSetNotifyEvent AfterRefresh
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.AfterRefresh += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.AfterRefresh -= value;
			}
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeRefresh()
		{
			TDataSetNotifyEvent result;
			result = base.get_BeforeRefresh();
			return result;
		}
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		public void set_BeforeRefresh(TDataSetNotifyEvent Value)
		{
			base.set_BeforeRefresh(Value);
		}
		public event TDataSetNotifyEvent BeforeRefresh
		{
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				base.BeforeRefresh += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				base.BeforeRefresh -= value;
			}
		}
		/// <summary>
		/// Read-only here: only a getter is exposed, passing the base field collection.
		/// </summary>
		[Browsable(true)]
		public TFields Fields
		{
			get
			{
				TFields result;
				result = base.Fields;
				return result;
			}
		}
		[CLSCompliant(false)][ComVisible(false)]
		public partial class StoredProcClassFactory : TCustomOraQuery.QueryMetaclass
		{
			/// <summary>
			/// Single shared factory instance created by the static constructor. The new modifier
			/// hides the base metaclass Prototype, so QueryMetaclass.Prototype stays a separate
			/// object.
			/// </summary>
			public static new StoredProcClassFactory Prototype;
			/// <summary>
			/// Creates the prototype first, then forces TOraStoredProc's static constructor, which
			/// in turn runs the Ora unit's, before any instance is made through the factory.
			/// </summary>
			static StoredProcClassFactory()
			{
				Prototype = new TOraStoredProc.StoredProcClassFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraStoredProc).TypeHandle);
			}
			/// <summary>
			/// Records the instance type this factory makes and links the base query factory's
			/// prototype as its parent.
			/// </summary>
			public StoredProcClassFactory()
			{
				{
					FInstanceTypeHandle = typeof(TOraStoredProc).TypeHandle;
					FClassParent = TCustomOraQuery.QueryMetaclass.Prototype;
				}
			}
			/// <summary>
			/// Builds a new TOraStoredProc with the given owner, going through the public
			/// constructor, so it starts with no name and overload 0.
			/// </summary>
			public override object CreateInstance(Component Owner)
			{
				object result;
				result = new TOraStoredProc(Owner);
				return result;
			}
		}
	}
}
