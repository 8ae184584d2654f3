using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace OraNet
{
	/// <summary>
	/// The session of the direct protocol: the packet stream (Buffer) of one server connection and
	/// the readers of the server's responses.
	/// </summary>
	[TUnitName("OraNet")]
	internal partial class NetSession : NetPacketBase
	{
		internal NetBuffer Buffer;

		public NetSession(NetPacketBase Parent) : base(Parent)
		{
		}

		static NetSession()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
}
