/*
 * Supplies class-level factory objects for the DBF, Advantage (ADS) and Access provider types.
 * Each factory is nested in the type it builds and derives from the factory of that type's base
 * class. Every factory keeps one static Instance, and its constructor records the handle of the
 * produced type and a link to the parent factory's Instance, so the factories form a chain that
 * mirrors the class hierarchy. Callers hold a factory and call CreateInstance to get objects. Some
 * factories also hand back other factories (parser, SQL info, record set) or, for the ADS pool
 * manager, connections from one lazily created shared manager.
 */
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
			/// <summary>
			/// Hides the base factory's Instance with a separate static field, so
			/// DbfFormatterFactory.Instance and TUniSqlFormatter.FormatterClassType.Instance are
			/// different objects; code that reads Instance through the base type name gets the base
			/// singleton, not this one.
			/// </summary>
			public static new DbfFormatterFactory Instance;
			
			/// <summary>
			/// Runs once, from the static constructor below; it only fills in the two fields that
			/// describe what this factory produces and who its parent is.
			/// </summary>
			public DbfFormatterFactory()
			{
				// FInstanceTypeHandle identifies the concrete type this factory builds, here
				// TDBFFormatter rather than the generic formatter.
				FInstanceTypeHandle = typeof(Devart.UniDac.DBF.TDBFFormatter).TypeHandle;
				// Links to the generic formatter factory, so following FClassParent upward from
				// here reaches the factory that belongs to the base class TUniSqlFormatter.
				FClassParent = Devart.UniDac.TUniSqlFormatter.FormatterClassType.Instance;
			}
			
			/// <summary>
			/// The runtime runs a static constructor once, before the first access to a static
			/// member such as Instance, so the singleton exists by the time any caller reads it.
			/// </summary>
			static DbfFormatterFactory()
			{
				// Instance is assigned before the formatter's static constructor is forced on the
				// next line, so if that constructor reads DbfFormatterFactory.Instance it finds
				// the singleton instead of null.
				Instance = new Devart.UniDac.DBF.TDBFFormatter.DbfFormatterFactory();
				// RunClassConstructor makes TDBFFormatter's static constructor run now if it has
				// not run yet, so the formatter type's static state is ready as soon as its
				// factory exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.TDBFFormatter).TypeHandle);
			}
			
			/// <summary>
			/// Builds a new TDBFFormatter with its parameterless constructor on every call; the
			/// result is typed as object to match the overridden base signature.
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
			/// <summary>
			/// Separate singleton for the ADS pool manager factory; it hides, and does not replace,
			/// the Instance of TCRConnectionPoolManager.ConnectionPoolManagerFactory.
			/// </summary>
			public static new ConnectionPoolManagerFactory Instance;
			
			public ConnectionPoolManagerFactory()
			{
				// Marks TADSConnectionPoolManager as the type this factory produces.
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSConnectionPoolManager).TypeHandle;
				// Parent link to the generic pool manager factory in Devart.Dac, one step up the
				// factory chain.
				FClassParent = Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			}
			
			static ConnectionPoolManagerFactory()
			{
				// Created before the manager type's static constructor is forced, for the same
				// reason as in the other factories: that constructor can already see a non-null
				// Instance.
				Instance = new Devart.ADSDac.TADSConnectionPoolManager.ConnectionPoolManagerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSConnectionPoolManager).TypeHandle);
			}
			
			/// <summary>
			/// Returns a connection from the single ADS pool manager kept in
			/// ADSConnectionPoolUni.ConnectionPoolManager, creating that manager on the first call
			/// and reusing it afterwards.
			/// </summary>
			public override Devart.Dac.TCRConnection GetConnection(Devart.Dac.TCRConnectionParameters ConnectionParameters, Devart.Dac.TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
			{
				Devart.Dac.TCRConnection result;
				// LockPoolManagerCreate serialises the null check and the creation below, so two
				// threads arriving together cannot both build a manager and have one overwrite the
				// other.
				Devart.ADSDac.Units.ADSConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					// Only the first caller builds the manager, and SQLMonitorClass is applied
					// only then. If the first call passes monitor factory A and a later one passes
					// B, the shared manager keeps A.
					if (Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager == null)
					{
						Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager = new Devart.ADSDac.TADSConnectionPoolManager();
						Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
				// Leave sits in finally so the lock is released even when creation throws. If the
				// constructor throws, the field stays null and the next caller tries to create the
				// manager again.
				Devart.ADSDac.Units.ADSConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// The connection is fetched after the lock is released, so this lock covers only
				// manager creation; concurrent callers reach InternalGetConnection on the same
				// shared manager at the same time.
				result = Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				return result;
			}
			
			/// <summary>
			/// Unlike GetConnection, this builds a separate manager that is not stored in
			/// ADSConnectionPoolUni.ConnectionPoolManager, so GetConnection never hands out its
			/// connections.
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
			/// <summary>
			/// Singleton for building ADS local pools; hides the generic
			/// TCRLocalConnectionPool.LocalConnectionPoolFactory.Instance.
			/// </summary>
			public static new LocalConnectionPoolFactory Instance;
			
			public LocalConnectionPoolFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSLocalConnectionPool).TypeHandle;
				// Parent is the generic local pool factory, so ADS local pools sit directly under
				// the Devart.Dac pool hierarchy.
				FClassParent = Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolFactory.Instance;
			}
			
			static LocalConnectionPoolFactory()
			{
				Instance = new Devart.ADSDac.TADSLocalConnectionPool.LocalConnectionPoolFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSLocalConnectionPool).TypeHandle);
			}
			
			/// <summary>
			/// Each local pool needs its owning Manager and the ConnectionParameters it serves;
			/// both are passed unchanged to the TADSLocalConnectionPool constructor, so through
			/// this factory a pool cannot be built without them.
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
			/// <summary>
			/// Singleton for ADS connections; being a separate field, it does not affect
			/// TODBCConnection.ODBCConnectionFactory.Instance.
			/// </summary>
			public static new ConnectionFactory Instance;
			
			public ConnectionFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSConnection).TypeHandle;
				// ADS connections extend ODBC connections, so this parent link puts the ADS
				// connection factory under the ODBC connection factory in the chain.
				FClassParent = Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.Instance;
			}
			
			static ConnectionFactory()
			{
				Instance = new Devart.ADSDac.TADSConnection.ConnectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSConnection).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Creates a bare TADSConnection; nothing here sets connection parameters, which is
				// left to the caller.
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
			/// <summary>
			/// Singleton for ADS commands, declared as a subclass of TODBCCommand.IParserProvider.
			/// </summary>
			public static new CommandFactory Instance;
			
			public CommandFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSCommand).TypeHandle;
				// Parent is IParserProvider.Instance, the factory of the ODBC command base class.
				FClassParent = Devart.ODBCDac.TODBCCommand.IParserProvider.Instance;
			}
			
			static CommandFactory()
			{
				Instance = new Devart.ADSDac.TADSCommand.CommandFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSCommand).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Builds a new TADSCommand with no arguments on each call.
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
			/// <summary>
			/// Singleton read by TADSLoader.LoaderFactory.GetRecordSetClass, which is how an ADS
			/// loader gets ADS record sets.
			/// </summary>
			public static new RecordSetFactory Instance;
			
			public RecordSetFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSRecordSet).TypeHandle;
				// Links the ADS record set factory under the ODBC record set factory, matching
				// TADSRecordSet's base class.
				FClassParent = Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetFactory.Instance;
			}
			
			static RecordSetFactory()
			{
				Instance = new Devart.ADSDac.TADSRecordSet.RecordSetFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSRecordSet).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Each call returns a new, independent TADSRecordSet.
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
			/// <summary>
			/// Singleton for the ADS data set service factory, distinct from the ODBC one it
			/// derives from.
			/// </summary>
			public static new DataSetServiceFactory Instance;
			
			public DataSetServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TCustomADSDataSetService).TypeHandle;
				// Parent is the ODBC data set service factory, as TCustomADSDataSetService extends
				// TCustomODBCDataSetService.
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.Instance;
			}
			
			static DataSetServiceFactory()
			{
				Instance = new Devart.ADSDac.TCustomADSDataSetService.DataSetServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TCustomADSDataSetService).TypeHandle);
			}
			
			/// <summary>
			/// The service is built for a specific TMemDataSet; AOwner is passed straight to the
			/// constructor, which is what ties the new service to that data set.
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
			/// <summary>
			/// Singleton for ADS data set updaters.
			/// </summary>
			public static new DataSetUpdaterFactory Instance;
			
			public DataSetUpdaterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TCustomADSDataSetUpdater).TypeHandle;
				// Parent link to the ODBC updater factory, mirroring the class inheritance.
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory.Instance;
			}
			
			static DataSetUpdaterFactory()
			{
				Instance = new Devart.ADSDac.TCustomADSDataSetUpdater.DataSetUpdaterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TCustomADSDataSetUpdater).TypeHandle);
			}
			
			/// <summary>
			/// An updater is owned by a data set service rather than by the data set itself: AOwner
			/// here is the TDataSetService, so the ownership runs data set, then service, then
			/// updater.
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
			/// <summary>
			/// Singleton for ADS SQL generators.
			/// </summary>
			public static new SQLGeneratorFactory Instance;
			
			public SQLGeneratorFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TCustomADSSQLGenerator).TypeHandle;
				// Unlike most ADS factories here, the parent is the Devart.Dac generator factory
				// and not an ODBC one, because TCustomADSSQLGenerator derives from TDASQLGenerator
				// directly.
				FClassParent = Devart.Dac.TDASQLGenerator.DASQLGeneratorFactory.Instance;
			}
			
			static SQLGeneratorFactory()
			{
				Instance = new Devart.ADSDac.TCustomADSSQLGenerator.SQLGeneratorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TCustomADSSQLGenerator).TypeHandle);
			}
			
			/// <summary>
			/// The generator takes a TDADataSetService as owner and receives it unchanged in its
			/// constructor.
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
			/// <summary>
			/// Singleton for ADS script processors.
			/// </summary>
			public static new ScriptProcessorFactory Instance;
			
			public ScriptProcessorFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSScriptProcessor).TypeHandle;
				// Parent is the ODBC script processor factory, matching TADSScriptProcessor's base
				// class.
				FClassParent = Devart.ODBCDac.TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
			}
			
			static ScriptProcessorFactory()
			{
				Instance = new Devart.ADSDac.TADSScriptProcessor.ScriptProcessorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSScriptProcessor).TypeHandle);
			}
			
			/// <summary>
			/// A processor is created for one TDAScript, passed as Owner to the constructor.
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
			/// <summary>
			/// Singleton for ADS loaders.
			/// </summary>
			public static new LoaderFactory Instance;
			
			public LoaderFactory()
			{
				FInstanceTypeHandle = typeof(Devart.ADSDac.TADSLoader).TypeHandle;
				// Parent link to the ODBC loader factory.
				FClassParent = Devart.ODBCDac.TODBCLoader.ODBCLoaderFactory.Instance;
			}
			
			static LoaderFactory()
			{
				Instance = new Devart.ADSDac.TADSLoader.LoaderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.TADSLoader).TypeHandle);
			}
			
			/// <summary>
			/// Tells the loader which record set factory to use; returning the ADS one means an ADS
			/// loader works with TADSRecordSet instead of the ODBC record set.
			/// </summary>
			protected internal override Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
			{
				// Returned as the base CRRecordSetFactory type; reading RecordSetFactory.Instance
				// here also triggers that factory's static constructor if it has not run yet.
				Devart.Dac.TCRRecordSet.CRRecordSetFactory result = Devart.ADSDac.TADSRecordSet.RecordSetFactory.Instance;
				return result;
			}
			
			public override object CreateInstance()
			{
				// Creates a loader with no arguments; the record set it uses comes from
				// GetRecordSetClass above, not from this constructor call.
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
			/// <summary>
			/// Singleton for the Advantage connect dialog service.
			/// </summary>
			public static new ConnectDialogServiceFactory Instance;
			
			public ConnectDialogServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Advantage.TADSConnectDialogService).TypeHandle;
				// Parent is the generic UniDac connect dialog service factory.
				FClassParent = Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory.Instance;
			}
			
			static ConnectDialogServiceFactory()
			{
				Instance = new Devart.UniDac.Advantage.TADSConnectDialogService.ConnectDialogServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.TADSConnectDialogService).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Builds a new TADSConnectDialogService on each call.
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
			/// <summary>
			/// Singleton for the Advantage formatter; like the DBF one, it derives from
			/// TUniSqlFormatter.FormatterClassType.
			/// </summary>
			public static new FormatterFactory Instance;
			
			public FormatterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Advantage.TADSFormatter).TypeHandle;
				// Shares its parent with the DBF formatter factory, so both provider formatters
				// sit side by side under the same generic formatter factory.
				FClassParent = Devart.UniDac.TUniSqlFormatter.FormatterClassType.Instance;
			}
			
			static FormatterFactory()
			{
				Instance = new Devart.UniDac.Advantage.TADSFormatter.FormatterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.TADSFormatter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Returns a fresh TADSFormatter.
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
			/// <summary>
			/// Singleton for Access connections.
			/// </summary>
			public static new ConnectionFactory Instance;
			
			public ConnectionFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessConnection).TypeHandle;
				// Access connections, like ADS ones, sit under the ODBC connection factory.
				FClassParent = Devart.ODBCDac.TODBCConnection.ODBCConnectionFactory.Instance;
			}
			
			static ConnectionFactory()
			{
				Instance = new Devart.AccessDac.TAccessConnection.ConnectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessConnection).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Creates an unconfigured TAccessConnection.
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
			/// <summary>
			/// Singleton for Access commands.
			/// </summary>
			public static new CommandFactory Instance;
			
			public CommandFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessCommand).TypeHandle;
				// Parent is the ODBC command factory, IParserProvider.Instance.
				FClassParent = Devart.ODBCDac.TODBCCommand.IParserProvider.Instance;
			}
			
			static CommandFactory()
			{
				Instance = new Devart.AccessDac.TAccessCommand.CommandFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessCommand).TypeHandle);
			}
			
			/// <summary>
			/// Access commands take their SQL info from AccessSqlInfoFactory.Instance instead of the
			/// inherited ODBC choice.
			/// </summary>
			public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
			{
				Devart.Dac.TSQLInfo.SqlInfoClass result = Devart.AccessDac.TAccessSQLInfo.AccessSqlInfoFactory.Instance;
				return result;
			}
			
			/// <summary>
			/// Gives Access commands the Access parser factory; a command built through this
			/// factory parses SQL with TAccessParser through that factory's CreateInstance
			/// overloads.
			/// </summary>
			public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
			{
				// Returned as the base SqlParserClass; reading ParserFactory.Instance also
				// triggers the parser factory's static constructor if needed.
				Devart.Dac.TSQLParser.SqlParserClass result = Devart.AccessDac.TAccessParser.ParserFactory.Instance;
				return result;
			}
			
			public override object CreateInstance()
			{
				// Creates a new TAccessCommand; the SQL info and parser it should use come from
				// the two overrides above.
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
			/// <summary>
			/// Singleton for Access parsers, reached through
			/// TAccessCommand.CommandFactory.GetParserClass.
			/// </summary>
			public static new ParserFactory Instance;
			
			public ParserFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessParser).TypeHandle;
				// Parent link to the generic SqlParserClass factory of TSQLParser.
				FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
			}
			
			static ParserFactory()
			{
				Instance = new Devart.AccessDac.TAccessParser.ParserFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessParser).TypeHandle);
			}
			
			/// <summary>
			/// Builds a parser over an SQL string; Text is passed to the TAccessParser constructor
			/// as is.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] string Text)
			{
				object result = new Devart.AccessDac.TAccessParser(Text);
				return result;
			}
			
			/// <summary>
			/// Builds a parser that reads from a TStream; AEncoding defaults to null when omitted,
			/// and that null is handed to the constructor unchanged.
			/// </summary>
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] Encoding AEncoding)
			{
				object result = new Devart.AccessDac.TAccessParser(Stream, AEncoding);
				return result;
			}
			
			/// <summary>
			/// Parameterless overload, which builds a parser with no input text or stream.
			/// </summary>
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
			/// <summary>
			/// Singleton returned by TAccessLoader.LoaderFactory.GetRecordSetClass.
			/// </summary>
			public static new RecordSetFactory Instance;
			
			public RecordSetFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessRecordSet).TypeHandle;
				// Parent is the ODBC record set factory, matching TAccessRecordSet's base class.
				FClassParent = Devart.ODBCDac.TODBCRecordSet.ODBCRecordSetFactory.Instance;
			}
			
			static RecordSetFactory()
			{
				Instance = new Devart.AccessDac.TAccessRecordSet.RecordSetFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessRecordSet).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Each call returns a separate TAccessRecordSet.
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
			/// <summary>
			/// Singleton for the Access data set service factory.
			/// </summary>
			public static new DataSetServiceFactory Instance;
			
			public DataSetServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TCustomAccessDataSetService).TypeHandle;
				// Parent is the ODBC data set service factory.
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetService.CustomODBCDataSetServiceFactory.Instance;
			}
			
			static DataSetServiceFactory()
			{
				Instance = new Devart.AccessDac.TCustomAccessDataSetService.DataSetServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TCustomAccessDataSetService).TypeHandle);
			}
			
			/// <summary>
			/// The service is created for the TMemDataSet given as AOwner, the same ownership rule
			/// as the ADS service factory.
			/// </summary>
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
			/// <summary>
			/// Singleton for Access data set updaters.
			/// </summary>
			public static new DataSetUpdaterFactory Instance;
			
			public DataSetUpdaterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TCustomAccessDataSetUpdater).TypeHandle;
				// Parent link to the ODBC updater factory.
				FClassParent = Devart.ODBCDac.TCustomODBCDataSetUpdater.CustomODBCDataSetUpdaterFactory.Instance;
			}
			
			static DataSetUpdaterFactory()
			{
				Instance = new Devart.AccessDac.TCustomAccessDataSetUpdater.DataSetUpdaterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TCustomAccessDataSetUpdater).TypeHandle);
			}
			
			/// <summary>
			/// The updater's owner is the data set service that uses it, passed unchanged to the
			/// constructor.
			/// </summary>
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
			/// <summary>
			/// Singleton for Access loaders.
			/// </summary>
			public static new LoaderFactory Instance;
			
			public LoaderFactory()
			{
				FInstanceTypeHandle = typeof(Devart.AccessDac.TAccessLoader).TypeHandle;
				// Parent is the ODBC loader factory.
				FClassParent = Devart.ODBCDac.TODBCLoader.ODBCLoaderFactory.Instance;
			}
			
			static LoaderFactory()
			{
				Instance = new Devart.AccessDac.TAccessLoader.LoaderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.TAccessLoader).TypeHandle);
			}
			
			/// <summary>
			/// Makes Access loaders work with TAccessRecordSet rather than the ODBC record set, as
			/// the ADS loader factory does for ADS.
			/// </summary>
			protected internal override Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
			{
				Devart.Dac.TCRRecordSet.CRRecordSetFactory result = Devart.AccessDac.TAccessRecordSet.RecordSetFactory.Instance;
				return result;
			}
			
			public override object CreateInstance()
			{
				// Creates a new TAccessLoader with no arguments.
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
			/// <summary>
			/// Singleton for the Access connect dialog service.
			/// </summary>
			public static new ConnectDialogServiceFactory Instance;
			
			public ConnectDialogServiceFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Access.TAccessConnectDialogService).TypeHandle;
				// Parent is the generic UniDac connect dialog service factory, the same one the
				// Advantage dialog factory uses.
				FClassParent = Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory.Instance;
			}
			
			static ConnectDialogServiceFactory()
			{
				Instance = new Devart.UniDac.Access.TAccessConnectDialogService.ConnectDialogServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.TAccessConnectDialogService).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Returns a new TAccessConnectDialogService on each call.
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
			/// <summary>
			/// Singleton for the Access formatter, a third sibling under the generic formatter
			/// factory next to the DBF and Advantage ones.
			/// </summary>
			public static new FormatterFactory Instance;
			
			public FormatterFactory()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.Access.TAccessFormatter).TypeHandle;
				// Parent link to TUniSqlFormatter.FormatterClassType.Instance.
				FClassParent = Devart.UniDac.TUniSqlFormatter.FormatterClassType.Instance;
			}
			
			static FormatterFactory()
			{
				Instance = new Devart.UniDac.Access.TAccessFormatter.FormatterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.TAccessFormatter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Builds a new TAccessFormatter on every call.
				object result = new Devart.UniDac.Access.TAccessFormatter();
				return result;
			}
			
		}
		
	}
	
}
