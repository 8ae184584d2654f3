/*
 * Builds one request message, writes its header and body to a connection handle, and reads reply
 * records back. A caller creates a NetMessage with a request code and payload range, sets optional
 * fields through the write-only properties, calls Send, and then calls Receive. Send uses null
 * checks and nonzero values to decide which optional parts follow the header. When a code 8 reply
 * arrives, Receive reads back the same optional parts, so those fields must not change between the
 * two calls. NetBufferedReceiver only passes its parent to the buffered channel base.
 */
namespace OraNetUni
{
internal partial class NetMessage {
	internal OraNetUni.NetConnectionHandle Transport;
	internal OraNetUni.NetStreamChannel Session;
	internal bool IsBatch;
	internal bool HasLobData;
	internal short CharSetId;
	internal int ValueLength;
	internal byte[] ValueBytes;
	internal int ResultSize;
	internal short ExtraFlags;
	internal int PrefetchRows;
	internal int RequestCode;
	internal byte[] Payload;
	internal int PayloadLength;
	internal int PayloadOffset;
	internal int Position;
	internal byte[] ResponseData;
	internal int ResponseOffset;
	internal int ResponseSize;
	
	/// <summary>
	/// Hands the rest of the reply to the session with a null last argument and returns the
	/// session's result unchanged.
	/// </summary>
	internal int Execute(nint env) {
		int result = Session.ReadResponse(env, null);
		return result;
	}
	
	/// <summary>
	/// Only the request code and payload range come from the caller. Every optional field starts
	/// null or zero, so Send writes no value bytes, charset or prefetch count until the setters are
	/// used. The payload range is not checked against the array here.
	/// </summary>
	public NetMessage(OraNetUni.NetConnectionHandle Net, OraNetUni.NetStreamChannel channel, int requestCode, byte[] payload, int payloadOffset, int payloadLength) {
		Transport = Net;
		Session = channel;
		RequestCode = requestCode;
		Payload = payload;
		PayloadOffset = payloadOffset;
		PayloadLength = payloadLength;
		ValueBytes = null;
		ValueLength = 0;
		Position = 0;
		ResultSize = 0;
		HasLobData = false;
		IsBatch = false;
		CharSetId = 0;
		PrefetchRows = 0;
		ExtraFlags = 0;
	}
	
	/// <summary>
	/// Writes marker byte 14 and then the chunked range, the same record code that Receive reads
	/// into ResponseData.
	/// </summary>
	public void WriteResponse() {
		Transport.WriteByteValue(14);
		Transport.WriteChunkedRange(ResponseData, ResponseOffset, ResponseSize);
	}
	
	public void Send() {
		Transport.WriteByteValue(3);
		Transport.WriteByteValue(96);
		Transport.WriteByteValue(0);
bool extended = false;
		// A null payload writes false plus a zero byte. An empty non-null array writes false
		// followed by a compressed length of 0.
		if (Payload != null) {
			Transport.WriteBool((PayloadLength > 0));
			Transport.WriteCompressedInt(PayloadLength);
		} else {
			Transport.WriteBool(false);
			Transport.WriteByteValue(0);
		}
		// Send replaces ValueLength with the array length, so a value set through ValueLength2 is
		// written only while ValueBytes is null.
		if (ValueBytes != null) {
			Transport.WriteBool(((ValueBytes != null ? ValueBytes.Length : 0) > 0));
			ValueLength = ValueBytes != null ? ValueBytes.Length : 0;
		} else {
			Transport.WriteBool(false);
		}
		Transport.WriteCompressedInt(ValueLength);
		if (extended) {
			Transport.WriteCompressedInt(0);
			Transport.WriteCompressedInt(0);
		} else {
			Transport.WriteCompressedUInt((uint) Position);
			Transport.WriteCompressedInt(ResultSize);
		}
		// Only a flag goes into the header. The charset number itself follows the body.
		Transport.WriteBool((CharSetId != 0));
		if ((! extended)) {
			Transport.WriteBool(HasLobData);
		} else {
			Transport.WriteBool(false);
		}
		Transport.WriteBool(IsBatch);
		Transport.WriteCompressedInt(RequestCode);
		Transport.WriteBool(false);
		Transport.WriteByteValue(0);
		if (extended) {
			Transport.WriteCompressedUInt((uint) Position);
			Transport.WriteCompressedInt(ResultSize);
			Transport.WriteBool(HasLobData);
		}
		// The body parts go out in the order payload, value bytes, charset, prefetch count.
		// Receive reads them back in that order for code 8.
		if (Payload != null) {
			Transport.WriteBytes(Payload, PayloadOffset, PayloadLength);
		}
		if (ValueBytes != null) {
			Transport.WriteRaw(ValueBytes);
		}
		if (CharSetId != 0) {
			Transport.WriteCompressedInt(CharSetId);
		}
		if ((HasLobData && (! extended))) {
			Transport.WriteCompressedUInt((uint) PrefetchRows);
		}
		if ((HasLobData & extended)) {
			Transport.WriteCompressedUInt((uint) PrefetchRows);
		}
	}
	
	public int Receive(nint env) {
byte code;
bool done;
int result = 0;
		try {
			done = false;
			while ((! done)) {
// Each reply record starts with one code byte. Any other code raises error 1, which the catch
// below hands to the session.
code = (byte) Transport.ReadSByte();
				switch(code) {
					case 8:
						// Reads into the existing arrays in place, so the send buffers are
						// overwritten by the reply. CharSetId, PrefetchRows and ExtraFlags are
						// read only when their flag or value was set before sending.
						if (Payload != null) {
							Transport.ReadBytes(ref Payload, PayloadOffset, PayloadLength);
						}
						if (ValueBytes != null) {
Transport.ReadBytes(ref ValueBytes, 0, ValueBytes != null ? ValueBytes.Length : 0);
						}
						if (CharSetId != 0) {
							CharSetId = Transport.ReadInt16();
						}
						if (HasLobData) {
							PrefetchRows = Transport.ReadCompressedInt();
						}
						if (IsBatch) {
							ExtraFlags = Transport.ReadInt16();
						}
						break;
					case 4:
						// The session reads the rest of the reply, and this method returns its
						// result right away without reading further codes.
						result = Execute(env);
						return result;
					case 9:
						done = true;
						break;
					case 14:
						// With a caller-supplied buffer, the chunks are read at ResponseOffset
						// using ResponseSize as the limit, and ResponseSize becomes the returned
						// count. Without one, a new array is read and the offset resets to 0. A
						// null result gives size 0.
						if (ResponseData != null) {
							ResponseSize = Transport.ReadChunkedInto(ResponseData, ResponseOffset, ResponseSize);
						} else {
							ResponseData = Transport.ReadChunkedBytes();
							if (ResponseData == null) {
								ResponseSize = 0;
							} else {
								ResponseSize = ResponseData != null ? ResponseData.Length : 0;
							}
							ResponseOffset = 0;
						}
						break;
					default:
						OraNetUni.Units.OraNetUni.RaiseError(1);
						break;
				}
			}
		} catch (System.Exception e) {
			// Any exception, including error 1 for an unknown code, ends the loop, and the
			// session's handler supplies the returned result.
			result = Session.HandleError(e, env, null);
		}
		return result;
	}
	
	/// <summary>
	/// Call before Receive so code 14 records land in this buffer. The length acts as the read
	/// limit and is then replaced by the count actually read.
	/// </summary>
	public void SetResponseBuffer(byte[] buffer, int offset, int length) {
		this.ResponseData = buffer;
		this.ResponseOffset = offset;
		this.ResponseSize = length;
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public short CharSet {
		set {
			CharSetId = value;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public int ValueLength2 {
		set {
			ValueLength = value;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public int ResultSize2 {
		set {
			ResultSize = value;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public int PrefetchRows2 {
		get {
			return PrefetchRows;
		}
		set {
			PrefetchRows = value;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public bool HasLobData2 {
		set {
			HasLobData = value;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public bool IsBatch2 {
		set {
			IsBatch = value;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public int Position2 {
		set {
			Position = value;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public int ResponseLength {
		get {
			return ResponseSize;
		}
	}
	
	[System.ComponentModel.BrowsableAttribute(false)]
	public byte[] ResponseBytes {
		get {
			return ResponseData;
		}
	}
	
	public void Free() {
		// This and the members below forward this instance or Self unchanged to a shared object
		// helper.
		Elrevia.Delphi.TObjectHelper.Free(this);
	}
	
	[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
	public Elrevia.Delphi.ClassReference ClassType() {
		return Elrevia.Delphi.TObjectHelper.ClassType(this);
	}
	
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static string ClassName(OraNetUni.NetMessage.NetPacketSenderFactory Self) {
		return Elrevia.Delphi.TObjectHelper.ClassName(Self);
	}
	
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static bool ClassNameIs(OraNetUni.NetMessage.NetPacketSenderFactory Self, [System.Runtime.InteropServices.In] string Name) {
		return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
	}
	
	[Elrevia.Delphi.TMethodAttribute(4)]
	[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
	public static Elrevia.Delphi.ClassReference ClassParent(OraNetUni.NetMessage.NetPacketSenderFactory Self) {
		return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
	}
	
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static System.Type ClassInfo(OraNetUni.NetMessage.NetPacketSenderFactory Self) {
		return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
	}
	
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static bool InheritsFrom(OraNetUni.NetMessage.NetPacketSenderFactory Self, Elrevia.Delphi.ClassReference AClass) {
		return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
	}
	
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static System.Reflection.MemberInfo MethodAddress(OraNetUni.NetMessage.NetPacketSenderFactory Self, [System.Runtime.InteropServices.In] string AName) {
		return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
	}
	
	[Elrevia.Delphi.TMethodAttribute(4)]
	public static string MethodName(OraNetUni.NetMessage.NetPacketSenderFactory Self, System.Reflection.MemberInfo ACode) {
		return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}
	
	public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
		return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
	}
	
	public void Dispatch(ref object Message) {
		Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
	}
	
	/// <summary>
	/// Runs the unit's class constructor first, so its static state exists before any message is
	/// built.
	/// </summary>
	static NetMessage() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
	}
	/// <summary>
	/// A class reference whose single Instance, created in its static constructor, carries
	/// NetMessage's type handle. That static constructor also forces NetMessage's static
	/// constructor to run.
	/// </summary>
	[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
	public class NetPacketSenderFactory : Elrevia.Delphi.ClassReference
	{
		public static NetPacketSenderFactory Instance;
		public NetPacketSenderFactory()
		{
			FInstanceTypeHandle = typeof(NetMessage).TypeHandle;
		}
		static NetPacketSenderFactory()
		{
			Instance = new NetPacketSenderFactory();
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetMessage).TypeHandle);
		}
	}
}
}
namespace OraNetUni
{
internal class NetBufferedReceiver : OraNetUni.NetChannelBuffered {
	/// <summary>
	/// Like NetMessage, this ensures the unit's static constructor has run before the class is
	/// used.
	/// </summary>
	static NetBufferedReceiver() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
	}
	
	public NetBufferedReceiver(OraNetUni.NativeObject Parent) : base(Parent) {
	}
}
}
