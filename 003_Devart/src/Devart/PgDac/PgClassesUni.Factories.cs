/*
 * Pairs each PostgreSQL provider class with a nested class reference that builds it and names its
 * parent reference. Each reference's constructor records the instance type handle and the base
 * class's reference as parent, so the references mirror the inheritance chain, and its
 * CreateInstance overload hands on whatever owner, collection, manager or suspend flag that family
 * takes. A static constructor builds one shared reference per type in a TypeInfo field and forces
 * the owning class's initialization. The pool manager reference also keeps one lazily created
 * manager that every GetConnection call draws from.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.PgDac
{
    #pragma warning disable 1591

	[TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLMetaData : TCRMetaData
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLMetaDataFactory : TCRMetaData.CRMetaDataFactory
		{
			/// <summary>
			/// Unlike the converter, parameter-description, transaction and parameter-info
			/// references, this one declares no Instance property, so code reaches it through
			/// PgSQLMetaDataTypeInfo.
			/// </summary>
			public static PgSQLMetaDataFactory PgSQLMetaDataTypeInfo;
			public PgSQLMetaDataFactory() : base()
			{
				// The handle recorded is the metadata class's, not the nested reference's, so the
				// reference stands for TPgSQLMetaData.
				FInstanceTypeHandle = typeof(TPgSQLMetaData).TypeHandle;
				// The parent is the generic metadata reference, matching TPgSQLMetaData :
				// TCRMetaData; most references below link their parent the same way, through the
				// base's TypeInfo field.
				FClassParent = TCRMetaData.CRMetaDataFactory.CRMetaDataTypeInfo;
			}
			
			static PgSQLMetaDataFactory()
			{
				PgSQLMetaDataTypeInfo = new TPgSQLMetaData.PgSQLMetaDataFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLMetaData).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// A new metadata object is built with no arguments on every call; the reference
				// keeps none of them.
				object result = new TPgSQLMetaData();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgBinaryConverter : TPgBufferConverter
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class ConverterContext : TPgBufferConverter.BufferConverterFactory
		{
			/// <summary>
			/// Filled by the static constructor below; the Instance property under it reads this
			/// field on every access.
			/// </summary>
			public static ConverterContext BinaryConverterTypeInfo;
			/// <summary>
			/// Hides the base Instance: code that names ConverterContext.Instance gets
			/// BinaryConverterTypeInfo, while code that names the base reference type still gets
			/// the base member.
			/// </summary>
			public static new ConverterContext Instance => BinaryConverterTypeInfo;
			/// <summary>
			/// ConverterContext is the class reference for TPgBinaryConverter. Its parent is the
			/// buffer-converter reference, matching TPgBinaryConverter : TPgBufferConverter.
			/// </summary>
			public ConverterContext() : base()
			{
				FInstanceTypeHandle = typeof(TPgBinaryConverter).TypeHandle;
				FClassParent = TPgBufferConverter.BufferConverterFactory.BufferConverterTypeInfo;
			}
			
			static ConverterContext()
			{
				BinaryConverterTypeInfo = new TPgBinaryConverter.ConverterContext();
				RuntimeHelpers.RunClassConstructor(typeof(TPgBinaryConverter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgBinaryConverter();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLParamDesc : TParamDesc
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLParamDescFactory : TParamDesc.ParamDescFactory
		{
			/// <summary>
			/// The single parameter-description reference, built when PgSQLParamDescFactory is
			/// first initialized.
			/// </summary>
			public static PgSQLParamDescFactory PgSQLParamDescTypeInfo;
			public static new PgSQLParamDescFactory Instance => PgSQLParamDescTypeInfo;
			public PgSQLParamDescFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLParamDesc).TypeHandle;
				// The parent is the base parameter-description reference, reached through
				// ParamDescTypeInfo rather than through an Instance member.
				FClassParent = TParamDesc.ParamDescFactory.ParamDescTypeInfo;
			}
			
			static PgSQLParamDescFactory()
			{
				PgSQLParamDescTypeInfo = new TPgSQLParamDesc.PgSQLParamDescFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLParamDesc).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgSQLParamDesc();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLTransaction : TCRTransaction
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLTransactionFactory : TCRTransaction.CrTransactionClassRef
		{
			/// <summary>
			/// The single transaction reference, which the Instance property below returns.
			/// </summary>
			public static PgSQLTransactionFactory PgSQLTransactionTypeInfo;
			/// <summary>
			/// A property is evaluated on each read, so Instance always returns the current value
			/// of PgSQLTransactionTypeInfo, including any later assignment to that public field.
			/// </summary>
			public static new PgSQLTransactionFactory Instance => PgSQLTransactionTypeInfo;
			public PgSQLTransactionFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLTransaction).TypeHandle;
				// Links to the generic transaction reference, matching TPgSQLTransaction :
				// TCRTransaction.
				FClassParent = TCRTransaction.CrTransactionClassRef.TransactionTypeInfo;
			}
			
			static PgSQLTransactionFactory()
			{
				PgSQLTransactionTypeInfo = new TPgSQLTransaction.PgSQLTransactionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLTransaction).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgSQLTransaction();
				return result;
			}
		}
	}

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLNotification
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class NotificationClass : ClassReference
		{
			public static NotificationClass NotificationTypeInfo;
			/// <summary>
			/// Like ObjectHandle, this is a bare ClassReference with no parent link, so
			/// CreateInstance is virtual rather than an override.
			/// </summary>
			public NotificationClass() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLNotification).TypeHandle;
			}
			
			static NotificationClass()
			{
				NotificationTypeInfo = new TPgSQLNotification.NotificationClass();
				// Touching NotificationTypeInfo therefore also initializes TPgSQLNotification,
				// even before any notification object has been built.
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLNotification).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object result = new TPgSQLNotification();
				return result;
			}
		}
	}

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLNotificationsThread : TThread
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLNotificationsThreadFactory : TThread.ThreadFactory
		{
			/// <summary>
			/// This reference overrides the suspend-flag overload of CreateInstance rather than a
			/// no-argument one.
			/// </summary>
			public static PgSQLNotificationsThreadFactory NotificationsThreadTypeInfo;
			public PgSQLNotificationsThreadFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLNotificationsThread).TypeHandle;
				// The parent is the thread base reference, so this reference sits under TThread's
				// in the chain, as the class does.
				FClassParent = TThread.ThreadFactory.ThreadTypeInfo;
			}
			
			static PgSQLNotificationsThreadFactory()
			{
				NotificationsThreadTypeInfo = new TPgSQLNotificationsThread.PgSQLNotificationsThreadFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLNotificationsThread).TypeHandle);
			}
			
			/// <summary>
			/// CreateSuspended goes to the thread constructor as given. When it is true, the new
			/// thread does not start running until it is resumed.
			/// </summary>
			public override object CreateInstance(bool CreateSuspended)
			{
				object result = new TPgSQLNotificationsThread(CreateSuspended);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgConnectionPoolUni")]
    public partial class TPgConnectionPoolManager : TCRConnectionPoolManager
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory
		{
			/// <summary>
			/// Holds only this reference; the shared manager itself lives in
			/// PgConnectionPoolUni.ConnectionPoolManager, not in the factory.
			/// </summary>
			public static PgConnectionPoolManagerFactory PgConnectionPoolManagerTypeInfo;
			public PgConnectionPoolManagerFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgConnectionPoolManager).TypeHandle;
				// Linked to the generic pool-manager reference through
				// ConnectionPoolManagerTypeInfo, matching TPgConnectionPoolManager :
				// TCRConnectionPoolManager.
				FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.ConnectionPoolManagerTypeInfo;
			}
			
			static PgConnectionPoolManagerFactory()
			{
				// Only the reference is built here; no manager exists until GetConnection is first
				// called.
				PgConnectionPoolManagerTypeInfo = new TPgConnectionPoolManager.PgConnectionPoolManagerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgConnectionPoolManager).TypeHandle);
			}
			
			/// <summary>
			/// Hands out a pooled connection through one manager shared by every caller. The
			/// manager is created lazily under LockPoolManagerCreate, so two threads arriving
			/// together cannot each build their own.
			/// </summary>
			public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
			{
				// Only creation is locked. The connection is fetched after the lock is released,
				// so callers are not serialised on InternalGetConnection.
				Units.PgConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					if (Units.PgConnectionPoolUni.ConnectionPoolManager == null)
					{
						Units.PgConnectionPoolUni.ConnectionPoolManager = new TPgConnectionPoolManager();
						// SQLMonitorClass is taken only from the call that creates the manager.
						// Monitor classes passed on later calls are ignored.
						Units.PgConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					// Released in finally so a throwing constructor does not leave the lock held.
					// If the constructor throws, the field stays null and the next call tries
					// again.
					Units.PgConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// The shared field is read after leaving the lock. This depends on it staying
				// non-null once it has been set.
				TCRConnection result = Units.PgConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				return result;
			}
			
			/// <summary>
			/// Returns a fresh manager on every call, separate from the shared one that
			/// GetConnection uses.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TPgConnectionPoolManager();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgConnectionPoolUni")]
    public partial class TPgLocalConnectionPool : TCRLocalConnectionPool
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgLocalConnectionPoolFactory : TCRLocalConnectionPool.LocalConnectionPoolFactory
		{
			/// <summary>
			/// The local pool reference's CreateInstance needs both a manager and connection
			/// parameters, so there is no no-argument override here.
			/// </summary>
			public static PgLocalConnectionPoolFactory PgLocalConnectionPoolTypeInfo;
			public PgLocalConnectionPoolFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgLocalConnectionPool).TypeHandle;
				// The parent is the generic local pool reference, matching TPgLocalConnectionPool
				// : TCRLocalConnectionPool.
				FClassParent = TCRLocalConnectionPool.LocalConnectionPoolFactory.LocalConnectionPoolTypeInfo;
			}
			
			static PgLocalConnectionPoolFactory()
			{
				// Building the reference creates no pool; pools come from CreateInstance, one per
				// call, each with the manager passed in.
				PgLocalConnectionPoolTypeInfo = new TPgLocalConnectionPool.PgLocalConnectionPoolFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgLocalConnectionPool).TypeHandle);
			}
			
			/// <summary>
			/// Manager and ConnectionParameters go straight to the pool constructor, so each pool
			/// is built for the manager that asks for it.
			/// </summary>
			public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
			{
				object result = new TPgLocalConnectionPool(Manager, ConnectionParameters);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TPgServerEnumerator : TCRServerEnumerator
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
		{
			public static PgServerEnumeratorFactory PgServerEnumeratorTypeInfo;
			public PgServerEnumeratorFactory() : base()
			{
				// Records TPgServerEnumerator's handle, the class that CreateInstance below
				// builds.
				FInstanceTypeHandle = typeof(TPgServerEnumerator).TypeHandle;
				FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.ServerEnumeratorTypeInfo;
			}
			
			static PgServerEnumeratorFactory()
			{
				PgServerEnumeratorTypeInfo = new TPgServerEnumerator.PgServerEnumeratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgServerEnumerator).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// A new enumerator is built on every call with no arguments; unlike the pool
				// manager, nothing is shared between calls.
				object result = new TPgServerEnumerator();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgDataSetService : TDADataSetService
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class CustomPgDataSetServiceFactory : TDADataSetService.DADataSetServiceFactory
		{
			/// <summary>
			/// Reached through CustomPgDataSetServiceTypeInfo; the dataset service, updater and SQL
			/// generator references each take a different owner type in CreateInstance.
			/// </summary>
			public static CustomPgDataSetServiceFactory CustomPgDataSetServiceTypeInfo;
			public CustomPgDataSetServiceFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomPgDataSetService).TypeHandle;
				// The parent is the DA dataset service reference, matching TCustomPgDataSetService
				// : TDADataSetService.
				FClassParent = TDADataSetService.DADataSetServiceFactory.DADataSetServiceTypeInfo;
			}
			
			static CustomPgDataSetServiceFactory()
			{
				CustomPgDataSetServiceTypeInfo = new TCustomPgDataSetService.CustomPgDataSetServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDataSetService).TypeHandle);
			}
			
			/// <summary>
			/// AOwner is passed to the constructor unchanged. The other owner-taking factories
			/// below do the same with their owner or collection argument.
			/// </summary>
			public override object CreateInstance(TMemDataSet AOwner)
			{
				object result = new TCustomPgDataSetService(AOwner);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgDataSetUpdater : TDADataSetUpdater
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class CustomPgDataSetUpdaterFactory : TDADataSetUpdater.DADataSetUpdaterFactory
		{
			public static CustomPgDataSetUpdaterFactory CustomPgDataSetUpdaterTypeInfo;
			public CustomPgDataSetUpdaterFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomPgDataSetUpdater).TypeHandle;
				// The parent is the DA updater reference, matching TCustomPgDataSetUpdater :
				// TDADataSetUpdater.
				FClassParent = TDADataSetUpdater.DADataSetUpdaterFactory.DADataSetUpdaterTypeInfo;
			}
			
			static CustomPgDataSetUpdaterFactory()
			{
				CustomPgDataSetUpdaterTypeInfo = new TCustomPgDataSetUpdater.CustomPgDataSetUpdaterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDataSetUpdater).TypeHandle);
			}
			
			/// <summary>
			/// The owner here is typed TDataSetService, while the SQL generator's factory below
			/// asks for a TDADataSetService.
			/// </summary>
			public override object CreateInstance(TDataSetService AOwner)
			{
				object result = new TCustomPgDataSetUpdater(AOwner);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TPgParamInfo : TDAParamInfo
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgParamInfoFactory : TDAParamInfo.ParamInfoFactory
		{
			/// <summary>
			/// The parameter-info reference, built once by the static constructor and returned by
			/// Instance.
			/// </summary>
			public static PgParamInfoFactory PgParamInfoTypeInfo;
			/// <summary>
			/// Hides the base Instance as the converter and transaction references do, so
			/// ParamInfoFactory.Instance and PgParamInfoFactory.Instance name different members.
			/// </summary>
			public static new PgParamInfoFactory Instance => PgParamInfoTypeInfo;
			public PgParamInfoFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgParamInfo).TypeHandle;
				FClassParent = TDAParamInfo.ParamInfoFactory.ParamInfoTypeInfo;
			}
			
			static PgParamInfoFactory()
			{
				PgParamInfoTypeInfo = new TPgParamInfo.PgParamInfoFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgParamInfo).TypeHandle);
			}
			
			public override object CreateInstance(TCollection Collection)
			{
				object result = new TPgParamInfo(Collection);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgSQLGenerator : TDASQLGenerator
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class CustomPgSQLGeneratorFactory : TDASQLGenerator.DASQLGeneratorFactory
		{
			public static CustomPgSQLGeneratorFactory CustomPgSQLGeneratorTypeInfo;
			public CustomPgSQLGeneratorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomPgSQLGenerator).TypeHandle;
				// The parent is the DA SQL generator reference, matching TCustomPgSQLGenerator :
				// TDASQLGenerator.
				FClassParent = TDASQLGenerator.DASQLGeneratorFactory.DASQLGeneratorTypeInfo;
			}
			
			static CustomPgSQLGeneratorFactory()
			{
				CustomPgSQLGeneratorTypeInfo = new TCustomPgSQLGenerator.CustomPgSQLGeneratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomPgSQLGenerator).TypeHandle);
			}
			
			public override object CreateInstance(TDADataSetService AOwner)
			{
				object result = new TCustomPgSQLGenerator(AOwner);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgScriptProcessorUni")]
    public partial class TPgScriptProcessor : TDAScriptProcessor
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgScriptProcessorFactory : TDAScriptProcessor.ScriptProcessorFactory
		{
			public static PgScriptProcessorFactory PgScriptProcessorTypeInfo;
			public PgScriptProcessorFactory() : base()
			{
				// The handle names TPgScriptProcessor; the parent set next is the generic script
				// processor reference.
				FInstanceTypeHandle = typeof(TPgScriptProcessor).TypeHandle;
				FClassParent = TDAScriptProcessor.ScriptProcessorFactory.ScriptProcessorTypeInfo;
			}
			
			static PgScriptProcessorFactory()
			{
				PgScriptProcessorTypeInfo = new TPgScriptProcessor.PgScriptProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgScriptProcessor).TypeHandle);
			}
			
			public override object CreateInstance(TDAScript Owner)
			{
				object result = new TPgScriptProcessor(Owner);
				return result;
			}
		}
	}

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLLoader : TCRLoader
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLLoaderFactory : TCRLoader.LoaderClassFactory
		{
			public static PgSQLLoaderFactory PgSQLLoaderTypeInfo;
			public PgSQLLoaderFactory() : base()
			{
				// The handle is TPgSQLLoader's; GetRecordSetClass and GetColumnClass below supply
				// the record set and column references that go with this loader.
				FInstanceTypeHandle = typeof(TPgSQLLoader).TypeHandle;
				FClassParent = TCRLoader.LoaderClassFactory.LoaderTypeInfo;
			}
			
			static PgSQLLoaderFactory()
			{
				PgSQLLoaderTypeInfo = new TPgSQLLoader.PgSQLLoaderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLoader).TypeHandle);
			}
			
			/// <summary>
			/// The loader's record set class comes from this reference, so the loader works against
			/// TPgSQLRecordSet. Changing it changes the record set type used.
			/// </summary>
			protected internal override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
			{
				TCRRecordSet.CRRecordSetFactory result = TPgSQLRecordSet.RecordSetFactory.RecordSetTypeInfo;
				return result;
			}
			
			public override object CreateInstance()
			{
				object result = new TPgSQLLoader();
				return result;
			}
			
			/// <summary>
			/// Returns the shared TPgSQLLoaderColumn reference, so every column created through it
			/// is a TPgSQLLoaderColumn.
			/// </summary>
			public override TCRLoaderColumn.LoaderColumnFactory GetColumnClass()
			{
				TCRLoaderColumn.LoaderColumnFactory result = TPgSQLLoaderColumn.PgSQLLoaderColumnFactory.PgSQLLoaderColumnTypeInfo;
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLLoaderColumn : TCRLoaderColumn
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLLoaderColumnFactory : TCRLoaderColumn.LoaderColumnFactory
		{
			public static PgSQLLoaderColumnFactory PgSQLLoaderColumnTypeInfo;
			public PgSQLLoaderColumnFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLLoaderColumn).TypeHandle;
				// The parent is the generic loader column reference, matching TPgSQLLoaderColumn :
				// TCRLoaderColumn.
				FClassParent = TCRLoaderColumn.LoaderColumnFactory.LoaderColumnTypeInfo;
			}
			
			static PgSQLLoaderColumnFactory()
			{
				// This is the field that the loader's reference returns from GetColumnClass;
				// reading it there runs this static constructor first if it has not run yet.
				PgSQLLoaderColumnTypeInfo = new TPgSQLLoaderColumn.PgSQLLoaderColumnFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLoaderColumn).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgSQLLoaderColumn();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLAlerter : TCRAlerter
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLAlerterFactory : TCRAlerter.AlerterFactory
		{
			/// <summary>
			/// The alerter reference; unlike the Oracle alerter's, it is exposed as
			/// PgSQLAlerterTypeInfo with no Instance member.
			/// </summary>
			public static PgSQLAlerterFactory PgSQLAlerterTypeInfo;
			public PgSQLAlerterFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLAlerter).TypeHandle;
				// The parent is the generic alerter reference, matching TPgSQLAlerter :
				// TCRAlerter.
				FClassParent = TCRAlerter.AlerterFactory.AlerterTypeInfo;
			}
			
			/// <summary>
			/// As with every factory here, the shared reference is stored before the alerter type's
			/// static constructor is forced to run.
			/// </summary>
			static PgSQLAlerterFactory()
			{
				PgSQLAlerterTypeInfo = new TPgSQLAlerter.PgSQLAlerterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLAlerter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// A new alerter on every call, built with no arguments.
				object result = new TPgSQLAlerter();
				return result;
			}
		}
	}

    #pragma warning restore 1591
}
