using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace OraNet
{
	/// <summary>
	/// The packet stream of one connection of the direct protocol: it writes the outgoing packet
	/// and reads the incoming one.
	/// </summary>
	[TUnitName("OraNet")]
	internal partial class NetBuffer : IDisposable
	{
		public NetBuffer()
		{
		}

		public virtual void Dispose()
		{
		}

		static NetBuffer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
}
