using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	///<summary>
	///<para>
	///The TOraTable class provides connection to one table or view of the database via the Oracle session and allows execution, update and sorting.
	///</para>
	///<para>
	///You need only specify table name to get the cursor. This component automatically generates and performs SQL query.
	///</para>
	///<para>
	///You can perform master-detail relations using MasterSource, MasterFields and DetailFields properties.
	///</para>
	///</summary>
	[global::Elrevia.Delphi.TUnitNameAttribute(@"Devart.Odac.OraSmart")]
	public partial class TOraTable : TCustomSmartQuery
	{
	  [CLSCompliant(false)]
	  [ComVisibleAttribute(false)]
	  public partial class TableFactory : TCustomSmartQuery.QueryFactory
	  {
	    public static TableFactory TableInstance;
	    /// <summary>
	    /// Registers TOraTable as the instance type, with the query factory as its parent, so the
	    /// factory chain can create this class.
	    /// </summary>
	    public TableFactory() : base()
	    {
	      FInstanceTypeHandle = typeof(TOraTable).TypeHandle;
	      FClassParent = TCustomSmartQuery.QueryFactory.QueryInstance;
	    }

	    /// <summary>
	    /// Creates the shared table factory and forces the TOraTable class constructor to run, so
	    /// the unit initialization is done before the first instance is made.
	    /// </summary>
	    static TableFactory()
	    {
	      TableInstance = new Devart.Odac.TOraTable.TableFactory();
	      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraTable).TypeHandle);
	    }

	    /// <summary>
	    /// Every instance is created with the given owner, which is passed on to the base
	    /// constructor.
	    /// </summary>
	    public override object CreateInstance(System.ComponentModel.Component Owner)
	    {
	      object instance = new Devart.Odac.TOraTable(Owner);
	      return instance;
	    }
	  }


	  /// <summary>
	  /// Forces the OraSmart unit's class constructor to run before the component is used.
	  /// </summary>
	  static TOraTable()
	  {
	    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
	  }

	  /// <summary>
	  /// Changing the table name invalidates the generated statement. Outside of loading, the SQL
	  /// text is cleared so the next PrepareSQL rebuilds it. KeyFields is cleared too, unless it is
	  /// ROWID in any letter case, because ROWID is an Oracle pseudocolumn that exists in every
	  /// table. While loading, the streamed SQL and KeyFields are left untouched.
	  /// </summary>
	  internal void SetTableName([In] string Value)
	  {
	    // The stored name is trimmed but the incoming value is not, so assigning " EMP" when the
	    // stored name is "EMP" still counts as a change and clears the SQL.
	    if (Value != FTableName)
	    {
	      // The field stays blank while the SQL and KeyFields are reset. Only afterwards does it
	      // take the new, trimmed name.
	      FTableName = "";
	      if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0)
	      {
	        SQL.Clear();
	        // The comparison is case-insensitive, so "rowid" and "RowId" are kept as well.
	        if (Devart.Dac.Units.CRFunctions._UpperCase(KeyFields) != @"ROWID")
	        {
	          KeyFields = "";
	        }
	      }
	      FTableName = Elrevia.Vcl.Units.SysUtils.Trim(Value);
	    }
	  }

	  /// <summary>
	  /// A new order takes effect by clearing the generated SQL so it is rebuilt with the new ORDER
	  /// BY fields. While loading, the SQL is not cleared.
	  /// </summary>
	  internal void SetOrderFields([In] string Value)
	  {
	    if (Value != FOrderFields)
	    {
	      // Active is read before anything changes, so a dataset that was open is asked to open
	      // again after the change.
	      bool fAactive = Active;
	      FOrderFields = Value;
	      if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0)
	        SQL.Text = @"";
	      if (fAactive == true)
	        Open();
	    }
	  }

	  /// <summary>
	  /// Reads the base flag directly, without going through the SQL-clearing logic of SetReadOnly.
	  /// </summary>
	  internal bool GetReadOnly()
	  {
	    bool __result;
	    __result = base.ReadOnly;
	    return __result;
	  }

	  /// <summary>
	  /// The name is upper-cased because Oracle stores unquoted identifiers in upper case.
	  /// </summary>
	  protected internal override string PSGetTableName()
	  {
	    string __result;
	    __result = Devart.Dac.Units.CRFunctions._UpperCase(TableName);
	    return __result;
	  }

	  /// <summary>
	  /// Rebuilds the WHERE clause only when the number of provider parameters differs from the
	  /// current Params. For parameters ID and DEPT, the condition becomes "ID = :ID AND DEPT =
	  /// :DEPT". With an equal count the existing SQL is kept even if the names differ. With zero
	  /// parameters the SQL is cleared and regenerated without a WHERE clause.
	  /// </summary>
	  protected internal override void PSSetParams(TParams AParams)
	  {
	    if (Params.Count != AParams.Count)
	    {
	      // The order is clear, generate, then add. PrepareSQL only regenerates when SQL is empty,
	      // and AddWhere needs that generated statement to append to.
	      SQL.Text = "";
	      string S = "";
	      int I = 0;
	      int stop = AParams.Count - 1;
	      if ((I <= stop))
	        do
	        {
	          if (S != "")
	            S = (S + " AND ");
	          S = (S + AParams[I].Name + " = :" + AParams[I].Name);
	        } while (!(I++ == stop));
	      PrepareSQL();
	      if (S != "")
	        AddWhere(S);
	    }
	    // The base call runs in every case, so the parameter values are applied whether or not the
	    // SQL was rebuilt.
	    base.PSSetParams(AParams);
	  }

	  /// <summary>
	  /// An empty command text leaves the current table name unchanged.
	  /// </summary>
	  protected internal override void PSSetCommandText([In] string CommandText)
	  {
	    if (CommandText != "")
	      TableName = CommandText;
	  }

	  /// <summary>
	  /// The SQL is generated first because the setters above may have left it empty, and the
	  /// cursor cannot open without a statement.
	  /// </summary>
	  protected internal override void OpenCursor(bool InfoQuery)
	  {
	    PrepareSQL();
	    base.OpenCursor(InfoQuery);
	  }

	  /// <summary>
	  /// Supplies the table-specific options type that GetOptions casts to.
	  /// </summary>
	  protected internal override TDADataSetOptions CreateOptions()
	  {
	    TDADataSetOptions __result;
	    __result = new Devart.Odac.TOraTableOptions(this);
	    return __result;
	  }

	  /// <summary>
	  /// The fields are written directly instead of through the setters. Going through the setters
	  /// would clear the SQL just copied and reset the destination's KeyFields. The base copy runs
	  /// first, and these values are applied after it.
	  /// </summary>
	  protected internal override void AssignTo(MarshalByRefObject Dest)
	  {
	    base.AssignTo(Dest);
	    if (Dest is TOraTable)
	    {
	      (Dest as TOraTable).SQL.Text = this.SQL.Text;
	      (Dest as TOraTable).FTableName = this.TableName;
	      (Dest as TOraTable).FOrderFields = this.OrderFields;
	    }
	  }

	  /// <summary>
	  /// The base Options object comes from CreateOptions, which makes a TOraTableOptions. The "as"
	  /// cast yields null only if that object is of another type.
	  /// </summary>
	  protected internal TOraTableOptions GetOptions()
	  {
	    TOraTableOptions __result;
	    __result = ((TCustomDADataSet)this).Options as TOraTableOptions;
	    return __result;
	  }

	  /// <summary>
	  /// Copies the values through Assign rather than replacing the reference, so this component
	  /// keeps ownership of its own options object.
	  /// </summary>
	  protected internal void SetOptions(TOraTableOptions Value)
	  {
	    Options.Assign(Value);
	  }

	  /// <summary>
	  /// The new value is trimmed before the comparison, so keys differing only by surrounding
	  /// spaces are not a change. A real change clears the generated SQL unless the component is
	  /// loading.
	  /// </summary>
	  protected internal override void SetKeyFields([In] string Value)
	  {
	    if (Elrevia.Vcl.Units.SysUtils.Trim(Value) != KeyFields)
	    {
	      base.SetKeyFields(Value);
	      if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0)
	        SQL.Text = @"";
	    }
	  }

	  /// <summary>
	  /// Always reports generated SQL for this component, whatever text SQL currently holds.
	  /// </summary>
	  protected internal override bool SQLAutoGenerated()
	  {
	    bool __result;
	    __result = true;
	    return __result;
	  }

	  /// <summary>
	  /// The generated SQL is dropped on a ReadOnly change only when KeyFields is empty. With key
	  /// fields set, the existing SQL is kept. The clear happens before the base setter runs.
	  /// </summary>
	  protected internal override void SetReadOnly(bool Value)
	  {
	    if (Value != base.ReadOnly)
	    {
	      if ((((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0) && (KeyFields == ""))
	        SQL.Text = @"";
	      base.SetReadOnly(Value);
	    }
	  }

	  /// <summary>
	  /// The SQL is generated rather than checked, so a dataset with only TableName set passes this
	  /// step.
	  /// </summary>
	  protected internal override void CheckSQL()
	  {
	    PrepareSQL();
	  }

	  /// <summary>
	  /// With no SQL yet, the value is only stored in FFilterSQL and the base handling is skipped.
	  /// Once SQL exists, the base applies the filter to it.
	  /// </summary>
	  protected internal override void SetFilterSQL([In] string Value)
	  {
	    if (SQL.Count == 0)
	      FFilterSQL = Value;
	    else
	      base.SetFilterSQL(Value);
	  }

	  /// <summary>
	  /// Generates the SELECT for TableName and OrderFields only when SQL is empty. Any non-empty
	  /// text, whether generated earlier or assigned, is used unchanged. The setters that affect
	  /// the generated text clear SQL to force regeneration here.
	  /// </summary>
	  public void PrepareSQL()
	  {
	    if (SQL.Count == 0)
	    {
	      if (TableName == "")
	        Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.STableNameNotDefined, null);
	      // Makes sure the dataset service exists before its SQL generator is dereferenced.
	      CheckDataSetService();
	      SQL.Text = this.FDataSetService.FSQLGenerator.GenerateTableSQL(this.TableName, this.OrderFields);
	    }
	  }

	  /// <summary>
	  /// The SQL is generated before the base prepares it, for the same reason as OpenCursor.
	  /// </summary>
	  public override void Prepare()
	  {
	    PrepareSQL();
	    base.Prepare();
	  }

	  /// <summary>
	  /// The SQL is generated before the base executes it.
	  /// </summary>
	  public override void Execute()
	  {
	    PrepareSQL();
	    base.Execute();
	  }

	  /// <summary>
	  /// Issues TRUNCATE TABLE with TableName inserted as is. In Oracle, TRUNCATE is DDL: it
	  /// commits the open transaction on the session and cannot be rolled back.
	  /// </summary>
	  public void EmptyTable()
	  {
	    // DatabaseError raises, so nothing is sent to the server without a table name.
	    if (TableName == "")
	      Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.STableNameNotDefined, null);
	    // Each BeginConnection must be matched by EndConnection. The finally block keeps that
	    // pairing even when the statement fails.
	    BeginConnection(true);
	    try
	    {
	      UsedConnection().ExecSQL("TRUNCATE TABLE " + TableName, Elrevia.Vcl.Units.Variants.Null());
	      // Refresh runs only on an open dataset, so the cached rows do not outlive the truncate.
	      // A closed dataset is left closed.
	      if (Active == true)
	        Refresh();
	    }
	    finally
	    {
	      EndConnection();
	    }
	  }

	  /// <summary>
	  /// <para>
	  /// Provides access to a name of the table, from which the data will be retrieved.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public string TableName
	  {
	    get
	    {
	      string __result;
	      __result = FTableName;
	      return __result;
	    }
	    [param: In]
	    set
	    {
	      SetTableName(value);
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Provides access to a list of fields for ordering retrieved records.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public string OrderFields
	  {
	    get
	    {
	      string __result;
	      __result = FOrderFields;
	      return __result;
	    }
	    [param: In]
	    set
	    {
	      SetOrderFields(value);
	    }

	  }

	  ///<summary>
	  ///<para>
	  ///Lists the field(s) in the master table that determine the detail records for display in a detail dataset.
	  ///</para>
	  ///<para>
	  ///Use MasterFields to list an indexed field or fields in the master dataset that determines the detail records the detail dataset displays.
	  ///</para>
	  ///<para>
	  ///If you are building a master/detail relationship that requires two or more fields to join two datasets, list the fields separated by semicolons.
	  ///</para>
	  ///<para>
	  ///Access is to a string in the MasterFields property.
	  ///</para>
	  ///<para>
	  ///Data Type - String.
	  ///</para>
	  ///</summary>
	  [BrowsableAttribute(true)]
	  public string MasterFields
	  {
	    get
	    {
	      string __result;
	      __result = base.MasterFields;
	      return __result;
	    }
	    set
	    {
	      base.MasterFields = value;
	    }

	  }

	  ///<summary>
	  ///<para>
	  ///Lists the fields to use for matching the master and detail rows when MasterFields is enabled.
	  ///</para>
	  ///<para>
	  ///Access is to a string in the DetailFields property.
	  ///</para>
	  ///<para>
	  ///Data Type - String.
	  ///</para>
	  ///</summary>
	  [BrowsableAttribute(true)]
	  public string DetailFields
	  {
	    get
	    {
	      string __result;
	      __result = base.DetailFields;
	      return __result;
	    }
	    set
	    {
	      base.DetailFields = value;
	    }

	  }

	  ///<summary>
	  ///<para>
	  ///Identifies the TDataSource for the master dataset of a master/detail relationship.
	  ///</para>
	  ///<para>
	  ///Access is to a TDataSource component in the MasterSource property .
	  ///</para>
	  ///<para>
	  ///Data Type - TDataSource.
	  ///</para>
	  ///</summary>
	  [BrowsableAttribute(true)]
	  public TDataSource MasterSource
	  {
	    get
	    {
	      TDataSource __result;
	      __result = base.MasterSource;
	      return __result;
	    }
	    set
	    {
	      base.MasterSource = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Used to define whether it is possible to edit the dataset.
	  /// </para>
	  /// <para>
	  /// If ReadOnly equals True, it is impossible to add or change records.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public bool ReadOnly
	  {
	    get
	    {
	      bool __result;
	      __result = GetReadOnly();
	      return __result;
	    }
	    set
	    {
	      SetReadOnly(value);
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Used to specify how the editing process will be checked.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute((short)0)]
	  public TCheckMode CheckMode
	  {
	    get
	    {
	      TCheckMode __result;
	      __result = base.CheckMode;
	      return __result;
	    }
	    set
	    {
	      base.CheckMode = value;
	    }

	  }

	  ///<summary>
	  ///<para>
	  ///This property represents a list of the fields that will use on primary indexes while executing UPDATE and DELETE queries. It is necessary to set the fields by semicolon. The KeyFields property allows to get access to this list.
	  ///</para>
	  ///</summary>
	  [BrowsableAttribute(true)]
	  public string KeyFields
	  {
	    get
	    {
	      string __result;
	      __result = base.KeyFields;
	      return __result;
	    }
	    [param: In]
	    set
	    {
	      base.KeyFields = value;
	    }

	  }

	  ///<summary>
	  ///<para>
	  ///This property allows to access to the list of sequence names.
	  ///</para>
	  ///</summary>
	  [BrowsableAttribute(true)]
	  public string KeySequence
	  {
	    get
	    {
	      string __result;
	      __result = base.KeySequence;
	      return __result;
	    }
	    set
	    {
	      base.KeySequence = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property is used to generate a sequence.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute((short)1)]
	  public TSequenceMode SequenceMode
	  {
	    get
	    {
	      TSequenceMode __result;
	      __result = base.SequenceMode;
	      return __result;
	    }
	    set
	    {
	      base.SequenceMode = value;
	    }

	  }

	  ///<summary>
	  ///<para>
	  ///Use the DMLRefresh property to specify whether TOraTable refreshes cursor with a server-side SELECT query after inserting record.
	  ///</para>
	  ///</summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public bool DMLRefresh
	  {
	    get
	    {
	      bool __result;
	      __result = base.DMLRefresh;
	      return __result;
	    }
	    set
	    {
	      base.DMLRefresh = value;
	    }

	  }

	  ///<summary>
	  ///<para>
	  ///This property is used to specify whether to use TOraTable a smart refresh technology while using Open/Close methods of the component.
	  ///</para>
	  ///</summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public bool SmartRefresh
	  {
	    get
	    {
	      bool __result;
	      __result = base.SmartRefresh;
	      return __result;
	    }
	    set
	    {
	      base.SmartRefresh = value;
	    }

	  }

	  /// <summary>
	  /// Synchronized on an instance accessor locks this component for the call. All event
	  /// accessors below share that lock, so adding and removing handlers from different threads
	  /// are serialized.
	  /// </summary>
	  public event TDataSetNotifyEvent AfterSmartRefresh
	  {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		  base.AfterSmartRefresh += value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		  base.AfterSmartRefresh -= value;
		}
	  }

	  /// <summary>
	  /// Reads the handler under the same lock as the event accessors.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public TDataSetNotifyEvent get_AfterSmartRefresh()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterSmartRefresh();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public void set_AfterSmartRefresh(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterSmartRefresh(Value);
	  }

	  public event TDataSetNotifyEvent RefreshFields
	  {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
		  base.RefreshFields += value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
		  base.RefreshFields -= value;
		}
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public TDataSetNotifyEvent get_RefreshFields()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_RefreshFields();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public void set_RefreshFields(TDataSetNotifyEvent Value)
	  {
	    base.set_RefreshFields(Value);
	  }

	  /// <summary>
	  /// <para>
	  /// Used to specify the session, in which the component will work.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public new TOraSession Session
	  {
	    get
	    {
	      TOraSession __result;
	      __result = base.Session;
	      return __result;
	    }
	    set
	    {
	      base.Session = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property provides access to a string to specify filtering SQL.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public new string FilterSQL
	  {
	    get
	    {
	      string __result;
	      __result = base.FilterSQL;
	      return __result;
	    }
	    [param: In]
	    set
	    {
	      base.FilterSQL = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property is used to determine whether or not to show a dialog box with executed statement when calling the Open or Execute.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public bool Debug
	  {
	    get
	    {
	      bool __result;
	      __result = base.Debug;
	      return __result;
	    }
	    set
	    {
	      base.Debug = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Provides access to a list of parameters that will pass values to the service server for a SQL statement.
	  /// </para>
	  /// </summary>
	  [SpecialName()]
	  public new TOraParams get_Params()
	  {
	    TOraParams __result;
	    __result = base.Params;
	    return __result;
	  }

	  /// <summary>
	  /// Params is exposed through typed accessor methods so callers get TOraParams instead of the
	  /// base parameter type.
	  /// </summary>
	  [SpecialName()]
	  public new void set_Params(TOraParams Value)
	  {
	    base.Params = Value;
	  }

	  /// <summary>
	  /// Tells the form streaming system whether Params must be written. The decision is left to
	  /// the base.
	  /// </summary>
	  public bool stored_Params()
	  {
	    bool __result;
	    __result = base.stored_Params();
	    return __result;
	  }

	  /// <summary>
	  /// <para>
	  /// The FetchRows property is used to set the number of rows fetched at once.
	  /// </para>
	  /// <para>
	  /// The default value of the FetchRows property is 25.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(25)]
	  public new int FetchRows
	  {
	    get
	    {
	      int __result;
	      __result = base.FetchRows;
	      return __result;
	    }
	    set
	    {
	      base.FetchRows = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property allows access to the Boolean FetchAll property.
	  /// </para>
	  /// <para>
	  /// When the FetchAll property equals to True the TOraTable component will fetch all rows of resultset at once after execution.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public new bool FetchAll
	  {
	    get
	    {
	      bool __result;
	      __result = base.FetchAll;
	      return __result;
	    }
	    set
	    {
	      base.FetchAll = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// With this property you get the value of NonBlocking option.
	  /// </para>
	  /// <para>
	  /// When NonBlocking option is True, the client process is not blocked while waiting for server response, so you are able execute other operations until the end of SQL execution.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public new bool NonBlocking
	  {
	    get
	    {
	      bool __result;
	      __result = base.NonBlocking;
	      return __result;
	    }
	    set
	    {
	      base.NonBlocking = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Use UniDirectional to specify whether access to data is unidirectional or bidirectional.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public new bool UniDirectional
	  {
	    get
	    {
	      bool __result;
	      __result = base.UniDirectional;
	      return __result;
	    }
	    set
	    {
	      base.UniDirectional = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Use the CachedUpdates property to specify whether update operations are carried out on a local cache or directly against the database.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public new bool CachedUpdates
	  {
	    get
	    {
	      bool __result;
	      __result = base.CachedUpdates;
	      return __result;
	    }
	    [param: In]
	    set
	    {
	      base.CachedUpdates = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property's value defines is whether the changes of the data will be commited after the execution of a SQL statement.
	  /// </para>
	  /// <para>
	  /// If the AutoCommit property is set to True the changes of the data will be commited after the execution of a SQL statement.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(true)]
	  public new bool AutoCommit
	  {
	    get
	    {
	      bool __result;
	      __result = base.AutoCommit;
	      return __result;
	    }
	    set
	    {
	      base.AutoCommit = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property is used to specify the wait type when a table is locked for an update operation.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute((short)1)]
	  public new TLockMode LockMode
	  {
	    get
	    {
	      TLockMode __result;
	      __result = base.LockMode;
	      return __result;
	    }
	    set
	    {
	      base.LockMode = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Determines when TOraTable refreshes the current record.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute((short)0)]
	  public new Devart.Dac.TRefreshOptions RefreshOptions
	  {
	    get
	    {
	      Devart.Dac.TRefreshOptions __result;
	      __result = base.RefreshOptions;
	      return __result;
	    }
	    set
	    {
	      base.RefreshOptions = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property proves access to the Change notification technical data and settings.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public new TOraChangeNotification ChangeNotification
	  {
	    get
	    {
	      TOraChangeNotification __result;
	      __result = base.ChangeNotification;
	      return __result;
	    }
	    set
	    {
	      base.ChangeNotification = value;
	    }

	  }

	  [SpecialName()]
	  public new bool get_LocalConstraints()
	  {
	    bool __result;
	    __result = base.LocalConstraints;
	    return __result;
	  }

	  [SpecialName()]
	  public new void set_LocalConstraints(bool Value)
	  {
	    base.LocalConstraints = Value;
	  }

	  /// <summary>
	  /// Leaves the decision of whether LocalConstraints is streamed to the base.
	  /// </summary>
	  public bool stored_LocalConstraints()
	  {
	    bool __result;
	    __result = base.stored_LocalConstraints();
	    return __result;
	  }

	  [SpecialName()]
	  public new TRefreshMode get_RefreshMode()
	  {
	    TRefreshMode __result;
	    __result = base.RefreshMode;
	    return __result;
	  }

	  [SpecialName()]
	  public new void set_RefreshMode(TRefreshMode Value)
	  {
	    base.RefreshMode = Value;
	  }

	  /// <summary>
	  /// Leaves the decision of whether RefreshMode is streamed to the base.
	  /// </summary>
	  public bool stored_RefreshMode()
	  {
	    bool __result;
	    __result = base.stored_RefreshMode();
	    return __result;
	  }

	  [SpecialName()]
	  public new TOraDataSetOptionsDS get_OptionsDS()
	  {
	    TOraDataSetOptionsDS __result;
	    __result = base.OptionsDS;
	    return __result;
	  }

	  [SpecialName()]
	  public new void set_OptionsDS(TOraDataSetOptionsDS Value)
	  {
	    base.OptionsDS = Value;
	  }

	  /// <summary>
	  /// Leaves the decision of whether OptionsDS is streamed to the base.
	  /// </summary>
	  public bool stored_OptionsDS()
	  {
	    bool __result;
	    __result = base.stored_OptionsDS();
	    return __result;
	  }

	  public event Devart.Dac.TUpdateErrorEvent OnUpdateError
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public Devart.Dac.TUpdateErrorEvent get_OnUpdateError()
	  {
	    Devart.Dac.TUpdateErrorEvent __result;
	    __result = base.get_OnUpdateError();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public void set_OnUpdateError(Devart.Dac.TUpdateErrorEvent Value)
	  {
	    base.set_OnUpdateError(Value);
	  }

	  public event Devart.Dac.TUpdateRecordEvent OnUpdateRecord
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public Devart.Dac.TUpdateRecordEvent get_OnUpdateRecord()
	  {
	    Devart.Dac.TUpdateRecordEvent __result;
	    __result = base.get_OnUpdateRecord();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public void set_OnUpdateRecord(Devart.Dac.TUpdateRecordEvent Value)
	  {
	    base.set_OnUpdateRecord(Value);
	  }

	  /// <summary>
	  /// <para>
	  /// Used to specify or return a TOraUpdateSQL component to use when updating a read-only dataset.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public new Devart.Odac.TOraUpdateSQL UpdateObject
	  {
	    get
	    {
	      TOraUpdateSQL __result;
	      __result = base.UpdateObject;
	      return __result;
	    }
	    set
	    {
	      base.UpdateObject = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// To open a dataset, either set the Active property to True or call the Open method.
	  /// </para>
	  /// <para>
	  /// To make a dataset inactive, set Active to False or call the Close method.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public new bool Active
	  {
	    get
	    {
	      bool __result;
	      __result = base.Active;
	      return __result;
	    }
	    set
	    {
	      base.Active = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property allows the automatic calculation of the dataset fields that are declared as calculated, if their OnCalc events are non-nil.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(true)]
	  public new bool AutoCalcFields
	  {
	    get
	    {
	      bool __result;
	      __result = base.AutoCalcFields;
	      return __result;
	    }
	    set
	    {
	      base.AutoCalcFields = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// This property determines if only those records that match the set criteria are made available to the user.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public new bool Filtered
	  {
	    get
	    {
	      bool __result;
	      __result = base.Filtered;
	      return __result;
	    }
	    set
	    {
	      base.Filtered = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Use Filter to filtering records based on an expression.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public new string Filter
	  {
	    get
	    {
	      string __result;
	      __result = base.Filter;
	      return __result;
	    }
	    [param: In]
	    set
	    {
	      base.Filter = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Determines how the TOraTable object displays records in its dataset.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute((short)0)]
	  public new TFilterOptions FilterOptions
	  {
	    get
	    {
	      TFilterOptions __result;
	      __result = base.FilterOptions;
	      return __result;
	    }
	    set
	    {
	      base.FilterOptions = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// Determines the ordering the library displays records.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public new string IndexFieldNames
	  {
	    get
	    {
	      string __result;
	      __result = base.IndexFieldNames;
	      return __result;
	    }
	    set
	    {
	      base.IndexFieldNames = value;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// The ObjectView property determines whether to return hierarchical cursors when fetching rows.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  [DefaultValueAttribute(false)]
	  public new bool ObjectView
	  {
	    get
	    {
	      bool __result;
	      __result = base.ObjectView;
	      return __result;
	    }
	    [param: In]
	    set
	    {
	      base.ObjectView = value;
	    }

	  }

	  public new event TDataSetNotifyEvent BeforeOpen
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeOpen()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeOpen();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeOpen(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeOpen(Value);
	  }

	  public new event TDataSetNotifyEvent AfterOpen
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterOpen()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterOpen();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterOpen(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterOpen(Value);
	  }

	  public new event TDataSetNotifyEvent BeforeClose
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeClose()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeClose();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeClose(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeClose(Value);
	  }

	  public new event TDataSetNotifyEvent AfterClose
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterClose()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterClose();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterClose(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterClose(Value);
	  }

	  public new event TDataSetNotifyEvent BeforeInsert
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeInsert()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeInsert();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeInsert(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeInsert(Value);
	  }

	  public new event TDataSetNotifyEvent AfterInsert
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterInsert()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterInsert();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterInsert(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterInsert(Value);
	  }

	  public new event TDataSetNotifyEvent BeforeEdit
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeEdit()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeEdit();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeEdit(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeEdit(Value);
	  }

	  public new event TDataSetNotifyEvent AfterEdit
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterEdit()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterEdit();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterEdit(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterEdit(Value);
	  }

	  public new event TDataSetNotifyEvent BeforePost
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforePost()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforePost();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforePost(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforePost(Value);
	  }

	  public new event TDataSetNotifyEvent AfterPost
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterPost()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterPost();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterPost(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterPost(Value);
	  }

	  public new event TDataSetNotifyEvent BeforeCancel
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeCancel()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeCancel();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeCancel(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeCancel(Value);
	  }

	  public new event TDataSetNotifyEvent AfterCancel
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterCancel()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterCancel();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterCancel(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterCancel(Value);
	  }

	  public new event TDataSetNotifyEvent BeforeDelete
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeDelete()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeDelete();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeDelete(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeDelete(Value);
	  }

	  public new event TDataSetNotifyEvent AfterDelete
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterDelete()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterDelete();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterDelete(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterDelete(Value);
	  }

	  public new event TDataSetNotifyEvent BeforeScroll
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeScroll()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeScroll();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeScroll(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeScroll(Value);
	  }

	  public new event TDataSetNotifyEvent AfterScroll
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterScroll()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterScroll();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterScroll(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterScroll(Value);
	  }

	  public new event TDataSetNotifyEvent OnCalcFields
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_OnCalcFields()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_OnCalcFields();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_OnCalcFields(TDataSetNotifyEvent Value)
	  {
	    base.set_OnCalcFields(Value);
	  }

	  public new event TDataSetErrorEvent OnDeleteError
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetErrorEvent get_OnDeleteError()
	  {
	    TDataSetErrorEvent __result;
	    __result = base.get_OnDeleteError();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_OnDeleteError(TDataSetErrorEvent Value)
	  {
	    base.set_OnDeleteError(Value);
	  }

	  public new event TDataSetErrorEvent OnEditError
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetErrorEvent get_OnEditError()
	  {
	    TDataSetErrorEvent __result;
	    __result = base.get_OnEditError();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_OnEditError(TDataSetErrorEvent Value)
	  {
	    base.set_OnEditError(Value);
	  }

	  public new event TFilterRecordEvent OnFilterRecord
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TFilterRecordEvent get_OnFilterRecord()
	  {
	    TFilterRecordEvent __result;
	    __result = base.get_OnFilterRecord();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_OnFilterRecord([In] TFilterRecordEvent Value)
	  {
	    base.set_OnFilterRecord(Value);
	  }

	  public new event TDataSetNotifyEvent OnNewRecord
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_OnNewRecord()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_OnNewRecord();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_OnNewRecord(TDataSetNotifyEvent Value)
	  {
	    base.set_OnNewRecord(Value);
	  }

	  public new event TDataSetErrorEvent OnPostError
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetErrorEvent get_OnPostError()
	  {
	    TDataSetErrorEvent __result;
	    __result = base.get_OnPostError();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_OnPostError(TDataSetErrorEvent Value)
	  {
	    base.set_OnPostError(Value);
	  }

	  public new event TDataSetNotifyEvent AfterRefresh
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_AfterRefresh()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_AfterRefresh();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_AfterRefresh(TDataSetNotifyEvent Value)
	  {
	    base.set_AfterRefresh(Value);
	  }

	  public new event TDataSetNotifyEvent BeforeRefresh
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

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new TDataSetNotifyEvent get_BeforeRefresh()
	  {
	    TDataSetNotifyEvent __result;
	    __result = base.get_BeforeRefresh();
	    return __result;
	  }

	  [MethodImpl(MethodImplOptions.Synchronized)]
	  public new void set_BeforeRefresh(TDataSetNotifyEvent Value)
	  {
	    base.set_BeforeRefresh(Value);
	  }

	  [BrowsableAttribute(true)]
	  public new TFields Fields
	  {
	    get
	    {
	      TFields __result;
	      __result = base.Fields;
	      return __result;
	    }

	  }

	  /// <summary>
	  /// <para>
	  /// The Options property provides access to the table-specific options of the component.
	  /// </para>
	  /// </summary>
	  [BrowsableAttribute(true)]
	  public new TOraTableOptions Options
	  {
	    // Returns null only if the options object is not a TOraTableOptions. The setter copies
	    // values instead of replacing the object.
	    get
	    {
	      TOraTableOptions __result;
	      __result = GetOptions();
	      return __result;
	    }
	    set
	    {
	      SetOptions(value);
	    }

	  }

	  /// <summary>
	  /// Adds nothing to the base construction. The options object comes from the CreateOptions
	  /// override.
	  /// </summary>
	  public TOraTable(System.ComponentModel.Component Owner) : base(Owner)
	  {
	  }
	}
}
