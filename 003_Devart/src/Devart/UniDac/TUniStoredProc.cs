/*
 * Runs a named stored procedure as a dataset. The procedure name is kept in FStoredProcName, and
 * the SQL call text is built from it only when needed. PrepareSQL builds that text when SQL is
 * empty, or when the query-or-execute mode asked for differs from the FIsQuery mode of the last
 * build. Open, execute and prepare go through the BeforeOpenCursor, DoBeforeExecute and Prepare
 * overrides, which call PrepareSQL first. Renaming the procedure empties SQL so the next of those
 * calls builds it again. A nested factory makes owned instances, and the rest of the class
 * republishes inherited properties, accessor methods and events unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;

namespace Devart.UniDac
{
  [TUnitNameAttribute("Devart.UniDac.Uni")]
  public partial class TUniStoredProc : TCustomUniDataSet
  {

    /// <summary>
    /// Creates TUniStoredProc instances through the factory scheme inherited from
    /// UniDataSetFactory. The instance constructor records which type it builds and its class
    /// parent, and CreateInstance returns a new dataset for a given owner.
    /// </summary>
    [CLSCompliantAttribute(false)]
    [ComVisibleAttribute(false)]
    public class StoredProcFactory : TCustomUniDataSet.UniDataSetFactory
    {
      /// <summary>
      /// Shared factory for this class, created once in the static constructor below. Being
      /// declared new, it hides the inherited Instance, so code that goes through StoredProcFactory
      /// gets this object and code that goes through the base factory type gets the base one.
      /// </summary>
      public static new StoredProcFactory Instance;

      /// <summary>
      /// Sets the two base factory fields so that the factory reports TUniStoredProc as the type it
      /// builds and takes its class parent from the base factory's ClassParent2. The base
      /// constructor runs first, so these assignments overwrite whatever it stored.
      /// </summary>
      public StoredProcFactory() : base()
      {
        this.@FInstanceTypeHandle = typeof(Devart.UniDac.TUniStoredProc).TypeHandle;
        this.@FClassParent = TCustomUniDataSet.UniDataSetFactory.ClassParent2;
      }

      /// <summary>
      /// Creates Instance first and then forces TUniStoredProc's own class constructor to run. That
      /// constructor in turn forces the class constructor of the Uni unit type. So the first use of
      /// the factory type also guarantees that both of those initializers have completed.
      /// </summary>
      static StoredProcFactory()
      {
        Instance = new Devart.UniDac.TUniStoredProc.StoredProcFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniStoredProc).TypeHandle);
      }

      /// <summary>
      /// Returns a fresh TUniStoredProc owned by AOwner, typed as object. Callers have to cast the
      /// result, and nothing beyond the constructor's own work is done to it here.
      /// </summary>
      public override object CreateInstance(Component AOwner)
      {
        return new Devart.UniDac.TUniStoredProc(AOwner);
      }

    }

    /// <summary>
    /// Backs the StoredProcName setter. The comparison treats null and "" as equal, so switching
    /// between them changes nothing. Any other ordinal difference, including case or surrounding
    /// spaces, counts as a new name. For example, with "GetOrders" stored, setting " GetOrders " is
    /// a change: SQL may be emptied, and the trimmed value "GetOrders" is stored again.
    /// </summary>
    internal void SetStoredProcName([In] string Value)
    {
      if (string.CompareOrdinal(Value ?? "", this.@FStoredProcName ?? "") != 0)
      {
        // The SQL text is emptied only when bit 2 of ComponentState is clear. With that bit set,
        // the name changes but any existing SQL text is kept, and the empty-SQL checks elsewhere
        // will then see it as already built.
        if (((uint) TComponentHelper.get_ComponentState(this) & (uint) 2) == 0)
          this.SQL.Text = "";
        // Only the stored name is trimmed; the comparison above used the raw Value. A null Value
        // is passed to Trim as is, and what that returns depends on SysUtils.
        this.@FStoredProcName = SysUtils.@Trim(Value);
      }
    }

    /// <summary>
    /// Maps a provider command text onto the procedure name. Null or empty text is ignored, so it
    /// can never clear the name. Other text goes through the StoredProcName setter and so gets the
    /// same comparison, SQL clearing and trimming as a direct assignment.
    /// </summary>
    protected internal override void PSSetCommandText([In] string CommandText)
    {
      if (!string.IsNullOrEmpty(CommandText))
        this.StoredProcName = CommandText;
    }

    /// <summary>
    /// The base creates FCommand first, and only then can its FEnableUniSQL flag be switched off.
    /// The cast assumes the command the base created is a TUniSQL.
    /// </summary>
    protected internal override void CreateCommand()
    {
      base.CreateCommand();
      (this.@FCommand as TUniSQL).@FEnableUniSQL = false;
    }

    /// <summary>
    /// When SQL is empty, the call text is built in query mode (IsQuery true) before the base opens
    /// the cursor. If SQL already holds text, nothing is rebuilt here, even if that text was built
    /// in execute mode. Only a direct PrepareSQL or Prepare call compares modes.
    /// </summary>
    protected internal override void BeforeOpenCursor(bool InfoQuery)
    {
      if (0 == this.SQL.Count)
        this.PrepareSQL(true);
      base.BeforeOpenCursor(InfoQuery);
    }

    /// <summary>
    /// Same lazy build as BeforeOpenCursor, but in execute mode (IsQuery false). It must run before
    /// the base step so that the base has SQL text to work with. Existing SQL text is left as it
    /// is.
    /// </summary>
    protected internal override void DoBeforeExecute()
    {
      if (0 == this.SQL.Count)
        this.PrepareSQL(false);
      base.DoBeforeExecute();
    }

    /// <summary>
    /// For another TUniStoredProc, copies the SQL text, the name and the FIsQuery mode by writing
    /// the fields directly. This bypasses SetStoredProcName, so the target's SQL is not cleared and
    /// the name is not trimmed again. The target keeps the built text and the mode that text
    /// matches.
    /// </summary>
    protected internal override void AssignTo(System.MarshalByRefObject Dest)
    {
      if (Dest as Devart.UniDac.TUniStoredProc != null)
      {
        (Dest as Devart.UniDac.TUniStoredProc).SQL.Text = this.SQL.Text;
        (Dest as Devart.UniDac.TUniStoredProc).@FStoredProcName = this.@FStoredProcName;
        (Dest as Devart.UniDac.TUniStoredProc).@FIsQuery = this.@FIsQuery;
      }
      // Runs for every Dest, including ones that are not a TUniStoredProc. For a TUniStoredProc
      // target, the base assignment happens after the three fields above are copied.
      base.AssignTo(Dest);
    }

    /// <summary>
    /// Builds the call text in execute mode only while not yet prepared, and then lets the base
    /// prepare. Because PrepareSQL also compares modes, text that was built in query mode by an
    /// earlier open is rebuilt here for execution. Once Prepared is true, the text is left
    /// untouched.
    /// </summary>
    public override void Prepare()
    {
      if (!this.@Prepared)
        this.PrepareSQL(false);
      base.Prepare();
    }

    /// <summary>
    /// Builds the SQL call for the current procedure name in the requested mode. It does nothing
    /// when SQL already holds text built in the same mode. The default parameter value is false,
    /// meaning execute mode.
    /// </summary>
    public void PrepareSQL([DefaultParameterValueAttribute(false)] bool IsQuery)
    {
      // A rebuild happens when either the mode differs or SQL is empty. Example: after building
      // with IsQuery false, FIsQuery is false. A later PrepareSQL(true) rebuilds; a later
      // PrepareSQL(false) with non-empty SQL returns at once.
      if (IsQuery != this.@FIsQuery || 0 == this.SQL.Count)
      {
        // An empty or null name raises a database error with the resource string named here. The
        // error is raised before any SQL is generated and before FIsQuery changes.
        if (string.IsNullOrEmpty(this.StoredProcName))
          Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SStoredProcNotDefined"), null);
        // The second argument is true only when the Params collection is empty at this moment.
        // Parameters that are already defined therefore make it false, which tells
        // InternalCreateProcCall how to treat the parameter list.
        this.InternalCreateProcCall(this.StoredProcName, 0 == this.Params.Count, IsQuery);
        // The mode is recorded only after InternalCreateProcCall returns. If that call throws,
        // FIsQuery keeps its old value, and a retry with the same mode still rebuilds.
        this.@FIsQuery = IsQuery;
      }
    }

    /// <summary>
    /// Runs the procedure through the inherited Execute, with no extra work of its own. What
    /// Execute triggers along the way is decided by the base.
    /// </summary>
    public void ExecProc()
    {
      this.Execute();
    }

    /// <summary>
    /// Procedure name shown in the designer. Reads return the stored, already trimmed value. Writes
    /// go through SetStoredProcName, so assigning a different name can empty SQL.
    /// </summary>
    [BrowsableAttribute(true)]
    public string StoredProcName
    {
      get
      {
        return this.@FStoredProcName;
      }

      [param: In]
      set
      {
        this.SetStoredProcName(value);
      }
    }

    /// <summary>
    /// SQLInsert and the four properties after it republish the base dataset's statement lists with
    /// BrowsableAttribute(true) and no other change. Each get and set simply forwards, so any
    /// copying or validation of the assigned TStrings happens in the base.
    /// </summary>
    [BrowsableAttribute(true)]
    public TStrings SQLInsert
    {
      get
      {
        return base.SQLInsert;
      }

      set
      {
        base.SQLInsert = value;
      }
    }

    [BrowsableAttribute(true)]
    public TStrings SQLDelete
    {
      get
      {
        return base.SQLDelete;
      }

      set
      {
        base.SQLDelete = value;
      }
    }

    [BrowsableAttribute(true)]
    public TStrings SQLUpdate
    {
      get
      {
        return base.SQLUpdate;
      }

      set
      {
        base.SQLUpdate = value;
      }
    }

    [BrowsableAttribute(true)]
    public TStrings SQLLock
    {
      get
      {
        return base.SQLLock;
      }

      set
      {
        base.SQLLock = value;
      }
    }

    [BrowsableAttribute(true)]
    public TStrings SQLRefresh
    {
      get
      {
        return base.SQLRefresh;
      }

      set
      {
        base.SQLRefresh = value;
      }
    }

    /// <summary>
    /// Narrows the base Connection to TUniConnection for the designer. Both accessors forward to
    /// the base unchanged.
    /// </summary>
    [BrowsableAttribute(true)]
    public TUniConnection Connection
    {
      get
      {
        return base.Connection;
      }

      set
      {
        base.Connection = value;
      }
    }

    /// <summary>
    /// Transaction is exposed as an explicit getter and setter pair rather than as a property. Both
    /// simply forward to the base Transaction property.
    /// </summary>
    public TUniTransaction get_Transaction()
    {
      return base.Transaction;
    }

    public void set_Transaction(TUniTransaction Value)
    {
      base.Transaction = Value;
    }

    /// <summary>
    /// Returns the base's answer to whether Transaction should be stored, so persistence behaves
    /// exactly as it does in the base.
    /// </summary>
    public bool stored_Transaction()
    {
      return base.stored_Transaction();
    }

    /// <summary>
    /// UpdateTransaction is republished as browsable and forwards to the base unchanged.
    /// </summary>
    [BrowsableAttribute(true)]
    public TUniTransaction UpdateTransaction
    {
      get
      {
        return base.UpdateTransaction;
      }

      set
      {
        base.UpdateTransaction = value;
      }
    }

    /// <summary>
    /// The DefaultValueAttribute here and on the other properties below only informs designers and
    /// serializers about a default. It does not set a value; the base decides the actual starting
    /// state.
    /// </summary>
    [DefaultValueAttribute((short) 0)]
    [BrowsableAttribute(true)]
    public bool Debug
    {
      get
      {
        return base.Debug;
      }

      set
      {
        base.Debug = value;
      }
    }

    /// <summary>
    /// Params uses the same get, set and stored triple as Transaction. The parameter collection
    /// read here is the one whose Count decides the second argument that PrepareSQL passes to
    /// InternalCreateProcCall.
    /// </summary>
    public TUniParams get_Params()
    {
      return base.Params;
    }

    public void set_Params(TUniParams Value)
    {
      base.Params = Value;
    }

    /// <summary>
    /// Forwards the base's decision on whether Params is persisted.
    /// </summary>
    public bool stored_Params()
    {
      return base.stored_Params();
    }

    /// <summary>
    /// The 25 is designer metadata only. The FetchRows value actually in effect comes from the base
    /// property.
    /// </summary>
    [DefaultValueAttribute(25)]
    [BrowsableAttribute(true)]
    public int FetchRows
    {
      get
      {
        return base.FetchRows;
      }

      set
      {
        base.FetchRows = value;
      }
    }

    /// <summary>
    /// ReadOnly, UniDirectional, CachedUpdates, LockMode, RefreshOptions, Options and
    /// SpecificOptions are plain browsable pass-throughs to the base properties.
    /// </summary>
    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short) 0)]
    public bool ReadOnly
    {
      get
      {
        return base.ReadOnly;
      }

      set
      {
        base.ReadOnly = value;
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short) 0)]
    public bool UniDirectional
    {
      get
      {
        return base.UniDirectional;
      }

      set
      {
        base.UniDirectional = value;
      }
    }

    [DefaultValueAttribute((short) 0)]
    [BrowsableAttribute(true)]
    public bool CachedUpdates
    {
      get
      {
        return base.CachedUpdates;
      }

      set
      {
        base.CachedUpdates = value;
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short) 0)]
    public TLockMode LockMode
    {
      get
      {
        return base.LockMode;
      }

      set
      {
        base.LockMode = value;
      }
    }

    [DefaultValueAttribute((short) 0)]
    [BrowsableAttribute(true)]
    public TRefreshOptions RefreshOptions
    {
      get
      {
        return base.RefreshOptions;
      }

      set
      {
        base.RefreshOptions = value;
      }
    }

    [BrowsableAttribute(true)]
    public TUniDataSetOptions Options
    {
      get
      {
        return base.Options;
      }

      set
      {
        base.Options = value;
      }
    }

    [BrowsableAttribute(true)]
    public TSpecificOptionsList SpecificOptions
    {
      get
      {
        return base.SpecificOptions;
      }

      set
      {
        base.SpecificOptions = value;
      }
    }

    /// <summary>
    /// MethodImplOptions.Synchronized on an instance method takes the lock on this object for the
    /// whole call. Each getter, setter and event accessor below carries the same attribute, so they
    /// serialize on one lock per dataset. Because the monitor is reentrant, one of them calling
    /// another on the same thread does not block.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TBeforeExecuteEvent get_BeforeExecute()
    {
      return base.get_BeforeExecute();
    }

    /// <summary>
    /// Replaces the BeforeExecute handler through the base setter, under the same instance lock as
    /// the getter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeExecute(TBeforeExecuteEvent Value)
    {
      base.set_BeforeExecute(Value);
    }

    /// <summary>
    /// Adding or removing a BeforeExecute handler forwards to the base event. The handler list
    /// therefore lives only in the base, and the get_ and set_ pair above reads and writes that
    /// same handler state.
    /// </summary>
    public event TBeforeExecuteEvent BeforeExecute
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeExecute += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeExecute -= value;
      }
    }

    /// <summary>
    /// AfterExecute and the BeforeUpdateExecute, AfterUpdateExecute, OnUpdateError and
    /// OnUpdateRecord groups below repeat the BeforeExecute pattern. Each has a synchronized get_
    /// and set_ pair plus an event whose add and remove forward to the base member of the same
    /// name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TAfterExecuteEvent get_AfterExecute()
    {
      return base.get_AfterExecute();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterExecute(TAfterExecuteEvent Value)
    {
      base.set_AfterExecute(Value);
    }

    public event TAfterExecuteEvent AfterExecute
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterExecute += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterExecute -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TUpdateExecuteEvent get_BeforeUpdateExecute()
    {
      return base.get_BeforeUpdateExecute();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeUpdateExecute(TUpdateExecuteEvent Value)
    {
      base.set_BeforeUpdateExecute(Value);
    }

    public event TUpdateExecuteEvent BeforeUpdateExecute
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeUpdateExecute += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeUpdateExecute -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TUpdateExecuteEvent get_AfterUpdateExecute()
    {
      return base.get_AfterUpdateExecute();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterUpdateExecute(TUpdateExecuteEvent Value)
    {
      base.set_AfterUpdateExecute(Value);
    }

    public event TUpdateExecuteEvent AfterUpdateExecute
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterUpdateExecute += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterUpdateExecute -= value;
      }
    }

    /// <summary>
    /// OnUpdateError differs from the execute events only in its delegate type, TUpdateErrorEvent.
    /// All storage of the handler stays in the base.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TUpdateErrorEvent get_OnUpdateError()
    {
      return base.get_OnUpdateError();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnUpdateError(TUpdateErrorEvent Value)
    {
      base.set_OnUpdateError(Value);
    }

    public event TUpdateErrorEvent OnUpdateError
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnUpdateError += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnUpdateError -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TUpdateRecordEvent get_OnUpdateRecord()
    {
      return base.get_OnUpdateRecord();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnUpdateRecord(TUpdateRecordEvent Value)
    {
      base.set_OnUpdateRecord(Value);
    }

    public event TUpdateRecordEvent OnUpdateRecord
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnUpdateRecord += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnUpdateRecord -= value;
      }
    }

    /// <summary>
    /// Narrows UpdateObject to TUniUpdateSQL for the designer and forwards both accessors to the
    /// base.
    /// </summary>
    [BrowsableAttribute(true)]
    public TUniUpdateSQL UpdateObject
    {
      get
      {
        return base.UpdateObject;
      }

      set
      {
        base.UpdateObject = value;
      }
    }

    /// <summary>
    /// Setting Active forwards to the base. Opening a cursor this way reaches the BeforeOpenCursor
    /// override above, which builds the call text in query mode if SQL is empty.
    /// </summary>
    [DefaultValueAttribute((short) 0)]
    [BrowsableAttribute(true)]
    public bool Active
    {
      get
      {
        return base.Active;
      }

      set
      {
        base.Active = value;
      }
    }

    /// <summary>
    /// AutoCalcFields, Filtered, Filter, FilterOptions, IndexFieldNames and ObjectView are likewise
    /// browsable forwards to the base properties, and none adds logic here.
    /// </summary>
    [DefaultValueAttribute((short) -1)]
    [BrowsableAttribute(true)]
    public bool AutoCalcFields
    {
      get
      {
        return base.AutoCalcFields;
      }

      set
      {
        base.AutoCalcFields = value;
      }
    }

    [DefaultValueAttribute((short) 0)]
    [BrowsableAttribute(true)]
    public bool Filtered
    {
      get
      {
        return base.Filtered;
      }

      set
      {
        base.Filtered = value;
      }
    }

    /// <summary>
    /// The Filter string is passed to the base exactly as given, with no trimming or null handling
    /// in this class.
    /// </summary>
    [BrowsableAttribute(true)]
    public string Filter
    {
      get
      {
        return base.Filter;
      }

      [param: In]
      set
      {
        base.Filter = value;
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short) 0)]
    public TFilterOptions FilterOptions
    {
      get
      {
        return base.FilterOptions;
      }

      set
      {
        base.FilterOptions = value;
      }
    }

    [BrowsableAttribute(true)]
    public string IndexFieldNames
    {
      get
      {
        return base.IndexFieldNames;
      }

      set
      {
        base.IndexFieldNames = value;
      }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short) 0)]
    public bool ObjectView
    {
      get
      {
        return base.ObjectView;
      }

      [param: In]
      set
      {
        base.ObjectView = value;
      }
    }

    /// <summary>
    /// From here on, the standard dataset notification and error events are each republished as a
    /// synchronized get_ and set_ pair plus a synchronized event. The events run from BeforeOpen
    /// through BeforeRefresh, and every accessor delegates to the base member of the same name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeOpen()
    {
      return base.get_BeforeOpen();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeOpen(TDataSetNotifyEvent Value)
    {
      base.set_BeforeOpen(Value);
    }

    /// <summary>
    /// Handlers added here land in the base BeforeOpen. Removing a handler that was never added is
    /// left to the base event's own remove logic.
    /// </summary>
    public event TDataSetNotifyEvent BeforeOpen
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeOpen += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeOpen -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterOpen()
    {
      return base.get_AfterOpen();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterOpen(TDataSetNotifyEvent Value)
    {
      base.set_AfterOpen(Value);
    }

    public event TDataSetNotifyEvent AfterOpen
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterOpen += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterOpen -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeClose()
    {
      return base.get_BeforeClose();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeClose(TDataSetNotifyEvent Value)
    {
      base.set_BeforeClose(Value);
    }

    public event TDataSetNotifyEvent BeforeClose
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeClose += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeClose -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterClose()
    {
      return base.get_AfterClose();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterClose(TDataSetNotifyEvent Value)
    {
      base.set_AfterClose(Value);
    }

    public event TDataSetNotifyEvent AfterClose
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterClose += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterClose -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeInsert()
    {
      return base.get_BeforeInsert();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeInsert(TDataSetNotifyEvent Value)
    {
      base.set_BeforeInsert(Value);
    }

    public event TDataSetNotifyEvent BeforeInsert
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeInsert += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeInsert -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterInsert()
    {
      return base.get_AfterInsert();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterInsert(TDataSetNotifyEvent Value)
    {
      base.set_AfterInsert(Value);
    }

    public event TDataSetNotifyEvent AfterInsert
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterInsert += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterInsert -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeEdit()
    {
      return base.get_BeforeEdit();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeEdit(TDataSetNotifyEvent Value)
    {
      base.set_BeforeEdit(Value);
    }

    public event TDataSetNotifyEvent BeforeEdit
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeEdit += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeEdit -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterEdit()
    {
      return base.get_AfterEdit();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterEdit(TDataSetNotifyEvent Value)
    {
      base.set_AfterEdit(Value);
    }

    public event TDataSetNotifyEvent AfterEdit
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterEdit += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterEdit -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforePost()
    {
      return base.get_BeforePost();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforePost(TDataSetNotifyEvent Value)
    {
      base.set_BeforePost(Value);
    }

    public event TDataSetNotifyEvent BeforePost
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforePost += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforePost -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterPost()
    {
      return base.get_AfterPost();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterPost(TDataSetNotifyEvent Value)
    {
      base.set_AfterPost(Value);
    }

    public event TDataSetNotifyEvent AfterPost
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterPost += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterPost -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeCancel()
    {
      return base.get_BeforeCancel();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeCancel(TDataSetNotifyEvent Value)
    {
      base.set_BeforeCancel(Value);
    }

    public event TDataSetNotifyEvent BeforeCancel
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeCancel += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeCancel -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterCancel()
    {
      return base.get_AfterCancel();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterCancel(TDataSetNotifyEvent Value)
    {
      base.set_AfterCancel(Value);
    }

    public event TDataSetNotifyEvent AfterCancel
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterCancel += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterCancel -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeDelete()
    {
      return base.get_BeforeDelete();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeDelete(TDataSetNotifyEvent Value)
    {
      base.set_BeforeDelete(Value);
    }

    public event TDataSetNotifyEvent BeforeDelete
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeDelete += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeDelete -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterDelete()
    {
      return base.get_AfterDelete();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterDelete(TDataSetNotifyEvent Value)
    {
      base.set_AfterDelete(Value);
    }

    public event TDataSetNotifyEvent AfterDelete
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterDelete += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterDelete -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeScroll()
    {
      return base.get_BeforeScroll();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeScroll(TDataSetNotifyEvent Value)
    {
      base.set_BeforeScroll(Value);
    }

    public event TDataSetNotifyEvent BeforeScroll
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeScroll += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeScroll -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterScroll()
    {
      return base.get_AfterScroll();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterScroll(TDataSetNotifyEvent Value)
    {
      base.set_AfterScroll(Value);
    }

    public event TDataSetNotifyEvent AfterScroll
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterScroll += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterScroll -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_OnCalcFields()
    {
      return base.get_OnCalcFields();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnCalcFields(TDataSetNotifyEvent Value)
    {
      base.set_OnCalcFields(Value);
    }

    public event TDataSetNotifyEvent OnCalcFields
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnCalcFields += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCalcFields -= value;
      }
    }

    /// <summary>
    /// OnDeleteError, OnEditError and OnPostError use TDataSetErrorEvent instead of
    /// TDataSetNotifyEvent, and otherwise follow the same forwarding pattern.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetErrorEvent get_OnDeleteError()
    {
      return base.get_OnDeleteError();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDeleteError(TDataSetErrorEvent Value)
    {
      base.set_OnDeleteError(Value);
    }

    public event TDataSetErrorEvent OnDeleteError
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDeleteError += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDeleteError -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetErrorEvent get_OnEditError()
    {
      return base.get_OnEditError();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnEditError(TDataSetErrorEvent Value)
    {
      base.set_OnEditError(Value);
    }

    public event TDataSetErrorEvent OnEditError
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEditError += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEditError -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TFilterRecordEvent get_OnFilterRecord()
    {
      return base.get_OnFilterRecord();
    }

    /// <summary>
    /// This is the only setter in the event groups whose parameter carries InAttribute, and that
    /// attribute affects marshaling metadata only. The handler is passed to the base unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnFilterRecord([In] TFilterRecordEvent Value)
    {
      base.set_OnFilterRecord(Value);
    }

    public event TFilterRecordEvent OnFilterRecord
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnFilterRecord += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnFilterRecord -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_OnNewRecord()
    {
      return base.get_OnNewRecord();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnNewRecord(TDataSetNotifyEvent Value)
    {
      base.set_OnNewRecord(Value);
    }

    public event TDataSetNotifyEvent OnNewRecord
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnNewRecord += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnNewRecord -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetErrorEvent get_OnPostError()
    {
      return base.get_OnPostError();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnPostError(TDataSetErrorEvent Value)
    {
      base.set_OnPostError(Value);
    }

    public event TDataSetErrorEvent OnPostError
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnPostError += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnPostError -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_AfterRefresh()
    {
      return base.get_AfterRefresh();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_AfterRefresh(TDataSetNotifyEvent Value)
    {
      base.set_AfterRefresh(Value);
    }

    public event TDataSetNotifyEvent AfterRefresh
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.AfterRefresh += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterRefresh -= value;
      }
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDataSetNotifyEvent get_BeforeRefresh()
    {
      return base.get_BeforeRefresh();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_BeforeRefresh(TDataSetNotifyEvent Value)
    {
      base.set_BeforeRefresh(Value);
    }

    public event TDataSetNotifyEvent BeforeRefresh
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeRefresh += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeRefresh -= value;
      }
    }

    /// <summary>
    /// Fields is republished read-only. It returns the base collection, so changes to the fields go
    /// through that collection and not through a setter here.
    /// </summary>
    [BrowsableAttribute(true)]
    public TFields Fields
    {
      get
      {
        return base.Fields;
      }
    }

    /// <summary>
    /// Passes the owner to the base constructor and adds no state of its own. FStoredProcName and
    /// FIsQuery start at whatever the field declarations give them, and SQL starts as the base
    /// creates it.
    /// </summary>
    public TUniStoredProc(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Forces the Uni unit type's class constructor to run before TUniStoredProc is first used. The
    /// factory's static constructor also reaches this point, through its RunClassConstructor call
    /// on this type.
    /// </summary>
    static TUniStoredProc()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
  }
}
