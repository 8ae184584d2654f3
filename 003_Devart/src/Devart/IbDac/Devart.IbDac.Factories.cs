/*
 * Builds the class-reference factories for the InterBase client types. Each nested factory records
 * the class it stands for in FInstanceTypeHandle, and most link FClassParent to their base class's
 * factory, so the factory chain follows the class hierarchy. Each static constructor creates the
 * shared Instance and then runs the built class's static constructor, so touching Instance
 * prepares both. CreateInstance overloads pass their arguments to the matching constructor and
 * return the new object typed as object, so callers cast it. A few factories also override base
 * hooks: picking the InterBase SQL info and parser classes, adding one complex field type, and
 * handing out pooled connections from one manager created on demand.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCCallUni")]
	public partial class TGDSList : TThreadList, IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GDSListFactory : TThreadList.ThreadListFactory
		{
			/// <summary>
			/// Declared with new, so it hides the base factory's Instance. Code that reads
			/// TThreadList.ThreadListFactory.Instance gets the base factory, not this one; reach
			/// this factory through GDSListFactory.Instance.
			/// </summary>
			public static new GDSListFactory Instance;
			public GDSListFactory()
			{
				// FInstanceTypeHandle names the class this factory stands for, which is TGDSList
				// here, and not the factory's own type.
				FInstanceTypeHandle = typeof(TGDSList).TypeHandle;
				// Linking to the base factory's shared Instance matches TGDSList deriving from
				// TThreadList, so walking FClassParent climbs the same chain as the class
				// hierarchy.
				FClassParent = TThreadList.ThreadListFactory.Instance;
			}
			
			/// <summary>
			/// The runtime runs this once, before Instance is first read. It builds the shared
			/// factory and then forces TGDSList's static constructor, so the list class's static
			/// state is ready whenever the factory is used. Calling RunClassConstructor on a type
			/// whose static constructor has already run does nothing.
			/// </summary>
			static GDSListFactory()
			{
				// Instance is assigned before TGDSList's static constructor is forced. If that
				// constructor reads GDSListFactory.Instance on the same thread, it gets this
				// factory and not null.
				Instance = new TGDSList.GDSListFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSList).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a new list. Because it is an override, code holding only the base
			/// ThreadListFactory still gets a TGDSList.
			/// </summary>
			public override object CreateInstance()
			{
				return new TGDSList();
			}
		}
	}
	[TUnitName("Devart.IbDac.IBCCallUni")]
	public partial class TGDS : IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GDSFactory : ClassReference
		{
			/// <summary>
			/// Assigned once by the static constructor below. The public constructor still lets
			/// other code build extra factories that are not this shared one.
			/// </summary>
			public static GDSFactory Instance;
			/// <summary>
			/// This factory derives straight from ClassReference and sets no FClassParent, so TGDS
			/// is the root of its own chain. The same holds for the SQLDA, database info, SQLVAR
			/// accessor, descriptor accessor, array utils and InternalHelper factories.
			/// </summary>
			public GDSFactory()
			{
				FInstanceTypeHandle = typeof(TGDS).TypeHandle;
			}
			
			static GDSFactory()
			{
				Instance = new TGDS.GDSFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TGDS).TypeHandle);
			}
			
			/// <summary>
			/// LibFile is passed to the TGDS constructor unchanged.
			/// </summary>
			public virtual object CreateInstance(string LibFile)
			{
				// Each call builds a separate TGDS, so two calls with the same LibFile give two
				// independent objects.
				return new TGDS(LibFile);
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSAlerter : TCRAlerter
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GDSAlerterFactory : TCRAlerter.AlerterFactory
		{
			/// <summary>
			/// Hides the base AlerterFactory.Instance in the same way as the other factories
			/// declared with new.
			/// </summary>
			public static new GDSAlerterFactory Instance;
			public GDSAlerterFactory()
			{
				FInstanceTypeHandle = typeof(TGDSAlerter).TypeHandle;
				FClassParent = TCRAlerter.AlerterFactory.Instance;
			}
			
			static GDSAlerterFactory()
			{
				Instance = new TGDSAlerter.GDSAlerterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSAlerter).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Takes no arguments, so anything the alerter needs must be set on the returned
				// object after creation.
				return new TGDSAlerter();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSCommand : TCRCommand
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GDSCommandFactory : TCRCommand.CommandFactory
		{
			/// <summary>
			/// Shared command factory; its overrides below decide which SQL info and parser classes
			/// InterBase commands use.
			/// </summary>
			public static new GDSCommandFactory Instance;
			public GDSCommandFactory()
			{
				FInstanceTypeHandle = typeof(TGDSCommand).TypeHandle;
				FClassParent = TCRCommand.CommandFactory.Instance;
			}
			
			static GDSCommandFactory()
			{
				Instance = new TGDSCommand.GDSCommandFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSCommand).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// A plain constructor call; the SQL info and parser choices come from the
				// class-returning methods below, not from this one.
				return new TGDSCommand();
			}
			
			public
			override TSQLInfo.SqlInfoClass GetSQLInfoClass()
			{
				// This returns a class reference, not an object. The caller creates the InterBase
				// SQL info instances from it.
				TSQLInfo.SqlInfoClass Result = null;
				
				Result = TIBCSQLInfo.SqlInfoDescriptor.Instance;
				return Result;
			}
			
			public
			override TSQLParser.SqlParserClass GetParserClass()
			{
				// The parser class goes with the SQL info class above. Both are
				// InterBase-specific, so a command's SQL is examined and parsed by matching
				// classes.
				TSQLParser.SqlParserClass Result = null;
				
				// IBCParserFactory.Instance is declared below as a TSQLParser.SqlParserClass, so
				// it can be returned directly with no cast. Reading it runs that factory's static
				// constructor first if it has not run yet.
				Result = TIBCParser.IBCParserFactory.Instance;
				return Result;
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCParserUni")]
	public partial class TIBCParser : TSQLParser
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCParserFactory : TSQLParser.SqlParserClass
		{
			public static new IBCParserFactory Instance;
			public IBCParserFactory()
			{
				FInstanceTypeHandle = typeof(TIBCParser).TypeHandle;
				// The parent is the base parser factory, so TIBCParser's factory chain ends at
				// TSQLParser's.
				FClassParent = TSQLParser.SqlParserClass.Instance;
			}
			
			static IBCParserFactory()
			{
				Instance = new TIBCParser.IBCParserFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCParser).TypeHandle);
			}
			
			/// <summary>
			/// There are three ways to build the parser: from text, from a stream with an optional
			/// encoding, or empty. Each overrides the base factory's form, so code holding
			/// TSQLParser.SqlParserClass builds a TIBCParser.
			/// </summary>
			public override object CreateInstance(string Text)
			{
				// Text goes to the TIBCParser constructor unchanged; this method adds no
				// preprocessing.
				return new TIBCParser(Text);
			}
			
			public override object CreateInstance(TStream Stream, Encoding AEncoding = null)
			{
				// AEncoding is handed on as given, including null.
				return new TIBCParser(Stream, AEncoding);
			}
			
			public override object CreateInstance()
			{
				// The empty form leaves the parser with no input; the caller must supply it
				// afterwards.
				return new TIBCParser();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TSQLDA : IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SQLDAFactory : ClassReference
		{
			public static SQLDAFactory Instance;
			public SQLDAFactory()
			{
				FInstanceTypeHandle = typeof(TSQLDA).TypeHandle;
			}
			
			static SQLDAFactory()
			{
				Instance = new TSQLDA.SQLDAFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSQLDA).TypeHandle);
			}
			
			/// <summary>
			/// The descriptor area is bound to the given connection and to the SQLVARType the
			/// caller chooses. Both go to the TSQLDA constructor as given.
			/// </summary>
			public virtual object CreateInstance(TGDSConnection Connection, TXSQLVARType SQLVARType)
			{
				return new TSQLDA(Connection, SQLVARType);
			}
		}
	}
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSConnection : TCRConnection
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GDSConnectionFactory : TCRConnection.ClassSelf
		{
			public static new GDSConnectionFactory Instance;
			public GDSConnectionFactory()
			{
				FInstanceTypeHandle = typeof(TGDSConnection).TypeHandle;
				// TCRConnection.ClassSelf is the base connection factory here, despite its name,
				// and becomes this factory's parent.
				FClassParent = TCRConnection.ClassSelf.Instance;
			}
			
			static GDSConnectionFactory()
			{
				Instance = new TGDSConnection.GDSConnectionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSConnection).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Returns a new, unconnected object each time; connection parameters are applied
				// to the result by the caller.
				return new TGDSConnection();
			}
		}
	}
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSDatabaseInfo : IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassHandle : ClassReference
		{
			/// <summary>
			/// Despite its name, ClassHandle is the factory for TGDSDatabaseInfo, and this field
			/// holds its shared Instance.
			/// </summary>
			public static ClassHandle Instance;
			public ClassHandle()
			{
				FInstanceTypeHandle = typeof(TGDSDatabaseInfo).TypeHandle;
			}
			
			static ClassHandle()
			{
				Instance = new TGDSDatabaseInfo.ClassHandle();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSDatabaseInfo).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				// Takes no arguments, so each database info object starts empty.
				return new TGDSDatabaseInfo();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSRecordSet : TCRRecordSet
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FieldTypeChecker : TCRRecordSet.CRRecordSetFactory
		{
			/// <summary>
			/// The shared factory for TGDSRecordSet, exposed under the name FieldTypeChecker.
			/// </summary>
			public static new FieldTypeChecker Instance;
			/// <summary>
			/// This is the factory for TGDSRecordSet.
			/// </summary>
			public FieldTypeChecker()
			{
				FInstanceTypeHandle = typeof(TGDSRecordSet).TypeHandle;
				FClassParent = TCRRecordSet.CRRecordSetFactory.Instance;
			}
			
			static FieldTypeChecker()
			{
				Instance = new TGDSRecordSet.FieldTypeChecker();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSRecordSet).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new TGDSRecordSet();
			}
			
			public
			override bool IsComplexFieldType(ushort DataType)
			{
				// With short-circuit evaluation, a DataType of 17 returns true without calling the
				// base method at all. For 16 or 18, the base method decides alone.
				bool Result = false;
				
				// Data type 17 counts as complex in addition to every type the base class reports.
				// The base result is only widened, never narrowed.
				Result = (DataType == 17) || (base.IsComplexFieldType(DataType));
				return Result;
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TIBCFieldDesc : TCRFieldDesc
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCFieldDescFactory : TCRFieldDesc.CRFieldDescFactory
		{
			public static new IBCFieldDescFactory Instance;
			public IBCFieldDescFactory()
			{
				FInstanceTypeHandle = typeof(TIBCFieldDesc).TypeHandle;
				FClassParent = TCRFieldDesc.CRFieldDescFactory.Instance;
			}
			
			static IBCFieldDescFactory()
			{
				Instance = new TIBCFieldDesc.IBCFieldDescFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCFieldDesc).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new TIBCFieldDesc();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TSQLVARAccessor
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SQLVARAccessorFactory : ClassReference
		{
			public static SQLVARAccessorFactory Instance;
			public SQLVARAccessorFactory()
			{
				FInstanceTypeHandle = typeof(TSQLVARAccessor).TypeHandle;
			}
			
			static SQLVARAccessorFactory()
			{
				Instance = new TSQLVARAccessor.SQLVARAccessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSQLVARAccessor).TypeHandle);
			}
			
			/// <summary>
			/// Each accessor is created for one owning SQLDA, passed as AOwner.
			/// </summary>
			public virtual object CreateInstance(TSQLDA AOwner)
			{
				return new TSQLVARAccessor(AOwner);
			}
		}
	}
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TIBCBlob : TCompressedBlob
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCBlobFactory : TCompressedBlob.CompressedBlobFactory
		{
			public static new IBCBlobFactory Instance;
			public IBCBlobFactory()
			{
				FInstanceTypeHandle = typeof(TIBCBlob).TypeHandle;
				// The parent is the compressed-blob factory, matching TIBCBlob's base class.
				FClassParent = TCompressedBlob.CompressedBlobFactory.Instance;
			}
			
			static IBCBlobFactory()
			{
				Instance = new TIBCBlob.IBCBlobFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCBlob).TypeHandle);
			}
			
			/// <summary>
			/// A blob can be bound to raw database and transaction handles or to connection and
			/// transaction objects. Both overloads are virtual, not overrides, so they are
			/// reachable only through this factory's type.
			/// </summary>
			public virtual object CreateInstance(IntPtr DbHandle, IntPtr TrHandle)
			{
				// IntPtr.Zero handles are passed on as they are, and what happens with them is up
				// to the TIBCBlob constructor.
				return new TIBCBlob(DbHandle, TrHandle);
			}
			
			public virtual object CreateInstance(TGDSConnection Connection, TGDSTransaction Transaction)
			{
				return new TIBCBlob(Connection, Transaction);
			}
			
			/// <summary>
			/// The override keeps the base default of IsUnicode = false.
			/// </summary>
			public override object CreateInstance(bool IsUnicode = false)
			{
				// Marked override, unlike the two overloads above, so code holding the base
				// CompressedBlobFactory reaches this form and gets a TIBCBlob.
				return new TIBCBlob(IsUnicode);
			}
		}
	}
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSTransaction : TCRTransaction
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GDSTransactionFactory : TCRTransaction.CrTransactionClassRef
		{
			public static new GDSTransactionFactory Instance;
			public GDSTransactionFactory()
			{
				FInstanceTypeHandle = typeof(TGDSTransaction).TypeHandle;
				// The parent is the base transaction factory, matching TGDSTransaction deriving
				// from TCRTransaction.
				FClassParent = TCRTransaction.CrTransactionClassRef.Instance;
			}
			
			static GDSTransactionFactory()
			{
				Instance = new TGDSTransaction.GDSTransactionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSTransaction).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Returns a new transaction each time; no connection is attached here.
				return new TGDSTransaction();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCErrorUni")]
	public partial class EIBCError : EDAError, IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCErrorFactory : EDAError.EDAErrorFactory
		{
			public static new IBCErrorFactory Instance;
			public IBCErrorFactory()
			{
				FInstanceTypeHandle = typeof(EIBCError).TypeHandle;
				// The parent is EDAError's factory, so EIBCError sits under the general
				// data-access error in the factory chain.
				FClassParent = EDAError.EDAErrorFactory.Instance;
			}
			
			static IBCErrorFactory()
			{
				Instance = new EIBCError.IBCErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EIBCError).TypeHandle);
			}
			
			/// <summary>
			/// Both codes and both messages go to the EIBCError constructor in this order.
			/// </summary>
			public virtual object CreateInstance(int ErrorCode, int ErrorNumber, string ErrorMsg, string SQLErrorMsg)
			{
				// ErrorCode and ErrorNumber are both int, so swapping them compiles without error
				// and is not caught here.
				return new EIBCError(ErrorCode, ErrorNumber, ErrorMsg, SQLErrorMsg);
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCArrayUni")]
	public partial class TCustomIBCArray : TDBObject
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CustomIBCArrayFactory : TDBObject.DBObjectFactory
		{
			public static new CustomIBCArrayFactory Instance;
			public CustomIBCArrayFactory()
			{
				FInstanceTypeHandle = typeof(TCustomIBCArray).TypeHandle;
				// The parent is TDBObject's factory, so an IBC array is created through the same
				// chain as other database objects.
				FClassParent = TDBObject.DBObjectFactory.Instance;
			}
			
			static CustomIBCArrayFactory()
			{
				Instance = new TCustomIBCArray.CustomIBCArrayFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCArray).TypeHandle);
			}
			
			/// <summary>
			/// The array can be created from handles or from connection objects, with or without
			/// table and column names, or empty.
			/// </summary>
			public virtual object CreateInstance(IntPtr DbHandle, IntPtr TrHandle)
			{
				// This form has no table or column names; only the handles are given.
				return new TCustomIBCArray(DbHandle, TrHandle);
			}
			
			public virtual object CreateInstance(IntPtr DbHandle, IntPtr TrHandle, string TableName, string ColumnName)
			{
				// The table and column names go to the constructor as given, including null or
				// empty strings.
				return new TCustomIBCArray(DbHandle, TrHandle, TableName, ColumnName);
			}
			
			public virtual object CreateInstance(TGDSConnection Connection, TGDSTransaction Transaction, string TableName, string ColumnName)
			{
				// Same as the handle form above, but bound to connection and transaction objects
				// instead of raw handles.
				return new TCustomIBCArray(Connection, Transaction, TableName, ColumnName);
			}
			
			public override object CreateInstance()
			{
				// Only this parameterless form overrides the base factory. The other three are
				// reachable only through this factory's type.
				return new TCustomIBCArray();
			}
		}
	}
	[TUnitName("Devart.IbDac.IBCArrayUni")]
	public partial class TDescAccessor
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DescAccessorFactory : ClassReference
		{
			public static DescAccessorFactory Instance;
			public DescAccessorFactory()
			{
				FInstanceTypeHandle = typeof(TDescAccessor).TypeHandle;
			}
			
			static DescAccessorFactory()
			{
				Instance = new TDescAccessor.DescAccessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDescAccessor).TypeHandle);
			}
			
			/// <summary>
			/// Desc is a raw pointer passed on as it is. ArrayDescType tells the accessor how to
			/// interpret it.
			/// </summary>
			public virtual object CreateInstance(TARRAYDESCType ArrayDescType, IntPtr Desc)
			{
				return new TDescAccessor(ArrayDescType, Desc);
			}
		}
	}
	[TUnitName("Devart.IbDac.IBCArrayUni")]
	public partial class TIBCArrayType : TObjectType
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCArrayTypeFactory : TObjectType.ObjectTypeFactory
		{
			public static new IBCArrayTypeFactory Instance;
			public IBCArrayTypeFactory()
			{
				FInstanceTypeHandle = typeof(TIBCArrayType).TypeHandle;
				// The parent is TObjectType's factory, matching TIBCArrayType deriving from
				// TObjectType.
				FClassParent = TObjectType.ObjectTypeFactory.Instance;
			}
			
			static IBCArrayTypeFactory()
			{
				Instance = new TIBCArrayType.IBCArrayTypeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCArrayType).TypeHandle);
			}
			
			/// <summary>
			/// NeedDescribe defaults to true in both overloads. Pass false to skip describing the
			/// array type when it is created.
			/// </summary>
			public virtual object CreateInstance(IntPtr DbHandle, IntPtr TrHandle, string TableName, string ColumnName, bool NeedDescribe = true)
			{
				// Called with only four arguments, this passes NeedDescribe as true.
				return new TIBCArrayType(DbHandle, TrHandle, TableName, ColumnName, NeedDescribe);
			}
			
			public virtual object CreateInstance(TGDSConnection Connection, TGDSTransaction Transaction, string TableName, string ColumnName, bool NeedDescribe = true)
			{
				return new TIBCArrayType(Connection, Transaction, TableName, ColumnName, NeedDescribe);
			}
			
			public override object CreateInstance()
			{
				// The empty form skips both the handles and the describe step.
				return new TIBCArrayType();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TIBCParamDesc : TParamDesc
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCParamDescFactory : TParamDesc.ParamDescFactory
		{
			public static new IBCParamDescFactory Instance;
			public IBCParamDescFactory()
			{
				FInstanceTypeHandle = typeof(TIBCParamDesc).TypeHandle;
				// The parent is TParamDesc's factory, so base code that creates parameter
				// descriptors through it gets TIBCParamDesc.
				FClassParent = TParamDesc.ParamDescFactory.Instance;
			}
			
			static IBCParamDescFactory()
			{
				Instance = new TIBCParamDesc.IBCParamDescFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCParamDesc).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new TIBCParamDesc();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCArrayUni")]
	public partial class TIBCArrayUtils
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCArrayUtilsFactory : ClassReference
		{
			/// <summary>
			/// Shared utilities factory; it has no parent link, like the other factories derived
			/// straight from ClassReference.
			/// </summary>
			public static IBCArrayUtilsFactory Instance;
			public IBCArrayUtilsFactory()
			{
				FInstanceTypeHandle = typeof(TIBCArrayUtils).TypeHandle;
			}
			
			static IBCArrayUtilsFactory()
			{
				Instance = new TIBCArrayUtils.IBCArrayUtilsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCArrayUtils).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				// Builds a new TIBCArrayUtils on each call; no single utilities object is shared.
				return new TIBCArrayUtils();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSAlerterThread : TThread
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GDSAlerterThreadFactory : TThread.ThreadFactory
		{
			public static new GDSAlerterThreadFactory Instance;
			public GDSAlerterThreadFactory()
			{
				FInstanceTypeHandle = typeof(TGDSAlerterThread).TypeHandle;
				// The parent is TThread's factory, so this alerter thread's chain matches
				// WorkerThread's.
				FClassParent = TThread.ThreadFactory.Instance;
			}
			
			static GDSAlerterThreadFactory()
			{
				Instance = new TGDSAlerterThread.GDSAlerterThreadFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TGDSAlerterThread).TypeHandle);
			}
			
			/// <summary>
			/// Each alerter thread is tied to one alerter and one event group number.
			/// </summary>
			public virtual object CreateInstance(TGDSAlerter Alerter, int EventGroup)
			{
				// EventGroup goes to the thread as given; its valid range is not checked here.
				return new TGDSAlerterThread(Alerter, EventGroup);
			}
		}
	}
}
namespace Devart.IbDac
{
	internal partial class InternalHelper
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		protected internal partial class InternalHelperFactory : ClassReference
		{
			/// <summary>
			/// Factory for the internal helper; it is reached only through this Instance or the
			/// public constructor.
			/// </summary>
			public static InternalHelperFactory Instance;
			public InternalHelperFactory()
			{
				FInstanceTypeHandle = typeof(InternalHelper).TypeHandle;
			}
			
			static InternalHelperFactory()
			{
				Instance = new InternalHelper.InternalHelperFactory();
				RuntimeHelpers.RunClassConstructor(typeof(InternalHelper).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new InternalHelper();
			}
		}
	}
}
namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCConnectionPoolUni")]
	public partial class TIBCConnectionPoolManager : TCRConnectionPoolManager
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IBCConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory
		{
			public static new IBCConnectionPoolManagerFactory Instance;
			public IBCConnectionPoolManagerFactory()
			{
				FInstanceTypeHandle = typeof(TIBCConnectionPoolManager).TypeHandle;
				// The parent is the base pool manager factory, matching
				// TIBCConnectionPoolManager's base class.
				FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
			}
			
			static IBCConnectionPoolManagerFactory()
			{
				Instance = new TIBCConnectionPoolManager.IBCConnectionPoolManagerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCConnectionPoolManager).TypeHandle);
			}
			
			public
			override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorFactory SQLMonitorClass)
			{
				// The initial null is always overwritten by InternalGetConnection's result before
				// the method returns.
				TCRConnection Result = null;
				
				// The lock covers only the null check and creation, so exactly one shared manager
				// is created even when several threads call at once.
				Units.IBCConnectionPoolUni.LockPoolManagerCreate.Enter();
				// Enter comes before try, so if Enter itself throws, the finally block never runs
				// and never releases a lock that was not taken.
				try
				{
					// Only the call that creates the manager sets its SQLMonitorClass. Later calls
					// that pass a different monitor class leave the first one in place.
					if (Units.IBCConnectionPoolUni.ConnectionPoolManager == null)
					{
						// If the constructor throws, the field stays null and the next call tries
						// again. The finally block still releases the lock.
						Units.IBCConnectionPoolUni.ConnectionPoolManager = new TIBCConnectionPoolManager();
						// The monitor class is set while the lock is still held. Any later
						// GetConnection call, which must take the same lock first, therefore sees
						// a manager whose SQLMonitorClass is already set.
						Units.IBCConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					// This Leave pairs with the Enter above and runs whether or not construction
					// threw.
					Units.IBCConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// This runs outside the lock, so several callers can be inside
				// InternalGetConnection at the same time.
				Result = Units.IBCConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				// Returns whatever InternalGetConnection returned; this method does not wrap or
				// check the connection.
				return Result;
			}
			
			public override object CreateInstance()
			{
				// This returns a new manager, separate from the shared one that GetConnection
				// creates and uses.
				return new TIBCConnectionPoolManager();
			}
		}
	}
}
