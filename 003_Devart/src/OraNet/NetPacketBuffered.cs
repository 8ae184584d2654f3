using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace OraNet
{
	/// <summary>
	/// Base of the value packets of the direct protocol (numbers, dates and timestamps): a packet
	/// object owned by the environment that created it.
	/// </summary>
	[TUnitName("OraNet")]
	internal partial class NetPacketBuffered : NetPacketBase
	{
		public NetPacketBuffered(NetPacketBase Parent) : base(Parent)
		{
		}

		static NetPacketBuffered()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
}
