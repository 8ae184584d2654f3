/*
 * Buffers traffic to and from a TCRVio connection. Outgoing bytes collect in FWriteBuffer until
 * FlushSend sends them in one write, and multi-byte numbers are written high byte first. Incoming
 * bytes arrive in chunks of up to 65536 bytes in FReadBuffer, and every Read method refills it on
 * demand, so a value may span refills. EnterSizeBlock and LeaveSizeBlock must be called in nested
 * pairs: they reserve a 4-byte length and patch it later through a shared offset stack.
 * TPgSQLStatement holds per-statement state such as fetch settings and parameter and field
 * descriptions.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.PgDac.Units;

namespace Devart.PgDac {
	[TUnitName("Devart.PgDac.PgSQLNetUni")]
	public partial class TPgSQLNet: IDisposable {
		/// <summary>
		/// Owned connection: replacing it through SetVio or Vio closes and frees the previous one.
		/// </summary>
		internal TCRVio FVio;

		/// <summary>
		/// Its length is fixed at 65536, but only the first FReadBufLen bytes hold data from the
		/// last read.
		/// </summary>
		internal MemoryStream FReadBuffer;

		internal MemoryStream FWriteBuffer;

		/// <summary>
		/// Number of valid bytes from the last VioRead; zero before the first read, which makes
		/// CheckReadBuffer fill the buffer.
		/// </summary>
		internal int FReadBufLen;

		/// <summary>
		/// Write-buffer positions of the pending length placeholders for nested size blocks; it
		/// grows 25 slots at a time.
		/// </summary>
		internal int[] FOffsetStack;

		/// <summary>
		/// Incremented before storing, so slot 0 is never used: the first push resizes the null
		/// array to 25 and writes index 1.
		/// </summary>
		internal int FOffsetStackPos;

		public TPgSQLNet() {
			FReadBuffer = new MemoryStream(65536);
			// Setting the length lets GetBuffer expose the full 65536 bytes and lets Read and
			// Position work inside that range.
			FReadBuffer.SetLength(65536);
			FWriteBuffer = new MemoryStream(8192);
		}

		internal void SetVio([In] TCRVio Value) {
			if (FVio != null) {
				FVio.Close();
				FVio.Free();
			}
			FVio = Value;
		}

		internal void PushOffset([In] int Offset) {
			FOffsetStackPos++;
			if (FOffsetStackPos >= (FOffsetStack == null ? 0 : FOffsetStack.Length)) {
				Array.Resize(ref FOffsetStack, (FOffsetStack == null ? 0 : FOffsetStack.Length) + 25);
			}
			FOffsetStack[FOffsetStackPos] = Offset;
		}

		/// <summary>
		/// Returns the most recent pushed offset (LIFO), so each LeaveSizeBlock patches its own
		/// EnterSizeBlock.
		/// </summary>
		internal void PopOffset(ref int Offset) {
			Offset = FOffsetStack[FOffsetStackPos];
			FOffsetStackPos--;
		}

		/// <summary>
		/// Overwrites the buffer from index 0, so any unread bytes are lost; callers refill only
		/// once everything has been consumed.
		/// </summary>
		internal void UpdateReadBuffer() {
			FReadBuffer.Position = 0;
			byte[] ABuffer = FReadBuffer.GetBuffer();
			FReadBufLen = VioRead(ref ABuffer, 0, 65536);
		}

		internal void CheckReadBuffer() {
			if (FReadBufLen == 0 || FReadBuffer.Position >= FReadBufLen)
				UpdateReadBuffer();
		}

		/// <summary>
		/// Collects bytes up to a zero byte or Count bytes, whichever comes first (Count &lt; 0
		/// means no limit), joining chunks across buffer refills. It returns null when no bytes
		/// were collected. With Count &lt; 0 the terminator is consumed; otherwise the position
		/// stays on the stopping byte.
		/// </summary>
		internal MemoryStream ReadStringToStream(int Count) {
			PgReadState State = default(PgReadState);
			State.Count = Count;
			int i = 0;
			State.Result = null;
			CheckReadBuffer();
			State.Position = (int)FReadBuffer.Position;
			State.Index = State.Position;
			State.Buf = FReadBuffer.GetBuffer();
			// Example: with buffered "ab\0" and Count -1, Index moves from 0 to 2, two bytes are
			// appended, and Position becomes 3, past the terminator.
			while ((State.Count < 0 || i < State.Count) && State.Buf[State.Index] != 0) {
				State.Index++;
				i++;
				// Refills only when more bytes are still wanted; if the limit is reached at the
				// buffer's end, the next read's CheckReadBuffer refills instead.
				if (State.Index >= FReadBufLen && (State.Count < 0 || i < State.Count)) {
					AppendToResult(ref State);
					UpdateReadBuffer();
					State.Position = 0;
					State.Index = 0;
				}
			}
			if (State.Index > State.Position)
				AppendToResult(ref State);
			if (State.Count < 0)
				FReadBuffer.Position = State.Index + 1;
			else
				FReadBuffer.Position = State.Index;
			return State.Result;
		}

		/// <summary>
		/// A zero-byte read is treated as a failure and raised as EPgError with the connection's
		/// LastError.
		/// </summary>
		internal int VioRead(ref byte[] Buffer, int Offset, int Count) {
			int Result = FVio.ReadNoWait(ref Buffer, Offset, Count);
			if (Result == 0)
				throw new EPgError(TPgSeverity.sError, FVio.LastError);
			return Result;
		}

		/// <summary>
		/// A partial write is an error; the caller cannot resume a short write.
		/// </summary>
		internal void VioWrite([In] byte[] Buffer, int Offset, int Count) {
			int AWritten = FVio.Write(Buffer, Offset, Count);
			if (AWritten != Count)
				throw new EPgError(TPgSeverity.sError, FVio.LastError);
		}

		public virtual void Dispose() {
			if (!Disposed_) {
				SetVio(null);
				TObjectHelper.Free(FReadBuffer);
				TObjectHelper.Free(FWriteBuffer);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns false and sends nothing when the buffer is empty. The buffer is reset only after
		/// VioWrite succeeds, so if it throws the data stays buffered.
		/// </summary>
		public bool FlushSend() {
			bool Result = false;
			if (FWriteBuffer.Length > 0) {
				VioWrite(FWriteBuffer.GetBuffer(), 0, (int)FWriteBuffer.Length);
				FWriteBuffer.SetLength(0);
				FWriteBuffer.Position = 0;
				Result = true;
			}
			return Result;
		}

		public void WriteBytes([In] byte[] Buffer, int Offset, int Count) {
			FWriteBuffer.Write(Buffer, Offset, Count);
		}

		public void WriteBytes(IntPtr Buffer, int Offset, int Count) {
			byte[] bytes = new byte[Count < 0 ? 0 : Count];
			Marshal.Copy(new IntPtr(Buffer.ToInt64() + Offset), bytes, 0, Count);
			FWriteBuffer.Write(bytes, 0, Count);
		}

		public void WriteByte(byte Value) {
			FWriteBuffer.WriteByte(Value);
		}

		/// <summary>
		/// High byte first: 0x1234 is written as 0x12 then 0x34.
		/// </summary>
		public void WriteWord(System.UInt16 Value) {
			WriteByte((byte)(Value >> 8));
			WriteByte((byte)(Value));
		}

		public void WriteInt16(System.Int16 Value) {
			WriteByte((byte)(Value >> 8));
			WriteByte((byte)(Value));
		}

		public void WriteInt32(System.Int32 Value) {
			WriteByte((byte)(Value >> 24));
			WriteByte((byte)(Value >> 16));
			WriteByte((byte)(Value >> 8));
			WriteByte((byte)(Value));
		}

		/// <summary>
		/// Overwrites four bytes at an earlier Offset and then restores the append position;
		/// LeaveSizeBlock uses this to fill in a length.
		/// </summary>
		public void WriteInt32(System.Int32 Value, int Offset) {
			int i = (int)FWriteBuffer.Position;
			try {
				FWriteBuffer.Position = Offset;
				WriteInt32(Value);
			}
			finally {
				FWriteBuffer.Position = i;
			}
		}

		/// <summary>
		/// BitConverter gives host byte order; reversing it yields high-byte-first output on
		/// little-endian hosts.
		/// </summary>
		public void WriteInt64(System.Int64 Value) {
			int i = 0;
			byte[] bytes = BitConverter.GetBytes(Value);
			do {
				WriteByte(bytes[7 - i]);
				i++;
			} while (!(i == 8));
		}

		public void WriteDouble(double Value) {
			int i = 0;
			byte[] bytes = BitConverter.GetBytes(Value);
			do {
				WriteByte(bytes[7 - i]);
				i++;
			} while (!(i == 8));
		}

		/// <summary>
		/// Reinterprets the float's bits as an int so that WriteInt32 emits them high byte first.
		/// </summary>
		public void WriteSingle(float Value) {
			byte[] bytes = BitConverter.GetBytes(Value);
			int i = BitConverter.ToInt32(bytes, 0);
			WriteInt32(i);
		}

		public void WriteChar(AnsiChar Value) {
			WriteByte((byte)Value);
		}

		/// <summary>
		/// A null or empty value writes only the zero terminator.
		/// </summary>
		public void WriteString([In] AnsiString Value) {
			if ((Value.Data == null ? 0 : Value.Data.Length) > 0)
				WriteBytes(Value.Data, 0, Value.Data == null ? 0 : Value.Data.Length);
			WriteByte(0);
		}

		/// <summary>
		/// Writes up to Len bytes plus a terminator, then pads with zeros. Example: "abc" with Len
		/// 6 gives "abc\0" followed by 6-3-1 = 2 zero bytes, six bytes in all.
		/// </summary>
		public void WriteString([In] AnsiString Value, int Len) {
			AnsiString Part = default(AnsiString);
			int n = Value.Data == null ? 0 : Math.Min(Len, Value.Data.Length);
			Part.Data = null;
			if (n > 0) {
				Part.Data = new byte[n];
				Array.Copy(Value.Data, Part.Data, n);
			}
			WriteString(Part);
			int i = Len - (Value.Data == null ? 0 : Value.Data.Length) - 1;
			if (i > 0) {
				byte[] b = new byte[0];
				Array.Resize(ref b, i);
				WriteBytes(b, 0, i);
			}
		}

		/// <summary>
		/// Loops across refills, each pass copying only what the buffer still holds.
		/// </summary>
		public void ReadBytes(ref byte[] Buffer, int Offset, int Count) {
			int i = 0;
			if (i < Count) {
				do {
					CheckReadBuffer();
					int Len = (int)Math.Min(Count - i, FReadBufLen - FReadBuffer.Position);
					FReadBuffer.Read(Buffer, Offset + i, Len);
					i += Len;
				} while (!(i >= Count));
			}
		}

		/// <summary>
		/// Reads into a temporary managed array, then copies Count bytes to Buffer + Offset.
		/// </summary>
		public void ReadBytes(IntPtr Buffer, int Offset, int Count) {
			byte[] bytes = null;
			Array.Resize(ref bytes, Count < 0 ? 0 : Count);
			ReadBytes(ref bytes, 0, Count);
			Marshal.Copy(bytes, 0, new IntPtr(Buffer.ToInt64() + Offset), Count);
		}

		public byte ReadByte() {
			CheckReadBuffer();
			byte Result = (byte)FReadBuffer.ReadByte();
			return Result;
		}

		public System.UInt16 ReadWord() {
			// C# evaluates operands left to right, so the first byte read becomes the high byte.
			System.UInt16 Result = (System.UInt16)((ReadByte() << 8) | ReadByte());
			return Result;
		}

		public System.Int16 ReadInt16() {
			System.Int16 Result = (System.Int16)((ReadByte() << 8) | ReadByte());
			return Result;
		}

		public System.Int32 ReadInt32() {
			System.Int32 Result = ReadByte() << 24 | ReadByte() << 16 | ReadByte() << 8 | ReadByte();
			return Result;
		}

		public System.Int64 ReadInt64() {
			System.Int64 Result;
			int i = 0;
			byte[] Bytes = new byte[0];
			Array.Resize(ref Bytes, 8);
			// The XOR swaps reverse the 8 bytes in place, turning high-byte-first input into the
			// little-endian order BitConverter expects on such hosts.
			ReadBytes(ref Bytes, 0, 8);
			do {
				Bytes[i] ^= Bytes[7 - i];
				Bytes[7 - i] ^= Bytes[i];
				Bytes[i] ^= Bytes[7 - i];
				i++;
			} while (!(i == 4));
			Result = BitConverter.ToInt64(Bytes, 0);
			return Result;
		}

		public float ReadSingle() {
			float Result;
			int i = 0;
			byte[] Bytes = new byte[0];
			Array.Resize(ref Bytes, 4);
			ReadBytes(ref Bytes, 0, 4);
			do {
				Bytes[i] ^= Bytes[3 - i];
				Bytes[3 - i] ^= Bytes[i];
				Bytes[i] ^= Bytes[3 - i];
				i++;
			} while (!(i == 2));
			Result = BitConverter.ToSingle(Bytes, 0);
			return Result;
		}

		public double ReadDouble() {
			double Result;
			int i = 0;
			byte[] Bytes = new byte[0];
			Array.Resize(ref Bytes, 8);
			ReadBytes(ref Bytes, 0, 8);
			do {
				Bytes[i] ^= Bytes[7 - i];
				Bytes[7 - i] ^= Bytes[i];
				Bytes[i] ^= Bytes[7 - i];
				i++;
			} while (!(i == 4));
			Result = BitConverter.ToDouble(Bytes, 0);
			return Result;
		}

		public AnsiChar ReadChar() {
			AnsiChar Result = (AnsiChar)ReadByte();
			return Result;
		}

		public AnsiString ReadString() {
			AnsiString Result = ReadString(-1);
			return Result;
		}

		/// <summary>
		/// The bytes are round-tripped through Encoding.Default, so characters outside the system
		/// code page may change; nothing read gives null Data.
		/// </summary>
		public AnsiString ReadString(int Count) {
			MemoryStream ABuf = ReadStringToStream(Count);
			AnsiString Result = default(AnsiString);
			try {
				if (!object.ReferenceEquals(ABuf, null)) {
					byte[] bytes = ABuf.GetBuffer();
					int i = (int)ABuf.Length;
					Result.Data = Encoding.Default.GetBytes(Encoding.Default.GetString(bytes, 0, i));
				}
				else
					Result.Data = null;
			}
			finally {
				TObjectHelper.Free(ABuf);
			}
			return Result;
		}

		/// <summary>
		/// With AddNull, a zero is written at Buffer + Count, so the destination needs Count + 1
		/// bytes.
		/// </summary>
		public void ReadString(IntPtr Buffer, int Count, [DefaultParameterValue(true)] bool AddNull) {
			ReadBytes(Buffer, 0, Count);
			if (AddNull)
				Marshal.WriteByte(Buffer, Count, 0);
		}

		/// <summary>
		/// Decodes up to Count source bytes as UTF-8, writes them as UTF-16 and returns the byte
		/// count written, without the terminator. Example: "é" as two UTF-8 bytes gives one char
		/// and returns 2; AddNull needs two more bytes.
		/// </summary>
		public int ReadWideString(IntPtr Buffer, int Count, [DefaultParameterValue(true)] bool AddNull) {
			int j = 0;
			MemoryStream ABuf = ReadStringToStream(Count);
			string s;
			try {
				if (!object.ReferenceEquals(ABuf, null)) {
					byte[] bytes = ABuf.GetBuffer();
					int i = (int)ABuf.Length;
					s = Encoding.UTF8.GetString(bytes, 0, i);
				}
				else
					s = "";
			}
			finally {
				TObjectHelper.Free(ABuf);
			}
			// Encoding.Unicode uses two bytes per char, so the character count times two equals
			// the length of bytes1.
			j = ((s == null ? 0 : s.Length) << 1);
			byte[] bytes1 = Encoding.Unicode.GetBytes(s);
			Marshal.Copy(bytes1, 0, Buffer, j);
			if (AddNull)
				Marshal.WriteInt16(Buffer, j, 0);
			return j;
		}

		/// <summary>
		/// Records where the length goes and reserves four zero bytes for it; LeaveSizeBlock must
		/// be called once for each call.
		/// </summary>
		public void EnterSizeBlock() {
			PushOffset((int)FWriteBuffer.Position);
			WriteInt32(0);
		}

		/// <summary>
		/// Example: entered at position 1 with 10 body bytes written, the position is 15;
		/// AllowSizeRoom stores 14, which counts the length field, and otherwise 10.
		/// </summary>
		public void LeaveSizeBlock([DefaultParameterValue(false)] bool AllowSizeRoom) {
			int Offset = 0;
			PopOffset(ref Offset);
			if (AllowSizeRoom)
				WriteInt32((int)(FWriteBuffer.Position - Offset), Offset);
			else
				WriteInt32((int)(FWriteBuffer.Position - Offset - 4), Offset);
		}

		public void ClearWriteBuffer() {
			FWriteBuffer.SetLength(0);
			FWriteBuffer.Position = 0;
		}

		public int GetWriteBufferSize() {
			int Result = (int)FWriteBuffer.Length;
			return Result;
		}

		/// <summary>
		/// Bytes still unread in the current chunk; zero means the next read triggers a network
		/// read.
		/// </summary>
		public int GetReadBufferAvailable() {
			int Result = (int)(FReadBufLen - FReadBuffer.Position);
			return Result;
		}

		[Browsable(false)]
		public TCRVio Vio {
			get {
				TCRVio Result = FVio;
				return Result;
			}
			[param: In]
			set {
				SetVio(value);
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4)]
		public static String ClassName(TPgSQLNet.NetFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4)]
		public static bool ClassNameIs(TPgSQLNet.NetFactory Self, [In] String Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(TPgSQLNet.NetFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4)]
		public static Type ClassInfo(TPgSQLNet.NetFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4)]
		public static bool InheritsFrom(TPgSQLNet.NetFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TPgSQLNet.NetFactory Self, [In] String AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4)]
		public static String MethodName(TPgSQLNet.NetFactory Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] String AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		protected internal bool Disposed_;

		/// <summary>
		/// Runs PgSQLNetUni's static constructor before this type is first used.
		/// </summary>
		static TPgSQLNet() {
			RuntimeHelpers.RunClassConstructor(typeof(PgSQLNetUni).TypeHandle);
		}

		/// <summary>
		/// Creates the result stream on first use (capacity 512 when unlimited, otherwise Count)
		/// and appends Buf from Position up to Index.
		/// </summary>
		private static void AppendToResult([In] ref PgReadState State) {
			if (object.ReferenceEquals(State.Result, null)) {
				if (State.Count < 0)
					State.Result = new MemoryStream(512);
				else
					State.Result = new MemoryStream(State.Count);
			}
			State.Result.Write(State.Buf, State.Position, State.Index - State.Position);
		}
	}

	[TUnitName("Devart.PgDac.PgSQLProtocolUni")]
	public partial class TPgSQLStatement: IDisposable {
		internal bool FSimpleQueryExecute;

		internal AnsiString FStatementID;

		internal AnsiString FStmtType;

		internal long FLastInsertOID;

		internal int FRowsAffected;

		/// <summary>
		/// Defaults to true in the constructor.
		/// </summary>
		internal bool FFetchAll;

		internal int FFetchSize;

		internal bool FPrepared;

		internal bool FWithHold;

		internal bool FNoData;

		internal int FParamsCount;

		internal TPgSQLItemDesc[] FParams;

		internal int FFieldsCount;

		internal TPgSQLItemDesc[] FFields;

		internal byte[] FFieldNulls;

		public TPgSQLStatement() {
			FNoData = true;
			FFetchAll = true;
			FPrepared = false;
		}

		public virtual void Dispose() {
			if (!Disposed_) {
				Disposed_ = true;
			}
		}

		[Browsable(false)]
		public bool FetchAll {
			get {
				bool Result = FFetchAll;
				return Result;
			}
			set {
				FFetchAll = value;
			}
		}

		/// <summary>
		/// Backed by FFetchSize.
		/// </summary>
		[Browsable(false)]
		public int FetchRows {
			get {
				int Result = FFetchSize;
				return Result;
			}
			set {
				FFetchSize = value;
			}
		}

		/// <summary>
		/// Read-only here; only code inside the class changes FPrepared.
		/// </summary>
		[Browsable(false)]
		public bool Prepared {
			get {
				bool Result = FPrepared;
				return Result;
			}
		}

		[Browsable(false)]
		public bool WithHold {
			get {
				bool Result = FWithHold;
				return Result;
			}
			set {
				FWithHold = value;
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4)]
		public static String ClassName(TPgSQLStatement.PgSQLStatementClassRef Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4)]
		public static bool ClassNameIs(TPgSQLStatement.PgSQLStatementClassRef Self, [In] String Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(TPgSQLStatement.PgSQLStatementClassRef Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4)]
		public static Type ClassInfo(TPgSQLStatement.PgSQLStatementClassRef Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4)]
		public static bool InheritsFrom(TPgSQLStatement.PgSQLStatementClassRef Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TPgSQLStatement.PgSQLStatementClassRef Self, [In] String AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4)]
		public static String MethodName(TPgSQLStatement.PgSQLStatementClassRef Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] String AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

		protected internal bool Disposed_;

		static TPgSQLStatement() {
			RuntimeHelpers.RunClassConstructor(typeof(PgSQLProtocolUni).TypeHandle);
		}
	}
}
