using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace OraNet
{
	/// <summary>
	/// A statement of the direct protocol, as the session's response readers see it.
	/// </summary>
	[TUnitName("OraNet")]
	internal partial class NetPacketBody : NetPacketBase
	{
		public NetPacketBody(NetPacketBase Parent) : base(Parent)
		{
		}

		static NetPacketBody()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
}
