/*
 * Supplies the class reference of NetPacketBase: one shared factory, built in its static
 * constructor, that records the type handle and builds packets for a given parent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace OraNet
{
	// Class reference of NetPacketBase, which its file uses but does not declare.
	internal partial class NetPacketBase
	{
		[CLSCompliant(false), ComVisible(false)]
		public class NetPacketBaseFactory : ClassReference
		{
			public static NetPacketBaseFactory Instance;

			public NetPacketBaseFactory()
			{
				FInstanceTypeHandle = typeof(NetPacketBase).TypeHandle;
			}

			static NetPacketBaseFactory()
			{
				Instance = new NetPacketBaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(NetPacketBase).TypeHandle);
			}

			/// <summary>
			/// Virtual, so a derived factory can build its own packet type for the same Parent.
			/// </summary>
			public virtual object CreateInstance(NetPacketBase Parent)
			{
				return new NetPacketBase(Parent);
			}
		}
	}
}
