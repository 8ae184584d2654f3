/*
 * Runs the client side of a packet-framed TCP conversation with a database listener and server.
 * Connect builds a connect descriptor from host, port and SID or service name, sends it in a
 * connect packet and follows the listener's replies, reconnecting when a reply names a new
 * endpoint, until a reply ends the handshake. After that, callers encode values into WriteBuffer
 * behind a 10-byte packet prefix with the Write methods, and the buffered payload is sent as a
 * type 6 packet whenever it reaches WriteBufferLimit or a read needs a reply. The Read methods
 * take bytes from ReadBuffer, which ReadBytes refills one received packet at a time, handling
 * marker packets on the way. The cursors WritePosition, ReadPosition and ReadEnd are shared by all
 * of these methods, and ValueFlags, LengthPrefixMode and SkipChunkMarker set how integers and byte
 * runs are encoded on both sides.
 */
namespace OraNetUni
{
    internal partial class NetConnectionHandle : System.IDisposable{
        /// <summary>
        /// Socket the packets travel over. Connect sets its host, port and timeouts, and it is
        /// closed and reopened when a reply redirects the connection.
        /// </summary>
        internal Devart.Dac.TCRVioTcp Transport;
        /// <summary>
        /// Supplies the module file name, computer name and user name that BuildConnectDescriptor
        /// places in the CID group of the descriptor; freed by Dispose.
        /// </summary>
        internal NetHandleHolder ClientInfo;
        /// <summary>
        /// Host, Port, Sid and ServiceName are set by Connect from its arguments, and
        /// ParseDescriptor may replace them when a reply carries a new descriptor;
        /// BuildConnectDescriptor reads them for every connect packet.
        /// </summary>
        internal Elrevia.Delphi.AnsiString Host;
        internal int Port;
        internal Elrevia.Delphi.AnsiString Sid;
        internal Elrevia.Delphi.AnsiString ServiceName;
        /// <summary>
        /// Session and transport data unit sizes, taken from unit-level values in the constructor
        /// and advertised in bytes 14 to 17 of the connect packet. ReceivePacket rejects any packet
        /// longer than SessionDataUnit.
        /// </summary>
        internal int SessionDataUnit;
        internal int TransportDataUnit;
        /// <summary>
        /// Index in WriteBuffer at which WriteBytes stops copying and flushes a data packet. It
        /// starts equal to SessionDataUnit and must stay within the 4096-byte WriteBuffer, or the
        /// copies would run past its end.
        /// </summary>
        internal int WriteBufferLimit;
        /// <summary>
        /// Holds one whole received packet: the 8-byte header at 0, then for data packets two flag
        /// bytes at 8 and 9 and payload from 10. ReceivePacket caps packet length at 4086, which
        /// fits in this buffer.
        /// </summary>
        internal byte[] /*array [0 .. (4096-1)] of Byte*/ ReadBuffer;
        /// <summary>
        /// Outgoing packet under construction. Bytes 0 to 9 are kept for the header and data flags,
        /// so buffered payload always begins at offset 10.
        /// </summary>
        internal byte[] /*array [0 .. (4096-1)] of Byte*/ WriteBuffer;
        /// <summary>
        /// Small work area for single bytes and encoded integers. WriteCompressedInt uses indexes 0
        /// to 4, and ReadNumber reads up to 127 bytes into it.
        /// </summary>
        internal byte[] /*array [0 .. (256  -1)] of Byte*/ ScratchBuffer;
        /// <summary>
        /// Next free index in WriteBuffer; the value 10 means no payload is waiting to be sent.
        /// </summary>
        internal int WritePosition;
        /// <summary>
        /// ReadEnd is the length of the packet now in ReadBuffer and ReadPosition the next unread
        /// index; when they meet, the next read receives another packet.
        /// </summary>
        internal int ReadEnd;
        internal int ReadPosition;
        /// <summary>
        /// Encoding bits for each value type, used by ReadNumber and WriteNumber. Bit 1 means a
        /// leading size byte, whose 128 bit marks a negative value on read. Bit 2 means least
        /// significant byte first. All entries are zero until InitValueFlags runs.
        /// </summary>
        internal byte[] /*array [0 .. (4  -1)] of Byte*/ ValueFlags = new byte[ 4];
        /// <summary>
        /// When 2, byte runs of 64 bytes or fewer carry a leading count byte, both in
        /// WriteChunkedRange and in ReadPrefixedBytes.
        /// </summary>
        internal byte LengthPrefixMode;
        /// <summary>
        /// When set, the chunked readers treat a 254 length byte that follows the first real chunk
        /// as a bare marker and read no payload for it.
        /// </summary>
        internal bool SkipChunkMarker;
        /// <summary>
        /// True while NegotiateSession must keep receiving until a marker packet with 1 at byte 8
        /// and 2 at byte 10 arrives. ReadBytes sets it from each incoming marker packet.
        /// </summary>
        internal bool WaitingForAccept;
        internal bool HiddenFlagStore;
        /// <summary>
        /// Guards Dispose so the transport and client info are freed at most once.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Wraps a raw byte array in the AnsiString value type used by the descriptor and error
        /// helpers, with no text conversion.
        /// </summary>
        private static Elrevia.Delphi.AnsiString ToAnsi(byte[] Data)
        {
            Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
            Result.Data = Data;
            return Result;
        }
        /// <summary>
        /// Updates the endpoint fields from descriptor text taken from a listener reply. An empty
        /// text leaves every field as it was. The value for each keyword comes from N_587, and the
        /// port text goes through StrToInt, so the reply is expected to carry a numeric port.
        /// </summary>
        protected internal void ParseDescriptor(Elrevia.Delphi.AnsiString Desc)
        {
            Elrevia.Delphi.AnsiString portValue = default(Elrevia.Delphi.AnsiString), sidValue = default(Elrevia.Delphi.AnsiString), serviceValue = default(Elrevia.Delphi.AnsiString);
            if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(Desc.Data), "") != 0)
            {
                // Host and Port are overwritten on every call that has a non-empty text.
                Host.Data = 
                     OraNetUni.Units.OraNetUni.N_587(
                    Desc, ToAnsi(new byte[]{72, 79, 83, 84})/*'HOST'*/).Data;
                portValue.Data = 
                     OraNetUni.Units.OraNetUni.N_587(
                    Desc, ToAnsi(new byte[]{80, 79, 82, 84})/*'PORT'*/).Data;
                Port = 
                    Elrevia.Vcl.Units.SysUtils.StrToInt(
                    Elrevia.Delphi.Units.System.AnsiToString(portValue.Data));
                sidValue.Data = 
                     OraNetUni.Units.OraNetUni.N_587(
                    Desc, ToAnsi(new byte[]{83, 73, 68})/*'SID'*/).Data;
                serviceValue.Data = 
                     OraNetUni.Units.OraNetUni.N_587(
                    Desc, ToAnsi(new byte[]{83, 69, 82, 86, 73, 67, 69, 95, 78, 65, 77, 69})/*'SERVICE_NAME'*/).Data;
                // Sid and ServiceName change only when the reply names at least one of them. A
                // non-empty SID value replaces Sid and clears ServiceName, so the next
                // BuildConnectDescriptor emits the SID form.
                if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(sidValue.Data), "") != 0 || Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(serviceValue.Data), "") != 0)
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(sidValue.Data), "") != 0)
                    {
                        Sid.Data = sidValue.Data;
                        ServiceName.Data = null;
                    }
                    if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(ServiceName.Data), "") != 0)
                    {
                        Sid.Data = null;
                        ServiceName.Data = serviceValue.Data;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the descriptor text sent in every connect packet. For host H, port 1521 and SID S
        /// the result begins
        /// (DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=H)(PORT=1521))(CONNECT_DATA=(SID=S) and then
        /// adds the CID group. The DESCRIPTION and CONNECT_DATA groups are left open here and
        /// closed at the very end.
        /// </summary>
        protected internal Elrevia.Delphi.AnsiString BuildConnectDescriptor()
        {
            Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
            Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                "(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=" +
                Elrevia.Delphi.Units.System.AnsiToString(Host.Data) +
                ")(PORT=" +
                System.Convert.ToString(Port) +
                "))");

            // The SID form is chosen whenever Sid is non-empty, and also when both values are
            // empty, which gives an empty SID. SERVICE_NAME appears only when Sid is empty and
            // ServiceName is not.
            if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(Sid.Data), "") != 0 || Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(ServiceName.Data), "") == 0)
                Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Delphi.Units.System.AnsiToString(Result.Data) + "(CONNECT_DATA=(SID=" + Elrevia.Delphi.Units.System.AnsiToString(Sid.Data) + ")");
            else
                Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Delphi.Units.System.AnsiToString(Result.Data) + "(CONNECT_DATA=(SERVICE_NAME=" + Elrevia.Delphi.Units.System.AnsiToString(ServiceName.Data) + ")");
            // The four closing parentheses end USER, CID, CONNECT_DATA and DESCRIPTION in that
            // order, so any new element inside CONNECT_DATA must go before them.
            Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Delphi.Units.System.AnsiToString(Result.Data) + "(CID=(PROGRAM=" + Elrevia.Delphi.Units.System.AnsiToString(ClientInfo.ModuleFileName.Data) + ")(HOST=" + Elrevia.Delphi.Units.System.AnsiToString(ClientInfo.ComputerNameCache.Data) + ")(USER=" + Elrevia.Delphi.Units.System.AnsiToString(ClientInfo.UserNameCache.Data) + "))))");
            return Result;
        }
        /// <summary>
        /// Allocates the fixed buffers and helper objects and takes the data unit sizes from
        /// unit-level values. The static constructor runs before the first instance and forces that
        /// unit's static initialization, so those values are set when read here.
        /// </summary>
        public NetConnectionHandle()
        {
            ReadBuffer = new byte[4096];
            WriteBuffer = new byte[4096];
            ScratchBuffer = new byte[256];
            Transport = new Devart.Dac.TCRVioTcp();
            ClientInfo = new NetHandleHolder();
            Host.Data = null;
            Port = 0;
            Sid.Data = null;
            ServiceName.Data = null;
            SessionDataUnit = OraNetUni.Units.OraNetUni.SDU;
            TransportDataUnit = OraNetUni.Units.OraNetUni.TDU;
            WriteBufferLimit = SessionDataUnit;
            // Keeps the 8-byte header and 2 data flag bytes free. Payload writes start at 10, and
            // FlushDataPacket resets to this same value.
            WritePosition = 10;
            ReadEnd = 0;
            ReadPosition = 0;
        }
        /// <summary>
        /// Frees the transport and client info on the first call; later calls do nothing because
        /// Disposed_ is then true.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Transport.Free();
                ClientInfo.Free();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Opens the TCP connection and runs the connect handshake. The arguments overwrite the
        /// stored endpoint, and ConTimeout applies to the connect, send and receive steps alike.
        /// The loop sends a fresh connect packet after each reply until a type 2 reply returns. The
        /// whole exchange holds a mutex, which the finally block releases and closes even when a
        /// step fails.
        /// </summary>
        public void Connect(Elrevia.Delphi.AnsiString Host, int Port, Elrevia.Delphi.AnsiString SID, Elrevia.Delphi.AnsiString ServiceName, int ConTimeout)
        {
            int packetType = 0, packetFlags = 0;
            int packetLength;
            Elrevia.Delphi.AnsiString message = default(Elrevia.Delphi.AnsiString), errorCode = default(Elrevia.Delphi.AnsiString), refusal = default(Elrevia.Delphi.AnsiString);
            this.Host = Host;
            this.Port = Port;
            Sid = SID;
            this.ServiceName = ServiceName;
            // WaitForSingleObject with an infinite timeout returns 0 once the mutex is owned; any
            // other result passes code 3127 and its message to N_651.
            int mutex = Elrevia.Vcl.Units.Windows.CreateMutex(System.IntPtr.Zero, (Elrevia.Delphi.LongBool)0, "");
            if (Elrevia.Vcl.Units.Windows.WaitForSingleObject(mutex, System.UInt32.MaxValue) != 0)
            {
                OraNetUni.Units.OraNetUni.N_651(3127, ToAnsi(new byte[]{79, 82, 65, 45, 48, 51, 49, 50, 55, 58, 32, 110, 111, 32, 110, 101, 119, 32, 111, 112, 101, 114, 97, 116, 105, 111, 110, 115, 32, 97, 108, 108, 111, 119, 101, 100, 32, 117, 110, 116, 105, 108, 32, 116, 104, 101, 32, 97, 99, 116, 105, 118, 101, 32, 111, 112, 101, 114, 97, 116, 105, 111, 110, 32, 101, 110, 100, 115})/*'ORA-03127: no new operations allowed until the active operation ends'*/);
            }
            try
            {
                Transport.Host = Elrevia.Delphi.Units.System.AnsiToString(this.Host.Data);
                Transport.Port = this.Port;
                Transport.ConnectionTimeOut = ConTimeout;
                Transport.SendTimeout = ConTimeout;
                Transport.ReceiveTimeout = ConTimeout;
                Transport.Connect();
                while (true)
                {
                    // The connect packet is rebuilt on every pass, so after a redirect it carries
                    // the fields ParseDescriptor has just updated.
                    SendConnectPacket();
                    packetLength = ReceivePacket(ref packetType, ref packetFlags);
                    switch (packetType)
                    {
                        // Type 2 ends the handshake; the finally block still releases the mutex on
                        // this return.
                        case 2:
                            return;
                        // For type 4 the text starts at offset 11 of the packet. Its ERR value
                        // chooses the outcome: 12505 and 12514 get their own messages, any other
                        // non-empty code is quoted in the refusal text, and a missing code or
                        // empty text gives the plain refusal message.
                        case 4:
                            message.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Text.Encoding.Default.GetString(ReadBuffer, 11, packetLength - 11));
                            if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(message.Data), "") != 0)
                            {
                                errorCode = 
                                    OraNetUni.Units.OraNetUni.N_587(
                                    message, ToAnsi(new byte[]{69, 82, 82})/*'ERR'*/);
                                if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(errorCode.Data), "12505") == 0)
                                {
                                    OraNetUni.Units.OraNetUni.N_651(12505, ToAnsi(new byte[]{79, 82, 65, 45, 49, 50, 53, 48, 53, 58, 32, 84, 78, 83, 58, 108, 105, 115, 116, 101, 110, 101, 114, 32, 100, 111, 101, 115, 32, 110, 111, 116, 32, 99, 117, 114, 114, 101, 110, 116, 108, 121, 32, 107, 110, 111, 119, 32, 111, 102, 32, 83, 73, 68, 32, 103, 105, 118, 101, 110, 32, 105, 110, 32, 99, 111, 110, 110, 101, 99, 116, 32, 100, 101, 115, 99, 114, 105, 112, 116, 111, 114})/*'ORA-12505: TNS:listener does not currently know of SID given in connect descriptor'*/);
                                }
                                else if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(errorCode.Data), "12514") == 0)
                                {
                                    OraNetUni.Units.OraNetUni.N_651(12514, ToAnsi(new byte[]{79, 82, 65, 45, 49, 50, 53, 49, 52, 58, 9, 84, 78, 83, 58, 108, 105, 115, 116, 101, 110, 101, 114, 32, 100, 111, 101, 115, 32, 110, 111, 116, 32, 99, 117, 114, 114, 101, 110, 116, 108, 121, 32, 107, 110, 111, 119, 32, 111, 102, 32, 115, 101, 114, 118, 105, 99, 101, 32, 114, 101, 113, 117, 101, 115, 116, 101, 100, 32, 105, 110, 32, 99, 111, 110, 110, 101, 99, 116, 32, 100, 101, 115, 99, 114, 105, 112, 116, 111, 114})/*'ORA-12514:      TNS:listener does not currently know of service requested in connect descriptor'*/);
                                }
                                else if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(errorCode.Data), "") != 0)
                                {
                                    refusal.Data = 
                                        Elrevia.Delphi.Units.System.StringToAnsi(
                                            "Connection was refused with error: ORA-" + 
                                            Elrevia.Delphi.Units.System.AnsiToString(errorCode.Data));
                                }
                                else
                                {
                                    refusal.Data = new byte[]{67, 111, 110, 110, 101, 99, 116, 105, 111, 110, 32, 119, 97, 115, 32, 114, 101, 102, 117, 115, 101, 100}/*'Connection was refused'*/;
                                }
                            }
                            else
                            {
                                refusal.Data = new byte[]{67, 111, 110, 110, 101, 99, 116, 105, 111, 110, 32, 119, 97, 115, 32, 114, 101, 102, 117, 115, 101, 100}/*'Connection was refused'*/;
                            }
                            // Whichever refusal text was built above is handed to N_650.
                            OraNetUni.Units.OraNetUni.N_650(refusal);
                            break;
                        // Type 5 moves the connection. The current socket is closed, the
                        // descriptor text after the 10-byte prefix updates Host, Port, Sid or
                        // ServiceName, and a new socket opens to the new host and port before the
                        // loop sends another connect packet.
                        case 5:
                            {
                                Transport.Close();
                                message.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Text.Encoding.Default.GetString(ReadBuffer, 10, packetLength - 10));
                                ParseDescriptor(message);
                                Transport.Host = Elrevia.Delphi.Units.System.AnsiToString(this.Host.Data);
                                Transport.Port = this.Port;
                                Transport.Connect();
                                break;
                            }
                        // Type 11 just repeats the loop, which resends the connect packet; any
                        // other type closes the socket and passes 205 to N_652.
                        default:
                            {
                                if (packetType != 11)
                                {
                                    Transport.Close();
                                    OraNetUni.Units.OraNetUni.N_652(205);
                                }
                                break;
                            }
                    }
                }
            }
            finally
            {
                Elrevia.Vcl.Units.Windows.ReleaseMutex(mutex);
                Elrevia.Vcl.Units.Windows.CloseHandle(mutex);
            }
        }
        /// <summary>
        /// Sends whatever payload is buffered as a last data packet with data flags 64, then closes
        /// the socket.
        /// </summary>
        public void Disconnect()
        {
            FlushDataPacket(64);
            Transport.Close();
        }
        /// <summary>
        /// Reports the transport's IsActive state; CheckConnected relies on it.
        /// </summary>
        public bool Connected()
        {
            bool Result = default(bool);
            Result = Transport.IsActive;
            return Result;
        }
        /// <summary>
        /// Sends count bytes through the transport's WriteNoWait; marker packets go out this way. A
        /// null or empty buffer sends nothing, and if fewer than count bytes are accepted, code
        /// 3113 and its message go to N_651.
        /// </summary>
        public void SendNoWait([System.Runtime.InteropServices.In] byte[] buffer, int count)
        {
            if ((buffer != null ? buffer.Length : 0) != 0 && Transport.WriteNoWait(buffer, 0, count) != count)
            {
                OraNetUni.Units.OraNetUni.N_651(3113, ToAnsi(new byte[]{79, 82, 65, 45, 48, 51, 49, 49, 51, 58, 32, 101, 110, 100, 45, 111, 102, 45, 102, 105, 108, 101, 32, 111, 110, 32, 99, 111, 109, 109, 117, 110, 105, 99, 97, 116, 105, 111, 110, 32, 99, 104, 97, 110, 110, 101, 108})/*'ORA-03113: end-of-file on communication channel'*/);
            }
        }
        /// <summary>
        /// Blocking counterpart of SendNoWait, used for connect and data packets, with the same
        /// empty-buffer skip and short-write check.
        /// </summary>
        public void SendPacket([System.Runtime.InteropServices.In] byte[] buffer, int count)
        {
            if ((buffer != null ? buffer.Length : 0) != 0 && Transport.Write(buffer, 0, count) != count)
            {
                OraNetUni.Units.OraNetUni.N_651(3113, ToAnsi(new byte[]{79, 82, 65, 45, 48, 51, 49, 49, 51, 58, 32, 101, 110, 100, 45, 111, 102, 45, 102, 105, 108, 101, 32, 111, 110, 32, 99, 111, 109, 109, 117, 110, 105, 99, 97, 116, 105, 111, 110, 32, 99, 104, 97, 110, 110, 101, 108})/*'ORA-03113: end-of-file on communication channel'*/);
            }
        }
        /// <summary>
        /// Calls the transport repeatedly until exactly count bytes sit at buffer from offset on,
        /// then returns count. A count of zero or less reads nothing and returns 0. A read that
        /// returns zero or less means the stream ended, and code 3113 goes to N_651.
        /// </summary>
        public int ReadExact(ref byte[] buffer, int offset, int count)
        {
            int Result = default(int);
            int received;
            int total = 0;
            if (total < count)
            {
                do
                {
                    received = Transport.Read(ref buffer, offset + total, count - total);
                    if (received <= 0)
                    {
                        total = 0;
                        OraNetUni.Units.OraNetUni.N_651(3113, ToAnsi(new byte[]{79, 82, 65, 45, 48, 51, 49, 49, 51, 58, 32, 101, 110, 100, 45, 111, 102, 45, 102, 105, 108, 101, 32, 111, 110, 32, 99, 111, 109, 109, 117, 110, 105, 99, 97, 116, 105, 111, 110, 32, 99, 104, 97, 110, 110, 101, 108})/*'ORA-03113: end-of-file on communication channel'*/);
                    }
                    total += received;
                } while (total < count);
            }
            Result = total;
            return Result;
        }
        /// <summary>
        /// Stores the length big-endian in bytes 0 and 1, so 300 becomes 1 and 44, the type in byte
        /// 4 and the flags in byte 5, then sends the first length bytes of WriteBuffer as they
        /// stand.
        /// </summary>
        public void SendHeader(int length, int packetType, int flags)
        {
            WriteBuffer[0] = (byte)(length / 256);
            WriteBuffer[1] = (byte)(length % 256);
            WriteBuffer[4] = (byte)packetType;
            WriteBuffer[5] = (byte)flags;
            SendPacket(WriteBuffer, length);
        }
        /// <summary>
        /// Reads the 8-byte header, checks it, then reads the rest of the packet into ReadBuffer
        /// after it and returns the full length. For length bytes 0 and 42, 34 more bytes are read
        /// and 42 is returned. A type above 19 passes 204 to N_652, a length over 4086 or
        /// SessionDataUnit passes 203, and a length under 8 passes 207.
        /// </summary>
        public int ReceivePacket(ref int packetType, ref int flags)
        {
            int Result = default(int);
            int length;
            ReadExact(ref ReadBuffer, 0, 8);
            length = ReadBuffer[0];
            length <<= 8;
            length |= ReadBuffer[1];
            packetType = ReadBuffer[4];
            flags = ReadBuffer[5];
            if (packetType > 19)
                OraNetUni.Units.OraNetUni.N_652(204);
            if (length > 4086 || length > SessionDataUnit)
                OraNetUni.Units.OraNetUni.N_652(203);
            if (length < 8)
                OraNetUni.Units.OraNetUni.N_652(207);
            Result = ReadExact(ref ReadBuffer, 8, length - 8) + 8;
            return Result;
        }
        /// <summary>
        /// Stores dataFlags big-endian in bytes 8 and 9 and sends everything buffered as a type 6
        /// packet whose length is WritePosition, then empties the buffer by resetting WritePosition
        /// to 10. With nothing buffered it still sends a 10-byte packet.
        /// </summary>
        public void FlushDataPacket(int dataFlags)
        {
            WriteBuffer[8] = (byte)(dataFlags / 256);
            WriteBuffer[9] = (byte)(dataFlags % 256);
            SendHeader(WritePosition, 6, 0);
            WritePosition = 10;
        }
        /// <summary>
        /// Has an empty body, so calls to it have no effect.
        /// </summary>
        public void EmptyHook()
        {
        }
        /// <summary>
        /// Appends count bytes to WriteBuffer, splitting them across packets when needed. It copies
        /// as much as fits below WriteBufferLimit, and if bytes remain it flushes a data packet
        /// with flags 0 and recurses on the rest. With limit 100 and WritePosition 95, writing 12
        /// bytes copies 5, sends a 100-byte packet, then copies 7, leaving WritePosition at 17.
        /// </summary>
        public void WriteBytes([System.Runtime.InteropServices.In] byte[] buffer, int offset, int count)
        {
            int chunk;
            int available = WriteBufferLimit - WritePosition;
            if (available >= count)
            {
                chunk = count;
            }
            else
            {
                chunk = available;
            }
            if(chunk > 0)
            {
                // Sizes 1, 2, 4 and 5 are copied byte by byte without a BlockCopy call; any other
                // size, including 3, goes through BlockCopy.
                switch (chunk)
                {
                    case 1:
                        WriteBuffer[WritePosition] = buffer[offset];
                        break;
                    case 2:
                        WriteBuffer[WritePosition] = buffer[offset];
                        WriteBuffer[WritePosition + 1] = buffer[offset + 1];
                        break;
                    case 4:
                        WriteBuffer[WritePosition] = buffer[offset];
                        WriteBuffer[WritePosition + 1] = buffer[offset + 1];
                        WriteBuffer[WritePosition + 2] = buffer[offset + 2];
                        WriteBuffer[WritePosition + 3] = buffer[offset + 3];
                        break;
                    case 5:
                        WriteBuffer[WritePosition] = buffer[offset];
                        WriteBuffer[WritePosition + 1] = buffer[offset + 1];
                        WriteBuffer[WritePosition + 2] = buffer[offset + 2];
                        WriteBuffer[WritePosition + 3] = buffer[offset + 3];
                        WriteBuffer[WritePosition + 4] = buffer[offset + 4];
                        break;
                    default:
                        System.Buffer.BlockCopy(buffer, offset, WriteBuffer, WritePosition, chunk);
                        break;
                }
                WritePosition += chunk;
            }
            if (count > chunk)
            {
                FlushDataPacket(0);
                WriteBytes(buffer, offset + chunk, count - chunk);
            }
        }
        /// <summary>
        /// Copies count bytes of received payload into buffer at offset, receiving new packets as
        /// the current one runs out, and returns how many were copied. A count of zero or less
        /// copies nothing and returns 0. Buffered outgoing payload is flushed before any receive,
        /// so pending writes are sent before waiting for a reply.
        /// </summary>
        public int ReadBytes(ref byte[] buffer, int offset, int count)
        {
            int packetType = 0, packetFlags = 0;
            int available, chunk;
            int copied = 0;
            bool resent = false;
            bool received;
            if (count > 0)
            {
                do
                {
                    // available counts the unread bytes of the current packet; zero or less
                    // triggers a receive.
                    available = ReadEnd - ReadPosition;
                    if (available <= 0)
                    {
                        if (WritePosition > 10)
                            FlushDataPacket(0);
                        received = false;
                        // Marker packets of type 12 are handled and then the loop receives again,
                        // until a type 6 data packet arrives; any other type passes 205 to N_652.
                        while (!received)
                        {
                            ReadEnd = ReceivePacket(ref packetType, ref packetFlags);
                            if (ReadEnd < 0)
                                ReadEnd = 0;
                            switch (packetType)
                            {
                                // Payload starts after the 8-byte header and the 2 data flag
                                // bytes.
                                case 6:
                                    ReadPosition = 10;
                                    available = ReadEnd - ReadPosition;
                                    // Only after a marker was handled: if the payload starts with
                                    // byte 4, a UInt32 and a UInt16 code are read from it. A code
                                    // other than 1403 raises EInternalError with ReadPosition left
                                    // at 11, while 1403 rewinds to 10 so the caller reads the
                                    // payload from its start.
                                    if (resent && available > 0 && ReadBuffer[ReadPosition] == 4)
                                    {
                                        ReadPosition++;
                                        ReadUInt32();
                                        int errorCode = ReadUInt16();
                                        if (errorCode != 1403)
                                        {
                                            ReadPosition = 11;
                                            throw new EInternalError("");
                                        }
                                        ReadPosition = 10;
                                    }
                                    received = true;
                                    break;
                                case 12:
                                    resent = true;
                                    // Waiting goes on when byte 8 is 0, or when byte 8 is 1 and
                                    // byte 10 is not 2. For example bytes 1 and 2 clear it, bytes
                                    // 1 and 1 set it, and a byte 8 of 2 clears it.
                                    WaitingForAccept = !(ReadBuffer[8] != 0 && (ReadBuffer[8] != 1 || ReadBuffer[10] == 2));
                                    NegotiateSession();
                                    break;
                                default:
                                    OraNetUni.Units.OraNetUni.N_652(205);
                                    break;
                            }
                        }
                        // A data packet of 8 or 9 bytes makes available negative, and the method
                        // returns -1 instead of a count. A packet of exactly 10 bytes gives zero,
                        // so nothing is copied and the outer loop receives again.
                        if (available < 0)
                        {
                            return -1;
                        }
                    }
                    if (available >= count)
                    {
                        chunk = count;
                    }
                    else
                    {
                        chunk = available;
                    }
                    // Same unrolled copy as in WriteBytes, here from ReadBuffer into the caller's
                    // buffer at offset plus the bytes already copied.
                    switch (chunk)
                    {
                        case 1:
                            buffer[offset + copied] = ReadBuffer[ReadPosition];
                            break;
                        case 2:
                            buffer[offset + copied] = ReadBuffer[ReadPosition];
                            buffer[offset + copied + 1] = ReadBuffer[ReadPosition + 1];
                            break;
                        case 4:
                            buffer[offset + copied] = ReadBuffer[ReadPosition];
                            buffer[offset + copied + 1] = ReadBuffer[ReadPosition + 1];
                            buffer[offset + copied + 2] = ReadBuffer[ReadPosition + 2];
                            buffer[offset + copied + 3] = ReadBuffer[ReadPosition + 3];
                            break;
                        case 5:
                            buffer[offset + copied] = ReadBuffer[ReadPosition];
                            buffer[offset + copied + 1] = ReadBuffer[ReadPosition + 1];
                            buffer[offset + copied + 2] = ReadBuffer[ReadPosition + 2];
                            buffer[offset + copied + 3] = ReadBuffer[ReadPosition + 3];
                            buffer[offset + copied + 4] = ReadBuffer[ReadPosition + 4];
                            break;
                        default:
                            System.Buffer.BlockCopy(ReadBuffer, ReadPosition, buffer, offset + copied, chunk);
                            break;
                    }
                    ReadPosition += chunk;
                    copied += chunk;
                    count -= chunk;
                } while (count > 0);
            }
            return copied;
        }
        /// <summary>
        /// Stores the byte directly when there is room below WriteBufferLimit. At the limit it goes
        /// through ScratchBuffer and WriteBytes, which flushes a packet before copying.
        /// </summary>
        public void WriteByte(byte Value)
        {
            if ((WriteBufferLimit - WritePosition) < 1)
            {
                ScratchBuffer[0] = Value;
                WriteBytes(ScratchBuffer, 0, 1);
            }
            else
            {
                WriteBuffer[WritePosition] = Value;
                WritePosition += 1;
            }
        }
        /// <summary>
        /// Returns the next byte from ReadBuffer, or receives through ReadBytes when the packet is
        /// used up; a receive that copies nothing yields 0.
        /// </summary>
        public byte ReadByte()
        {
            byte Result = default(byte);
            int received;
            if ((ReadEnd - ReadPosition) <= 0)
            {
                received = ReadBytes(ref ScratchBuffer, 0, 1);
                if (received == 0)
                {
                    Result = 0;
                }
                else
                {
                    Result = ScratchBuffer[0];
                }
            }
            else
            {
                Result = ReadBuffer[ReadPosition];
                ReadPosition += 1;
            }
            return Result;
        }
        /// <summary>
        /// Sets the default encodings. Type 1, read by ReadUInt16, becomes a fixed 2 bytes least
        /// significant first. Types 2 and 3 become size-prefixed and most significant first. Type 0
        /// gets no bits.
        /// </summary>
        public void InitValueFlags()
        {
            ValueFlags[0] = 0;
            ValueFlags[1] = 2;
            ValueFlags[2] = 1;
            ValueFlags[3] = 1;
        }
        /// <summary>
        /// VType indexes the 4-entry ValueFlags array, so it must be 0 to 3; GetValueFlag has the
        /// same range.
        /// </summary>
        public void SetValueFlag(byte VType, byte Value)
        {
            ValueFlags[VType] = Value;
        }
        public byte GetValueFlag(byte VType)
        {
            byte Result = default(byte);
            Result = ValueFlags[VType];
            return Result;
        }
        public void SetSkipChunkMarker(bool Value)
        {
            SkipChunkMarker = Value;
        }
        public void WriteSByte(sbyte Value)
        {
            // Keeps the same bit pattern, so -1 is written as 255.
            WriteByte((byte)Value);
        }
        public void WriteByteValue(byte Value)
        {
            WriteByte(Value);
        }
        /// <summary>
        /// Writes the value least significant byte first, so 258 goes out as 2 then 1. Zero is
        /// written as a single 0 byte rather than two.
        /// </summary>
        public void WriteInt16(short Value)
        {
            ScratchBuffer[1] = (byte)(Value >> 8);
            ScratchBuffer[0] = (byte)Value;
            if(Value == 0)
            {
                WriteBytes(ScratchBuffer, 0, 1);
            }
            else
            {
                WriteBytes(ScratchBuffer, 0, 2);
            }
        }
        public void WriteUInt16(ushort Value)
        {
            WriteInt16((short)Value);
        }
        /// <summary>
        /// Writes a length byte and then the significant bytes most significant first, building
        /// them backwards from ScratchBuffer[4]. For 300, ScratchBuffer[4] becomes 44, [3] becomes
        /// 1, position ends at 2 and the bytes 2, 1, 44 are written. Zero writes the single byte 0.
        /// The shift is unsigned, so a negative value always takes 4 bytes; -1 writes 4 and then
        /// four 255 bytes.
        /// </summary>
        public void WriteCompressedInt(int Value)
        {
            byte position = 4;
            while (Value != 0)
            {
                ScratchBuffer[position] = unchecked((byte)Value);
                Value = (int)((uint)Value >> 8);
                position--;
            }
            ScratchBuffer[position] = (byte)(4 - position);
            WriteBytes(ScratchBuffer, position, 5 - position);
        }
        public void WriteCompressedUInt(uint Value)
        {
            WriteCompressedInt((int)Value);
        }
        public void WriteBool(bool Value)
        {
            byte flag = default(byte);
            if (Value)
                flag = 1;
            else
                flag = 0;
            WriteByte(flag);
        }
        /// <summary>
        /// A null or empty array writes nothing at all, not even a length; otherwise the bytes go
        /// through WriteChunked.
        /// </summary>
        public void WriteByteArray([System.Runtime.InteropServices.In] byte[] Value)
        {
            if ((Value != null ? Value.Length : 0) > 0)
            {
                WriteChunked(Value, Value != null ? Value.Length : 0);
            }
        }
        /// <summary>
        /// An empty string writes nothing; otherwise the text is encoded with the platform default
        /// code page and written as a byte array.
        /// </summary>
        public void WriteString([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(Value.Data), "") != 0)
            {
                WriteByteArray(System.Text.Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiToString(Value.Data)));
            }
        }
        /// <summary>
        /// Always writes the length as a compressed integer, so a null or empty array writes the
        /// single byte 0, followed by the bytes through WriteChunked when there are any.
        /// </summary>
        public void WriteLengthPrefixedBytes([System.Runtime.InteropServices.In] byte[] Value)
        {
            int length = Value != null ? Value.Length : 0;
            WriteCompressedUInt((uint)length);
            if (length > 0)
            {
                WriteChunked(Value, length);
            }
        }
        /// <summary>
        /// An empty string writes nothing, not even a zero length, unlike WriteLengthPrefixedBytes
        /// given an empty array.
        /// </summary>
        public void WriteLengthPrefixedString([System.Runtime.InteropServices.In] Elrevia.Delphi.AnsiString Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(Value.Data), "") != 0)
            {
                WriteLengthPrefixedBytes(System.Text.Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiToString(Value.Data)));
            }
        }
        public void WriteChunked([System.Runtime.InteropServices.In] byte[] Value, int count)
        {
            WriteChunkedRange(Value, 0, count);
        }
        /// <summary>
        /// Runs longer than 64 bytes are sent as 254, then chunks of at most 64 bytes each led by
        /// its length, then a 0 terminator; 150 bytes give 254, 64, 64 bytes, 64, 64 bytes, 22, 22
        /// bytes, 0. Shorter runs are written as they are, led by their count only when
        /// LengthPrefixMode is 2. The chunked readers accept this layout.
        /// </summary>
        public void WriteChunkedRange([System.Runtime.InteropServices.In] byte[] Value, int offset, int count)
        {
            int chunk;
            if (count > 64)
            {
                WriteByte(254);
                do
                {
                    if (count > 64)
                    {
                        chunk = 64;
                    }
                    else
                    {
                        chunk = count;
                    }
                    WriteByte((byte)chunk);
                    WriteBytes(Value, offset, chunk);
                    offset += chunk;
                    count -= chunk;
                } while (count != 0);
                WriteByte(0);
            }
            else
            {
                if (LengthPrefixMode == 2)
                    WriteByte((byte)count);
                WriteBytes(Value, offset, count);
            }
        }
        /// <summary>
        /// Copies the signed bytes into a new byte array with the same bit patterns and writes them
        /// raw, with no length and no chunking.
        /// </summary>
        public void WriteSByteArray([System.Runtime.InteropServices.In] sbyte[] Value)
        {
            int length = Value != null ? Value.Length : 0;
            byte[] bytes;
            if (length > 0)
            {
                bytes = new byte[length];
                System.Buffer.BlockCopy(Value, 0, bytes, 0, length);
                WriteBytes(bytes, 0, length);
            }
        }
        /// <summary>
        /// Raw write with no length prefix and no chunking; a null or empty array writes nothing.
        /// </summary>
        public void WriteRaw([System.Runtime.InteropServices.In] byte[] Value)
        {
            int length = Value != null ? Value.Length : 0;
            if (length > 0)
            {
                WriteBytes(Value, 0, length);
            }
        }
        /// <summary>
        /// Each element is written as its own compressed integer; no element count comes before
        /// them.
        /// </summary>
        public void WriteUInt32Array([System.Runtime.InteropServices.In] uint[] Value)
        {
            int length = Value != null ? Value.Length : 0;
            for (int i = 0; i < length; i++)
            {
                WriteCompressedInt((int)Value[i]);
            }
        }
        /// <summary>
        /// Writes only the length of Value as a compressed integer, not its bytes. A null or empty
        /// array gives a single 0 byte, the same output as WriteCompressedInt(0).
        /// </summary>
        public void WriteLength([System.Runtime.InteropServices.In] byte[] Value)
        {
            int length = Value != null ? Value.Length : 0;
            if (length > 0)
            {
                WriteCompressedInt(length);
            }
            else
            {
                WriteByte(0);
            }
        }
        public void WriteTrue()
        {
            WriteByte(1);
        }
        public void WriteFalse()
        {
            WriteByte(0);
        }
        public sbyte ReadSByte()
        {
            sbyte Result = default(sbyte);
            Result = (sbyte)ReadByte();
            return Result;
        }
        public byte ReadByteValue()
        {
            byte Result = default(byte);
            Result = ReadByte();
            return Result;
        }
        public short ReadInt16()
        {
            short Result = default(short);
            // Reinterprets the unsigned result, so 65535 becomes -1.
            Result = (short)ReadUInt16();
            return Result;
        }
        /// <summary>
        /// Reverses WriteCompressedInt. The first byte gives how many bytes follow, 1 to 4, read
        /// most significant first, and 129 to 132 mean the same counts with the value negated. C#
        /// evaluates the operands left to right, so the earliest byte lands in the highest
        /// position. Bytes 2, 1, 44 give 300, and 130, 1, 44 give -300. Any other first byte passes
        /// 1 to N_654 and yields 0.
        /// </summary>
        public int ReadCompressedInt()
        {
            int Result = default(int);
            switch (ReadByteValue())
            {
                case 0:
                    Result = 0;
                    break;
                case 1:
                    Result = ReadByteValue();
                    break;
                case 2:
                    Result = (ReadByteValue() << 8) + ReadByteValue();
                    break;
                case 3:
                    Result = (ReadByteValue() << 16) + (ReadByteValue() << 8) + ReadByteValue();
                    break;
                case 4:
                    Result = (ReadByteValue() << 24) + (ReadByteValue() << 16) + (ReadByteValue() << 8) + ReadByteValue();
                    break;
                case 129:
                    Result = -ReadByteValue();
                    break;
                case 130:
                    Result = -((ReadByteValue() << 8) + ReadByteValue());
                    break;
                case 131:
                    Result = -((ReadByteValue() << 16) + (ReadByteValue() << 8) + ReadByteValue());
                    break;
                case 132:
                    Result = -((ReadByteValue() << 24) + (ReadByteValue() << 16) + (ReadByteValue() << 8) + ReadByteValue());
                    break;
                default:
                    OraNetUni.Units.OraNetUni.N_654(1);
                    Result = 0;
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Uses the type 1 encoding from ValueFlags; after InitValueFlags that is 2 bytes least
        /// significant first.
        /// </summary>
        public ushort ReadUInt16()
        {
            ushort Result = default(ushort);
            Result = (ushort)ReadNumber(1);
            return Result;
        }
        public int ReadInt32()
        {
            int Result = default(int);
            Result = (int)ReadUInt32();
            return Result;
        }
        /// <summary>
        /// Uses the type 2 encoding; after InitValueFlags that is a size byte followed by that many
        /// bytes most significant first.
        /// </summary>
        public uint ReadUInt32()
        {
            uint Result = default(uint);
            Result = (uint)ReadNumber(2);
            return Result;
        }
        /// <summary>
        /// Reads exactly count bytes with no prefix; a negative count gives an empty array.
        /// </summary>
        public byte[] ReadFixedBytes(int count)
        {
            byte[] Result = new byte[count < 0 ? 0 : count];
            ReadBytes(ref Result, 0, count);
            return Result;
        }
        /// <summary>
        /// The length comes from a leading byte when LengthPrefixMode is 2, and from the caller's
        /// count otherwise. A zero length returns null rather than an empty array, and a negative
        /// count passes 1 to N_654.
        /// </summary>
        public byte[] ReadPrefixedBytes(int count)
        {
            byte[] Result = default(byte[]);
            int length;
            if (LengthPrefixMode == 2)
            {
                length = ReadByte();
            }
            else
            {
                length = count;
            }
            if (length < 0)
                OraNetUni.Units.OraNetUni.N_654(1);
            if (length == 0)
                Result = null;
            else
            {
                Result = new byte[length < 0 ? 0 : length];
                ReadBytes(ref Result, 0, length);
            }
            return Result;
        }
        /// <summary>
        /// A null from ReadPrefixedBytes keeps Data null; otherwise the bytes are decoded with the
        /// platform default code page.
        /// </summary>
        public Elrevia.Delphi.AnsiString ReadPrefixedString(int count)
        {
            Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
            byte[] bytes = ReadPrefixedBytes(count);
            if (bytes != null)
            {
                Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Text.Encoding.Default.GetString(bytes));
            }
            else
            {
                Result.Data = null;
            }
            return Result;
        }
        /// <summary>
        /// A UInt32 length of zero yields an empty array without reading any chunk data. Any other
        /// value, including one that becomes negative in the int cast, leads to ReadChunks, whose
        /// result follows the chunk bytes rather than this length.
        /// </summary>
        public byte[] ReadLongBytes()
        {
            byte[] Result = default(byte[]);
            int length = (int)ReadUInt32();
            if (length != 0)
            {
                Result = ReadChunks(length, null);
            }
            else
            {
                Result = new byte[0];
            }
            return Result;
        }
        public Elrevia.Delphi.AnsiString ReadLongString()
        {
            Elrevia.Delphi.AnsiString Result = default(Elrevia.Delphi.AnsiString);
            byte[] bytes = ReadLongBytes();
            if (bytes != null)
            {
                Result.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Text.Encoding.Default.GetString(bytes));
            }
            else
            {
                Result.Data = null;
            }
            return Result;
        }
        /// <summary>
        /// Reads a chunked byte run. A first byte of 0 or 255 gives an empty array, and 253 passes
        /// 1 to N_654. 254 starts a sequence of length-led chunks ended by 0, appended into one
        /// growing array, and any other value is the length of a single chunk. When Arr is given,
        /// Arr[0] receives the total bytes read. A 254 sequence that ends at once leaves the result
        /// null.
        /// </summary>
        public byte[] ReadChunks(int expectedLength, uint[] Arr)
        {
            byte[] Result = default(byte[]);
            int total = 0;
            byte chunk = ReadByteValue();
            bool started;
            if (chunk == 0 || chunk == 255)
            {
                if (Arr != null)
                {
                    Arr[0] = 0;
                }
                Result = new byte[0];
            }
            else
            {
                if (chunk == 253)
                    OraNetUni.Units.OraNetUni.N_654(1);
                else if (chunk != 254)
                {
                    Result = new byte[chunk];
                    ReadBytes(ref Result, 0, chunk);
                    total = chunk;
                }
                else
                {
                    chunk = ReadByteValue();
                    started = false;
                    while (chunk > 0)
                    {
                        // With SkipChunkMarker set, a 254 length byte after a real chunk carries
                        // no payload and is skipped. A 254 seen before any real chunk is still
                        // read as 254 data bytes.
                        if (chunk != 254 || !SkipChunkMarker || !started)
                        {
                            System.Array.Resize(ref Result, total + chunk);
                            ReadBytes(ref Result, total, chunk);
                            total += chunk;
                        }
                        if (chunk < 254)
                            started = true;
                        chunk = ReadByteValue();
                    }
                }
                if (Arr != null)
                {
                    Arr[0] = (uint)total;
                }
            }
            return Result;
        }
        /// <summary>
        /// Uses the same chunk layout as ReadChunks, but a leading 0 gives null rather than an
        /// empty array, and a leading 253 or 255 also ends with null.
        /// </summary>
        public byte[] ReadChunkedBytes()
        {
            byte[] Result = default(byte[]);
            byte chunk = ReadByteValue();
            int total;
            bool started;
            if (chunk == 0)
            {
                Result = null;
            }
            else if (chunk < 253)
            {
                Result = new byte[chunk];
                ReadBytes(ref Result, 0, chunk);
            }
            else
            {
                if (chunk == 253)
                    OraNetUni.Units.OraNetUni.N_654(1);
                if (chunk == 254)
                {
                    chunk = ReadByteValue();
                    started = false;
                    total = 0;
                    while (chunk > 0)
                    {
                        if (chunk != 254 || !SkipChunkMarker || !started)
                        {
                            System.Array.Resize(ref Result, total + chunk);
                            ReadBytes(ref Result, total, chunk);
                            total += chunk;
                        }
                        if (chunk < 254)
                            started = true;
                        chunk = ReadByteValue();
                    }
                }
                else
                {
                    Result = null;
                }
            }
            return Result;
        }
        /// <summary>
        /// Reads a chunked run into the caller's buffer, storing at most count bytes and returning
        /// how many were stored. Bytes beyond count are still taken from the stream into throwaway
        /// arrays, so the next read starts at the following value. With count 10 and chunks of 6
        /// and 8, 6 bytes are stored, then 4 of the 8 with 4 dropped, and 10 is returned.
        /// </summary>
        public int ReadChunkedInto(byte[] buffer, int offset, int count)
        {
            int Result = default(int);
            int length = ReadByteValue();
            int remaining, part;
            bool started;
            byte[] overflow = default(byte[]);
            if (length == 0)
            {
                Result = 0;
            }
            else if (length < 253)
            {
                if (count < length)
                {
                    ReadBytes(ref buffer, offset, count);
                    overflow = new byte[length - count];
                    ReadBytes(ref overflow, 0, length - count);
                    Result = count;
                }
                else
                {
                    ReadBytes(ref buffer, offset, length);
                    Result = length;
                }
            }
            else if (length == 253)
            {
                OraNetUni.Units.OraNetUni.N_654(1);
                Result = 0;
            }
            else if (length == 254)
            {
                remaining = count;
                length = ReadByteValue();
                started = false;
                while (length > 0)
                {
                    if (length != 254 || !SkipChunkMarker || !started)
                    {
                        if (remaining < length)
                        {
                            part = remaining;
                            if (part > 0)
                            {
                                ReadBytes(ref buffer, offset, part);
                                overflow = new byte[length - remaining];
                                ReadBytes(ref overflow, 0, length - remaining);
                                remaining -= part;
                                offset += part;
                            }
                            else
                            {
                                overflow = new byte[length];
                                ReadBytes(ref overflow, 0, length);
                            }
                        }
                        else
                        {
                            ReadBytes(ref buffer, offset, length);
                            remaining -= length;
                            offset += length;
                        }
                    }
                    if (length < 254)
                        started = true;
                    length = ReadByteValue();
                }
                Result = count - remaining;
            }
            else
                Result = 0;
            return Result;
        }
        /// <summary>
        /// Works like ReadChunkedBytes. 0 and 255 give null, 253 passes 1 to N_654 and leaves null,
        /// 254 reads a chunk sequence, and any other value is a single chunk of that length.
        /// </summary>
        public byte[] ReadCountedBytes()
        {
            byte[] Result = default(byte[]);
            int length = ReadByteValue();
            int total;
            bool started;
            if (length == 0 || length == 255)
            {
                Result = null;
            }
            else if (length == 253)
                OraNetUni.Units.OraNetUni.N_654(1);
            else if (length == 254)
            {
                length = ReadByteValue();
                total = 0;
                started = false;
                while (length > 0)
                {
                    if (length != 254 || !SkipChunkMarker || !started)
                    {
                        System.Array.Resize(ref Result, total + length);
                        ReadBytes(ref Result, total, length);
                        total += length;
                    }
                    if (length < 254)
                        started = true;
                    length = ReadByteValue();
                }
            }
            else
            {
                Result = new byte[length];
                ReadBytes(ref Result, 0, length);
            }
            return Result;
        }
        /// <summary>
        /// Unlike ReadLongBytes, a length of zero or less returns null without reading any chunk
        /// data.
        /// </summary>
        public byte[] ReadSizedBytes()
        {
            byte[] Result = default(byte[]);
            int length = (int)ReadUInt32();
            if (length > 0)
            {
                Result = ReadChunks(length, null);
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        /// <summary>
        /// Same as ReadSizedBytes, except that for a positive length ReadChunks also stores the
        /// total bytes read in CLRRetLen[0].
        /// </summary>
        public byte[] ReadSizedBytesWithLength(uint[] CLRRetLen)
        {
            byte[] Result = default(byte[]);
            int length = (int)ReadUInt32();
            if (length > 0)
            {
                Result = ReadChunks(length, CLRRetLen);
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        /// <summary>
        /// Reads two length-led chunked runs in a row, then reads one more Int32 and drops it,
        /// which moves the stream position past the pair.
        /// </summary>
        public void ReadTwoByteArrays(ref byte[] first, ref byte[] second)
        {
            int length = (int)ReadUInt32();
            first = ReadChunks(length, null);
            length = (int)ReadUInt32();
            second = ReadChunks(length, null);
            ReadInt32();
        }
        /// <summary>
        /// Both arrays are decoded with the platform default code page.
        /// </summary>
        public void ReadTwoStrings(ref Elrevia.Delphi.AnsiString first, ref Elrevia.Delphi.AnsiString second)
        {
            byte[] firstBytes = default(byte[]), secondBytes = default(byte[]);
            ReadTwoByteArrays(ref firstBytes, ref secondBytes);
            first.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Text.Encoding.Default.GetString(firstBytes));
            second.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Text.Encoding.Default.GetString(secondBytes));
        }
        /// <summary>
        /// Reads an integer laid out as ValueFlags[valueType] says. With bit 1, a size byte comes
        /// first and its 128 bit marks a negative value. Without it, type 1 is 2 bytes, type 2 is 4
        /// bytes, and other types read nothing and return 0. Bit 2 means least significant byte
        /// first. With flags 1, bytes 130, 1, 44 give -300; with flags 2 and type 1, bytes 44, 1
        /// give 300.
        /// </summary>
        public int ReadNumber(byte valueType)
        {
            int Result = 0;
            byte size;
            bool negative = false;
            if ((ValueFlags[valueType] & 1) > 0)
            {
                size = ReadByte();
                if ((size & 128) > 0)
                {
                    size = (byte)(size & 127);
                    negative = true;
                }
            }
            else if (valueType == 1)
                size = 2;
            else if (valueType == 2)
                size = 4;
            else
                size = 0;
            if (size != 0)
            {
                ReadBytes(ref ScratchBuffer, 0, size);
                if ((ValueFlags[valueType] & 2) > 0)
                {
                    Result = ScratchBuffer[size - 1];
                    for (int i = size - 2; i >= 0; i--)
                    {
                        Result <<= 8;
                        Result |= ScratchBuffer[i];
                    }
                }
                else
                {
                    Result = ScratchBuffer[0];
                    for (int i = 1; i <= size - 1; i++)
                    {
                        Result <<= 8;
                        Result |= ScratchBuffer[i];
                    }
                }
                if (negative)
                    Result *= -1;
            }
            return Result;
        }
        /// <summary>
        /// Puts the low buffer.Length bytes of value into buffer most significant first and returns
        /// how many were kept. It writes only the size byte itself, so the caller sends the
        /// returned count of bytes from buffer. With flag bit 1, leading zero bytes are dropped and
        /// the count goes out as a size byte; with bit 2 the kept bytes are reversed. For 300, a
        /// 4-byte buffer and flags 1, buffer starts 1, 44, size byte 2 is written and 2 is
        /// returned; zero keeps no bytes.
        /// </summary>
        public byte WriteNumber(int value, ref byte[] buffer, byte valueType)
        {
            byte Result = default(byte);
            byte count = 0;
            bool leading = true;
            for (int i = (buffer != null ? buffer.Length : 0) - 1; i >= 0; i--)
            {
                buffer[count] = unchecked((byte)((uint)value >> (8 * i)));
                if ((GetValueFlag(valueType) & 1) > 0)
                {
                    if (!leading || buffer[count] != 0)
                    {
                        leading = false;
                        count++;
                    }
                }
                else
                {
                    count++;
                }
            }
            if ((GetValueFlag(valueType) & 1) > 0)
            {
                WriteByte(count);
            }
            if ((GetValueFlag(valueType) & 2) > 0)
            {
                ReverseBytes(ref buffer, count);
            }
            Result = count;
            return Result;
        }
        /// <summary>
        /// Reverses the first Bytes entries of data in place; for 3 entries only indexes 0 and 2
        /// swap and the middle one stays.
        /// </summary>
        public void ReverseBytes(ref byte[] data, byte Bytes)
        {
            int half = Bytes >> 1;
            for (int i = 0; i < half; i++)
            {
                byte temp = data[i];
                data[i] = data[Bytes - 1 - i];
                data[Bytes - 1 - i] = temp;
            }
        }
        /// <summary>
        /// Passes code 3114 and its message to N_651 when the transport is not active.
        /// </summary>
        public void CheckConnected()
        {
            if (!Connected())
            {
                OraNetUni.Units.OraNetUni.N_651(3114, ToAnsi(new byte[]{79, 82, 65, 45, 48, 51, 49, 49, 52, 58, 32, 110, 111, 116, 32, 99, 111, 110, 110, 101, 99, 116, 101, 100, 32, 116, 111, 32, 79, 82, 65, 67, 76, 69})/*'ORA-03114: not connected to ORACLE'*/);
            }
        }
        /// <summary>
        /// Builds and sends the connect packet: a 34-byte fixed part, cleared first so that unset
        /// bytes are zero, followed by the descriptor text. The total length is 34 plus the
        /// descriptor length, so a 200-byte descriptor gives 234, stored as 0 and 234 in bytes 0
        /// and 1. Bytes 24 and 25 hold the descriptor length, and byte 27 holds 34, the offset
        /// where the descriptor is copied.
        /// </summary>
        public void SendConnectPacket()
        {
            int length, descriptorLength;
            Elrevia.Delphi.AnsiString descriptor = BuildConnectDescriptor();
            byte[] descriptorData = descriptor.Data;
            descriptorLength = descriptorData != null ? descriptorData.Length : 0;
            length = 34 + descriptorLength;
            System.Array.Clear(WriteBuffer, 0, length);
            WriteBuffer[0] = (byte)(length / 256);
            WriteBuffer[1] = (byte)(length % 256);
            WriteBuffer[4] = 1;
            WriteBuffer[5] = 0;
            WriteBuffer[8] = 1;
            WriteBuffer[9] = 52;
            WriteBuffer[10] = 1;
            WriteBuffer[11] = 44;
            WriteBuffer[12] = 0;
            WriteBuffer[13] = 0;
            WriteBuffer[14] = (byte)(SessionDataUnit / 256);
            WriteBuffer[15] = (byte)(SessionDataUnit % 256);
            WriteBuffer[16] = (byte)(TransportDataUnit / 256);
            WriteBuffer[17] = (byte)(TransportDataUnit % 256);
            WriteBuffer[18] = 79;
            WriteBuffer[19] = 152;
            WriteBuffer[22] = 0;
            WriteBuffer[23] = 1;
            WriteBuffer[24] = (byte)(descriptorLength / 256);
            WriteBuffer[25] = (byte)(descriptorLength % 256);
            WriteBuffer[27] = 34;
            WriteBuffer[32] = 4;
            WriteBuffer[33] = 4;
            System.Buffer.BlockCopy(System.Text.Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiToString(descriptor.Data)), 0, WriteBuffer, 34, descriptorLength);
            SendPacket(WriteBuffer, length);
        }
        /// <summary>
        /// Sends a type 1 marker after checking that the transport is active, without waiting for
        /// any reply.
        /// </summary>
        public void SendAttach()
        {
            CheckConnected();
            SendMarker(1);
        }
        /// <summary>
        /// Sends a type 2 marker, then while WaitingForAccept is true receives packets and drops
        /// them until a marker packet with 1 at byte 8 and 2 at byte 10 arrives. When ReadBytes has
        /// already cleared WaitingForAccept, only the marker is sent. Each received packet
        /// overwrites ReadBuffer, so ReadBytes receives again afterwards.
        /// </summary>
        public void NegotiateSession()
        {
            int packetType = 0, packetFlags = 0;
            CheckConnected();
            SendMarker(2);
            while (WaitingForAccept)
            {
                ReceivePacket(ref packetType, ref packetFlags);
                if (packetType == 12 && ReadBuffer[8] == 1 && ReadBuffer[10] == 2)
                    WaitingForAccept = false;
            }
        }
        /// <summary>
        /// Builds an 11-byte type 12 packet over the start of WriteBuffer, with 1 at byte 8 and
        /// MType at byte 10, and sends it without waiting. Byte 10 is where buffered payload
        /// begins, so pending data must be flushed first; ReadBytes does that before it can reach
        /// NegotiateSession.
        /// </summary>
        public void SendMarker(int MType)
        {
            WriteBuffer[0] = 0;
            WriteBuffer[1] = 11;
            WriteBuffer[4] = 12;
            WriteBuffer[5] = 0;
            WriteBuffer[8] = 1;
            WriteBuffer[10] = (byte)MType;
            SendNoWait(WriteBuffer, 11);
        }
        /// <summary>
        /// Plain flag stored in HiddenFlagStore; Browsable(false) keeps it out of design-time
        /// property lists.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IsHidden{
            get{
                bool Result = default(bool);
                Result = HiddenFlagStore;
                return Result;
            }
            set{
                HiddenFlagStore = value;
            }
        }
        /// <summary>
        /// Free and the class-level helpers below forward to TObjectHelper, so this object can be
        /// handled like the other runtime library objects.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [Elrevia.Delphi.TMethodAttribute(4/*Static*/)]
        public static string ClassName(OraNetUni.NetConnectionHandle.NetConnectionHandleFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4/*Static*/)]
        public static bool ClassNameIs(OraNetUni.NetConnectionHandle.NetConnectionHandleFactory Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [Elrevia.Delphi.TMethodAttribute(4/*Static*/)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(OraNetUni.NetConnectionHandle.NetConnectionHandleFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4/*Static*/)]
        public static System.Type ClassInfo(OraNetUni.NetConnectionHandle.NetConnectionHandleFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [Elrevia.Delphi.TMethodAttribute(4/*Static*/)]
        public static bool InheritsFrom(OraNetUni.NetConnectionHandle.NetConnectionHandleFactory Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [Elrevia.Delphi.TMethodAttribute(4/*Static*/)]
        public static System.Reflection.MemberInfo MethodAddress(OraNetUni.NetConnectionHandle.NetConnectionHandleFactory Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [Elrevia.Delphi.TMethodAttribute(4/*Static*/)]
        public static string MethodName(OraNetUni.NetConnectionHandle.NetConnectionHandleFactory Self, System.Reflection.MemberInfo ACode)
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
        /// Runs the static initialization of the OraNetUni unit type before this class is used, so
        /// values such as SDU and TDU read by the constructor are already set.
        /// </summary>
        static NetConnectionHandle()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
        }
        /// <summary>
        /// Class reference for NetConnectionHandle, held as a single static Instance. Its static
        /// constructor also runs the static constructor of NetConnectionHandle, so the unit
        /// initialization above happens as soon as the factory is used.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class NetConnectionHandleFactory : Elrevia.Delphi.ClassReference
        {
            public static NetConnectionHandleFactory Instance;
            public NetConnectionHandleFactory()
            {
                FInstanceTypeHandle = typeof(NetConnectionHandle).TypeHandle;
            }
            static NetConnectionHandleFactory()
            {
                Instance = new NetConnectionHandleFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetConnectionHandle).TypeHandle);
            }
        }
    }
}
