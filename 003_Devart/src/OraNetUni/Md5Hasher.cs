/*
 * Computes 128-bit MD5 digests, either step by step through Reset, Update and Final, or in one
 * call through ComputeHash. Update packs input bytes into a 64-byte block held as sixteen uint
 * words. Each time the block fills, it runs Transform, which folds the block into the four-word
 * running state and clears it. Final appends the end marker and the bit length, runs the last one
 * or two transforms, copies out the state and resets, so the instance can be reused at once. The
 * remaining members forward Delphi-style object operations to TObjectHelper.
 */
namespace OraNetUni {
using Elrevia.Delphi;
using System.Reflection;
using System.Runtime.InteropServices;


internal partial class Md5Hasher {
    /// <summary>
    /// Total bytes passed to Update since the last Reset; Final turns it into the bit length
    /// written into the last block.
    /// </summary>
    internal long ByteCount;
    /// <summary>
    /// Byte offset, not word index, of the next free byte in FBuffer, from 0 to 63; Update never
    /// leaves it at 64 because a full block is transformed at once.
    /// </summary>
    internal uint FBufferIndex;
    internal void ClearBuffer()
    {
      FBufferIndex = 0;
      // Array.Clear counts elements, so 16 clears all 64 bytes; Final relies on this zeroed tail
      // as its padding.
      System.Array.Clear(FBuffer, 0, 16);
    }
    /// <summary>
    /// Running state of four words, added to after every block and copied out byte for byte as the
    /// digest.
    /// </summary>
    internal uint[] FDigest = new uint[4] ;
    internal uint[] FBuffer = new uint[16] ;
    /// <summary>
    /// Runs the four 16-step MD5 rounds over the current block on local copies of the state, then
    /// adds the results back into FDigest. Each step mixes in one buffer word and a constant,
    /// rotates by a fixed amount and adds the next register. The rounds differ in their boolean
    /// function and in the order they take the buffer words. The buffer is cleared at the end,
    /// which also resets FBufferIndex for the next block.
    /// </summary>
    protected internal void Transform() {
      var A = FDigest[0];
      var B = FDigest[1];
      var C = FDigest[2];
      var D = FDigest[3];
      A += FBuffer[0] + 0xd76aa478 + (D ^ B & (C ^ D));
      A = (A << 7 | A >> 25) + B;
      D = D + FBuffer[1] + 0xe8c7b756 + (C ^ A & (B ^ C));
      D = (D << 12 | D >> 20) + A;
      C = C + FBuffer[2] + 0x242070db + (B ^ D & (A ^ B));
      C = (C << 17 | C >> 15) + D;
      B = B + FBuffer[3] + 0xc1bdceee + (A ^ C & (D ^ A));
      B = (B << 22 | B >> 10) + C;
      A = A + FBuffer[4] + 0xf57c0faf + (D ^ B & (C ^ D));
      A = (A << 7 | A >> 25) + B;
      D = D + FBuffer[5] + 0x4787c62a + (C ^ A & (B ^ C));
      D = (D << 12 | D >> 20) + A;
      C = C + FBuffer[6] + 0xa8304613 + (B ^ D & (A ^ B));
      C = (C << 17 | C >> 15) + D;
      B = B + FBuffer[7] + 0xfd469501 + (A ^ C & (D ^ A));
      B = (B << 22 | B >> 10) + C;
      A = A + FBuffer[8] + 0x698098d8 + (D ^ B & (C ^ D));
      A = (A << 7 | A >> 25) + B;
      D = D + FBuffer[9] + 0x8b44f7af + (C ^ A & (B ^ C));
      D = (D << 12 | D >> 20) + A;
      C = C + FBuffer[10] + 0xffff5bb1 + (B ^ D & (A ^ B));
      C = (C << 17 | C >> 15) + D;
      B = B + FBuffer[11] + 0x895cd7be + (A ^ C & (D ^ A));
      B = (B << 22 | B >> 10) + C;
      A = A + FBuffer[12] + 0x6b901122 + (D ^ B & (C ^ D));
      A = (A << 7 | A >> 25) + B;
      D = D + FBuffer[13] + 0xfd987193 + (C ^ A & (B ^ C));
      D = (D << 12 | D >> 20) + A;
      C = C + FBuffer[14] + 0xa679438e + (B ^ D & (A ^ B));
      C = (C << 17 | C >> 15) + D;
      B = B + FBuffer[15] + 0x49b40821 + (A ^ C & (D ^ A));
      B = (B << 22 | B >> 10) + C;
      A = A + FBuffer[1] + 0xf61e2562 + (C ^ D & (B ^ C));
      A = (A << 5 | A >> 27) + B;
      D = D + FBuffer[6] + 0xc040b340 + (B ^ C & (A ^ B));
      D = (D << 9 | D >> 23) + A;
      C = C + FBuffer[11] + 0x265e5a51 + (A ^ B & (D ^ A));
      C = (C << 14 | C >> 18) + D;
      B = B + FBuffer[0] + 0xe9b6c7aa + (D ^ A & (C ^ D));
      B = (B << 20 | B >> 12) + C;
      A = A + FBuffer[5] + 0xd62f105d + (C ^ D & (B ^ C));
      A = (A << 5 | A >> 27) + B;
      D = D + FBuffer[10] + 0x02441453 + (B ^ C & (A ^ B));
      D = (D << 9 | D >> 23) + A;
      C = C + FBuffer[15] + 0xd8a1e681 + (A ^ B & (D ^ A));
      C = (C << 14 | C >> 18) + D;
      B = B + FBuffer[4] + 0xe7d3fbc8 + (D ^ A & (C ^ D));
      B = (B << 20 | B >> 12) + C;
      A = A + FBuffer[9] + 0x21e1cde6 + (C ^ D & (B ^ C));
      A = (A << 5 | A >> 27) + B;
      D = D + FBuffer[14] + 0xc33707d6 + (B ^ C & (A ^ B));
      D = (D << 9 | D >> 23) + A;
      C = C + FBuffer[3] + 0xf4d50d87 + (A ^ B & (D ^ A));
      C = (C << 14 | C >> 18) + D;
      B = B + FBuffer[8] + 0x455a14ed + (D ^ A & (C ^ D));
      B = (B << 20 | B >> 12) + C;
      A = A + FBuffer[13] + 0xa9e3e905 + (C ^ D & (B ^ C));
      A = (A << 5 | A >> 27) + B;
      D = D + FBuffer[2] + 0xfcefa3f8 + (B ^ C & (A ^ B));
      D = (D << 9 | D >> 23) + A;
      C = C + FBuffer[7] + 0x676f02d9 + (A ^ B & (D ^ A));
      C = (C << 14 | C >> 18) + D;
      B = B + FBuffer[12] + 0x8d2a4c8a + (D ^ A & (C ^ D));
      B = (B << 20 | B >> 12) + C;
      A = A + FBuffer[5] + 0xfffa3942 + (B ^ C ^ D);
      A = (A << 4 | A >> 28) + B;
      D = D + FBuffer[8] + 0x8771f681 + (A ^ B ^ C);
      D = (D << 11 | D >> 21) + A;
      C = C + FBuffer[11] + 0x6d9d6122 + (D ^ A ^ B);
      C = (C << 16 | C >> 16) + D;
      B = B + FBuffer[14] + 0xfde5380c + (C ^ D ^ A);
      B = (B << 23 | B >> 9) + C;
      A = A + FBuffer[1] + 0xa4beea44 + (B ^ C ^ D);
      A = (A << 4 | A >> 28) + B;
      D = D + FBuffer[4] + 0x4bdecfa9 + (A ^ B ^ C);
      D = (D << 11 | D >> 21) + A;
      C = C + FBuffer[7] + 0xf6bb4b60 + (D ^ A ^ B);
      C = (C << 16 | C >> 16) + D;
      B = B + FBuffer[10] + 0xbebfbc70 + (C ^ D ^ A);
      B = (B << 23 | B >> 9) + C;
      A = A + FBuffer[13] + 0x289b7ec6 + (B ^ C ^ D);
      A = (A << 4 | A >> 28) + B;
      D = D + FBuffer[0] + 0xeaa127fa + (A ^ B ^ C);
      D = (D << 11 | D >> 21) + A;
      C = C + FBuffer[3] + 0xd4ef3085 + (D ^ A ^ B);
      C = (C << 16 | C >> 16) + D;
      B = B + FBuffer[6] + 0x04881d05 + (C ^ D ^ A);
      B = (B << 23 | B >> 9) + C;
      A = A + FBuffer[9] + 0xd9d4d039 + (B ^ C ^ D);
      A = (A << 4 | A >> 28) + B;
      D = D + FBuffer[12] + 0xe6db99e5 + (A ^ B ^ C);
      D = (D << 11 | D >> 21) + A;
      C = C + FBuffer[15] + 0x1fa27cf8 + (D ^ A ^ B);
      C = (C << 16 | C >> 16) + D;
      B = B + FBuffer[2] + 0xc4ac5665 + (C ^ D ^ A);
      B = (B << 23 | B >> 9) + C;
      A = A + FBuffer[0] + 0xf4292244 + (C ^ (B | ~D));
      A = (A << 6 | A >> 26) + B;
      D = D + FBuffer[7] + 0x432aff97 + (B ^ (A | ~C));
      D = (D << 10 | D >> 22) + A;
      C = C + FBuffer[14] + 0xab9423a7 + (A ^ (D | ~B));
      C = (C << 15 | C >> 17) + D;
      B = B + FBuffer[5] + 0xfc93a039 + (D ^ (C | ~A));
      B = (B << 21 | B >> 11) + C;
      A = A + FBuffer[12] + 0x655b59c3 + (C ^ (B | ~D));
      A = (A << 6 | A >> 26) + B;
      D = D + FBuffer[3] + 0x8f0ccc92 + (B ^ (A | ~C));
      D = (D << 10 | D >> 22) + A;
      C = C + FBuffer[10] + 0xffeff47d + (A ^ (D | ~B));
      C = (C << 15 | C >> 17) + D;
      B = B + FBuffer[1] + 0x85845dd1 + (D ^ (C | ~A));
      B = (B << 21 | B >> 11) + C;
      A = A + FBuffer[8] + 0x6fa87e4f + (C ^ (B | ~D));
      A = (A << 6 | A >> 26) + B;
      D = D + FBuffer[15] + 0xfe2ce6e0 + (B ^ (A | ~C));
      D = (D << 10 | D >> 22) + A;
      C = C + FBuffer[6] + 0xa3014314 + (A ^ (D | ~B));
      C = (C << 15 | C >> 17) + D;
      B = B + FBuffer[13] + 0x4e0811a1 + (D ^ (C | ~A));
      B = (B << 21 | B >> 11) + C;
      A = A + FBuffer[4] + 0xf7537e82 + (C ^ (B | ~D));
      A = (A << 6 | A >> 26) + B;
      D = D + FBuffer[11] + 0xbd3af235 + (B ^ (A | ~C));
      D = (D << 10 | D >> 22) + A;
      C = C + FBuffer[2] + 0x2ad7d2bb + (A ^ (D | ~B));
      C = (C << 15 | C >> 17) + D;
      B = B + FBuffer[9] + 0xeb86d391 + (D ^ (C | ~A));
      B = (B << 21 | B >> 11) + C;
      // Adding rather than assigning chains each block onto the result of all earlier ones.
      FDigest[0] += A;
      FDigest[1] += B;
      FDigest[2] += C;
      FDigest[3] += D;
      ClearBuffer();
    }
    
    public Md5Hasher() {
      Reset();
    }
    
    /// <summary>
    /// Restores the MD5 starting state and empties the block; Final calls this too, so a finished
    /// hash leaves the instance ready for new input.
    /// </summary>
    public void Reset()
    {
      ByteCount = 0L;
      FDigest[0] = 0x67452301;
      FDigest[1] = 0xefcdab89;
      FDigest[2] = 0x98badcfeu;
      FDigest[3] = 0x10325476;
      ClearBuffer();
    }
    public void Update([In] byte[] Data) {
      // A null array counts as empty input, so it adds nothing to the hash.
      var L = Data !=null ? Data.Length : 0;
      ByteCount += (uint)(L);
      var Index = 0;
      if (L > 0) {
        do {
          // When the rest of the input can fill the block, only the bytes that fit are copied and
          // the block is transformed. E.g. with FBufferIndex 60 and 10 bytes left, 4 bytes
          // complete the block and Transform resets the index to 0. The next pass then stores the
          // remaining 6 bytes at offset 0, leaving FBufferIndex at 6.
          if (64 - (int)(FBufferIndex) <= L) {
            // BlockCopy works on byte offsets into the uint array, so each word takes its bytes in
            // the host's memory order.
            System.Buffer.BlockCopy(Data, Index, FBuffer, (int)(FBufferIndex), 64 - (int)(FBufferIndex));
            L -= 64 - (int)(FBufferIndex);
            Index += 64 - (int)(FBufferIndex);
            Transform();
          } else {
            System.Buffer.BlockCopy(Data, Index, FBuffer, (int)(FBufferIndex), L);
            FBufferIndex += (uint)(L);
            L = 0;
          }
        } while(!(L <= 0));
      }
    }
    public byte[] Final() {
      // Marks the end of the message with a single 0x80 byte right after the data; the rest of the
      // block is already zero from ClearBuffer.
      System.Buffer.SetByte(FBuffer, (int)(FBufferIndex), 0x80);
      // The last eight bytes (words 14 and 15) must hold the length. If the marker landed at byte
      // 56 or later, this block is transformed as is and the length goes into a fresh zeroed
      // block. With 55 bytes buffered, the marker sits at byte 55 and one block suffices.
      if (FBufferIndex >= 56) {
        Transform();
      }
      // The bit length is split into two words: ByteCount << 3 keeps the low 32 bits, and shifting
      // right by 29 gives the high bits. E.g. 3 bytes give 24 and 0.
      FBuffer[14] = (uint)(ByteCount << 3);
      FBuffer[15] = (uint)((ulong)ByteCount >> 29);
      Transform();
      var result = new byte[16] ;
      // The four state words become the 16-byte result in memory order.
      System.Buffer.BlockCopy(FDigest, 0, result, 0, 16);
      Reset();
      return result;
    }
    /// <summary>
    /// Resets first, so any unfinished Update calls are discarded before hashing Data.
    /// </summary>
    public byte[] ComputeHash([In] byte[] Data) {
      Reset();
      Update(Data);
      var result = Final();
      return result;
    }
    /// <summary>
    /// Free, ClassType and the members below only forward to TObjectHelper with this instance or
    /// the given class reference; they keep no state of their own.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }
    public Elrevia.Delphi.ClassReference ClassType() {
      var result = TObjectHelper.ClassType(this);
      return result;
    }
    [TMethod(0x00000004)]
    public static string ClassName(ClassReference Self) {
      var result = TObjectHelper.ClassName(Self);
      return result;
    }
    [TMethod(0x00000004)]
    public static bool ClassNameIs(ClassReference Self, [In] string Name) {
      var result = TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }
    [TMethod(0x00000004)]
    public static Elrevia.Delphi.ClassReference ClassParent(ClassReference Self) {
      var result = TObjectHelper.ClassParent(Self);
      return result;
    }
    [TMethod(0x00000004)]
    public static System.Type ClassInfo(ClassReference Self) {
      var result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    [TMethod(0x00000004)]
    public static bool InheritsFrom(ClassReference Self, Elrevia.Delphi.ClassReference AClass) {
      var result = TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }
    [TMethod(0x00000004)]
    public static MemberInfo MethodAddress(ClassReference Self, [In] string AName) {
      var result = TObjectHelper.MethodAddress(Self, AName);
      return result;
    }
    [TMethod(0x00000004)]
    public static string MethodName(ClassReference Self, MemberInfo ACode) {
      var result = TObjectHelper.MethodName(Self, ACode);
      return result;
    }
    public object FieldAddress([In] string AName) {
      var result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
