using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Devart.Odac;

namespace OraNet
{
	/// <summary>
	/// A statement of the direct protocol (standalone components), as the session's response
	/// readers see it: the outcome fields they fill in.
	/// </summary>
	[TUnitName("OraNet")]
	internal partial class NetPacketBody : NetPacketBase
	{
		internal int BatchSize;
		internal int Status;
		internal uint RowsAffected;
		internal int ExtendedCode;
		internal int ErrorCode;
		internal TRowId81 RowId;

		public NetPacketBody(NetPacketBase Parent) : base(Parent)
		{
		}

		static NetPacketBody()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
}
