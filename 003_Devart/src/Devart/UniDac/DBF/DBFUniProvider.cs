using System;
using System.Text;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.ODBCDac;
using Devart.UniDac;
namespace Devart.UniDac.DBF
{
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.DBF.DBFUniProvider")]
	public partial class TDBFFormatter : TUniSqlFormatter
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class DbfFormatterFactory : Devart.UniDac.TUniSqlFormatter.FormatterClassType //Class
		{
			public static new DbfFormatterFactory Instance;
			
			public DbfFormatterFactory()
			{
				// FInstanceTypeHandle and FClassParent describe this class reference to the base
				// machinery: the concrete type it builds and the class reference of its parent.
				FInstanceTypeHandle = typeof(Devart.UniDac.DBF.TDBFFormatter).TypeHandle;
				FClassParent = Devart.UniDac.TUniSqlFormatter.FormatterClassType.eug;
			}
			
			static DbfFormatterFactory()
			{
				// Instance is assigned before the target type's static constructor is forced to
				// run. Any static code of TDBFFormatter that reads this Instance during that run
				// finds it already set.
				Instance = new Devart.UniDac.DBF.TDBFFormatter.DbfFormatterFactory();
				// RunClassConstructor runs a type's static constructor at most once, so every
				// factory below can force it this way without running it twice.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.TDBFFormatter).TypeHandle);
			}
			
			/// <summary>
			/// Each call builds a new object. Callers receive it typed as object and cast it to the
			/// formatter type.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new Devart.UniDac.DBF.TDBFFormatter();
				return result;
			}
			
		}
		
	}
	
}

namespace Devart.ADSDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSConnectionPoolUni")]
	public partial class TADSConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class ConnectionPoolManagerFactory : Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerFactory //Class
		{
			public static new ConnectionPoolManagerFactory Instance;
			
			public ConnectionPoolManagerFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSConnectionPoolManager).TypeHandle;
				FClassParent = Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerFactory.eqt;
			}
			
			static ConnectionPoolManagerFactory()
			{
				Instance = new Devart.ADSDac.TADSConnectionPoolManager.ConnectionPoolManagerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSConnectionPoolManager).TypeHandle);
			}
			
			/// <summary>
			/// Returns a pooled connection from the one shared ADS pool manager held in
			/// ConnectionPoolManager, and creates that manager on first use. The factory object
			/// itself holds no pool; every call goes through that shared field.
			/// </summary>
			public override Devart.Dac.TCRConnection GetConnection(Devart.Dac.TCRConnectionParameters ConnectionParameters, Devart.Dac.TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
			{
				Devart.Dac.TCRConnection result;
				// The null check and the creation both run under LockPoolManagerCreate. Without
				// the lock, two threads arriving together could each build a manager, and one of
				// the two would be lost.
				Devart.ADSDac.Units.ADSConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					// SQLMonitorClass is applied only when the manager is created here. A later
					// call that passes a different monitor class does not change the one set on
					// the first call.
					if (Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager == null)
					{
						Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager = new Devart.ADSDac.TADSConnectionPoolManager();
						Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
				// Leave runs in finally, so an exception from the manager constructor does not
				// keep the lock held. If that constructor throws, the field stays null and the
				// next call tries again.
				Devart.ADSDac.Units.ADSConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// This call comes after the lock is released. Callers wait on each other only
				// while the manager is being created, not while each one gets its connection.
				result = Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				return result;
			}
			
			/// <summary>
			/// A manager built through this method is a separate object from the shared
			/// ConnectionPoolManager that GetConnection creates and uses.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new Devart.ADSDac.TADSConnectionPoolManager();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSConnectionPoolUni")]
	public partial class TADSLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class LocalConnectionPoolFactory : Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolFactory //Class
		{
			public static new LocalConnectionPoolFactory Instance;
			
			public LocalConnectionPoolFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSLocalConnectionPool).TypeHandle;
				FClassParent = Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolFactory.eti;
			}
			
			static LocalConnectionPoolFactory()
			{
				Instance = new Devart.ADSDac.TADSLocalConnectionPool.LocalConnectionPoolFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSLocalConnectionPool).TypeHandle);
			}
			
			/// <summary>
			/// Each local pool is built for one manager and one set of connection parameters, and
			/// both are passed straight to the constructor.
			/// </summary>
			public override object CreateInstance(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters)
			{
				object result = new Devart.ADSDac.TADSLocalConnectionPool(Manager, ConnectionParameters);
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.ADSDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSClassesUni")]
	public partial class TADSConnection : Devart.ODBCDac.TODBCConnection
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class ConnectionFactory : Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory //Class
		{
			public static new ConnectionFactory Instance;
			
			public ConnectionFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSConnection).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.fht;
			}
			
			static ConnectionFactory()
			{
				Instance = new Devart.ADSDac.TADSConnection.ConnectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSConnection).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.ADSDac.TADSConnection();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSClassesUni")]
	public partial class TADSCommand : Devart.ODBCDac.TODBCCommand
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class CommandFactory : Devart.ODBCDac.TODBCCommand.IParserProvider //Class
		{
			public static new CommandFactory Instance;
			
			/// <summary>
			/// This command factory does not override GetSQLInfoClass or GetParserClass, so ADS
			/// commands keep whatever the ODBC command factory returns. The Access command factory
			/// below overrides both.
			/// </summary>
			public CommandFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSCommand).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCCommand.IParserProvider.fhv;
			}
			
			static CommandFactory()
			{
				Instance = new Devart.ADSDac.TADSCommand.CommandFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSCommand).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.ADSDac.TADSCommand();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSClassesUni")]
	public partial class TADSRecordSet : Devart.ODBCDac.TODBCRecordSet
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class RecordSetFactory : Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetFactory //Class
		{
			public static new RecordSetFactory Instance;
			
			public RecordSetFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSRecordSet).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetFactory.fhu;
			}
			
			static RecordSetFactory()
			{
				Instance = new Devart.ADSDac.TADSRecordSet.RecordSetFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSRecordSet).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.ADSDac.TADSRecordSet();
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.ADSDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSServicesUni")]
	public partial class TCustomADSDataSetService : Devart.ODBCDac.TCustomODBCDataSetService
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class DataSetServiceFactory : Devart.ODBCDac.TCustomODBCDataSetService.CustomODBCDataSetServiceFactory //Class
		{
			public static new DataSetServiceFactory Instance;
			
			public DataSetServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TCustomADSDataSetService).TypeHandle;
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.fig;
			}
			
			static DataSetServiceFactory()
			{
				Instance = new Devart.ADSDac.TCustomADSDataSetService.DataSetServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TCustomADSDataSetService).TypeHandle);
			}
			
			/// <summary>
			/// The data-set service is built for the given owner data set, and this factory passes
			/// AOwner on without checking it.
			/// </summary>
			public override object CreateInstance(Devart.Dac.TMemDataSet AOwner)
			{
				object result = new Devart.ADSDac.TCustomADSDataSetService(AOwner);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSServicesUni")]
	public partial class TCustomADSDataSetUpdater : Devart.ODBCDac.TCustomODBCDataSetUpdater
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class DataSetUpdaterFactory : Devart.ODBCDac.TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory //Class
		{
			public static new DataSetUpdaterFactory Instance;
			
			public DataSetUpdaterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TCustomADSDataSetUpdater).TypeHandle;
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory.fih;
			}
			
			static DataSetUpdaterFactory()
			{
				Instance = new Devart.ADSDac.TCustomADSDataSetUpdater.DataSetUpdaterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TCustomADSDataSetUpdater).TypeHandle);
			}
			
			/// <summary>
			/// The updater is built for the given owner service, and this factory passes AOwner on
			/// without checking it.
			/// </summary>
			public override object CreateInstance(Devart.Dac.TDataSetService AOwner)
			{
				object result = new Devart.ADSDac.TCustomADSDataSetUpdater(AOwner);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSServicesUni")]
	public partial class TCustomADSSQLGenerator : Devart.Dac.TDASQLGenerator
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class SQLGeneratorFactory : Devart.Dac.TDASQLGenerator.DASQLGeneratorFactory //Class
		{
			public static new SQLGeneratorFactory Instance;
			
			public SQLGeneratorFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TCustomADSSQLGenerator).TypeHandle;
				FClassParent = Devart.Dac.TDASQLGenerator.DASQLGeneratorFactory.ete;
			}
			
			static SQLGeneratorFactory()
			{
				Instance = new Devart.ADSDac.TCustomADSSQLGenerator.SQLGeneratorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TCustomADSSQLGenerator).TypeHandle);
			}
			
			/// <summary>
			/// The SQL generator is built for the given data-set service, and this factory passes
			/// AOwner on without checking it.
			/// </summary>
			public override object CreateInstance(Devart.Dac.TDADataSetService AOwner)
			{
				object result = new Devart.ADSDac.TCustomADSSQLGenerator(AOwner);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSServicesUni")]
	public partial class TADSScriptProcessor : Devart.ODBCDac.TODBCScriptProcessor
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class ScriptProcessorFactory : Devart.ODBCDac.TODBCScriptProcessor.ODBCScriptProcessorFactory //Class
		{
			public static new ScriptProcessorFactory Instance;
			
			public ScriptProcessorFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSScriptProcessor).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCScriptProcessor.ODBCScriptProcessorFactory.fij;
			}
			
			static ScriptProcessorFactory()
			{
				Instance = new Devart.ADSDac.TADSScriptProcessor.ScriptProcessorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSScriptProcessor).TypeHandle);
			}
			
			/// <summary>
			/// The script processor is built for the given script owner, and this factory passes
			/// Owner on without checking it.
			/// </summary>
			public override object CreateInstance(Devart.Dac.TDAScript Owner)
			{
				object result = new Devart.ADSDac.TADSScriptProcessor(Owner);
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.ADSDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.ADSDac.ADSClassesUni")]
	public partial class TADSLoader : Devart.ODBCDac.TODBCLoader
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class LoaderFactory : Devart.ODBCDac.TODBCLoader.ODBCLoaderFactory //Class
		{
			public static new LoaderFactory Instance;
			
			public LoaderFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSLoader).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCLoader.ODBCLoaderFactory.fik;
			}
			
			static LoaderFactory()
			{
				Instance = new Devart.ADSDac.TADSLoader.LoaderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSLoader).TypeHandle);
			}
			
			/// <summary>
			/// The loader is tied to ADS record sets here. Without this override, the record set
			/// class inherited from the ODBC loader factory applies.
			/// </summary>
			protected internal override Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
			{
				Devart.Dac.TCRRecordSet.CRRecordSetFactory result = Devart.ADSDac.TADSRecordSet.RecordSetFactory.Instance;
				return result;
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.ADSDac.TADSLoader();
				return result;
			}
			
		}
		
	}
	
}

namespace Devart.UniDac.Advantage
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Advantage.AdvantageUniProvider")]
	public partial class TADSConnectDialogService : Devart.UniDac.TConnectDialogService
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class ConnectDialogServiceFactory : Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory //Class
		{
			public static new ConnectDialogServiceFactory Instance;
			
			public ConnectDialogServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Advantage.TADSConnectDialogService).TypeHandle;
				// Both connect-dialog factories use euf as their parent and differ only in the
				// concrete dialog service they build.
				FClassParent = Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory.euf;
			}
			
			static ConnectDialogServiceFactory()
			{
				Instance = new Devart.UniDac.Advantage.TADSConnectDialogService.ConnectDialogServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.TADSConnectDialogService).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.UniDac.Advantage.TADSConnectDialogService();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Advantage.AdvantageUniProvider")]
	public partial class TADSFormatter : TUniSqlFormatter
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class FormatterFactory : Devart.UniDac.TUniSqlFormatter.FormatterClassType //Class
		{
			public static new FormatterFactory Instance;
			
			public FormatterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Advantage.TADSFormatter).TypeHandle;
				// The ADS, Access and DBF formatter factories all use eug as their parent, so they
				// share one base formatter reference.
				FClassParent = Devart.UniDac.TUniSqlFormatter.FormatterClassType.eug;
			}
			
			static FormatterFactory()
			{
				Instance = new Devart.UniDac.Advantage.TADSFormatter.FormatterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.TADSFormatter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.UniDac.Advantage.TADSFormatter();
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.AccessDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessConnection : Devart.ODBCDac.TODBCConnection
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class ConnectionFactory : Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory //Class
		{
			public static new ConnectionFactory Instance;
			
			public ConnectionFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessConnection).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.fht;
			}
			
			static ConnectionFactory()
			{
				Instance = new Devart.AccessDac.TAccessConnection.ConnectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessConnection).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.AccessDac.TAccessConnection();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessCommand : Devart.ODBCDac.TODBCCommand
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class CommandFactory : Devart.ODBCDac.TODBCCommand.IParserProvider //Class
		{
			public static new CommandFactory Instance;
			
			public CommandFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessCommand).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCCommand.IParserProvider.fhv;
			}
			
			static CommandFactory()
			{
				Instance = new Devart.AccessDac.TAccessCommand.CommandFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessCommand).TypeHandle);
			}
			
			/// <summary>
			/// Access commands take their SQL info from AccessSqlInfoFactory.fla instead of the
			/// inherited ODBC choice.
			/// </summary>
			public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
			{
				Devart.Dac.TSQLInfo.SqlInfoClass result = Devart.AccessDac.TAccessSQLInfo.AccessSqlInfoFactory.fla;
				return result;
			}
			
			/// <summary>
			/// Access commands parse with TAccessParser, so Access text goes through the Access
			/// parser rules and not the inherited ODBC parser.
			/// </summary>
			public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
			{
				Devart.Dac.TSQLParser.SqlParserClass result = Devart.AccessDac.TAccessParser.ParserFactory.Instance;
				return result;
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.AccessDac.TAccessCommand();
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.AccessDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessParserUni")]
	public partial class TAccessParser : Devart.Dac.TSQLParser
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class ParserFactory : Devart.Dac.TSQLParser.SqlParserClass //Class
		{
			public static new ParserFactory Instance;
			
			public ParserFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessParser).TypeHandle;
				FClassParent = Devart.Dac.TSQLParser.SqlParserClass.epr;
			}
			
			static ParserFactory()
			{
				Instance = new Devart.AccessDac.TAccessParser.ParserFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessParser).TypeHandle);
			}
			
			/// <summary>
			/// The SQL text goes straight to the parser constructor, and this factory does not
			/// check it for null or empty input.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] string Text)
			{
				object result = new Devart.AccessDac.TAccessParser(Text);
				return result;
			}
			
			/// <summary>
			/// AEncoding is passed on as given and defaults to null when omitted. The text, stream
			/// and parameterless overloads each map to the matching parser constructor.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] Encoding AEncoding)
			{
				object result = new Devart.AccessDac.TAccessParser(Stream, AEncoding);
				return result;
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.AccessDac.TAccessParser();
				return result;
			}
			
		}
		
	}
	
}

namespace Devart.AccessDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessRecordSet : Devart.ODBCDac.TODBCRecordSet
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class RecordSetFactory : Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetFactory //Class
		{
			public static new RecordSetFactory Instance;
			
			public RecordSetFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessRecordSet).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetFactory.fhu;
			}
			
			static RecordSetFactory()
			{
				Instance = new Devart.AccessDac.TAccessRecordSet.RecordSetFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessRecordSet).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.AccessDac.TAccessRecordSet();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessServicesUni")]
	public partial class TCustomAccessDataSetService : Devart.ODBCDac.TCustomODBCDataSetService
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class DataSetServiceFactory : Devart.ODBCDac.TCustomODBCDataSetService.CustomODBCDataSetServiceFactory //Class
		{
			public static new DataSetServiceFactory Instance;
			
			public DataSetServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TCustomAccessDataSetService).TypeHandle;
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.fig;
			}
			
			static DataSetServiceFactory()
			{
				Instance = new Devart.AccessDac.TCustomAccessDataSetService.DataSetServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TCustomAccessDataSetService).TypeHandle);
			}
			
			public override object CreateInstance(Devart.Dac.TMemDataSet AOwner)
			{
				object result = new Devart.AccessDac.TCustomAccessDataSetService(AOwner);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessServicesUni")]
	public partial class TCustomAccessDataSetUpdater : Devart.ODBCDac.TCustomODBCDataSetUpdater
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class DataSetUpdaterFactory : Devart.ODBCDac.TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory //Class
		{
			public static new DataSetUpdaterFactory Instance;
			
			public DataSetUpdaterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TCustomAccessDataSetUpdater).TypeHandle;
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory.fih;
			}
			
			static DataSetUpdaterFactory()
			{
				Instance = new Devart.AccessDac.TCustomAccessDataSetUpdater.DataSetUpdaterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TCustomAccessDataSetUpdater).TypeHandle);
			}
			
			public override object CreateInstance(Devart.Dac.TDataSetService AOwner)
			{
				object result = new Devart.AccessDac.TCustomAccessDataSetUpdater(AOwner);
				return result;
			}
			
		}
		
	}
}
namespace Devart.AccessDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.AccessDac.AccessClassesUni")]
	public partial class TAccessLoader : Devart.ODBCDac.TODBCLoader
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class LoaderFactory : Devart.ODBCDac.TODBCLoader.ODBCLoaderFactory //Class
		{
			public static new LoaderFactory Instance;
			
			public LoaderFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessLoader).TypeHandle;
				FClassParent = Devart.ODBCDac.TODBCLoader.ODBCLoaderFactory.fik;
			}
			
			static LoaderFactory()
			{
				Instance = new Devart.AccessDac.TAccessLoader.LoaderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessLoader).TypeHandle);
			}
			
			/// <summary>
			/// The loader is tied to Access record sets here, in the same way as the ADS loader
			/// above.
			/// </summary>
			protected internal override Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
			{
				Devart.Dac.TCRRecordSet.CRRecordSetFactory result = Devart.AccessDac.TAccessRecordSet.RecordSetFactory.Instance;
				return result;
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.AccessDac.TAccessLoader();
				return result;
			}
			
		}
		
	}
	
}

namespace Devart.UniDac.Access
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Access.AccessUniProvider")]
	public partial class TAccessConnectDialogService : Devart.UniDac.TConnectDialogService
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class ConnectDialogServiceFactory : Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory //Class
		{
			public static new ConnectDialogServiceFactory Instance;
			
			public ConnectDialogServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Access.TAccessConnectDialogService).TypeHandle;
				FClassParent = Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory.euf;
			}
			
			static ConnectDialogServiceFactory()
			{
				Instance = new Devart.UniDac.Access.TAccessConnectDialogService.ConnectDialogServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.TAccessConnectDialogService).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.UniDac.Access.TAccessConnectDialogService();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Access.AccessUniProvider")]
	public partial class TAccessFormatter : TUniSqlFormatter
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class FormatterFactory : Devart.UniDac.TUniSqlFormatter.FormatterClassType //Class
		{
			public static new FormatterFactory Instance;
			
			public FormatterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Access.TAccessFormatter).TypeHandle;
				FClassParent = Devart.UniDac.TUniSqlFormatter.FormatterClassType.eug;
			}
			
			static FormatterFactory()
			{
				Instance = new Devart.UniDac.Access.TAccessFormatter.FormatterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.TAccessFormatter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.UniDac.Access.TAccessFormatter();
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.Odac
{
	
	
	internal partial class MethodInvokerThread : Elrevia.Vcl.TThread
	{
		
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new protected internal partial class OraMethodThreadFactory : Elrevia.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a //Class
		{
			public static new OraMethodThreadFactory Instance;
			
			public OraMethodThreadFactory()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.MethodInvokerThread).TypeHandle;
				FClassParent = Elrevia.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a.__nb235c1e93c71e7796b98d39c;
			}
			
			static OraMethodThreadFactory()
			{
				Instance = new Devart.Odac.MethodInvokerThread.OraMethodThreadFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.MethodInvokerThread).TypeHandle);
			}
			
			/// <summary>
			/// MethodDesc and CreateSuspended go to the thread constructor unchanged, and the
			/// factory does not start or resume the thread itself.
			/// </summary>
			public override object CreateInstance(Devart.Odac.AsyncMethodDescriptor MethodDesc, bool CreateSuspended)
			{
				object result = new Devart.Odac.MethodInvokerThread(MethodDesc, CreateSuspended);
				return result;
			}
			
		}
		
	}
	
	
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class AsyncMethodDescriptor
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class OraObjectFactory : Elrevia.Delphi.ClassReference //Class
		{
			public static OraObjectFactory Instance;
			
			public OraObjectFactory()
			{
				// No FClassParent is assigned because this reference derives directly from
				// ClassReference and has no parent reference to record.
				FInstanceTypeHandle = typeof(Devart.Odac.AsyncMethodDescriptor).TypeHandle;
			}
			
			static OraObjectFactory()
			{
				Instance = new Devart.Odac.AsyncMethodDescriptor.OraObjectFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.AsyncMethodDescriptor).TypeHandle);
			}
			
			/// <summary>
			/// Declared new virtual, so it starts a separate virtual slot. If ClassReference
			/// declares its own CreateInstance(), a call made through a ClassReference-typed
			/// variable reaches that member, not this one.
			/// </summary>
			public new virtual object CreateInstance()
			{
				object result = new Devart.Odac.AsyncMethodDescriptor();
				return result;
			}
			
		}
		
	}
	
	
	
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class OraRecordSet : Devart.Dac.TCRRecordSet
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class FieldTypeClassifier : Devart.Dac.TCRRecordSet.CRRecordSetFactory //Class
		{
			public static new FieldTypeClassifier Instance;
			
			/// <summary>
			/// This record-set factory also classifies Oracle data type codes as blob or complex
			/// for the base record-set logic.
			/// </summary>
			public FieldTypeClassifier()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraRecordSet).TypeHandle;
				FClassParent = Devart.Dac.TCRRecordSet.CRRecordSetFactory.est;
			}
			
			static FieldTypeClassifier()
			{
				Instance = new Devart.Odac.OraRecordSet.FieldTypeClassifier();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraRecordSet).TypeHandle);
			}
			
			/// <summary>
			/// Each call builds a new, empty record set, with no connection or command attached by
			/// this factory.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new Devart.Odac.OraRecordSet();
				return result;
			}
			
			/// <summary>
			/// The blob codes are the inclusive ranges 13–14 and 102–105 plus the single codes 30
			/// and 123. For example, 104 gives true, while 106 and 29 give false.
			/// </summary>
			public override bool IsBlobFieldType(ushort DataType)
			{
				bool result;
				if ((DataType >= 13 && DataType <= 14) || DataType == 30 || (DataType >= 102 && DataType <= 105) || DataType == 123)
				{
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
			
			public override bool IsComplexFieldType(ushort DataType)
			{
				bool result;
				// A code is complex if it is one of the eight listed codes, falls in 109–113 or
				// 115–116, or is a blob code. 114 lies between the two ranges, so it counts only
				// if IsBlobFieldType accepts it, and with the current blob list it does not.
				switch(DataType)
				{
					case 15:
					case 16:
					case 17:
					case 18:
					case 20:
					case 23:
					case 26:
					case 32:
					{
						result = true;
						break;
					}
					default:
					{
						if ((DataType >= 109 && DataType <= 113) || (DataType >= 115 && DataType <= 116))
						{
							result = true;
						}
						else
						{
							// Falling back to IsBlobFieldType keeps every blob code complex as
							// well, so adding a code to the blob test above also makes it complex.
							// For example, 13 is not in the switch, yet it returns true here.
							result = IsBlobFieldType(DataType);
						}
						break;
					}
				}
				return result;
			}
			
		}
		
	}
	
	
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class OraCommand : Devart.Dac.TCRCommand
	{
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)][global::System.CLSCompliantAttribute(false)]
		new public partial class CommandFactory : Devart.Dac.TCRCommand.CommandFactory //Class
		{
			public static new CommandFactory Instance;
			
			public CommandFactory()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraCommand).TypeHandle;
				FClassParent = Devart.Dac.TCRCommand.CommandFactory.eql;
			}
			
			static CommandFactory()
			{
				Instance = new Devart.Odac.OraCommand.CommandFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraCommand).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.Odac.OraCommand();
				return result;
			}
			
			/// <summary>
			/// Oracle commands take their SQL info from OraSqlInfoFactory.flr, not from the base
			/// command factory.
			/// </summary>
			public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
			{
				Devart.Dac.TSQLInfo.SqlInfoClass result = Devart.Odac.OraSqlInfo.OraSqlInfoFactory.flr;
				return result;
			}
			
			/// <summary>
			/// Oracle commands parse with OraParser3, which adds the Oracle keyword rules above.
			/// </summary>
			public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
			{
				Devart.Dac.TSQLParser.SqlParserClass result = Devart.Odac.OraParser3.ParserFactory.Instance;
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.Odac
{
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraParser")]
	public partial class OraParser3 : Devart.Dac.TSQLParser
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class ParserFactory : Devart.Dac.TSQLParser.SqlParserClass //Class
		{
			public static new ParserFactory Instance;
			public static ParserFactory fls => Instance;
			
			public ParserFactory()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraParser3).TypeHandle;
				FClassParent = Devart.Dac.TSQLParser.SqlParserClass.epr;
			}
			
			static ParserFactory()
			{
				Instance = new Devart.Odac.OraParser3.ParserFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraParser3).TypeHandle);
			}
			
			public override bool IsNumericMacroNameAllowed()
			{
				// Always returns true for this parser, whatever the macro name is.
				bool result = true;
				return result;
			}
			
			public override bool IsSelectModifier(int Code)
			{
				// Every select modifier the base parser accepts is kept, and code 1025 is accepted
				// as well.
				bool result = base.IsSelectModifier(Code) || Code == 1025;
				return result;
			}
			
			public override bool IsFunctionOrConst([System.Runtime.InteropServices.InAttribute()] string UpperedName)
			{
				// SYSDATE, USER and UID are added to whatever the base parser already treats as a
				// function or constant. A comparison result of 0 counts as a match. The literals
				// are in upper case, which fits the UpperedName parameter.
				bool result = base.IsFunctionOrConst(UpperedName) || (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "SYSDATE") == 0) || (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "USER") == 0) || (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "UID") == 0);
				return result;
			}
			
			public override bool IsQuasiColumn([System.Runtime.InteropServices.InAttribute()] string UpperedName)
			{
				// The base answer is not consulted here. ROWID is the only name this parser
				// reports as a quasi-column, and any quasi-columns known to the base parser are
				// dropped.
				bool result = Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(UpperedName, "ROWID") == 0;
				return result;
			}
			
			/// <summary>
			/// The SQL text goes straight to the parser constructor, and this factory does not
			/// check it for null or empty input.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] string Text)
			{
				object result = new Devart.Odac.OraParser3(Text);
				return result;
			}
			
			/// <summary>
			/// AEncoding is passed on as given and defaults to null when omitted, as in the Access
			/// parser factory.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] Encoding AEncoding)
			{
				object result = new Devart.Odac.OraParser3(Stream, AEncoding);
				return result;
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.Odac.OraParser3();
				return result;
			}
			
		}
		
	}
	
}
namespace Devart.Odac
{
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class ChangeSubscription : IDisposable
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class ChangeSubscriptionClassRef : Elrevia.Delphi.ClassReference //Class
		{
			public static ChangeSubscriptionClassRef Instance;
			
			public ChangeSubscriptionClassRef()
			{
				// No FClassParent is assigned, for the same reason as the other references that
				// derive directly from ClassReference.
				FInstanceTypeHandle = typeof(Devart.Odac.ChangeSubscription).TypeHandle;
			}
			
			static ChangeSubscriptionClassRef()
			{
				Instance = new Devart.Odac.ChangeSubscription.ChangeSubscriptionClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.ChangeSubscription).TypeHandle);
			}
			
			/// <summary>
			/// new virtual hides any CreateInstance() on ClassReference instead of overriding it,
			/// so this method is reached only through this type or types derived from it.
			/// </summary>
			public new virtual object CreateInstance()
			{
				object result = new Devart.Odac.ChangeSubscription();
				return result;
			}
			
		}
		
	}
	
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class OraCollection : Devart.Odac.OciCollection
	{
		
		
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class OraCollectionFactory : Devart.Odac.OciCollection.OciCollectionClassRef //Class
		{
			public static new OraCollectionFactory Instance;
			
			public OraCollectionFactory()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraCollection).TypeHandle;
				// Reading OciCollectionClassRef.Instance runs that class's static constructor
				// first, so the parent reference is already set when it is stored here.
				FClassParent = Devart.Odac.OciCollection.OciCollectionClassRef.Instance;
			}
			
			static OraCollectionFactory()
			{
				Instance = new Devart.Odac.OraCollection.OraCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraCollection).TypeHandle);
			}
			
			/// <summary>
			/// The OCI collection handle goes straight to the constructor, and this factory does
			/// not check it, so a zero handle reaches the constructor as it is.
			/// </summary>
			public override object CreateInstance(nint OCIColl)
			{
				object result = new Devart.Odac.OraCollection(OCIColl);
				return result;
			}
			
		}
		
	}
	
}

namespace Devart.Odac
{
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraClasses")]
	public partial class OciCollection : IDisposable
	{
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public partial class OciCollectionClassRef : Elrevia.Delphi.ClassReference //Class
		{
			public static OciCollectionClassRef Instance;
			
			public OciCollectionClassRef()
			{
				// No FClassParent is assigned. OraCollectionFactory uses this reference's Instance
				// as its own parent.
				FInstanceTypeHandle = typeof(Devart.Odac.OciCollection).TypeHandle;
			}
			
			static OciCollectionClassRef()
			{
				Instance = new Devart.Odac.OciCollection.OciCollectionClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OciCollection).TypeHandle);
			}
			
			/// <summary>
			/// The handle is passed on unchanged. OraCollectionFactory overrides this method, so
			/// calls through that factory build OraCollection objects instead.
			/// </summary>
			public new virtual object CreateInstance(nint OCIColl)
			{
				object result = new Devart.Odac.OciCollection(OCIColl);
				return result;
			}
			
		}
		
		
	}
	
}
