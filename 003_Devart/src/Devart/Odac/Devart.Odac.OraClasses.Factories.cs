/*
 * Provides the class references for the Oracle call layer: a thread factory, a method descriptor
 * factory, the record set's field-type classifier, the command and parser factories, and the
 * collection factories. Each keeps one singleton, created in its static constructor before the
 * described class's own static constructor is forced. OraCommand's factory ties commands to
 * Oracle's SQL info and to OraParser3's parser factory, whose overrides widen the base parser's
 * rules with Oracle names. The collection references build instances from a native collection
 * handle.
 */
using System;
using System.Text;
// Odac class references that stood in UniDac/DBF/DBFAdvantageAccess.Factories.cs; moved here so Odac compiles without the ODBC families.
namespace Devart.Odac
{
	
	
	internal partial class MethodInvokerThread : Elrevia.Vcl.TThread
	{
		
		[global::System.CLSCompliantAttribute(false)][global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new protected internal partial class OraMethodThreadFactory : Elrevia.Vcl.TThread.ThreadFactory //Class
		{
			public static new OraMethodThreadFactory Instance;
			
			public OraMethodThreadFactory()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.MethodInvokerThread).TypeHandle;
				FClassParent = Elrevia.Vcl.TThread.ThreadFactory.Instance;
			}
			
			static OraMethodThreadFactory()
			{
				Instance = new Devart.Odac.MethodInvokerThread.OraMethodThreadFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.MethodInvokerThread).TypeHandle);
			}
			
			/// <summary>
			/// Passes the descriptor and the CreateSuspended flag unchanged to the thread
			/// constructor, so whether the thread starts at once is decided there.
			/// </summary>
			public virtual object CreateInstance(Devart.Odac.AsyncMethodDescriptor MethodDesc, bool CreateSuspended)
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
				FInstanceTypeHandle = typeof(Devart.Odac.AsyncMethodDescriptor).TypeHandle;
			}
			
			static OraObjectFactory()
			{
				Instance = new Devart.Odac.AsyncMethodDescriptor.OraObjectFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.AsyncMethodDescriptor).TypeHandle);
			}
			
			/// <summary>
			/// Declared new, so this method is reached only through a reference typed as
			/// OraObjectFactory, not through ClassReference.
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
			
			public FieldTypeClassifier()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraRecordSet).TypeHandle;
				// The parent is the base record-set class reference, and both type-check overrides
				// below replace its answers.
				FClassParent = Devart.Dac.TCRRecordSet.CRRecordSetFactory.Instance;
			}
			
			static FieldTypeClassifier()
			{
				Instance = new Devart.Odac.OraRecordSet.FieldTypeClassifier();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraRecordSet).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new Devart.Odac.OraRecordSet();
				return result;
			}
			
			public override bool IsBlobFieldType(ushort DataType)
			{
				bool result;
				// A code is blob when it is 13 or 14, 30, 102 through 105, or 123; so 104 gives
				// true and 106 gives false.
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
				// The listed codes are complex on their own; any other code falls through to the
				// range checks and then to the blob check.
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
						// Codes 109 to 113 and 115 to 116 are complex; 114 falls outside both
						// ranges.
						if ((DataType >= 109 && DataType <= 113) || (DataType >= 115 && DataType <= 116))
						{
							result = true;
						}
						else
						{
							// Every blob code therefore counts as complex too: 123 fails the
							// ranges but passes IsBlobFieldType, while 114 fails both and gives
							// false.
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
				FClassParent = Devart.Dac.TCRCommand.CommandFactory.Instance;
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
			/// Oracle commands take their SQL info from OraSqlInfoFactory.Prototype, not from the base
			/// command factory.
			/// </summary>
			public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
			{
				Devart.Dac.TSQLInfo.SqlInfoClass result = Devart.Odac.OraSqlInfo.OraSqlInfoFactory.Prototype;
				return result;
			}
			
			public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
			{
				// Oracle commands parse SQL with OraParser3's rules instead of the base parser's.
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
			
			public ParserFactory()
			{
				FInstanceTypeHandle = typeof(Devart.Odac.OraParser3).TypeHandle;
				FClassParent = Devart.Dac.TSQLParser.SqlParserClass.Instance;
			}
			
			static ParserFactory()
			{
				Instance = new Devart.Odac.OraParser3.ParserFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraParser3).TypeHandle);
			}
			
			/// <summary>
			/// Macro names made only of digits are accepted for Oracle, whatever the base allows.
			/// </summary>
			public override bool IsNumericMacroNameAllowed()
			{
				bool result = true;
				return result;
			}
			
			public override bool IsSelectModifier(int Code)
			{
				// Adds code 1025 to whatever the base parser already treats as a select modifier.
				bool result = base.IsSelectModifier(Code) || Code == 1025;
				return result;
			}
			
			public override bool IsFunctionOrConst([System.Runtime.InteropServices.InAttribute()] string UpperedName)
			{
				// CompareStr is case-sensitive, so the name must already be in upper case;
				// "sysdate" in lower case would not match.
				bool result = base.IsFunctionOrConst(UpperedName) || (Elrevia.Delphi.Units.System.CompareStr(UpperedName, "SYSDATE") == 0) || (Elrevia.Delphi.Units.System.CompareStr(UpperedName, "USER") == 0) || (Elrevia.Delphi.Units.System.CompareStr(UpperedName, "UID") == 0);
				return result;
			}
			
			public override bool IsQuasiColumn([System.Runtime.InteropServices.InAttribute()] string UpperedName)
			{
				// Only ROWID counts as a quasi column, and the base parser is not consulted.
				bool result = Elrevia.Delphi.Units.System.CompareStr(UpperedName, "ROWID") == 0;
				return result;
			}
			
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] string Text)
			{
				object result = new Devart.Odac.OraParser3(Text);
				return result;
			}
			
			public override object CreateInstance([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TStream Stream, [System.Runtime.InteropServices.DefaultParameterValueAttribute(null)] Encoding AEncoding)
			{
				// A null AEncoding is passed on as is, so the parser constructor decides what it
				// means.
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
				FInstanceTypeHandle = typeof(Devart.Odac.ChangeSubscription).TypeHandle;
			}
			
			static ChangeSubscriptionClassRef()
			{
				Instance = new Devart.Odac.ChangeSubscription.ChangeSubscriptionClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.ChangeSubscription).TypeHandle);
			}
			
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
				// The parent is OciCollection's class reference, and this override builds the
				// derived collection directly from the handle.
				FClassParent = Devart.Odac.OciCollection.OciCollectionClassRef.Instance;
			}
			
			static OraCollectionFactory()
			{
				Instance = new Devart.Odac.OraCollection.OraCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OraCollection).TypeHandle);
			}
			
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
				FInstanceTypeHandle = typeof(Devart.Odac.OciCollection).TypeHandle;
			}
			
			static OciCollectionClassRef()
			{
				Instance = new Devart.Odac.OciCollection.OciCollectionClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.OciCollection).TypeHandle);
			}
			
			public new virtual object CreateInstance(nint OCIColl)
			{
				// Reflection picks OciCollection's constructor that matches the single nint
				// argument; the handle is passed unchanged.
				object result = Activator.CreateInstance(typeof(Devart.Odac.OciCollection), OCIColl);
				return result;
			}
			
		}
		
		
	}
	
}
