/*
 * Answers numbered attribute reads from native callers by copying one field into the caller's
 * buffer, and keeps one unmanaged string buffer alive between reads. For the string case, the
 * context handle leads to a NetPacketFooter, and that footer's Parent header decides between
 * UTF-16 output (decoded from UTF-8) and Ansi output. SetAttribute stores only two attribute
 * numbers. Any other number falls through to NetPacketBase, which returns -2. Dispose releases the
 * string buffer before the base class frees the GC handle.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.Odac.Units;
using OraNet.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OraNet {
	internal class AttributeValue : NetPacketBase {
		internal AnsiString AnsiValue;
		internal string StringValue;
		internal ushort FirstWord;
		internal ushort SecondWord;
		internal ushort ThirdWord;
		internal ushort FourthWord;
		internal short ShortValue;
		internal sbyte SignedByte;
		internal short ShortValue2;
		internal byte ByteValue;
		internal IntPtr PointerValue;
		internal int IntValue;
		internal IntPtr ResultPointer;
		internal IntPtr ReturnPointer;
		internal uint FirstSize;
		internal uint SecondSize;
		internal uint ThirdSize;
		internal IntPtr ContextPointer;
		internal MulticastDelegate BeginCallback;
		internal IntPtr CallbackContext;
		internal MulticastDelegate EndCallback;
		internal uint FlagBits;
		internal IntPtr HandlePointer;
		internal ushort WordResult;
		internal IntPtr AllocatedBuffer;
		internal byte ByteResult;
		public override void Dispose() {
			if (!Disposed_) {
				// The string buffer is otherwise only freed when the next string read replaces it,
				// so it must be released here.
				if (AllocatedBuffer != IntPtr.Zero)
					Marshal.FreeHGlobal(AllocatedBuffer);
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public override int GetAttribute(IntPtr buffer, IntPtr sizePtr, uint attribute, IntPtr context) {
			int Result;
			// The context handle's target must be a NetPacketFooter, or reading Parent throws. Obj
			// is only read by the string case.
			NetPacketHeader Obj = (MemUtils.GetGCHandleTarget(context) as NetPacketFooter).Parent as NetPacketHeader;
			Result = 0;
			switch (attribute) {
				case 4:
					if (Obj.IsUnicode) {
						// The buffer is freed and reallocated on every string read, so a pointer
						// handed out stays valid only until the next string read or Dispose.
						StringValue = CRFunctions.Utf8Decode(AnsiValue);
						if (AllocatedBuffer != IntPtr.Zero)
							Marshal.FreeHGlobal(AllocatedBuffer);
						AllocatedBuffer = Marshal.StringToHGlobalUni(StringValue);
						Marshal.WriteIntPtr(buffer, AllocatedBuffer);
						// The size is in bytes at two per UTF-16 char, so "ABCDE" reports 10. A
						// null string reports 0.
						Marshal.WriteInt32(sizePtr, ((StringValue == null) ? 0 : StringValue.Length) * 2);
					} else {
						if (AllocatedBuffer != IntPtr.Zero)
							Marshal.FreeHGlobal(AllocatedBuffer);
						AllocatedBuffer = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(AnsiValue.Data));
						Marshal.WriteIntPtr(buffer, AllocatedBuffer);
						// The size counts the raw AnsiValue bytes, not the length of the converted
						// string.
						Marshal.WriteInt32(sizePtr, (AnsiValue.Data == null) ? 0 : AnsiValue.Data.Length);
					}
					break;
				case 2:
					Marshal.WriteInt16(buffer, (short)FirstWord);
					break;
				case 1:
					Marshal.WriteInt16(buffer, (short)SecondWord);
					break;
				case 286:
					// ThirdWord is reported only when FourthWord equals 1. For example, FourthWord
					// 2 makes this read write 0.
					if (FourthWord == 1) {
						Marshal.WriteInt16(buffer, (short)ThirdWord);
					} else {
						Marshal.WriteInt16(buffer, (short)0);
					}
					break;
				case 285:
					Marshal.WriteInt16(buffer, (short)FourthWord);
					break;
				case 5:
					Marshal.WriteInt16(buffer, ShortValue);
					break;
				case 6:
					// The cast keeps the bit pattern, so a SignedByte of -1 is written as 0xFF.
					Marshal.WriteByte(buffer, (byte)SignedByte);
					break;
				case 16:
					Marshal.WriteInt16(buffer, ShortValue2);
					break;
				case 7:
					Marshal.WriteByte(buffer, ByteValue);
					break;
				case 32:
					Marshal.WriteByte(buffer, ByteResult);
					break;
				// Unhandled numbers go to the base class, which yields -2 in NetPacketBase.
				default:
					Result = base.GetAttribute(buffer, sizePtr, attribute, context);
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Size is not checked. Attribute 31 reads two bytes and 32 reads one. Attribute 32
		/// round-trips with the read case that writes ByteResult.
		/// </summary>
		public override int SetAttribute(IntPtr buffer, uint size, uint attribute, IntPtr context) {
			int Result = 0;
			switch (attribute) {
				case 31:
					WordResult = (ushort)Marshal.ReadInt16(buffer);
					break;
				case 32:
					ByteResult = Marshal.ReadByte(buffer);
					break;
				default:
					Result = base.SetAttribute(buffer, size, attribute, context);
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Forces the OraNet.Units.OraNet static constructor to run before this type is used.
		/// </summary>
		static AttributeValue() {
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
		
		public AttributeValue(NetPacketBase Parent) : base(Parent) {
		}
	}
}
