/*
 * Wraps an unmanaged XSQLDA descriptor held in one block from Marshal.AllocHGlobal. AllocSQLDA
 * sizes the block for n variable slots and zero-fills it. It then writes the version and count
 * fields and builds one TSQLVARAccessor for each slot, pointing into the same block. FreeSQLDA
 * frees the accessors and then the block, and Dispose calls it once. The header properties read
 * and write fixed byte offsets directly in the block, so they need AllocSQLDA to have run first.
 */
using Elrevia.Delphi;
using Devart.Dac.Units;
using Devart.IbDac.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.IbDac
{
[TUnitName("Devart.IbDac.IBCClassesUni")]
public partial class TSQLDA : System.IDisposable
{
  internal TGDSConnection FConnection;
  /// <summary>
  /// This is the start of the unmanaged block. IntPtr.Zero means nothing is allocated, which both
  /// AllocSQLDA and FreeSQLDA test.
  /// </summary>
  internal IntPtr FXSQLDA;
  /// <summary>
  /// In AllocSQLDA this picks the version number, the header size and the slot stride.
  /// </summary>
  internal TXSQLVARType FXSQLVARType;
  /// <summary>
  /// There is one accessor for each slot, in the same order as the slots in the block.
  /// </summary>
  internal TSQLVARAccessor[] FXSQLVARs;
  protected internal bool Disposed_;

  internal short GetVersion()
  {
    short Result;
    // Version is the 16-bit value at offset 0 of the header.
    Result = Marshal.ReadInt16(FXSQLDA);
    return Result;
  }

  internal void SetVersion([In] short Value)
  {
    Marshal.WriteInt16(FXSQLDA, Value);
  }

  internal string GetSqldaid()
  {
    string Result = default;
    return Result;
  }

  internal void SetSqldaid([In] string Value)
  {
  }

  /// <summary>
  /// The header offsets used here are the byte count at 12, sqln (exposed as Capacity) at 16, sqld
  /// (UsedCount) at 18 and the sqlvar pointer at 20.
  /// </summary>
  internal int GetSqldabc()
  {
    int Result;
    Result = Marshal.ReadInt32(FXSQLDA, 12);
    return Result;
  }

  internal void SetSqldabc([In] int Value)
  {
    Marshal.WriteInt32(FXSQLDA, 12, Value);
  }

  internal short GetSqln()
  {
    short Result;
    Result = Marshal.ReadInt16(FXSQLDA, 16);
    return Result;
  }

  internal void SetSqln([In] short Value)
  {
    Marshal.WriteInt16(FXSQLDA, 16, Value);
  }

  internal short GetSqld()
  {
    short Result;
    Result = Marshal.ReadInt16(FXSQLDA, 18);
    return Result;
  }

  internal void SetSqld([In] short Value)
  {
    Marshal.WriteInt16(FXSQLDA, 18, Value);
  }

  internal IntPtr GetSqlvar()
  {
    IntPtr Result;
    Result = Marshal.ReadIntPtr(FXSQLDA, 20);
    return Result;
  }

  internal void SetSqlvar([In] IntPtr Value)
  {
    Marshal.WriteIntPtr(FXSQLDA, 20, Value);
  }

  internal TSQLVARAccessor GetSQLVars(int Index)
  {
    TSQLVARAccessor Result;
    // Index must be below the n last passed to AllocSQLDA.
    Result = FXSQLVARs[Index];
    return Result;
  }

  public TSQLDA(TGDSConnection Connection, TXSQLVARType SQLVARType)
  {
    FConnection = Connection;
    FXSQLVARType = SQLVARType;
  }

  public virtual void Dispose()
  {
    // The flag makes repeated Dispose calls do nothing after the first.
    if (!Disposed_)
    {
      FreeSQLDA();
      Disposed_ = true;
    }
  }

  public void AllocSQLDA(int n)
  {
    // Capacity is read only when a block exists, so the null pointer is never dereferenced. If a
    // block exists and n equals its capacity, the block and its contents are kept.
    if (FXSQLDA == IntPtr.Zero || Capacity != n)
    {
      // A negative n leaves the current block untouched.
      if (n >= 0)
      {
        FreeSQLDA();
        FXSQLDA = Marshal.AllocHGlobal(IBCClassesUni.XSQLDA_LENGTH(n, FXSQLVARType));
        // Zero-filling makes every header and slot field start at zero before the version and
        // counts are written.
        MemUtils.FillChar(FXSQLDA, IBCClassesUni.XSQLDA_LENGTH(n, FXSQLVARType), (byte)0);
        if (FXSQLVARType == TXSQLVARType.vtGDS)
          Version = 1;
        else
          Version = 2;
        System.Array.Resize(ref FXSQLVARs, n);
        // Every entry gets a fresh accessor, so entries carried over by the resize are never
        // reused.
        for (int i = 0, loopTo = n - 1; i <= loopTo; i++)
        {
          FXSQLVARs[i] = new TSQLVARAccessor(this);
          // For example, with n = 3 and vtGDS the slots start at XSQLDA_LENGTH(0) plus 0, 152 and
          // 304. Other types step by 300 instead.
          if (FXSQLVARType == TXSQLVARType.vtGDS)
            FXSQLVARs[i].SetXSQLVAR(MemUtils.PtrOffset(FXSQLDA, IBCClassesUni.XSQLDA_LENGTH(0, FXSQLVARType) + (i * 152)), FXSQLVARType);
          else
            FXSQLVARs[i].SetXSQLVAR(MemUtils.PtrOffset(FXSQLDA, IBCClassesUni.XSQLDA_LENGTH(0, FXSQLVARType) + (i * 300)), FXSQLVARType);
        }

        // Capacity and UsedCount are both set to n after the cast to short.
        Capacity = (short)n;
        UsedCount = (short)n;
      }
    }
  }

  public void FreeSQLDA()
  {
    if (FXSQLDA != IntPtr.Zero)
    {
      // When FXSQLVARs is null the loop bound is -1, so the loop does not run.
      for (int i = 0, loopTo = (FXSQLVARs != null ? FXSQLVARs.Length : 0) - 1; i <= loopTo; i++)
        FXSQLVARs[i].Free();
      FXSQLVARs = new TSQLVARAccessor[0];
      Marshal.FreeHGlobal(FXSQLDA);
      // Resetting the pointer makes repeated calls do nothing and lets AllocSQLDA allocate again.
      FXSQLDA = IntPtr.Zero;
    }
  }

  [Browsable(false)]
  public short Version
  {
    get
    {
      short Result;
      Result = GetVersion();
      return Result;
    }

    [param: In]
    set
    {
      SetVersion(value);
    }
  }

  [Browsable(false)]
  public string SqldaID
  {
    get
    {
      string Result;
      Result = GetSqldaid();
      return Result;
    }

    [param: In]
    set
    {
      SetSqldaid(value);
    }
  }

  [Browsable(false)]
  public int ByteCount
  {
    get
    {
      int Result;
      Result = GetSqldabc();
      return Result;
    }

    [param: In]
    set
    {
      SetSqldabc(value);
    }
  }

  [Browsable(false)]
  public short Capacity
  {
    get
    {
      short Result;
      Result = GetSqln();
      return Result;
    }

    [param: In]
    set
    {
      SetSqln(value);
    }
  }

  [Browsable(false)]
  public short UsedCount
  {
    get
    {
      short Result;
      Result = GetSqld();
      return Result;
    }

    [param: In]
    set
    {
      SetSqld(value);
    }
  }

  [Browsable(false)]
  public IntPtr SqlVar
  {
    get
    {
      IntPtr Result;
      Result = GetSqlvar();
      return Result;
    }

    [param: In]
    set
    {
      SetSqlvar(value);
    }
  }

  [IndexerName("Vars")]
  [Browsable(false)]
  public TSQLVARAccessor this[int Index]
  {
    get
    {
      TSQLVARAccessor Result;
      Result = GetSQLVars(Index);
      return Result;
    }
  }

  public void Free()
  {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(ClassReference))]
  public ClassReference ClassType()
  {
    return TObjectHelper.ClassType(this);
  }

  [TMethod(4u)]
  public static string ClassName(SQLDAFactory Self)
  {
    return TObjectHelper.ClassName(Self);
  }

  [TMethod(4u)]
  public static bool ClassNameIs(SQLDAFactory Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }

  [TMethod(4u)]
  [return: TAliasType(typeof(ClassReference))]
  public static ClassReference ClassParent(SQLDAFactory Self)
  {
    return TObjectHelper.ClassParent(Self);
  }

  [TMethod(4u)]
  public static Type ClassInfo(SQLDAFactory Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }

  [TMethod(4u)]
  public static bool InheritsFrom(SQLDAFactory Self, ClassReference AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }

  [TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(SQLDAFactory Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }

  [TMethod(4u)]
  public static string MethodName(SQLDAFactory Self, System.Reflection.MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }

  public object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }

  public void Dispatch(ref object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }

  static TSQLDA()
  {
    // This runs IBCClassesUni's static initialization, which supplies XSQLDA_LENGTH, before TSQLDA
    // is used.
    RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCClassesUni).TypeHandle);
  }
}

}
