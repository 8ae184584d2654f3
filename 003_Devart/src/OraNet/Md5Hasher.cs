/*
 * Computes an MD5 digest, either incrementally or in one call. Update packs input bytes into a
 * 64-byte block buffer and runs Transform on each full block. Final pads the message, appends its
 * bit length, runs the last transforms and returns the 16-byte state. ComputeHash chains Reset,
 * Update and Final. All methods share the buffer, its fill index, the byte counter and the
 * four-word state, so an instance cannot be used from several threads at once.
 */
using System;

namespace OraNet
{
	internal class Md5Hasher
	{
		#region Variables
		/// <summary>
		/// Total bytes passed to Update since the last Reset; Final turns it into the message
		/// length in bits.
		/// </summary>
		internal long ByteCount;
		/// <summary>
		/// Next free byte offset in FBuffer. It stays below 64 between calls, because a block is
		/// transformed as soon as it fills.
		/// </summary>
		internal uint FBufferIndex;
		internal uint[] FDigest = new uint[4];
		/// <summary>
		/// Sixteen words, one 64-byte block. Bytes are written with Buffer.BlockCopy, so each word
		/// takes the platform's in-memory byte order.
		/// </summary>
		internal uint[] FBuffer = new uint[16];
		#endregion
		
		#region Methods
		public Md5Hasher()
		{
			Reset();
		}
		
		public void Reset()
		{
			ByteCount = 0L;
			FDigest[0] = 0x67452301;
			FDigest[1] = 0xEFCDAB89;
			FDigest[2] = 0x98BADCFE;
			FDigest[3] = 0x10325476;
			ClearBuffer();
		}
		
		public void Update(byte[] Data)
		{
			uint LengthBytes;
			int dataIndex;
			// A null array counts as empty and leaves all state unchanged.
			LengthBytes = (uint)((Data != null) ? Data.Length : 0);
			ByteCount += LengthBytes;
			dataIndex = 0;
			if (LengthBytes > 0)
			{
				do
				{
					// If the rest of the input can fill the block, copy just the gap and
					// transform. For example, with the index at 60 and 10 input bytes, 4 bytes
					// complete the block, and the next pass stores the other 6 at index 0.
					if ((64 - FBufferIndex) <= LengthBytes)
					{
						Buffer.BlockCopy(Data, dataIndex, FBuffer, (int)FBufferIndex, (int)(64 - FBufferIndex));
						LengthBytes -= 64 - FBufferIndex;
						dataIndex += (int)(64 - FBufferIndex);
						// Transform also clears the buffer and sets the index to 0, so the next
						// copy starts a fresh block.
						Transform();
					}
					else
					{
						Buffer.BlockCopy(Data, dataIndex, FBuffer, (int)FBufferIndex, (int)LengthBytes);
						FBufferIndex += LengthBytes;
						LengthBytes = 0;
					}
				}
				while (LengthBytes > 0);
			}
		}
		
		public byte[] Final()
		{
			byte[] Digest = new byte[16];
			// Puts the 0x80 marker right after the message bytes. All later bytes are already
			// zero, because ClearBuffer ran after the last transform.
			Buffer.SetByte(FBuffer, (int)FBufferIndex, 0x80);
			// Bytes 56 to 63 hold the length. If the marker landed there, this block is processed
			// first and the length goes into a fresh zeroed block. For example, 60 buffered bytes
			// need two transforms here.
			if (FBufferIndex >= 56)
				Transform();
			// The length in bits is split into a low and a high word. For 3 bytes that gives 24
			// and 0.
			FBuffer[14] = (uint)(ByteCount << 3);
			FBuffer[15] = (uint)(ByteCount >> 29);
			Transform();
			Buffer.BlockCopy(FDigest, 0, Digest, 0, 16);
			// Resetting here wipes all state, so the instance can start a new message but cannot
			// go on with this one.
			Reset();
			return Digest;
		}
		
		/// <summary>
		/// Reset runs first, so any data passed to Update earlier is dropped from the result.
		/// </summary>
		public byte[] ComputeHash(byte[] Data)
		{
			byte[] Digest = null;
			Reset();
			Update(Data);
			Digest = Final();
			return Digest;
		}
		
		/// <summary>
		/// Mixes one block into the state over four rounds of 16 steps. Each step adds a bitwise
		/// function of three words, one message word and a constant to the fourth word, rotates it
		/// left, then adds the next word. Because &amp; binds tighter than ^, D ^ B &amp; (C ^ D)
		/// takes bits from C where B is set and from D elsewhere. At the end the buffer is cleared,
		/// and Final's padding relies on that.
		/// </summary>
		protected internal void Transform()
		{
			uint A = FDigest[0];
			uint B = FDigest[1];
			uint C = FDigest[2];
			uint D = FDigest[3];
			
			A += FBuffer[0] + 0xD76AA478 + (D ^ B & (C ^ D));
			A = (A << 7 | A >> 25) + B;
			D += FBuffer[1] + 0xE8C7B756 + (C ^ A & (B ^ C));
			D = (D << 12 | D >> 20) + A;
			C += FBuffer[2] + 0x242070DB + (B ^ D & (A ^ B));
			C = (C << 17 | C >> 15) + D;
			B += FBuffer[3] + 0xC1BDCEEE + (A ^ C & (D ^ A));
			B = (B << 22 | B >> 10) + C;
			A += FBuffer[4] + 0xF57C0FAF + (D ^ B & (C ^ D));
			A = (A << 7 | A >> 25) + B;
			D += FBuffer[5] + 0x4787C62A + (C ^ A & (B ^ C));
			D = (D << 12 | D >> 20) + A;
			C += FBuffer[6] + 0xA8304613 + (B ^ D & (A ^ B));
			C = (C << 17 | C >> 15) + D;
			B += FBuffer[7] + 0xFD469501 + (A ^ C & (D ^ A));
			B = (B << 22 | B >> 10) + C;
			A += FBuffer[8] + 0x698098D8 + (D ^ B & (C ^ D));
			A = (A << 7 | A >> 25) + B;
			D += FBuffer[9] + 0x8B44F7AF + (C ^ A & (B ^ C));
			D = (D << 12 | D >> 20) + A;
			C += FBuffer[10] + 0xFFFF5BB1 + (B ^ D & (A ^ B));
			C = (C << 17 | C >> 15) + D;
			B += FBuffer[11] + 0x895CD7BE + (A ^ C & (D ^ A));
			B = (B << 22 | B >> 10) + C;
			A += FBuffer[12] + 0x6B901122 + (D ^ B & (C ^ D));
			A = (A << 7 | A >> 25) + B;
			D += FBuffer[13] + 0xFD987193 + (C ^ A & (B ^ C));
			D = (D << 12 | D >> 20) + A;
			C += FBuffer[14] + 0xA679438E + (B ^ D & (A ^ B));
			C = (C << 17 | C >> 15) + D;
			B += FBuffer[15] + 0x49B40821 + (A ^ C & (D ^ A));
			B = (B << 22 | B >> 10) + C;
			// The second round visits the message words in another order and uses D as the
			// selector.
			A += FBuffer[1] + 0xF61E2562 + (C ^ D & (B ^ C));
			A = (A << 5 | A >> 27) + B;
			D += FBuffer[6] + 0xC040B340 + (B ^ C & (A ^ B));
			D = (D << 9 | D >> 23) + A;
			C += FBuffer[11] + 0x265E5A51 + (A ^ B & (D ^ A));
			C = (C << 14 | C >> 18) + D;
			B += FBuffer[0] + 0xE9B6C7AA + (D ^ A & (C ^ D));
			B = (B << 20 | B >> 12) + C;
			A += FBuffer[5] + 0xD62F105D + (C ^ D & (B ^ C));
			A = (A << 5 | A >> 27) + B;
			D += FBuffer[10] + 0x02441453 + (B ^ C & (A ^ B));
			D = (D << 9 | D >> 23) + A;
			C += FBuffer[15] + 0xD8A1E681 + (A ^ B & (D ^ A));
			C = (C << 14 | C >> 18) + D;
			B += FBuffer[4] + 0xE7D3FBC8 + (D ^ A & (C ^ D));
			B = (B << 20 | B >> 12) + C;
			A += FBuffer[9] + 0x21E1CDE6 + (C ^ D & (B ^ C));
			A = (A << 5 | A >> 27) + B;
			D += FBuffer[14] + 0xC33707D6 + (B ^ C & (A ^ B));
			D = (D << 9 | D >> 23) + A;
			C += FBuffer[3] + 0xF4D50D87 + (A ^ B & (D ^ A));
			C = (C << 14 | C >> 18) + D;
			B += FBuffer[8] + 0x455A14ED + (D ^ A & (C ^ D));
			B = (B << 20 | B >> 12) + C;
			A += FBuffer[13] + 0xA9E3E905 + (C ^ D & (B ^ C));
			A = (A << 5 | A >> 27) + B;
			D += FBuffer[2] + 0xFCEFA3F8 + (B ^ C & (A ^ B));
			D = (D << 9 | D >> 23) + A;
			C += FBuffer[7] + 0x676F02D9 + (A ^ B & (D ^ A));
			C = (C << 14 | C >> 18) + D;
			B += FBuffer[12] + 0x8D2A4C8A + (D ^ A & (C ^ D));
			B = (B << 20 | B >> 12) + C;
			// The third round combines the three words with plain XOR.
			A += FBuffer[5] + 0xFFFA3942 + (B ^ C ^ D);
			A = (A << 4 | A >> 28) + B;
			D += FBuffer[8] + 0x8771F681 + (A ^ B ^ C);
			D = (D << 11 | D >> 21) + A;
			C += FBuffer[11] + 0x6D9D6122 + (D ^ A ^ B);
			C = (C << 16 | C >> 16) + D;
			B += FBuffer[14] + 0xFDE5380C + (C ^ D ^ A);
			B = (B << 23 | B >> 9) + C;
			A += FBuffer[1] + 0xA4BEEA44 + (B ^ C ^ D);
			A = (A << 4 | A >> 28) + B;
			D += FBuffer[4] + 0x4BDECFA9 + (A ^ B ^ C);
			D = (D << 11 | D >> 21) + A;
			C += FBuffer[7] + 0xF6BB4B60 + (D ^ A ^ B);
			C = (C << 16 | C >> 16) + D;
			B += FBuffer[10] + 0xBEBFBC70 + (C ^ D ^ A);
			B = (B << 23 | B >> 9) + C;
			A += FBuffer[13] + 0x289B7EC6 + (B ^ C ^ D);
			A = (A << 4 | A >> 28) + B;
			D += FBuffer[0] + 0xEAA127FA + (A ^ B ^ C);
			D = (D << 11 | D >> 21) + A;
			C += FBuffer[3] + 0xD4EF3085 + (D ^ A ^ B);
			C = (C << 16 | C >> 16) + D;
			B += FBuffer[6] + 0x04881D05 + (C ^ D ^ A);
			B = (B << 23 | B >> 9) + C;
			A += FBuffer[9] + 0xD9D4D039 + (B ^ C ^ D);
			A = (A << 4 | A >> 28) + B;
			D += FBuffer[12] + 0xE6DB99E5 + (A ^ B ^ C);
			D = (D << 11 | D >> 21) + A;
			C += FBuffer[15] + 0x1FA27CF8 + (D ^ A ^ B);
			C = (C << 16 | C >> 16) + D;
			B += FBuffer[2] + 0xC4AC5665 + (C ^ D ^ A);
			B = (B << 23 | B >> 9) + C;
			// The fourth round uses C ^ (B | ~D).
			A += FBuffer[0] + 0xF4292244 + (C ^ (B | ~D));
			A = (A << 6 | A >> 26) + B;
			D += FBuffer[7] + 0x432AFF97 + (B ^ (A | ~C));
			D = (D << 10 | D >> 22) + A;
			C += FBuffer[14] + 0xAB9423A7 + (A ^ (D | ~B));
			C = (C << 15 | C >> 17) + D;
			B += FBuffer[5] + 0xFC93A039 + (D ^ (C | ~A));
			B = (B << 21 | B >> 11) + C;
			A += FBuffer[12] + 0x655B59C3 + (C ^ (B | ~D));
			A = (A << 6 | A >> 26) + B;
			D += FBuffer[3] + 0x8F0CCC92 + (B ^ (A | ~C));
			D = (D << 10 | D >> 22) + A;
			C += FBuffer[10] + 0xFFEFF47D + (A ^ (D | ~B));
			C = (C << 15 | C >> 17) + D;
			B += FBuffer[1] + 0x85845DD1 + (D ^ (C | ~A));
			B = (B << 21 | B >> 11) + C;
			A += FBuffer[8] + 0x6FA87E4F + (C ^ (B | ~D));
			A = (A << 6 | A >> 26) + B;
			D += FBuffer[15] + 0xFE2CE6E0 + (B ^ (A | ~C));
			D = (D << 10 | D >> 22) + A;
			C += FBuffer[6] + 0xA3014314 + (A ^ (D | ~B));
			C = (C << 15 | C >> 17) + D;
			B += FBuffer[13] + 0x4E0811A1 + (D ^ (C | ~A));
			B = (B << 21 | B >> 11) + C;
			A += FBuffer[4] + 0xF7537E82 + (C ^ (B | ~D));
			A = (A << 6 | A >> 26) + B;
			D += FBuffer[11] + 0xBD3AF235 + (B ^ (A | ~C));
			D = (D << 10 | D >> 22) + A;
			C += FBuffer[2] + 0x2AD7D2BB + (A ^ (D | ~B));
			C = (C << 15 | C >> 17) + D;
			B += FBuffer[9] + 0xEB86D391 + (D ^ (C | ~A));
			B = (B << 21 | B >> 11) + C;
			// The block result is added to the previous state and not stored in its place, so each
			// block's output depends on all earlier blocks.
			FDigest[0] += A;
			FDigest[1] += B;
			FDigest[2] += C;
			FDigest[3] += D;
			ClearBuffer();
		}
		
		internal void ClearBuffer()
		{
			FBufferIndex = 0;
			Array.Clear(FBuffer, 0, 16);
		}
		#endregion
	}
}
