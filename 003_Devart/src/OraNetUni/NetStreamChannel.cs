/*
 * Runs one client connection to a database server over a packet stream, from the first handshake
 * to logoff. ParseConnectString splits the connect string, opens the socket through Packet and
 * exchanges client info, server info and the auth header in a fixed order. Connect then lets an
 * authenticator object finish the login before SendProtocolHeader, ReadServerVersion and
 * InitializeSession. After that, Commit, Rollback and Disconnect send a one-byte function code and
 * read the reply with ReceiveStatus and ReadResponseDetails, which write codes and messages into
 * the AnsiStringHolder behind a GC handle. Protocol version, server version code, charset ids and
 * key bytes are written during the handshake and read by later steps, so they hold meaningful
 * values only after ReceiveServerInfo has run. The rest of the class maps server charset ids to
 * .NET code pages and back, and picks an Encoding for each id.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;
using Devart.Odac;
using Devart.Odac.Units;
using System.Text;
using Devart.Dac;
using System.Net.Sockets;

namespace OraNetUni
{
    using word = System.UInt16;
    using ub4 = System.UInt32;
    using ub2 = System.UInt16;
    using ub1 = System.Byte;

    internal class NetStreamChannel : NativeObject
    {
        /// <summary>
        /// Set by SetProperty attribute 6 from a GC handle; its AnsiBuffer is the connect string
        /// that ParseConnectString splits into server, port and SID or service name.
        /// </summary>
        internal EnvironmentHolder ConnectInfo;
        /// <summary>
        /// Set by SetProperty attribute 7; ValueOne and ValueTwo go to the authenticator in
        /// Connect, and a nonempty ValueThree is passed to the session by SetClientIdentifier.
        /// </summary>
        internal NetChannelBatch AuthInfo;
        /// <summary>
        /// Created in the constructor and used for nearly every read and write; Dispose sets it to
        /// null, so no protocol method may run on a disposed channel.
        /// </summary>
        internal NetConnectionHandle Packet;
        /// <summary>
        /// Holder that wraps Packet; GetPacketStream checks Assigned on it before returning its
        /// instance as the Net stream.
        /// </summary>
        internal NetReferenceHolder Transport;
        /// <summary>
        /// Replaced on every Connect and ChangePassword, and freed and set to null by
        /// CloseTransport, so it is null between a disconnect and the next login.
        /// </summary>
        internal CryptoBase Authenticator;
        /// <summary>
        /// Coarse server version chosen in ReceiveServerInfo from the protocol byte and a key byte,
        /// e.g. 8100 for protocol 6 with no extra step. It decides PrefetchSize, the product name
        /// string and which UTF-8 charset id GetUtf8CharsetId returns.
        /// </summary>
        internal ushort ServerVersionCode;
        /// <summary>
        /// Bytes from the first length-prefixed block of the server info reply, present only for
        /// protocol 6 and above; byte 7 sets the version step and byte 4 is masked into the auth
        /// header.
        /// </summary>
        internal byte[] EncryptedSessionKey;
        /// <summary>
        /// Bytes from the second length-prefixed block of the same reply; like EncryptedSessionKey
        /// it is emptied at the start of every ReceiveServerInfo.
        /// </summary>
        internal byte[] PasswordKey;
        /// <summary>
        /// Protocol byte from the server info reply, raised by the version step for protocol 6; the
        /// checks against 5 and 6 choose reply layout, auth header content and authenticator type.
        /// </summary>
        internal byte ProtocolVersion;
        /// <summary>
        /// Charset id sent by the server; 0 until ReceiveServerInfo has run.
        /// </summary>
        internal ushort ServerCharsetId;
        /// <summary>
        /// Client charset id; 0 means not yet chosen, in which case ParseConnectString derives it
        /// from the default code page.
        /// </summary>
        internal ushort ClientCharsetId;
        /// <summary>
        /// National charset id; 0 means not yet chosen, in which case GetNationalCharsetId derives
        /// it on first use.
        /// </summary>
        internal ushort NationalCharsetId;
        /// <summary>
        /// True only after Connect or ChangePassword has finished every step; CloseTransport clears
        /// it.
        /// </summary>
        internal bool IsConnected;
        /// <summary>
        /// 2000 or 4000, chosen in ParseConnectString from ServerVersionCode.
        /// </summary>
        internal int PrefetchSize;
        /// <summary>
        /// Set by SetProperty attribute 10001 and passed unchanged to Packet.Connect.
        /// </summary>
        internal int ConnectTimeout;
        /// <summary>
        /// Server version as a decimal number such as 11211; 0 means unknown, and GetServerVersion
        /// then runs a query to find it.
        /// </summary>
        internal int ServerVersionNumber;
        /// <summary>
        /// Two bytes taken from the capability block for protocol 5 and above, first byte high;
        /// left unchanged for older protocols.
        /// </summary>
        internal ushort SessionFlags;

        /// <summary>
        /// Returns the stream held by Transport, raising error 12571 through RaiseError when the
        /// holder has no instance; the result is null when the instance is not a
        /// NetConnectionHandle.
        /// </summary>
        internal NetConnectionHandle GetPacketStream()
        {
            NetConnectionHandle Result;

            if (!Transport.Assigned)
            {
                AnsiString message;
                message.Data = Elrevia.Delphi.Units.System.StringToAnsi("ORA-12571: TNS:packet writer failure");
                OraNetUni.Units.OraNetUni.RaiseError(12571, message);
            }

            Result = Transport.Instance as NetConnectionHandle;
            return Result;
        }

        /// <summary>
        /// Derives the national charset on first use: the default code page is mapped through
        /// CodePageToCharset with the client CharsetId as fallback, e.g. page 1252 gives 178 and an
        /// unmapped page gives CharsetId. The result is stored, so later calls return it directly;
        /// if both are still 0 the result is 0 and the lookup runs again on the next call.
        /// </summary>
        internal ushort GetNationalCharsetId()
        {
            if (NationalCharsetId == 0)
            {
                NationalCharsetId = CodePageToCharset(GetDefaultCodePage(), CharsetId);
            }

            ushort Result = NationalCharsetId;
            return Result;
        }

        /// <summary>
        /// Resolves the Encoding for the national charset, deriving the id first when it is still
        /// 0.
        /// </summary>
        internal System.Text.Encoding GetNationalEncoding()
        {
            System.Text.Encoding Result = GetEncodingForCharset(GetNationalCharsetId());
            return Result;
        }

        /// <summary>
        /// Checked accessor for the packet stream; every read goes through GetPacketStream, so a
        /// holder with no instance raises error 12571.
        /// </summary>
        internal NetConnectionHandle Net
        {
            get
            {
                NetConnectionHandle Result = GetPacketStream();
                return Result;
            }
        }

        /// <summary>
        /// First message of the handshake, sent right after Packet.Connect: a marker byte of 1
        /// followed by two constant blocks. ReceiveServerInfo expects a reply that starts with the
        /// same marker 1.
        /// </summary>
        protected internal void SendClientInfo()
        {
            // The marker goes through Net, so a missing transport instance fails here with error
            // 12571 before any bytes are written; the constant blocks then go straight to Packet.
            Net.WriteByteValue(1);
            Packet.WriteRaw(MemUtils.DynArrayCreate(ClientInfoConstants.proCliVerTTC81));
            Packet.WriteRaw(MemUtils.DynArrayCreate(ClientInfoConstants.proCliStrTTC81));
        }

        /// <summary>
        /// Reads the server's reply to SendClientInfo and fills ProtocolVersion, ServerVersionCode,
        /// ServerCharsetId and, for newer protocols, SessionFlags and the two key blocks. Every
        /// field is read in wire order even when only skipped, so the stream stays aligned for
        /// SendAuthHeader and ReceiveAuthResult that follow. Unknown protocol bytes raise protocol
        /// error 444.
        /// </summary>
        protected internal void ReceiveServerInfo()
        {
            NetStreamChannel @do = this;
            int i;
            int iterator;
            int itEnd;
            byte compile_time_capabilities_length;
            byte tempByte;
            ushort nsp_cscf;
            ushort cscf;
            ushort len;
            byte[] caps;

            // Resets EncryptedSessionKey to a new empty array: src_length is forced to 0 whenever
            // it is positive, so the copy below never runs and bytes from an earlier connect are
            // dropped before new ones are read.
            byte[] temp = @do.EncryptedSessionKey;
            byte[] temp2 = new byte[0];
            byte[] dst = temp2;
            byte src_length;
            if (temp != null)
            {
                src_length = (byte)temp.Length;
                if (src_length > 0)
                {
                    src_length = 0;
                }
                if (src_length > 0)
                {
                    System.Array.Copy(temp, dst, src_length);
                }
            }
            @do.EncryptedSessionKey = temp2;
            var dx = this;
            // Same reset for PasswordKey, so both key fields start empty on every call.
            temp = dx.PasswordKey;
            temp2 = new byte[0];
            dst = temp2;
            if (temp != null)
            {
                src_length = (byte)temp.Length;
                if (src_length > 0)
                {
                    src_length = 0;
                }
                if (src_length > 0)
                {
                    System.Array.Copy(temp, dst, src_length);
                }
            }
            dx.PasswordKey = temp2;

            // The reply must begin with marker byte 1, matching the marker SendClientInfo wrote
            // first; anything else raises a protocol error before any field is read.
            if (Packet.ReadSByte() != 1)
            {
                OraNetUni.Units.OraNetUni.RaiseProtocolError(1);
            }

            // Protocol byte, then one skipped byte and a 50-byte fixed string read only to advance
            // the stream.
            ProtocolVersion = (byte)(Packet.ReadSByte());
            Packet.ReadSByte();
            AnsiString connection_id = Packet.ReadFixedString(50);

            // Each base protocol gives a starting ServerVersionCode, e.g. protocol 5 gives 8030;
            // protocol 6 may be raised further below from the key bytes, and any other byte raises
            // protocol error 444.
            switch (ProtocolVersion)
            {
                case 4:
                    {
                        ServerVersionCode = 7230;
                        break;
                    }

                case 5:
                    {
                        ServerVersionCode = 8030;
                        break;
                    }

                case 6:
                    {
                        ServerVersionCode = 8100;
                        break;
                    }

                default:
                    {
                        OraNetUni.Units.OraNetUni.RaiseProtocolError(444);
                        break;
                    }
            }

            // The server charset id is kept because ParseConnectString uses it for chunk marker
            // skipping and as the fallback client charset.
            ServerCharsetId = Packet.ReadUInt16();
            Packet.ReadByteValue();
            // cscf counts 5-byte entries that are skipped as a whole; e.g. cscf 3 skips 15 bytes,
            // and 0 skips nothing.
            cscf = Packet.ReadUInt16();
            if (cscf > 0)
            {
                Packet.ReadFixedBytes(cscf * 5);
            }

            if (ProtocolVersion >= 5)
            {
                // Value flag 1 is saved and cleared so the capability length is read as a plain
                // UInt16, then restored so every read after it uses the previous setting.
                byte sdu_flags_length = Packet.GetValueFlag(1);
                Packet.SetValueFlag(1, 0);
                len = Packet.ReadUInt16();
                Packet.SetValueFlag(1, sdu_flags_length);
                // caps[5] and caps[6] are two lengths, and SessionFlags sits after a 9-byte head
                // plus both of them, first byte high. With caps[5] = 4 and caps[6] = 2 the flags
                // come from caps[15] and caps[16]; a shorter block throws
                // IndexOutOfRangeException.
                caps = Packet.ReadFixedBytes(len);
                compile_time_capabilities_length = caps[5];
                tempByte = caps[6];
                iterator = 9 + compile_time_capabilities_length + tempByte;
                SessionFlags = (ushort)((caps[iterator] << 8) + caps[iterator + 1]);

                if (ProtocolVersion >= 6u)
                {
                    // Protocol 6 adds two blocks, each a one-byte length (0 to 255) followed by
                    // that many bytes. The length sizes the new EncryptedSessionKey; because the
                    // reset above left the old array empty, nothing is copied and the loop below
                    // fills every byte.
                    nsp_cscf = Packet.ReadByteValue();
                    @do = this;
                    temp = @do.EncryptedSessionKey;
                    var src = nsp_cscf;
                    temp2 = temp;
                    var temp_sess_length = src;
                    if (src < 0)
                    {
                        temp_sess_length = 0;
                    }
                    temp = new byte[temp_sess_length];
                    dst = temp;
                    if (src > 0 && temp2 != null)
                    {
                        src_length = (byte)temp2.Length;
                        if (src_length > src)
                        {
                            src_length = (byte)src;
                        }
                        if (src_length > 0)
                        {
                            System.Array.Copy(temp2, dst, src_length);
                        }
                    }

                    @do.EncryptedSessionKey = temp;

                    itEnd = nsp_cscf - 1;
                    // Reads exactly nsp_cscf bytes; with length 0 itEnd is -1, the loop body never
                    // runs and the key stays an empty array.
                    for (i = 0; i <= itEnd; i++)
                    {
                        EncryptedSessionKey[i] = Packet.ReadByteValue();
                    }

                    // Second block, same layout, stored as PasswordKey after the same resize and
                    // fill.
                    nsp_cscf = Packet.ReadByteValue();
                    @do = this;
                    temp = @do.PasswordKey;
                    src = nsp_cscf;
                    temp2 = temp;
                    temp_sess_length = src;
                    if (src < 0)
                    {
                        temp_sess_length = 0;
                    }
                    temp = new byte[temp_sess_length];
                    dst = temp;
                    if (src > 0 && temp2 != null)
                    {
                        src_length = (byte)temp2.Length;
                        if (src_length > src)
                        {
                            src_length = (byte)src;
                        }
                        if (src_length > 0)
                        {
                            Array.Copy(temp2, dst, src_length);
                        }
                    }

                    @do.PasswordKey = temp;
                    itEnd = nsp_cscf - 1;
                    for (i = 0; i <= itEnd; i++)
                    {
                        PasswordKey[i] = Packet.ReadByteValue();
                    }

                    // Byte 7 of the first block is a version step clamped to 0..6; a block of 7
                    // bytes or fewer, or none at all, gives 0.
                    temp = EncryptedSessionKey;
                    if (temp?.Length > 7)
                    {
                        tempByte = EncryptedSessionKey[7];
                        if (tempByte > 6)
                        {
                            tempByte = 6;
                        }
                    }
                    else
                    {
                        tempByte = 0;
                    }

                    // The step is added to ProtocolVersion and picks the version code: protocol 6
                    // with step 3 becomes 9 and ServerVersionCode 10000, while step 0 matches no
                    // case and keeps 8100. Later checks against 6 still pass because the step only
                    // adds.
                    ProtocolVersion += tempByte;
                    switch (tempByte)
                    {
                        case 1:
                            {
                                ServerVersionCode = 8200;
                                break;
                            }

                        case 2:
                            {
                                ServerVersionCode = 9020;
                                break;
                            }

                        case 3:
                            {
                                ServerVersionCode = 10000;
                                break;
                            }

                        case 4:
                            {
                                ServerVersionCode = 10200;
                                break;
                            }

                        case 5:
                            {
                                ServerVersionCode = 11000;
                                break;
                            }

                        case 6:
                            {
                                ServerVersionCode = 11200;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the authentication header that follows ReceiveServerInfo: marker 2, the client
        /// charset id twice, the length-prefix mode, and for protocol 6 and above two
        /// length-prefixed constant blocks, then a constant trailer. passwordChange only changes
        /// the mask applied to key byte 4. ReceiveAuthResult expects the reply to start with the
        /// same marker 2.
        /// </summary>
        protected internal void SendAuthHeader(bool passwordChange = false)
        {
            Packet.WriteByteValue(2);
            Packet.WriteUInt16(ClientCharsetId);
            Packet.WriteUInt16(ClientCharsetId);
            // The mode is stored on Packet and the same value is then sent, so the stream's own
            // setting and the value the server receives agree.
            Packet.LengthPrefixMode = 2;
            Packet.WriteByteValue(Packet.LengthPrefixMode);

            if (ProtocolVersion >= 6)
            {
                byte[] sess_info = MemUtils.DynArrayCreate(AuthConstants.AuthSessionInfo);
                byte[] pname_len = MemUtils.DynArrayCreate(AuthConstants.AuthProgramName);

                byte[] temp = EncryptedSessionKey;
                // Byte 4 of the session block is patched only when EncryptedSessionKey has at
                // least 5 bytes; otherwise the constant's own byte 4 is sent. Example: key byte 4
                // = 0x0F gives 13 for a login and 5 for a password change.
                if (temp?.Length >= 5)
                {
                    if (!passwordChange)
                    {
                        sess_info[4] = (byte)(13 & EncryptedSessionKey[4]);
                    }
                    else
                    {
                        sess_info[4] = (byte)(5 & EncryptedSessionKey[4]);
                    }
                }
                var dx = Packet;
                // Each block goes out as a one-byte length followed by its bytes; a null array is
                // sent with length 0.
                dx.WriteByteValue((byte)(sess_info?.Length ?? 0));

                dx.WriteRaw(sess_info);

                dx.WriteByteValue((byte)(pname_len?.Length ?? 0));

                dx.WriteRaw(pname_len);
            }

            // The trailer is written for every protocol, after the optional blocks.
            Packet.WriteRaw(MemUtils.DynArrayCreate(AuthConstants.AuthTrailer));
        }

        /// <summary>
        /// Reads the reply to SendAuthHeader: marker 2, then bytes up to and including two zero
        /// bytes in a row, and then sets value flags 0 to 3 to 0, 1, 1 and 1, so every packet read
        /// and write after the handshake runs with these flag values.
        /// </summary>
        protected internal void ReceiveAuthResult()
        {
            if (Packet.ReadSByte() != 2)
            {
                OraNetUni.Units.OraNetUni.RaiseProtocolError(1);
            }

            // The counter resets on any nonzero byte and counts consecutive zeros, so 5, 0, 7, 0,
            // 0 stops right after the final zero while a single zero followed by a nonzero byte
            // does not.
            var iterator = 0;
            do
            {
                if (Packet.ReadByteValue() != 0)
                {
                    iterator = 0;
                }
                else
                {
                    iterator++;
                }
            }
            while (iterator < 2);

            Packet.SetValueFlag(0, 0);
            Packet.SetValueFlag(1, 1);
            Packet.SetValueFlag(2, 1);
            Packet.SetValueFlag(3, 1);
        }

        /// <summary>
        /// Sent by Connect after both authenticator steps; it starts with the same marker 3 as
        /// SendFunctionCode, and ReadServerVersion must run next to consume its reply.
        /// </summary>
        protected internal void SendProtocolHeader()
        {
            Packet.WriteByteValue(3);
            Packet.WriteByteValue(59);
            Packet.WriteBool(false);
            Packet.WriteBool(true);
            Packet.WriteCompressedInt(256);
            Packet.WriteBool(true);
            Packet.WriteBool(true);
        }

        /// <summary>
        /// Reads the reply to SendProtocolHeader: marker 8, a long byte field that is skipped, a
        /// packed 32-bit version and one trailing byte. Any other leading byte raises a protocol
        /// error.
        /// </summary>
        protected internal void ReadServerVersion()
        {
            ub4 t;
            var t2 = Packet.ReadSByte();
            if (t2 != 8)
            {
                OraNetUni.Units.OraNetUni.RaiseProtocolError(1);
            }

            Packet.ReadLongBytes();
            t = Packet.ReadUInt32();
            ServerVersionNumber = 0;
            // Packs the version as a decimal: the top byte times 1000, bits 20-23 times 100, bits
            // 12-15 times 10 and bits 8-11 as units. Example t = 0x0B201100 gives 11*1000 + 2*100
            // + 1*10 + 1 = 11211. InitializeSession compares this value with thresholds such as
            // 8100 and 9000.
            ServerVersionNumber = (int)(((t >> 24) & 0xFF) * 1000 + ((t >> 20) & 0x0F) * 100 +
                ((t >> 12) & 0x0F) * 10 + ((t >> 8) & 0x0F));

            Packet.ReadSByte();
        }

        /// <summary>
        /// Writes a three-byte call header: marker 3, the function code and a zero. This class
        /// sends 9 from Disconnect, 14 from Commit and 15 from Rollback, each followed by
        /// ReceiveStatus.
        /// </summary>
        protected internal void SendFunctionCode(byte functionCode)
        {
            Packet.WriteByteValue(3);
            Packet.WriteByteValue(functionCode);
            Packet.WriteByteValue(0);
        }

        /// <summary>
        /// Reads one byte to tell the kind of reply: 4 means a full response parsed by
        /// ReadResponse, which returns -1, 0 or 1; 9 means a plain acknowledgement with result 0;
        /// any other byte raises a protocol error. errorHandle is passed on so the parse can fill
        /// the error holder.
        /// </summary>
        protected internal int ReceiveStatus(nint errorHandle)
        {
            int Result = 0;

            var t = Packet.ReadSByte();
            switch (t)
            {
                case 4:
                    Result = ReadResponse(errorHandle);
                    break;

                case 9:
                    Result = 0;
                    break;

                default:
                    OraNetUni.Units.OraNetUni.RaiseProtocolError(1);
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Reads a row id in wire order: object number (4 bytes), file number (2), a filler byte,
        /// block number (4) and slot number (2), 13 bytes in all. The numeric parts go through
        /// SwapBytes24 or SwapBytes16 to reorder their bytes.
        /// </summary>
        protected internal TRowId81 ReadRowId()
        {
            TRowId81 Result;
            Result.ridobjnum = SwapBytes24(Packet.ReadUInt32());
            Result.ridfilenum = SwapBytes16(Packet.ReadUInt16());
            Result.filler = Packet.ReadByteValue();
            Result.ridblocknum = SwapBytes24(Packet.ReadUInt32());
            Result.ridslotnum = SwapBytes16(Packet.ReadUInt16());
            return Result;
        }

        /// <summary>
        /// Wrapper around ReadResponseDetails for callers that need only the result; the server
        /// error code lands in a local and is dropped.
        /// </summary>
        protected internal int ReadResponse(nint errorHandle, NetChannelCompressed statement = null)
        {
            int Result;
            int cursor_id = default;
            Result = ReadResponseDetails(errorHandle, ref cursor_id, statement);
            return Result;
        }

        /// <summary>
        /// Parses a response body in a fixed field order, copies row count, codes and row id to
        /// statement when one is given, and writes the error code and message into the
        /// AnsiStringHolder behind errorHandle. Returns -1 when the error code is nonzero, 1 when
        /// bits 1 and 32 of the flag byte t2 are both set, and 0 otherwise. errorCode is passed by
        /// reference so HandleError can turn code 1403 into result 100. Every field is read even
        /// when unused, so the stream stays aligned.
        /// </summary>
        protected internal int ReadResponseDetails(nint errorHandle, ref int errorCode, NetChannelCompressed statement = null)
        {
            int Result;
            byte t2;
            AnsiStringHolder self;
            byte[] error_message_ptr;

            // Row count first, then the error code as a UInt16; both reach the caller even when
            // statement is null.
            ub4 row_count = Packet.ReadUInt32();
            errorCode = Packet.ReadUInt16();
            Packet.ReadUInt16();
            Packet.ReadUInt16();
            var error_part = Packet.ReadUInt16();
            // statement.Status is set only for a statement with BatchSize 0; a batched statement
            // is left unchanged here.
            if (statement != null && statement.BatchSize == 0)
            {
                statement.Status = error_part;
            }

            // Of this run, call_time_incr_part becomes ExtendedCode and error_cursor_id becomes
            // ErrorCode; the other fields are read only to move past them.
            var call_time_incr_part = Packet.ReadInt16();
            var error_cursor_id = Packet.ReadByteValue();
            Packet.ReadSByte();
            Packet.ReadInt16();
            Packet.ReadInt16();
            Packet.ReadByteValue();
            // t2 is the flag byte that chooses result 1 below.
            t2 = Packet.ReadByteValue();

            // The 13-byte row id lies between the flag byte and the trailing fields, so it has to
            // be read at exactly this point.
            TRowId81 rowid;
            rowid = ReadRowId();

            // Trailing fields of 4, 1, 1, 2 and 4 bytes are skipped.
            Packet.ReadInt32();
            Packet.ReadByteValue();
            Packet.ReadByteValue();
            Packet.ReadUInt16();
            Packet.ReadUInt32();

            // Results reach the statement only when one is passed; Disconnect, Commit and Rollback
            // pass none.
            if (statement != null)
            {
                statement.RowsAffected = row_count;
                statement.ExtendedCode = call_time_incr_part;
                statement.ErrorCode = error_cursor_id;
                statement.RowId = rowid;
            }

            // When nonzero, errorHandle must be a GCHandle whose target is an AnsiStringHolder.
            // TextLength takes the raw error code here, and the branches below may change it.
            if (errorHandle != IntPtr.Zero)
            {
                self = MemUtils.GetGCHandleTarget(errorHandle) as AnsiStringHolder;
                self.TextLength = errorCode;
            }
            else
            {
                self = null;
            }

            if (errorCode != 0)
            {
                // The counted message bytes are read whenever the code is nonzero, even without a
                // holder, because skipping them would leave the stream misaligned.
                error_message_ptr = Packet.ReadCountedBytes();
                if (self != null)
                {
                    // compute Unicode by hand, because CharsetId will be used to determine conversion
                    Encoding encoding;
                    // UTF-8 client charsets decode the message with UTF8 and all others with
                    // Encoding.Default; the text is then turned back into bytes by StringToAnsi
                    // for the holder.
                    if (OraNetUni.Units.OraNetUni.IsUtf8Charset(ClientCharsetId))
                    {
                        encoding = System.Text.Encoding.UTF8;
                    }
                    else
                    {
                        encoding = System.Text.Encoding.Default;
                    }

                    self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(encoding.GetString(error_message_ptr));
                }

                Result = -1;
            }
            else if ((t2 & (byte)1) == (byte)1 && (t2 & (byte)32) != 0)
            {
                // Both bits 1 and 32 set in t2, e.g. 0x21 or 0x23 but not 0x20 alone, give result
                // 1; the holder gets code 24344 and an empty message.
                if (self != null)
                {
                    self.TextLength = 24344;
                    self.AnsiBuffer.Data = null;
                }

                Result = 1;
            }
            else
            {
                // No error: the holder's message is cleared so text from an earlier call does not
                // remain, and TextLength keeps the zero code set above.
                error_message_ptr = null;
                if (self != null)
                {
                    self.AnsiBuffer.Data = null;
                }

                Result = 0;
            }

            return Result;
        }

        /// <summary>
        /// Reads a short response: an error number and two skipped UInt16 fields, then the counted
        /// message when the number is nonzero. Unlike ReadResponseDetails it returns 1 rather than
        /// -1 on error and never touches statement. It ends by moving ReadPosition to ReadEnd,
        /// which drops whatever is left of the buffered packet.
        /// </summary>
        protected internal int ReadSimpleResponse(nint errorHandle, NetChannelCompressed statement = null)
        {
            int Result;
            int error_number = Packet.ReadUInt16();
            Packet.ReadUInt16();
            Packet.ReadUInt16();
            AnsiStringHolder self;
            // Same holder rule as ReadResponseDetails: a nonzero handle must target an
            // AnsiStringHolder, whose TextLength takes the error number.
            if (errorHandle != IntPtr.Zero)
            {
                self = MemUtils.GetGCHandleTarget(errorHandle) as AnsiStringHolder;
                self.TextLength = error_number;
            }
            else
            {
                self = null;
            }

            if (error_number != 0)
            {
                Encoding encoding;
                // The message is read whenever the number is nonzero, holder or not, so the stream
                // does not keep the unread message.
                var error_message_ptr = Packet.ReadCountedBytes();
                if (self != null)
                {
                    // compute Unicode by hand, because CharsetId will be used to determine conversion
                    if (Units.OraNetUni.IsUtf8Charset(ClientCharsetId))
                    {
                        encoding = System.Text.Encoding.UTF8;
                    }
                    else
                    {
                        encoding = System.Text.Encoding.Default;
                    }

                    self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(encoding.GetString(error_message_ptr));
                }

                // An error gives 1 here, while the same condition in ReadResponseDetails gives -1;
                // callers must check for the value of the method they call.
                Result = 1;
            }
            else
            {
                Result = 0;
            }

            // The rest of the buffered data is discarded, so the next read starts at the end of
            // what was received; no further field of this response can be read afterwards.
            Packet.ReadPosition = Packet.ReadEnd;

            return Result;
        }

        /// <summary>
        /// Splits the connect string into server, port and either a SID or a service name, opens
        /// the socket and runs the first half of the handshake: SendClientInfo, ReceiveServerInfo,
        /// SendAuthHeader and ReceiveAuthResult. It also fills ClientCharsetId from the default
        /// code page when still 0, chooses PrefetchSize and tells Packet whether to skip chunk
        /// markers. Connect and ChangePassword call it only while not connected; failures surface
        /// as exceptions for their HandleError.
        /// </summary>
        protected internal void ParseConnectString(nint errorHandle, bool passwordChange = false)
        {
            int colon_first;
            int port;
            AnsiString server;
            AnsiString instance;
            AnsiString sid;
            AnsiString service_name;
            AnsiString s;
            AnsiString Port_;
            AnsiString separator;
            AnsiString ErrorMsg;
            byte[] temp;

            // Defaults for parts the connect string leaves out: server local, port 1521, instance
            // orcl. An empty connect string uses all three, and the instance becomes the SID.
            server.Data = Elrevia.Delphi.Units.System.StringToAnsi("local");
            port = 1521;
            instance.Data = Elrevia.Delphi.Units.System.StringToAnsi("orcl");
            sid.Data = null;
            service_name.Data = null;

            // s is a working copy cut down as parts are consumed; it ends holding the text after
            // the last separator found, or the whole string when there is none, and that remainder
            // is what the SID/SN check below inspects.
            s = ConnectInfo.AnsiBuffer;

            // CompareStr with an empty string tells whether a connect string was given at all.
            if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(s.Data), "") != 0)
            {
                /* new TNS-string format "SERVER:PORT:INSTANCE"*/
                separator.Data = new byte[] { 58 };
                // Pos is 1-based and returns 0 when the separator is missing, so colon_first > 1
                // means there is text before it; a leading separator keeps the default server.
                // Example host:1522:xe gives colon_first 5 and server host.
                colon_first = Elrevia.Delphi.Units.System.Pos(separator, s);
                if (colon_first > 0)
                {
                    if (colon_first > 1)
                    {
                        server.Data = Elrevia.Delphi.Units.System.AnsiCopy(s.Data, 1, colon_first - 1);
                    }

                    // AnsiCopy with the full length as count takes everything after the separator,
                    // so s becomes 1522:xe in the example.
                    temp = s.Data;
                    s.Data = Elrevia.Delphi.Units.System.AnsiCopy(s.Data, colon_first + 1, temp != null ? temp.Length : 0);
                    // A second separator splits port from instance: 1522:xe gives port text 1522
                    // and s = xe; an empty instance, as in host:1522: keeps the default.
                    colon_first = Elrevia.Delphi.Units.System.Pos(separator, s);
                    if (colon_first > 0)
                    {
                        Port_.Data = Elrevia.Delphi.Units.System.AnsiCopy(s.Data, 1, colon_first - 1);
                        temp = s.Data;
                        s.Data = Elrevia.Delphi.Units.System.AnsiCopy(s.Data, colon_first + 1, temp != null ? temp.Length : 0);

                        if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(s.Data), "") != 0)
                        {
                            instance = s;
                        }
                    }
                    else
                    {
                        // With only one separator the rest is all port text: host:1522 leaves the
                        // default instance and s = 1522.
                        Port_ = s;
                    }

                    // An empty port part, as in host::xe, keeps 1521.
                    if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(Port_.Data), "") != 0)
                    {
                        // A non-numeric port makes StrToInt throw; the exception is turned into a
                        // connect error with a fixed message instead of the raw conversion error.
                        try
                        {
                            port = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.AnsiToString(Port_.Data));
                        }
                        catch (Exception e)
                        {
                            object E = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
                            Elrevia.Delphi.Units.System.CurrentException = E;
                            ErrorMsg.Data = new byte[] { 73, 110, 118, 97, 108, 105, 100, 32, 112, 111, 114, 116 };
                            OraNetUni.Units.OraNetUni.RaiseConnectError(ErrorMsg);
                            Elrevia.Delphi.Units.System.CurrentException = null;
                        }
                    }
                }
                else
                {
                    // No separator at all: a nonempty string is taken as the server name, so
                    // dbhost connects to port 1521 with the default instance as SID.
                    if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(s.Data), "") != 0)
                    {
                        server = s;
                    }
                }
            }

            // A second kind of separator byte in the remaining text marks an explicit SID or
            // service name prefix; without it the instance becomes the SID.
            separator.Data = new byte[] { 61 };
            var pos = Elrevia.Delphi.Units.System.Pos(separator, s);
            if (pos == 0)
            {
                sid = instance;
            }
            else
            {
                // The prefix test ignores case: the first four bytes are upper-cased and compared
                // with SID=, so sid=ORCL2 gives SID ORCL2. Text shorter than four bytes yields a
                // shorter string that cannot match.
                var s23 = Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.AnsiCopy(s.Data, 1, 4));
                string u;
                if (Elrevia.Delphi.Units.System.CompareStr(s23, null) != 0)
                {
                    u = s23.ToUpper();
                }
                else
                {
                    u = "";
                }

                if (Elrevia.Delphi.Units.System.CompareStr(u, "SID=") == 0)
                {
                    temp = s.Data;
                    // Copies from position 5 to the end, i.e. everything after the four-byte
                    // prefix.
                    sid.Data = Elrevia.Delphi.Units.System.AnsiCopy(s.Data, 5, (temp != null ? temp.Length : 0) - 4);
                }
                else
                {
                    var E_ = Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.AnsiCopy(s.Data, 1, 3));
                    string M;
                    if (Elrevia.Delphi.Units.System.CompareStr(E_, null) != 0)
                    {
                        M = E_.ToUpper();
                    }
                    else
                    {
                        M = "";
                    }

                    // SN= selects a service name instead; sid stays null, so Packet.Connect
                    // receives exactly one of the two values.
                    if (Elrevia.Delphi.Units.System.CompareStr(M, "SN=") == 0)
                    {
                        temp = s.Data;
                        service_name.Data = Elrevia.Delphi.Units.System.AnsiCopy(s.Data, 4, (temp != null ? temp.Length : 0) - 3);
                    }
                    else
                    {
                        // Any other text that holds the separator is rejected with a fixed connect
                        // error message.
                        ErrorMsg.Data = new byte[] { 73, 110, 118, 97, 108, 105, 100, 32, 83, 73, 68, 32, 111, 114, 32, 83, 101, 114, 118, 105, 99, 101, 32, 78, 97, 109, 101 };
                        OraNetUni.Units.OraNetUni.RaiseConnectError(ErrorMsg);
                    }
                }
            }

            // Value flags are initialized before the socket opens; ReceiveServerInfo and
            // ReceiveAuthResult change them during the handshake.
            Packet.InitValueFlags();
            Packet.Connect(server, port, sid, service_name, ConnectTimeout);
            // The handshake order is fixed: each Receive call reads the reply to the Send call
            // before it, and ReceiveServerInfo must run before anything that reads ServerCharsetId
            // or ProtocolVersion.
            SendClientInfo();
            ReceiveServerInfo();

            // Only a still-unset client charset is derived: the default code page goes through
            // CodePageToCharset with the server charset as fallback, e.g. page 1251 gives 171 and
            // an unmapped page gives ServerCharsetId. A charset set earlier through SetProperty is
            // kept.
            if (ClientCharsetId == 0)
            {
                ClientCharsetId = CodePageToCharset(GetDefaultCodePage(), ServerCharsetId);
            }

            // Chunk marker skipping is turned on only for server charset 830, and off for every
            // other charset.
            Packet.SetSkipChunkMarker(ServerCharsetId == 830);

            // Only protocol 4 yields a ServerVersionCode below 8000 (7230), so only those servers
            // get 2000; every other protocol gets 4000.
            if (ServerVersionCode < 8000)
            {
                PrefetchSize = 2000;
            }
            else
            {
                PrefetchSize = 4000;
            }

            // passwordChange reaches only the key-byte mask inside the auth header;
            // ReceiveAuthResult then finishes this part of the handshake.
            SendAuthHeader(passwordChange);
            ReceiveAuthResult();
        }

        /// <summary>
        /// Closes the socket and then, even when Disconnect throws, marks the channel disconnected
        /// and frees the authenticator, so the next Connect starts without an old authenticator.
        /// </summary>
        protected internal void CloseTransport()
        {
            try
            {
                Packet.Disconnect();
            }
            finally
            {
                IsConnected = false;
                // FreeAndNil takes an object reference, so the field is copied to temp, freed and
                // set to null there, then copied back, leaving Authenticator null.
                object temp = Authenticator;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp);
                Authenticator = temp as CryptoBase;
            }
        }

        /// <summary>
        /// Runs after login and the version exchange, in this order: fix the server version number,
        /// set the client identifier, set the session time zone and detect the length semantics for
        /// Unicode fields. Each later step is gated on ServerVersionNumber, so the version must
        /// come first, and all of them run statements over this channel.
        /// </summary>
        protected internal void InitializeSession()
        {
            // ReadServerVersion has usually filled ServerVersionNumber already, so this returns
            // the stored value; only a packed value of 0 makes GetServerVersion run its query.
            ServerVersionNumber = GetServerVersion(IntPtr.Zero);
            SetClientIdentifier(this);
            SetSessionTimeZone(this);
            ConfigureUnicodeFields(this, IntPtr.Zero);
        }

        /// <summary>
        /// Statement objects held by the channel; Disconnect frees both before it sends the logoff
        /// code.
        /// </summary>
        protected internal NetChannelCompressed PrimaryStatement;
        protected internal NetChannelCompressed SecondaryStatement;
        /// <summary>
        /// Creates the packet stream and the holder that Net reads it through. Parent must be a
        /// NetChannelWriter: the as cast gives null otherwise, and reading UnicodeEnabled then
        /// throws NullReferenceException.
        /// </summary>
        public NetStreamChannel(NativeObject Parent) : base(Parent)
        {
            ServerVersionNumber = 0;
            Packet = new NetConnectionHandle();
            Packet.IsHidden = (Parent as NetChannelWriter).UnicodeEnabled;
            Transport = new NetReferenceHolder(Packet);
            Authenticator = null;
        }
        /// <summary>
        /// Runs once, guarded by Disposed_: releases the transport holder and clears Transport and
        /// Packet before the base class disposes, so no protocol method may be called on the
        /// channel afterwards.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                Transport.Release();
                Transport = null;
                Packet = null;
                Authenticator.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Full login: ParseConnectString opens the socket and runs the handshake, a new
        /// authenticator runs two exchange steps with the credentials in AuthInfo, then
        /// SendProtocolHeader, ReadServerVersion and InitializeSession finish the session. Returns
        /// 0 on success, -1 when already connected, a step's own status when it is neither 0 nor 1,
        /// or HandleError's result when anything throws. IsConnected is set only after every step
        /// has succeeded.
        /// </summary>
        public int Connect(nint errorHandle, ub4 reserved, ub4 mode)
        {
            int Result;
            try
            {
                if (!IsConnected)
                {

                    // Any old authenticator is freed only after the handshake, because the choice
                    // of its replacement depends on the ProtocolVersion just read.
                    ParseConnectString(errorHandle);
                    object temp = Authenticator;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp);
                    Authenticator = temp as CryptoBase;
                    // Protocol 5 and above use OraParameterObject and older ones
                    // OraStatementObject; ChangePassword works only with the former.
                    if (ProtocolVersion >= 5)
                    {
                        Authenticator = new OraParameterObject(this);
                    }
                    else
                    {
                        Authenticator = new OraStatementObject(this);
                    }

                    // SetKey takes AuthInfo.ValueOne and the mode; GetKeySize runs the first
                    // exchange and returns its status. 0 and 1 let the login continue, any other
                    // value is returned at once, which leaves IsConnected false and skips every
                    // later step.
                    Authenticator.SetKey(AuthInfo.ValueOne, (int)mode);
                    Result = Authenticator.GetKeySize(errorHandle);

                    if (Result != 0)
                    {
                        if (Result != 1)
                        {
                            Elrevia.Delphi.Units.System.CurrentException = null;
                            return Result;
                        }
                    }

                    // Second exchange with ValueOne and ValueTwo, under the same status rule.
                    Authenticator.SetIdentity(AuthInfo.ValueOne, AuthInfo.ValueTwo, (int)mode);
                    Result = Authenticator.GetBlockLength(errorHandle);

                    if (Result != 0)
                    {
                        if (Result != 1)
                        {
                            Elrevia.Delphi.Units.System.CurrentException = null;
                            return Result;
                        }
                    }

                    // Protocol header and version reply come after the authenticator steps;
                    // ReadServerVersion fills ServerVersionNumber, which InitializeSession reads
                    // next.
                    SendProtocolHeader();
                    ReadServerVersion();
                    InitializeSession();
                    IsConnected = true;
                }
                else
                {
                    // Calling Connect on a live channel changes nothing and returns -1.
                    Result = -1;
                }
            }
            catch (Exception e)
            {
                // Any exception, including protocol errors raised by the read methods, becomes a
                // status through HandleError; CurrentException is set for the duration of that
                // call and cleared afterwards.
                Elrevia.Delphi.Units.System.CurrentException = e;
                Exception E = e;
                Result = HandleError(E, errorHandle);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Frees both statements, sends logoff code 9 and reads its status, then closes the socket
        /// even when that exchange fails. Errors from the exchange or the close are caught and
        /// dropped, so a connected channel returns 0 unless freeing the statements throws; a
        /// channel that is not connected returns -1.
        /// </summary>
        public int Disconnect(nint errorHandle)
        {
            int Result;
            try
            {
                if (IsConnected)
                {
                    // Statements are freed first, while the socket is still open.
                    if (PrimaryStatement != null)
                    {
                        object temp = PrimaryStatement;
                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp);
                        PrimaryStatement = temp as NetChannelCompressed;
                    }

                    if (SecondaryStatement != null)
                    {
                        object temp2 = SecondaryStatement;
                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp2);
                        SecondaryStatement = temp2 as NetChannelCompressed;
                    }

                    try
                    {
                        try
                        {
                            // ReceiveStatus's result is not checked; only an exception affects the
                            // flow, and that is caught below.
                            SendFunctionCode(9);
                            ReceiveStatus(errorHandle);
                        }
                        finally
                        {
                            // The finally block makes CloseTransport run, so IsConnected becomes
                            // false and the authenticator is freed even when the logoff exchange
                            // throws.
                            CloseTransport();
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is recorded and cleared without going through HandleError,
                        // so a failed logoff writes nothing into the error holder.
                        object E = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
                        Elrevia.Delphi.Units.System.CurrentException = E;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                    }

                    // Reached after the inner catch as well, so a connected channel reports 0
                    // whatever happened during logoff.
                    Result = 0;
                }
                else
                {
                    /* connection is already closed */
                    Result = -1;
                }
            }
            catch (Exception e1)
            {
                // Only exceptions from freeing the statements reach this handler.
                Elrevia.Delphi.Units.System.CurrentException = e1;
                Exception e = e1;
                Result = HandleError(e, errorHandle);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Changes a password, logging in first when not connected. On a fresh channel it runs the
        /// handshake with passwordChange true, requires protocol 5 or above and runs the first
        /// authenticator step with the user name; SetPasswordChange and GetPasswordChangeResult
        /// then perform the change and the channel counts as connected. Statuses follow the rule in
        /// Connect: 0 and 1 continue, other values are returned, exceptions go through HandleError.
        /// </summary>
        public int ChangePassword(nint errorHandle, [In] nint user_name, ub4 usernm_len, [In] nint opasswd, ub4 opasswd_len, [In] nint npasswd, int npasswd_len, ub4 mode)
        {
            int Result;
            AnsiString UserName;
            AnsiString PassWord;
            AnsiString NewPass;
            // The three strings are read from unmanaged memory up to their terminating null: as
            // UTF-16 and then UTF-8 encoded when Packet.HiddenFlagStore is set, otherwise as
            // single-byte ANSI text.
            if (Packet.HiddenFlagStore)
            {
                UserName = Devart.Dac.Units.CRFunctions.Utf8Encode(Marshal.PtrToStringUni(user_name));
                PassWord = Devart.Dac.Units.CRFunctions.Utf8Encode(Marshal.PtrToStringUni(opasswd));
                NewPass = Devart.Dac.Units.CRFunctions.Utf8Encode(Marshal.PtrToStringUni(npasswd));
            }
            else
            {
                UserName.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(user_name));
                PassWord.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(opasswd));
                NewPass.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(npasswd));
            }

            try
            {
                if (!IsConnected)
                {

                    // The true argument only changes the key-byte mask in the auth header.
                    ParseConnectString(errorHandle, true);
                    // Older protocols are refused after the handshake: the socket is closed before
                    // RaiseNotSupported is called.
                    if (ProtocolVersion < 5)
                    {
                        CloseTransport();
                        OraNetUni.Units.OraNetUni.RaiseNotSupported();
                    }


                    object temp = Authenticator;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref temp);
                    Authenticator = temp as CryptoBase;
                    Authenticator = new OraParameterObject(this);
                    // Only the user name is passed at this step, with mode 0; the passwords are
                    // used by SetPasswordChange.
                    Authenticator.SetKey(UserName, 0);
                    Result = Authenticator.GetKeySize(errorHandle);

                    if (Result != 0)
                    {
                        if (Result != 1)
                        {
                            Elrevia.Delphi.Units.System.CurrentException = null;
                            return Result;
                        }
                    }
                }

                // A channel that was already connected keeps its existing authenticator; one
                // logged in with a protocol below 5 holds an OraStatementObject and is refused
                // here.
                if (Authenticator is not OraParameterObject)
                {
                    OraNetUni.Units.OraNetUni.RaiseNotSupported();
                }


                (Authenticator as OraParameterObject).SetPasswordChange(UserName, PassWord, NewPass, 0);
                // Status of the password change, under the same 0/1 rule as the login steps.
                Result = (Authenticator as OraParameterObject).GetPasswordChangeResult(errorHandle);

                if (Result != 0)
                {
                    if (Result != 1)
                    {
                        Elrevia.Delphi.Units.System.CurrentException = null;
                        return Result;
                    }
                }

                // Reaching this line means the change exchange succeeded, so the channel counts as
                // logged in.
                IsConnected = true;
            }
            catch (Exception e2)
            {
                Elrevia.Delphi.Units.System.CurrentException = e2;
                Exception e = e2;
                Result = HandleError(e, errorHandle);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Returns ServerVersionNumber when it is already known; otherwise runs a query over this
        /// channel for the product version text, folds its numeric fields into one number and
        /// stores it. The channel must be logged in, because the query is sent through it.
        /// </summary>
        public int GetServerVersion(nint errorHandle)
        {
            int Result;
            nint tHandle = default;
            word len1 = default, len2 = default;

            // Any nonzero number is returned as is; 0 always triggers the query.
            if (ServerVersionNumber != 0)
            {
                Result = ServerVersionNumber;
            }
            else
            {
                CallbackBinder client_release;
                AnsiString verison_str;
                AnsiString query;

                // The anonymous block selects product and version into two targets; only the
                // second value is parsed.
                query.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                    "begin   SELECT Product, Version INTO :Product, :Version     FROM SYS.PRODUCT_COMPONENT_VERSION     WHERE Upper(Product) LIKE '%ORACLE%'; end;");

                // The statement is created under the global environment handle and pointed at this
                // channel later through Connection.
                NetChannelCompressed user_query_l = new NetChannelCompressed(MemUtils.GetGCHandleTarget(OraCallUni.hOCIEnv) as NativeObject);

                // Unmanaged cells receive the two returned lengths; each is freed as soon as it
                // has been read.
                nint pl1 = Marshal.AllocHGlobal(2);
                Marshal.WriteInt16(pl1, (short)len1);
                nint pl2 = pl1;
                nint pl3 = Marshal.AllocHGlobal(2);
                Marshal.WriteInt16(pl3, (short)len2);
                nint param_length2 = pl3;
                // Two 4000-byte buffers receive the text values and are freed in finally.
                nint param_len1 = Marshal.AllocHGlobal(4000);
                nint param_len2 = Marshal.AllocHGlobal(4000);

                try
                {
                    user_query_l.Sql = query;
                    user_query_l.StatementType = ECallType.Statement;
                    // Two binders with fixed one-byte names are added to Columns before the
                    // defines; position 1 takes the first value and position 2 the second.
                    client_release = new CallbackBinder(user_query_l);
                    user_query_l.Columns.Add(client_release);
                    client_release.AnsiValue.Data = new byte[] { 49 };
                    client_release = new CallbackBinder(user_query_l);
                    user_query_l.Columns.Add(client_release);
                    client_release.AnsiValue.Data = new byte[] { 50 };
                    // Each define points at a 4000-byte buffer and its length cell, with the same
                    // type code 9 for both.
                    OraCallUni.Check(user_query_l.DefineColumn(ref tHandle, errorHandle, 1, param_len1, 4000, 9, IntPtr.Zero, pl2, 0, IntPtr.Zero), IntPtr.Zero);
                    OraCallUni.Check(user_query_l.DefineColumn(ref tHandle, errorHandle, 2, param_len2, 4000, 9, IntPtr.Zero, param_length2, 0, IntPtr.Zero), IntPtr.Zero);
                    // Connection is assigned after the defines and before ExecuteQuery, so the
                    // query goes out over this channel.
                    user_query_l.Connection = this;
                    OraCallUni.Check(user_query_l.ExecuteQuery(errorHandle, 1, 0), IntPtr.Zero);
                    // The returned lengths limit how many bytes of each buffer become text.
                    IntPtr temp2 = pl2;
                    len1 = (ushort)Marshal.ReadInt32(temp2);
                    Marshal.FreeHGlobal(temp2);
                    IntPtr temp3 = param_length2;
                    len2 = (ushort)Marshal.ReadInt32(temp3);
                    Marshal.FreeHGlobal(temp3);
                    verison_str.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(param_len1, len1));
                    AnsiString v3;
                    v3.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(param_len2, len2));
                    // The version text is scanned byte by byte: bytes collect into verison_str
                    // until a fixed separator byte, and then that field is parsed and folded in as
                    // Result * 10 + field. Fields 11, 2, 0, 1 and 0 give 11, 112, 1120 and 11201;
                    // the last field has no separator after it and is never added.
                    var iterator = 1;
                    verison_str.Data = null;
                    Result = 0;
                    // A null or empty version text leaves Result 0, and because 0 means unknown
                    // the next call runs the query again. A non-numeric field makes StrToInt
                    // throw.
                    while (iterator <= (v3.Data?.Length ?? 0))
                    {
                        if (v3.Data[iterator - 1] == 46)
                        {
                            Result = Result * 10 + Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.AnsiToString(verison_str.Data));
                            verison_str.Data = null;
                        }
                        else
                        {
                            verison_str.Data = Elrevia.Delphi.Units.System.AnsiConcat(verison_str.Data, Elrevia.Delphi.Units.System.AnsiCharToBytes((AnsiChar)v3.Data[iterator - 1]));
                        }

                        iterator += 1;
                    }

                    // Stored so that later calls and the version gates in InitializeSession use
                    // this number without another query.
                    ServerVersionNumber = Result;
                }
                finally
                {
                    // Runs even when the query or parse throws, so the value buffers and the
                    // statement are always released.
                    Marshal.FreeHGlobal(param_len1);
                    Marshal.FreeHGlobal(param_len2);
                    user_query_l.Free();
                }
            }

            return Result;
        }

        /// <summary>
        /// Sends function code 14 and returns ReceiveStatus's result: 0, -1 with the server error
        /// in the holder, or 1 for the flag case in ReadResponseDetails. Exceptions become
        /// HandleError's result.
        /// </summary>
        public int Commit(nint errorHandle)
        {
            int Result;
            try
            {
                _ = IsConnected;
                // Send and receive run back to back, so the reply read is the one for this commit.
                SendFunctionCode(14);
                Result = ReceiveStatus(errorHandle);
            }
            catch (Exception e1)
            {
                Elrevia.Delphi.Units.System.CurrentException = e1;
                Exception e = e1;
                Result = HandleError(e, errorHandle);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Same exchange as Commit, with function code 15.
        /// </summary>
        public int Rollback(nint errorHandle)
        {
            int Result;
            try
            {
                _ = IsConnected;
                SendFunctionCode(15);
                Result = ReceiveStatus(errorHandle);
            }
            catch (Exception e1)
            {
                Elrevia.Delphi.Units.System.CurrentException = e1;
                Exception e = e1;
                Result = HandleError(e, errorHandle);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Calls Packet.SendAttach and returns 0 without reading any reply; only an exception
        /// changes the result, through HandleError.
        /// </summary>
        public int Flush(nint errorHandle)
        {
            int Result;
            try
            {
                _ = IsConnected;
                Packet.SendAttach();
                Result = 0;
            }
            catch (Exception e1)
            {
                Elrevia.Delphi.Units.System.CurrentException = e1;
                Exception e = e1;
                Result = HandleError(e, errorHandle);
                Elrevia.Delphi.Units.System.CurrentException = null;
            }

            return Result;
        }

        /// <summary>
        /// Writes one of two fixed product strings into the caller's buffer as a null-terminated
        /// single-byte string, truncated to bufferSize - 1 bytes, and always returns 0.
        /// </summary>
        public int GetServerProductName(nint errorHandle, nint buffer, ub4 bufferSize, byte handleType)
        {
            int Result;
            ub4 length;
            AnsiString version;
            // Codes above 8000 pick the first string; 8000 and below, i.e. protocol 4 servers,
            // pick the second.
            if (ServerVersionCode > 8000)
            {
                version.Data = new byte[] { 79, 114, 97, 99, 108, 101, 56 };
            }
            else
            {
                version.Data = new byte[] { 79, 114, 97, 99, 108, 101, 55 };
            }

            // The bytes are turned into a string and encoded again with Encoding.Default, so what
            // is written is that code page's form of the text.
            byte[] B = System.Text.Encoding.Default.GetBytes(Elrevia.Delphi.Units.System.AnsiToString(version.Data));
            length = (uint)(B != null ? B.Length : 0);
            // Truncation keeps room for the terminator: a 7-byte name with bufferSize 5 copies 4
            // bytes and writes the zero at offset 4.
            if (length > bufferSize - 1)
            {
                length = bufferSize - 1;
            }
            System.Runtime.InteropServices.Marshal.Copy(B, 0, buffer, (int)length);

            System.Runtime.InteropServices.Marshal.WriteByte(buffer, (int)length, 0);

            Result = 0;

            return Result;
        }

        /// <summary>
        /// Answers the environment attribute itself, writing the owner's Handle or a zero pointer
        /// when there is no owner; every other attribute goes to the base class.
        /// </summary>
        public override int GetProperty(nint attributeValue, nint sizePointer, ub4 attributeType, nint errorHandle)
        {
            int Result = 0;
            if (attributeType == OCIValues.OCI_ATTR_ENV)
            {
                if (Owner == null)
                {
                    Marshal.WriteIntPtr(attributeValue, IntPtr.Zero);
                }
                else
                {
                    Marshal.WriteIntPtr(attributeValue, Owner.Handle);
                }
            }
            else
            {
                Result = base.GetProperty(attributeValue, sizePointer, attributeType, errorHandle);
            }

            return Result;
        }

        /// <summary>
        /// Takes connection settings by attribute number before Connect: 6 and 7 resolve GC handles
        /// to the connect string and credential holders, 20 sets both charsets from a charset name,
        /// 31 from a numeric id, and 10001 sets the connect timeout. Other numbers go to the base
        /// class. UTF-8 ids are replaced by GetUtf8CharsetId(ServerVersionCode), which sees
        /// ServerVersionCode 0 when called before ReceiveServerInfo.
        /// </summary>
        public override int SetProperty(nint attributeValue, ub4 size, ub4 attributeType, nint errorHandle)
        {
            int Result = 0;

            switch (attributeType)
            {
                case 6:
                    // An as cast: a handle whose target has another type stores null here.
                    ConnectInfo = MemUtils.GetGCHandleTarget(attributeValue) as EnvironmentHolder;
                    break;

                case 7:
                    // Same for the credential holder whose values Connect and SetClientIdentifier
                    // read.
                    AuthInfo = MemUtils.GetGCHandleTarget(attributeValue) as NetChannelBatch;
                    break;

                case 20:
                    AnsiString charsetname;
                    // The name is trimmed and looked up in CharsetNames; the object stored with
                    // the matching entry is the charset id.
                    charsetname.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.SysUtils.Trim(Marshal.PtrToStringAnsi(attributeValue)));
                    int CharIndex = 0;
                    if (!OraNetUni.Units.OraNetUni.CharsetNames.Find(Elrevia.Delphi.Units.System.AnsiToString(charsetname.Data), ref CharIndex))
                    {
                        // An unknown name throws, and the exception goes to the caller of
                        // SetProperty.
                        throw new Exception("Unknown charset");
                    }
                    // The same id sets both client and national charsets, each replaced by the
                    // UTF-8 id when it is a UTF-8 charset.
                    ClientCharsetId = (ushort)(int)OraNetUni.Units.OraNetUni.CharsetNames.get_Objects(CharIndex);
                    if (Units.OraNetUni.IsUtf8Charset(ClientCharsetId))
                    {
                        ClientCharsetId = Units.OraNetUni.GetUtf8CharsetId(ServerVersionCode);
                    }
                    NationalCharsetId = (ushort)(int)OraNetUni.Units.OraNetUni.CharsetNames.get_Objects(CharIndex);
                    if (Units.OraNetUni.IsUtf8Charset(NationalCharsetId))
                    {
                        NationalCharsetId = Units.OraNetUni.GetUtf8CharsetId(ServerVersionCode);
                    }
                    break;

                case 10001:
                    // Read as a 32-bit integer and passed to Packet.Connect unchanged.
                    ConnectTimeout = Marshal.ReadInt32(attributeValue);
                    break;

                case 31:
                    // Read as a 16-bit value, unlike the 32-bit timeout.
                    ClientCharsetId = (ushort)Marshal.ReadInt16(attributeValue);
                    if (OraNetUni.Units.OraNetUni.IsUtf8Charset(ClientCharsetId))
                    {
                        ClientCharsetId = OraNetUni.Units.OraNetUni.GetUtf8CharsetId(ServerVersionCode);
                    }
                    // The national charset is copied before the 1000 check below, so the value
                    // 1000 sets ClientCharsetId to the UTF-8 id while NationalCharsetId keeps
                    // 1000, unless IsUtf8Charset accepts 1000.
                    NationalCharsetId = ClientCharsetId;
                    if (OraNetUni.Units.OraNetUni.IsUtf8Charset(NationalCharsetId))
                    {
                        NationalCharsetId = OraNetUni.Units.OraNetUni.GetUtf8CharsetId(ServerVersionCode);
                    }
                    if (ClientCharsetId == 1000)
                    {
                        ClientCharsetId = OraNetUni.Units.OraNetUni.GetUtf8CharsetId(ServerVersionCode);
                    }
                    break;

                default:
                    Result = base.SetProperty(attributeValue, size, attributeType, errorHandle);
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Turns an exception into a status and, when errorHandle is nonzero, into a code and
        /// message in the AnsiStringHolder behind it. DbCodeException keeps its own code and
        /// message; SocketException gets a network message plus host and port; DbCodedException
        /// gets a fixed message for code 0; EInternalError reads the pending response from the
        /// stream with ReadResponseDetails. Returns 100 when that response carries code 1403,
        /// otherwise -1 in every case.
        /// </summary>
        public int HandleError(Exception E, nint errorHandle, NetChannelCompressed statement = null)
        {
            int Result;
            int cursor_id = default;
            AnsiStringHolder self;

            if (errorHandle != IntPtr.Zero)
            {
                self = MemUtils.GetGCHandleTarget(errorHandle) as AnsiStringHolder;
                // TextLength starts at -1 and stays so unless a branch below sets a code.
                self.TextLength = -1;
                if (E is DbCodeException)
                {
                    self.TextLength = (E as DbCodeException).Code;
                    self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(E.Message);
                }
                else if (E is SocketException)
                {
                    // GetSocketErrorCode derives a number from the exception message: 0 keeps the
                    // exception text, each listed code gets its own fixed message, and any other
                    // code is shown minus 10000, e.g. 10061 becomes 61.
                    int LastError = OraNetUni.Units.OraNetUni.GetSocketErrorCode(E.Message);
                    switch (LastError)
                    {
                        case 0:
                            self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi("NET: Network error (" + Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(E.Message)) + ")");
                            break;

                        case 10049:
                            self.AnsiBuffer.Data = new byte[] { 78, 69, 84, 58, 32, 73, 110, 118, 97, 108, 105, 100, 32, 104, 111, 115, 116 };
                            break;

                        case 10054:
                            // Only this socket code also sets an error code, 3113; the other
                            // socket branches keep -1.
                            self.TextLength = 3113;
                            self.AnsiBuffer.Data = new byte[] { 79, 82, 65, 45, 48, 51, 49, 49, 51, 58, 32, 101, 110, 100, 45, 111, 102, 45, 102, 105, 108, 101, 32, 111, 110, 32, 99, 111, 109, 109, 117, 110, 105, 99, 97, 116, 105, 111, 110, 32, 99, 104, 97, 110, 110, 101, 108 };
                            break;

                        case 10060:
                            self.AnsiBuffer.Data = new byte[] { 78, 69, 84, 58, 32, 67, 111, 110, 110, 101, 99, 116, 105, 111, 110, 32, 116, 105, 109, 101, 100, 32, 111, 117, 116 };
                            break;

                        case 111:
                            self.AnsiBuffer.Data = new byte[] { 78, 69, 84, 58, 32, 83, 101, 114, 118, 105, 99, 101, 32, 117, 110, 97, 118, 97, 105, 108, 97, 98, 108, 101 };
                            break;

                        default:
                            var tLastError = LastError - 10000;
                            string VIntsStr = Convert.ToString(tLastError);
                            self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                                "NET: Network error (" + Elrevia.Delphi.Units.System.AnsiToString(
                                    Elrevia.Delphi.Units.System.StringToAnsi(VIntsStr)) + ")");
                            break;
                    }

                    // Every socket branch then appends a fixed separator byte and the host and
                    // port from Packet, in the form <Host = name:port>.
                    var port = Packet.Port;
                    string portStr = Convert.ToString(port);
                    self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                        Elrevia.Delphi.Units.System.AnsiToString(
                            Elrevia.Delphi.Units.System.AnsiConcat(
                                self.AnsiBuffer.Data, new byte[] { 13 })) +
                            "<Host = " + Elrevia.Delphi.Units.System.AnsiToString(Packet.Host.Data) + ":" +
                            Elrevia.Delphi.Units.System.AnsiToString(
                                Elrevia.Delphi.Units.System.StringToAnsi(portStr)) + "> ");
                }
                else if (E is DbCodedException)
                {
                    // Code 0 gets error code 12571, the same code GetPacketStream raises, with a
                    // fixed message; other codes keep TextLength -1 and prefix the exception
                    // message.
                    int code = (E as DbCodedException).Code;
                    if (code == 0)
                    {
                        self.TextLength = 12571;
                        self.AnsiBuffer.Data = new byte[] { 79, 82, 65, 45, 49, 50, 53, 55, 49, 58, 32, 84, 78, 83, 58, 112, 97, 99, 107, 101, 116, 32, 119, 114, 105, 116, 101, 114, 32, 102, 97, 105, 108, 117, 114, 101 };
                    }
                    else
                    {
                        self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                            "NET: " + Elrevia.Delphi.Units.System.AnsiToString(
                                Elrevia.Delphi.Units.System.StringToAnsi(E.Message)));
                    }
                }
                else if (E is EInternalError)
                {
                    // The pending response is read from the stream and fills the holder; result -1
                    // with code 1403 becomes 100 and returns at once, and any other outcome falls
                    // through to -1, so a 0 or 1 from the parse is not passed on.
                    Result = ReadResponseDetails(errorHandle, ref cursor_id, statement);
                    if (Result == -1 && cursor_id == 1403)
                    {
                        Result = 100;
                        return Result;
                    }
                }
                else
                {
                    // Any other exception type keeps TextLength -1 and gets its message with a
                    // fixed prefix.
                    self.AnsiBuffer.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                        "NET: " + Elrevia.Delphi.Units.System.AnsiToString(
                            Elrevia.Delphi.Units.System.StringToAnsi(E.Message)));
                }
            }
            else
            {
                // Without a holder only EInternalError does work: the response is still read so
                // the stream stays aligned, and the 1403 rule applies the same way.
                if (E is EInternalError)
                {
                    Result = ReadResponseDetails(errorHandle, ref cursor_id, statement);
                    if (Result == -1 && cursor_id == 1403)
                    {
                        Result = 100;
                        return Result;
                    }
                }
            }

            // Every path that does not return 100 ends here with -1.
            Result = -1;
            return Result;
        }

        /// <summary>
        /// Maps a server charset id to a .NET code page for Encoding.GetEncoding. The switch is
        /// split by range (below 312, 312 to 384, 385 to 828, 829 and up) so each branch holds only
        /// nearby ids, and any id not listed falls back to the default code page. Several ids share
        /// one page, e.g. 829, 830, 831 and 837 all give 51932, and the ids 1000 and 2000 stand for
        /// UTF-16 little-endian and big-endian.
        /// </summary>
        public int CharsetToCodePage(ub2 charsetId)
        {
            int Result;
            ub2 charsetid = charsetId;
            // 385 splits the ids into lower and higher tables; 312 and 829 split each half again.
            if (charsetid < 385)
            {
                if (charsetid < 312)
                {
                    switch (charsetid)
                    {
                        case 1:
                            {
                                Result = 20127; /* US7ASCII 7 bit ASCII */
                                break;
                            }

                        case 4:
                            {
                                Result = 437; /* US8PC437 PC Code page 437 8-bit Latin/US (PC) IBM PC Code Page 437*/
                                break;
                            }

                        case 5:
                            {
                                Result = 37; /* WE8EBCDIC37 EBCDIC 8 bit West European */
                                break;
                            }

                        case 6:
                            {
                                Result = 500;
                                /* WE8EBCDIC500C8
                                   EBCDIC Code Page 500 Latin 1*/
                                break;
                            }

                        case 7:
                            {
                                Result = 1140;
                                /* WE8EBCDIC1140 IBM EBCDIC Code Page 1140 Latin 1*/
                                break;
                            }

                        case 8:
                            {
                                Result = 20285;
                                /* EBCDIC Code Page 20285 Latin 1*/
                                break;
                            }

                        case 9:
                            {
                                Result = 1146;
                                /* WE8EBCDIC01146
                                   EBCDIC Code Page 1146 Latin 9*/
                                break;
                            }

                        case 10: // WE8PC850 IBM PC Code Page 850 8-bit Latin 1
                            {
                                Result = 850;
                                break;
                            }

                        case 11:
                            {
                                Result = 20106;
                                /* D8EBCDIC273 EBCDIC Code Page 273/1 8-bit Austria, Germany*/
                                break;
                            }

                        case 15:
                            {
                                Result = 20107;
                                /* DK8EBCDIC277 EBCDIC Code Page 277/1 8-bit Denmark, Norway*/
                                break;
                            }

                        case 27:
                            {
                                Result = 1148;
                                /* EBCDIC Code Page 1148 Latin 1*/
                                break;
                            }

                        case 28:
                            {
                                Result = 858;
                                /* Latin1/Europe 850 with Euro */
                                break;
                            }

                        case 31:
                            {
                                Result = 28591;
                                /* ISO 8859-1 West European*/
                                break;
                            }

                        case 32:
                            {
                                Result = 28592;
                                /* ISO 8859-2 East European*/
                                break;
                            }

                        case 33:
                            {
                                Result = 28593;
                                /* ISO 8859-3 South European*/
                                break;
                            }

                        case 34:
                            {
                                Result = 28594;
                                /* ISO 8859-4 North European*/
                                break;
                            }

                        case 35:
                            {
                                Result = 28595;
                                /* ISO 8859-5 Latin/Cyrillic*/
                                break;
                            }

                        case 36:
                            {
                                Result = 28596;
                                /* ISO 8859-6 Latin/Arabic*/
                                break;
                            }

                        case 37: // ISO 8859-7 Latin/Greek
                            {
                                Result = 28597;
                                break;
                            }

                        case 38: // Hebrew Character Set
                            {
                                Result = 38598;
                                break;
                            }

                        case 39:
                            {
                                Result = 28599;
                                /* ISO 8859-9 Latin/Turkish*/
                                break;
                            }

                        case 41:
                            {
                                Result = 874; /* TH8TISASCII, TH8TISEBCDIC These are for old Thai Character Sets */
                                break;
                            }

                        case 45:
                            {
                                Result = 1258;
                                break;
                            }

                        case 46:
                            {
                                Result = 28605;
                                /* ISO 8859-15 West European Latin 9*/
                                break;
                            }

                        case 47:
                            {
                                Result = 28603;
                                /* ISO 8859-13 Baltic*/
                                break;
                            }

                        case 51:
                            {
                                Result = 21866;
                                /* KOI8-U 8-bit Ukrainian Cyrillic*/
                                break;
                            }

                        case 70:
                            {
                                Result = 20420;
                                /* ARABICEBCDIC420S EBCDIC Code Page 420 Arabic*/
                                break;
                            }

                        case 90:
                            {
                                Result = 37; /* US7EBCDIC 7 bit American EBCDIC */
                                break;
                            }

                        case 91:
                            {
                                Result = 500;
                                break;
                            }

                        case 92:
                            {
                                Result = 20424;
                                break;
                            }

                        case 93:
                            {
                                Result = 1026;
                                /* TR8EBCDIC1026S EBCDIC Code Page 1026 Turkey*/
                                break;
                            }

                        case 94:
                            {
                                Result = 20871;
                                /* EBCDIC Code Page 871 Icelandic*/
                                break;
                            }

                        case 95:
                            {
                                Result = 20284;
                                /* 7 bit French EBCDIC */
                                break;
                            }

                        case 97: // WE8EBCDIC284
                            {
                                Result = 1140;
                                break;
                            }

                        case 98:
                            {
                                Result = 1145;
                                /* EBCDIC Code Page 1145 */
                                break;
                            }

                        case 99:
                            {
                                Result = 1148;
                                break;
                            }

                        case 101:
                            {
                                Result = 20924;
                                /* EBCDIC Code Page 1047 Latin 1/Open System*/
                                break;
                            }

                        case 150:
                            {
                                Result = 852;
                                /* IBM Code Page 852 8-bit Latin 2, Central Europe*/
                                break;
                            }

                        case 152: // IBM Code Page 866 8-bit Cyrillic
                            {
                                Result = 866;
                                break;
                            }

                        case 154: // IBM Code Page 862 PC Hebrew
                            {
                                Result = 862;
                                break;
                            }

                        case 155:
                            {
                                Result = 855;
                                /* IBM Code Page 855 8-bit Cyrillic*/
                                break;
                            }

                        case 156:
                            {
                                Result = 857;
                                /* IBM Code Page 857 8-bit Turkish*/
                                break;
                            }

                        case 160:
                            {
                                Result = 860;
                                /* IBM Code Page 860 PC Portuguese*/
                                break;
                            }

                        case 161:
                            {
                                Result = 861;
                                /* IBM Code Page 861 8-bit Icelandic*/
                                break;
                            }

                        case 170: // Win Code Page 1250 8-bit Latin 2 East Europe
                            {
                                Result = 1250;
                                break;
                            }

                        case 171:
                            {
                                Result = 1251;
                                /* Win Code Page 1251 8-bit Cyrillic*/
                                break;
                            }

                        case 174:
                            {
                                Result = 1253;
                                /* Win Code Page 1253 8-bit Greek*/
                                break;
                            }

                        case 175:
                            {
                                Result = 1255;
                                /* Code Page 1255 8-bit Hebrew (Hebrew Windows)*/
                                break;
                            }

                        case 177: // Win Code Page 1254 8-bit Turkish
                            {
                                Result = 1254;
                                break;
                            }

                        case 178:
                            {
                                Result = 1252;
                                /* Win Code Page 1252 8-bit Latin 1 West Europe*/
                                break;
                            }

                        case 179:
                            {
                                Result = 1257;
                                /* Code Page 1257 8-bit Baltic (Windows)*/
                                break;
                            }

                        case 180:
                            {
                                Result = 20273;
                                /* EBCDIC Code Page 273/1 8-bit Austria, Germany*/
                                break;
                            }

                        case 181:
                            {
                                Result = 20280;
                                /* EBCDIC Code Page 280 Italy*/
                                break;
                            }

                        case 182:
                            {
                                Result = 20277;
                                /* EBCDIC Code Page 277/1 8-bit Denmark, Norway*/
                                break;
                            }

                        case 183:
                            {
                                Result = 20278;
                                /* EBCDIC Code Page 278 Finland, Sweden*/
                                break;
                            }

                        case 184:
                            {
                                Result = 870;
                                /* EBCDIC Code Page 870 Latin 2 Multilingual*/
                                break;
                            }

                        case 186:
                            {
                                Result = 20297;
                                /* EBCDIC Code Page 297 France*/
                                break;
                            }

                        case 189:
                            {
                                Result = 1141;
                                /* EBCDIC Code Page 1141 Austria and Germany*/
                                break;
                            }

                        case 190:
                            {
                                Result = 865;
                                /* IBM Code Page 865 PC Nordic*/
                                break;
                            }

                        case 196:
                            {
                                Result = 20866;
                                /* KOI8-R */
                                break;
                            }

                        case 198:
                            {
                                Result = 1142;
                                /* EBCDIC Code Page 1142 Denmark and Norway*/
                                break;
                            }

                        case 199:
                            {
                                Result = 1143;
                                /* EBCDIC Code Page 1143 Finland and Sweden*/
                                break;
                            }

                        case 200:
                            {
                                Result = 1144;
                                /* EBCDIC Code Page 1144 Italy*/
                                break;
                            }

                        case 204: // D8EBCDIC273S
                            {
                                Result = 20108;
                                break;
                            }

                        case 205: // DK8EBCDIC277S
                            {
                                Result = 20108;
                                break;
                            }

                        case 207: // D8EBCDIC1141S
                            {
                                Result = 20106;
                                break;
                            }

                        case 208:
                            {
                                Result = 1147;
                                /* EBCDIC Code Page 1147 France*/
                                break;
                            }

                        case 301: // UTFE Extended version of UTF-8 for EBCDIC systems
                            {
                                Result = 870;
                                break;
                            }

                        // Unknown ids below 312 fall back to the default code page rather than
                        // throwing.
                        default:
                            {
                                Result = System.Text.Encoding.Default.CodePage;
                                break;
                            }
                    }
                }
                else
                {
                    switch (charsetid)
                    {
                        case 312:
                            {
                                Result = 1026;
                                /* TR7EBCDIC1026
                                   EBCDIC Code Page 1026 7 bit Turkey*/
                                break;
                            }

                        case 315:
                            {
                                Result = 20424; // EL7EBCDIC423
                                break;
                            }

                        case 316:
                            {
                                Result = 870;
                                /* EBCDIC Code Page 870 7 bit Latin 2 Multilingual*/
                                break;
                            }

                        case 320:
                            {
                                Result = 20420;
                                /* AR8EBCDIC420S
                                   EBCDIC Code Page 420 7 bit Arabic*/
                                break;
                            }

                        case 327:
                            {
                                Result = 20423; // EL7EBCDIC
                                break;
                            }

                        // 351 and 352 both map to 10000, while CodePageToCharset maps 10000 back
                        // only to 351.
                        case 351:
                            {
                                Result = 10000;
                                break;
                            }

                        case 352:
                            {
                                Result = 10000;
                                break;
                            }

                        default:
                            {
                                Result = System.Text.Encoding.Default.CodePage;
                                break;
                            }
                    }
                }
            }
            else
            {
                // The branch from 385 to 828 holds only three ids; every other value there falls
                // back to the default page.
                if (charsetid < 829)
                {
                    switch (charsetid)
                    {
                        case 385:
                            {
                                Result = 869;
                                break;
                            }

                        case 390:
                            {
                                /* TH8TISEBCDIC */
                                Result = 863;
                                break;
                            }

                        case 560:
                            {
                                Result = 1256;
                                /* Win Code Page 1256 8-bit Arabic*/
                                break;
                            }

                        default:
                            {
                                Result = System.Text.Encoding.Default.CodePage;
                                break;
                            }
                    }
                }
                else
                {
                    // Ids from 829 up hold the multibyte pages, both UTF-8 ids (871 and 873) and
                    // the two UTF-16 ids.
                    switch (charsetid)
                    {
                        case 829:
                            {
                                Result = 51932;
                                /* JA16EUC */
                                break;
                            }

                        case 830:
                            {
                                Result = 51932;
                                /* JA16SJIS */
                                break;
                            }

                        case 831:
                            {
                                Result = 51932;
                                /* KU16JIS90 */
                                break;
                            }

                        case 832:
                            {
                                Result = 932;
                                /* JA16DBCS */
                                break;
                            }

                        case 834:
                            {
                                Result = 932;
                                /* JA16DBS78 */
                                break;
                            }

                        case 837:
                            {
                                Result = 51932;
                                /* JA16EBCDIC930 */
                                break;
                            }

                        case 838:
                            {
                                Result = 932;
                                /* JA16SJISTILDE */
                                break;
                            }

                        case 840: // KO16MSWIN949
                            {
                                Result = 51949;
                                break;
                            }

                        case 850:
                            {
                                Result = 936;
                                /* ZHS16DBCS */
                                break;
                            }

                        case 852:
                            {
                                Result = 936; // 16-bit DBCS GBK
                                break;
                            }

                        case 854:
                            {
                                Result = 54936; // GB18030-2000
                                break;
                            }

                        case 846:
                            {
                                Result = 51949;
                                break;
                            }

                        case 865:
                            {
                                Result = 950;
                                /* ZHT16DBCS */
                                break;
                            }

                        case 867:
                            {
                                Result = 950;
                                /* ZHT16MSWIN950 */
                                break;
                            }

                        case 868:
                            {
                                Result = 950;
                                /* ZHT16HKSCS */
                                break;
                            }

                        case 871: // UTF8
                            {
                                Result = 65001;
                                break;
                            }

                        case 873:
                            {
                                Result = 65001; /* AL32UTF8 Unicode 3.0 UTF-8 Universal character set */
                                break;
                            }

                        /* 1000 - internal constant used for TCLOBs handling */
                        case 1000:
                            {
                                // 1000 maps to the UTF-16 little-endian page of Encoding.Unicode,
                                // which CodePageToCharset maps back to 1000.
                                Result = System.Text.Encoding.Unicode.CodePage;
                                break;
                            }

                        /* 2000 - internal constant used for TBLOBs handling */
                        case 2000:
                            {
                                // 2000 maps to the big-endian UTF-16 page, which CodePageToCharset
                                // maps back to 2000.
                                Result = 1201;
                                break;
                            }

                        default:
                            {
                                Result = System.Text.Encoding.Default.CodePage;
                                break;
                            }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Reverse of CharsetToCodePage: maps a code page to a charset id and returns DefaultValue
        /// for any page not listed. It is not a strict inverse, because several ids share a page
        /// and only one is chosen here; e.g. charset 90 maps to page 37, which maps back to 5. Page
        /// 65001 goes through GetUtf8CharsetId(ServerVersionCode), so the UTF-8 id depends on the
        /// server version known when the call runs.
        /// </summary>
        public ushort CodePageToCharset(int CodePage, ushort DefaultValue)
        {
            ushort Result;
            // Nested range tests (20127, 1026, 850 and 1250 on one side, 28591, 20866 and 51949 on
            // the other) keep each switch small.
            if (CodePage < 20127)
            {
                if (CodePage < 1026)
                {
                    if (CodePage < 850)
                    {
                        switch (CodePage)
                        {
                            case 37:
                                {
                                    Result = 5;
                                    /* WE8EBCDIC37 EBCDIC 8 bit West European */
                                    break;
                                }

                            case 437:
                                {
                                    Result = 4;
                                    /* US8PC437 PC Code page 437 8-bit Latin/US (PC) IBM PC Code Page 437*/
                                    break;
                                }

                            case 500:
                                {
                                    Result = 6;
                                    /* WE8EBCDIC500C8
                                       EBCDIC Code Page 500 Latin 1*/
                                    break;
                                }

                            // Unlisted pages return DefaultValue, which callers set to the server,
                            // client or current charset.
                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        switch (CodePage)
                        {
                            case 850:
                                {
                                    Result = 10;
                                    /* WE8PC850 IBM PC Code Page 850 8-bit Latin 1 */
                                    break;
                                }

                            case 852: // IBM Code Page 852 8-bit Latin 2
                                {
                                    Result = 150;
                                    break;
                                }

                            case 855:
                                {
                                    Result = 155;
                                    /* IBM Code Page 855 8-bit Cyrillic*/
                                    break;
                                }

                            case 857:
                                {
                                    Result = 156;
                                    /* IBM Code Page 857 8-bit Turkish*/
                                    break;
                                }

                            case 858:
                                {
                                    Result = 28;
                                    /* Latin1/Europe 850 with Euro */
                                    break;
                                }

                            case 860:
                                {
                                    Result = 160;
                                    /* IBM Code Page 860 PC Portuguese*/
                                    break;
                                }

                            case 861:
                                {
                                    Result = 161;
                                    /* IBM Code Page 861 8-bit Icelandic*/
                                    break;
                                }

                            case 862: // IBM Code Page 862 PC Hebrew
                                {
                                    Result = 154;
                                    break;
                                }

                            case 863:
                                {
                                    Result = 390;
                                    /* TH8TISEBCDIC */
                                    break;
                                }

                            case 865:
                                {
                                    Result = 190;
                                    /* IBM Code Page 865 PC Nordic*/
                                    break;
                                }

                            case 866: // IBM Code Page 866 8-bit Cyrillic
                                {
                                    Result = 152;
                                    break;
                                }

                            case 869:
                                {
                                    Result = 385;
                                    break;
                                }

                            case 870:
                                {
                                    Result = 184;
                                    /* EBCDIC Code Page 870 Latin 2 Multilingual*/
                                    break;
                                }

                            case 874: // TH8TISASCII, TH8TISEBCDIC These are for old Thai Character Sets
                                {
                                    Result = 41;
                                    break;
                                }

                            case 921:
                                {
                                    Result = 176;
                                    break;
                                }

                            case 923:
                                {
                                    Result = 172;
                                    break;
                                }

                            // 932 gives 832, 936 gives 852 and 949 gives 846, so a charset such as
                            // 850 comes back from a round trip as 852.
                            case 932:
                                {
                                    Result = 832;
                                    break;
                                }

                            case 936:
                                {
                                    Result = 852;
                                    break;
                                }

                            case 949:
                                {
                                    Result = 846;
                                    break;
                                }

                            case 950: // Code Page 950 Traditional Chinese for MS Windows
                                {
                                    Result = 867;
                                    /* ZHT16MSWIN950 */
                                    break;
                                }

                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    if (CodePage < 1250)
                    {
                        switch (CodePage)
                        {
                            case 1026:
                                {
                                    Result = 93;
                                    /* TR8EBCDIC1026S EBCDIC Code Page 1026 Turkey*/
                                    break;
                                }

                            case 1140:
                                {
                                    Result = 7;
                                    /* WE8EBCDIC1140 IBM EBCDIC Code Page 1140 Latin 1*/
                                    break;
                                }

                            case 1141:
                                {
                                    Result = 189;
                                    /* EBCDIC Code Page 1141 Austria and Germany*/
                                    break;
                                }

                            case 1142:
                                {
                                    Result = 198;
                                    /* EBCDIC Code Page 1142 Denmark and Norway*/
                                    break;
                                }

                            case 1143:
                                {
                                    Result = 199;
                                    /* EBCDIC Code Page 1143 Finland and Sweden*/
                                    break;
                                }

                            case 1144:
                                {
                                    Result = 200;
                                    /* EBCDIC Code Page 1144 Italy*/
                                    break;
                                }

                            case 1145:
                                {
                                    Result = 98;
                                    /* EBCDIC Code Page 1145 */
                                    break;
                                }

                            case 1146:
                                {
                                    Result = 9;
                                    /* WE8EBCDIC01146
                                       EBCDIC Code Page 1146 Latin 9*/
                                    break;
                                }

                            case 1147:
                                {
                                    Result = 208;
                                    /* EBCDIC Code Page 1147 France*/
                                    break;
                                }

                            case 1148:
                                {
                                    Result = 27;
                                    /* EBCDIC Code Page 1148 Latin 1*/
                                    break;
                                }

                            // UTF-16 pages map to the ids 1000 and 2000 that CharsetToCodePage and
                            // GetEncodingForCharset also recognize.
                            case 1200: // Windows UTF16LE
                                {
                                    Result = 1000;
                                    break;
                                }

                            case 1201: // Windows UTF16BE
                                {
                                    Result = 2000;
                                    break;
                                }

                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        switch (CodePage)
                        {
                            case 1250:
                                {
                                    Result = 170;
                                    /* Win Code Page 1250 8-bit Latin 2 East Europe*/
                                    break;
                                }

                            case 1251:
                                {
                                    Result = 171;
                                    /* Win Code Page 1251 8-bit Cyrillic*/
                                    break;
                                }

                            case 1252:
                                {
                                    Result = 178;
                                    /* Win Code Page 1252 8-bit Latin 1 West Europe*/
                                    break;
                                }

                            case 1253:
                                {
                                    Result = 174;
                                    /* Win Code Page 1253 8-bit Greek*/
                                    break;
                                }

                            case 1254: // Win Code Page 1254 8-bit Turkish
                                {
                                    Result = 177;
                                    break;
                                }

                            case 1255: // Win Code Page 1255 8-bit Hebrew
                                {
                                    Result = 175;
                                    break;
                                }

                            case 1256: // Win Code Page 1256 8-bit Arabic
                                {
                                    Result = 560;
                                    break;
                                }

                            case 1257: // Win Code Page 1257 8-bit Baltic
                                {
                                    Result = 179;
                                    break;
                                }

                            case 1258:
                                {
                                    Result = 45;
                                    break;
                                }

                            // 10000 maps back only to 351, although both 351 and 352 map to it.
                            case 10000:
                                {
                                    Result = 351;
                                    break;
                                }

                            case 20106: // D8EBCDIC273
                                {
                                    Result = 11;
                                    break;
                                }

                            case 20107: // DK8EBCDIC277
                                {
                                    Result = 15;
                                    break;
                                }

                            case 20108: // D8EBCDIC273S DK8EBCDIC277S
                                {
                                    Result = 204;
                                    break;
                                }

                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                }
            }
            else
            {
                if (CodePage < 28591)
                {
                    if (CodePage < 20866)
                    {
                        switch (CodePage)
                        {
                            case 20127:
                                {
                                    Result = 1;
                                    /* US7ASCII Codepage - ANSI X3.4-1968 */
                                    break;
                                }

                            case 20273:
                                {
                                    Result = 180;
                                    /* EBCDIC Code Page 273/1 8-bit Austria, Germany*/
                                    break;
                                }

                            case 20277:
                                {
                                    Result = 182;
                                    /* EBCDIC Code Page 277/1 8-bit Denmark, Norway*/
                                    break;
                                }

                            case 20278:
                                {
                                    Result = 183;
                                    /* EBCDIC Code Page 278 Finland, Sweden*/
                                    break;
                                }

                            case 20280:
                                {
                                    Result = 181;
                                    /* EBCDIC Code Page 280 Italy*/
                                    break;
                                }

                            case 20284: // French EBCDIC
                                {
                                    Result = 95;
                                    break;
                                }

                            case 20285:
                                {
                                    Result = 8;
                                    /* EBCDIC Code Page 20285 Latin 1*/
                                    break;
                                }

                            case 20297:
                                {
                                    Result = 186;
                                    /* EBCDIC Code Page 297 France*/
                                    break;
                                }

                            case 20420:
                                {
                                    Result = 70;
                                    /* ARABICEBCDIC420S - EBCDIC Code Page Arabic	*/
                                    break;
                                }

                            case 20423: // EBCDIC Code Page 423 Greek
                                {
                                    Result = 327;
                                    break;
                                }

                            case 20424: // EBCDIC Code Page 424 Hebrew
                                {
                                    Result = 92;
                                    break;
                                }

                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        switch (CodePage)
                        {
                            case 20866:
                                {
                                    Result = 196;
                                    /* KOI8-R - 8-bits Russian*/
                                    break;
                                }

                            case 20871:
                                {
                                    Result = 94;
                                    /* EBCDIC Code Page 871 Icelandic - 	8-bits Icelandic*/
                                    break;
                                }

                            case 20924:
                                {
                                    Result = 101;
                                    /* EBCDIC Code Page 1047 Latin 1/Open System*/
                                    break;
                                }

                            case 21866:
                                {
                                    Result = 51;
                                    /* KOI8-U 8-bit Ukrainian Cyrillic*/
                                    break;
                                }

                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    if (CodePage < 51949)
                    {
                        switch (CodePage)
                        {
                            case 28591: // ISO 8859-1 West European
                                {
                                    Result = 31;
                                    break;
                                }

                            case 28592: // ISO 8859-2 East European
                                {
                                    Result = 32;
                                    break;
                                }

                            case 28593: // ISO 8859-3 South European
                                {
                                    Result = 33;
                                    break;
                                }

                            case 28594: // ISO 8859-4 North European
                                {
                                    Result = 34;
                                    break;
                                }

                            case 28595: // ISO 8859-5 Latin/Cyrillic
                                {
                                    Result = 35;
                                    break;
                                }

                            case 28596: // ISO 8859-6 Latin/Arabic
                                {
                                    Result = 36;
                                    break;
                                }

                            case 28597: // ISO 8859-7 Latin/Greek
                                {
                                    Result = 37;
                                    break;
                                }

                            case 28599: // ISO 8859-9 Latin/Turkish
                                {
                                    Result = 39;
                                    break;
                                }

                            case 28603: // ISO 8859-13 Latin/Baltic
                                {
                                    Result = 47;
                                    break;
                                }

                            case 28605: // ISO 8859-15 West European Latin9
                                {
                                    Result = 46;
                                    break;
                                }

                            case 38598: // Hebrew Character Set
                                {
                                    Result = 38;
                                    break;
                                }

                            case 51932: // EUC Japanese
                                {
                                    Result = 829;
                                    break;
                                }

                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        switch (CodePage)
                        {
                            case 51949:
                                {
                                    Result = 840;
                                    break;
                                }

                            case 54936: // GB18030-2000 - GBK extended 16-bit DBCS for Simplified Chinese
                                {
                                    Result = 854;
                                    break;
                                }

                            // The only page whose id depends on the server version.
                            case 65001:
                                {
                                    Result = OraNetUni.Units.OraNetUni.GetUtf8CharsetId(ServerVersionCode);
                                    break;
                                }

                            default:
                                {
                                    Result = DefaultValue;
                                    break;
                                }
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Code page of Encoding.Default; used as the starting point when the client or national
        /// charset id is still 0.
        /// </summary>
        public int GetDefaultCodePage()
        {
            int Result = System.Text.Encoding.Default.CodePage;
            return Result;
        }

        /// <summary>
        /// Picks the Encoding for a charset id, testing in order: UTF-8 ids 871 and 873 first, then
        /// the client charset, which always gets Encoding.Default whatever its own page, then 1000
        /// for UTF-16 little-endian and 2000 for a big-endian OraUnicodeEncoding; any other id goes
        /// through CharsetToCodePage and Encoding.GetEncoding. With client charset 171, id 171
        /// gives Encoding.Default while id 170 gives the encoding for page 1250. GetEncoding throws
        /// for a page the runtime does not support.
        /// </summary>
        public System.Text.Encoding GetEncodingForCharset(ushort Charset)
        {
            System.Text.Encoding Result;
            if (Charset == 871 || Charset == 873)
            {
                Result = System.Text.Encoding.UTF8;
            }
            else if (Charset == CharsetId)
            {
                Result = System.Text.Encoding.Default;
            }
            else if (Charset == 1000)
            {
                Result = System.Text.Encoding.Unicode;
            }
            else if (Charset == 2000)
            {
                Result = OraUnicodeEncoding.GetInstance(OraUnicodeEncoding.OraUnicodeEncodingFactory.BigEndian);
            }
            else { Result = System.Text.Encoding.GetEncoding(CharsetToCodePage(Charset)); }

            return Result;
        }

        /// <summary>
        /// Client charset id, set by SetProperty or derived in ParseConnectString;
        /// GetNationalCharsetId and GetEncodingForCharset compare against it.
        /// </summary>
        [Browsable(false)]
        public ushort CharsetId => ClientCharsetId;

        /// <summary>
        /// Charset id reported in ReceiveServerInfo; 0 before the handshake.
        /// </summary>
        [Browsable(false)]
        public ushort ServerCharset => ServerCharsetId;

        /// <summary>
        /// Flags from the capability block; set only for protocol 5 and above.
        /// </summary>
        [Browsable(false)]
        public ushort SessionFlagBits => SessionFlags;

        /// <summary>
        /// Derived on first read when still 0, as GetNationalCharsetId does.
        /// </summary>
        [Browsable(false)]
        public ushort NationalCharset => GetNationalCharsetId();

        /// <summary>
        /// Resolved on every read through GetEncodingForCharset, with no cached Encoding.
        /// </summary>
        [Browsable(false)]
        public Encoding NationalEncoding => GetNationalEncoding();

        /// <summary>
        /// Forces the static initialization of OraNetUni.Units.OraNetUni to finish before this
        /// class is used, so its static members such as CharsetNames are ready for SetProperty and
        /// the charset helpers.
        /// </summary>
        static NetStreamChannel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
        }
        /// <summary>
        /// Swaps the two bytes of a 16-bit value: 0x1234 becomes 0x3412.
        /// </summary>
        private static ushort SwapBytes16(ushort Value)
        {
            ushort Result = (ushort)(Value & 0xFFu);

            Value >>= 8;
            Result = (ushort)(((Result << 8) | (Value & 0xFF)));

            return Result;
        }
        /// <summary>
        /// Reverses the low three bytes and places them in the upper three: each pass ORs in the
        /// lowest input byte, shifts the input right and the result left, and the shift after the
        /// third pass moves everything up one more byte. Example 0x11AABBCC becomes 0xCCBBAA00; the
        /// top input byte never reaches the result.
        /// </summary>
        private static ub4 SwapBytes24(ub4 Value)
        {
            ub4 Result = 0;

            int cntr = 3;
            do
            {
                Result |= Value & 0xFFu;
                Value >>= 8;
                Result <<= 8;
                --cntr;
            } while (cntr != 0);

            return Result;
        }
        /// <summary>
        /// Runs only when AuthInfo.ValueThree is nonempty and the server number is at least 9000,
        /// executing an anonymous block over this channel that passes the value to the session
        /// identifier call.
        /// </summary>
        private static void SetClientIdentifier([In] NetStreamChannel Self)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(Self.AuthInfo.ValueThree.Data), "") != 0 && Self.ServerVersionNumber >= 9000)
            {
                NetChannelCompressed cs = new NetChannelCompressed(MemUtils.GetGCHandleTarget(OraCallUni.hOCIEnv) as NativeObject);
                // The value is embedded as a quoted literal with every single quote doubled, so it
                // cannot end the literal early: a'b becomes 'a''b'.
                cs.Sql.Data = Elrevia.Delphi.Units.System.StringToAnsi("begin   DBMS_SESSION.SET_IDENTIFIER('" + Elrevia.Delphi.Units.System.AnsiToString(Self.AuthInfo.ValueThree.Data).Replace("'", "''") + "'); " + "end;");
                cs.StatementType = ECallType.Statement;
                try
                {
                    cs.Connection = Self;
                    // The status goes to OraCallUni.Check with a zero error handle, and finally
                    // frees the statement whatever happens.
                    OraCallUni.Check(cs.ExecuteQuery(IntPtr.Zero, 1u, (ub4)(0)), System.IntPtr.Zero);
                }
                finally
                {
                    cs.Free();
                }
            }
        }
        /// <summary>
        /// For servers at 8100 and above, sets the session time zone to the local offset taken from
        /// GetTimeZoneInformation: the base bias, plus the standard or daylight bias depending on
        /// which period is active. The bias counts minutes to add to local time to reach UTC, so it
        /// is negated to give the offset. If the lookup throws or returns an unknown status, a
        /// fixed fallback text is used instead.
        /// </summary>
        private static void SetSessionTimeZone([In] NetStreamChannel Self)
        {
            if (Self.ServerVersionNumber >= 8100)
            {
                NetChannelCompressed cs;
                int tz, tzH, tzM;

                _TIME_ZONE_INFORMATION tii;
                AnsiString Temp;
                // Fallback offset text, used as is if anything in the try throws.
                Temp.Data = new byte[] { 43, 48, 58, 48, 48 };

                try
                {
                    string tz_str, tzH_str;
                    // The status chooses which extra bias is added; any value other than 0, 1 or 2
                    // throws into the catch and keeps the fallback.
                    uint TimeZoneRes = Elrevia.Vcl.Units.Windows.GetTimeZoneInformation(out tii);
                    switch (TimeZoneRes)
                    {
                        case 0: // Elrevia.Vcl.Units.Windows.TIME_ZONE_ID_UNKNOWN
                            tz = tii.Bias;
                            break;

                        case 1: // Elrevia.Vcl.Units.Windows.TIME_ZONE_ID_STANDARD
                            tz = (tii.Bias + tii.StandardBias);
                            break;

                        case 2: // Elrevia.Vcl.Units.Windows.TIME_ZONE_ID_DAYLIGHT
                            tz = (tii.Bias + tii.DaylightBias);
                            break;

                        default:
                            throw new Exception("Cannot get timezone information");
                    }

                    // Example: bias -90 gives tz 90, minutes 30 and hours 1, so the text is a
                    // prefix byte, 1, a separator byte and 30; bias 300 gives tz -300, minutes 0
                    // padded to two characters and hours -5.
                    tz = -tz;
                    // C# % keeps the sign of tz, so minutes can be negative; Math.Abs below
                    // removes it, e.g. tz -210 gives -30 and then 30.
                    tzM = tz % 60;

                    tz_str = Convert.ToString(Math.Abs(tzM));
                    Temp.Data = Elrevia.Delphi.Units.System.StringToAnsi(tz_str);
                    // A one-character minute text gets a fixed byte in front so minutes always
                    // take two characters.
                    if ((Temp.Data?.Length ?? 0) == 1)
                    {
                        Temp.Data = Elrevia.Delphi.Units.System.AnsiConcat(new byte[] { 48 }, Temp.Data);
                    }

                    // Integer division truncates toward zero, so tz -210 gives hours -3.
                    tzH = tz / 60;
                    tzH_str = Convert.ToString(tzH);
                    Temp.Data = Elrevia.Delphi.Units.System.AnsiConcat(new byte[][] { Elrevia.Delphi.Units.System.StringToAnsi(tzH_str), new byte[] { 58 }, Temp.Data });
                    // A prefix byte is added only for tz >= 0; negative offsets rely on the minus
                    // sign that Convert.ToString already put in the hours.
                    if (tz >= 0)
                    {
                        Temp.Data = Elrevia.Delphi.Units.System.AnsiConcat(new byte[] { 43 }, Temp.Data);
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the offset calculation falls back to the fixed text, so the
                    // statement below always runs.
                    object E = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
                    Elrevia.Delphi.Units.System.CurrentException = E;
                    Temp.Data = new byte[] { 43, 48, 58, 48, 48 };
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }

                cs = new NetChannelCompressed(MemUtils.GetGCHandleTarget(OraCallUni.hOCIEnv) as NativeObject);
                // The offset text is placed in an alter session statement and run as
                // ECallType.Alter over this channel; finally frees the statement.
                cs.Sql.Data = Elrevia.Delphi.Units.System.StringToAnsi("alter session set time_zone = '" + Elrevia.Delphi.Units.System.AnsiToString(Temp.Data) + "'");
                cs.StatementType = ECallType.Alter;
                try
                {
                    cs.Connection = Self;
                    OraCallUni.Check(cs.ExecuteQuery(IntPtr.Zero, 1u, (ub4)(0)), System.IntPtr.Zero);
                }
                finally
                {
                    cs.Free();
                }
            }
        }
        /// <summary>
        /// Sets the static OraCallUni.DirectUnicodeFieldSizeInChars from this server: false for
        /// servers below 9000, otherwise the result of a fixed query held as bytes, true only when
        /// the returned text is exactly CHAR. Because the flag is static, the last connection to
        /// run this decides it for every channel in the process.
        /// </summary>
        private static void ConfigureUnicodeFields([In] NetStreamChannel Self, nint errorHandle)
        {
            NetChannelCompressed cs;
            CallbackBinder par;
            nint temp_len = default;
            AnsiString version;
            nint param_name;
            ushort len = default;

            // Servers below 9000 skip the query entirely.
            if (Self.ServerVersionNumber < 9000)
            {
                OraCallUni.DirectUnicodeFieldSizeInChars = false;
            }
            else
            {
                version.Data = new byte[] { 98, 101, 103, 105, 110, 32, 32, 32, 83, 69, 76,
                    69, 67, 84, 32, 86, 97, 108, 117, 101, 32, 73, 78, 84, 79, 32, 58, 78, 76, 83, 76, 101,
                    110, 103, 116, 104, 83, 101, 109, 97, 110, 116, 105, 99, 115, 32, 32, 32, 32, 32, 70, 82,
                    79, 77, 32, 40, 83, 69, 76, 69, 67, 84, 32, 86, 97, 108, 117, 101, 32, 32, 32, 32, 32, 32,
                    32, 32, 32, 32, 32, 32, 32, 70, 82, 79, 77, 32, 86, 36, 78, 76, 83, 95, 80, 65, 82, 65, 77,
                    69, 84, 69, 82, 83, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 87, 72, 69, 82, 69,
                    32, 80, 65, 82, 65, 77, 69, 84, 69, 82, 61, 39, 78, 76, 83, 95, 76, 69, 78, 71, 84, 72,
                    95, 83, 69, 77, 65, 78, 84, 73, 67, 83, 39, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 117,
                    110, 105, 111, 110, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 83, 69, 76, 69, 67, 84, 32,
                    39, 66, 89, 84, 69, 39, 32, 97, 115, 32, 34, 86, 97, 108, 117, 101, 34, 32, 32, 32, 32, 32,
                    32, 32, 32, 32, 32, 32, 32, 70, 82, 79, 77, 32, 68, 85, 65, 76, 32, 32, 32, 32, 32, 32, 32,
                    32, 32, 32, 32, 32, 87, 72, 69, 82, 69, 32, 110, 111, 116, 32, 101, 120, 105, 115, 116, 115,
                    40, 83, 69, 76, 69, 67, 84, 32, 86, 97, 108, 117, 101, 32, 70, 82, 79, 77, 32, 86, 36, 78,
                    76, 83, 95, 80, 65, 82, 65, 77, 69, 84, 69, 82, 83, 32, 87, 72, 69, 82, 69, 32, 80, 65, 82,
                    65, 77, 69, 84, 69, 82, 61, 39, 78, 76, 83, 95, 76, 69, 78, 71, 84, 72, 95, 83, 69, 77, 65,
                    78, 84, 73, 67, 83, 39, 41, 41, 59, 32, 101, 110, 100, 59 };

                cs = new NetChannelCompressed(MemUtils.GetGCHandleTarget(OraCallUni.hOCIEnv) as NativeObject);

                // A cell for the returned length, freed right after it is read, and a 1000-byte
                // text buffer freed in finally.
                nint pl1 = Marshal.AllocHGlobal(2);
                Marshal.WriteInt16(pl1, (short)len);
                nint param_length = pl1;
                param_name = Marshal.AllocHGlobal(1000);

                try
                {
                    cs.Sql = version;
                    cs.StatementType = ECallType.Statement;
                    // One binder with a fixed one-byte name is added, then position 1 is defined
                    // into the text buffer with the same type code 9 that GetServerVersion uses.
                    par = new CallbackBinder(cs);
                    cs.Columns.Add(par);
                    par.AnsiValue.Data = new byte[] { 49 };
                    OraCallUni.Check(cs.DefineColumn(ref temp_len, errorHandle, 1, param_name, 1000, 9, IntPtr.Zero, param_length, 0, IntPtr.Zero), System.IntPtr.Zero);

                    cs.Connection = Self;
                    // Executes over this channel, so this step also needs a finished login.
                    OraCallUni.Check(cs.ExecuteQuery(errorHandle, 1, 0), System.IntPtr.Zero);
                    IntPtr temp = param_length;
                    len = (ushort)Marshal.ReadInt32(temp);
                    Marshal.FreeHGlobal(temp);
                    version.Data = Elrevia.Delphi.Units.System.StringToAnsi(Marshal.PtrToStringAnsi(param_name, len));

                    // The comparison is exact and case-sensitive, so any other text, including an
                    // empty result, gives false.
                    if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.AnsiToString(version.Data), "CHAR") == 0)
                    {
                        OraCallUni.DirectUnicodeFieldSizeInChars = true;
                    }
                    else
                    {
                        OraCallUni.DirectUnicodeFieldSizeInChars = false;
                    }
                }
                finally
                {
                    // Runs whether or not the query succeeded, releasing the text buffer and the
                    // statement.
                    Marshal.FreeHGlobal(param_name);
                    cs.Free();
                }
            }
        }
    }
}
