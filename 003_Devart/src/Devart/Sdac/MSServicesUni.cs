/*
 * Defines class-reference factories for the MS- and OLE DB-prefixed service, loader, metadata and
 * data-type-map classes of this namespace. Each factory stores the type it builds in
 * FInstanceTypeHandle and links to the matching base-class factory through FClassParent, so the
 * factories form a chain that mirrors the class hierarchy. Each static constructor publishes the
 * singleton Instance and then runs the built class's static constructor. Every CreateInstance
 * override takes the same owner arguments as the base and returns the derived object as
 * System.Object, so code holding only a base factory still gets the derived class. The loader and
 * data-type-map factories also override lookups that pick the column and record-set factories and
 * translate a few data types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Sdac;
namespace Devart.Sdac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
	public partial class TMSServerEnumerator : Devart.Dac.TCRServerEnumerator
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class ServerEnumeratorFactory : Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory
		{
			/// <summary>
			/// Declared new, so it hides the base Instance: each level keeps its own singleton, and
			/// the base factory's Instance still builds the base class.
			/// </summary>
			public static new ServerEnumeratorFactory Instance;
			
			public ServerEnumeratorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TMSServerEnumerator).TypeHandle;
				// Reading the base Instance runs the base factory's static constructor first if
				// needed, so the parent is initialised when it is linked.
				FClassParent = Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory.Instance;
			}
			
			static ServerEnumeratorFactory()
			{
				Instance = new ServerEnumeratorFactory();
				// Runs after Instance is assigned, so the enumerator's static constructor can
				// already find this factory through Instance.
				RuntimeHelpers.RunClassConstructor(typeof(TMSServerEnumerator).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new TMSServerEnumerator();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDataSetService : Devart.Dac.TDADataSetService
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class DataSetServiceFactory : Devart.Dac.TDADataSetService.DADataSetServiceFactory
		{
			public static new DataSetServiceFactory Instance;
			
			public DataSetServiceFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomMSDataSetService).TypeHandle;
				FClassParent = Devart.Dac.TDADataSetService.DADataSetServiceFactory.Instance;
			}
			
			static DataSetServiceFactory()
			{
				Instance = new DataSetServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSDataSetService).TypeHandle);
			}
			
			/// <summary>
			/// The service is built for the data set passed as AOwner.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(Devart.Dac.TMemDataSet AOwner)
			{
				object Result = new /* constructor */ TCustomMSDataSetService(AOwner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDataSetUpdater : Devart.Dac.TDADataSetUpdater
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class DataSetUpdaterFactory : Devart.Dac.TDADataSetUpdater.DADataSetUpdaterFactory
		{
			public static new DataSetUpdaterFactory Instance;
			
			public DataSetUpdaterFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomMSDataSetUpdater).TypeHandle;
				FClassParent = Devart.Dac.TDADataSetUpdater.DADataSetUpdaterFactory.Instance;
			}
			
			static DataSetUpdaterFactory()
			{
				Instance = new DataSetUpdaterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSDataSetUpdater).TypeHandle);
			}
			
			/// <summary>
			/// The updater is built for the data set service that owns it.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(Devart.Dac.TDataSetService AOwner)
			{
				object Result = new /* constructor */ TCustomMSDataSetUpdater(AOwner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSSQLGenerator : Devart.Dac.TDASQLGenerator
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class SQLGeneratorFactory : Devart.Dac.TDASQLGenerator.DASQLGeneratorFactory
		{
			public static new SQLGeneratorFactory Instance;
			
			public SQLGeneratorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomMSSQLGenerator).TypeHandle;
				FClassParent = Devart.Dac.TDASQLGenerator.DASQLGeneratorFactory.Instance;
			}
			
			static SQLGeneratorFactory()
			{
				Instance = new SQLGeneratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSSQLGenerator).TypeHandle);
			}
			
			/// <summary>
			/// The generator is built for the data set service that owns it.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(Devart.Dac.TDADataSetService Owner)
			{
				object Result = new /* constructor */ TCustomMSSQLGenerator(Owner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSScriptProcessorUni")]
	public partial class TMSScriptProcessor : Devart.Dac.TDAScriptProcessor
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class ScriptProcessorFactory : Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory
		{
			public static new ScriptProcessorFactory Instance;
			
			public ScriptProcessorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TMSScriptProcessor).TypeHandle;
				FClassParent = Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory.Instance;
			}
			
			static ScriptProcessorFactory()
			{
				Instance = new ScriptProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSScriptProcessor).TypeHandle);
			}
			
			/// <summary>
			/// The processor is built for the script that owns it.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(Devart.Dac.TDAScript Owner)
			{
				object Result = new /* constructor */ TMSScriptProcessor(Owner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBLoader : Devart.Dac.TCRLoader
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class LoaderFactory : Devart.Dac.TCRLoader.LoaderClassFactory
		{
			public static new LoaderFactory Instance;
			
			public LoaderFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBLoader).TypeHandle;
				FClassParent = Devart.Dac.TCRLoader.LoaderClassFactory.Instance;
			}
			
			static LoaderFactory()
			{
				Instance = new LoaderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBLoader).TypeHandle);
			}
			
			/// <summary>
			/// A loader created through this factory works with OLE DB record sets rather than the
			/// base record set class.
			/// </summary>
			protected internal override Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
			{
				Devart.Dac.TCRRecordSet.CRRecordSetFactory Result = Devart.Sdac.TOLEDBRecordSet.OleDbRecordSetFactory.Instance;
				return Result;
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new /* constructor */ TOLEDBLoader();
				return Result;
			}
			
			/// <summary>
			/// Columns of this loader are created by TOLEDBLoaderColumn's factory, so each column
			/// is a TOLEDBLoaderColumn.
			/// </summary>
			public override Devart.Dac.TCRLoaderColumn.LoaderColumnFactory GetColumnClass()
			{
				Devart.Dac.TCRLoaderColumn.LoaderColumnFactory Result = Devart.Sdac.TOLEDBLoaderColumn.LoaderColumnFactory.Instance;
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBLoaderColumn : Devart.Dac.TCRLoaderColumn
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class LoaderColumnFactory : Devart.Dac.TCRLoaderColumn.LoaderColumnFactory
		{
			public static new LoaderColumnFactory Instance;
			
			public LoaderColumnFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBLoaderColumn).TypeHandle;
				FClassParent = Devart.Dac.TCRLoaderColumn.LoaderColumnFactory.Instance;
			}
			
			static LoaderColumnFactory()
			{
				Instance = new LoaderColumnFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBLoaderColumn).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new /* constructor */ TOLEDBLoaderColumn();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDumpProcessor : Devart.Dac.TDADumpProcessor
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class DumpProcessorFactory : Devart.Dac.TDADumpProcessor.DumpProcessorFactory
		{
			public static new DumpProcessorFactory Instance;
			
			public DumpProcessorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomMSDumpProcessor).TypeHandle;
				FClassParent = Devart.Dac.TDADumpProcessor.DumpProcessorFactory.Instance;
			}
			
			static DumpProcessorFactory()
			{
				Instance = new DumpProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSDumpProcessor).TypeHandle);
			}
			
			/// <summary>
			/// The dump processor is built for the dump component that owns it.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(Devart.Dac.TDADump Owner)
			{
				object Result = new /* constructor */ TCustomMSDumpProcessor(Owner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBMetaData : Devart.Dac.TCRMetaData
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class MetaDataFactory : Devart.Dac.TCRMetaData.CRMetaDataFactory
		{
			public static new MetaDataFactory Instance;
			
			public MetaDataFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBMetaData).TypeHandle;
				FClassParent = Devart.Dac.TCRMetaData.CRMetaDataFactory.Instance;
			}
			
			static MetaDataFactory()
			{
				Instance = new MetaDataFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBMetaData).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new /* constructor */ TOLEDBMetaData();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDataTypesMap : Devart.Dac.TDataTypesMap
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class DataTypesMapFactory : Devart.Dac.TDataTypesMap.DataTypesMapFactory
		{
			public static new DataTypesMapFactory Instance;
			
			public DataTypesMapFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomMSDataTypesMap).TypeHandle;
				FClassParent = Devart.Dac.TDataTypesMap.DataTypesMapFactory.Instance;
			}
			
			static DataTypesMapFactory()
			{
				Instance = new DataTypesMapFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSDataTypesMap).TypeHandle);
			}
			
			/// <summary>
			/// Only two data types are handled here. GetFieldType(31) gives ftTimeStamp, and
			/// GetDataType(ftTimeStamp) gives 31 back, so that pair round-trips. Type 100 maps to
			/// ftMemo, but ftMemo itself goes to the base in GetDataType, so 100 does not
			/// round-trip. Every other value falls through to the base map.
			/// </summary>
			public override Elrevia.Vcl.TFieldType GetFieldType(ushort DataType)
			{
				Elrevia.Vcl.TFieldType Result;
				if (DataType == 31)
					Result = Elrevia.Vcl.TFieldType.ftTimeStamp;
				else if (DataType == 100)
					Result = Elrevia.Vcl.TFieldType.ftMemo;
				else
					Result = base.GetFieldType(DataType);
				return Result;
			}
			
			/// <summary>
			/// ftFmtMemo maps to 1 and ftTimeStamp to 31. Every other field type is resolved by the
			/// base map.
			/// </summary>
			public override int GetDataType(Elrevia.Vcl.TFieldType FieldType)
			{
				int Result;
				if (FieldType == Elrevia.Vcl.TFieldType.ftFmtMemo)
					Result = 1;
				else if (FieldType == Elrevia.Vcl.TFieldType.ftTimeStamp)
					Result = 31;
				else
					Result = base.GetDataType(FieldType);
				return Result;
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				// A fresh map object is created on each call.
				object Result = new /* constructor */ TCustomMSDataTypesMap();
				return Result;
			}
		}
	}
}
