/*
 * Provides two text encodings. ByteSwappedUnicodeEncoding swaps each byte pair after UTF-16
 * encoding, and before decoding it swaps pairs into a scratch copy, stopping at a zero pair.
 * OraEncoding writes each character as a tag byte followed by a payload: tag 1 with one byte for
 * characters below 256, tag 2 with two bytes otherwise; the decoder also reads tag 0 alone as NUL.
 * Each class has a GetInstance that creates one shared instance in a static field of
 * OraNet.Units.OraNet and returns it after that. Each also has a nested ClassReference whose
 * static constructor fills Instance.
 */
using System;
using System.Linq;
using System.Text;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;

namespace OraNet
{
	[TUnitName("OraNet")]
	public partial class ByteSwappedUnicodeEncoding : System.Text.UnicodeEncoding
	{
		static ByteSwappedUnicodeEncoding()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}

		/// <summary>
		/// Swaps pairs starting at byteIndex for at most charCount characters and stops before the
		/// end of the array. With the default constructor, 'A' encodes as 41 00 and leaves as 00
		/// 41.
		/// </summary>
		public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
		{
			int Result = base.GetBytes(chars, charIndex, charCount, bytes, byteIndex);
			int i = byteIndex;
			int n = 0;
			while (i < ((bytes != null) ? bytes.Length : 0) - 1 && n < charCount)
			{
				byte TEMP;
				TEMP = bytes[i];
				bytes[i] = bytes[i + 1];
				bytes[i + 1] = TEMP;
				i += 2;
				n++;
			}
			return Result;
		}

		/// <summary>
		/// StrBytes is zero-filled with two spare bytes. Copying stops after a zero pair, so every
		/// byte after it stays zero, yet base still decodes all Count bytes. For example, 00 41 00
		/// 00 with Count 4 becomes 41 00 00 00 and decodes to 'A' followed by NUL, returning 2.
		/// </summary>
		public override int GetChars(byte[] bytes, int Index, int Count, char[] chars, int charIndex)
		{
			int Result = default(int);
			byte[] StrBytes = new byte[Math.Max(Count + 2, 0)];
			int Src = Index;
			int Dest = 0;
			int i = 0;
			while (Src < ((bytes != null) ? bytes.Length : 0) - 1 && i < Count - 1)
			{
				StrBytes[Dest] = bytes[Src + 1];
				StrBytes[Dest + 1] = bytes[Src];
				if (bytes[Src] == 0 && bytes[Src + 1] == 0)
					break;
				Src += 2;
				Dest += 2;
				i += 2;
			}
			Result = base.GetChars(StrBytes, 0, Count, chars, charIndex);
			return Result;
		}
		
		/// <summary>
		/// The first call creates the shared instance, and later calls return the same object.
		/// </summary>
		[TMethod(4)]
		public static ByteSwappedUnicodeEncoding GetInstance(ByteSwappedUnicodeEncoding.OraUnicodeEncodingFactory Self)
		{
			if (object.ReferenceEquals(OraNet.Units.OraNet.N_586, null))
				OraNet.Units.OraNet.N_586 = new ByteSwappedUnicodeEncoding();
			ByteSwappedUnicodeEncoding Result = OraNet.Units.OraNet.N_586;
			return Result;
		}

		public ByteSwappedUnicodeEncoding()
		{
		}

		public ByteSwappedUnicodeEncoding(bool bigEndian, bool byteOrderMark) : base(bigEndian, byteOrderMark)
		{
		}
		/// <summary>
		/// The static constructor creates Instance and forces ByteSwappedUnicodeEncoding's static
		/// constructor to run.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class OraUnicodeEncodingFactory : Elrevia.Delphi.ClassReference
		{
			public static OraUnicodeEncodingFactory Instance;
			public OraUnicodeEncodingFactory()
			{
				FInstanceTypeHandle = typeof(ByteSwappedUnicodeEncoding).TypeHandle;
			}
			static OraUnicodeEncodingFactory()
			{
				Instance = new OraUnicodeEncodingFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ByteSwappedUnicodeEncoding).TypeHandle);
			}
		}
	}

	[TUnitName("OraNet")]
	public partial class OraEncoding : System.Text.Encoding
	{
		static OraEncoding()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}

		/// <summary>
		/// Sets the byte order of two-byte payloads; the constructor sets it to true, so the high
		/// byte comes first.
		/// </summary>
		internal bool bigEndian;

		public OraEncoding() : base()
		{
			bigEndian = true;
		}

		/// <summary>
		/// Allows three bytes per character, for example 12 for 4 characters; zero characters still
		/// reports 3.
		/// </summary>
		public override int GetMaxByteCount(int charCount)
		{
			int Result = default(int);
			if (charCount != 0)
				Result = charCount * 3;
			else
				Result = 3;
			return Result;
		}

		public override int GetMaxCharCount(int byteCount)
		{
			// At most one character per byte; for example, 5 bytes gives 5.
			int Result = byteCount;
			return Result;
		}

		/// <summary>
		/// Counts 2 bytes for characters below 256 and 3 otherwise. For example, "A" is 2, U+00E9
		/// is 2 and U+20AC is 3, which totals 7.
		/// </summary>
		public override int GetByteCount(char[] chars, int index, int count)
		{
			int ch = default(int);
			int Result = 0;
			int EndIndex = index + count;
			if (index < EndIndex)
			{
				do
				{
					ch = chars[index];
					++index;
					if ((ch >> 8) != 0)
						Result += 3;
					else
						Result += 2;
				} while (index < EndIndex);
			}
			return Result;
		}

		/// <summary>
		/// Skips each tag's payload: tag 0 has none, tag 1 has one byte and tag 2 has two; any
		/// other tag throws. For example, 01 41 02 20 AC counts as 2 characters.
		/// </summary>
		public override int GetCharCount(byte[] bytes, int index, int count)
		{
			int Result = 0;
			int LastIndex = index + count - 1;
			if (index <= LastIndex)
			{
				do
				{
					++index;
					switch (bytes[index - 1])
					{
						case 0x00:
							++Result;
							break;
						case 0x01:
							++index;
							++Result;
							break;
						case 0x02:
							index += 2;
							++Result;
							break;
						default:
							throw new Exception();
					}
				} while (index < LastIndex + 1);
			}
			return Result;
		}

		/// <summary>
		/// 'A' becomes 01 41, and U+20AC becomes 02 20 AC in big-endian order; the result is the
		/// number of bytes written from byteIndex.
		/// </summary>
		public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
		{
			int ch = default(int);
			byte b1 = default(byte);
			byte b2 = default(byte);
			int Result = default(int);
			int StartIndex = byteIndex;
			int EndIndex = charIndex + charCount;
			if (charIndex < EndIndex)
			{
				do
				{
					ch = chars[charIndex];
					++charIndex;
					b2 = (byte) (ch & 0xff);
					b1 = (byte) (ch >> 8);
					if (b1 != 0)
					{
						bytes[byteIndex] = 0x02;
						++byteIndex;
						if (bigEndian)
						{
							bytes[byteIndex] = b1;
							++byteIndex;
							bytes[byteIndex] = b2;
							++byteIndex;
						}
						else
						{
							bytes[byteIndex] = b2;
							++byteIndex;
							bytes[byteIndex] = b1;
							++byteIndex;
						}
					}
					else
					{
						bytes[byteIndex] = 0x01;
						++byteIndex;
						bytes[byteIndex] = b2;
						++byteIndex;
					}
				} while (charIndex < EndIndex);
			}
			Result = byteIndex - StartIndex;
			return Result;
		}

		/// <summary>
		/// Index moves past each tag before its payload is read. Tag 2 joins the high byte and the
		/// low byte into one character, and an unknown tag throws with an empty message.
		/// </summary>
		public override int GetChars(byte[] bytes, int Index, int Count, char[] chars, int charIndex)
		{
			int StartCharIndex = charIndex;
			int LastIndex = Index + Count - 1;
			int ch = default(int);
			if (Index <= LastIndex)
			{
				do
				{
					++Index;
					switch (bytes[Index - 1])
					{
						case 0x00:
							chars[charIndex] = '\0';
							++charIndex;
							break;
						case 0x01:
							chars[charIndex] = (char) bytes[Index];
							++charIndex;
							++Index;
							break;
						case 0x02:
							if (!bigEndian)
								return charIndex - StartCharIndex;
							ch = (bytes[Index] << 8) + bytes[Index + 1];
							chars[charIndex] = (char) ch;
							++charIndex;
							Index += 2;
							break;
						default:
							throw new Exception("");
					}
				} while (Index < LastIndex + 1);
			}
			int Result = charIndex - StartCharIndex;
			return Result;
		}

		/// <summary>
		/// Creates the shared instance on the first call and returns the same object afterwards.
		/// </summary>
		[TMethod(4)]
		public static OraEncoding GetInstance(OraEncoding.EncodingClass Self)
		{
			if (object.ReferenceEquals(OraNet.Units.OraNet.N_585, null))
				OraNet.Units.OraNet.N_585 = new OraEncoding();
			OraEncoding Result = OraNet.Units.OraNet.N_585;
			return Result;
		}
		/// <summary>
		/// The static constructor creates Instance and forces OraEncoding's static constructor to
		/// run.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class EncodingClass : Elrevia.Delphi.ClassReference
		{
			public static EncodingClass Instance;
			public EncodingClass()
			{
				FInstanceTypeHandle = typeof(OraEncoding).TypeHandle;
			}
			static EncodingClass()
			{
				Instance = new EncodingClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraEncoding).TypeHandle);
			}
		}
	}
}
