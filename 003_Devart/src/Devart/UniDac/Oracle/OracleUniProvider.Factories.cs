/*
 * Defines one factory object per class, which the framework uses to create Oracle connect dialog
 * services, Oracle data type maps, Oracle SQL formatters and integer, string, boolean and
 * enumerator options. Each factory's static constructor stores a single shared Instance and then
 * forces the owning class's static constructor to run. Each factory's instance constructor records
 * the type handle of the class it builds and sets FClassParent to the base class's factory
 * Instance, so the factories form a chain that mirrors the class inheritance. The data types map
 * factory also translates between TFieldType values and numeric data type codes in both
 * directions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
namespace Devart.UniDac.Oracle
{
	[TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
	public partial class TOraConnectDialogService : TConnectDialogService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class OraConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceFactory
		{
			/// <summary>
			/// The `new` modifier hides the base factory's Instance, so code reaching the factory
			/// through this type gets this subclass's singleton, which is assigned once in the
			/// static constructor below.
			/// </summary>
			public static new OraConnectDialogServiceFactory Instance;
			public OraConnectDialogServiceFactory()
			{
				FInstanceTypeHandle = typeof(TOraConnectDialogService).TypeHandle;
				FClassParent = TConnectDialogService.ConnectDialogServiceFactory.Instance;
			}
			
			static OraConnectDialogServiceFactory()
			{
				Instance = new TOraConnectDialogService.OraConnectDialogServiceFactory();
				// Instance is assigned before the outer class's static constructor is forced to
				// run, so any static initialization in that class that reads this factory's
				// Instance finds it already set; the runtime runs that constructor at most once.
				RuntimeHelpers.RunClassConstructor(typeof(TOraConnectDialogService).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Each call returns a new object and does not cache it.
				return new TOraConnectDialogService();
			}
		}
	}
}
namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraServicesUni")]
	public partial class TCustomOraDataTypesMap : TDataTypesMap
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CustomOraDataTypesMapFactory : TDataTypesMap.DataTypesMapFactory
		{
			public static new CustomOraDataTypesMapFactory Instance;
			/// <summary>
			/// A plain cast gives a TFieldType for the value 52 with no named member; both mapping
			/// methods below use this constant so the two directions match.
			/// </summary>
			private const TFieldType CursorFieldType = (TFieldType) 52;
			
			public CustomOraDataTypesMapFactory()
			{
				FInstanceTypeHandle = typeof(TCustomOraDataTypesMap).TypeHandle;
				FClassParent = TDataTypesMap.DataTypesMapFactory.Instance;
			}
			
			static CustomOraDataTypesMapFactory()
			{
				Instance = new TCustomOraDataTypesMap.CustomOraDataTypesMapFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomOraDataTypesMap).TypeHandle);
			}
			
			public
			override int GetDataType(TFieldType FieldType)
			{
				int Result = 0;
				
				if (FieldType == CursorFieldType)
				{
					Result = 117;
				}
				else
				Result = Units.OraServicesUni.OraDataTypeMap[(int) (FieldType)];
				return Result;
			}
			
			public
			override TFieldType GetFieldType(ushort DataType)
			{
				TFieldType Result = new TFieldType(); // ftUnknown
				
				switch (DataType)
				{
					case 102 :
					Result = TFieldType.ftOraBlob;
					break;
					case 103  : case 123 :
					Result = TFieldType.ftOraClob;
					break;
					case 107 :
					Result = TFieldType.ftFixedChar;
					break;
					case 117 :
					Result = CursorFieldType;
					break;
					case 31 :
					Result = TFieldType.ftTimeStamp;
					break;
					// These codes return ftUnknown explicitly, so the base mapping is never
					// consulted for them.
					case 104  : case 106  : case 108  : case 109  : case 110  : case 111  : case 112  : case 113  : case 115  : case 116 :
					Result = TFieldType.ftUnknown;
					break;
					default :
					// Any unlisted code, for example 105, gets whatever the base factory returns.
					Result = base.GetFieldType(DataType);
					break;
				}
				return Result;
			}
			
			public override object CreateInstance()
			{
				return new TCustomOraDataTypesMap();
			}
		}
	}
}
namespace Devart.UniDac.Oracle
{
	[TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
	public partial class TOraSqlFormatter : TUniSqlFormatter
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class OraSqlFormatterFactory : TUniSqlFormatter.FormatterClassType
		{
			public static new OraSqlFormatterFactory Instance;
			public OraSqlFormatterFactory()
			{
				FInstanceTypeHandle = typeof(TOraSqlFormatter).TypeHandle;
				FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
			}
			
			static OraSqlFormatterFactory()
			{
				Instance = new TOraSqlFormatter.OraSqlFormatterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraSqlFormatter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new TOraSqlFormatter();
			}
		}
	}
}
namespace Devart.UniDac
{
	[TUnitName("Devart.UniDac.UniProvider")]
	public partial class TIntegerOption : TOption
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IntegerOptionFactory : TOption.OptionClass
		{
			public static new IntegerOptionFactory Instance;
			public IntegerOptionFactory()
			{
				FInstanceTypeHandle = typeof(TIntegerOption).TypeHandle;
				FClassParent = TOption.OptionClass.Instance;
			}
			
			static IntegerOptionFactory()
			{
				Instance = new TIntegerOption.IntegerOptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIntegerOption).TypeHandle);
			}
			
			/// <summary>
			/// Forwards all four arguments unchanged to the matching TIntegerOption constructor;
			/// the parameterless overload below builds the option with its default constructor.
			/// </summary>
			public override object CreateInstance(string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Variant] object DefaultValue)
			{
				return new TIntegerOption(OptionName, InternalIndex, InternalClasses, DefaultValue);
			}
			
			public override object CreateInstance()
			{
				return new TIntegerOption();
			}
		}
	}
}
namespace Devart.UniDac
{
	[TUnitName("Devart.UniDac.UniProvider")]
	public partial class TStringOption : TOption
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class StringOptionFactory : TOption.OptionClass
		{
			public static new StringOptionFactory Instance;
			public StringOptionFactory()
			{
				FInstanceTypeHandle = typeof(TStringOption).TypeHandle;
				FClassParent = TOption.OptionClass.Instance;
			}
			
			static StringOptionFactory()
			{
				Instance = new TStringOption.StringOptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TStringOption).TypeHandle);
			}
			
			/// <summary>
			/// Same pattern as the integer option factory, but it builds TStringOption.
			/// </summary>
			public override object CreateInstance(string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Variant] object DefaultValue)
			{
				return new TStringOption(OptionName, InternalIndex, InternalClasses, DefaultValue);
			}
			
			public override object CreateInstance()
			{
				return new TStringOption();
			}
		}
	}
}
namespace Devart.UniDac
{
	[TUnitName("Devart.UniDac.UniProvider")]
	public partial class TBooleanOption : TOption
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class BooleanOptionFactory : TOption.OptionClass
		{
			public static new BooleanOptionFactory Instance;
			public BooleanOptionFactory()
			{
				FInstanceTypeHandle = typeof(TBooleanOption).TypeHandle;
				FClassParent = TOption.OptionClass.Instance;
			}
			
			static BooleanOptionFactory()
			{
				Instance = new TBooleanOption.BooleanOptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBooleanOption).TypeHandle);
			}
			
			/// <summary>
			/// Same pattern again, building TBooleanOption from the four arguments.
			/// </summary>
			public override object CreateInstance(string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Variant] object DefaultValue)
			{
				return new TBooleanOption(OptionName, InternalIndex, InternalClasses, DefaultValue);
			}
			
			public override object CreateInstance()
			{
				return new TBooleanOption();
			}
		}
	}
}
namespace Devart.UniDac
{
	[TUnitName("Devart.UniDac.UniProvider")]
	public partial class TEnumeratorOption : TOption
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class EnumeratorOptionFactory : TOption.OptionClass
		{
			public static new EnumeratorOptionFactory Instance;
			public EnumeratorOptionFactory()
			{
				FInstanceTypeHandle = typeof(TEnumeratorOption).TypeHandle;
				FClassParent = TOption.OptionClass.Instance;
			}
			
			static EnumeratorOptionFactory()
			{
				Instance = new TEnumeratorOption.EnumeratorOptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TEnumeratorOption).TypeHandle);
			}
			
			/// <summary>
			/// This method is declared virtual, not override, so it adds a new five-parameter
			/// overload. It passes the extra TypeInfo through to the TEnumeratorOption constructor
			/// together with the other four arguments.
			/// </summary>
			public virtual object CreateInstance(string OptionName, int InternalIndex, ClassReference[] InternalClasses, [Variant] object DefaultValue, Type TypeInfo)
			{
				return new TEnumeratorOption(OptionName, InternalIndex, InternalClasses, DefaultValue, TypeInfo);
			}
		}
	}
}
