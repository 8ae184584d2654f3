using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.MyDac
{
    /// <summary>The caller's array that TMySqlNet.WriteOrSendBytes sends in chunks.</summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct PacketBuffer
    {
        public byte[] buffer;
    }
}

namespace Devart.MyDac.Units
{
    /// <summary>
    /// Packet framing of the client/server protocol: every packet starts with a 4-byte header
    /// (3 bytes of payload length, 1 byte of sequence number); a payload of MaxPacketLength bytes
    /// is continued by the next packet.
    /// </summary>
    public sealed class MySqlNetUni
    {
        public const int NET_HEADER_SIZE = 4;
        public const int COMP_HEADER_SIZE = 3;
        /// <summary>Initial size of the packet buffer and the most it holds before sending directly.</summary>
        public const int BufferLength = 0x10000;
        public const int MaxPacketLength = 0xFFFFFF;
        /// <summary>The largest packet the client announces at connect.</summary>
        public const int MaxAllowedPacket = 0x1000000;
        /// <summary>ReadFieldLength's value for the NULL marker 251.</summary>
        public const int NullLength = -1;

        static MySqlNetUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlErrorsUni).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
