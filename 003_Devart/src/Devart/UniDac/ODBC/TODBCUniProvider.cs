/*
 * Describes the ODBC back end to the generic provider layer. Each role, such as parser,
 * connection, command, record set, metadata or loader, is answered with the singleton factory of
 * its ODBC implementation. Capability flags, blob and memo parameter objects, and option lists are
 * supplied too. The option lists are built on first request and cached in inherited fields. Each
 * option ties a name to a numeric id and to the classes that accept it. The connection ids match
 * the ones TODBCConnectionParameters.SetProp handles. The nested factory names the provider "ODBC"
 * and creates instances with or without an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data.Common;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Devart.Dac;
using Devart.ODBCDac;
using TConnection = Devart.Dac.TCRConnection;
using TCommand = Devart.Dac.TCRCommand;
using TUniScriptProcessor = Devart.Dac.TDAScriptProcessor;

namespace Devart.UniDac.ODBC
{
  [Elrevia.Delphi.TUnitName("Devart.UniDac.ODBC.ODBCUniProvider")]
  public class TODBCUniProvider : TUniProvider
  {
    [ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class ODBCProviderFactory : TUniProvider.UniProviderClass
    {
      public static ODBCProviderFactory Prototype => Instance;
      public ODBCProviderFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TODBCUniProvider).TypeHandle; 
        // The parent is the generic provider class's default parent reference.
        FClassParent = TUniProvider.UniProviderClass.DefaultClassParent;
      }
      
      static public ODBCProviderFactory Instance;
      static ODBCProviderFactory()
      {
        Instance = new TODBCUniProvider.ODBCProviderFactory();
        // The singleton is built before the provider type's static constructor is forced to run.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCUniProvider).TypeHandle);
      }

      public override string GetProviderName()
      {
        string Result;
        Result = "ODBC";
        return Result;
      }

      public override System.Object CreateInstance(Component AOwner)
      {
        System.Object Result;
        Result = new TODBCUniProvider(AOwner);
        return Result;
      }

      public override System.Object CreateInstance()
      {
        System.Object Result;
        Result = new TODBCUniProvider();
        return Result;
      }
    }

    /// <summary>
    /// This provider takes no separate database or port value, but it does allow in/out parameters.
    /// </summary>
    public override bool IsDatabaseSupported()
    {
      bool Result;
      Result = false;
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
      Result = true;
      return Result;
    }

    /// <summary>
    /// Each Get...Class method from here on returns a factory singleton rather than an object. The
    /// factories shown in these files build their products through CreateInstance.
    /// </summary>
    public override TSQLParser.SqlParserClass GetParserClass()
    {
      TSQLParser.SqlParserClass Result;
      Result = TODBCParser.ODBCParserFactory.Instance;
      return Result;
    }

    /// <summary>
    /// Connection parameters use the ODBC class, so DSNType and ConnectionTimeout can be set on
    /// them as well as on the connection.
    /// </summary>
    public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
    {
      TCRConnectionParameters.ConnectionParametersMetaclass Result;
      Result = TODBCConnectionParameters.ODBCConnectionParametersFactory.Instance;
      return Result;
    }

    public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
    {
      TCRConnectionPoolManager.ConnectionPoolManagerFactory Result;
      Result = TODBCConnectionPoolManager.ODBCConnectionPoolManagerFactory.Instance;
      return Result;
    }

    public override TCRConnection.ClassSelf GetConnectionClass()
    {
      TCRConnection.ClassSelf Result;
      Result = TODBCConnection.ODBCConnectionFactory.Instance;
      return Result;
    }

    public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
    {
      TCRServerEnumerator.ServerEnumeratorFactory Result;
      Result = TODBCServerEnumerator.ODBCServerEnumeratorFactory.Instance;
      return Result;
    }

    public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
    {
      TCRTransaction.CrTransactionClassRef Result;
      Result = TODBCTransaction.ODBCTransactionFactory.Instance;
      return Result;
    }

    public override TCRCommand.CommandFactory GetCommandClass()
    {
      TCRCommand.CommandFactory Result;
      // The command factory is TODBCCommand.IParserProvider.Instance. GetSQLOptions uses the same
      // reference to bind CommandTimeout.
      Result = TODBCCommand.IParserProvider.Instance;
      return Result;
    }

    public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
    {
      TCRRecordSet.CRRecordSetFactory Result;
      Result = TODBCRecordSet.ODBCRecordSetFactory.Instance;
      return Result;
    }

    public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
    {
      TDADataSetService.DADataSetServiceFactory Result;
      Result = TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.Instance;
      return Result;
    }

    public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
    {
      TDAScriptProcessor.ScriptProcessorFactory Result;
      Result = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
      return Result;
    }

    public override TCRLoader.LoaderClassFactory GetLoaderClass()
    {
      TCRLoader.LoaderClassFactory Result;
      Result = TODBCLoader.ODBCLoaderFactory.Instance;
      return Result;
    }

    public override TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass()
    {
      TDADumpProcessor.DumpProcessorFactory Result;
      Result = TCustomODBCDumpProcessor.CustomODBCDumpProcessorFactory.Instance;
      return Result;
    }

    public override TCRMetaData.CRMetaDataFactory GetMetaDataClass()
    {
      TCRMetaData.CRMetaDataFactory Result;
      Result = TODBCMetaData.ODBCMetaDataFactory.Instance;
      return Result;
    }

    public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
    {
      TConnectDialogService.ConnectDialogServiceFactory Result;
      Result = TODBCConnectDialogService.ODBCConnectDialogServiceFactory.Instance;
      return Result;
    }

    public override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
    {
      TDataTypesMap.DataTypesMapFactory Result;
      Result = TCustomODBCDataTypesMap.CustomODBCDataTypesMapFactory.Instance;
      return Result;
    }

    public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
    {
      TUniSqlFormatter.FormatterClassType Result;
      Result = TODBCFormatter.ODBCFormatterFactory.Instance;
      return Result;
    }

    /// <summary>
    /// Only blob and memo parameters have an object class here. Any other data type throws with the
    /// unknown-data-type resource string, so callers must not ask for other types.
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
    /// Covers the same types as GetParamObjectClass and builds a TCompressedBlob with false,
    /// matching the class reported there. Other types throw the same exception.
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
    /// The list is built once, cached in FConnectionOptions and returned by every later call. It is
    /// named after the provider name found through this object's class reference, "ODBC".
    /// ConnectionTimeout (id 1002, default 15) and DSNType (id 1004, default ntAuto) target both
    /// the connection and connection-parameter classes. UseUnicode (1001, off) and
    /// DetectFieldsOnPrepare (1005, on) target only the connection.
    /// </summary>
    public override TOptionsList GetConnectionOptions()
    {
      TOptionsList Result;
      if (FConnectionOptions == null)
      {
        FConnectionOptions = new TOptionsList(((TODBCUniProvider.ODBCProviderFactory)(Elrevia.Delphi.Units.System.ClassOf(this))).GetProviderName());
        FConnectionOptions.Add((new TIntegerOption("ConnectionTimeout", 1002, new ClassReference[]{TODBCConnection.ODBCConnectionFactory.Instance, TODBCConnectionParameters.ODBCConnectionParametersFactory.Instance}, Convert.ToSByte(15))));
        FConnectionOptions.Add((new TEnumeratorOption("DSNType", 1004, new ClassReference[]{TODBCConnection.ODBCConnectionFactory.Instance, TODBCConnectionParameters.ODBCConnectionParametersFactory.Instance}, TDSNType.ntAuto, typeof(TDSNType))));
        FConnectionOptions.Add((new TBooleanOption("UseUnicode", 1001, new ClassReference[]{TODBCConnection.ODBCConnectionFactory.Instance}, false)));
        FConnectionOptions.Add((new TBooleanOption("DetectFieldsOnPrepare", 1005, new ClassReference[]{TODBCConnection.ODBCConnectionFactory.Instance}, true)));
      }
      Result = FConnectionOptions;
      return Result;
    }

    /// <summary>
    /// Built lazily like the connection options, with one entry: CommandTimeout under id 1003,
    /// default 0, bound to the command factory.
    /// </summary>
    public override TOptionsList GetSQLOptions()
    {
      TOptionsList Result;
      if (FSQLOptions == null)
      {
        FSQLOptions = new TOptionsList(((TODBCUniProvider.ODBCProviderFactory)(Elrevia.Delphi.Units.System.ClassOf(this))).GetProviderName());
        FSQLOptions.Add((new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TODBCCommand.IParserProvider.Instance}, Convert.ToSByte(0))));
      }
      Result = FSQLOptions;
      return Result;
    }

    /// <summary>
    /// CommandTimeout appears again under id 1003, this time bound to the record set factory.
    /// ExtendedFieldsInfo (51) defaults off and FetchAll (22) defaults on, which is the reverse of
    /// the SQLite provider's defaults.
    /// </summary>
    public override TOptionsList GetDataSetOptions()
    {
      TOptionsList Result;
      if (FDataSetOptions == null)
      {
        FDataSetOptions = new TOptionsList(((TODBCUniProvider.ODBCProviderFactory)(Elrevia.Delphi.Units.System.ClassOf(this))).GetProviderName());
        FDataSetOptions.Add((new TIntegerOption("CommandTimeout", 1003, new ClassReference[]{TODBCRecordSet.ODBCRecordSetFactory.Instance}, Convert.ToSByte(0))));
        FDataSetOptions.Add((new TBooleanOption("ExtendedFieldsInfo", 51, new ClassReference[]{TODBCRecordSet.ODBCRecordSetFactory.Instance}, false)));
        FDataSetOptions.Add((new TBooleanOption("FetchAll", 22, new ClassReference[]{TODBCRecordSet.ODBCRecordSetFactory.Instance}, true)));
      }
      Result = FDataSetOptions;
      return Result;
    }
    
    static TODBCUniProvider()
    {
      // Forces the provider unit's static initializer to run before this class is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.ODBC.Units.ODBCUniProvider).TypeHandle);
    }

    public TODBCUniProvider(Component AOwner)
      : base(AOwner)
    {
    }

    public TODBCUniProvider()
      : base()
    {
    }
  }
}
