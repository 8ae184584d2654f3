/*
 * Plugs an OCI-based backend into the universal provider layer. The nested descriptor supplies the
 * provider name and creates provider instances, and the provider answers each role lookup (parser,
 * connection, command, record set, loader, alerter, metadata and so on) with a factory singleton.
 * It also builds parameter companion objects by field data type, and stamps fixed numeric
 * properties on connection and command objects before the base applies options. Five option lists
 * are built on first request and cached in the F*Options fields; each entry ties a name to a
 * property ID, its target classes and a default. Static constructors chain from the descriptor to
 * the provider to the unit class.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac;
using Devart.Odac.Units;
using Devart.UniDac.Oracle.Units;
using TConnectMode = Devart.Odac.TConnectMode;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.UniDac.Oracle
{
	[TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
	public class TOracleUniProvider : TUniProvider
	{
		[ComVisible(false), CLSCompliant(false)]
		public class OracleProviderDescriptor : TUniProvider.UniProviderClass
		{
			public static OracleProviderDescriptor Instance;

			/// <summary>
			/// Assigns Instance before forcing the provider's static constructor, so Instance is
			/// already non-null while that constructor and the unit class's constructor run.
			/// </summary>
			static OracleProviderDescriptor()
			{
				Instance = new OracleProviderDescriptor();
				RuntimeHelpers.RunClassConstructor(typeof(TOracleUniProvider).TypeHandle);
			}
			
			public OracleProviderDescriptor()
			{
				FInstanceTypeHandle = typeof(TOracleUniProvider).TypeHandle;
				// Parents this metaclass to the base provider metaclass's DefaultClassParent
				// rather than to a fixed Instance.
				FClassParent = TUniProvider.UniProviderClass.DefaultClassParent;
			}
			
			/// <summary>
			/// The returned string also names every options list built below, reached through
			/// ClassType(this) cast to this descriptor.
			/// </summary>
			public override string GetProviderName()
			{
				string result = "Oracle";
				return result;
			}
			
			/// <summary>
			/// Two factory overloads: this one attaches the new provider to an owning component,
			/// and the parameterless one builds an ownerless provider. Both return it typed as
			/// object.
			/// </summary>
			public override object CreateInstance(Component AOwner)
			{
				object result = new TOracleUniProvider(AOwner);
				return result;
			}
			
			public override object CreateInstance()
			{
				object result = new TOracleUniProvider();
				return result;
			}
		}

		/// <summary>
		/// Both this flag and NeedComplexUpdateFieldDefList are constant true for this provider and
		/// do not depend on any instance state.
		/// </summary>
		public override bool NeedRecreateProcCall()
		{
			bool result = true;
			return result;
		}
		
		public override bool NeedComplexUpdateFieldDefList()
		{
			bool result = true;
			return result;
		}
		
		/// <summary>
		/// This override and each Get*Class override through GetSqlFormatterClass return the value
		/// held in a static Instance field of a factory class, not a new object. Repeated calls
		/// therefore share one factory per role.
		/// </summary>
		public override TSQLParser.SqlParserClass GetParserClass()
		{
			TSQLParser.SqlParserClass result = TOraParser.OraParserFactory.Instance;
			return result;
		}
		
		public override Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
		{
			Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass result = Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance;
			return result;
		}
		
		public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
		{
			TCRConnectionPoolManager.ConnectionPoolManagerFactory result = Devart.Odac.TOraConnectionPoolManager.PoolManagerFactory.Instance;
			return result;
		}
		
		public override TCRConnection.ClassSelf GetConnectionClass()
		{
			TCRConnection.ClassSelf result = Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance;
			return result;
		}
		
		public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			TCRServerEnumerator.ServerEnumeratorFactory result = Devart.Odac.TOraServerEnumerator.ServerEnumeratorFactory.Instance;
			return result;
		}
		
		public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
		{
			TCRTransaction.CrTransactionClassRef result = Devart.Odac.TOCITransaction.TransactionFactory.Instance;
			return result;
		}
		
		public override TCRCommand.CommandFactory GetCommandClass()
		{
			TCRCommand.CommandFactory result = Devart.Odac.TOCICommand.OciCommandClass.Instance;
			return result;
		}
		
		public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
		{
			// The record-set role is served by the FieldTypeChecker singleton nested in
			// TOCIRecordSet. The same object is the target class of several data-set options
			// below.
			TCRRecordSet.CRRecordSetFactory result = Devart.Odac.TOCIRecordSet.FieldTypeChecker.Instance;
			return result;
		}
		
		public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
		{
			TDADataSetService.DADataSetServiceFactory result = Devart.Odac.TCustomOraDataSetService.DataSetServiceFactory.Instance;
			return result;
		}
		
		public override Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
		{
			Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory result = Devart.Odac.TOraScriptProcessor.ScriptProcessorFactory.Instance;
			return result;
		}
		
		public override TCRLoader.LoaderClassFactory GetLoaderClass()
		{
			TCRLoader.LoaderClassFactory result = Devart.Odac.TOCILoader.LoaderFactory.Instance;
			return result;
		}
		
		public override TCRAlerter.AlerterFactory GetAlerterClass()
		{
			TCRAlerter.AlerterFactory result = Devart.Odac.TOCIAlerter.AlerterFactory.Instance;
			return result;
		}
		
		public override TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass()
		{
			TDADumpProcessor.DumpProcessorFactory result = Devart.Odac.TCustomOraDumpProcessor.DumpProcessorFactory.Instance;
			return result;
		}
		
		public override TCRMetaData.CRMetaDataFactory GetMetaDataClass()
		{
			TCRMetaData.CRMetaDataFactory result = Devart.Odac.TOCIMetaData.MetaDataFactory.Instance;
			return result;
		}
		
		public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
		{
			TConnectDialogService.ConnectDialogServiceFactory result = TOraConnectDialogService.OraConnectDialogServiceFactory.Instance;
			return result;
		}
		
		public override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
		{
			TDataTypesMap.DataTypesMapFactory result = Devart.Odac.TCustomOraDataTypesMap.CustomOraDataTypesMapFactory.Instance;
			return result;
		}
		
		public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
		{
			TUniSqlFormatter.FormatterClassType result = TOraSqlFormatter.OraSqlFormatterFactory.Instance;
			return result;
		}
		
		/// <summary>
		/// Maps a parameter's DataType to the class of its companion object: ftBlob and ftMemo
		/// share the compressed-blob class, ftCursor gets the cursor class, and ftOraBlob and
		/// ftOraClob get the LOB class. CreateParamObject accepts and rejects the same five data
		/// types. Example: a parameter typed ftOraClob yields TOraLob.LobOwner.Instance.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]
		public override ClassReference GetParamObjectClass(TDAParam Param)
		{
			ClassReference result;
			switch (Param.DataType)
			{
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
					result = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
					break;
				case TFieldType.ftCursor:
					result = Devart.Odac.TOraCursor.OraCursorFactory.Instance;
					break;
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					result = Devart.Odac.TOraLob.LobOwner.Instance;
					break;
				default:
					// Any other data type, for example ftString, raises an exception whose text is
					// the SUnknownDataType resource string loaded from DAConsts.
					throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
			}

			return result;
		}
		
		/// <summary>
		/// Creates a fresh object on every call for the same five data types GetParamObjectClass
		/// accepts, and throws the same unknown-type exception otherwise. LOB objects start with
		/// IntPtr.Zero as their handle and then get a LobType chosen from the data type.
		/// </summary>
		public override TSharedObject CreateParamObject(TDAParam Param)
		{
			TSharedObject result;
			switch (Param.DataType)
			{
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
					result = new TCompressedBlob(false);
					break;
				case TFieldType.ftCursor:
					result = new TOraCursor();
					break;
				case TFieldType.ftOraBlob:
				case TFieldType.ftOraClob:
					result = new TOraLob(IntPtr.Zero);
					if (Param.DataType == TFieldType.ftOraClob)
					{
						// The CLOB flavour comes from the parameter's national flag: a national
						// ftOraClob parameter gets ltNClob, and any other ftOraClob gets ltClob.
						if (TDBAccessUtils.GetNational(TDBAccessUtils.DBAccessUtilsFactory.Instance, Param))
						{
							((TOraLob)result).LobType = TLobType.ltNClob;
						}
						else
						{
							((TOraLob)result).LobType = TLobType.ltClob;
						}
						// IsUnicode is only ever set to true here, and only for character LOBs
						// when OCIUnicode is on. Otherwise the LOB keeps its constructed value.
						if (OraCallUni.OCIUnicode)
						{
							((TOraLob)result).IsUnicode = true;
						}
					}
					else
					{
						((TOraLob)result).LobType = TLobType.ltBlob;
					}
					break;
				default:
					throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
			}

			return result;
		}
		
		/// <summary>
		/// Before delegating to the base, stamps fixed numeric properties on provider objects. A
		/// TOCIConnection gets props 1048 and 1049 set true, and a TOCICommand gets 1054 set false
		/// and 1055 set true. Other objects get nothing extra.
		/// </summary>
		public override void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
		{
			// The test compares the object's class reference to one factory singleton by equality,
			// so it matches only objects whose ClassType is exactly that reference.
			if (Object.Equals(TObjectHelper.ClassType(Obj), Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance))
			{
				((TOCIConnection)Obj).SetProp(1048, true);
				((TOCIConnection)Obj).SetProp(1049, true);
			}
			else
			{
				if (Object.Equals(TObjectHelper.ClassType(Obj), Devart.Odac.TOCICommand.OciCommandClass.Instance))
				{
					((TOCICommand)Obj).SetProp(1054, false);
					((TOCICommand)Obj).SetProp(1055, true);
				}
			}
			// The base call runs after the fixed properties are set, so its handling of Options
			// and SetAllProps sees objects already carrying them.
			base.SetObjectProps(Obj, Options, SetAllProps);
		}
		
		/// <summary>
		/// Builds the connection option list on the first call and caches it in FConnectionOptions,
		/// so later calls return the same list. Each entry pairs an option name with a numeric
		/// property ID, the classes the option applies to and a default. For example,
		/// StatementCacheSize uses ID 1034, targets the connection and connection-parameters
		/// classes, and defaults to 20.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList result;
			if (FConnectionOptions == null)
			{
				FConnectionOptions = new TOptionsList((TObjectHelper.ClassType(this) as OracleProviderDescriptor).GetProviderName());
				// Options listing only TOCIConnection apply to the connection object alone. Those
				// that also list the connection-parameters class, such as UseUnicode below, apply
				// there too.
				FConnectionOptions.Add(new TIntegerOption("CharLength", 1009, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, 0));
				FConnectionOptions.Add(new TStringOption("Charset", 1015, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, ""));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1023, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, false));
				FConnectionOptions.Add(new TStringOption("DateFormat", 1006, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, ""));
				FConnectionOptions.Add(new TStringOption("DateLanguage", 1016, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, ""));
				FConnectionOptions.Add(new TBooleanOption("UseOCI7", 1046, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, false));
				FConnectionOptions.Add(new TEnumeratorOption("OptimizerMode", 1045, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, TOptimizerMode.omDefault, typeof(TOptimizerMode)));
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1031, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, 0));
				FConnectionOptions.Add(new TBooleanOption("StatementCache", 1033, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, false));
				FConnectionOptions.Add(new TIntegerOption("StatementCacheSize", 1034, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, 20));
				FConnectionOptions.Add(new TStringOption("ClientIdentifier", 1044, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, ""));
				// Direct has the widest reach of the connection options, also targeting the server
				// enumerator and the connect dialog service. HomeName below also targets the
				// server enumerator.
				FConnectionOptions.Add(new TBooleanOption("Direct", 1043, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance, 
					Devart.Odac.TOraServerEnumerator.ServerEnumeratorFactory.Instance, 
					TOraConnectDialogService.OraConnectDialogServiceFactory.Instance
				}, false));
				FConnectionOptions.Add(new TEnumeratorOption("ConnectMode", 1008, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, TConnectMode.cmNormal, typeof(TConnectMode)));
				FConnectionOptions.Add(new TBooleanOption("ThreadSafety", 1002, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, true));
				FConnectionOptions.Add(new TStringOption("HomeName", 1042, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance, 
					Devart.Odac.TOraServerEnumerator.ServerEnumeratorFactory.Instance
				}, ""));
				FConnectionOptions.Add(new TStringOption("Schema", 1047, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance, 
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, ""));
				// PoolingType targets only the connection-parameters class and uses number 101.
				// KeySequence in GetDataSetOptions also uses 101 for a different class, so
				// property IDs are not unique across lists.
				FConnectionOptions.Add(new TEnumeratorOption("PoolingType", 101, new ClassReference[]
				{
					Devart.Odac.TOraConnectionParameters.OraConnectionParametersFactory.Instance
				}, TOraPoolingType.optLocal, typeof(TOraPoolingType)));
				// The four integer precision defaults are 4, 9, 18 and 0. The two BCD precisions
				// that follow are strings rather than integers, defaulting to "14,4" and "38,38".
				FConnectionOptions.Add(new TIntegerOption("PrecisionSmallint", 1050, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, 4));
				FConnectionOptions.Add(new TIntegerOption("PrecisionInteger", 1024, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, 9));
				FConnectionOptions.Add(new TIntegerOption("PrecisionLargeint", 1051, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, 18));
				FConnectionOptions.Add(new TIntegerOption("PrecisionFloat", 1025, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, 0));
				FConnectionOptions.Add(new TStringOption("PrecisionBCD", 1052, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, "14,4"));
				FConnectionOptions.Add(new TStringOption("PrecisionFMTBCD", 1053, new ClassReference[]
				{
					Devart.Odac.TOCIConnection.TOCIConnectionFactory.Instance
				}, "38,38"));
			}
			result = FConnectionOptions;
			return result;
		}
		
		/// <summary>
		/// Uses the same lazy build-and-cache as the connection list. All three SQL options target
		/// the command class. StatementCache reuses ID 1033 and the default false from the
		/// connection list, but here it targets TOCICommand instead.
		/// </summary>
		public override TOptionsList GetSQLOptions()
		{
			TOptionsList result;
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((TObjectHelper.ClassType(this) as OracleProviderDescriptor).GetProviderName());
				FSQLOptions.Add(new TBooleanOption("StatementCache", 1033, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, false));
				FSQLOptions.Add(new TBooleanOption("TemporaryLobUpdate", 1026, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, true));
				FSQLOptions.Add(new TBooleanOption("NonBlocking", 1001, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, false));
			}
			result = FSQLOptions;
			return result;
		}
		
		/// <summary>
		/// Lazily built and cached like the others. Entries are split across three target classes:
		/// the record-set singleton (FetchAll, AutoClose, DeferredLobRead, ExtendedFieldsInfo), the
		/// command class, and the dataset service for the key-sequence settings.
		/// </summary>
		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((TObjectHelper.ClassType(this) as OracleProviderDescriptor).GetProviderName());
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new ClassReference[]
				{
					Devart.Odac.TOCIRecordSet.FieldTypeChecker.Instance
				}, false));
				FDataSetOptions.Add(new TBooleanOption("AutoClose", 1003, new ClassReference[]
				{
					Devart.Odac.TOCIRecordSet.FieldTypeChecker.Instance
				}, false));
				FDataSetOptions.Add(new TBooleanOption("FieldsAsString", 50, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, false));
				FDataSetOptions.Add(new TBooleanOption("DeferredLobRead", 1007, new ClassReference[]
				{
					Devart.Odac.TOCIRecordSet.FieldTypeChecker.Instance
				}, false));
				// CacheLobs and TemporaryLobUpdate are the only boolean data-set options here that
				// default to true.
				FDataSetOptions.Add(new TBooleanOption("CacheLobs", 1010, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, true));
				FDataSetOptions.Add(new TBooleanOption("ScrollableCursor", 1013, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, false));
				FDataSetOptions.Add(new TBooleanOption("RawAsString", 1019, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, false));
				FDataSetOptions.Add(new TBooleanOption("TemporaryLobUpdate", 1026, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, true));
				FDataSetOptions.Add(new TBooleanOption("StatementCache", 1033, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, false));
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new ClassReference[]
				{
					Devart.Odac.TOCIRecordSet.FieldTypeChecker.Instance
				}, false));
				FDataSetOptions.Add(new TStringOption("KeySequence", 101, new ClassReference[]
				{
					Devart.Odac.TCustomOraDataSetService.DataSetServiceFactory.Instance
				}, ""));
				// SequenceMode is an enumerator option over _TSequenceMode that defaults to
				// _smPost. It and KeySequence are the only options aimed at the dataset service.
				FDataSetOptions.Add(new TEnumeratorOption("SequenceMode", 102, new ClassReference[]
				{
					Devart.Odac.TCustomOraDataSetService.DataSetServiceFactory.Instance
				}, _TSequenceMode._smPost, typeof(_TSequenceMode)));
				FDataSetOptions.Add(new TBooleanOption("NonBlocking", 1001, new ClassReference[]
				{
					Devart.Odac.TOCICommand.OciCommandClass.Instance
				}, false));
			}
			result = FDataSetOptions;
			return result;
		}
		
		/// <summary>
		/// The script list is created and cached but gets no entries here, so callers receive an
		/// empty list named after the provider.
		/// </summary>
		public override TOptionsList GetScriptOptions()
		{
			if (FScriptOptions == null)
			{
				FScriptOptions = new TOptionsList((TObjectHelper.ClassType(this) as OracleProviderDescriptor).GetProviderName());
			}
			TOptionsList result = FScriptOptions;
			return result;
		}
		
		/// <summary>
		/// The loader list holds one option, DirectPath, which targets the loader factory and
		/// defaults to true.
		/// </summary>
		public override TOptionsList GetLoaderOptions()
		{
			TOptionsList result;
			if (FLoaderOptions == null)
			{
				FLoaderOptions = new TOptionsList((TObjectHelper.ClassType(this) as OracleProviderDescriptor).GetProviderName());
				FLoaderOptions.Add(new TBooleanOption("DirectPath", 1059, new ClassReference[]
				{
					Devart.Odac.TOCILoader.LoaderFactory.Instance
				}, true));
			}
			result = FLoaderOptions;
			return result;
		}
		
		/// <summary>
		/// Forces the static constructor of the unit class named below the first time this provider
		/// type is initialized.
		/// </summary>
		static TOracleUniProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OracleUniProvider).TypeHandle);
		}

		/// <summary>
		/// The owner-taking constructor backs CreateInstance(Component), and the parameterless one
		/// backs CreateInstance().
		/// </summary>
		public TOracleUniProvider(Component AOwner) : base(AOwner)
		{
		}

		public TOracleUniProvider()
		{
		}
	}
}
