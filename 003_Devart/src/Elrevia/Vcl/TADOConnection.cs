/*
 * Wraps a COM ADO connection object as a component. Property getters and setters forward to
 * ConnectionObject, translate between component enumerations and ADO values through the ADODB
 * lookup tables, and cache a few values in fields. The constructor creates the COM object and
 * subscribes this instance to its event connection point. Each ConnectionEventsVt method turns the
 * ADO status into TEventStatus, calls the assigned handler and writes the status back. Datasets
 * and standalone commands register as clients. CheckActive opens the connection on demand,
 * CheckDisconnect closes it when nothing needs it, and Dispose unsubscribes and releases
 * everything in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.ADODB")]
  public partial class TADOConnection : TCustomConnection, ConnectionEventsVt
  {
    /// <summary>
    /// Bit masks tested against the integer value of the component state, for the loading, writing
    /// and designing flags used by CheckDisconnect, GetConnectionString and CheckInactive.
    /// </summary>
    private const int ComponentStateLoading = 1;
    private const int ComponentStateWriting = 4;
    private const int ComponentStateDesigning = 16;

    /// <summary>
    /// Detaches every standalone command and every dataset from this connection, which Dispose
    /// needs before it frees the command list.
    /// </summary>
    internal void ClearRefs()
    {
      // FCommands is null only after Dispose has freed it, so the check lets a second call skip
      // the command loop.
      if (FCommands != null)
      {
        // Index 0 is read on every pass, so the loop ends only if clearing Connection removes that
        // command from FCommands, as UnRegisterClient does for commands that no dataset owns.
        while (FCommands.Count > 0)
        {
          ((FCommands.get_Items(0) as TADOCommand)).Connection = null;
        }
      }
      // The same rule holds for datasets: clearing a dataset's Connection must shrink
      // DataSetCount, or this loop keeps reading index 0.
      while (DataSetCount > 0)
      {
        get_DataSets(0).Connection = null;
      }
    }

    /// <summary>
    /// Decides whether Provider is saved with the component, by comparing it with the value it has
    /// when left unchanged. That value differs by state: an open connection is compared with
    /// "MSDASQL.1" and a closed one with "MSDASQL". Any other provider string returns true and is
    /// written out.
    /// </summary>
    internal bool IsProviderStored()
    {
      bool Result;
      if (Connected)
      {
        Result = get_Provider() != "MSDASQL.1";
      }
      else
      {
        Result = get_Provider() != "MSDASQL";
      }
      return Result;
    }

    internal bool IsDefaultDatabaseStored()
    {
      // The database name is persisted only when the cached field holds text; null and "" both
      // count as not stored.
      bool Result = !string.IsNullOrEmpty(FDefaultDatabase);
      return Result;
    }

    internal TCustomADODataSet GetADODataSet(int Index)
    {
      // The cast throws if the base class holds a dataset that is not a TCustomADODataSet at that
      // index.
      TCustomADODataSet Result = (TCustomADODataSet)GetDataSet(Index);
      return Result;
    }

    /// <summary>
    /// Turns the ADO attribute bit mask into the component's set type. For each attribute from
    /// xaCommitRetaining to xaAbortRetaining, the attribute's ADO bit is looked up, and the set bit
    /// 1 &lt;&lt; ordinal is switched on when that ADO bit is present in the mask.
    /// </summary>
    internal TXactAttributes GetAttributes()
    {
      TXactAttribute vAttr;
      int vValue;
      TXactAttributes Result = (TXactAttributes)0;
      vValue = ConnectionObject.Attributes;
      // A zero mask skips the loop and returns the empty set.
      if (vValue != 0)
      {
        for (vAttr = TXactAttribute.xaCommitRetaining; vAttr <= TXactAttribute.xaAbortRetaining; vAttr++)
        {
          if (((int)ADODB.XactAttributeValues[(byte)vAttr] & vValue) != 0)
          {
            // The set is built in a byte, so only attribute ordinals 0 to 7 fit.
            Result = (TXactAttributes)((byte)Result | (1 << (int)vAttr));
          }
        }
      }
      return Result;
    }

    internal TADOCommand GetCommand(int Index)
    {
      TADOCommand Result = FCommands.get_Items(Index) as TADOCommand;
      return Result;
    }

    internal int GetCommandCount()
    {
      int Result = FCommands.Count;
      return Result;
    }

    internal int GetCommandTimeout()
    {
      int Result = ConnectionObject.CommandTimeout;
      return Result;
    }

    /// <summary>
    /// When the component is being written out while connected, the string last assigned through
    /// SetConnectionString is saved instead of the one the live object reports. In every other case
    /// the COM object's current value is returned.
    /// </summary>
    internal string GetConnectionString()
    {
      string Result;
      if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateWriting) != 0 && Connected)
      {
        Result = FConnectionString;
      }
      else
      {
        Result = ConnectionObject.ConnectionString;
      }
      return Result;
    }

    internal int GetConnectionTimeout()
    {
      int Result = ConnectionObject.ConnectionTimeout;
      return Result;
    }

    internal TCursorLocation GetCursorLocation()
    {
      // OleEnumToOrd finds the ordinal whose entry in CursorLocationValues matches the COM value,
      // so the table order must follow the TCursorLocation order.
      TCursorLocation Result = (TCursorLocation)ADODB.OleEnumToOrd(ADODB.CursorLocationValues, ConnectionObject.CursorLocation);
      return Result;
    }

    /// <summary>
    /// While connected, the name comes from the live object. If that read throws, the exception is
    /// recorded in CurrentException and then cleared, and the method returns null. While
    /// disconnected, the cached FDefaultDatabase is returned, which DoConnect applies after
    /// opening.
    /// </summary>
    internal string GetDefaultDatabase()
    {
      string Result = default;
      if (Connected)
      {
        try
        {
          Result = ConnectionObject.DefaultDatabase;
        }
        catch (Exception E)
        {
          object E_ = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
          Elrevia.Delphi.Units.System.CurrentException = E_;
          Elrevia.Delphi.Units.System.CurrentException = null;
        }
      }
      else
      {
        Result = FDefaultDatabase;
      }
      return Result;
    }

    /// <summary>
    /// Reads the level from the COM object but prefers the cached FIsolationLevel whenever its
    /// mapped value equals the current one. If more than one ordinal maps to the same ADO value,
    /// the level the caller chose is returned unchanged. On a mismatch, the cache is refreshed from
    /// the object.
    /// </summary>
    internal TIsolationLevel GetIsolationLevel()
    {
      uint vValue = ConnectionObject.IsolationLevel;
      TIsolationLevel Result;
      if (ADODB.IsolationLevelValues[(byte)FIsolationLevel] == vValue)
      {
        Result = FIsolationLevel;
      }
      else
      {
        Result = (TIsolationLevel)ADODB.OleEnumToOrd(ADODB.IsolationLevelValues, vValue);
        FIsolationLevel = Result;
      }
      return Result;
    }

    internal TConnectMode GetMode()
    {
      TConnectMode Result = (TConnectMode)ADODB.OleEnumToOrd(ADODB.ConnectModeValues, ConnectionObject.Mode);
      return Result;
    }

    internal Properties GetProperties()
    {
      Properties Result = ConnectionObject.Properties;
      return Result;
    }

    internal string GetProvider()
    {
      string Result = ConnectionObject.Provider;
      return Result;
    }

    internal TObjectStates GetState()
    {
      TObjectStates Result = ADODB.GetStates(ConnectionObject.State);
      return Result;
    }

    internal string GetVersion()
    {
      string Result = ConnectionObject.Version;
      return Result;
    }

    /// <summary>
    /// Builds the ADO mask by adding the ADO value of each attribute present in the set. Adding
    /// gives the same result as a bitwise OR only because each attribute has its own distinct bit.
    /// The empty set writes 0.
    /// </summary>
    internal void SetAttributes([In] TXactAttributes Value)
    {
      TXactAttribute vAttr;
      uint vValue = default;
      if (Value != (TXactAttributes)0)
      {
        for (vAttr = TXactAttribute.xaCommitRetaining; vAttr <= TXactAttribute.xaAbortRetaining; vAttr++)
        {
          if ((Value & (TXactAttributes)(1 << (int)vAttr)) != 0)
          {
            vValue = vValue + ADODB.XactAttributeValues[(byte)vAttr];
          }
        }
      }
      ConnectionObject.Attributes = (int)vValue;
    }

    internal void SetCommandTimeout([In] int Value)
    {
      ConnectionObject.CommandTimeout = Value;
    }

    /// <summary>
    /// The comparison uses the ConnectionString getter, which normally reads the live object. Both
    /// the object and FConnectionString are updated, so GetConnectionString can return the same
    /// text while the component is written out.
    /// </summary>
    internal void SetConnectionString([In] string Value)
    {
      if (ConnectionString != Value)
      {
        // At design time an open connection is closed before the change. At run time CheckInactive
        // does nothing, and the assignment goes straight to the open object.
        CheckInactive();
        ConnectionObject.ConnectionString = Value;
        FConnectionString = Value;
      }
    }

    internal void SetConnectionTimeout([In] int Value)
    {
      if (ConnectionTimeout != Value)
      {
        CheckInactive();
        ConnectionObject.ConnectionTimeout = Value;
      }
    }

    internal void SetCursorLocation([In] TCursorLocation Value)
    {
      ConnectionObject.CursorLocation = ADODB.CursorLocationValues[(byte)Value];
    }

    /// <summary>
    /// The name is always cached. It is pushed to the COM object only when connected; otherwise
    /// DoConnect applies it after the next Open.
    /// </summary>
    internal void SetDefaultDatabase([In] string Value)
    {
      if (get_DefaultDatabase() != Value)
      {
        FDefaultDatabase = Value;
        if (Connected)
        {
          ConnectionObject.DefaultDatabase = Value;
        }
      }
    }

    /// <summary>
    /// Writes the mapped ADO value first and then caches the ordinal, so GetIsolationLevel can tell
    /// which ordinal was asked for.
    /// </summary>
    internal void SetIsolationLevel([In] TIsolationLevel Value)
    {
      ConnectionObject.IsolationLevel = ADODB.IsolationLevelValues[(byte)Value];
      FIsolationLevel = Value;
    }

    internal void SetMode([In] TConnectMode Value)
    {
      if (Mode != Value)
      {
        CheckInactive();
        ConnectionObject.Mode = ADODB.ConnectModeValues[(byte)Value];
      }
    }

    internal void SetProvider([In] string Value)
    {
      if (get_Provider() != Value)
      {
        CheckInactive();
        ConnectionObject.Provider = Value;
      }
    }

    /// <summary>
    /// ConnectOptions exist only in FConnectOptions. DoConnect maps the field through
    /// ConnectOptionValues when it opens the connection.
    /// </summary>
    internal void SetConnectOptions([In] TConnectOption Value)
    {
      if (ConnectOptions != Value)
      {
        CheckInactive();
        FConnectOptions = Value;
      }
    }

    internal bool GetInTransaction()
    {
      // FTransactionLevel holds the nesting level from BeginTrans and is decremented on commit and
      // rollback, so any positive value means a transaction is open.
      bool Result = FTransactionLevel > 0;
      return Result;
    }

    /// <summary>
    /// Swaps the underlying COM connection. Null is ignored. The order matters: ConnectionPoint()
    /// reads the current ConnectionObject, so the old object's event sink has to be unadvised
    /// before the field changes. The new object's events are then advised, and the new cookie is
    /// stored in FConnEventsID.
    /// </summary>
    internal void SetConnectionObject([In] _Connection Value)
    {
      CheckInactive();
      if (Value != null)
      {
        ConnectionPoint().Unadvise(FConnEventsID);
        FConnectionObject = Value;
        ConnectionPoint().Advise(this, out FConnEventsID);
      }
    }

    /// <summary>
    /// Turning KeepConnection off may close the connection at once, because CheckDisconnect runs
    /// right after the field changes.
    /// </summary>
    internal void SetKeepConnection([In] bool Value)
    {
      if (FKeepConnection != Value)
      {
        FKeepConnection = Value;
        CheckDisconnect();
      }
    }

    /// <summary>
    /// Called after every ExecuteComplete event to finish an asynchronous dataset open. It acts
    /// only when there is no error, a recordset came back, and that recordset's state has its low
    /// bit set. It then finds the first dataset that holds the same recordset and was opened with
    /// eoAsyncExecute, and calls OpenCursorComplete on it.
    /// </summary>
    private static void CompleteAsyncOpen([In] TADOConnection Self, [In] ref ErrorRecordset EventParams)
    {
      try
      {
        if (EventParams.pError == null && EventParams.pRecordset != null && (EventParams.pRecordset.State & 1) != 0)
        {
          TCustomADODataSet vDataSet;
          for (int I = 0; I < Self.DataSetCount; I++)
          {
            vDataSet = Self.get_DataSets(I);
            if (vDataSet.Recordset == EventParams.pRecordset && (vDataSet.ExecuteOptions & TExecuteOptions.eoAsyncExecute) != 0)
            {
              vDataSet.OpenCursorComplete();
              break;
            }
          }
        }
      }
      catch (Exception E)
      {
        // An exception raised while finishing the open goes to ApplicationHandleException and is
        // cleared, so it does not propagate out of the event callback.
        object E_ = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        Elrevia.Delphi.Units.System.CurrentException = E_;
        ADODB.ApplicationHandleException(Self);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
    }

    /// <summary>
    /// Extracts the value after "USER ID=" up to the next ';'. The search runs on an upper-cased
    /// copy, and the text is taken from the original so its case is kept. Example: for
    /// "Provider=X;User ID=bob;Password=p", Pos gives 12, so vStart is 20. Copy from 20 gives
    /// "bob;Password=p", where ';' sits at 4, so vLength is 3 and the result is "bob".
    /// </summary>
    private static string ExtractUserID(string ConnStr)
    {
      int vStart, vLength;
      string vUserID;
      string vUpperConnStr = SysUtils.WideUpperCase(ConnStr);
      vStart = Elrevia.Delphi.Units.System.Pos("USER ID=", vUpperConnStr) + 8;
      // Pos returns 0 when the key is absent, which gives vStart = 8, so only a real match passes
      // this test. The key must be written with exactly one space and no space before '='.
      if (vStart > 8)
      {
        vLength = Elrevia.Delphi.Units.System.Pos(";", Elrevia.Delphi.Units.System.Copy(ConnStr, vStart, 255)) - 1;
        // With no ';' after the value, Pos returns 0 and vLength becomes -1. The length is then
        // widened to 255, which takes the rest of the string up to that many characters.
        if (vLength < 0)
        {
          vLength = 255;
        }
        vUserID = Elrevia.Delphi.Units.System.Copy(ConnStr, vStart, vLength);
      }
      else
      {
        vUserID = "";
      }
      return vUserID;
    }

    /// <summary>
    /// Finds the user ID in a connection string. If the string starts with "FILE NAME=" (any case),
    /// the rest of the string, up to 260 characters, is taken as a file name and loaded through
    /// IDataInitialize, and the user ID is read from the loaded text. Otherwise the string itself
    /// is parsed.
    /// </summary>
    private static string GetConnectionStringUserID(string ConnStr)
    {
      int vHResult;
      bool vSucceeded;
      string Result = default;
      if (SysUtils.CompareText(Elrevia.Delphi.Units.System.Copy(ConnStr, 1, 10), "FILE NAME=") == 0)
      {
        IDataInitialize vDataInitialize = (IDataInitialize)ComObj.CreateComObject(new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}"));
        string vFileName = Elrevia.Delphi.Units.System.Copy(ConnStr, 11, 260);
        IntPtr vInitString;
        vHResult = vDataInitialize.LoadStringFromStorage(vFileName, out vInitString);
        // The HRESULT counts as success when its sign bit is clear. On failure, Result stays null.
        vSucceeded = (vHResult & int.MinValue) == 0;
        if (vSucceeded)
        {
          Result = ExtractUserID(Marshal.PtrToStringUni(vInitString));
        }
      }
      else
      {
        Result = ExtractUserID(ConnStr);
      }
      return Result;
    }

    /// <summary>
    /// Picks the first command type whose ADO value shares a bit with Options, scanning in table
    /// order, and falls back to cmdText when none matches. Options is passed by reference but never
    /// changed.
    /// </summary>
    private static TCommandType GetCommandType([In] ref int Options)
    {
      for (int I = 0; I < ADODB.CommandTypeValues.Length; I++)
      {
        if (((int)ADODB.CommandTypeValues[I] & Options) != 0)
        {
          return (TCommandType)I;
        }
      }
      return TCommandType.cmdText;
    }

    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public class ADOConnectionFactory : TCustomConnection.ComponentFactory
    {
      public static ADOConnectionFactory Instance;

      public override object CreateComponent(Component AOwner)
      {
        object Result = new TADOConnection(AOwner);
        return Result;
      }

      public ADOConnectionFactory()
      {
        FInstanceTypeHandle = typeof(TADOConnection).TypeHandle;
        FClassParent = TCustomConnection.ComponentFactory.Instance;
      }

      /// <summary>
      /// The static constructor creates the single shared Instance the first time the type is used.
      /// </summary>
      static ADOConnectionFactory()
      {
        Instance = new TADOConnection.ADOConnectionFactory();
      }
    }

    /// <summary>
    /// The COM connection object has to exist before any other step here: ConnectionPoint() and the
    /// CursorLocation setter both work on it.
    /// </summary>
    public TADOConnection(Component AOwner)
      : base(AOwner)
    {
      FConnectionObject = (_Connection)ADODB.CreateADOObject(new Guid("{00000514-0000-0010-8000-00AA006D2EA4}"));
      // Subscribes this instance to the object's events; Dispose and SetConnectionObject use the
      // returned cookie to unsubscribe.
      ConnectionPoint().Advise(this, out FConnEventsID);
      FCommands = new TList();
      LoginPrompt = true;
      // Only the field is set; the COM object keeps its own level until SetIsolationLevel runs.
      // GetIsolationLevel will replace the field if the two disagree.
      FIsolationLevel = TIsolationLevel.ilCursorStability;
      // Goes through the property setter, so the client cursor location is written into the new
      // COM object.
      CursorLocation = TCursorLocation.clUseClient;
      FKeepConnection = true;
    }

    /// <summary>
    /// Releases resources once; Disposed_ guards against a second run. The connection is closed
    /// while datasets and commands are still attached, and only then are they detached by
    /// ClearRefs. The command list is freed, the event subscription is dropped if a cookie was
    /// issued, and the COM reference is cleared before base cleanup.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        Destroying();
        Close();
        ClearRefs();
        // FreeAndNil takes an object by reference, so the list goes through a local and is read
        // back, which leaves FCommands null.
        object vCommands = FCommands;
        SysUtils.FreeAndNil(ref vCommands);
        FCommands = vCommands as TList;
        if (FConnEventsID > 0)
        {
          ConnectionPoint().Unadvise(FConnEventsID);
        }
        FConnEventsID = 0;
        FConnectionObject = null;
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Begins a new transaction.
    /// </summary>
    public int BeginTrans()
    {
      // The field takes the nesting level the provider returns rather than adding one to its
      // previous value.
      int Result = ConnectionObject.BeginTrans();
      FTransactionLevel = Result;
      return Result;
    }

    /// <summary>
    /// Cancels the execution of a pending, asynchronous Execute or Open operation.
    /// </summary>
    public void Cancel()
    {
      ConnectionObject.Cancel();
    }

    /// <summary>
    /// Saves any changes made in the current transaction.
    /// </summary>
    public void CommitTrans()
    {
      ConnectionObject.CommitTrans();
      // The level never goes below zero, so an extra commit leaves it at 0. CheckDisconnect can
      // then close the connection when no transaction or dataset keeps it open.
      if (FTransactionLevel > 0)
      {
        FTransactionLevel--;
      }
      CheckDisconnect();
    }

    /// <summary>
    /// Executes the specified query, SQL statement, or stored procedure, or provides persistence to the Recordset.
    /// </summary>
    public void Execute([In] string CommandText, ref int RecordsAffected, [In, DefaultParameterValue(TExecuteOptions.eoExecuteNoRecords)] TExecuteOptions ExecuteOptions)
    {
      // Runs a statement that returns no rows and reports how many rows it affected.
      object vRecsAffected;
      // CheckActive opens the connection if needed and waits until the connect finishes.
      CheckActive();
      // The options argument adds the literal 1 where the other overload adds CommandTypeValues
      // for the chosen command type, plus the execute option bits.
      ConnectionObject.Execute(CommandText, out vRecsAffected, 1 + ADODB.ExecuteOptionsToOrd(ExecuteOptions));
      RecordsAffected = Convert.ToInt32(vRecsAffected);
    }

    /// <summary>
    /// Executes the specified query, SQL statement, stored procedure, or provider-specific text.
    /// </summary>
    public _Recordset Execute([In] string CommandText, [In, DefaultParameterValue(TCommandType.cmdText)] TCommandType CommandType, [In, DefaultParameterValue((TExecuteOptions)0)] TExecuteOptions ExecuteOptions)
    {
      _Recordset Result;
      object vEmpty;
      CheckActive();
      // The command type and execute options are combined by addition into a single options value,
      // so their bits must not overlap. The affected-row count is not returned by this overload.
      Result = ConnectionObject.Execute(CommandText, out vEmpty, (int)ADODB.CommandTypeValues[(byte)CommandType] + ADODB.ExecuteOptionsToOrd(ExecuteOptions));
      return Result;
    }

    /// <summary>
    /// Returns a list of procedure names stored in the database.
    /// </summary>
    /// <param name="List">Import List is a TStrings for holding the returned names of the stored procedures.</param>
    public void GetProcedureNames(TStrings List)
    {
      CheckActive();
      TADODataSet vDataSet;
      // The temporary dataset has no owner and is freed in the finally block, even when OpenSchema
      // or FieldByName throws.
      vDataSet = new TADODataSet(null);
      try
      {
        OpenSchema(TSchemaInfo.siProcedures, ADODB.EmptyParam, ADODB.EmptyParam, vDataSet);
        TField vFields = vDataSet.FieldByName("PROCEDURE_NAME");
        // The list is cleared only after the schema has opened, so a failed open leaves the
        // caller's list as it was.
        List.Clear();
        while (!vDataSet.Eof)
        {
          List.Add(vFields.AsString);
          vDataSet.Next();
        }
      }
      finally
      {
        vDataSet.Free();
      }
    }

    /// <summary>
    /// Returns a list of field names of the table passed as the parameter TableName in List.
    /// </summary>
    /// <param name="TableName">Import. TableName is the name of the table whose field names will be returned.</param>
    /// <param name="List">Import. List is a TStrings for holding the field names of the table whose names are specified in the TableName of the previous parameter.</param>
    public void GetFieldNames([In] string TableName, TStrings List)
    {
      CheckActive();
      _Recordset vFields;
      // Restriction values are positional: the first two entries are left null so they do not
      // filter, and the third entry holds TableName.
      object[] vRestrictions = new object[3];
      vRestrictions[0] = Variants.Null();
      vRestrictions[1] = Variants.Null();
      vRestrictions[2] = TableName;
      // This calls the COM object directly with schema value 4 and no schema ID, instead of going
      // through OpenSchema and a dataset.
      vFields = ConnectionObject.OpenSchema(4, Variants.VarArrayOf(vRestrictions), ADODB.EmptyParam);
      // BeginUpdate and EndUpdate bracket the refill, and the finally block makes sure EndUpdate
      // runs even if reading a row throws.
      List.BeginUpdate();
      try
      {
        List.Clear();
        while (vFields.EOF == false)
        {
          List.Add(ADODB.OleVarToStr(vFields.Fields[("COLUMN_NAME")].Value));
          vFields.MoveNext();
        }
      }
      finally
      {
        List.EndUpdate();
      }
    }

    /// <summary>
    /// Returns a list of object names stored in a database. These objects include tables, views, system tables, synonyms, alias, and others.
    /// </summary>
    /// <param name="List">
    /// Import.
    /// A list of table names.
    /// </param>
    /// <param name="SystemTables">
    /// Import.
    /// Specifies whether system tables are included in the list.
    /// </param>
    public void GetTableNames(TStrings List, [DefaultParameterValue(false)] bool SystemTables)
    {
      CheckActive();
      TADODataSet vDataSet;
      vDataSet = new TADODataSet(null);
      try
      {
        OpenSchema(TSchemaInfo.siTables, ADODB.EmptyParam, ADODB.EmptyParam, vDataSet);
        TField vTableType = vDataSet.FieldByName("TABLE_TYPE");
        TField vTableName = vDataSet.FieldByName("TABLE_NAME");
        List.BeginUpdate();
        try
        {
          List.Clear();
          while (!vDataSet.Eof)
          {
            string vTableTypeValue = vTableType.AsString;
            // The type test is case-sensitive and exact. "SYSTEM TABLE" rows are included only
            // when SystemTables is true, and rows of every other type are skipped.
            if (vTableTypeValue == "TABLE" || vTableTypeValue == "VIEW" || (SystemTables && vTableTypeValue == "SYSTEM TABLE"))
            {
              List.Add(vTableName.AsString);
            }
            vDataSet.Next();
          }
        }
        finally
        {
          List.EndUpdate();
        }
      }
      finally
      {
        vDataSet.Free();
      }
    }

    /// <summary>
    /// Sets the status of the TADOConnection component to Active enabling the application to use its properties.
    /// </summary>
    /// <param name="UserID">
    /// Import.
    /// UserID is set to the user name of the user opening the connection before calling Open.
    /// </param>
    /// <param name="Password">
    /// Import.
    /// Passsword is the password for connecting to the data store referenced by TADOConnection.
    /// </param>
    public void Open([In] string UserID, [In] string Password)
    {
      // The credentials sit in fields only while SetConnected runs, so DoConnect can pass them to
      // the COM Open call.
      FUserID = UserID;
      FPassword = Password;
      try
      {
        SetConnected(true);
      }
      finally
      {
        // Cleared in the finally block, so the credentials do not outlive the call, even when
        // connecting fails. A later reconnect through Connected uses empty values.
        FUserID = "";
        FPassword = "";
      }
    }

    /// <summary>
    /// Opens a recordset to provide you with the data store's schema information.
    /// </summary>
    /// <param name="Schema">Import.</param>
    /// <param name="Restrictions">Import.</param>
    /// <param name="SchemaID">Import.</param>
    /// <param name="DataSet">
    /// Import.
    /// The TADODataSet object that will hold the schema information of the database.
    /// </param>
    public void OpenSchema([In] TSchemaInfo Schema, [In, OleVariant] Object Restrictions, [In, OleVariant] Object SchemaID, TADODataSet DataSet)
    {
      uint vSchema;
      CheckActive();
      // siProviderSpecific is sent as uint.MaxValue. Every other schema is sent as its ordinal, so
      // the TSchemaInfo order must match the ADO schema numbering.
      if (Schema == TSchemaInfo.siProviderSpecific)
      {
        vSchema = uint.MaxValue;
      }
      else
      {
        vSchema = (byte)Schema;
      }
      // The schema recordset is handed to the dataset, which takes it over as its Recordset.
      DataSet.Recordset = ConnectionObject.OpenSchema(vSchema, Restrictions, SchemaID);
    }

    /// <summary>
    /// Cancels any changes made in the current transaction.
    /// </summary>
    public void RollbackTrans()
    {
      ConnectionObject.RollbackTrans();
      // Mirrors CommitTrans: the level is decremented down to zero at the lowest, and
      // CheckDisconnect may then close the connection.
      if (FTransactionLevel > 0)
      {
        FTransactionLevel--;
      }
      CheckDisconnect();
    }

    /// <summary>
    /// References the actual ADO connection object.
    /// </summary>
    [Browsable(false)]
    public _Connection ConnectionObject
    {
      get
      {
        _Connection Result = FConnectionObject;
        return Result;
      }
      [param: In]
      set
      {
        SetConnectionObject(value);
      }
    }

    /// <summary>
    /// Returns the number of command objects created by the component.
    /// </summary>
    [Browsable(false)]
    public int CommandCount
    {
      get
      {
        int Result = GetCommandCount();
        return Result;
      }
    }

    [IndexerName("Commands")]
    [Browsable(false)]
    public TADOCommand this[int Index]
    {
      get
      {
        TADOCommand Result = GetCommand(Index);
        return Result;
      }
    }

    [SpecialName]
    public TCustomADODataSet get_DataSets(int Index)
    {
      TCustomADODataSet Result = GetADODataSet(Index);
      return Result;
    }

    /// <summary>
    /// Returns an ADO Errors collection object.
    /// </summary>
    [Browsable(false)]
    public Errors Errors
    {
      get
      {
        Errors Result = GetErrors();
        return Result;
      }
    }

    /// <summary>
    /// Checks if component has a transaction in progress.
    /// </summary>
    [Browsable(false)]
    public bool InTransaction
    {
      get
      {
        bool Result = GetInTransaction();
        return Result;
      }
    }

    /// <summary>
    /// Returns a Properties collection object representing the ADO Connection object's characteristics.
    /// </summary>
    [Browsable(false)]
    public Properties Properties
    {
      get
      {
        Properties Result = GetProperties();
        return Result;
      }
    }

    /// <summary>
    /// Returns the current state of an ADO Connection object.
    /// </summary>
    [Browsable(false)]
    public TObjectStates State
    {
      get
      {
        TObjectStates Result = GetState();
        return Result;
      }
    }

    /// <summary>
    /// Returns the ADO version number that is being used by the ADO Connection object.
    /// </summary>
    [Browsable(false)]
    public string Version
    {
      get
      {
        string Result = GetVersion();
        return Result;
      }
    }

    /// <summary>
    /// Sets or checks the behavior of the Connection object while in a transaction.
    /// </summary>
    [DefaultValue((short)0)]
    [Browsable(true)]
    public TXactAttributes Attributes
    {
      get
      {
        TXactAttributes Result = GetAttributes();
        return Result;
      }
      [param: In]
      set
      {
        SetAttributes(value);
      }
    }

    /// <summary>
    /// Gets or sets the command timeout in seconds for each command associated with the Connection during an action query.
    /// </summary>
    [DefaultValue(30)]
    [Browsable(true)]
    public int CommandTimeout
    {
      get
      {
        int Result = GetCommandTimeout();
        return Result;
      }
      [param: In]
      set
      {
        SetCommandTimeout(value);
      }
    }

    /// <summary>
    /// Sets or checks the state of the underlying TADOConnection Connection object.
    /// </summary>
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool Connected
    {
      get
      {
        bool Result = base.Connected;
        return Result;
      }
      set
      {
        base.Connected = value;
      }
    }

    /// <summary>
    /// The TADOConnection.ConnectionString property contains the connection to a data store. Before calling Open, set either ConnectionString property or the ConnectionObject property.
    /// </summary>
    [Browsable(true)]
    public string ConnectionString
    {
      get
      {
        string Result = GetConnectionString();
        return Result;
      }
      [param: In]
      set
      {
        SetConnectionString(value);
      }
    }

    /// <summary>
    /// Gets or sets the length of time in seconds before a call to TADOConnection.Open times out if the connection cannot be created.
    /// </summary>
    [DefaultValue(15)]
    [Browsable(true)]
    public int ConnectionTimeout
    {
      get
      {
        int Result = GetConnectionTimeout();
        return Result;
      }
      [param: In]
      set
      {
        SetConnectionTimeout(value);
      }
    }

    /// <summary>
    /// Specifies how the ADO connection object will be openned.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TConnectOption ConnectOptions
    {
      get
      {
        TConnectOption Result = FConnectOptions;
        return Result;
      }
      [param: In]
      set
      {
        SetConnectOptions(value);
      }
    }

    /// <summary>
    /// Gets or sets the location of the cursor service.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)1)]
    public TCursorLocation CursorLocation
    {
      get
      {
        TCursorLocation Result = GetCursorLocation();
        return Result;
      }
      [param: In]
      set
      {
        SetCursorLocation(value);
      }
    }

    [SpecialName]
    public string get_DefaultDatabase()
    {
      string Result = GetDefaultDatabase();
      return Result;
    }

    [SpecialName]
    public void set_DefaultDatabase([In] string Value)
    {
      SetDefaultDatabase(Value);
    }

    /// <summary>
    /// Determines whether the value specified by DefaultDatabase property must be saved with the component.
    /// </summary>
    public bool stored_DefaultDatabase()
    {
      bool Result = IsDefaultDatabaseStored();
      return Result;
    }

    /// <summary>
    /// Gets or sets the isolation level of the transaction.
    /// </summary>
    [DefaultValue((short)4)]
    [Browsable(true)]
    public TIsolationLevel IsolationLevel
    {
      get
      {
        TIsolationLevel Result = GetIsolationLevel();
        return Result;
      }
      [param: In]
      set
      {
        SetIsolationLevel(value);
      }
    }

    /// <summary>
    /// Specifies if the connection should be kept open after all data sets are closed.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool KeepConnection
    {
      get
      {
        bool Result = FKeepConnection;
        return Result;
      }
      [param: In]
      set
      {
        SetKeepConnection(value);
      }
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool LoginPrompt
    {
      get
      {
        bool Result = base.LoginPrompt;
        return Result;
      }
      set
      {
        base.LoginPrompt = value;
      }
    }

    /// <summary>
    /// Gets or sets the mode type of the database access rights: allow reading, allow reading and writing etc.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TConnectMode Mode
    {
      get
      {
        TConnectMode Result = GetMode();
        return Result;
      }
      [param: In]
      set
      {
        SetMode(value);
      }
    }

    [SpecialName]
    public string get_Provider()
    {
      string Result = GetProvider();
      return Result;
    }

    [SpecialName]
    public void set_Provider([In] string Value)
    {
      SetProvider(Value);
    }

    /// <summary>
    /// Specifies if the property value must be saved with the component.
    /// </summary>
    public bool stored_Provider()
    {
      bool Result = IsProviderStored();
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_AfterConnect()
    {
      TNotifyEvent Result = base.get_AfterConnect();
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterConnect(TNotifyEvent Value)
    {
      base.set_AfterConnect(Value);
    }

    /// <summary>
    /// Multicast registration is delegated to the base class's event. This differs from the
    /// single-handler events declared further down.
    /// </summary>
    public event TNotifyEvent AfterConnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterConnect += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterConnect -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_BeforeConnect()
    {
      TNotifyEvent Result = base.get_BeforeConnect();
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeConnect(TNotifyEvent Value)
    {
      base.set_BeforeConnect(Value);
    }

    public event TNotifyEvent BeforeConnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeConnect += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeConnect -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_AfterDisconnect()
    {
      TNotifyEvent Result = base.get_AfterDisconnect();
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterDisconnect(TNotifyEvent Value)
    {
      base.set_AfterDisconnect(Value);
    }

    public event TNotifyEvent AfterDisconnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.AfterDisconnect += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.AfterDisconnect -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TNotifyEvent get_BeforeDisconnect()
    {
      TNotifyEvent Result = base.get_BeforeDisconnect();
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeDisconnect(TNotifyEvent Value)
    {
      base.set_BeforeDisconnect(Value);
    }

    public event TNotifyEvent BeforeDisconnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.BeforeDisconnect += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.BeforeDisconnect -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDisconnectEvent get_OnDisconnect()
    {
      TDisconnectEvent Result = FOnDisconnect;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDisconnect(TDisconnectEvent Value)
    {
      FOnDisconnect = Value;
    }

    /// <summary>
    /// The field holds a single handler: add replaces whatever was assigned, and remove clears the
    /// field only when it is passed the exact delegate currently held. The same rules apply to each
    /// event below that is backed by a field.
    /// </summary>
    public event TDisconnectEvent OnDisconnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        // Goes through the synchronized setter; add and remove themselves also lock on this
        // instance.
        set_OnDisconnect(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnDisconnect() == value)
        {
          set_OnDisconnect(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TInfoMessageEvent get_OnInfoMessage()
    {
      TInfoMessageEvent Result = FOnInfoMessage;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnInfoMessage(TInfoMessageEvent Value)
    {
      FOnInfoMessage = Value;
    }

    /// <summary>
    /// Only one InfoMessage handler can be attached; a second add replaces the first.
    /// </summary>
    public event TInfoMessageEvent OnInfoMessage
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnInfoMessage(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnInfoMessage() == value)
        {
          set_OnInfoMessage(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBeginTransCompleteEvent get_OnBeginTransComplete()
    {
      TBeginTransCompleteEvent Result = FOnBeginTransComplete;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeginTransComplete(TBeginTransCompleteEvent Value)
    {
      FOnBeginTransComplete = Value;
    }

    /// <summary>
    /// Single handler as well; InfoMessage, BeginTransComplete and the other event methods read
    /// these fields directly, without locking.
    /// </summary>
    public event TBeginTransCompleteEvent OnBeginTransComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnBeginTransComplete(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnBeginTransComplete() == value)
        {
          set_OnBeginTransComplete(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TConnectErrorEvent get_OnCommitTransComplete()
    {
      TConnectErrorEvent Result = FOnCommitTransComplete;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCommitTransComplete(TConnectErrorEvent Value)
    {
      FOnCommitTransComplete = Value;
    }

    public event TConnectErrorEvent OnCommitTransComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnCommitTransComplete(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnCommitTransComplete() == value)
        {
          set_OnCommitTransComplete(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TConnectErrorEvent get_OnRollbackTransComplete()
    {
      TConnectErrorEvent Result = FOnRollbackTransComplete;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnRollbackTransComplete(TConnectErrorEvent Value)
    {
      FOnRollbackTransComplete = Value;
    }

    public event TConnectErrorEvent OnRollbackTransComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnRollbackTransComplete(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnRollbackTransComplete() == value)
        {
          set_OnRollbackTransComplete(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TConnectErrorEvent get_OnConnectComplete()
    {
      TConnectErrorEvent Result = FOnConnectComplete;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnConnectComplete(TConnectErrorEvent Value)
    {
      FOnConnectComplete = Value;
    }

    /// <summary>
    /// Called from ConnectComplete after every connection attempt; adding a new handler replaces
    /// the old one.
    /// </summary>
    public event TConnectErrorEvent OnConnectComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnConnectComplete(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnConnectComplete() == value)
        {
          set_OnConnectComplete(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TWillConnectEvent get_OnWillConnect()
    {
      TWillConnectEvent Result = FOnWillConnect;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnWillConnect(TWillConnectEvent Value)
    {
      FOnWillConnect = Value;
    }

    /// <summary>
    /// WillConnect calls this handler before the login prompt, so it can change the connection
    /// string and credentials that the prompt and Open then use.
    /// </summary>
    public event TWillConnectEvent OnWillConnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnWillConnect(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnWillConnect() == value)
        {
          set_OnWillConnect(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TExecuteCompleteEvent get_OnExecuteComplete()
    {
      TExecuteCompleteEvent Result = FOnExecuteComplete;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExecuteComplete(TExecuteCompleteEvent Value)
    {
      FOnExecuteComplete = Value;
    }

    public event TExecuteCompleteEvent OnExecuteComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnExecuteComplete(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnExecuteComplete() == value)
        {
          set_OnExecuteComplete(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TWillExecuteEvent get_OnWillExecute()
    {
      TWillExecuteEvent Result = FOnWillExecute;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnWillExecute(TWillExecuteEvent Value)
    {
      FOnWillExecute = Value;
    }

    /// <summary>
    /// The handler receives converted cursor, lock, command type and options values, and whatever
    /// it changes is mapped back to ADO values.
    /// </summary>
    public event TWillExecuteEvent OnWillExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnWillExecute(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (get_OnWillExecute() == value)
        {
          set_OnWillExecute(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TLoginEvent get_OnLogin()
    {
      TLoginEvent Result = base.get_OnLogin();
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnLogin(TLoginEvent Value)
    {
      base.set_OnLogin(Value);
    }

    /// <summary>
    /// OnLogin is multicast through the base class. WillConnect calls it with the final user name
    /// and password.
    /// </summary>
    public event TLoginEvent OnLogin
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnLogin += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnLogin -= value;
      }
    }

    /// <summary>
    /// A new connection point is looked up on every call from whatever ConnectionObject currently
    /// holds. The cast throws if the object does not implement IConnectionPointContainer.
    /// </summary>
    protected internal IConnectionPoint ConnectionPoint()
    {
      IConnectionPoint Result;
      // The event interface ID passed to FindConnectionPoint; the connection point it names
      // delivers the calls that arrive through ConnectionEventsVt.
      Guid vEventsID = new Guid("{00000400-0000-0010-8000-00AA006D2EA4}");
      IConnectionPointContainer vContainer = (IConnectionPointContainer)ConnectionObject;
      vContainer.FindConnectionPoint(vEventsID, out Result);
      return Result;
    }

    /// <summary>
    /// Every event method below follows the same pattern when its handler is set: map adStatus to
    /// TEventStatus, let the handler change it, and map it back. With no handler, adStatus is left
    /// untouched.
    /// </summary>
    protected internal void InfoMessage([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      if (FOnInfoMessage != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnInfoMessage(this, pError, ref vEventStatus);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
    }

    /// <summary>
    /// The explicit interface implementations only forward to the protected methods, so the COM
    /// sink and subclasses share one code path.
    /// </summary>
    void ConnectionEventsVt.InfoMessage(Error pError,ref uint adStatus,_Connection pConnection)
    {
      this.InfoMessage(pError, ref adStatus, pConnection);
    }

    protected internal void BeginTransComplete(int TransactionLevel, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      if (FOnBeginTransComplete != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnBeginTransComplete(this, TransactionLevel, pError, ref vEventStatus);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
    }

    void ConnectionEventsVt.BeginTransComplete(int TransactionLevel,Error pError,ref uint adStatus,_Connection pConnection)
    {
      this.BeginTransComplete(TransactionLevel, pError, ref adStatus, pConnection);
    }

    protected internal void CommitTransComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      if (FOnCommitTransComplete != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnCommitTransComplete(this, pError, ref vEventStatus);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
    }

    void ConnectionEventsVt.CommitTransComplete(Error pError,ref uint adStatus,_Connection pConnection)
    {
      this.CommitTransComplete(pError, ref adStatus, pConnection);
    }

    protected internal void RollbackTransComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      if (FOnRollbackTransComplete != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnRollbackTransComplete(this, pError, ref vEventStatus);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
    }

    void ConnectionEventsVt.RollbackTransComplete(Error pError,ref uint adStatus,_Connection pConnection)
    {
      this.RollbackTransComplete(pError, ref adStatus, pConnection);
    }

    /// <summary>
    /// Translates every ADO argument before calling the handler and every result afterwards. The
    /// new Options value is the command type's ADO value plus the execute option bits, so the
    /// handler's choice of command type and options both reach ADO.
    /// </summary>
    protected internal void WillExecute(ref string Source, [TOleEnum] ref uint CursorType, [TOleEnum] ref uint LockType, ref int Options, [TOleEnum] ref uint adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection)
    {
      if (FOnWillExecute != null)
      {
        TCursorType vCursorType = (TCursorType)ADODB.OleEnumToOrd(ADODB.CursorTypeValues, CursorType);
        TADOLockType vLockType = (TADOLockType)ADODB.OleEnumToOrd(ADODB.LockTypeValues, LockType);
        // The command type comes from the first table entry whose bits appear in Options, or
        // cmdText when none match.
        TCommandType vCommandType = GetCommandType(ref Options);
        TExecuteOptions vExecuteOptions = ADODB.OrdToExecuteOptions(Options);
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnWillExecute(this, ref Source, ref vCursorType, ref vLockType, ref vCommandType, ref vExecuteOptions, ref vEventStatus, pCommand, pRecordset);
        CursorType = ADODB.CursorTypeValues[(byte)vCursorType];
        LockType = ADODB.LockTypeValues[(byte)vLockType];
        Options = (int)ADODB.CommandTypeValues[(byte)vCommandType] + ADODB.ExecuteOptionsToOrd(vExecuteOptions);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
    }

    void ConnectionEventsVt.WillExecute(ref string Source,ref uint CursorType,ref uint LockType,ref int Options,ref uint adStatus,_Command pCommand,_Recordset pRecordset,_Connection pConnection)
    {
      this.WillExecute(ref Source, ref CursorType, ref LockType, ref Options, ref adStatus, pCommand, pRecordset, pConnection);
    }

    /// <summary>
    /// The error and recordset are copied into a struct before the handler runs. The handler gets
    /// them by value and cannot replace them, so CompleteAsyncOpen sees what ADO sent.
    /// </summary>
    protected internal void ExecuteComplete(int RecordsAffected, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection)
    {
      ErrorRecordset vEventParams;
      vEventParams.pRecordset = pRecordset;
      vEventParams.pError = pError;
      if (FOnExecuteComplete != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnExecuteComplete(this, RecordsAffected, vEventParams.pError, ref vEventStatus, pCommand, vEventParams.pRecordset);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
      // Runs whether or not OnExecuteComplete is assigned, and after it, so asynchronous dataset
      // opens finish even without a handler.
      CompleteAsyncOpen(this, ref vEventParams);
    }

    void ConnectionEventsVt.ExecuteComplete(int RecordsAffected,Error pError,ref uint adStatus,_Command pCommand,_Recordset pRecordset,_Connection pConnection)
    {
      this.ExecuteComplete(RecordsAffected, pError, ref adStatus, pCommand, pRecordset, pConnection);
    }

    /// <summary>
    /// Runs in three steps. The OnWillConnect handler may change the connection string,
    /// credentials, options and status. If LoginPrompt is set and a dialog procedure exists, the
    /// user is asked for credentials. Last, OnLogin receives the user ID and password as they
    /// stand.
    /// </summary>
    protected internal void WillConnect(ref string ConnectionString, ref string UserID, ref string Password, ref int Options, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      // vPassword starts as null, so the dialog opens with no password filled in, whatever the
      // Password argument holds.
      string vPassword = default, vUsername;
      if (FOnWillConnect != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        TConnectOption vConnectOption = (TConnectOption)ADODB.OleEnumToOrd(ADODB.ConnectOptionValues, (uint)Options);
        FOnWillConnect(this, ref ConnectionString, ref UserID, ref Password, ref vConnectOption, ref vEventStatus);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
        Options = (int)ADODB.ConnectOptionValues[(byte)vConnectOption];
      }
      if (LoginPrompt)
      {
        // The dialog is pre-filled with the user ID ADO passed in, or failing that with the one
        // parsed from the connection string or its file.
        if (!string.IsNullOrEmpty(UserID))
        {
          vUsername = UserID;
        }
        else
        {
          vUsername = GetConnectionStringUserID(ConnectionString);
        }
        if (Db.LoginDialogExProc != null)
        {
          if (Db.LoginDialogExProc(Name, ref vUsername, ref vPassword, false))
          {
            UserID = vUsername;
            Password = vPassword;
          }
          else
          {
            // When the dialog returns false, adStatus is set to 4 and the credentials are left as
            // they were.
            adStatus = 4;
          }
        }
      }
      // OnLogin is called even after the dialog was declined, using the credentials the handler
      // and dialog left.
      if (get_OnLogin() != null)
      {
        get_OnLogin()(this, UserID, Password);
      }
    }

    void ConnectionEventsVt.WillConnect(ref string ConnectionString,ref string UserID,ref string Password,ref int Options,ref uint adStatus,_Connection pConnection)
    {
      this.WillConnect(ref ConnectionString, ref UserID, ref Password, ref Options, ref adStatus, pConnection);
    }

    protected internal void ConnectComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      if (FOnConnectComplete != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnConnectComplete(this, pError, ref vEventStatus);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
    }

    void ConnectionEventsVt.ConnectComplete(Error pError,ref uint adStatus,_Connection pConnection)
    {
      this.ConnectComplete(pError, ref adStatus, pConnection);
    }

    /// <summary>
    /// After the handler runs, each dataset whose RecordsetState includes stClosed is closed, so
    /// the dataset's state matches its closed recordset.
    /// </summary>
    protected internal void Disconnect([TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TCustomADODataSet vDataSet;
      int I;
      if (FOnDisconnect != null)
      {
        TEventStatus vEventStatus = (TEventStatus)ADODB.OleEnumToOrd(ADODB.EventStatusValues, adStatus);
        FOnDisconnect(this, ref vEventStatus);
        adStatus = ADODB.EventStatusValues[(byte)vEventStatus];
      }
      for (I = 0; I < DataSetCount; I++)
      {
        vDataSet = get_DataSets(I);
        if ((vDataSet.RecordsetState & TObjectStates.stClosed) != 0)
        {
          vDataSet.Close();
        }
      }
    }

    void ConnectionEventsVt.Disconnect(ref uint adStatus,_Connection pConnection)
    {
      this.Disconnect(ref adStatus, pConnection);
    }

    /// <summary>
    /// Opens on demand. WaitForConnectComplete makes the caller block until an asynchronous connect
    /// is done, so the following COM call sees an open connection.
    /// </summary>
    protected internal void CheckActive()
    {
      if (!Connected)
      {
        Open();
        WaitForConnectComplete();
      }
    }

    /// <summary>
    /// Closes an open connection only when KeepConnection is off, no transaction is counted, and
    /// the component is not loading. Any dataset whose state is not dsInactive keeps the connection
    /// open, and the method returns without closing.
    /// </summary>
    protected internal virtual void CheckDisconnect()
    {
      int I;
      if (Connected && !KeepConnection && !InTransaction && ((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0)
      {
        for (I = 0; I < DataSetCount; I++)
        {
          if (get_DataSets(I).State != TDataSetState.dsInactive)
          {
            return;
          }
        }
        Close();
      }
    }

    /// <summary>
    /// Applies only at design time: an open connection is closed so that a property needing an
    /// inactive connection can change.
    /// </summary>
    protected internal void CheckInactive()
    {
      if (Connected && ((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0)
      {
        Close();
      }
    }

    /// <summary>
    /// Opens with the connection string held by the COM object, the credentials Open(UserID,
    /// Password) stored temporarily (otherwise whatever the fields hold), and the mapped
    /// ConnectOptions. A cached default database is applied once the connection is open.
    /// </summary>
    protected internal override void DoConnect()
    {
      ConnectionObject.Open(ConnectionObject.ConnectionString, FUserID, FPassword, (int)ADODB.ConnectOptionValues[(byte)FConnectOptions]);
      if (!string.IsNullOrEmpty(FDefaultDatabase))
      {
        ConnectionObject.DefaultDatabase = FDefaultDatabase;
      }
    }

    protected internal override void DoDisconnect()
    {
      if (ConnectionObject != null)
      {
        // Each RollbackTrans lowers FTransactionLevel by one, so this loop undoes every nested
        // level the component counted before the object closes.
        while (InTransaction)
        {
          RollbackTrans();
        }
        ConnectionObject.Close();
      }
    }

    /// <summary>
    /// Waits for any pending connect first, so the state read afterwards is final. A missing COM
    /// object counts as disconnected; otherwise the low bit of State decides.
    /// </summary>
    protected internal override bool GetConnected()
    {
      WaitForConnectComplete();
      bool Result = ConnectionObject != null && (1 & ConnectionObject.State) != 0;
      return Result;
    }

    protected internal Errors GetErrors()
    {
      Errors Result = ConnectionObject.Errors;
      return Result;
    }

    /// <summary>
    /// An exception from base loading goes to ApplicationHandleException and is cleared instead of
    /// propagating, so loading the component does not stop because of it.
    /// </summary>
    protected internal override void Loaded()
    {
      try
      {
        base.Loaded();
      }
      catch (Exception E)
      {
        object E_ = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        Elrevia.Delphi.Units.System.CurrentException = E_;
        ADODB.ApplicationHandleException(this);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
    }

    /// <summary>
    /// Every client is registered with the base class. Commands are also added to FCommands unless
    /// a TCustomADODataSet owns them, since those commands are handled through their dataset.
    /// </summary>
    protected internal override void RegisterClient([In] object Client, [DefaultParameterValue(null)] TConnectChangeEvent Event)
    {
      base.RegisterClient(Client, Event);
      if (Client is TADOCommand)
      {
        if (!((TComponentHelper.get_Owner((Client as TADOCommand)) is TCustomADODataSet)))
        {
          FCommands.Add(Client);
        }
      }
    }

    /// <summary>
    /// Mirrors RegisterClient with the same owner test, so a command leaves FCommands only if it
    /// was added there. ClearRefs relies on this removal to end its loop.
    /// </summary>
    protected internal override void UnRegisterClient([In] object Client)
    {
      base.UnRegisterClient(Client);
      if (Client is TADOCommand)
      {
        if (!((TComponentHelper.get_Owner((Client as TADOCommand)) is TCustomADODataSet)))
        {
          FCommands.Remove(Client);
        }
      }
    }

    /// <summary>
    /// Keeps pumping application messages while State reports 2, blocking the caller in a busy loop
    /// until the state changes. If the state never changes, the call never returns.
    /// </summary>
    protected internal virtual void WaitForConnectComplete()
    {
      if (ConnectionObject != null)
      {
        while (ConnectionObject.State == 2)
        {
          Db.DBApplication.ProcessMessages();
        }
      }
    }
  }
}
