/*
 * Plugs MySQL into the provider-neutral layer: each Get...Class method hands back the shared
 * factory Instance of a MySQL-side class. Option lists for connections, SQL, data sets, scripts,
 * loaders and dumps are built on first request, cached in the inherited F...Options fields and
 * then returned as the same object; each entry binds a name and a numeric id to the classes it
 * targets, plus a default. SetObjectProps presets one property on connections or data set services
 * before the base applies the caller's options. The nested factory names the provider "MySQL" and
 * creates providers with or without an owner.
 */
namespace Devart.UniDac.MySQL
{
	using Elrevia.Vcl;
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Devart.Dac;
	using Devart.MyDac;

	[Elrevia.Delphi.TUnitName("Devart.UniDac.MySQL.MySQLUniProvider")]
	public partial class TMySQLUniProvider : TUniProvider
	{
		/// <summary>
		/// Returns true unconditionally and takes no input; IsPortSupported below behaves the same
		/// way.
		/// </summary>
		public override bool IsDatabaseSupported()
		{
			bool Result = false;
			{
				Result = true;
			}
			return Result;
		}
		
		public override bool IsPortSupported()
		{
			bool Result = false;
			{
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Like every Get...Class override here, this returns a class reference (a factory's static
		/// Instance), not a new object, so replacing the returned factory changes which MySQL class
		/// the caller gets.
		/// </summary>
		public override TSQLParser.SqlParserClass GetParserClass()
		{
			TSQLParser.SqlParserClass Result = default(TSQLParser.SqlParserClass);
			{
				Result = TMyUniParser.UniParserFactory.Instance;
			}
			return Result;
		}
		
		public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
		{
			TCRConnectionParameters.ConnectionParametersMetaclass Result = default(TCRConnectionParameters.ConnectionParametersMetaclass);
			{
				Result = TMyConnectionParameters.ConnectionParametersFactory.Instance;
			}
			return Result;
		}
		
		public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.ConnectionPoolManagerFactory Result = default(TCRConnectionPoolManager.ConnectionPoolManagerFactory);
			{
				Result = TMyConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			}
			return Result;
		}
		
		/// <summary>
		/// Every connection option built in GetConnectionOptions names this same connection factory
		/// among its targets, so the two must stay in step.
		/// </summary>
		public override TCRConnection.ClassSelf GetConnectionClass()
		{
			TCRConnection.ClassSelf Result = default(TCRConnection.ClassSelf);
			{
				Result = TMySQLConnection.ConnectionFactory.Instance;
			}
			return Result;
		}
		
		public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			TCRServerEnumerator.ServerEnumeratorFactory Result = default(TCRServerEnumerator.ServerEnumeratorFactory);
			{
				Result = TMyServerEnumerator.ServerEnumeratorFactory.Instance;
			}
			return Result;
		}
		
		public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			TCRTransaction.CrTransactionClassRef Result = default(TCRTransaction.CrTransactionClassRef);
			{
				Result = TMySQLTransaction.TransactionFactory.Instance;
			}
			return Result;
		}
		
		/// <summary>
		/// TMySQLCommand's factory is the only target of the CommandTimeout entry in GetSQLOptions.
		/// </summary>
		public override TCRCommand.CommandFactory GetCommandClass()
		{
			TCRCommand.CommandFactory Result = default(TCRCommand.CommandFactory);
			{
				Result = TMySQLCommand.CommandFactory.Instance;
			}
			return Result;
		}
		
		/// <summary>
		/// The record set factory is the target of every data set option except CheckRowVersion,
		/// which goes to the data set service factory returned by GetDataSetServiceClass.
		/// </summary>
		public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			TCRRecordSet.CRRecordSetFactory Result = default(TCRRecordSet.CRRecordSetFactory);
			{
				Result = TMySQLRecordset.RecordsetFactory.Instance;
			}
			return Result;
		}
		
		public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
		{
			TDADataSetService.DADataSetServiceFactory Result = default(TDADataSetService.DADataSetServiceFactory);
			{
				Result = TCustomMyDataSetService.DataSetServiceFactory.Instance;
			}
			return Result;
		}
		
		public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
		{
			TDAScriptProcessor.ScriptProcessorFactory Result = default(TDAScriptProcessor.ScriptProcessorFactory);
			{
				Result = TMyScriptProcessor.ScriptProcessorFactory.Instance;
			}
			return Result;
		}
		
		/// <summary>
		/// This loader factory is the sole target of all four loader options.
		/// </summary>
		public override TCRLoader.LoaderClassFactory GetLoaderClass()
		{
			TCRLoader.LoaderClassFactory Result = default(TCRLoader.LoaderClassFactory);
			{
				Result = TMySQLLoader.LoaderFactory.Instance;
			}
			return Result;
		}
		
		/// <summary>
		/// This dump processor factory is the sole target of all nine dump options.
		/// </summary>
		public override TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass()
		{
			TDADumpProcessor.DumpProcessorFactory Result = default(TDADumpProcessor.DumpProcessorFactory);
			{
				Result = TCustomMyDumpProcessor.DumpProcessorFactory.Instance;
			}
			return Result;
		}
		
		public override TCRMetaData.CRMetaDataFactory GetMetaDataClass()
		{
			TCRMetaData.CRMetaDataFactory Result = default(TCRMetaData.CRMetaDataFactory);
			{
				Result = TMySQLMetaData.MetaDataFactory.Instance;
			}
			return Result;
		}
		
		public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
		{
			TConnectDialogService.ConnectDialogServiceFactory Result = default(TConnectDialogService.ConnectDialogServiceFactory);
			{
				// The connect dialog service factory appears in the targets of the Embedded
				// connection option only.
				Result = TMyConnectDialogService.ConnectDialogServiceFactory.Instance;
			}
			return Result;
		}
		
		public override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
		{
			TDataTypesMap.DataTypesMapFactory Result = default(TDataTypesMap.DataTypesMapFactory);
			{
				Result = TCustomMyDataTypesMap.DataTypesMapFactory.Instance;
			}
			return Result;
		}
		
		public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
		{
			TUniSqlFormatter.FormatterClassType Result = default(TUniSqlFormatter.FormatterClassType);
			{
				Result = TMySqlFormatter.SqlFormatterFactory.Instance;
			}
			return Result;
		}
		
		/// <summary>
		/// Connections get property 1032 set to true and data set services get property 103 set to
		/// false; any other object is left alone here. The two tests are exclusive, so an object
		/// matching the first is never checked against the second. These presets run before the
		/// base call, so whatever the base then applies from Options and SetAllProps lands after
		/// them.
		/// </summary>
		public override void SetObjectProps(Object Obj, TStrings Options, bool SetAllProps)
		{
			if (((Obj is TMySQLConnection))) {
				(Obj as TMySQLConnection).SetProp(1032, VariantHelper.op_Implicit(true));
			}
			else {
				if (((Obj is TCustomMyDataSetService))) {
					(Obj as TCustomMyDataSetService).SetProp(103, VariantHelper.op_Implicit(false));
				}
			}
			base.SetObjectProps(Obj, Options, SetAllProps);
		}
		
		/// <summary>
		/// Builds the connection option list once and caches it in FConnectionOptions; later calls
		/// return that same list, so a change made through one caller's result is seen by every
		/// caller. The list name comes from this object's metaclass, which must be a
		/// MySQLUniProviderFactory: for any other type the as-cast gives null and the
		/// GetProviderName call throws NullReferenceException.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result = default(TOptionsList);
			if ((FConnectionOptions == null)) {
				FConnectionOptions = new TOptionsList(((object)Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMySQLUniProvider.MySQLUniProviderFactory).GetProviderName());
				// Each option takes a name, a numeric id, the classes it applies to and a default;
				// here ConnectionTimeout defaults to 15, passed as an sbyte Variant.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1001, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit((sbyte)15)));
				FConnectionOptions.Add(new TStringOption("Charset", 1009, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit("")));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1018, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(false)));
				// OptimizedBigint and NullForZeroDelphiDate target only the connection class,
				// while the other connection options also target the connection parameters class.
				FConnectionOptions.Add(new TBooleanOption("OptimizedBigint", 1033, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance }, VariantHelper.op_Implicit(false)));
				FConnectionOptions.Add(new TBooleanOption("NullForZeroDelphiDate", 1041, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance }, VariantHelper.op_Implicit(false)));
				FConnectionOptions.Add(new TBooleanOption("Compress", 1007, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(false)));
				// Enumerator options pass the default as an enum member together with the enum
				// type, here mpDefault of TMyProtocol.
				FConnectionOptions.Add(new TEnumeratorOption("Protocol", 1011, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, TMyProtocol.mpDefault, typeof(TMyProtocol)));
				// Embedded is the only option here that also targets the connect dialog service.
				FConnectionOptions.Add(new TBooleanOption("Embedded", 1030, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance, TMyConnectDialogService.ConnectDialogServiceFactory.Instance }, VariantHelper.op_Implicit(false)));
				// Direct is the only boolean connection option whose default is true.
				FConnectionOptions.Add(new TBooleanOption("Direct", 1031, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(true)));
				FConnectionOptions.Add(new TStringOption("EmbeddedParams", 1019, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit("")));
				FConnectionOptions.Add(new TStringOption("SSLChipherList", 1020, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit("")));
				FConnectionOptions.Add(new TStringOption("SSLCACert", 1021, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit("")));
				FConnectionOptions.Add(new TStringOption("SSLKey", 1022, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit("")));
				FConnectionOptions.Add(new TStringOption("SSLCert", 1023, new ClassReference[] { TMySQLConnection.ConnectionFactory.Instance, TMyConnectionParameters.ConnectionParametersFactory.Instance }, VariantHelper.op_Implicit("")));
			}
			Result = FConnectionOptions;
			return Result;
		}
		
		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// Holds a single CommandTimeout entry, default 0, for commands; GetDataSetOptions
			// reuses the same name and id 1016 but targets record sets instead.
			if ((FSQLOptions == null)) {
				FSQLOptions = new TOptionsList(((object)Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMySQLUniProvider.MySQLUniProviderFactory).GetProviderName());
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1016, new ClassReference[] { TMySQLCommand.CommandFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
			}
			Result = FSQLOptions;
			return Result;
		}
		
		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// FetchAll, NullForZeroDate, EnableBoolean, CreateConnection and BinaryAsString
			// default to true; FieldsAsString and CheckRowVersion default to false and
			// CommandTimeout to 0.
			if ((FDataSetOptions == null)) {
				FDataSetOptions = new TOptionsList(((object)Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMySQLUniProvider.MySQLUniProviderFactory).GetProviderName());
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new ClassReference[] { TMySQLRecordset.RecordsetFactory.Instance }, VariantHelper.op_Implicit(true)));
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1016, new ClassReference[] { TMySQLRecordset.RecordsetFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
				FDataSetOptions.Add(new TBooleanOption("FieldsAsString", 1005, new ClassReference[] { TMySQLRecordset.RecordsetFactory.Instance }, VariantHelper.op_Implicit(false)));
				FDataSetOptions.Add(new TBooleanOption("NullForZeroDate", 1006, new ClassReference[] { TMySQLRecordset.RecordsetFactory.Instance }, VariantHelper.op_Implicit(true)));
				FDataSetOptions.Add(new TBooleanOption("CheckRowVersion", 101, new ClassReference[] { TCustomMyDataSetService.DataSetServiceFactory.Instance }, VariantHelper.op_Implicit(false)));
				FDataSetOptions.Add(new TBooleanOption("EnableBoolean", 1014, new ClassReference[] { TMySQLRecordset.RecordsetFactory.Instance }, VariantHelper.op_Implicit(true)));
				FDataSetOptions.Add(new TBooleanOption("CreateConnection", 1015, new ClassReference[] { TMySQLRecordset.RecordsetFactory.Instance }, VariantHelper.op_Implicit(true)));
				FDataSetOptions.Add(new TBooleanOption("BinaryAsString", 1034, new ClassReference[] { TMySQLRecordset.RecordsetFactory.Instance }, VariantHelper.op_Implicit(true)));
			}
			Result = FDataSetOptions;
			return Result;
		}
		
		public override TOptionsList GetScriptOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// The script list is created once and left empty, so callers get a named list with no
			// entries rather than null.
			if ((FScriptOptions == null)) {
				FScriptOptions = new TOptionsList(((object)Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMySQLUniProvider.MySQLUniProviderFactory).GetProviderName());
			}
			Result = FScriptOptions;
			return Result;
		}
		
		public override TOptionsList GetLoaderOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// LockTable and Delayed default to false, RowsPerQuery to 0, and DuplicateKeys is an
			// enumerator option over _TMyDuplicateKeys with default _dkNone.
			if ((FLoaderOptions == null)) {
				FLoaderOptions = new TOptionsList(((object)Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMySQLUniProvider.MySQLUniProviderFactory).GetProviderName());
				FLoaderOptions.Add(new TBooleanOption("LockTable", 1037, new ClassReference[] { TMySQLLoader.LoaderFactory.Instance }, VariantHelper.op_Implicit(false)));
				FLoaderOptions.Add(new TBooleanOption("Delayed", 1038, new ClassReference[] { TMySQLLoader.LoaderFactory.Instance }, VariantHelper.op_Implicit(false)));
				FLoaderOptions.Add(new TIntegerOption("RowsPerQuery", 1039, new ClassReference[] { TMySQLLoader.LoaderFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
				FLoaderOptions.Add(new TEnumeratorOption("DuplicateKeys", 1040, new ClassReference[] { TMySQLLoader.LoaderFactory.Instance }, _TMyDuplicateKeys._dkNone, typeof(_TMyDuplicateKeys)));
			}
			Result = FLoaderOptions;
			return Result;
		}
		
		public override TOptionsList GetDumpOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// Among the dump options, UseExtSyntax is the only boolean that defaults to true;
			// CommitBatchSize defaults to 0 and InsertType to _itInsert of _TMyInsertType.
			if ((FDumpOptions == null)) {
				FDumpOptions = new TOptionsList(((object)Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMySQLUniProvider.MySQLUniProviderFactory).GetProviderName());
				FDumpOptions.Add(new TBooleanOption("AddLock", 108, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit(false)));
				FDumpOptions.Add(new TBooleanOption("DisableKeys", 109, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit(false)));
				FDumpOptions.Add(new TBooleanOption("HexBlob", 110, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit(false)));
				FDumpOptions.Add(new TBooleanOption("UseExtSyntax", 111, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit(true)));
				FDumpOptions.Add(new TBooleanOption("UseDelayedIns", 112, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit(false)));
				FDumpOptions.Add(new TIntegerOption("CommitBatchSize", 113, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
				FDumpOptions.Add(new TEnumeratorOption("InsertType", 114, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, _TMyInsertType._itInsert, typeof(_TMyInsertType)));
				FDumpOptions.Add(new TBooleanOption("BackupTables", 104, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit(false)));
				FDumpOptions.Add(new TBooleanOption("BackupViews", 105, new ClassReference[] { TCustomMyDumpProcessor.DumpProcessorFactory.Instance }, VariantHelper.op_Implicit(false)));
			}
			Result = FDumpOptions;
			return Result;
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MySQLUniProviderFactory : TUniProvider.UniProviderClass
		{
			/// <summary>
			/// Single shared factory object, assigned once by the static constructor below and
			/// returned wherever this provider class is referenced.
			/// </summary>
			public static MySQLUniProviderFactory Instance;
			public MySQLUniProviderFactory() : base()
			{
				// Records TMySQLUniProvider's type handle as the class this factory builds and
				// takes the default parent class.
				FInstanceTypeHandle = typeof(TMySQLUniProvider).TypeHandle;
				FClassParent = TUniProvider.UniProviderClass.DefaultClassParent;
			}

			static MySQLUniProviderFactory()
			{
				// Creates Instance first, then forces TMySQLUniProvider's static constructor,
				// which in turn runs the MySQLUniProvider unit's static constructor, so first use
				// of the factory also starts that initialisation.
				Instance = new TMySQLUniProvider.MySQLUniProviderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMySQLUniProvider).TypeHandle);
			}
			
			/// <summary>
			/// This name labels every option list the provider builds in the Get...Options methods
			/// above.
			/// </summary>
			public override string GetProviderName()
			{
				string Result = default(string);
				{
					Result = "MySQL";
				}
				return Result;
			}
			
			/// <summary>
			/// Builds a provider owned by AOwner; the parameterless overload below builds one
			/// without an owner.
			/// </summary>
			public override object CreateInstance(Component AOwner)
			{
				object Result = default(object);
				{
					Result = new TMySQLUniProvider(AOwner);
				}
				return Result;
			}

			public override object CreateInstance()
			{
				object Result = default(object);
				{
					Result = new TMySQLUniProvider();
				}
				return Result;
			}
		}
		
		static TMySQLUniProvider()
		{
			// Runs the MySQLUniProvider unit's static constructor before the provider class is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.MySQL.Units.MySQLUniProvider).TypeHandle);
		}
		
		public TMySQLUniProvider(Component AOwner) : base (AOwner)
		{
		}

		public TMySQLUniProvider() : base ()
		{
		}
	}
	
}
