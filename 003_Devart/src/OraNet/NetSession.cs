/*
 * Reads the server's replies from the session's packet buffer and turns them into a return code
 * plus an error code and message. The error code and message are written into a NetPacketFooter
 * that the caller passes as a GCHandle pointer. ReadCursorResultDetails parses a fixed sequence of
 * fields, copies the row count, codes and row id into the statement, and reads the message only
 * when the error code is nonzero. ReadOutputResult reads a shorter block and skips the rest of the
 * packet. HandleException maps caught exceptions to codes and messages, and for EInternalError
 * reads the cursor result instead. Byte-swap helpers reorder the row id parts.
 */
using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;
using Devart.Dac.Units;
using Devart.Odac;

namespace OraNet
{
	/// <summary>
	/// The session of the direct protocol (standalone components): the packet stream of one
	/// server connection (Buffer) and the readers of the server's responses, as the UniDac
	/// provider's NetStreamChannel has them. The error handle is a NetPacketFooter (code in
	/// ValueLength, message in ValueData).
	/// </summary>
	[TUnitName("OraNet")]
	internal partial class NetSession
	{
		/// <summary>
		/// Every reader consumes this buffer in sequence, so the number and width of the reads
		/// decide where the next field starts.
		/// </summary>
		internal NetBuffer Buffer;
		/// <summary>
		/// Chooses how error messages are decoded: UTF-8 when IsUtf8Charset accepts the id,
		/// otherwise the system default encoding.
		/// </summary>
		internal ushort ClientCharsetId;

		static NetSession()
		{
			// Runs the OraNet unit's class constructor before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}

        /// <summary>
        /// Consumes 4+2+1+4+2 = 13 bytes. The 32-bit parts go through SwapBytes24 and the 16-bit
        /// parts through SwapBytes16.
        /// </summary>
        protected internal TRowId81 ReadRowId()
        {
            TRowId81 Result;
            Result.ridobjnum = SwapBytes24(Buffer.ReadUInt32());
            Result.ridfilenum = SwapBytes16(Buffer.ReadUInt16());
            Result.filler = Buffer.ReadByteValue();
            Result.ridblocknum = SwapBytes24(Buffer.ReadUInt32());
            Result.ridslotnum = SwapBytes16(Buffer.ReadUInt16());
            return Result;
        }

        /// <summary>
        /// Wraps ReadCursorResultDetails and discards the error code it returns through the ref
        /// argument.
        /// </summary>
        protected internal int ReadCursorResult(nint errorHandle, NetPacketBody statement = null)
        {
            int Result;
            int cursor_id = default;
            Result = ReadCursorResultDetails(errorHandle, ref cursor_id, statement);
            return Result;
        }

        /// <summary>
        /// Returns -1 when the error code is nonzero. Otherwise it returns 1 when flag byte t2 has
        /// bits 0 and 5 both set, and 0 in all other cases. errorCode is filled even when
        /// errorHandle is zero.
        /// </summary>
        protected internal int ReadCursorResultDetails(nint errorHandle, ref int errorCode, NetPacketBody statement = null)
        {
            int Result;
            byte t2;
            NetPacketFooter self;
            byte[] error_message_ptr;

            uint row_count = Buffer.ReadUInt32();
            errorCode = Buffer.ReadUInt16();
            // Read only to move past them; their values are not kept.
            Buffer.ReadUInt16();
            Buffer.ReadUInt16();
            var error_part = Buffer.ReadUInt16();
            // Status is copied only when BatchSize is 0.
            if (statement != null && statement.BatchSize == 0)
            {
                statement.Status = error_part;
            }

            var call_time_incr_part = Buffer.ReadInt16();
            var error_cursor_id = Buffer.ReadByteValue();
            // These reads only advance the buffer; t2 is the one byte kept, because it picks the
            // result later.
            Buffer.ReadSByte();
            Buffer.ReadInt16();
            Buffer.ReadInt16();
            Buffer.ReadByteValue();
            t2 = Buffer.ReadByteValue();

            TRowId81 rowid;
            rowid = ReadRowId();

            // More fields read only to move past them before the optional message.
            Buffer.ReadInt32();
            Buffer.ReadByteValue();
            Buffer.ReadByteValue();
            Buffer.ReadUInt16();
            Buffer.ReadUInt32();

            if (statement != null)
            {
                statement.RowsAffected = row_count;
                statement.ExtendedCode = call_time_incr_part;
                // ErrorCode gets the byte read as error_cursor_id, not the 16-bit errorCode.
                statement.ErrorCode = error_cursor_id;
                statement.RowId = rowid;
            }

            if (errorHandle != IntPtr.Zero)
            {
                // errorHandle must point to a NetPacketFooter. ValueLength takes the error code
                // here, including zero.
                self = MemUtils.GetGCHandleTarget(errorHandle) as NetPacketFooter;
                self.ValueLength = errorCode;
            }
            else
            {
                self = null;
            }

            if (errorCode != 0)
            {
                // The counted message is read whenever the code is nonzero, even with no footer to
                // receive it, so the buffer position is the same either way.
                error_message_ptr = Buffer.ReadCountedBytes();
                if (self != null)
                {
                    // compute Unicode by hand, because CharsetId will be used to determine conversion
                    Encoding encoding;
                    if (OraNetUni.Units.OraNetUni.IsUtf8Charset(ClientCharsetId))
                    {
                        encoding = System.Text.Encoding.UTF8;
                    }
                    else
                    {
                        encoding = System.Text.Encoding.Default;
                    }

                    // Decodes the bytes into a string, then stores it back as ANSI bytes through
                    // StringToAnsi.
                    self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi(encoding.GetString(error_message_ptr));
                }

                Result = -1;
            }
            else if ((t2 & (byte)1) == (byte)1 && (t2 & (byte)32) != 0)
            {
                if (self != null)
                {
                    // Replaces the zero code stored above with this fixed value and clears the
                    // message.
                    self.ValueLength = 24344;
                    self.ValueData.Data = null;
                }

                Result = 1;
            }
            else
            {
                error_message_ptr = null;
                if (self != null)
                {
                    // Clears the message, so no text from an earlier call stays in the footer.
                    self.ValueData.Data = null;
                }

                Result = 0;
            }

            return Result;
        }

        /// <summary>
        /// Reads three 16-bit fields, of which only the first is kept as the error number. It
        /// returns 1 on an error, unlike the -1 from the cursor reader, and 0 otherwise.
        /// </summary>
        protected internal int ReadOutputResult(nint errorHandle, NetPacketBody statement = null)
        {
            int Result;
            int error_number = Buffer.ReadUInt16();
            Buffer.ReadUInt16();
            Buffer.ReadUInt16();
            NetPacketFooter self;
            if (errorHandle != IntPtr.Zero)
            {
                self = MemUtils.GetGCHandleTarget(errorHandle) as NetPacketFooter;
                self.ValueLength = error_number;
            }
            else
            {
                self = null;
            }

            if (error_number != 0)
            {
                Encoding encoding;
                // As in the cursor reader, the message is consumed even when there is no footer.
                var error_message_ptr = Buffer.ReadCountedBytes();
                if (self != null)
                {
                    // compute Unicode by hand, because CharsetId will be used to determine conversion
                    if (OraNetUni.Units.OraNetUni.IsUtf8Charset(ClientCharsetId))
                    {
                        encoding = System.Text.Encoding.UTF8;
                    }
                    else
                    {
                        encoding = System.Text.Encoding.Default;
                    }

                    self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi(encoding.GetString(error_message_ptr));
                }

                Result = 1;
            }
            else
            {
                Result = 0;
            }

            // Jumps to the end of the received data, so anything left in this packet is skipped
            // whatever the path.
            Buffer.ReadPosition = Buffer.ReadEnd;

            return Result;
        }


        /// <summary>
        /// Returns 100 only for EInternalError when the cursor result gives -1 with code 1403.
        /// Every other case returns -1. With no footer, only EInternalError reads from the buffer.
        /// </summary>
        public int HandleException(Exception E, nint errorHandle, NetPacketBody statement = null)
        {
            int Result;
            int cursor_id = default;
            NetPacketFooter self;

            if (errorHandle != IntPtr.Zero)
            {
                self = MemUtils.GetGCHandleTarget(errorHandle) as NetPacketFooter;
                // -1 is the code kept unless a branch below sets its own.
                self.ValueLength = -1;
                if (E is NetException)
                {
                    self.ValueLength = (E as NetException).Code;
                    self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi(E.Message);
                }
                else if (E is SocketException)
                {
                    // GetSocketErrorCode gets the code from the exception's message text. Codes 0,
                    // 10049, 10054, 10060 and 111 get their own messages, and only 10054 changes
                    // ValueLength.
                    int LastError = OraNetUni.Units.OraNetUni.GetSocketErrorCode(E.Message);
                    switch (LastError)
                    {
                        case 0:
                            // No code was found, so the original message is wrapped.
                            self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi("NET: Network error (" + Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(E.Message)) + ")");
                            break;

                        case 10049:
                            self.ValueData.Data = new byte[] { 78, 69, 84, 58, 32, 73, 110, 118, 97, 108, 105, 100, 32, 104, 111, 115, 116 };
                            break;

                        case 10054:
                            self.ValueLength = 3113;
                            self.ValueData.Data = new byte[] { 79, 82, 65, 45, 48, 51, 49, 49, 51, 58, 32, 101, 110, 100, 45, 111, 102, 45, 102, 105, 108, 101, 32, 111, 110, 32, 99, 111, 109, 109, 117, 110, 105, 99, 97, 116, 105, 111, 110, 32, 99, 104, 97, 110, 110, 101, 108 };
                            break;

                        case 10060:
                            self.ValueData.Data = new byte[] { 78, 69, 84, 58, 32, 67, 111, 110, 110, 101, 99, 116, 105, 111, 110, 32, 116, 105, 109, 101, 100, 32, 111, 117, 116 };
                            break;

                        case 111:
                            self.ValueData.Data = new byte[] { 78, 69, 84, 58, 32, 83, 101, 114, 118, 105, 99, 101, 32, 117, 110, 97, 118, 97, 105, 108, 97, 98, 108, 101 };
                            break;

                        default:
                            // Other codes are shown with 10000 subtracted: 10061 gives "NET:
                            // Network error (61)", while 5 gives "(-9995)".
                            var tLastError = LastError - 10000;
                            string VIntsStr = Convert.ToString(tLastError);
                            self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                                "NET: Network error (" + Elrevia.Delphi.Units.System.AnsiToString(
                                    Elrevia.Delphi.Units.System.StringToAnsi(VIntsStr)) + ")");
                            break;
                    }

                    var port = Buffer.Port;
                    string portStr = Convert.ToString(port);
                    // Every socket message then gets a carriage return (byte 13) and "<Host =
                    // host:port> " from the buffer's connection added to it.
                    self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                        Elrevia.Delphi.Units.System.AnsiToString(
                            Elrevia.Delphi.Units.System.AnsiConcat(
                                self.ValueData.Data, new byte[] { 13 })) +
                            "<Host = " + Elrevia.Delphi.Units.System.AnsiToString(Buffer.Host.Data) + ":" +
                            Elrevia.Delphi.Units.System.AnsiToString(
                                Elrevia.Delphi.Units.System.StringToAnsi(portStr)) + "> ");
                }
                else if (E is NetProtocolException)
                {
                    int code = (E as NetProtocolException).Code;
                    // Code 0 gets a fixed code and message. Any other code keeps -1 and prefixes
                    // the exception message with "NET: ".
                    if (code == 0)
                    {
                        self.ValueLength = 12571;
                        self.ValueData.Data = new byte[] { 79, 82, 65, 45, 49, 50, 53, 55, 49, 58, 32, 84, 78, 83, 58, 112, 97, 99, 107, 101, 116, 32, 119, 114, 105, 116, 101, 114, 32, 102, 97, 105, 108, 117, 114, 101 };
                    }
                    else
                    {
                        self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                            "NET: " + Elrevia.Delphi.Units.System.AnsiToString(
                                Elrevia.Delphi.Units.System.StringToAnsi(E.Message)));
                    }
                }
                else if (E is EInternalError)
                {
                    // cursor_id receives the server's error code. ValueLength is overwritten with
                    // that code, and any result other than -1 with 1403 still ends as -1 below.
                    Result = ReadCursorResultDetails(errorHandle, ref cursor_id, statement);
                    if (Result == -1 && cursor_id == 1403)
                    {
                        Result = 100;
                        return Result;
                    }
                }
                else
                {
                    // Any other exception keeps code -1 with "NET: " before its message.
                    self.ValueData.Data = Elrevia.Delphi.Units.System.StringToAnsi(
                        "NET: " + Elrevia.Delphi.Units.System.AnsiToString(
                            Elrevia.Delphi.Units.System.StringToAnsi(E.Message)));
                }
            }
            else
            {
                if (E is EInternalError)
                {
                    // Without a footer the response is still read, so the buffer is consumed the
                    // same way as with one.
                    Result = ReadCursorResultDetails(errorHandle, ref cursor_id, statement);
                    if (Result == -1 && cursor_id == 1403)
                    {
                        Result = 100;
                        return Result;
                    }
                }
            }

            Result = -1;
            return Result;
        }


        /// <summary>
        /// Swaps the two bytes: 0xAABB becomes 0xBBAA.
        /// </summary>
        private static ushort SwapBytes16(ushort Value)
        {
            ushort Result = (ushort)(Value & 0xFFu);

            Value >>= 8;
            Result = (ushort)(((Result << 8) | (Value & 0xFF)));

            return Result;
        }
        /// <summary>
        /// Reverses the low three bytes and shifts the result up one byte; the top byte of Value is
        /// dropped. Traced: 0x11AABBCC gives 0xCC, then 0xCCBB, then 0xCCBBAA, each shifted by 8,
        /// ending at 0xCCBBAA00.
        /// </summary>
        private static uint SwapBytes24(uint Value)
        {
            uint Result = 0;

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
	}
}
