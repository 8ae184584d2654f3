/*
 * Describes the SQLite back end to the generic provider layer. Each role is mapped to a SQLite
 * factory singleton, except connection parameters and pooling, which use the generic base
 * factories. The provider accepts a database value but reports no port, no in/out parameters and
 * no pooling. Option lists are built on first request and cached. Connection options target only
 * the connection class, and the SQL and script lists stay empty. The nested factory names the
 * provider "SQLite" and creates instances with or without an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data.Common;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Devart.Dac;
using Devart.SQLiteDac;
using TConnection = Devart.Dac.TCRConnection;
using TCommand = Devart.Dac.TCRCommand;
using TUniScriptProcessor = Devart.Dac.TDAScriptProcessor;

namespace Devart.UniDac.SQLite
{
  [Elrevia.Delphi.TUnitName("Devart.UniDac.SQLite.SQLiteUniProvider")]
  public class TSQLiteUniProvider : TUniProvider
  {
    [ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class SQLiteProviderFactory : TUniProvider.UniProviderClass
    {
      public SQLiteProviderFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TSQLiteUniProvider).TypeHandle; 
        // The parent is the generic provider class's default parent reference.
        FClassParent = TUniProvider.UniProviderClass.DefaultClassParent;
      }
      
      static public SQLiteProviderFactory Instance;
      static SQLiteProviderFactory()
      {
        Instance = new TSQLiteUniProvider.SQLiteProviderFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteUniProvider).TypeHandle);
      }

      public override string GetProviderName()
      {
        string Result;
        Result = "SQLite";
        return Result;
      }

      public override System.Object CreateInstance(Component AOwner)
      {
        System.Object Result;
        Result = new TSQLiteUniProvider(AOwner);
        return Result;
      }

      public override System.Object CreateInstance()
      {
        System.Object Result;
        Result = new TSQLiteUniProvider();
        return Result;
      }
    }

    /// <summary>
    /// A database value is accepted, while port and in/out parameters are reported as unsupported.
    /// </summary>
    public override bool IsDatabaseSupported()
    {
      bool Result;
      Result = true;
      return Result;
    }

    public override bool IsPortSupported()
    {
      bool Result;
      Result = false;
      return Result;
    }

    public override bool IsInOutParamSupported()
    {
      bool Result;
      Result = false;
      return Result;
    }

    /// <summary>
    /// Pooling is reported off, and GetConnectionPoolingManagerClass also returns only the generic
    /// base factory.
    /// </summary>
    public override bool IsPoolingSupported()
    {
      bool Result;
      Result = false;
      return Result;
    }

    public override TSQLParser.SqlParserClass GetParserClass()
    {
      TSQLParser.SqlParserClass Result;
      Result = TLiteParser.LiteParserFactory.Instance;
      return Result;
    }

    /// <summary>
    /// There is no SQLite parameter class, so the base prototype is returned. For that reason every
    /// connection option below names only the connection class as its target.
    /// </summary>
    public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
    {
      TCRConnectionParameters.ConnectionParametersMetaclass Result;
      Result = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
      return Result;
    }

    public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
    {
      TCRConnectionPoolManager.ConnectionPoolManagerFactory Result;
      Result = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
      return Result;
    }

    public override TCRConnection.ClassSelf GetConnectionClass()
    {
      TCRConnection.ClassSelf Result;
      Result = TSQLiteConnection.SQLiteConnectionFactory.Instance;
      return Result;
    }

    public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
    {
      TCRServerEnumerator.ServerEnumeratorFactory Result;
      Result = TLiteServerEnumerator.LiteServerEnumeratorFactory.Instance;
      return Result;
    }

    public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
    {
      TCRTransaction.CrTransactionClassRef Result;
      Result = TSQLiteTransaction.SQLiteTransactionFactory.Instance;
      return Result;
    }

    /// <summary>
    /// As with the ODBC provider, each Get...Class method returns a factory singleton, not an
    /// object.
    /// </summary>
    public override TCRCommand.CommandFactory GetCommandClass()
    {
      TCRCommand.CommandFactory Result;
      Result = TSQLiteCommand.SQLiteCommandFactory.Instance;
      return Result;
    }

    public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
    {
      TCRRecordSet.CRRecordSetFactory Result;
      Result = TSQLiteRecordSet.SQLiteRecordSetFactory.Instance;
      return Result;
    }

    public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
    {
      TDADataSetService.DADataSetServiceFactory Result;
      Result = TCustomLiteDataSetService.CustomLiteDataSetServiceFactory.Instance;
      return Result;
    }

    public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
    {
      TDAScriptProcessor.ScriptProcessorFactory Result;
      Result = TLiteScriptProcessor.LiteScriptProcessorFactory.Instance;
      return Result;
    }

    public override TCRLoader.LoaderClassFactory GetLoaderClass()
    {
      TCRLoader.LoaderClassFactory Result;
      Result = TSQLiteLoader.SQLiteLoaderFactory.Instance;
      return Result;
    }

    public override TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass()
    {
      TDADumpProcessor.DumpProcessorFactory Result;
      Result = TCustomLiteDumpProcessor.CustomLiteDumpProcessorFactory.Instance;
      return Result;
    }

    public override TCRMetaData.CRMetaDataFactory GetMetaDataClass()
    {
      TCRMetaData.CRMetaDataFactory Result;
      Result = TSQLiteMetaData.SQLiteMetaDataFactory.Instance;
      return Result;
    }

    public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
    {
      TConnectDialogService.ConnectDialogServiceFactory Result;
      Result = TLiteConnectDialogService.LiteConnectDialogServiceFactory.Instance;
      return Result;
    }

    public override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
    {
      TDataTypesMap.DataTypesMapFactory Result;
      Result = TCustomLiteDataTypesMap.CustomLiteDataTypesMapFactory.Instance;
      return Result;
    }

    public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
    {
      TUniSqlFormatter.FormatterClassType Result;
      Result = TLiteFormatter.LiteFormatterFactory.Instance;
      return Result;
    }

    /// <summary>
    /// Blob and memo parameters map to the compressed-blob factory. Any other data type throws the
    /// unknown-data-type resource string.
    /// </summary>
    [return: TAliasType(typeof(ClassReference))]
    public override ClassReference GetParamObjectClass(TDAParam Param)
    {
      ClassReference Result;
      switch (Param.DataType)
      {
        case TFieldType.ftBlob:
        case TFieldType.ftMemo:
          Result = TCompressedBlob.CompressedBlobFactory.Instance;
          return Result;
        default:
          throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
      };
    }

    /// <summary>
    /// Covers the same types as GetParamObjectClass and builds a TCompressedBlob with false. Other
    /// types throw the same exception.
    /// </summary>
    public override TSharedObject CreateParamObject(TDAParam Param)
    {
      TSharedObject Result;
      switch (Param.DataType)
      {
        case TFieldType.ftBlob:
        case TFieldType.ftMemo:
          Result = new TCompressedBlob(false);
          return Result;
        default:
          throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
      };
    }

    public override void SetObjectProps(Object Obj, TStrings Options, bool SetAllProps)
    {
      // Adds nothing to the base behaviour.
      base.SetObjectProps(Obj, Options, SetAllProps);
    }

    /// <summary>
    /// Ten options are built on the first call and cached in FConnectionOptions. Ids are meaningful
    /// only within a provider. Here 1002 is ClientLibrary and 1005 is ASCIIDataBase, while for ODBC
    /// they are ConnectionTimeout and DetectFieldsOnPrepare. Only UseUnicode (1001) has the same id
    /// in both providers. The string options default to empty text, and BusyTimeout defaults to 0.
    /// </summary>
    public override TOptionsList GetConnectionOptions()
    {
      TOptionsList Result;
      if (FConnectionOptions == null)
      {
        FConnectionOptions = new TOptionsList(((TSQLiteUniProvider.SQLiteProviderFactory)(Elrevia.Delphi.Units.System.ClassOf(this))).GetProviderName());
        FConnectionOptions.Add((new TBooleanOption("ASCIIDataBase", 1005, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, false)));
        // The default is passed through Convert.ToSByte, so the value is stored as an sbyte.
        FConnectionOptions.Add((new TIntegerOption("BusyTimeout", 1007, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, Convert.ToSByte(0))));
        FConnectionOptions.Add((new TStringOption("ClientLibrary", 1002, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, "")));
        FConnectionOptions.Add((new TStringOption("DateFormat", 1011, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, "")));
        FConnectionOptions.Add((new TBooleanOption("DefaultCollations", 1010, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, true)));
        FConnectionOptions.Add((new TBooleanOption("EnableSharedCache", 1006, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, false)));
        FConnectionOptions.Add((new TStringOption("EncryptionKey", 1004, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, "")));
        FConnectionOptions.Add((new TBooleanOption("ReadUncommitted", 1008, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, false)));
        FConnectionOptions.Add((new TStringOption("TimeFormat", 1012, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, "")));
        FConnectionOptions.Add((new TBooleanOption("UseUnicode", 1001, new ClassReference[]{TSQLiteConnection.SQLiteConnectionFactory.Instance}, false)));
      }
      Result = FConnectionOptions;
      return Result;
    }

    /// <summary>
    /// Builds and caches a list with no entries, so callers get a named but empty list rather than
    /// null.
    /// </summary>
    public override TOptionsList GetSQLOptions()
    {
      TOptionsList Result;
      if (FSQLOptions == null)
      {
        FSQLOptions = new TOptionsList(((TSQLiteUniProvider.SQLiteProviderFactory)(Elrevia.Delphi.Units.System.ClassOf(this))).GetProviderName());
      }
      Result = FSQLOptions;
      return Result;
    }

    /// <summary>
    /// ExtendedFieldsInfo (51) defaults on and FetchAll (22) defaults off, bound to the SQLite
    /// record set factory.
    /// </summary>
    public override TOptionsList GetDataSetOptions()
    {
      TOptionsList Result;
      if (FDataSetOptions == null)
      {
        FDataSetOptions = new TOptionsList(((TSQLiteUniProvider.SQLiteProviderFactory)(Elrevia.Delphi.Units.System.ClassOf(this))).GetProviderName());
        FDataSetOptions.Add((new TBooleanOption("ExtendedFieldsInfo", 51, new ClassReference[]{TSQLiteRecordSet.SQLiteRecordSetFactory.Instance}, true)));
        FDataSetOptions.Add((new TBooleanOption("FetchAll", 22, new ClassReference[]{TSQLiteRecordSet.SQLiteRecordSetFactory.Instance}, false)));
      }
      Result = FDataSetOptions;
      return Result;
    }

    /// <summary>
    /// This provider also overrides script options, lazily creating an empty list named after the
    /// provider, just like GetSQLOptions.
    /// </summary>
    public override TOptionsList GetScriptOptions()
    {
      TOptionsList Result;
      if (FScriptOptions == null)
      {
        FScriptOptions = new TOptionsList(((TSQLiteUniProvider.SQLiteProviderFactory)(Elrevia.Delphi.Units.System.ClassOf(this))).GetProviderName());
      }
      Result = FScriptOptions;
      return Result;
    }
    
    static TSQLiteUniProvider()
    {
      // Forces the provider unit's static initializer to run before this class is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLite.Units.SQLiteUniProvider).TypeHandle);
    }

    public TSQLiteUniProvider(Component AOwner)
      : base(AOwner)
    {
    }

    public TSQLiteUniProvider()
      : base()
    {
    }
  }
}
