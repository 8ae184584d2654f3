/*
 * Plugs PostgreSQL into the universal provider layer under the name "PostgreSQL". The nested
 * descriptor creates provider instances, and each Get…Class method returns the PgDac factory or
 * descriptor singleton for one role: connection, command, record set, transaction, loader,
 * alerter, metadata and others. Parameter objects are picked by data type, and the option lists
 * are built on first request and cached in fields, so every later call on the same provider gets
 * the same list. GetSocket reaches the raw TCP socket of an already connected connection.
 */
using System;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.Dac;
using Devart.PgDac;
using System.ComponentModel;

namespace Devart.UniDac.PostgreSQL
{
	// TPostgreSQLUniProvider

	[
	TUnitNameAttribute("Devart.UniDac.PostgreSQL.PostgreSQLUniProvider")]
	unsafe public partial class TPostgreSQLUniProvider : TUniProvider
	{
public partial class PostgreSQLProviderDescriptor : TUniProvider.UniProviderClass
	{
		/// <summary>
		/// Single shared descriptor created by the static constructor; it is the class reference
		/// through which provider instances are made.
		/// </summary>
		public static PostgreSQLProviderDescriptor Instance2;
		public override string GetProviderName()
			
		{
			string Result;
			// This name also labels every option list built below.
			Result = "PostgreSQL";
			return Result;
		}
		public override object CreateInstance(Component AOwner)
		{
			object Result;
			Result = new TPostgreSQLUniProvider(AOwner);
			return Result;
		}
		public override object CreateInstance()
		{
			object Result;
			Result = new TPostgreSQLUniProvider();
			return Result;
		}
		public PostgreSQLProviderDescriptor():base()
		{
			FInstanceTypeHandle = typeof(TPostgreSQLUniProvider).TypeHandle;
			// Ties the descriptor to the provider type and to the common provider parent
			// descriptor.
			FClassParent = TUniProvider.UniProviderClass.DefaultClassParent;
		}
		static PostgreSQLProviderDescriptor()
		{
			Instance2 = new TPostgreSQLUniProvider.PostgreSQLProviderDescriptor();
			// Forces the provider's class constructor, which in turn runs its unit's setup.
			RuntimeHelpers.RunClassConstructor(typeof(TPostgreSQLUniProvider).TypeHandle);
		}
	}
	/// <summary>
	/// Both checks answer true, so database name and port are accepted for this provider.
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
		Result = true;
		return Result;
	}
	public override TSQLParser.SqlParserClass GetParserClass()
		
	{
		TSQLParser.SqlParserClass Result;
		Result = Devart.PgDac.TPgParser.ParserFactory.Instance;
		return Result;
	}
	public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
		
	{
		TCRConnectionParameters.ConnectionParametersMetaclass Result;
		// Hands back the descriptor from PgConnectionParameters, whose SetProp handles the ids
		// used by the connection options below.
		Result = Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2;
		return Result;
	}
	public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
		
	{
		TCRConnectionPoolManager.ConnectionPoolManagerFactory Result;
		Result = Devart.PgDac.TPgConnectionPoolManager.PgConnectionPoolManagerFactory.PgConnectionPoolManagerTypeInfo;
		return Result;
	}
	public override TCRConnection.ClassSelf GetConnectionClass()
		
	{
		TCRConnection.ClassSelf Result;
		Result = Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance;
		return Result;
	}
	public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		
	{
		TCRServerEnumerator.ServerEnumeratorFactory Result;
		Result = Devart.PgDac.TPgServerEnumerator.PgServerEnumeratorFactory.PgServerEnumeratorTypeInfo;
		return Result;
	}
	public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
		
	{
		TCRTransaction.CrTransactionClassRef Result;
		Result = Devart.PgDac.TPgSQLTransaction.PgSQLTransactionFactory.PgSQLTransactionTypeInfo;
		return Result;
	}
	public override TCRCommand.CommandFactory GetCommandClass()
		
	{
		TCRCommand.CommandFactory Result;
		Result = Devart.PgDac.TPgSQLCommand.CommandFactory.Instance;
		return Result;
	}
	public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		
	{
		TCRRecordSet.CRRecordSetFactory Result;
		Result = Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance;
		return Result;
	}
	public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
		
	{
		TDADataSetService.DADataSetServiceFactory Result;
		Result = Devart.PgDac.TCustomPgDataSetService.CustomPgDataSetServiceFactory.CustomPgDataSetServiceTypeInfo;
		return Result;
	}
	public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
		
	{
		TDAScriptProcessor.ScriptProcessorFactory Result;
		Result = Devart.PgDac.TPgScriptProcessor.PgScriptProcessorFactory.PgScriptProcessorTypeInfo;
		return Result;
	}
	public override TCRLoader.LoaderClassFactory GetLoaderClass()
		
	{
		TCRLoader.LoaderClassFactory Result;
		Result = Devart.PgDac.TPgSQLLoader.PgSQLLoaderFactory.PgSQLLoaderTypeInfo;
		return Result;
	}
	public override TCRAlerter.AlerterFactory GetAlerterClass()
		
	{
		TCRAlerter.AlerterFactory Result;
		Result = Devart.PgDac.TPgSQLAlerter.PgSQLAlerterFactory.PgSQLAlerterTypeInfo;
		return Result;
	}
	public override TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass()
		
	{
		TDADumpProcessor.DumpProcessorFactory Result;
		Result = Devart.PgDac.TCustomPgDumpProcessor.PgDumpProcessorFactory.Instance;
		return Result;
	}
	public override TCRMetaData.CRMetaDataFactory GetMetaDataClass()
		
	{
		TCRMetaData.CRMetaDataFactory Result;
		Result = Devart.PgDac.TPgSQLMetaData.PgSQLMetaDataFactory.PgSQLMetaDataTypeInfo;
		return Result;
	}
	public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
		
	{
		TConnectDialogService.ConnectDialogServiceFactory Result;
		Result = TPgConnectDialogService.PgConnectDialogServiceFactory.Instance;
		return Result;
	}
	public override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
		
	{
		TDataTypesMap.DataTypesMapFactory Result;
		Result = Devart.PgDac.TCustomPgDataTypesMap.PgDataTypesMapFactory.Instance;
		return Result;
	}
	public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
		
	{
		TUniSqlFormatter.FormatterClassType Result;
		Result = TPgSqlFormatter.PgSqlFormatterFactory.Instance;
		return Result;
	}
	/// <summary>
	/// Must stay in step with CreateParamObject: both map the same three type groups, and any other
	/// data type throws with the SUnknownDataType resource message.
	/// </summary>
	public override ClassReference GetParamObjectClass(TDAParam Param)
		
	{
		ClassReference Result;
		switch(Param.DataType)
		{
			case TFieldType.ftBlob :
			case TFieldType.ftMemo :
				// Blob and memo share one compressed blob type.
				Result = TCompressedBlob.CompressedBlobFactory.Instance;
				break;
			case TFieldType.ftCursor :
				Result = Devart.PgDac.TPgRefCursor.PgRefCursorFactory.RefCursorTypeInfo;
				break;
			case TFieldType.ftOraBlob :
				Result = Devart.PgDac.TPgSQLLargeObject.LargeObjectFactory.LargeObjectTypeInfo;
				break;
			default:
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
		}
		return Result;
	}
	public override TSharedObject CreateParamObject(TDAParam Param)
		
	{
		TSharedObject Result;
		switch(Param.DataType)
		{
			case TFieldType.ftBlob :
			case TFieldType.ftMemo :
				// Example: a parameter of type ftMemo gets a new TCompressedBlob built with false;
				// ftOraBlob gets a large object with no connection passed yet.
				Result = new TCompressedBlob(false);
				break;
			case TFieldType.ftCursor :
				Result = new TPgRefCursor();
				break;
			case TFieldType.ftOraBlob :
				Result = new TPgSQLLargeObject(null);
				break;
			default:
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
		}
		return Result;
	}
	public override void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
		
	{
		// Four connection properties are set to fixed values by numeric id before the base call
		// runs on the same object; other object types skip straight to the base call.
		if(Obj is Devart.PgDac.TPgSQLConnection)
		{
			(Obj as Devart.PgDac.TPgSQLConnection).SetProp(1005, false);
			(Obj as Devart.PgDac.TPgSQLConnection).SetProp(1007, false);
			(Obj as Devart.PgDac.TPgSQLConnection).SetProp(1008, false);
			(Obj as Devart.PgDac.TPgSQLConnection).SetProp(1006, true);
		}
		// Runs after the fixed values, so anything the base call writes for the same ids lands on
		// top of them.
		base.SetObjectProps(Obj, Options, SetAllProps);
	}
	public override TOptionsList GetConnectionOptions()
		
	{
		TOptionsList Result;
		// Built only on the first call; later calls return the cached list.
		if (FConnectionOptions == null)
		{
			// The name lookup needs this object's class reference to be a
			// PostgreSQLProviderDescriptor; otherwise the as-cast yields null and the call throws.
			FConnectionOptions = new TOptionsList((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as PostgreSQLProviderDescriptor).GetProviderName());
			// Each option pairs a name, a property id, the classes it applies to and a default.
			// Listing both the connection and the parameters descriptor lets the same id reach
			// either object; "Charset", for example, maps to 1003, which the parameters' SetProp
			// stores in Charset.
			FConnectionOptions.Add(new TStringOption("ApplicationName", 1029 /* prApplicationName */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, ""));
			FConnectionOptions.Add(new TStringOption("Charset", 1003 /* prCharset */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, ""));
			// Defaults: 15 for the timeout, pv30 for the protocol, and SSL disabled.
			FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1004 /* prConnectionTimeout */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, 15));
			FConnectionOptions.Add(new TEnumeratorOption("ProtocolVersion", 1017 /* prProtocolVersion */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, TProtocolVersion.pv30, typeof(TProtocolVersion)));
			FConnectionOptions.Add(new TStringOption("Schema", 1001 /* prSchema */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, ""));
			FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1002 /* prUseUnicode */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, false));
			FConnectionOptions.Add(new TEnumeratorOption("SSLMode", 1018 /* prSSLMode */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, TSSLMode.smDisable, typeof(TSSLMode)));
			FConnectionOptions.Add(new TStringOption("SSLCACert", 1019 /* prSSLCACert */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, ""));
			FConnectionOptions.Add(new TStringOption("SSLCert", 1020 /* prSSLCert */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, ""));
			FConnectionOptions.Add(new TStringOption("SSLKey", 1021 /* prSSLKey */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, ""));
			FConnectionOptions.Add(new TStringOption("SSLCipherList", 1022 /* prSSLCipherList */ , new ClassReference[]{Devart.PgDac.TPgSQLConnection.ConnectionFactory.Instance, Devart.PgDac.TPgConnectionParameters.ConnectionParametersDescriptor.Instance2}, ""));
		}
		Result = FConnectionOptions;
		return Result;
	}
	public override TOptionsList GetSQLOptions()
		
	{
		TOptionsList Result;
		if (FSQLOptions == null)
		{
			FSQLOptions = new TOptionsList((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as PostgreSQLProviderDescriptor).GetProviderName());
			// The command options reuse ids 1013, 1009 and 1027, which the data set list also
			// uses, but here they target the command factory instead of the record set.
			FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1013 /* prCommandTimeout */ , new ClassReference[]{Devart.PgDac.TPgSQLCommand.CommandFactory.Instance}, 0));
			FSQLOptions.Add(new TBooleanOption("UnpreparedExecute", 1009 /* prUnpreparedExecute */ , new ClassReference[]{Devart.PgDac.TPgSQLCommand.CommandFactory.Instance}, false));
			FSQLOptions.Add(new TBooleanOption("UseParamTypes", 1027 /* prUseParamTypes */ , new ClassReference[]{Devart.PgDac.TPgSQLCommand.CommandFactory.Instance}, false));
		}
		Result = FSQLOptions;
		return Result;
	}
	public override TOptionsList GetDataSetOptions()
		
	{
		TOptionsList Result;
		if (FDataSetOptions == null)
		{
			FDataSetOptions = new TOptionsList((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as PostgreSQLProviderDescriptor).GetProviderName());
			// Data set options go to two targets: AutoDeleteBlob, KeySequence and SequenceMode go
			// to the data set service, and all the others go to the record set.
			FDataSetOptions.Add(new TBooleanOption("AutoDeleteBlob", 101 /* prAutoDeleteBlob */ , new ClassReference[]{Devart.PgDac.TCustomPgDataSetService.CustomPgDataSetServiceFactory.CustomPgDataSetServiceTypeInfo}, true));
			FDataSetOptions.Add(new TBooleanOption("CacheBlobs", 1011 /* prCacheBlobs */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, true));
			FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1013 /* prCommandTimeout */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, 0));
			FDataSetOptions.Add(new TBooleanOption("DeferredBlobRead", 1012 /* prDeferredBlobRead */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, false));
			FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51 /* prExtendedFieldsInfo */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, true));
			FDataSetOptions.Add(new TBooleanOption("FetchAll", 22 /* prFetchAll */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, true));
			FDataSetOptions.Add(new TStringOption("KeySequence", 102 /* prKeySequence */ , new ClassReference[]{Devart.PgDac.TCustomPgDataSetService.CustomPgDataSetServiceFactory.CustomPgDataSetServiceTypeInfo}, ""));
			FDataSetOptions.Add(new TBooleanOption("OIDAsInt", 1010 /* prOIDAsInt */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, false));
			// SequenceMode is an enumerated option defaulting to _smPost.
			FDataSetOptions.Add(new TEnumeratorOption("SequenceMode", 103 /* prSequenceMode */ , new ClassReference[]{Devart.PgDac.TCustomPgDataSetService.CustomPgDataSetServiceFactory.CustomPgDataSetServiceTypeInfo}, _TSequenceMode._smPost, typeof(_TSequenceMode)));
			FDataSetOptions.Add(new TBooleanOption("UnknownAsString", 1015 /* prUnknownAsString */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, false));
			FDataSetOptions.Add(new TBooleanOption("UnpreparedExecute", 1009 /* prUnpreparedExecute */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, false));
			FDataSetOptions.Add(new TBooleanOption("UseParamTypes", 1027 /* prUseParamTypes */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, false));
			FDataSetOptions.Add(new TBooleanOption("CursorWithHold", 1028 /* prCursorWithHold */ , new ClassReference[]{Devart.PgDac.TPgSQLRecordSet.RecordSetFactory.Instance}, false));
		}
		Result = FDataSetOptions;
		return Result;
	}
	public override TOptionsList GetScriptOptions()
		
	{
		TOptionsList Result;
		if (FScriptOptions == null)
		{
			// No script options are defined, but an empty list is still created and cached, so
			// callers get a list rather than null.
			FScriptOptions = new TOptionsList((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as PostgreSQLProviderDescriptor).GetProviderName());
		}
		Result = FScriptOptions;
		return Result;
	}
	public override TOptionsList GetLoaderOptions()
		
	{
		TOptionsList Result;
		if (FLoaderOptions == null)
		{
			FLoaderOptions = new TOptionsList((Elrevia.Delphi.Units.System.GetMetaFromObject(this) as PostgreSQLProviderDescriptor).GetProviderName());
			FLoaderOptions.Add(new TBooleanOption("TextMode", 1026 /* prTextMode */ , new ClassReference[]{Devart.PgDac.TPgSQLLoader.PgSQLLoaderFactory.PgSQLLoaderTypeInfo}, false));
			// BufferSize defaults to 8192 and TextMode to false, both for the loader only.
			FLoaderOptions.Add(new TIntegerOption("BufferSize", 1025 /* prBufferSize */ , new ClassReference[]{Devart.PgDac.TPgSQLLoader.PgSQLLoaderFactory.PgSQLLoaderTypeInfo}, 8192));
		}
		Result = FLoaderOptions;
		return Result;
	}
	[TMethodAttribute(4)]
	public static IntPtr GetSocket(PostgreSQLProviderDescriptor Self, TCustomDAConnection Connection)
		
	{
		IntPtr Result;
		TPgSQLConnection c = null;
		// Precondition: the connection must be connected; if not, an assertion failure is raised
		// before any cast.
		if(!(Connection.Connected))
		{
			Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\UniProvider\\PostgreSQLUniProvider.pas", 315);
		}
		// The internal connection must be a TPgSQLConnection and its transport a TCRVioTcp; any
		// other type makes these casts throw InvalidCastException.
		c = (TPgSQLConnection)(TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection));
		Result = ((TCRVioTcp)(c.GetProtocol().Net.Vio)).GetSocket();
		return Result;
	}
	static TPostgreSQLUniProvider()
	{
		// Runs the unit type's class constructor before the provider type is first used.
		RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider).TypeHandle);
	}

		public TPostgreSQLUniProvider(Component AOwner):base(AOwner)
		{
		}
		public TPostgreSQLUniProvider():base()
		{
		}

	}

}
