/*
 * Provides two text encodings for Oracle client byte formats. OraUnicodeEncoding reuses the
 * framework UTF-16 encoder and decoder but swaps the two bytes of every code unit, so with its
 * default little-endian base the bytes come out high byte first. OraEncoding writes each character
 * behind a marker byte that tells how many data bytes follow, and GetByteCount, GetCharCount,
 * GetBytes and GetChars all follow that layout. Each class hands out one shared instance, created
 * on first request by GetInstance and kept in a static field of OraNetUni.Units.OraNetUni, whose
 * class constructor is run before either class is used.
 */
using System; 
using System.Runtime.CompilerServices;
using Elrevia.Delphi; 
using OraNetUni.Units;

namespace OraNetUni
{
	/// <summary>
	/// Converts between arrays of Unicode characters and arrays of bytes that are 
	/// encoded in UTF-16 format with the order of the bytes of each character swapped. 
	/// </summary>
	[TUnitNameAttribute("OraNetUni")]
	public partial class OraUnicodeEncoding : System.Text.UnicodeEncoding
	{
		/// <summary>
		/// Encodes with the base UTF-16 encoder, then swaps each byte pair in place; for example
		/// 'A' becomes 41 00 from the base and ends as 00 41.
		/// </summary>
		public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
		{
			int Result;
			int I; 
			int J;
			byte t; 
			Result = base.GetBytes(chars, charIndex, charCount, bytes, byteIndex);
			I = byteIndex;
			J = 0;
			// Swaps one pair per input char and stops at the array end, so a trailing odd byte is
			// never touched; the returned count is the base count.
			while (I < (bytes != null ? bytes.Length : 0) - 1 && J < charCount)
			{
				t = bytes[I];
				bytes[I] = bytes[I + 1];
				bytes[I + 1] = t;
				I = I + 2;
				J = J + 1;
			}
			return Result;
		}

		/// <summary>
		/// Decodes by first swapping byte pairs back into a scratch buffer, then handing that
		/// buffer to the base decoder.
		/// </summary>
		public override int GetChars(byte[] bytes, int Index, int Count, char[] chars, int charIndex)
		{
			int Result;
			int I, J, K;
			// The buffer is zero-filled and two bytes larger than Count, so the pair writes and
			// the base decode of Count bytes stay inside it.
			byte[] src = new byte[Math.Max(Count + 2, 0)];
			I = Index;
			J = 0;
			K = 0;
			// A 00 00 pair is copied and then ends the copy; every later position in src stays
			// zero and decodes as '\0'.
			while (I < (bytes != null ? bytes.Length : 0) - 1 && K < Count - 1)
			{
				src[J] = bytes[I + 1];
				src[J + 1] = bytes[I];
				if (bytes[I] == 0 && bytes[I + 1] == 0)
					break;
				I = I + 2;
				J = J + 2;
				K = K + 2;
			}
			// The base always decodes exactly Count bytes from src, so the result length depends
			// on Count and not on where the copy stopped.
			Result = base.GetChars(src, 0, Count, chars, charIndex);
			return Result;
		}

		/// <summary>
		/// Keeps one lazily created instance in the shared static field; later calls return that
		/// same object.
		/// </summary>
		[TMethodAttribute(4u)]
		public static OraUnicodeEncoding GetInstance(OraUnicodeEncodingFactory Self)
		{
			if (OraNetUni.Units.OraNetUni.OraUnicodeEncodingInstance == null)
				OraNetUni.Units.OraNetUni.OraUnicodeEncodingInstance = new OraUnicodeEncoding();
			return OraNetUni.Units.OraNetUni.OraUnicodeEncodingInstance;
		}
		static OraUnicodeEncoding()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
		public OraUnicodeEncoding(bool bigEndian, bool byteOrderMark)
		: base(bigEndian, byteOrderMark)
		{
		}
		/// <summary>
		/// Uses a little-endian base so that the byte swap in GetBytes and GetChars produces
		/// big-endian order.
		/// </summary>
		public OraUnicodeEncoding()
		: this(false, true)
		{
		}
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class OraUnicodeEncodingFactory : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Created once by the static constructor.
			/// </summary>
			public static OraUnicodeEncodingFactory BigEndian;
			public OraUnicodeEncodingFactory()
			{
				FInstanceTypeHandle = typeof(OraUnicodeEncoding).TypeHandle;
			}
			static OraUnicodeEncodingFactory()
			{
				BigEndian = new OraUnicodeEncodingFactory();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraUnicodeEncoding).TypeHandle);
			}
		}
	} // OraUnicodeEncoding


	/// <summary>
	/// Pseudo Unicode encoding. Each character is stored with a leading marker byte: 
	/// 0 for a null character, 1 for a one-byte character, 2 for a two-byte character. 
	/// </summary>
	[TUnitNameAttribute("OraNetUni")]
	public partial class OraEncoding : System.Text.Encoding
	{
		/// <summary>
		/// Chooses the order of the two data bytes after a marker of 2; the constructor sets it to
		/// true.
		/// </summary>
		internal bool BigEndian;
		/// <summary>
		/// Initializes a new instance of the OraEncoding class. 
		/// </summary>
		public OraEncoding()
		: base()
		{
			BigEndian = true;
		}

		/// <summary>
		/// Worst case is a marker plus two data bytes per char, e.g. 4 chars need at most 12 bytes.
		/// </summary>
		public override int GetMaxByteCount(int charCount)
		{
			int Result;
			{
				if(charCount != 0)
					Result = (charCount * 3);
				else
					Result = 3;
			}
			return Result;
		}

		public override int GetMaxCharCount(int byteCount)
		{
			int Result;
			// At most one character per byte, e.g. 5 bytes gives 5.
			Result = byteCount;
			return Result;
		}

		public override int GetByteCount(char[] chars, int index, int count)
		{
			int Result;
			int P1; 
			int I; 
			int _la;
			Result = 0;
			_la = index + count;
			I = index;
			if (I < _la)
			{
				do {
					P1 = chars[I];
					++I;
					// A char with a nonzero high byte needs marker 2 plus two bytes, otherwise
					// marker 1 plus one byte; "A€" counts 2 + 3 = 5.
					if ((byte)(P1 >> 8) != 0)
						Result = Result + 3;
					else
						Result = Result + 2;
				} while(I < _la);
			}
			return Result;
		}

		public override int GetCharCount(byte[] bytes, int index, int count)
		{
			int Result;
			int I; 
			byte _case;
			int _la;
			Result = 0;
			_la = index + count;
			I = index;
			if (I < _la)
			{
				do {
					I = I + 1;
					_case = bytes[I - 1];
					// Each marker counts one char and skips the data bytes it announces; any
					// marker other than 0, 1 or 2 throws.
					switch(_case)
					{
						case 0: 
							Result = Result + 1;
							break;
						case 1: 
							I = I + 1;
							Result = Result + 1;
							break;
						case 2: 
							I = I + 2;
							Result = Result + 1;
							break;
						default:
							throw new Exception();
					}
				} while(I < _la);
			}
			return Result;
		}
		
		public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
		{
			int Result;
			int I; 
			int J; 
			int K; 
			byte L; 
			byte M; 
			int _la;
			int _f;
			J = byteIndex;
			_la = charIndex + charCount;
			I = charIndex;
			if (I < _la)
			{
				do {
					K = chars[I];
					++I;
					M = (byte)(K & 255);
					L = (byte)(K >> 8);
					// For example '€' (0x20AC) is written as 02 20 AC when BigEndian is set, while
					// 'A' is written as 01 41.
					if (L != 0)
					{
						bytes[byteIndex] = 2;
						++byteIndex;
						if (BigEndian)
						{
							bytes[byteIndex] = L;
							++byteIndex;
							bytes[byteIndex] = M;
							++byteIndex;
						}
						else
						{
							bytes[byteIndex] = M;
							++byteIndex;
							bytes[byteIndex] = L;
							++byteIndex;
						}
					}
					else
					{
						bytes[byteIndex] = 1;
						++byteIndex;
						bytes[byteIndex] = M;
						++byteIndex;
					}
				} while(I < _la);
			}
			// Returns the bytes written, measured from the starting index J.
			_f = byteIndex;
			Result = _f - J;
			return Result;
		}

		public override int GetChars(byte[] bytes, int Index, int Count, char[] chars, int charIndex)
		{
			int Result;
			int I; 
			int J; 
			int K; 
			int _la;
			// Output starts at chars[charIndex]; K keeps the starting position.
			K = charIndex;
			_la = Index + Count;
			I = Index;
			if (I < _la)
			{
				do {
					I = I + 1;
					Result = bytes[I - 1];
					switch(Result)
					{
						case 0:
							chars[charIndex] = '\0';
							++charIndex;
							break;
						case 1:
							chars[charIndex] = (char)bytes[I];
							++charIndex;
							I = I + 1;
							break;
						case 2:
							if (!BigEndian)
							{
								I = _la;
								break;
							}
							// Rebuilds the char high byte first, e.g. 20 AC gives 0x20AC.
							J = (bytes[I] << 8) + bytes[I + 1];
							chars[charIndex] = (char)J;
							++charIndex;
							I = I + 2;
							break;
						default:
							throw new Exception("");
					}
				} while(I < _la);
			}
			K = charIndex - K;
			// Returns the number of characters decoded.
			Result = K;
			return Result;
		}

		/// <summary>
		/// Returns the shared OraEncoding object, creating it on first use. 
		/// </summary>
		/// <returns>The shared OraEncoding object. </returns>
		[TMethodAttribute(4u)]
		public static OraEncoding GetInstance(OraEncodingFactory Self)
		{
			if (OraNetUni.Units.OraNetUni.OraEncodingInstance == null)
				OraNetUni.Units.OraNetUni.OraEncodingInstance = new OraEncoding();
			return OraNetUni.Units.OraNetUni.OraEncodingInstance;
		}
		static OraEncoding()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	} // OraEncoding
} // OraNetUni
