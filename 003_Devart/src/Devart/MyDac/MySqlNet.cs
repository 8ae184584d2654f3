/*
 * Frames, sends and receives protocol packets over a TCRVio connection, using one MemoryStream
 * both to build outgoing packets and to parse incoming ones. When writing, the first
 * NET_HEADER_SIZE bytes of the stream are reserved and the payload goes after them. Send or
 * SendChunk then stamps a 3-byte length and a sequence number into that space and writes the bytes
 * through VioWrite. When receiving, ReceiveHeader reads and checks each header, the payload is
 * loaded into the same stream, and the Read* methods parse it from Position. A payload starting
 * with byte 255 is an error packet, which ReadError turns into an EMySqlException. The sequence
 * counter FPacketNumber is shared by both directions and reset by NewCommand.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac;

namespace Devart.MyDac
{
    [TUnitName("Devart.MyDac.MySqlNetUni")]
    public partial class TMySqlNet : System.IDisposable
    {
        /// <summary>
        /// Connection that every socket read and write goes through; this object owns it, and
        /// SetVio and Close close and free it.
        /// </summary>
        protected internal TCRVio Fvio;
        /// <summary>
        /// Holds the outgoing packet (header space plus payload) or the last received payload;
        /// Length and Position pass straight through to it.
        /// </summary>
        protected internal System.IO.MemoryStream Fbuffer;
        /// <summary>
        /// Sequence number expected on the next packet, sent or received; it runs 0..255 and then
        /// wraps to 0.
        /// </summary>
        protected internal byte FPacketNumber;
        protected internal byte FComprPacketNumber;
        /// <summary>
        /// Scratch array reused for every incoming header.
        /// </summary>
        protected internal byte[] FHeader;
        protected internal byte[] FCompressHeader;
        protected internal bool FCompress;
        protected internal bool Disposed_;
        
        /// <summary>
        /// The underlying array can be longer than Length and is replaced when Length grows, so a
        /// reference must be fetched again after any Length change.
        /// </summary>
        protected internal byte[] GetBuffer()
        {
            byte[] Result;
            Result = Fbuffer.GetBuffer();
            return Result;
        }
        
        protected internal int GetLength()
        {
            int Result;
            Result = (int)Fbuffer.Length;
            return Result;
        }
        
        protected internal void SetLength(int Value)
        {
            Fbuffer.SetLength(Value);
        }
        
        protected internal int GetPosition()
        {
            int Result;
            Result = (int)Fbuffer.Position;
            return Result;
        }
        
        protected internal void SetPosition(int Value)
        {
            Fbuffer.Position = Value;
        }
        
        /// <summary>
        /// Moves to offset 0, writes Len as three little-endian bytes followed by the current
        /// sequence number, advances the counter, then restores the write position. Example: Len 6
        /// and counter 0 give bytes 06 00 00 00, and the counter becomes 1.
        /// </summary>
        protected internal void WriteHeader(int Len)
        {
            int OldPos;
            OldPos = Position;
            Position = 0;
            WriteInt24(Len);
            WriteByte(FPacketNumber);
            // A byte increment would overflow past 255, so the counter is set back to 0
            // explicitly.
            if (FPacketNumber != 255)
            {
                ++FPacketNumber;
            }
            else
            {
                FPacketNumber = 0;
            }
            Position = OldPos;
        }
        
        protected internal void RealSend([System.Runtime.InteropServices.In] byte[] buffer, int offset, int count)
        {
            VioWrite(buffer, offset, count);
        }
        
        /// <summary>
        /// Reads only when Compress is off.
        /// </summary>
        protected internal void RealReceive(ref byte[] buffer, int offset, int count)
        {
            if (!FCompress)
            {
                VioRead(ref buffer, offset, count);
            }
        }
        
        /// <summary>
        /// Reads one header and returns its 24-bit payload length. With compression off, it also
        /// checks the sequence byte against the counter.
        /// </summary>
        protected internal int ReceiveHeader()
        {
            int Result;
            int PacketNumber;
            bool Error;
            if (Fvio == null)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlNet.pas", 578);
            }
            RealReceive(ref FHeader, 0, Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE);
            if (!FCompress)
            {
                PacketNumber = FPacketNumber;
                // The mismatch is recorded before the counter advances, so the counter still moves
                // on and FComprPacketNumber is synced before the exception is thrown.
                Error = (PacketNumber != FHeader[3]);
                if (FPacketNumber != 255)
                {
                    ++FPacketNumber;
                }
                else
                {
                    FPacketNumber = 0;
                }
                FComprPacketNumber = FPacketNumber;
                if (Error)
                {
                    throw new EMySqlException(1156, SysUtils.Format("ReceiveHeader: Net packets out of order: received[%d], expected[%d]", new object[]{FHeader[3], PacketNumber}));
                }
            }
            // The sequence byte is zeroed so the 4-byte integer read keeps only the three length
            // bytes.
            FHeader[3] = 0;
            Result = BitConverter.ToInt32(FHeader, 0);
            return Result;
        }
        
        /// <summary>
        /// Closes and frees any previous connection before taking the new one.
        /// </summary>
        protected internal void SetVio(TCRVio Value)
        {
            if (Fvio != null)
            {
                Fvio.Close();
                Fvio.Free();
            }
            Fvio = Value;
        }
        
        /// <summary>
        /// A short read counts as failure: anything other than exactly count bytes throws error
        /// 2013 with the connection's last error text.
        /// </summary>
        protected internal void VioRead(ref byte[] buffer, int offset, int count)
        {
            bool Result;
            Result = (Fvio.Read(ref buffer, offset, count) == count);
            if (!Result)
            {
                throw new EMySqlException(2013, Fvio.LastError);
            }
        }
        
        protected internal void VioWrite([System.Runtime.InteropServices.In] byte[] buffer, int offset, int count)
        {
            bool Result;
            Result = (Fvio.Write(buffer, offset, count) == count);
            if (!Result)
            {
                throw new EMySqlException(2013, Fvio.LastError);
            }
        }
        
        /// <summary>
        /// The stream starts with BufferLength capacity. The compress header array holds both
        /// header sizes together.
        /// </summary>
        public TMySqlNet()
            : base()
        {
            Fbuffer = new System.IO.MemoryStream(Devart.MyDac.Units.MySqlNetUni.BufferLength);
            FHeader = new byte[Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE];
            FCompressHeader = new byte[Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE + Devart.MyDac.Units.MySqlNetUni.COMP_HEADER_SIZE];
        }
        
        /// <summary>
        /// Close errors are swallowed so the stream is still freed; the flag makes later calls do
        /// nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                try
                {
                    Close();
                }
                catch (System.Exception)
                {
                }
                Elrevia.Delphi.TObjectHelper.Free(Fbuffer);
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// The try/finally frees the connection and clears the field even when its Close throws.
        /// </summary>
        public void Close()
        {
            if (Fbuffer != null)
            {
                Fbuffer.Close();
            }
            if (Fvio != null)
            {
                try
                {
                    Fvio.Close();
                }
                finally
                {
                    Fvio.Free();
                    Fvio = null;
                }
            }
        }
        
        /// <summary>
        /// A buffer holding only the reserved header sends nothing. Otherwise the header gets the
        /// payload size, the whole buffer is written, and the buffer is reset. Example: with a
        /// 4-byte header and 6 payload bytes, Length is 10 and the header announces 6.
        /// </summary>
        public void Send()
        {
            if (Length != Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE)
            {
                WriteHeader(Length - Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE);
                RealSend(Buffer, 0, Length);
                Clear();
            }
        }
        
        /// <summary>
        /// Expects only the reserved header space in the buffer and sends it as a zero-length
        /// packet; the buffer is left as it is.
        /// </summary>
        public void SendEmpty()
        {
            if (Length != Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlNet.pas", 365);
            }
            WriteHeader(0);
            RealSend(Buffer, 0, Length);
        }
        
        /// <summary>
        /// Reads one logical packet into the stream by joining physical packets. A packet of
        /// exactly MaxPacketLength means another one follows.
        /// </summary>
        public void Receive()
        {
            int BaseLen;
            int PacketLen;
            byte[] ptrData;
            Position = 0;
            BaseLen = 0;
            do
            {
                PacketLen = ReceiveHeader();
                // Length is grown before Buffer is fetched, because growing may reallocate the
                // array that the payload is read into.
                Length = BaseLen + PacketLen;
                ptrData = Buffer;
                RealReceive(ref ptrData, BaseLen, PacketLen);
                BaseLen += PacketLen;
            }
            while (!(PacketLen != Devart.MyDac.Units.MySqlNetUni.MaxPacketLength));
            // Position was set to 0 at the start, so ReadError re-reads this first byte as the
            // error marker.
            if (ptrData[0] == 255)
            {
                ReadError();
            }
        }
        
        /// <summary>
        /// Reads one packet into a new array instead of the shared stream. A full-size packet is
        /// refused because its continuation packets cannot be joined here.
        /// </summary>
        public byte[] ReceiveBuffer()
        {
            byte[] Result;
            int PacketLen;
            PacketLen = ReceiveHeader();
            if (PacketLen <= 0)
            {
                Elrevia.Delphi.Units.System.Assert("TMySqlNet.ReceiveBuffer l = " + SysUtils.IntToStr(PacketLen), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlNet.pas", 636);
            }
            if (PacketLen == Devart.MyDac.Units.MySqlNetUni.MaxPacketLength)
            {
                throw new System.ArgumentException("Cannot retrieve huge data in FetchAll mode");
            }
            Result = new byte[System.Math.Max(0, PacketLen)];
            RealReceive(ref Result, 0, PacketLen);
            // Error packets are copied into the stream so ReadError can parse the code and message
            // with the normal Read* methods.
            if (Result[0] == 255)
            {
                Position = 0;
                Length = PacketLen;
                System.Buffer.BlockCopy(Result, 0, Buffer, 0, PacketLen);
                ReadError();
            }
            return Result;
        }
        
        /// <summary>
        /// Consumes a whole packet from the connection in pieces of at most len bytes and returns
        /// the packet length; buf ends up holding only the last piece. Example: packet length 10
        /// and len 4 read pieces of 4, 4 and 2.
        /// </summary>
        public int SkipBuffer(out byte[] buf, int len, bool firstPacket)
        {
            int Result = 0;
            int PacketLen;
            int I;
            int P;
            byte FirstByte;
            buf = null;
            PacketLen = ReceiveHeader();
            I = 0;
            FirstByte = 0;
            if (PacketLen != 0)
            {
                do
                {
                    P = Elrevia.Vcl.Units.Math.Min(PacketLen - I, len);
                    buf = new byte[System.Math.Max(0, P)];
                    VioRead(ref buf, 0, P);
                    if (I == 0)
                    {
                        FirstByte = buf[0];
                        if (firstPacket && buf[0] == 255)
                        {
                            Fbuffer.Position = 0;
                            Fbuffer.SetLength(len);
                            System.Buffer.BlockCopy(buf, 0, Fbuffer.GetBuffer(), 0, P);
                            ReadError();
                        }
                    }
                    I += P;
                }
                while (!(PacketLen == I));
            }
            // An empty packet still returns a 1-byte array, so buf[0] can always be written.
            if (buf == null)
            {
                buf = new byte[1];
            }
            // The first slot carries the packet's first byte only for a first packet; otherwise it
            // is 0.
            if (firstPacket)
            {
                buf[0] = FirstByte;
            }
            else
            {
                buf[0] = 0;
            }
            Result = PacketLen;
            return Result;
        }
        
        /// <summary>
        /// Empties the payload while keeping the header space reserved, and positions writes just
        /// after it.
        /// </summary>
        public void Clear()
        {
            Position = Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE;
            Length = Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE;
        }
        
        /// <summary>
        /// Starts a new exchange: both sequence counters go back to 0 and the buffer is emptied.
        /// </summary>
        public void NewCommand()
        {
            FPacketNumber = 0;
            FComprPacketNumber = 0;
            Clear();
        }
        
        public void WriteByte(byte value)
        {
            Fbuffer.WriteByte(value);
        }
        
        public void WriteBytes([System.Runtime.InteropServices.In] byte[] buffer, int offset, int count)
        {
            Fbuffer.Write(buffer, offset, count);
        }
        
        public void WriteBytes([System.Runtime.InteropServices.In] byte[] buffer)
        {
            WriteBytes(buffer, 0, buffer != null ? buffer.Length : 0);
        }
        
        /// <summary>
        /// Copies count bytes from unmanaged memory at buffer + offset into a managed array and
        /// then appends them.
        /// </summary>
        public void WriteBytes(IntPtr buffer, int offset, int count)
        {
            byte[] ptrData = default(byte[]);
            ptrData = new byte[System.Math.Max(0, count)];
            Marshal.Copy(new IntPtr(buffer.ToInt64() + offset), ptrData, 0, count);
            WriteBytes(ptrData);
        }
        
        /// <summary>
        /// Appends bytes to the current packet. If the payload would reach MaxPacketLength, it
        /// first sends full-size packets and then passes on the remainder.
        /// </summary>
        public void WriteOrSendBytes([System.Runtime.InteropServices.In] byte[] buffer, int offset, int count)
        {
            int Total;
            int Unsent;
            int Delta;
            PacketBuffer JA = new PacketBuffer();
            JA.buffer = buffer;
            // Total is the payload already buffered plus the new bytes.
            Total = count + (Length - Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE);
            if (Total >= Devart.MyDac.Units.MySqlNetUni.MaxPacketLength)
            {
                Unsent = Length - Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE;
                do
                {
                    // The first full packet only takes enough new bytes to top up what is already
                    // buffered; after that Unsent is 0 and each packet takes a full
                    // MaxPacketLength. Example: 10 buffered and count M+5 with M the maximum send
                    // M−10 bytes, leaving Total 15.
                    Delta = Devart.MyDac.Units.MySqlNetUni.MaxPacketLength - Unsent;
                    SendChunk(ref JA, this, offset, Delta, Devart.MyDac.Units.MySqlNetUni.MaxPacketLength);
                    offset = offset + Delta;
                    Total = Total - Delta - Unsent;
                    Unsent = 0;
                }
                while (!(Total < Devart.MyDac.Units.MySqlNetUni.MaxPacketLength));
                // The remainder goes out with its own length as the header value. If it fits in
                // the buffer it stays buffered for a later Send.
                SendChunk(ref JA, this, offset, Total, Total);
            }
            else
            {
                SendChunk(ref JA, this, offset, count, Total);
            }
        }
        
        public void WriteBool(bool value)
        {
            if (value)
            {
                Fbuffer.WriteByte(1);
            }
            else
            {
                Fbuffer.WriteByte(0);
            }
        }
        
        /// <summary>
        /// WriteInt16, WriteInt24 and WriteInt32 write the low byte first by explicit shifts, so
        /// the result is little-endian on any machine.
        /// </summary>
        public void WriteInt16(int value)
        {
            Fbuffer.WriteByte((byte)value);
            Fbuffer.WriteByte((byte)((int)((uint)value >> 8)));
        }
        
        public void WriteInt24(int value)
        {
            Fbuffer.WriteByte((byte)value);
            Fbuffer.WriteByte((byte)((int)((uint)value >> 8)));
            Fbuffer.WriteByte((byte)((int)((uint)value >> 16)));
        }
        
        public void WriteInt32(int value)
        {
            Fbuffer.WriteByte((byte)value);
            Fbuffer.WriteByte((byte)((int)((uint)value >> 8)));
            Fbuffer.WriteByte((byte)((int)((uint)value >> 16)));
            Fbuffer.WriteByte((byte)((int)((uint)value >> 24)));
        }
        
        /// <summary>
        /// BitConverter follows the machine's byte order, unlike the shift-based writers above.
        /// </summary>
        public void WriteInt64(long value)
        {
            byte[] ptrData = BitConverter.GetBytes(value);
            Fbuffer.Write(ptrData, 0, 8);
        }
        
        public void WriteDouble(double value)
        {
            byte[] ptrData = BitConverter.GetBytes(value);
            Fbuffer.Write(ptrData, 0, 8);
        }
        
        /// <summary>
        /// Appends the string's bytes followed by a 0 terminator and leaves Position at the new
        /// end. Empty or null data writes only the terminator.
        /// </summary>
        public void WriteString([System.Runtime.InteropServices.In] AnsiString value)
        {
            int Offs;
            byte[] ptrData;
            Offs = Length;
            // The buffer grows by data length plus one for the terminator before it is fetched,
            // because growing may reallocate it.
            Length = Offs + (value.Data != null ? value.Data.Length : 0) + 1;
            ptrData = Buffer;
            if (Elrevia.Delphi.Units.System.CompareStrings(Elrevia.Delphi.Units.System.AnsiBytesToString(value.Data), "") != 0)
            {
                Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiBytesToString(value.Data), 0, (value.Data != null ? value.Data.Length : 0), ptrData, Position);
            }
            ptrData[Length - 1] = 0;
            Position = Length;
        }
        
        /// <summary>
        /// Writes a length-encoded integer: values below 251 take one byte; otherwise a prefix byte
        /// gives the width. Example: 300 becomes 252, 0x2C, 0x01.
        /// </summary>
        public void WriteFieldLength(int length)
        {
            if (length < 251)
            {
                WriteByte((byte)length);
            }
            else
            {
                if ((uint)length <= 65535U)
                {
                    WriteByte(252);
                    WriteInt16(length);
                }
                else
                {
                    if ((uint)length <= 16777215U)
                    {
                        WriteByte(253);
                        WriteInt24(length);
                    }
                    else
                    {
                        WriteByte(254);
                        WriteInt64(length);
                    }
                }
            }
        }
        
        public void Fill(byte pattern, int count)
        {
            int I;
            for (I = 0; I < count; ++I)
            {
                WriteByte(pattern);
            }
        }
        
        public void ReadBytes(ref byte[] buffer, int offset, int count)
        {
            Fbuffer.Read(buffer, offset, count);
        }
        
        public byte ReadByte()
        {
            byte Result;
            Result = (byte)Fbuffer.ReadByte();
            return Result;
        }
        
        /// <summary>
        /// C# evaluates operands left to right, so the first byte read is the low byte; the result
        /// is signed, so FF FF gives −1.
        /// </summary>
        public short ReadInt16()
        {
            short Result;
            Result = (short)((short)(Fbuffer.ReadByte() | Fbuffer.ReadByte() << 8));
            return Result;
        }
        
        /// <summary>
        /// Same byte order as ReadInt16, but unsigned: FF FF gives 65535.
        /// </summary>
        public int ReadUInt16()
        {
            int Result;
            Result = (int)(Fbuffer.ReadByte() | Fbuffer.ReadByte() << 8);
            return Result;
        }
        
        public int ReadInt24()
        {
            int Result;
            Result = (int)((int)(Fbuffer.ReadByte() | Fbuffer.ReadByte() << 8 | Fbuffer.ReadByte() << 16));
            return Result;
        }
        
        public int ReadInt32()
        {
            int Result;
            Result = (int)(Fbuffer.ReadByte() | Fbuffer.ReadByte() << 8 | Fbuffer.ReadByte() << 16 | Fbuffer.ReadByte() << 24);
            return Result;
        }
        
        /// <summary>
        /// Checks that eight bytes remain before Length, reads them in machine byte order straight
        /// from the array, then moves Position past them.
        /// </summary>
        public long ReadInt64()
        {
            long Result;
            int P;
            P = Position + 8;
            if (P > Length)
            {
                throw new System.ArgumentException();
            }
            Result = BitConverter.ToInt64(Buffer, Position);
            Position = P;
            return Result;
        }
        
        public double ReadDouble()
        {
            double Result;
            int P;
            P = Position + 8;
            if (P > Length)
            {
                throw new System.ArgumentException();
            }
            Result = BitConverter.ToDouble(Buffer, Position);
            Position = P;
            return Result;
        }
        
        /// <summary>
        /// Decodes l bytes from Position with the system default encoding and advances Position by
        /// l.
        /// </summary>
        public AnsiString ReadString(int l)
        {
            AnsiString Result = default(AnsiString);
            int StartPos;
            StartPos = Position;
            Position = Position + l;
            Result.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(System.Text.Encoding.Default.GetString(Buffer, StartPos, l));
            return Result;
        }
        
        /// <summary>
        /// Reads a 0-terminated string from Position. If a terminator is found, Position moves past
        /// it; otherwise the rest of the payload is returned, or null data if nothing is left.
        /// </summary>
        public AnsiString ReadString()
        {
            AnsiString Result = default(AnsiString);
            int StartPos;
            int EndPos;
            int I;
            byte[] ptrData;
            ptrData = Buffer;
            StartPos = Position;
            EndPos = Length;
            for (I = StartPos; I < EndPos; ++I)
            {
                if (ptrData[I] == 0)
                {
                    Position = I + 1;
                    Result.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(System.Text.Encoding.Default.GetString(ptrData, StartPos, I - StartPos));
                    return Result;
                }
            }
            Position = EndPos;
            if (EndPos == StartPos)
            {
                Result.Data = null;
            }
            else
            {
                Result.Data = Elrevia.Delphi.Units.System.StringToAnsiBytes(System.Text.Encoding.Default.GetString(ptrData, StartPos, EndPos - StartPos));
            }
            return Result;
        }
        
        /// <summary>
        /// Consumes one byte at Position. Only when it is 255 does it read a 16-bit error code and
        /// a message and throw EMySqlException; any other byte is consumed silently.
        /// </summary>
        public void ReadError()
        {
            if (ReadByte() == 255)
            {
                int ErrorCode = default(int);
                AnsiString Message = default(AnsiString);
                ErrorCode = ReadInt16();
                Message = ReadString();
                throw new EMySqlException(ErrorCode, Elrevia.Delphi.Units.System.AnsiBytesToString(Message.Data));
            }
        }
        
        /// <summary>
        /// Inverse of WriteFieldLength: the first byte is either the value itself or a prefix
        /// selecting a 2-, 3- or 8-byte value.
        /// </summary>
        public long ReadFieldLength()
        {
            long Result = default(long);
            int b;
            b = ReadByte();
            switch (b)
            {
                // 251 marks a NULL value and maps to NullLength instead of a size.
                case 251:
                {
                    Result = Devart.MyDac.Units.MySqlNetUni.NullLength;
                    break;
                }
                
                case 252:
                {
                    Result = ReadUInt16();
                    break;
                }
                
                case 253:
                {
                    Result = ReadInt24();
                    break;
                }
                
                case 254:
                {
                    Result = ReadInt64();
                    break;
                }
                
                case 255:
                {
                    // 255 is not a valid length prefix, so it throws ArgumentException.
                    throw new System.ArgumentException();
                }
                
                default:
                {
                    Result = b;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Exposes the stream's whole backing array, which may extend beyond Length.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public byte[] Buffer
        {
            get
            {
                byte[] Result;
                Result = GetBuffer();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Length
        {
            get
            {
                return GetLength();
            }
            set
            {
                SetLength(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Position
        {
            get
            {
                return GetPosition();
            }
            set
            {
                SetPosition(value);
            }
        }
        
        /// <summary>
        /// When set, RealReceive performs no read and ReceiveHeader skips the sequence check.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool Compress
        {
            get
            {
                bool Result;
                Result = FCompress;
                return Result;
            }
            set
            {
                FCompress = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public TCRVio Vio
        {
            get
            {
                TCRVio Result;
                Result = Fvio;
                return Result;
            }
            set
            {
                SetVio(value);
            }
        }
        /// <summary>
        /// Free, ClassType and the static Class* methods forward unchanged to TObjectHelper.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(MySqlNetClassRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(MySqlNetClassRef Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MySqlNetClassRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static System.Type ClassInfo(MySqlNetClassRef Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(MySqlNetClassRef Self, ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MySqlNetClassRef Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(MySqlNetClassRef Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the type initializer of the MySqlNetUni unit so its static members are set before
        /// this class uses them.
        /// </summary>
        static TMySqlNet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MySqlNetUni).TypeHandle);
        }
        
        /// <summary>
        /// Writes one chunk of a packet whose total payload is UncomprPacketLen. It fills the
        /// internal buffer up to BufferLength first, and streams any overflow directly from the
        /// caller's array.
        /// </summary>
        private static void SendChunk([System.Runtime.InteropServices.In] ref PacketBuffer RefLevel, [System.Runtime.InteropServices.In] TMySqlNet Self, int offset, int count, int UncomprPacketLen)
        {
            int Sent;
            if (Self.Length < Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlNet.pas", 771);
            }
            // Appends happen at the current position, so the position must sit at the end of the
            // buffered data.
            if (Self.Position != Self.Length)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlNet.pas", 772);
            }
            // At most BufferLength − Length bytes are copied; once the buffer is that full, the
            // whole chunk is left for direct sending.
            if (Self.Length < Devart.MyDac.Units.MySqlNetUni.BufferLength)
            {
                Sent = Elrevia.Vcl.Units.Math.Min(Devart.MyDac.Units.MySqlNetUni.BufferLength - Self.Length, count);
                Self.Fbuffer.Write(RefLevel.buffer, offset, Sent);
                count -= Sent;
                offset += Sent;
            }
            // When nothing remains, the chunk stays buffered and nothing is sent.
            if (count > 0)
            {
                if (Self.Length >= Devart.MyDac.Units.MySqlNetUni.NET_HEADER_SIZE)
                {
                    // The header announces the full packet length, not just the buffered part,
                    // because the rest follows immediately in the same packet.
                    Self.WriteHeader(UncomprPacketLen);
                    Self.RealSend(Self.Fbuffer.GetBuffer(), 0, Self.Length);
                    Self.Clear();
                }
                // Overflow bytes are written from the caller's array without being copied into the
                // buffer.
                Self.RealSend(RefLevel.buffer, offset, count);
            }
        }
    }
    
    [TUnitName("Devart.MyDac.MySqlErrorsUni")]
    public partial class EMySqlException : System.Exception
    {
        /// <summary>
        /// Protocol error code carried by the exception; constructors without a code leave it at 0.
        /// </summary>
        protected internal int FErrorCode;
        
        /// <summary>
        /// The message text is looked up from the code via MySqlErrorsUni.GetError.
        /// </summary>
        public EMySqlException(int ErrorCode)
            : base(Devart.MyDac.Units.MySqlErrorsUni.GetError(ErrorCode))
        {
            FErrorCode = ErrorCode;
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public int ErrorCode
        {
            get
            {
                int Result;
                Result = FErrorCode;
                return Result;
            }
        }
        
        /// <summary>
        /// These static helpers build exceptions through ExceptionHelper for the given
        /// ExceptionFactory.
        /// </summary>
        [TMethod(4u)]
        public static System.Exception CreateFmt(ExceptionFactory Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] params object[] Args)
        {
            return Elrevia.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        
        [TMethod(4u)]
        public static System.Exception CreateHelp(ExceptionFactory Self, [System.Runtime.InteropServices.In] string Msg, int AHelpContext)
        {
            return Elrevia.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        
        [TMethod(4u)]
        public static System.Exception CreateFmtHelp(ExceptionFactory Self, [System.Runtime.InteropServices.In] string Msg, [System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
        {
            return Elrevia.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        
        public int HResult()
        {
            return Elrevia.Vcl.ExceptionHelper.HResult(this);
        }
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [TMethod(4u)]
        public static string ClassName(ExceptionFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [TMethod(4u)]
        public static bool ClassNameIs(ExceptionFactory Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ExceptionFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [TMethod(4u)]
        public static System.Type ClassInfo(ExceptionFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [TMethod(4u)]
        public static bool InheritsFrom(ExceptionFactory Self, ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ExceptionFactory Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(4u)]
        public static string MethodName(ExceptionFactory Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Runs the error unit's type initializer before the exception type is used, so GetError's
        /// static data is ready.
        /// </summary>
        static EMySqlException()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MySqlErrorsUni).TypeHandle);
        }
        
        public EMySqlException()
            : base()
        {
        }
        
        public EMySqlException(string message)
            : base(message)
        {
        }
        
        public EMySqlException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
