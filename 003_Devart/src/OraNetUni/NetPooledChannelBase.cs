using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace OraNetUni
{
	/// <summary>
	/// Base of the value descriptors of the direct protocol (numbers, dates and timestamps): a
	/// native object owned by the environment that created it.
	/// </summary>
	[TUnitName("OraNetUni")]
	internal partial class NetPooledChannelBase : NativeObject
	{
		public NetPooledChannelBase(NativeObject Parent) : base(Parent)
		{
		}

		static NetPooledChannelBase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class NetPooledChannelBaseFactory : NativeObject.NetChannelFactory
		{
			public static new NetPooledChannelBaseFactory Instance;

			public NetPooledChannelBaseFactory()
			{
				FInstanceTypeHandle = typeof(NetPooledChannelBase).TypeHandle;
				FClassParent = NativeObject.NetChannelFactory.Instance;
			}

			static NetPooledChannelBaseFactory()
			{
				Instance = new NetPooledChannelBaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(NetPooledChannelBase).TypeHandle);
			}

			public override object CreateInstance(NativeObject Parent)
			{
				return new NetPooledChannelBase(Parent);
			}
		}
	}
}
