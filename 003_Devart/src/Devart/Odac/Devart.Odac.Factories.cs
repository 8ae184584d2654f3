using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Devart.Odac
{
	// Class references (metaclasses) that these classes' files use but do not declare.

	public partial class OraCallException
	{
		[CLSCompliant(false), ComVisible(false)]
		public class OraCallExceptionFactory : ClassReference
		{
			public static OraCallExceptionFactory Instance;

			public OraCallExceptionFactory()
			{
				FInstanceTypeHandle = typeof(OraCallException).TypeHandle;
			}

			static OraCallExceptionFactory()
			{
				Instance = new OraCallExceptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OraCallException).TypeHandle);
			}
		}
	}

	public partial class EOCIInitError
	{
		[CLSCompliant(false), ComVisible(false)]
		public class EOCIInitErrorFactory : ClassReference
		{
			public static EOCIInitErrorFactory Instance;

			public EOCIInitErrorFactory()
			{
				FInstanceTypeHandle = typeof(EOCIInitError).TypeHandle;
			}

			static EOCIInitErrorFactory()
			{
				Instance = new EOCIInitErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EOCIInitError).TypeHandle);
			}
		}
	}

	public partial class OraChangeDescriptor
	{
		[CLSCompliant(false), ComVisible(false)]
		public class OraChangeDescriptorFactory : ClassReference
		{
			public static OraChangeDescriptorFactory Instance;

			public OraChangeDescriptorFactory()
			{
				FInstanceTypeHandle = typeof(OraChangeDescriptor).TypeHandle;
			}

			static OraChangeDescriptorFactory()
			{
				Instance = new OraChangeDescriptorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OraChangeDescriptor).TypeHandle);
			}

			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new OraChangeDescriptor(ChangeDescriptor);
			}
		}
	}

	public partial class TNotifyRowChange
	{
		[CLSCompliant(false), ComVisible(false)]
		public class RowChangeClassRef : ClassReference
		{
			public static RowChangeClassRef Instance;

			public RowChangeClassRef()
			{
				FInstanceTypeHandle = typeof(TNotifyRowChange).TypeHandle;
			}

			static RowChangeClassRef()
			{
				Instance = new RowChangeClassRef();
				RuntimeHelpers.RunClassConstructor(typeof(TNotifyRowChange).TypeHandle);
			}

			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new TNotifyRowChange(ChangeDescriptor);
			}
		}
	}

	public partial class TNotifyChange
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ChangeClassRef : ClassReference
		{
			public static ChangeClassRef Instance;

			public ChangeClassRef()
			{
				FInstanceTypeHandle = typeof(TNotifyChange).TypeHandle;
			}

			static ChangeClassRef()
			{
				Instance = new ChangeClassRef();
				RuntimeHelpers.RunClassConstructor(typeof(TNotifyChange).TypeHandle);
			}

			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new TNotifyChange(ChangeDescriptor);
			}
		}
	}

	internal partial class DelphiObjectBase
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ObjectSelf : ClassReference
		{
			public static ObjectSelf Instance;

			public ObjectSelf()
			{
				FInstanceTypeHandle = typeof(DelphiObjectBase).TypeHandle;
			}

			static ObjectSelf()
			{
				Instance = new ObjectSelf();
				RuntimeHelpers.RunClassConstructor(typeof(DelphiObjectBase).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new DelphiObjectBase();
			}
		}
	}
}
