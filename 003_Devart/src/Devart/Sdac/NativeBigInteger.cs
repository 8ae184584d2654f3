/*
 * Wraps one unmanaged block holding a big integer: 130 32-bit words at byte offsets 0 to 519 (word
 * n at n×4), followed by a 32-bit word count at offset 520, 524 bytes in all. The block is either
 * borrowed from the caller or allocated here with AllocHGlobal, and only a block allocated here is
 * freed, by Dispose or when SetBigIntegerPtr replaces it. The BigInteger property copies the whole
 * block to or from a managed BigIntegerStruct.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Sdac.Units;
using Devart.Sdac;

namespace Devart.Sdac
{
  internal partial class NativeBigInteger : IDisposable
  {
    /// <summary> Dispose method. </summary>
    public virtual void Dispose()
    {
      // Disposed_ stops a second call from freeing the same block twice; a borrowed block is never
      // freed here.
      if (!Disposed_)
      {
        if (FSelfAllocated)
          Marshal.FreeHGlobal(FBigIntegerPtr);
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Zeroes all 130 words but leaves the word count unchanged; callers set DataLength themselves.
    /// </summary>
    public void ClearData()
    {
      int i = 0;
      do {
        this[i] = 0;
        i++;
      } while(i != 130);
    }

    [BrowsableAttribute(false)]
    public int DataLength
    {
      get { int Result = GetDataLength(); return Result; }
      set { SetDataLength(value); }
    }

    [BrowsableAttribute(false)]
    public IntPtr DataPtr
    {
      get { IntPtr Result = GetDataPtr(); return Result; }
    }

    [BrowsableAttribute(false), IndexerName("Data")]
    public uint this[int Index]
    {
      get { uint Result = GetData(Index); return Result; }
      set { SetData(Index, value); }
    }

    [BrowsableAttribute(false)]
    public IntPtr BigIntegerPtr
    {
      get { IntPtr Result = FBigIntegerPtr; return Result; }
      set { SetBigIntegerPtr(value); }
    }

    [BrowsableAttribute(false)]
    public BigIntegerStruct BigInteger
    {
      get { BigIntegerStruct Result = GetBigInteger(); Result.CloneData(); return Result; }
      set { SetBigInteger(value); }
    }

    protected internal bool FSelfAllocated;
    protected internal IntPtr FBigIntegerPtr;
    protected internal bool Disposed_;
    /// <summary>
    /// Frees a self-allocated block before adopting Value and clears FSelfAllocated, so the adopted
    /// pointer is treated as borrowed and not freed later.
    /// </summary>
    protected internal void SetBigIntegerPtr([In] IntPtr Value)
    {
      if (FSelfAllocated)
      {
        Marshal.FreeHGlobal(FBigIntegerPtr);
        FSelfAllocated = false;
      }
      FBigIntegerPtr = Value;
    }

    protected internal int GetDataLength()
    {
      // Offset 520 lies just past the 130 four-byte words.
      int Result = Marshal.ReadInt32(FBigIntegerPtr, 520);
      return Result;
    }

    protected internal void SetDataLength([In] int Value)
    {
      Marshal.WriteInt32(FBigIntegerPtr, 520, Value);
    }

    protected internal IntPtr GetDataPtr()
    {
      IntPtr Result = FBigIntegerPtr;
      return Result;
    }

    protected internal uint GetData([In] int Index)
    {
      // Index is shifted into a byte offset, e.g. word 3 at byte 12; callers keep Index in 0 to
      // 129 so the access stays inside the word area.
      uint Result = (uint)Marshal.ReadInt32(FBigIntegerPtr, (Index << 2));
      return Result;
    }

    protected internal void SetData([In] int Index, [In] uint Value)
    {
      Marshal.WriteInt32(FBigIntegerPtr, (Index << 2), (Int32)Value);
    }

    /// <summary>
    /// Copies all 130 words regardless of DataLength, so words above the length are carried along
    /// as well.
    /// </summary>
    protected internal BigIntegerStruct GetBigInteger()
    {
      int i;
      BigIntegerStruct Result = default(BigIntegerStruct);
      Result.__Initialize__();
      Result.DataLength = DataLength;
      i = 0;
      do {
        Result.Data[i] = this[i];
        i++;
      } while(i != 130);
      return Result;
    }

    /// <summary>
    /// Writes the length and every word, fully overwriting the block; the pointer must be non-zero.
    /// </summary>
    protected internal void SetBigInteger([In] BigIntegerStruct Value)
    {
      if (FBigIntegerPtr == IntPtr.Zero)
      {
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 2940);
      }
      DataLength = Value.DataLength;
      int i = 0;
      do {
        this[i] = Value.Data[i];
        i++;
      } while(i != 130);
    }

    /// <summary>
    /// With Allocate true the pointer argument is ignored and a fresh 524-byte block is taken;
    /// AllocHGlobal does not zero it, so it must be filled through ClearData, SetBigInteger or
    /// CreatePBigInteger64 before it is read.
    /// </summary>
    public NativeBigInteger(IntPtr BigIntegerPtr, bool Allocate)
    {
      if (!Allocate)
        FBigIntegerPtr = BigIntegerPtr;
      else
      {
        FBigIntegerPtr = Marshal.AllocHGlobal(524);
        FSelfAllocated = true;
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }
  }
}
