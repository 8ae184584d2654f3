/*
 * Defines a query dataset class that re-declares, with the new modifier, the properties, events
 * and event accessor methods of TCustomOraQuery, and forwards each one straight to the base
 * member, so the class keeps no state of its own. Attributes on the re-declared properties decide
 * which ones a property browser shows and what default it records. The only added behavior is in
 * the before-insert, before-delete and before-edit hooks. When the Ora unit's
 * OraQueryCompatibilityMode flag is on, each hook calls Abort if no way to write the change is
 * configured. A nested factory records the type and builds new instances for a given owner.
 */
#region Using directives
using System;
using Elrevia.Vcl;
using Devart.Odac;
using Devart.Dac;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
#endregion

namespace Devart.Odac
{
/// <summary>
/// Every property, event and accessor method below hides the same-named TCustomOraQuery member and
/// passes the value through unchanged. Hiding is not overriding. Code that holds the object as a
/// TCustomOraQuery reaches the base members directly, while code typed as TOraQuery goes through
/// these wrappers, and that includes the three DoBefore hooks here. The values seen are the same
/// either way.
/// </summary>
[TUnitNameAttribute("Devart.Odac.Ora")]
public class TOraQuery : TCustomOraQuery
{

	/// <summary>
	/// Runs the inherited before-insert step. Then, only while OraQueryCompatibilityMode is true,
	/// it refuses the insert when nothing is configured to write the new row. With the flag false,
	/// the method behaves exactly like the base one.
	/// </summary>
	protected internal override void DoBeforeInsert()
	{
		// The base step runs first, so anything it does has already happened by the time the check
		// below may call Abort.
		base.DoBeforeInsert();
		// The flag is read on every call rather than cached, so changing it affects the very next
		// insert, delete or edit.
		if (Devart.Odac.Units.Ora.OraQueryCompatibilityMode)
		{
			// Abort is reached only when all four parts hold: SQLInsert has no lines, LocalUpdate
			// is false, OnUpdateRecord can't apply (CachedUpdates is off or no handler is set),
			// and UpdateObject is null. Example: SQLInsert.Count 0, LocalUpdate false,
			// CachedUpdates false and UpdateObject null give Abort. Adding one line to SQLInsert
			// (Count 1) makes the first part false and the insert goes on. Setting CachedUpdates
			// true with an OnUpdateRecord handler assigned has the same effect.
			if ((SQLInsert.Count <= 0) && !(LocalUpdate) && (!CachedUpdates || get_OnUpdateRecord() == null) && UpdateObject == null)
			Elrevia.Vcl.Units.SysUtils.Abort();
		}
	}

	/// <summary>
	/// Same shape as DoBeforeInsert, but it tests SQLDelete. It adds one extra way out for cached
	/// rows that were inserted and not yet written.
	/// </summary>
	protected internal override void DoBeforeDelete()
	{
		// As in the insert hook, the inherited step always runs before the compatibility check.
		base.DoBeforeDelete();
		if (Devart.Odac.Units.Ora.OraQueryCompatibilityMode)
		{
			// The third clause spares a record whose UpdateStatus() is usInserted, provided
			// CachedUpdates is on and SQLInsert has at least one line, even when SQLDelete is
			// empty. Example: CachedUpdates true, UpdateStatus() usInserted, SQLInsert.Count 2,
			// SQLDelete.Count 0, no handler and UpdateObject null make that clause false, so there
			// is no Abort. Change the status to anything else, or empty SQLInsert, and the same
			// settings do call Abort.
			if ((SQLDelete.Count <= 0) && !LocalUpdate && (!CachedUpdates || UpdateStatus() != Elrevia.Vcl.TUpdateStatus.usInserted || SQLInsert.Count <= 0) && (!CachedUpdates || get_OnUpdateRecord() == null) && UpdateObject == null)
			Elrevia.Vcl.Units.SysUtils.Abort();
		}
	}

	/// <summary>
	/// Mirrors DoBeforeDelete, except that the statement list whose emptiness counts is SQLUpdate.
	/// </summary>
	protected internal override void DoBeforeEdit()
	{
		base.DoBeforeEdit();
		if (Devart.Odac.Units.Ora.OraQueryCompatibilityMode)
		{
			// Differs from the delete test only in how the parentheses group the terms; the result
			// is the same conjunction. Example: with SQLUpdate.Count 0, LocalUpdate true alone
			// makes the second clause false, so there is no Abort whatever else is set. With
			// LocalUpdate false, CachedUpdates false and UpdateObject null, an empty SQLUpdate
			// gives Abort.
			if ((SQLUpdate.Count <= 0) && (!LocalUpdate && (!CachedUpdates || UpdateStatus() != Elrevia.Vcl.TUpdateStatus.usInserted || SQLInsert.Count <= 0)) && (!CachedUpdates || get_OnUpdateRecord() == null) && UpdateObject == null)
			Elrevia.Vcl.Units.SysUtils.Abort();
		}
	}

	/// <summary>
	/// Browsable(true) makes the property appear in a property browser. Most re-declared properties
	/// here carry it, but Macros, Params, ReturnParams, LocalConstraints, RefreshMode, OptionsDS
	/// and the events do not.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new string UpdatingTable
	{
		get
		{
			string Result;
			// Reads through to the base value on every call and caches nothing, so a change made
			// through the base shows up at once.
			Result = base.UpdatingTable;
			return Result;
		}
		// The In attribute on value only concerns interop marshaling; a managed assignment passes
		// the string as usual.
		[param: In]
		set
		{
			base.UpdatingTable = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new string KeyFields
	{
		get
		{
			string Result;
			// The key field text is passed on as given; nothing here parses or checks it.
			Result = base.KeyFields;
			return Result;
		}
		[param: In]
		set
		{
			base.KeyFields = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new string KeySequence
	{
		get
		{
			string Result;
			Result = base.KeySequence;
			return Result;
		}
		set
		{
			base.KeySequence = value;
		}
	}

	/// <summary>
	/// DefaultValue is what a designer compares the current value with to tell whether it differs
	/// from the default. Here it is given as the short 1, not as a TSequenceMode member.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)1)]
	[System.ComponentModel.Browsable(true)]
	public new TSequenceMode SequenceMode
	{
		get
		{
			TSequenceMode Result;
			Result = base.SequenceMode;
			return Result;
		}
		set
		{
			base.SequenceMode = value;
		}
	}

	/// <summary>
	/// The insert hook treats this list as empty when Count is 0 or less. A single line, even a
	/// blank one, counts as an insert statement there.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TStrings SQLInsert
	{
		get
		{
			Elrevia.Vcl.TStrings Result;
			Result = base.SQLInsert;
			return Result;
		}
		set
		{
			base.SQLInsert = value;
		}
	}

	/// <summary>
	/// DoBeforeDelete reads this list. A Count of 0, with no other writer configured, leads to
	/// Abort while compatibility mode is on.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TStrings SQLDelete
	{
		get
		{
			Elrevia.Vcl.TStrings Result;
			Result = base.SQLDelete;
			return Result;
		}
		set
		{
			base.SQLDelete = value;
		}
	}

	/// <summary>
	/// DoBeforeEdit reads this list the same way the delete hook reads SQLDelete.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TStrings SQLUpdate
	{
		get
		{
			Elrevia.Vcl.TStrings Result;
			Result = base.SQLUpdate;
			return Result;
		}
		set
		{
			base.SQLUpdate = value;
		}
	}

	/// <summary>
	/// Unlike SQLInsert, SQLDelete and SQLUpdate, neither SQLLock nor SQLRefresh is consulted by
	/// any hook in this class.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TStrings SQLLock
	{
		get
		{
			Elrevia.Vcl.TStrings Result;
			Result = base.SQLLock;
			return Result;
		}
		set
		{
			base.SQLLock = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TStrings SQLRefresh
	{
		get
		{
			Elrevia.Vcl.TStrings Result;
			Result = base.SQLRefresh;
			return Result;
		}
		set
		{
			base.SQLRefresh = value;
		}
	}

	/// <summary>
	/// LocalUpdate being true is enough on its own to keep all three hooks from calling Abort,
	/// since each test requires it to be false.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool LocalUpdate
	{
		get
		{
			bool Result;
			Result = base.LocalUpdate;
			return Result;
		}
		set
		{
			base.LocalUpdate = value;
		}
	}

	/// <summary>
	/// Typed as TOraSession. The getter returns whatever base.Session yields, null included.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new TOraSession Session
	{
		get
		{
			TOraSession Result;
			Result = base.Session;
			return Result;
		}
		set
		{
			base.Session = value;
		}
	}

	/// <summary>
	/// The designer default is recorded as the short -1, the same number given on AutoCommit and
	/// AutoCalcFields.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public new bool ParamCheck
	{
		get
		{
			bool Result;
			Result = base.ParamCheck;
			return Result;
		}
		set
		{
			base.ParamCheck = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TStrings SQL
	{
		get
		{
			// Hands back the list exactly as base.SQL returns it; this wrapper makes no copy.
			Elrevia.Vcl.TStrings Result;
			Result = base.SQL;
			return Result;
		}
		set
		{
			base.SQL = value;
		}
	}

	/// <summary>
	/// MasterSource, MasterFields and DetailFields are forwarded separately; nothing in this class
	/// checks that the two field lists match.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TDataSource MasterSource
	{
		get
		{
			Elrevia.Vcl.TDataSource Result;
			Result = base.MasterSource;
			return Result;
		}
		set
		{
			base.MasterSource = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new string MasterFields
	{
		get
		{
			string Result;
			Result = base.MasterFields;
			return Result;
		}
		set
		{
			base.MasterFields = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new string DetailFields
	{
		get
		{
			string Result;
			Result = base.DetailFields;
			return Result;
		}
		set
		{
			base.DetailFields = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool Debug
	{
		get
		{
			bool Result;
			Result = base.Debug;
			return Result;
		}
		set
		{
			base.Debug = value;
		}
	}

	/// <summary>
	/// Has no Browsable attribute, and a stored_Macros method sits beside it. Both forward to the
	/// base.
	/// </summary>
	public new Devart.Dac.TMacros Macros
	{
		get
		{
			Devart.Dac.TMacros Result;
			Result = base.Macros;
			return Result;
		}
		set
		{
			base.Macros = value;
		}
	}

	/// <summary>
	/// Returns the base's answer unchanged. The same holds for stored_Params, stored_ReturnParams,
	/// stored_LocalConstraints, stored_RefreshMode and stored_OptionsDS.
	/// </summary>
	public new bool stored_Macros()
	{
		bool Result;
		Result = base.stored_Macros();
		return Result;
	}

	/// <summary>
	/// Typed as TOraParams. Reads and writes go straight to base.Params, with no copy made here.
	/// </summary>
	public new TOraParams Params
	{
		get
		{
			TOraParams Result;
			Result = base.Params;
			return Result;
		}
		set
		{
			base.Params =  value;
		}
	}

	public new bool stored_Params()
	{
		bool Result;
		Result = base.stored_Params();
		return Result;
	}

	/// <summary>
	/// The designer default recorded is 25. The setter passes any int to the base without a range
	/// check here.
	/// </summary>
	[System.ComponentModel.DefaultValue(25)]
	[System.ComponentModel.Browsable(true)]
	public new int FetchRows
	{
		get
		{
			int Result;
			Result = base.FetchRows;
			return Result;
		}
		set
		{
			base.FetchRows = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool FetchAll
	{
		get
		{
			bool Result;
			Result = base.FetchAll;
			return Result;
		}
		set
		{
			base.FetchAll = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool NonBlocking
	{
		get
		{
			bool Result;
			Result = base.NonBlocking;
			return Result;
		}
		set
		{
			base.NonBlocking = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool ReadOnly
	{
		get
		{
			bool Result;
			Result = base.ReadOnly;
			return Result;
		}
		set
		{
			base.ReadOnly = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool UniDirectional
	{
		get
		{
			bool Result;
			Result = base.UniDirectional;
			return Result;
		}
		set
		{
			base.UniDirectional = value;
		}
	}

	/// <summary>
	/// On its own this changes nothing in the hooks. It only prevents Abort together with an
	/// assigned OnUpdateRecord handler, or, for delete and edit, together with a usInserted record
	/// and a non-empty SQLInsert.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool CachedUpdates
	{
		get
		{
			bool Result;
			Result = base.CachedUpdates;
			return Result;
		}
		set
		{
			base.CachedUpdates = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public new bool AutoCommit
	{
		get
		{
			bool Result;
			Result = base.AutoCommit;
			return Result;
		}
		set
		{
			base.AutoCommit = value;
		}
	}

	/// <summary>
	/// Like UpdatingTable, the setter's value carries the In attribute and goes unchanged to
	/// base.FilterSQL.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new string FilterSQL
	{
		get
		{
			string Result;
			Result = base.FilterSQL;
			return Result;
		}
		[param: In]
		set
		{
			base.FilterSQL = value;
		}
	}

	/// <summary>
	/// Both LockMode and CheckMode record the short 0 as their designer default, not an enum
	/// member.
	/// </summary>
	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Devart.Odac.TLockMode LockMode
	{
		get
		{
			Devart.Odac.TLockMode Result;
			Result = base.LockMode;
			return Result;
		}
		set
		{
			base.LockMode = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Devart.Odac.TCheckMode CheckMode
	{
		get
		{
			Devart.Odac.TCheckMode Result;
			Result = base.CheckMode;
			return Result;
		}
		set
		{
			base.CheckMode = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool DMLRefresh
	{
		get
		{
			bool Result;
			Result = base.DMLRefresh;
			return Result;
		}
		set
		{
			base.DMLRefresh = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Devart.Dac.TRefreshOptions RefreshOptions
	{
		get
		{
			Devart.Dac.TRefreshOptions Result;
			Result = base.RefreshOptions;
			return Result;
		}
		set
		{
			base.RefreshOptions = value;
		}
	}

	/// <summary>
	/// Returns the options object as base.Options hands it back, so the settings read here are
	/// those the base holds.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Devart.Odac.TOraDataSetOptions Options
	{
		get
		{
			Devart.Odac.TOraDataSetOptions Result;
			Result = base.Options;
			return Result;
		}
		set
		{
			base.Options = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new TOraChangeNotification ChangeNotification
	{
		get
		{
			TOraChangeNotification Result;
			Result = base.ChangeNotification;
			return Result;
		}
		set
		{
			base.ChangeNotification = value;
		}
	}

	/// <summary>
	/// Like the other properties paired with a stored_ method, this one has no Browsable attribute.
	/// </summary>
	public new bool ReturnParams
	{
		get
		{
			bool Result;
			Result = base.ReturnParams;
			return Result;
		}
		set
		{
			base.ReturnParams = value;
		}
	}

	public new bool stored_ReturnParams()
	{
		bool Result;
		Result = base.stored_ReturnParams();
		return Result;
	}

	public new bool LocalConstraints
	{
		get
		{
			bool Result;
			Result = base.LocalConstraints;
			return Result;
		}
		set
		{
			base.LocalConstraints = value;
		}
	}

	public new bool stored_LocalConstraints()
	{
		bool Result;
		Result = base.stored_LocalConstraints();
		return Result;
	}

	public new TRefreshMode RefreshMode
	{
		get
		{
			TRefreshMode Result;
			Result = base.RefreshMode;
			return Result;
		}
		set
		{
			base.RefreshMode = value;
		}
	}

	public new bool stored_RefreshMode()
	{
		bool Result;
		Result = base.stored_RefreshMode();
		return Result;
	}

	//OptionsDS
	public new TOraDataSetOptionsDS OptionsDS
	{
		get
		{
			TOraDataSetOptionsDS Result;
			Result = base.OptionsDS;
			return Result;
		}
		set
		{
			base.OptionsDS = value;
		}
	}

	public new bool stored_OptionsDS()
	{
		bool Result;
		Result = base.stored_OptionsDS();
		return Result;
	}

	//======================== BeforeExecute ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TBeforeExecuteEvent get_BeforeExecute()
	{
		// Synchronized on an instance method locks this object. So this getter, set_BeforeExecute
		// and the event's add and remove never run at the same time on one instance.
		Devart.Dac.TBeforeExecuteEvent Result;
		Result = base.get_BeforeExecute();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeExecute(Devart.Dac.TBeforeExecuteEvent Value)
	{
		// Replaces the handler the base holds with Value; a null Value is passed on as given.
		base.set_BeforeExecute(Value);
	}

	/// <summary>
	/// The explicit add and remove keep no field of their own; subscribers live in the base event.
	/// Adding a handler here and removing it through a TCustomOraQuery reference act on the same
	/// base event.
	/// </summary>
	public new event Devart.Dac.TBeforeExecuteEvent BeforeExecute
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			// This accessor also runs under the instance lock, because it carries Synchronized.
			base.BeforeExecute += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeExecute -= value;
		}
	}

	//======================== AfterExecute ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TAfterExecuteEvent get_AfterExecute()
	{
		// Same pattern as BeforeExecute. Each section below repeats it for another base event,
		// with only the delegate type changing.
		Devart.Dac.TAfterExecuteEvent Result;
		Result = base.get_AfterExecute();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterExecute(Devart.Dac.TAfterExecuteEvent Value)
	{
		base.set_AfterExecute(Value);
	}

	public new event Devart.Dac.TAfterExecuteEvent AfterExecute
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterExecute += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterExecute -= value;
		}
	}

	//======================== BeforeUpdateExecute ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TUpdateExecuteEvent get_BeforeUpdateExecute()
	{
		// BeforeUpdateExecute and AfterUpdateExecute share the TUpdateExecuteEvent delegate type.
		Devart.Dac.TUpdateExecuteEvent Result;
		Result = base.get_BeforeUpdateExecute();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeUpdateExecute(Devart.Dac.TUpdateExecuteEvent Value)
	{
		base.set_BeforeUpdateExecute(Value);
	}

	public new event Devart.Dac.TUpdateExecuteEvent BeforeUpdateExecute
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeUpdateExecute += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeUpdateExecute -= value;
		}
	}

	//======================== AfterUpdateExecute ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TUpdateExecuteEvent get_AfterUpdateExecute()
	{
		Devart.Dac.TUpdateExecuteEvent Result;
		Result = base.get_AfterUpdateExecute();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterUpdateExecute(Devart.Dac.TUpdateExecuteEvent Value)
	{
		base.set_AfterUpdateExecute(Value);
	}

	public new event Devart.Dac.TUpdateExecuteEvent AfterUpdateExecute
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterUpdateExecute += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterUpdateExecute -= value;
		}
	}

	//======================== UpdateError ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TUpdateErrorEvent get_OnUpdateError()
	{
		// Returns the base's current OnUpdateError handler, or null when none is assigned.
		Devart.Dac.TUpdateErrorEvent Result;
		Result = base.get_OnUpdateError();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnUpdateError(Devart.Dac.TUpdateErrorEvent Value)
	{
		base.set_OnUpdateError(Value);
	}

	public new event Devart.Dac.TUpdateErrorEvent OnUpdateError
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnUpdateError += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnUpdateError -= value;
		}
	}

	//======================== OnUpdateRecord ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TUpdateRecordEvent get_OnUpdateRecord()
	{
		// This is the getter the three DoBefore hooks call. With CachedUpdates on, a null result
		// is one of the conditions that lead to Abort. Because it takes the instance lock, a hook
		// reading it waits for any add, remove or set running on the same object.
		Devart.Dac.TUpdateRecordEvent Result;
		Result = base.get_OnUpdateRecord();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnUpdateRecord(Devart.Dac.TUpdateRecordEvent Value)
	{
		// Assigning a non-null handler here, with CachedUpdates on, lets inserts, deletes and
		// edits pass the hooks even when the statement lists are empty.
		base.set_OnUpdateRecord(Value);
	}

	public new event Devart.Dac.TUpdateRecordEvent OnUpdateRecord
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnUpdateRecord += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnUpdateRecord -= value;
		}
	}

	//======================== BeforeFetch ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TBeforeFetchEvent get_BeforeFetch()
	{
		// BeforeFetch and AfterFetch follow the same forwarding pattern, each with its own
		// delegate type.
		Devart.Dac.TBeforeFetchEvent Result;
		Result = base.get_BeforeFetch();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeFetch(Devart.Dac.TBeforeFetchEvent Value)
	{
		base.set_BeforeFetch(Value);
	}

	public new event Devart.Dac.TBeforeFetchEvent BeforeFetch
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeFetch += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeFetch -= value;
		}
	}

	//======================== AfterFetch ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Devart.Dac.TAfterFetchEvent get_AfterFetch()
	{
		Devart.Dac.TAfterFetchEvent Result;
		Result = base.get_AfterFetch();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterFetch(Devart.Dac.TAfterFetchEvent Value)
	{
		base.set_AfterFetch(Value);
	}

	public new event Devart.Dac.TAfterFetchEvent AfterFetch
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterFetch += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterFetch -= value;
		}
	}

	/// <summary>
	/// Any non-null TOraUpdateSQL here makes the last clause of each hook false, so there is no
	/// Abort whatever the statement lists hold.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Devart.Odac.TOraUpdateSQL UpdateObject
	{
		get
		{
			Devart.Odac.TOraUpdateSQL Result;
			Result = base.UpdateObject;
			return Result;
		}
		set
		{
			base.UpdateObject = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool Active
	{
		get
		{
			bool Result;
			Result = base.Active;
			return Result;
		}
		set
		{
			// Assignment goes straight to the base setter; this class adds no check on the value.
			base.Active = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)(-1))]
	[System.ComponentModel.Browsable(true)]
	public new bool AutoCalcFields
	{
		get
		{
			bool Result;
			Result = base.AutoCalcFields;
			return Result;
		}
		set
		{
			base.AutoCalcFields = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool Filtered
	{
		get
		{
			bool Result;
			Result = base.Filtered;
			return Result;
		}
		set
		{
			base.Filtered = value;
		}
	}

	/// <summary>
	/// Filter and Filtered are separate properties. Setting the text here leaves Filtered as it
	/// was.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new string Filter
	{
		get
		{
			string Result;
			Result = base.Filter;
			return Result;
		}
		[param: In]
		set
		{
			base.Filter = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TFilterOptions FilterOptions
	{
		get
		{
			Elrevia.Vcl.TFilterOptions Result;
			Result = base.FilterOptions;
			return Result;
		}
		set
		{
			base.FilterOptions = value;
		}
	}

	[System.ComponentModel.Browsable(true)]
	public new string IndexFieldNames
	{
		get
		{
			string Result;
			Result = base.IndexFieldNames;
			return Result;
		}
		set
		{
			base.IndexFieldNames = value;
		}
	}

	[System.ComponentModel.DefaultValue((short)0)]
	[System.ComponentModel.Browsable(true)]
	public new bool ObjectView
	{
		get
		{
			bool Result;
			Result = base.ObjectView;
			return Result;
		}
		// The setter's In attribute, as on UpdatingTable, matters only to interop marshaling.
		[param: In]
		set
		{
			base.ObjectView = value;
		}
	}

	//======================= BeforeOpen ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeOpen()
	{
		// From here on the dataset events use TDataSetNotifyEvent, except OnDeleteError,
		// OnEditError and OnPostError, which use TDataSetErrorEvent, and OnFilterRecord.
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeOpen();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeOpen(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeOpen(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeOpen
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeOpen += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeOpen -= value;
		}
	}

	//======================= AfterOpen ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterOpen()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterOpen();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterOpen(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterOpen(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterOpen
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterOpen += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterOpen -= value;
		}
	}

	//======================= BeforeClose ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeClose()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeClose();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeClose(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeClose(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeClose
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeClose += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeClose -= value;
		}
	}

	//======================= AfterClose ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterClose()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterClose();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterClose(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterClose(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterClose
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterClose += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterClose -= value;
		}
	}

	//======================= BeforeInsert ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeInsert()
	{
		// This handler is separate from the DoBeforeInsert override above; nothing in this class
		// raises it itself.
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeInsert();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeInsert(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeInsert(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeInsert
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeInsert += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeInsert -= value;
		}
	}

	//======================= AfterInsert ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterInsert()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterInsert();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterInsert(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterInsert(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterInsert
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterInsert += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterInsert -= value;
		}
	}

	//======================= BeforeEdit ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeEdit()
	{
		// As with BeforeInsert, this handler is distinct from the DoBeforeEdit override, and this
		// class does not raise it.
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeEdit();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeEdit(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeEdit(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeEdit
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeEdit += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeEdit -= value;
		}
	}

	//======================= AfterEdit ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterEdit()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterEdit();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterEdit(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterEdit(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterEdit
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterEdit += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterEdit -= value;
		}
	}

	//======================= BeforePost ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforePost()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforePost();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforePost(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforePost(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforePost
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforePost += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforePost -= value;
		}
	}

	//======================= AfterPost ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterPost()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterPost();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterPost(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterPost(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterPost
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterPost += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterPost -= value;
		}
	}

	//======================= BeforeCancel ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeCancel()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeCancel();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeCancel(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeCancel(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeCancel
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeCancel += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeCancel -= value;
		}
	}

	//======================= AfterCancel ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterCancel()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterCancel();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterCancel(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterCancel(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterCancel
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterCancel += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterCancel -= value;
		}
	}

	//======================= BeforeDelete ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeDelete()
	{
		// Kept apart from the DoBeforeDelete override; this class only forwards the handler to the
		// base.
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeDelete();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeDelete(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeDelete(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeDelete
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeDelete += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeDelete -= value;
		}
	}

	//======================= AfterDelete ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterDelete()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterDelete();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterDelete(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterDelete(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterDelete
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterDelete += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterDelete -= value;
		}
	}

	//======================= BeforeScroll ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeScroll()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeScroll();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeScroll(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeScroll(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeScroll
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeScroll += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeScroll -= value;
		}
	}

	//======================= AfterScroll ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterScroll()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterScroll();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterScroll(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterScroll(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterScroll
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterScroll += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterScroll -= value;
		}
	}

	//======================= OnCalcFields ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_OnCalcFields()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_OnCalcFields();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnCalcFields(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_OnCalcFields(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent OnCalcFields
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnCalcFields += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnCalcFields -= value;
		}
	}

	//======================= OnDeleteError ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetErrorEvent get_OnDeleteError()
	{
		// Returns the base's error handler, typed TDataSetErrorEvent, or null when none is
		// assigned.
		Elrevia.Vcl.TDataSetErrorEvent Result;
		Result = base.get_OnDeleteError();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnDeleteError(Elrevia.Vcl.TDataSetErrorEvent Value)
	{
		base.set_OnDeleteError(Value);
	}

	public new event Elrevia.Vcl.TDataSetErrorEvent OnDeleteError
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnDeleteError += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnDeleteError -= value;
		}
	}

	//======================= OnEditError ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetErrorEvent get_OnEditError()
	{
		Elrevia.Vcl.TDataSetErrorEvent Result;
		Result = base.get_OnEditError();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnEditError(Elrevia.Vcl.TDataSetErrorEvent Value)
	{
		base.set_OnEditError(Value);
	}

	public new event Elrevia.Vcl.TDataSetErrorEvent OnEditError
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnEditError += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnEditError -= value;
		}
	}

	//======================= OnFilterRecord ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TFilterRecordEvent get_OnFilterRecord()
	{
		Elrevia.Vcl.TFilterRecordEvent Result;
		Result = base.get_OnFilterRecord();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnFilterRecord([In] Elrevia.Vcl.TFilterRecordEvent Value)
	{
		// The In attribute on Value doesn't change the managed call; the handler reaches the base
		// unchanged.
		base.set_OnFilterRecord(Value);
	}

	public new event Elrevia.Vcl.TFilterRecordEvent OnFilterRecord
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnFilterRecord += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnFilterRecord -= value;
		}
	}

	//======================= OnNewRecord ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_OnNewRecord()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_OnNewRecord();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnNewRecord(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_OnNewRecord(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent OnNewRecord
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnNewRecord += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnNewRecord -= value;
		}
	}

	//======================= OnPostError ========================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetErrorEvent get_OnPostError()
	{
		Elrevia.Vcl.TDataSetErrorEvent Result;
		Result = base.get_OnPostError();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_OnPostError(Elrevia.Vcl.TDataSetErrorEvent Value)
	{
		base.set_OnPostError(Value);
	}

	public new event Elrevia.Vcl.TDataSetErrorEvent OnPostError
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.OnPostError += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.OnPostError -= value;
		}
	}

	//======================== AfterRefresh ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_AfterRefresh()
	{
		// AfterRefresh and BeforeRefresh appear in reverse order here, which has no effect on when
		// the base raises them.
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_AfterRefresh();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_AfterRefresh(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_AfterRefresh(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent AfterRefresh
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.AfterRefresh += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.AfterRefresh -= value;
		}
	}

	//======================== BeforeRefresh ======================
	[MethodImpl(MethodImplOptions.Synchronized)]
	public new Elrevia.Vcl.TDataSetNotifyEvent get_BeforeRefresh()
	{
		Elrevia.Vcl.TDataSetNotifyEvent Result;
		Result = base.get_BeforeRefresh();
		return Result;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public new void set_BeforeRefresh(Elrevia.Vcl.TDataSetNotifyEvent Value)
	{
		base.set_BeforeRefresh(Value);
	}

	public new event Elrevia.Vcl.TDataSetNotifyEvent BeforeRefresh
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			base.BeforeRefresh += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			base.BeforeRefresh -= value;
		}
	}

	/// <summary>
	/// There is no setter, so Fields can't be assigned through a TOraQuery-typed reference. The
	/// getter returns whatever base.Fields yields.
	/// </summary>
	[System.ComponentModel.Browsable(true)]
	public new Elrevia.Vcl.TFields Fields
	{
		get
		{
			Elrevia.Vcl.TFields Result;
			Result = base.Fields;
			return Result;
		}
	}

	/// <summary>
	/// Forces the Ora unit type's static constructor to run before TOraQuery's own static setup
	/// finishes. RunClassConstructor does nothing if that constructor has already run, so repeated
	/// triggers are harmless.
	/// </summary>
	static TOraQuery()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
	}

	/// <summary>
	/// Adds nothing of its own; Owner, null or not, goes straight to the base constructor.
	/// </summary>
	public TOraQuery(System.ComponentModel.Component Owner) : base(Owner)
	{
	}



	/// <summary>
	/// Describes TOraQuery to the QueryMetaclass scheme of the base class and builds instances
	/// through CreateInstance.
	/// </summary>
	[ CLSCompliant(false), ComVisible(false)]
	public class OraQueryFactory : TCustomOraQuery.QueryMetaclass
	{
		/// <summary>
		/// Holds the one factory object that the static constructor below creates.
		/// </summary>
		public static OraQueryFactory Instance;
		public OraQueryFactory()
		{
			// Records TOraQuery's type handle, so the metaclass data names the type this factory
			// produces.
			FInstanceTypeHandle = typeof(TOraQuery).TypeHandle;
			// Links to QueryMetaclass.Prototype as the parent entry, read when the factory is
			// constructed.
			FClassParent = TCustomOraQuery.QueryMetaclass.Prototype;
		}

		static OraQueryFactory()
		{
			// Instance is assigned before TOraQuery's static constructor is forced. By the time
			// that constructor runs, and the Ora unit's after it, the factory already exists.
			Instance = new TOraQuery.OraQueryFactory();
			// Forcing TOraQuery's static constructor also chains to the Ora unit's, so touching
			// the factory alone is enough to set up both.
			RuntimeHelpers.RunClassConstructor(typeof(TOraQuery).TypeHandle);
		}

		/// <summary>
		/// Builds a fresh TOraQuery for Owner on each call and returns it as a plain object, so
		/// callers cast the result to use it as a query.
		/// </summary>
		public override object CreateInstance(System.ComponentModel.Component Owner)
		{
			object Result;
			Result = new TOraQuery(Owner);
			return Result;
		}

	}
}
}
