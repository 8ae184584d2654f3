/*
 * Supplies the ODBC-specific services the data access layer uses around a dataset: listing data
 * source names, finding key fields, counting records, building lock and insert SQL, running
 * scripts, loading and dumping. Each service class overrides a few hooks and defers the rest to
 * its base class. Every class except the SQL generator has a nested factory whose static Instance
 * links to the base factory through FClassParent. TCustomODBCDataSetService creates the updater
 * and generator defined here. GetRecCount borrows the updater's update query to run its count
 * statement.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;

using Devart.Dac;
using Devart.ODBCDac.Units;
using Devart.ODBCDac;

namespace Devart.ODBCDac
{
  [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
  public class TODBCServerEnumerator : TCRServerEnumerator
  {
    /// <summary>
    /// Collects data source names only, because the description buffer is passed as IntPtr.Zero
    /// with length 0. The environment is set up on demand first, since SQLDataSources is called
    /// with ODBCCli.SQLHEnv.
    /// </summary>
    public override void GetServerList(TStrings List)
    {
      // Clearing first means each call replaces, rather than adds to, any earlier contents.
      List.Clear();

      TODBCCli ODBCCli = ODBCCallUni.GetODBCCli();

      if (!ODBCCli.IsInited())
        ODBCCli.InitEnvironment();

      // One unmanaged buffer is reused for every name and freed in the finally block, even if a
      // call throws.
      IntPtr szDSN = Marshal.AllocHGlobal(512);
      short Res;
      short DSNLength = 0;
      short DescriptionLength = 0;
      try
      {
        // The first call passes direction 2 and later calls pass 1. The loop ends when a call
        // returns 100, so with no data sources List stays empty.
        Res = ODBCCli.SQLDataSources(ODBCCli.SQLHEnv, 2, szDSN, 256, ref DSNLength, IntPtr.Zero, 0, ref DescriptionLength);

        while (Res != 100)
        {
          // Each name is copied into a managed string before the next call overwrites the buffer.
          string DSN = ODBCCallUni.PtrToXString(szDSN);
          List.Add(DSN);

          Res = ODBCCli.SQLDataSources(ODBCCli.SQLHEnv, 1, szDSN, 256, ref DSNLength, IntPtr.Zero, 0, ref DescriptionLength);
        }

      }
      finally
      {
        Marshal.FreeHGlobal(szDSN);
      }
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
    {
      public static new ODBCServerEnumeratorFactory Instance;
      public ODBCServerEnumeratorFactory()
      {
        FInstanceTypeHandle = typeof(TODBCServerEnumerator).TypeHandle;
        FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
      }
      static ODBCServerEnumeratorFactory()
      {
        Instance = new ODBCServerEnumeratorFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCServerEnumerator).TypeHandle);
      }
    }
  }

  [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
  public class TCustomODBCDataSetService : TDADataSetService
  {
    public TCustomODBCDataSetService(TMemDataSet AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Replaces the base updater and generator with the ODBC versions below, so their query
    /// options, lock SQL and insert SQL apply to this service.
    /// </summary>
    protected internal override void CreateDataSetUpdater()
    {
      SetDataSetUpdater(new TCustomODBCDataSetUpdater(this));
    }

    protected internal override void CreateSQLGenerator()
    {
      SetSQLGenerator(new TCustomODBCSQLGenerator(this));
    }

    /// <summary>
    /// Walks the record set from its start and returns true on the first row whose field FieldNo
    /// matches Value. With icMixed the match ignores case through _SameText; otherwise
    /// StringCompare must return 0. When Eof is reached it returns false and leaves the record set
    /// at its end.
    /// </summary>
    private static bool LocateValue([System.Runtime.InteropServices.In] ref RecordIdentState State, int FieldNo, string Value)
    {
      object Buffer = null;
      State.RecordSet.SetToBegin();
      while (true)
      {
        State.RecordSet.GetNextRecord(State.RecBuf);
        if (State.RecordSet.Eof)
          break;
        State.RecordSet.GetFieldAsVariant((ushort) FieldNo, State.RecBuf, ref Buffer);
        if ((State.IdentCase == Devart.Dac.TIdentCase.icMixed && Devart.Dac.Units.CRFunctions._SameText(Devart.Dac.Units.CRFunctions._VarToStr(Buffer), Value)) || (State.IdentCase != Devart.Dac.TIdentCase.icMixed && Elrevia.Delphi.Units.System.StringCompare(Devart.Dac.Units.CRFunctions._VarToStr(Buffer), Value) == 0))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Returns false here, so GetDBKeyList takes the base lookup; a subclass can return true to
    /// switch to the special-columns query.
    /// </summary>
    protected internal virtual bool KeysFromSpecialColumns()
    {
      bool result = false;
      return result;
    }

    /// <summary>
    /// IndexName is never passed on, because the base call always gets an empty string. The
    /// special-columns path joins values with semicolons: rows giving ID and CODE produce
    /// "ID;CODE". With no rows the result stays null.
    /// </summary>
    public override string GetDBKeyList(string TableName, [DefaultParameterValue("")] string IndexName)
    {
      string result = null;
      if (!KeysFromSpecialColumns())
        result = base.GetDBKeyList(TableName, "");
      else
      {
        // BeginConnection is paired with EndConnection in the outer finally, so the connection is
        // released even when the metadata query throws.
        BeginConnection();
        try
        {
          TODBCConnection tODBCConnection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as TODBCConnection;
          Devart.Dac.TSQLInfo sQLInfo = GetICommand().SQLInfo;

          Devart.Dac.TExtTableInfo extTableInfo = default(Devart.Dac.TExtTableInfo);
          // The table name is split into catalog, schema and table, and each part is normalized.
          // An empty schema or catalog is replaced by the connection's cached value.
          sQLInfo.SplitObjectName(TableName, ref extTableInfo);
          extTableInfo.Table = sQLInfo.NormalizeName(extTableInfo.Table, false, true);
          extTableInfo.Schema = sQLInfo.NormalizeName(extTableInfo.Schema, false, true);

          if (Elrevia.Delphi.Units.System.StringCompare(extTableInfo.Schema, "") == 0)
            extTableInfo.Schema = tODBCConnection.GetCachedSchema();

          extTableInfo.Catalog = sQLInfo.NormalizeName(extTableInfo.Catalog, false, true);
          if (Elrevia.Delphi.Units.System.StringCompare(extTableInfo.Catalog, "") == 0)
            extTableInfo.Catalog = tODBCConnection.GetCachedCatalog();

          TODBCMetaDataRecordSet tODBCMetaDataRecordSet = new TODBCMetaDataRecordSet();
          try
          {
            tODBCMetaDataRecordSet.SetConnection(tODBCConnection);
            TODBCMetaDataCommand tODBCMetaDataCommand = tODBCMetaDataRecordSet.GetCommand() as TODBCMetaDataCommand;
            // The kind and MetaDataArgs are set before Open. The three Param values 1, 2 and 1 are
            // passed as given.
            tODBCMetaDataCommand.MetaDataKind = TODBCMetaDataKind.mkSpecialColumns;
            TMetaDataArgs metaDataArgs = tODBCMetaDataCommand.MetaDataArgs;
            metaDataArgs.CatalogName = extTableInfo.Catalog;
            metaDataArgs.SchemaName = extTableInfo.Schema;
            metaDataArgs.ObjectName = extTableInfo.Table;
            metaDataArgs.Param1 = 1;
            metaDataArgs.Param2 = 2;
            metaDataArgs.Param3 = 1;
            tODBCMetaDataRecordSet.Open();
            IntPtr Rec = IntPtr.Zero;
            // The record buffer is allocated after Open and freed in the inner finally. Close runs
            // only on normal exit, while Free in the next finally runs either way.
            tODBCMetaDataRecordSet.AllocRecBuf(ref Rec);
            try
            {
              while (true)
              {
                tODBCMetaDataRecordSet.GetNextRecord(Rec);
                if (tODBCMetaDataRecordSet.Eof)
                  break;
                if (Elrevia.Delphi.Units.System.StringCompare(result, "") != 0)
                  result += ";";
                object Buffer = null;
                // Field 2 of each row supplies the text appended to the key list.
                tODBCMetaDataRecordSet.GetFieldAsVariant(2, Rec, ref Buffer);
                result += Devart.Dac.Units.CRFunctions._VarToStr(Buffer);
              }
            }
            finally
            {
              tODBCMetaDataRecordSet.FreeRecBuf(Rec);
            }
            tODBCMetaDataRecordSet.Close();
          }
          finally
          {
            tODBCMetaDataRecordSet.Free();
          }
        }
        finally
        {
          EndConnection();
        }
      }
      return result;
    }

    /// <summary>
    /// The result is false only when the base check fails and the dataset is either ReadOnly or has
    /// no modifiable field. A writable dataset with one modifiable field gives true even if the
    /// base check fails.
    /// </summary>
    protected internal override bool DetectCanModify()
    {
      int num;
      if (!base.DetectCanModify() && (FDataSet.ReadOnly || !FIsAnyFieldCanBeModified))
        num = 0;
      else
        num = 1;
      bool result = num != 0;
      return result;
    }

    protected internal override bool ExtFieldsInfoIsInternal()
    {
      bool result = false;
            return result;
    }

    /// <summary>
    /// Returns a new, unopened metadata record set bound to the dataset's connection; the caller
    /// owns it and must free it.
    /// </summary>
    protected internal virtual Devart.Dac.TCRRecordSet GetMetaDataRecordSet()
    {
      Devart.Dac.TCRRecordSet tCRRecordSet = new TODBCMetaDataRecordSet();
      tCRRecordSet.SetConnection(TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()));
      return tCRRecordSet;
    }

    /// <summary>
    /// Returns true and leaves PSKeyFields unchanged.
    /// </summary>
    protected internal override bool PreventPSKeyFields(ref string PSKeyFields)
    {
      bool result = true;
      return result;
    }

    /// <summary>
    /// Counts rows by running the dataset's final SQL as a derived table under count(*).
    /// </summary>
    protected internal override int GetRecCount()
    {
      Devart.Dac.TCustomDADataSet tODBCCommand;
      Devart.Dac.TCustomDASQLMonitor.MonitorFactory monitorClass;
      int result = 0;
      string FinalSQL = FDataSet.FinalSQL;
      // The order list is set to empty using the ODBC parser, then the query is wrapped; for
      // example, SELECT a FROM x becomes SELECT count(*) FROM ( SELECT a FROM x ) t, with line
      // breaks around the inner text.
      FinalSQL = Devart.Dac.Units.DBAccess._SetOrderBy(FinalSQL, "", TODBCParser.ODBCParserFactory.Instance);
      FinalSQL = "SELECT count(*) FROM (\r\n" + FinalSQL + "\r\n" + ") t";
      (FUpdater as TCustomODBCDataSetUpdater).CheckUpdateQuery(Devart.Dac.TStatementType.stCustom);
      tODBCCommand = FUpdater.UpdateQuery as Devart.Dac.TCustomDADataSet;
      tODBCCommand.SQL.Text = FinalSQL;
      tODBCCommand.Params.Assign(FDataSet.Params);
      monitorClass = TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as Devart.Dac.TCustomDASQLMonitor.MonitorFactory;
      uint TraceFlag = 0;
      // The monitor is called before and after Open with the same TraceFlag. It runs only when a
      // monitor class is present or Debug is on.
      if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(monitorClass) || FDataSet.Debug)
        Devart.Dac.TCustomDASQLMonitor.SQLExecute(monitorClass, FDataSet, FinalSQL, tODBCCommand.Params, "Get RecordCount", ref TraceFlag, true);
      tODBCCommand.Open();
      // An empty result leaves the count at 0; otherwise the first field is read as an integer.
      if (!tODBCCommand.Eof)
        result = tODBCCommand.Fields[0].AsInteger;
      if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(monitorClass) || FDataSet.Debug)
        Devart.Dac.TCustomDASQLMonitor.SQLExecute(monitorClass, FDataSet, FinalSQL, tODBCCommand.Params, "Get RecordCount", ref TraceFlag, false);
      return result;
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class CustomODBCDataSetServiceFactory : TDADataSetService.DADataSetServiceFactory
    {
      public static new CustomODBCDataSetServiceFactory Instance;
      public CustomODBCDataSetServiceFactory()
      {
        FInstanceTypeHandle = typeof(TCustomODBCDataSetService).TypeHandle;
        FClassParent = TDADataSetService.DADataSetServiceFactory.Instance;
      }
      static CustomODBCDataSetServiceFactory()
      {
        Instance = new CustomODBCDataSetServiceFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDataSetService).TypeHandle);
      }
      public override object CreateInstance(Devart.Dac.TMemDataSet AOwner) { return new TCustomODBCDataSetService(AOwner); }
    }
  }

  [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
  public class TCustomODBCDataSetUpdater : TDADataSetUpdater
  {
    public TCustomODBCDataSetUpdater(TDataSetService AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Adds nothing to the base check; GetRecCount casts FUpdater to this type to call it.
    /// </summary>
    protected internal override void CheckUpdateQuery([System.Runtime.InteropServices.In] TStatementType StatementType)
    {
      base.CheckUpdateQuery(StatementType);
    }

    /// <summary>
    /// Copies one numbered property from the source record set to the destination through a variant
    /// value.
    /// </summary>
    private static void CopyProp([System.Runtime.InteropServices.In] ref RecordSetCopyPair Pair, int Prop)
    {
      object Value = null;
      Pair.SourceRecordSet.GetProp(Prop, ref Value);
      Pair.DestRecordSet.SetProp(Prop, Value);
    }

    /// <summary>
    /// CheckIRecordSet runs before the dataset's record set is read. Property 1003 is then copied
    /// to the update query's record set, and property 51 is set to false there, the same setting
    /// CreateQuery applies in the dump processor.
    /// </summary>
    protected internal override void SetUpdateQueryOptions([System.Runtime.InteropServices.In] TStatementType StatementType)
    {
      CheckIRecordSet();
      RecordSetCopyPair Pair;
      Pair.SourceRecordSet = GetIRecordSet();
      Pair.DestRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet) FUpdateQuery);
      CopyProp(ref Pair, 1003);
      Devart.Dac.TCRRecordSet destRecordSet = Pair.DestRecordSet;
      destRecordSet.SetProp(51, false);
    }

    /// <summary>
    /// This and the next two hooks return false, reporting savepoints, refresh by lock and batch
    /// updates as unavailable for this updater.
    /// </summary>
    protected internal override bool SavepointAllowed()
    {
      bool result = false;
      return result;
    }

    protected internal override bool CanRefreshByLock()
    {
      bool result = false;
      return result;
    }

    protected internal override bool BatchUpdate()
    {
      bool result = false;
      return result;
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class CustomODBCDataSetUpdaterFactory : TDADataSetUpdater.DADataSetUpdaterFactory
    {
      public static new CustomODBCDataSetUpdaterFactory Instance;
      public CustomODBCDataSetUpdaterFactory()
      {
        FInstanceTypeHandle = typeof(TCustomODBCDataSetUpdater).TypeHandle;
        FClassParent = TDADataSetUpdater.DADataSetUpdaterFactory.Instance;
      }
      static CustomODBCDataSetUpdaterFactory()
      {
        Instance = new CustomODBCDataSetUpdaterFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDataSetUpdater).TypeHandle);
      }
      public override object CreateInstance(Devart.Dac.TDataSetService AOwner) { return new TCustomODBCDataSetUpdater(AOwner); }
    }
  }

  [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
  public class TCustomODBCSQLGenerator : TDASQLGenerator
  {
    public TCustomODBCSQLGenerator(TDADataSetService AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Builds a lock as an UPDATE that sets the first data field to a parameter for that field. For
    /// table T and first field F, the text reads UPDATE T, then SET F = param, then WHERE followed
    /// by the conditions, each part on its own line. The parts go into separate header, field,
    /// middle and condition builders.
    /// </summary>
    protected internal override void GenerateLockSQL([System.Runtime.InteropServices.In] TKeyAndDataFields KeyAndDataFields, [System.Runtime.InteropServices.In] [DefaultParameterValue(-1)] int Index)
    {
      KeyDataFieldsHolder Holder;
      Holder.KeyAndDataFields = KeyAndDataFields;
      TCRFieldDesc[] dataFieldDescs = Holder.KeyAndDataFields.DataFieldDescs;
      // A lock needs at least one data field. With zero, no statement is produced.
      if ((dataFieldDescs != null ? dataFieldDescs.Length : 0) - 1 >= 0)
      {
        FHeaderSB.Append("UPDATE ");
        FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.Options.QuoteNames, false));
        FHeaderSB.Append("\r\nSET\r\n  ");
        // Only the first data field is written; the others matter only through the WHERE
        // conditions.
        TCRFieldDesc tCRFieldDesc = Holder.KeyAndDataFields.DataFieldDescs[0];
        FFldSB.Append(tCRFieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
        FFldSB.Append(" = ");
        AddParam(FFldSB, tCRFieldDesc, TStatementType.stLock, Elrevia.Vcl.TParamType.ptUnknown, Index, false);
        FMiddleSB.Append("\r\nWHERE\r\n  ");
        GenerateLockConditions(ref Holder, this);
      }
    }

    /// <summary>
    /// When only modified fields are asked for and none have changed, the first pass leaves FFldSB
    /// empty. The builders are then cleared and the insert is built again with every field, so the
    /// statement still lists columns.
    /// </summary>
    protected internal override void GenerateInsertSQL([System.Runtime.InteropServices.In] TKeyAndDataFields KeyAndDataFields, [System.Runtime.InteropServices.In] bool ModifiedFieldsOnly, [System.Runtime.InteropServices.In] [DefaultParameterValue(-1)] int Index)
    {
      base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
      if (FFldSB.Length == 0)
      {
        Clear();
        base.GenerateInsertSQL(KeyAndDataFields, false, Index);
      }
    }

    /// <summary>
    /// The condition list starts from the key fields when component state flag 16 is set, otherwise
    /// from the data fields, and then gains each read-only key field. For example, data fields A
    /// and B with keys K1 (read-only) and K2, flag clear, give conditions on A, B and K1.
    /// </summary>
    private static void GenerateLockConditions([System.Runtime.InteropServices.In] ref KeyDataFieldsHolder Holder, [System.Runtime.InteropServices.In] TCustomODBCSQLGenerator Self)
    {
      TKeyAndDataFields keyAndDataFields = default(TKeyAndDataFields);
      if (((int) Elrevia.Vcl.TComponentHelper.get_ComponentState(Self.FDataSet) & 16) != 0)
        keyAndDataFields.DataFieldDescs = Holder.KeyAndDataFields.KeyFieldDescs;
      else
        keyAndDataFields.DataFieldDescs = Holder.KeyAndDataFields.DataFieldDescs;
      TCRFieldDesc[] keyFieldDescs = Holder.KeyAndDataFields.KeyFieldDescs;
      int keyFieldCount = keyFieldDescs != null ? keyFieldDescs.Length : 0;
      for (int index = 0; index < keyFieldCount; index++)
      {
        if (Holder.KeyAndDataFields.KeyFieldDescs[index].ReadOnly)
        {
          // The array grows by one for each read-only key, copying earlier entries; a null list
          // counts as length 0.
          TCRFieldDesc[] oldDescs = keyAndDataFields.DataFieldDescs;
          int length = (oldDescs != null ? oldDescs.Length : 0) + 1;
          TCRFieldDesc[] newDescs = new TCRFieldDesc[length];
          if (oldDescs != null)
            Array.Copy(oldDescs, newDescs, length - 1);
          newDescs[length - 1] = Holder.KeyAndDataFields.KeyFieldDescs[index];
          keyAndDataFields.DataFieldDescs = newDescs;
        }
      }
      // The key list is passed empty, so only the list built above carries fields.
      keyAndDataFields.KeyFieldDescs = new TCRFieldDesc[0];
      Self.GenerateConditions(Self.FCondSB, TStatementType.stUpdate, false, keyAndDataFields, -1);
    }
  }

  [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
  public class TODBCScriptProcessor : TDAScriptProcessor
  {
    public TODBCScriptProcessor(TDAScript Owner) : base(Owner)
    {
    }

    /// <summary>
    /// Scripts are parsed with the same ODBC parser class that GetRecCount uses for its order
    /// change.
    /// </summary>
    protected internal override TSQLParser.SqlParserClass GetParserClass()
    {
      TSQLParser.SqlParserClass result = TODBCParser.ODBCParserFactory.Instance;
      return result;
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCScriptProcessorFactory : TDAScriptProcessor.ScriptProcessorFactory
    {
      public static new ODBCScriptProcessorFactory Instance;
      public ODBCScriptProcessorFactory()
      {
        FInstanceTypeHandle = typeof(TODBCScriptProcessor).TypeHandle;
        FClassParent = TDAScriptProcessor.ScriptProcessorFactory.Instance;
      }
      static ODBCScriptProcessorFactory()
      {
        Instance = new ODBCScriptProcessorFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCScriptProcessor).TypeHandle);
      }
      public override object CreateInstance(Devart.Dac.TDAScript Owner) { return new TODBCScriptProcessor(Owner); }
    }
  }

  [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
  public class TODBCLoader : TCRSimpleLoader
  {
    public TODBCLoader()
    {
    }

    /// <summary>
    /// Disposed_ stops base.Dispose from running again on a repeated Dispose call.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Both property calls pass straight to the base loader and return its result.
    /// </summary>
    public override bool SetProp(int Prop, [Elrevia.Vcl.Variant] object Value)
    {
      bool result = base.SetProp(Prop, Value);
      return result;
    }

    public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
    {
      bool result = base.GetProp(Prop, ref Value);
      return result;
    }

    protected internal override void CreateCommand()
    {
      FCommand = new TODBCCommand();
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCLoaderFactory : TCRSimpleLoader.SimpleLoaderFactory
    {
      public static new ODBCLoaderFactory Instance;
      public ODBCLoaderFactory()
      {
        FInstanceTypeHandle = typeof(TODBCLoader).TypeHandle;
        FClassParent = TCRSimpleLoader.SimpleLoaderFactory.Instance;
      }
      static ODBCLoaderFactory()
      {
        Instance = new ODBCLoaderFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCLoader).TypeHandle);
      }
      public override object CreateInstance() { return new TODBCLoader(); }
    }
  }

  [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
  public class TCustomODBCDumpProcessor : TDADumpProcessor
  {
    public TCustomODBCDumpProcessor(TDADump Owner) : base(Owner)
    {
    }

    /// <summary>
    /// Creates the query through the connection, then makes it read-only and unidirectional.
    /// CheckConnection runs before the record set is fetched and property 51 is set to false on it.
    /// </summary>
    protected internal override TCustomDADataSet CreateQuery()
    {
      TCustomDADataSet tCustomDataSet = GetConnection().CreateDataSet();
      tCustomDataSet.ReadOnly = true;
      tCustomDataSet.UniDirectional = true;
      TDBAccessUtils.CheckConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, tCustomDataSet);
      TCRRecordSet tCRRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, tCustomDataSet);
      tCRRecordSet.SetProp(51, false);
      return tCustomDataSet;
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class CustomODBCDumpProcessorFactory : TDADumpProcessor.DumpProcessorFactory
    {
      /// <summary>
      /// Unlike the other factories here, this one has no CreateInstance override.
      /// </summary>
      public static new CustomODBCDumpProcessorFactory Instance;
      public CustomODBCDumpProcessorFactory()
      {
        FInstanceTypeHandle = typeof(TCustomODBCDumpProcessor).TypeHandle;
        FClassParent = TDADumpProcessor.DumpProcessorFactory.Instance;
      }
      static CustomODBCDumpProcessorFactory()
      {
        Instance = new CustomODBCDumpProcessorFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDumpProcessor).TypeHandle);
      }
    }
  }
}
