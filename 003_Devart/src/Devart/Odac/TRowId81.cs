/*
 * Packed, one-byte-aligned struct holding a filler byte and the rid object, file, block and slot
 * numbers; its static constructor first runs the OraCallUni class constructor.
 */
using System.Runtime.InteropServices;

namespace Devart.Odac
{
	[
		StructLayout(LayoutKind.Sequential, Pack = 1)
	]
	public struct TRowId81
	{
		public byte filler;
		public uint ridobjnum;
		public ushort ridfilenum;
		public uint ridblocknum;
		public ushort ridslotnum;
		static TRowId81()
		{
			{
			   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraCallUni).TypeHandle);
			}
		}
	}
}
