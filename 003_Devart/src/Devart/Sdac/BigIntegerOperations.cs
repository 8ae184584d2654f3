/*
 * Implements signed multi-word integer arithmetic over a fixed layout of 130 little-endian 32-bit
 * words in two's complement, with the sign in the top bit of word 129 and a separate word count.
 * Operands arrive as pointers to unmanaged blocks, which each method wraps in a NativeBigInteger
 * constructed without allocation; results come back as BigIntegerStruct values. Mul64 builds a
 * temporary operand with CreatePBigInteger64 and passes it to Mul, which reduces both sides to
 * magnitudes through NEGATEPtr and restores the sign at the end. CreatePBigIntegerBCD turns packed
 * decimal digits into a value by repeated Mul64 and Add on scratch buffers.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Sdac.Units;
using Devart.Sdac;

namespace Devart.Sdac
{
  internal partial class BigIntegerOperations
  {
    /// <summary>
    /// Sets the pointed-to block to zero: all 130 words cleared and a length of one, the zero form
    /// that NEGATEPtr tests for.
    /// </summary>
    [TMethodAttribute(4u)]
    public static void CreatePBigIntegerPtr(BigIntegerOperationsClass Self, [In] IntPtr PBigInt)
    {
      NativeBigInteger Big = new NativeBigInteger(PBigInt, false);
      try
      {
        Big.DataLength = 1;
        Big.ClearData();
      }
      finally
      {
        Big.Free();
      }
    }

    /// <summary>
    /// Writes the same zero value as CreatePBigIntegerPtr straight into a managed struct; Add, Mul
    /// and NEGATEPtr start their results from it.
    /// </summary>
    [TMethodAttribute(4u)]
    public static void CreateRBigIntegerStruct(BigIntegerOperationsClass Self, ref BigIntegerStruct BigInt)
    {
      BigInt.DataLength = 1;
      int i = 0;
      do {
        BigInt.Data[i] = 0;
        i++;
      } while(i != 130);
    }

    /// <summary>
    /// Loads a 64-bit value low word first, 32 bits per word, so it fills at most two words; e.g.
    /// 0x100000002 gives word 0 = 2, word 1 = 1, length 2. Because the shift is logical, a negative
    /// Value is stored as its unsigned bit pattern, so -1 becomes two words of 0xFFFFFFFF, i.e.
    /// 2^64 − 1.
    /// </summary>
    [TMethodAttribute(4u)]
    public static void CreatePBigInteger64(BigIntegerOperationsClass Self, [In] IntPtr PBigInt, [In] long Value)
    {
      NativeBigInteger Big = new NativeBigInteger(PBigInt, false);
      try
      {
        // Clearing comes first because the loop writes only the words it needs, and Mul64 passes a
        // block fresh from AllocHGlobal.
        Big.ClearData();
        Big.DataLength = 0;
        while (Value != 0 && Big.DataLength < 130)
        {
          Big[Big.DataLength] = (uint)(Value & 0xFFFFFFFF);
          Value = Value >>> 32;
          Big.DataLength = Big.DataLength + 1;
        }
        if (Value != 0 || ((long)Big[129] & 0x80000000) != 0)
          throw new Exception("Positive overflow in constructor.");
        // Zero leaves the loop with length 0; the zero form used throughout has length one.
        if (Big.DataLength == 0)
          Big.DataLength = 1;
      }
      finally
      {
        Big.Free();
      }
    }

    /// <summary>
    /// Converts the packed decimal digits of a TBcd into a non-negative integer, reading only
    /// Precision and the 32 digit bytes. Each byte holds two digits, high nibble first, so bytes
    /// are walked from the last digit byte back to byte 0, adding the digit pair times OneBase into
    /// Base and multiplying OneBase by 100 (or 10) each step.
    /// </summary>
    [TMethodAttribute(4u)]
    public static void CreatePBigIntegerBCD(BigIntegerOperationsClass Self, [In] IntPtr PBigInt, [In] TBcd Value)
    {
      int i;
      NativeBigInteger Base;
      int Dig = 0;
      NativeBigInteger OneBase = null;
      Base = null;
      NativeBigInteger Tmp = null;
      NativeBigInteger Result = null;
      int MaxPrec;
      byte[] bcd;
      try
      {
        OneBase = new NativeBigInteger(IntPtr.Zero, true);
        Base = new NativeBigInteger(IntPtr.Zero, true);
        Tmp = new NativeBigInteger(IntPtr.Zero, true);
        Result = new NativeBigInteger(PBigInt, false);
        // OneBase is the place value of the current byte and starts at 1; Base accumulates the sum
        // starting from zero.
        CreatePBigInteger64(BigIntegerOperationsClass.Instance, OneBase.BigIntegerPtr, 1);
        CreatePBigIntegerPtr(BigIntegerOperationsClass.Instance, Base.BigIntegerPtr);
        int LastIndex;
        bcd = new byte[32];
        i = 0;
        do {
          bcd[i] = Value[i];
          i++;
        } while(i != 32);
        // Index of the last byte holding digits. Precision 3 ("123", bytes 0x12 0x30) gives 1,
        // with that byte's low nibble unused; Precision 4 ("1234", bytes 0x12 0x34) gives 2,
        // decremented to 1 below.
        LastIndex = Value.Precision >>> 1;
        if ((Value.Precision & 0x1) == 0)
          LastIndex--;
        i = LastIndex;
        if (i >= 0)
        {
          do {
            MaxPrec = 100;
            // With odd precision the last byte carries one digit in its high nibble, so it adds 0
            // to 9 and the next place value is ×10 rather than ×100. Tracing "123": i=1 adds 3×1
            // and OneBase becomes 10; i=0 adds 12×10, giving 123.
            if (i == LastIndex)
            {
              if ((Value.Precision & 0x1) == 0)
                Dig = (bcd[i] & 0xF) + ((bcd[i] & 0xF0) >>> 4) * 10;
              else
              {
                Dig = ((bcd[i] & 0xF0) >>> 4);
                MaxPrec = 10;
              }
            }
            else
              Dig = (bcd[i] & 0xF) + ((bcd[i] & 0xF0) >>> 4) * 10;
            // A nibble above 9 makes the value reach MaxPrec, which no valid decimal digit pair
            // can.
            if (Dig >= MaxPrec)
            {
              Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 3055);
            }
            Tmp.BigInteger = Mul64(Self, OneBase.BigIntegerPtr, Dig);
            Base.BigInteger = Add(Self, Base.BigIntegerPtr, Tmp.BigIntegerPtr);
            // After byte 0 no further place value is needed, so the multiplication is skipped.
            if ((i - 1) >= 0)
              OneBase.BigInteger = Mul64(Self, OneBase.BigIntegerPtr, MaxPrec);
            i--;
          } while(i != -1);
        }
        // Clearing first removes any earlier content of the caller's block beyond Base's length
        // before the words are copied.
        Result.ClearData();
        for (i = 0; i < Base.DataLength; i++)
          Result[i] = Base[i];
        Result.DataLength = Base.DataLength;
      }
      finally
      {
        OneBase.Free(); Base.Free(); Tmp.Free(); Result.Free();
      }
    }

    /// <summary>
    /// Adds two values word by word with a 64-bit carry, over the longer operand's length. Negative
    /// values produced by NEGATEPtr keep all 130 words (high words 0xFFFFFFFF), so mixed signs run
    /// over the full width and a carry out of word 129 is dropped, which is two's-complement
    /// wraparound. Example: 0xFFFFFFFF + 1 gives word 0 = 0, carry 1 stored as word 1, length 2.
    /// </summary>
    [TMethodAttribute(4u)]
    public static BigIntegerStruct Add(BigIntegerOperationsClass Self, [In] IntPtr PBigInt1, [In] IntPtr PBigInt2)
    {
      BigIntegerStruct Result = default(BigIntegerStruct);
      Result.__Initialize__();
      int i;
      long Tmp, Carry;
      int SignWord;
      NativeBigInteger Big1 = new NativeBigInteger(PBigInt1, false);
      NativeBigInteger Big2 = new NativeBigInteger(PBigInt2, false);
      try
      {
        CreateRBigIntegerStruct(BigIntegerOperationsClass.Instance, ref Result);
        if (Big1.DataLength > Big2.DataLength)
          Result.DataLength = Big1.DataLength;
        else
          Result.DataLength = Big2.DataLength;
        Carry = 0L;
        for (i = 0; i < Result.DataLength; i++)
        {
          Tmp = ((long)(ulong)Big1[i] + (long)(ulong)Big2[i]) + Carry;
          Carry = Tmp >>> 32;
          Result.Data[i] = (uint)(Tmp & 0xFFFFFFFF);
        }
        if (Carry != 0 && Result.DataLength < 130)
        {
          Result.Data[Result.DataLength] = (uint)Carry;
          Result.DataLength = Result.DataLength + 1;
        }
        // Trims leading zero words but keeps at least one, so zero ends with length 1.
        while ((Result.DataLength > 1 && Result.Data[Result.DataLength - 1] == 0))
          Result.DataLength = Result.DataLength - 1;
        // Overflow means both operands share a sign but the sum's sign bit differs, e.g. two large
        // positives whose sum sets bit 31 of word 129.
        SignWord = 129;
        if ((Big1[SignWord] & 0x80000000) == (Big2[SignWord] & 0x80000000)
          && (Result.Data[SignWord] & 0x80000000) != (Big1[SignWord] & 0x80000000))
          throw new Exception("overflow!");
      }
      finally
      {
        Big1.Free(); Big2.Free();
      }
      return Result;
    }

    /// <summary>
    /// Two's-complement negation: inverts all 130 words, then adds 1, carrying upward until a word
    /// does not wrap. Zero is answered up front because its inverted-plus-one pattern is zero again
    /// and would fail the sign-change test below.
    /// </summary>
    [TMethodAttribute(4u)]
    public static BigIntegerStruct NEGATEPtr(BigIntegerOperationsClass Self, [In] IntPtr PBigInt)
    {
      BigIntegerStruct Result = default(BigIntegerStruct);
      Result.__Initialize__();
      int i, i0;
      long Tmp, Carry;
      NativeBigInteger Big = new NativeBigInteger(PBigInt, false);
      try
      {
        if (Big.DataLength == 1 && Big[0] == 0)
        {
          CreateRBigIntegerStruct(BigIntegerOperationsClass.Instance, ref Result);
          return Result;
        }
        i = 0;
        do {
          Result.Data[i] = ~Big[i];
          i++;
        } while(i != 130);
        Carry = 1L;
        for (i0 = 0; Carry != 0 && i0 < 130; i0++)
        {
          Tmp = Result.Data[i0];
          Tmp++;
          Result.Data[i0] = (uint)(Tmp & 0xFFFFFFFF);
          Carry = Tmp >>> 32;
        }
        // For any non-zero value the sign must flip; it stays the same only for the minimum value
        // (0x80000000 in word 129, all else zero), whose negation cannot be represented.
        if ((Big[129] & 0x80000000) == (Result.Data[129] & 0x80000000))
          throw new Exception("Overflow in negation.");
        // A negative result keeps 130 words; a positive one is trimmed to its highest non-zero
        // word.
        Result.DataLength = 130;
        while ((Result.DataLength > 1 && Result.Data[Result.DataLength - 1] == 0))
          Result.DataLength = Result.DataLength - 1;
      }
      finally
      {
        Big.Free();
      }
      return Result;
    }

    /// <summary>
    /// Copies a managed struct into a temporary self-allocated block so NEGATEPtr can work on a
    /// pointer; assigning the whole struct writes every word, so the unzeroed allocation needs no
    /// clearing.
    /// </summary>
    [TMethodAttribute(4u)]
    public static BigIntegerStruct NEGATE(BigIntegerOperationsClass Self, [In] BigIntegerStruct BigInt)
    {
      NativeBigInteger Big;
      BigIntegerStruct Result;
      Big = new NativeBigInteger(IntPtr.Zero, true);
      try
      {
        Big.BigInteger = BigInt;
        Result = NEGATEPtr(Self, Big.BigIntegerPtr);
        Result.CloneData();
      }
      finally
      {
        Big.Free();
      }
      return Result;
    }

    /// <summary>
    /// Signed multiplication: both operands become non-negative magnitudes, are multiplied with the
    /// schoolbook method on 32-bit words, and the result is negated when exactly one input was
    /// negative.
    /// </summary>
    [TMethodAttribute(4u)]
    public static BigIntegerStruct Mul(BigIntegerOperationsClass Self, [In] IntPtr PBigInt1, [In] IntPtr PBigInt2)
    {
      BigIntegerStruct Result = default(BigIntegerStruct), Big1 = default(BigIntegerStruct), Big2 = default(BigIntegerStruct);
      Result.__Initialize__();
      Big1.__Initialize__();
      Big2.__Initialize__();
      long Product;
      int Index, Idx;
      long Carry;
      int Idx2;
      NativeBigInteger BigInt1 = new NativeBigInteger(PBigInt1, false);
      NativeBigInteger BigInt2 = new NativeBigInteger(PBigInt2, false);
      try
      {
        bool Sign1, Sign2, Same;
        uint Digit1, Digit2;
        int SignWord = 129;
        Sign1 = false;
        Sign2 = false;
        try
        {
          if ((BigInt1[SignWord] & 0x80000000) != 0)
          {
            Sign1 = true;
            Big1 = NEGATEPtr(Self, PBigInt1);
            Big1.CloneData();
          }
          else
          {
            Big1 = BigInt1.BigInteger;
            Big1.CloneData();
          }
          if ((BigInt2[SignWord] & 0x80000000) != 0)
          {
            Sign2 = true;
            Big2 = NEGATEPtr(Self, PBigInt2);
            Big2.CloneData();
          }
          else
          {
            Big2 = BigInt2.BigInteger;
            Big2.CloneData();
          }
        }
        catch (Exception)
        {
        }
        CreateRBigIntegerStruct(BigIntegerOperationsClass.Instance, ref Result);
        for (Index = 0; Index < Big1.DataLength; Index++)
        {
          if (Big1.Data[Index] != 0)
          {
            Carry = 0L;
            Idx = Index;
            for (Idx2 = 0; Idx2 < Big2.DataLength; Idx2++)
            {
              Digit1 = Big1.Data[Index];
              Digit2 = Big2.Data[Idx2];
              // Digit1×Digit2 plus the stored word plus the carry can reach 2^64 − 1, which wraps
              // the long negative, but the mask and the logical shift read the bits as unsigned,
              // so the low word and carry stay correct.
              Product = (long)((ulong)Digit1 * (ulong)Digit2);
              Product = Product + Result.Data[Idx] + Carry;
              Result.Data[Idx] = (uint)(Product & 0xFFFFFFFF);
              Carry = Product >>> 32;
              Idx++;
            }
            // Row Index writes words Index through Index+Big2.DataLength−1, and earlier rows never
            // reached the slot after that, so the final carry is assigned rather than added.
            if (Carry != 0)
              Result.Data[Index + Big2.DataLength] = (uint)Carry;
          }
        }
        // A product needs at most the sum of the two word counts; the cap and trim bring it back
        // to the 130-word form.
        Result.DataLength = Big1.DataLength + Big2.DataLength;
        if (Result.DataLength > 130)
          Result.DataLength = 130;
        while ((Result.DataLength > 1 && Result.Data[Result.DataLength - 1] == 0))
          Result.DataLength = Result.DataLength - 1;
        // Magnitudes are non-negative, so a set sign bit means the product does not fit. The one
        // exception is a product of exactly 2^4159 with opposite signs: its pattern (0x80000000 in
        // word 129, lower words zero) is already the minimum negative value, so it is returned
        // without negation.
        if ((Result.Data[SignWord] & 0x80000000) != 0)
        {
          if ((Sign1 != Sign2 && Result.Data[SignWord] == 0x80000000))
          {
            if (Result.DataLength == 1)
            {
              return Result;
            }
            else
            {
              Same = true;
              Index = 0;
              for (; Index < Result.DataLength - 1 & Same; Index++)
                if (Result.Data[Index] != 0)
                  Same = false;
              if (Same)
              {
                return Result;
              }
            }
          }
          throw new Exception("Multiplication overflow.");
        }
        if (Sign1 != Sign2)
        {
          Result = NEGATE(Self, Result);
          Result.CloneData();
        }
      }
      finally
      {
        BigInt1.Free(); BigInt2.Free();
      }
      return Result;
    }

    /// <summary>
    /// Loads the long into a temporary block through CreatePBigInteger64 and multiplies with Mul;
    /// CreatePBigIntegerBCD uses this to scale by digit pairs and by 10 or 100.
    /// </summary>
    [TMethodAttribute(4u)]
    public static BigIntegerStruct Mul64(BigIntegerOperationsClass Self, [In] IntPtr PBigInt1, [In] long Value)
    {
      NativeBigInteger Big;
      BigIntegerStruct Result;
      Big = new NativeBigInteger(IntPtr.Zero, true);
      try
      {
        CreatePBigInteger64(BigIntegerOperationsClass.Instance, Big.BigIntegerPtr, Value);
        Result = Mul(Self, PBigInt1, Big.BigIntegerPtr);
        Result.CloneData();
      }
      finally
      {
        Big.Free();
      }
      return Result;
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }
  }
}
