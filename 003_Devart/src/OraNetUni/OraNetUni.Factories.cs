/*
 * Declares class references for classes of this namespace: each is a ClassReference subclass with
 * one shared Instance, built by its static constructor, which also runs the static constructor of
 * the class it describes. Only NetChannelFactory and NetPooledChannelReaderFactory here define
 * CreateInstance, which takes the parent NativeObject. The reader's factory derives from
 * NetPooledChannelBaseFactory, and each FClassParent link points at the Instance of the next
 * factory up, ending at NetChannelFactory. The other references only record a type handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace OraNetUni
{
	// The class references (metaclasses) of this folder's classes whose files use them but do not declare them.

	partial class NativeObject
	{
		[CLSCompliant(false), ComVisible(false)]
		public class NetChannelFactory : ClassReference
		{
			/// <summary>
			/// Read by NetPooledChannelBaseFactory's constructor as its parent link.
			/// </summary>
			public static NetChannelFactory Instance;

			public NetChannelFactory()
			{
				FInstanceTypeHandle = typeof(NativeObject).TypeHandle;
			}

			static NetChannelFactory()
			{
				Instance = new NetChannelFactory();
				// Runs NativeObject's own static constructor once the factory exists, so it is
				// initialized even when only the factory is used.
				RuntimeHelpers.RunClassConstructor(typeof(NativeObject).TypeHandle);
			}

			/// <summary>
			/// Virtual so derived factories return their own class; each override in this chain
			/// builds its object with the same Parent.
			/// </summary>
			public virtual object CreateInstance(NativeObject Parent)
			{
				return new NativeObject(Parent);
			}
		}
	}

	internal partial class NetPooledChannelReader
	{
		[CLSCompliant(false), ComVisible(false)]
		public class NetPooledChannelReaderFactory : NetPooledChannelBase.NetPooledChannelBaseFactory
		{
			/// <summary>
			/// Declared new, so this field hides the base factory's Instance and each factory keeps
			/// its own shared object.
			/// </summary>
			public static new NetPooledChannelReaderFactory Instance;

			public NetPooledChannelReaderFactory()
			{
				// The base factory's constructor runs first and sets the base type and parent;
				// these two lines then replace both with the reader's values.
				FInstanceTypeHandle = typeof(NetPooledChannelReader).TypeHandle;
				// Reading this Instance runs NetPooledChannelBaseFactory's static constructor
				// first if needed, so the parent link is never read before it is built.
				FClassParent = NetPooledChannelBase.NetPooledChannelBaseFactory.Instance;
			}

			static NetPooledChannelReaderFactory()
			{
				Instance = new NetPooledChannelReaderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(NetPooledChannelReader).TypeHandle);
			}

			/// <summary>
			/// Overrides the base factory's CreateInstance, so code holding only a base factory
			/// still gets a NetPooledChannelReader.
			/// </summary>
			public override object CreateInstance(NativeObject Parent)
			{
				return new NetPooledChannelReader(Parent);
			}
		}
	}

	internal partial class NetHandleHolder
	{
		[CLSCompliant(false), ComVisible(false)]
		public class NetHandleHolderFactory : ClassReference
		{
			/// <summary>
			/// This reference has no CreateInstance and serves only to identify NetHandleHolder by
			/// its type handle.
			/// </summary>
			public static NetHandleHolderFactory Instance;

			public NetHandleHolderFactory()
			{
				FInstanceTypeHandle = typeof(NetHandleHolder).TypeHandle;
			}

			static NetHandleHolderFactory()
			{
				Instance = new NetHandleHolderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(NetHandleHolder).TypeHandle);
			}
		}
	}

	internal partial class NetReferenceHolder
	{
		[CLSCompliant(false), ComVisible(false)]
		public class NetReferenceHolderFactory : ClassReference
		{
			public static NetReferenceHolderFactory Instance;

			public NetReferenceHolderFactory()
			{
				FInstanceTypeHandle = typeof(NetReferenceHolder).TypeHandle;
			}

			static NetReferenceHolderFactory()
			{
				Instance = new NetReferenceHolderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(NetReferenceHolder).TypeHandle);
			}
		}
	}

	internal abstract partial class CryptoBase
	{
		/// <summary>
		/// CryptoBase is abstract, and its reference carries only the type handle, with no
		/// CreateInstance.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class CryptoBaseClass : ClassReference
		{
			public static CryptoBaseClass Instance;

			public CryptoBaseClass()
			{
				FInstanceTypeHandle = typeof(CryptoBase).TypeHandle;
			}

			static CryptoBaseClass()
			{
				Instance = new CryptoBaseClass();
				RuntimeHelpers.RunClassConstructor(typeof(CryptoBase).TypeHandle);
			}
		}
	}

	internal partial class DbCodedException
	{
		/// <summary>
		/// The two exception references below follow the same pattern: a type handle and a static
		/// constructor that runs the exception class's own.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class DbCodedExceptionClass : ClassReference
		{
			public static DbCodedExceptionClass Instance;

			public DbCodedExceptionClass()
			{
				FInstanceTypeHandle = typeof(DbCodedException).TypeHandle;
			}

			static DbCodedExceptionClass()
			{
				Instance = new DbCodedExceptionClass();
				RuntimeHelpers.RunClassConstructor(typeof(DbCodedException).TypeHandle);
			}
		}
	}

	internal partial class DbCodeException
	{
		[CLSCompliant(false), ComVisible(false)]
		public class DbCodeExceptionClass : ClassReference
		{
			public static DbCodeExceptionClass Instance;

			public DbCodeExceptionClass()
			{
				FInstanceTypeHandle = typeof(DbCodeException).TypeHandle;
			}

			static DbCodeExceptionClass()
			{
				Instance = new DbCodeExceptionClass();
				RuntimeHelpers.RunClassConstructor(typeof(DbCodeException).TypeHandle);
			}
		}
	}

	internal partial class EInternalError
	{
		[CLSCompliant(false), ComVisible(false)]
		public class EInternalErrorFactory : ClassReference
		{
			public static EInternalErrorFactory Instance;

			public EInternalErrorFactory()
			{
				FInstanceTypeHandle = typeof(EInternalError).TypeHandle;
			}

			static EInternalErrorFactory()
			{
				Instance = new EInternalErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EInternalError).TypeHandle);
			}
		}
	}

	public partial class OraEncoding
	{
		/// <summary>
		/// OraEncoding is public and its reference is declared public too, but this reference also
		/// records only the type handle.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class OraEncodingFactory : ClassReference
		{
			public static OraEncodingFactory Instance;

			public OraEncodingFactory()
			{
				FInstanceTypeHandle = typeof(OraEncoding).TypeHandle;
			}

			static OraEncodingFactory()
			{
				Instance = new OraEncodingFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OraEncoding).TypeHandle);
			}
		}
	}
}
