using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace OraNet
{
	/// <summary>
	/// The packet stream of one connection of the direct protocol (standalone components): the
	/// UniDac provider's NetConnectionHandle, under the names this folder's callers use.
	/// </summary>
	[TUnitName("OraNet")]
	internal partial class NetBuffer : OraNetUni.NetConnectionHandle
	{
		public NetBuffer() : base()
		{
		}

		static NetBuffer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}

		public void WriteInt32(int Value)
		{
			WriteCompressedInt(Value);
		}

		public void WriteUInt32(uint Value)
		{
			WriteCompressedUInt(Value);
		}

		public void WriteBuffered(byte[] Buffer, int Offset, int Count)
		{
			WriteBytes(Buffer, Offset, Count);
		}

		public void WriteRawBytes(byte[] Value)
		{
			WriteRaw(Value);
		}

		public void WriteDataChunks(byte[] Value, int Offset, int Count)
		{
			WriteChunkedRange(Value, Offset, Count);
		}

		public int ReadCompressedInt32()
		{
			return ReadCompressedInt();
		}

		public int ReadBytesInto(byte[] Buffer, int Offset, int Count)
		{
			return ReadChunkedInto(Buffer, Offset, Count);
		}

		public byte[] ReadVariableBytes()
		{
			return ReadChunkedBytes();
		}
	}
}
