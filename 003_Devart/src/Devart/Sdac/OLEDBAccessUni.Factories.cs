/*
 * Defines class-reference factories for the OLE DB stream, thread, error, property, record-set,
 * field, parameter, big-integer and transaction classes. A factory whose base is ClassReference
 * starts a chain and sets no parent. Any other factory sets FClassParent to its base factory's
 * Instance, which gives chains such as TThread to TCRThread to TExecuteThread, and EDAError to
 * EOLEDBError to EMSError. Each static constructor assigns Instance and then runs the built
 * class's static constructor. The CreateInstance overloads mirror the built class's constructors,
 * so a chain's factory can create the right subclass from the same arguments.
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
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBStream : System.Object, ISequentialStream, System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class OLEDBStreamFactory : ClassReference
		{
			/// <summary>
			/// The root of its chain: no FClassParent is set.
			/// </summary>
			public static OLEDBStreamFactory Instance;
			
			public OLEDBStreamFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBStream).TypeHandle;
			}
			
			static OLEDBStreamFactory()
			{
				Instance = new OLEDBStreamFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBStream).TypeHandle);
			}
			
			/// <summary>
			/// Wraps an existing blob. StreamList is passed on to the stream's constructor as it
			/// stands.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance(Devart.Dac.TBlob Blob, TList StreamList)
			{
				object Result = new TOLEDBStream(Blob, StreamList);
				return Result;
			}
			
			/// <summary>
			/// Wraps a TStream. The argument order matches the blob overload, so the choice between
			/// the two is made by the first argument's type.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance(TStream Stream, TList StreamList)
			{
				object Result = new TOLEDBStream(Stream, StreamList);
				return Result;
			}
			
			/// <summary>
			/// An empty stream, made by the parameterless constructor.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance()
			{
				object Result = new TOLEDBStream();
				return Result;
			}
		}
	}
}
namespace Devart.Sdac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBThreadWrapper : TCRThreadWrapper
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class OLEDBThreadWrapperFactory : TCRThreadWrapper.TCRThreadWrapperClass
		{
			/// <summary>
			/// Hides the base Instance, so TCRThreadWrapperClass.Instance keeps building the base
			/// wrapper.
			/// </summary>
			public static new OLEDBThreadWrapperFactory Instance;
			
			public OLEDBThreadWrapperFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBThreadWrapper).TypeHandle;
				// Reading the base Instance runs TCRThreadWrapperClass's static constructor first
				// if needed.
				FClassParent = TCRThreadWrapper.TCRThreadWrapperClass.Instance;
			}
			
			static OLEDBThreadWrapperFactory()
			{
				Instance = new OLEDBThreadWrapperFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBThreadWrapper).TypeHandle);
			}
			
			/// <summary>
			/// ThreadClass is the thread factory the wrapper will use; CreateSuspended is passed
			/// unchanged to the wrapper's constructor.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(TCRThread.ThreadFactory ThreadClass, bool CreateSuspended)
			{
				object Result = new /* constructor */ TOLEDBThreadWrapper(ThreadClass, CreateSuspended);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.CRThreadUni")]
	public partial class TCRThreadWrapper : System.Object, System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class TCRThreadWrapperClass : ClassReference
		{
			/// <summary>
			/// The root of the thread-wrapper chain, which TOLEDBThreadWrapper's factory links to.
			/// </summary>
			public static TCRThreadWrapperClass Instance;
			
			public TCRThreadWrapperClass() : base()
			{
				FInstanceTypeHandle = typeof(TCRThreadWrapper).TypeHandle;
			}
			
			static TCRThreadWrapperClass()
			{
				Instance = new TCRThreadWrapperClass();
				RuntimeHelpers.RunClassConstructor(typeof(TCRThreadWrapper).TypeHandle);
			}
			
			/// <summary>
			/// Declared virtual, so OLEDBThreadWrapperFactory's override is reached through a
			/// reference to this type.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance(TCRThread.ThreadFactory ThreadClass, bool CreateSuspended)
			{
				object Result = new TCRThreadWrapper(ThreadClass, CreateSuspended);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.CRThreadUni")]
	public partial class TCRThread : TThread
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class ThreadFactory : TThread.ThreadMetaClass
		{
			/// <summary>
			/// Hides TThread.ThreadMetaClass.Instance, so each level of the thread chain keeps its
			/// own singleton.
			/// </summary>
			public static new ThreadFactory Instance;
			
			public ThreadFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCRThread).TypeHandle;
				FClassParent = TThread.ThreadMetaClass.Instance;
			}
			
			static ThreadFactory()
			{
				Instance = new ThreadFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCRThread).TypeHandle);
			}
			
			/// <summary>
			/// Declared virtual rather than override, so it opens a new slot taking the owning
			/// wrapper. ExecuteThreadFactory overrides this slot.
			/// </summary>
			public virtual /* virtual method */ System.Object CreateInstance(TCRThreadWrapper Owner)
			{
				object Result = new /* constructor */ TCRThread(Owner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class EOLEDBError : Devart.Dac.EDAError, System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class OLEDBErrorFactory : Devart.Dac.EDAError.EDAErrorFactory
		{
			public static new OLEDBErrorFactory Instance;
			
			public OLEDBErrorFactory() : base()
			{
				FInstanceTypeHandle = typeof(EOLEDBError).TypeHandle;
				// Links the OLE DB error factory under the general data-access error factory.
				FClassParent = Devart.Dac.EDAError.EDAErrorFactory.Instance;
			}
			
			static OLEDBErrorFactory()
			{
				Instance = new OLEDBErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EOLEDBError).TypeHandle);
			}
			
			/// <summary>
			/// An error built through EDAErrorFactory's slot becomes an EOLEDBError when this
			/// factory is the one in use.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(int ErrorCode, string Msg)
			{
				object Result = new /* constructor */ EOLEDBError(ErrorCode, Msg);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBErrors : System.Object, System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class OLEDBErrorsFactory : ClassReference
		{
			public static OLEDBErrorsFactory Instance;
			
			public OLEDBErrorsFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBErrors).TypeHandle;
			}
			
			static OLEDBErrorsFactory()
			{
				Instance = new OLEDBErrorsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBErrors).TypeHandle);
			}
			
			public virtual /* constructor */ System.Object CreateInstance()
			{
				object Result = new TOLEDBErrors();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class EMSError : EOLEDBError
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class EMSErrorFactory : EOLEDBError.OLEDBErrorFactory
		{
			public static new EMSErrorFactory Instance;
			
			public EMSErrorFactory() : base()
			{
				FInstanceTypeHandle = typeof(EMSError).TypeHandle;
				// Third level of the error chain: EMSError's factory points to EOLEDBError's.
				FClassParent = EOLEDBError.OLEDBErrorFactory.Instance;
			}
			
			static EMSErrorFactory()
			{
				Instance = new EMSErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EMSError).TypeHandle);
			}
			
			/// <summary>
			/// An extra overload, not in the base factory, that also carries the server's error
			/// information into the new EMSError.
			/// </summary>
			public virtual /* virtual method */ System.Object CreateInstance([In]SSERRORINFO pServerErrorInfo, int OLEDBErrorCode, string Msg)
			{
				object Result = new /* constructor */ EMSError(pServerErrorInfo, OLEDBErrorCode, Msg);
				return Result;
			}
			
			/// <summary>
			/// Overriding the base's two-argument slot means code that creates errors through an
			/// EOLEDBError factory reference also gets an EMSError.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(int ErrorCode, string Msg)
			{
				object Result = new /* constructor */ EMSError(ErrorCode, Msg);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBPropertiesSet : System.Object, System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class PropertiesSetFactory : ClassReference
		{
			public static PropertiesSetFactory Instance;
			
			public PropertiesSetFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBPropertiesSet).TypeHandle;
			}
			
			static PropertiesSetFactory()
			{
				Instance = new PropertiesSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBPropertiesSet).TypeHandle);
			}
			
			/// <summary>
			/// The set is tied to a connection and to the property-set GUID given here.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance(TOLEDBConnection Connection, [In]System.Guid GuidPropertySet)
			{
				object Result = new TOLEDBPropertiesSet(Connection, GuidPropertySet);
				return Result;
			}
		}
	}
	
	/// <summary>
	/// Not partial: the class is complete here, so its only members are the inherited ones and this
	/// factory.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public class TMSTableObject : TSharedObject
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class TableObjectFactory : TSharedObject.SharedObjectFactory
		{
			public static new TableObjectFactory Instance;
			
			public TableObjectFactory() : base()
			{
				FInstanceTypeHandle = typeof(TMSTableObject).TypeHandle;
				// Links under TSharedObject's factory, so the table object is created like any
				// other shared object.
				FClassParent = TSharedObject.SharedObjectFactory.Instance;
			}
			
			static TableObjectFactory()
			{
				Instance = new TableObjectFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSTableObject).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new TMSTableObject();
				return Result;
			}
		}
	}
	
	/// <summary>
	/// Also complete here: a record set subclass whose only own member is this factory.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public class TOLEDBTableTypeRecordSet : TOLEDBRecordSet
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class TableTypeRecordSetFactory : TOLEDBRecordSet.OleDbRecordSetFactory
		{
			public static new TableTypeRecordSetFactory Instance;
			
			public TableTypeRecordSetFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBTableTypeRecordSet).TypeHandle;
				// Third level of the record-set chain, below OleDbRecordSetFactory.
				FClassParent = TOLEDBRecordSet.OleDbRecordSetFactory.Instance;
			}
			
			static TableTypeRecordSetFactory()
			{
				Instance = new TableTypeRecordSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBTableTypeRecordSet).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new TOLEDBTableTypeRecordSet();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBFieldDesc : Devart.Dac.TCRFieldDesc
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class FieldDescFactory : Devart.Dac.TCRFieldDesc.CRFieldDescFactory
		{
			public static new FieldDescFactory Instance;
			
			public FieldDescFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBFieldDesc).TypeHandle;
				FClassParent = Devart.Dac.TCRFieldDesc.CRFieldDescFactory.Instance;
			}
			
			static FieldDescFactory()
			{
				Instance = new FieldDescFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBFieldDesc).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new TOLEDBFieldDesc();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TDBIDAccessor
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class DBIDAccessorFactory : ClassReference
		{
			public static DBIDAccessorFactory Instance;
			
			public DBIDAccessorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TDBIDAccessor).TypeHandle;
			}
			
			static DBIDAccessorFactory()
			{
				Instance = new DBIDAccessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDBIDAccessor).TypeHandle);
			}
			
			/// <summary>
			/// APDBID is a pointer handed unchanged to the accessor's constructor.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance(IntPtr APDBID)
			{
				object Result = new TDBIDAccessor(APDBID);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBParamDesc : Devart.Dac.TParamDesc
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class ParamDescFactory : Devart.Dac.TParamDesc.ParamDescFactory
		{
			public static new ParamDescFactory Instance;
			
			public ParamDescFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBParamDesc).TypeHandle;
				FClassParent = Devart.Dac.TParamDesc.ParamDescFactory.Instance;
			}
			
			static ParamDescFactory()
			{
				Instance = new ParamDescFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBParamDesc).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new TOLEDBParamDesc();
				return Result;
			}
		}
	}
	
	internal partial class NativeBigInteger : System.Object, System.IDisposable
	{
		/// <summary>
		/// Declared protected internal inside an internal class, so the factory can be seen only
		/// within this assembly.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		protected internal class BigIntegerHandleFactory : ClassReference
		{
			public static BigIntegerHandleFactory Instance;
			
			public BigIntegerHandleFactory() : base()
			{
				FInstanceTypeHandle = typeof(NativeBigInteger).TypeHandle;
			}
			
			static BigIntegerHandleFactory()
			{
				Instance = new BigIntegerHandleFactory();
				RuntimeHelpers.RunClassConstructor(typeof(NativeBigInteger).TypeHandle);
			}
			
			/// <summary>
			/// Both arguments pass unchanged to NativeBigInteger's constructor. What Allocate does
			/// is decided there.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance(IntPtr BigIntegerPtr, bool Allocate)
			{
				object Result = new NativeBigInteger(BigIntegerPtr, Allocate);
				return Result;
			}
		}
	}
	
	internal partial class BigIntegerOperations
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		protected internal class BigIntegerOperationsClass : ClassReference
		{
			public static BigIntegerOperationsClass Instance;
			
			/// <summary>
			/// Root factory: no FClassParent, and the built class is only referenced by its type
			/// handle.
			/// </summary>
			public BigIntegerOperationsClass() : base()
			{
				FInstanceTypeHandle = typeof(BigIntegerOperations).TypeHandle;
			}
			
			static BigIntegerOperationsClass()
			{
				Instance = new BigIntegerOperationsClass();
				RuntimeHelpers.RunClassConstructor(typeof(BigIntegerOperations).TypeHandle);
			}
			
			public virtual /* constructor */ System.Object CreateInstance()
			{
				object Result = new BigIntegerOperations();
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TExecuteThread : TCRThread
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class ExecuteThreadFactory : TCRThread.ThreadFactory
		{
			public static new ExecuteThreadFactory Instance;
			
			public ExecuteThreadFactory() : base()
			{
				FInstanceTypeHandle = typeof(TExecuteThread).TypeHandle;
				FClassParent = TCRThread.ThreadFactory.Instance;
			}
			
			static ExecuteThreadFactory()
			{
				Instance = new ExecuteThreadFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TExecuteThread).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the slot TCRThread.ThreadFactory opened, so a call through that factory
			/// type creates a TExecuteThread for the owning wrapper.
			/// </summary>
			public override /* virtual method */ System.Object CreateInstance(TCRThreadWrapper Owner)
			{
				object Result = new /* constructor */ TExecuteThread(Owner);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBPropertiesGet : System.Object, System.IDisposable
	{
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class PropertiesGetFactory : ClassReference
		{
			public static PropertiesGetFactory Instance;
			
			public PropertiesGetFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBPropertiesGet).TypeHandle;
			}
			
			static PropertiesGetFactory()
			{
				Instance = new PropertiesGetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBPropertiesGet).TypeHandle);
			}
			
			/// <summary>
			/// Same arguments as PropertiesSetFactory, so a property reader and writer are built
			/// for one connection and one property-set GUID in the same way.
			/// </summary>
			public virtual /* constructor */ System.Object CreateInstance(TOLEDBConnection Connection, [In]System.Guid GuidPropertySet)
			{
				object Result = new TOLEDBPropertiesGet(Connection, GuidPropertySet);
				return Result;
			}
		}
	}
	
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBTransaction : TCRTransaction
	{
		
		[ComVisible(false)]
		[CLSCompliantAttribute(false)]
		public class TransactionFactory : TCRTransaction.CrTransactionClassRef
		{
			public static new TransactionFactory Instance;
			
			public TransactionFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOLEDBTransaction).TypeHandle;
				// Links under the general transaction factory, so callers holding only that type
				// get an OLE DB transaction.
				FClassParent = TCRTransaction.CrTransactionClassRef.Instance;
			}
			
			static TransactionFactory()
			{
				Instance = new TransactionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBTransaction).TypeHandle);
			}
			
			public override /* virtual method */ System.Object CreateInstance()
			{
				object Result = new TOLEDBTransaction();
				return Result;
			}
		}
	}
}
