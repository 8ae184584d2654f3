/*
 * Builds one request message, writes it over a NetBuffer channel and reads the reply back into the
 * same object. The constructor sets the command id and an optional buffer range, and the property
 * setters fill in optional values before Send is called. Send writes a header of presence flags
 * and then the bodies of only the parts that are present. Receive loops over tagged reply items
 * and fills Buffer, Payload and the response fields in place. It hands off to the session when tag
 * 4 arrives. SendResponse and SetResponse handle a separate response block that is marked with tag
 * 14.
 */
using System;
using System.ComponentModel;
using OraNet.Units;

namespace OraNet
{
	internal class NetStreamRequest
	{
		internal NetBuffer Channel;

		internal NetSession Session;

		internal bool ExtendedFlag;

		internal bool PendingFlag;

		internal short CharSetCode;

		internal int PayloadLength;

		internal byte[] Payload;

		internal int PendingRows;

		internal short ExtraCode;

		internal int AltCounter;

		internal int CommandId;

		internal byte[] Buffer;

		internal int BufferCount;

		internal int BufferOffset;

		internal int BasePosition;

		internal byte[] ResponseData;

		internal int ResponseOffset;

		internal int ResponseLength;

		/// <summary>
		/// Lets the session read the cursor result for this handle, passing no extra argument.
		/// </summary>
		internal int Run(nint handle)
		{
			return Session.ReadCursorResult(handle, null);
		}

		public NetStreamRequest(NetBuffer Net, NetSession session, int commandId, byte[] buffer, int offset, int count)
		{
			Channel = Net;
			Session = session;
			CommandId = commandId;
			Buffer = buffer;
			BufferOffset = offset;
			BufferCount = count;
			Payload = null;
			PayloadLength = 0;
			BasePosition = 0;
			PendingRows = 0;
			PendingFlag = false;
			ExtendedFlag = false;
			CharSetCode = 0;
			AltCounter = 0;
			ExtraCode = 0;
		}

		public void SendResponse()
		{
			// Tag 14 marks a response block, and Receive recognises the same tag when reading one
			// back.
			Channel.WriteByte(14);
			Channel.WriteDataChunks(ResponseData, ResponseOffset, ResponseLength);
		}

		public void Send()
		{
			Channel.WriteByte(3);
			Channel.WriteByte(96);
			Channel.WriteByte(0);
			bool flag = false;
			NetBuffer channel = Channel;
			if (Buffer != null)
			{
				// The presence flag is true only for a non-empty range, but the count is still
				// written; without a buffer, a false flag and one zero byte take their place.
				channel.WriteBool(BufferCount > 0);
				Channel.WriteInt32(BufferCount);
			}
			else
			{
				channel.WriteBool(false);
				Channel.WriteByte(0);
			}
			if (Payload != null)
			{
				NetBuffer payloadChannel = Channel;
				byte[] payload = Payload;
				// The payload's actual length replaces any value set through DataLength.
				payloadChannel.WriteBool(((payload != null) ? payload.Length : 0) > 0);
				PayloadLength = ((Payload != null) ? Payload.Length : 0);
			}
			else
			{
				Channel.WriteBool(false);
			}
			// When Payload is null, whatever DataLength set is still sent here.
			Channel.WriteInt32(PayloadLength);
			if (flag)
			{
				Channel.WriteInt32(0);
				Channel.WriteInt32(0);
			}
			else
			{
				// Because flag stays false here, the position and the pending row count are
				// written inside the header.
				Channel.WriteUInt32((uint)BasePosition);
				Channel.WriteInt32(PendingRows);
			}
			// Only the presence of a character set is flagged here; its value follows after the
			// bodies.
			Channel.WriteBool(CharSetCode != 0);
			if (!flag)
			{
				Channel.WriteBool(PendingFlag);
			}
			else
			{
				Channel.WriteBool(false);
			}
			Channel.WriteBool(ExtendedFlag);
			Channel.WriteInt32(CommandId);
			Channel.WriteBool(false);
			Channel.WriteByte(0);
			if (flag)
			{
				Channel.WriteUInt32((uint)BasePosition);
				Channel.WriteInt32(PendingRows);
				Channel.WriteBool(PendingFlag);
			}
			// Bodies follow in the same order as their flags: buffer range, payload, character
			// set, and then the counter when pending.
			if (Buffer != null)
			{
				Channel.WriteBuffered(Buffer, BufferOffset, BufferCount);
			}
			if (Payload != null)
			{
				Channel.WriteRawBytes(Payload);
			}
			if (CharSetCode != 0)
			{
				Channel.WriteInt32(CharSetCode);
			}
			if (PendingFlag && !flag)
			{
				Channel.WriteUInt32((uint)AltCounter);
			}
			if (PendingFlag & flag)
			{
				Channel.WriteUInt32((uint)AltCounter);
			}
		}

		/// <summary>
		/// Returns 0 when tag 9 ends the loop, returns Run's result on tag 4, and aborts on an
		/// unknown tag; any exception goes to the session, whose value is returned.
		/// </summary>
		public int Receive(nint handle)
		{
			int result = 0;
			try
			{
				bool flag = false;
				while (!flag)
				{
					byte b = (byte)Channel.ReadSByte();
					switch (b)
					{
					case 8:
					{
						// Tag 8 returns data only for the parts this request sent, read in Send's
						// order into the existing arrays.
						if (Buffer != null)
						{
							Channel.ReadBytes(ref Buffer, BufferOffset, BufferCount);
						}
						if (Payload != null)
						{
							NetBuffer channel = Channel;
							ref byte[] payload = ref Payload;
							int start = 0;
							byte[] current = Payload;
							channel.ReadBytes(ref payload, start, (current != null) ? current.Length : 0);
						}
						if (CharSetCode != 0)
						{
							// A non-zero value set before sending is replaced by the value that is
							// read back.
							CharSetCode = Channel.ReadInt16();
						}
						if (PendingFlag)
						{
							AltCounter = Channel.ReadCompressedInt32();
						}
						if (!ExtendedFlag)
						{
							break;
						}
						ExtraCode = Channel.ReadInt16();
						break;
					}
					case 4:
						// Hands the rest of the reply to the session and returns Run's result.
						result = Run(handle);
						return result;
					default:
						if (b == 9)
						{
							flag = true;
						}
						else if (b == 14)
						{
							// With a supplied array, data lands at ResponseOffset and
							// ResponseLength becomes the count read; otherwise a new array is read
							// and its length is used, or 0 when none comes.
							if (ResponseData != null)
							{
								ResponseLength = Channel.ReadBytesInto(ResponseData, ResponseOffset, ResponseLength);
							}
							else
							{
								ResponseData = Channel.ReadVariableBytes();
								if (ResponseData != null)
								{
									ResponseLength = ((ResponseData != null) ? ResponseData.Length : 0);
								}
								else
								{
									ResponseLength = 0;
								}
								ResponseOffset = 0;
							}
						}
						else
						{
							Units.OraNet.Abort(1);
						}
						break;
					}
				}
				return result;
			}
			catch (Exception exception)
			{
				return Session.HandleException(exception, handle, null);
			}
		}

		/// <summary>
		/// Sets the block that SendResponse writes, or the target that a tag-14 reply is read into.
		/// </summary>
		public void SetResponse(byte[] data, int offset, int length)
		{
			ResponseData = data;
			ResponseOffset = offset;
			ResponseLength = length;
		}

		/// <summary>
		/// These write-only settings shape what Send writes and what Receive expects back.
		/// </summary>
		[Browsable(false)]
		public short CharSet
		{
			set
			{
				CharSetCode = value;
			}
		}

		[Browsable(false)]
		public int DataLength
		{
			set
			{
				PayloadLength = value;
			}
		}

		[Browsable(false)]
		public int RowCount
		{
			set
			{
				PendingRows = value;
			}
		}

		[Browsable(false)]
		public int AltValue
		{
			get
			{
				return AltCounter;
			}
			set
			{
				AltCounter = value;
			}
		}

		[Browsable(false)]
		public bool Pending
		{
			set
			{
				PendingFlag = value;
			}
		}

		[Browsable(false)]
		public bool Extended
		{
			set
			{
				ExtendedFlag = value;
			}
		}

		[Browsable(false)]
		public int Position
		{
			set
			{
				BasePosition = value;
			}
		}

		/// <summary>
		/// After a tag-14 read, this holds the count received rather than the array length.
		/// </summary>
		[Browsable(false)]
		public int ResponseCount => ResponseLength;

		[Browsable(false)]
		public byte[] ResponseBuffer => ResponseData;
	}
}
