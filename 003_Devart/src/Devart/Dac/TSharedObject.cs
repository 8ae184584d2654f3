/*
 * A manually reference-counted object. Construction starts the count at 1, AddRef raises it and
 * Free or Release lowers it. Only the call that finds the count at 1 actually frees the instance
 * and any GC handle created on demand by GetGCHandle. Dispose zeroes the count, after which
 * CheckValid throws, so the count doubles as a validity marker.
 */
namespace Devart.Dac
{
  using System;
  using Elrevia.Delphi;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using Elrevia.Vcl.Units;
  using Devart.Dac.Units;

  [TUnitName("Devart.Dac.MemData")]
  public partial class TSharedObject : IDisposable
  {
    protected internal int FRefCount = 0;

    /// <summary>
    /// The creator holds the first reference, so a new object has RefCount 1.
    /// </summary>
    public TSharedObject() : base()
    {
      AddRef();
    }

    protected internal IntPtr FGCHandle = (IntPtr) 0;

    [Browsable(false)]
    public IntPtr GCHandle
    {
      get
      {
        IntPtr Result = GetGCHandle();
        return Result;
      }
    }

    /// <summary>
    /// Allocates the handle only on first request and reuses it afterwards; Free releases it when
    /// the last reference goes.
    /// </summary>
    protected internal IntPtr GetGCHandle()
    {
      if (FGCHandle == IntPtr.Zero)
        FGCHandle = MemUtils.AllocGCHandle(this, false);
      IntPtr Result = FGCHandle;
      return Result;
    }

    [Browsable(false)]
    public int RefCount
    {
      get
      {
        int Result = FRefCount;
        return Result;
      }
    }

    protected internal bool Disposed_ = false;

    /// <summary>
    /// Zeroing the count makes CheckValid fail and makes any later Free throw.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FRefCount = 0;
        Disposed_ = true;
      }
    }

    /// <summary>
    /// A count of 0 or below throws. For example, after one AddRef the count is 2: the first Free
    /// lowers it to 1 and the second frees the handle and the object.
    /// </summary>
    public void Free()
    {
      if (this != null)
      {
        if (FRefCount <= 0)
          DelphiRtl.AssertFailed(ClassName(ClassType() as SharedObjectFactory) + ".Free RefCount = " + SysUtils.IntToStr(FRefCount), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\MemData.pas", 8029);
        if (FRefCount == 1)
        {
          if (FGCHandle != IntPtr.Zero)
            MemUtils.FreeGCHandle(FGCHandle);
          Elrevia.Delphi.TObjectHelper.Free(this);
        }
        else
          FRefCount--;
      }
    }

    public void CheckValid()
    {
      if (FRefCount == 0)
        throw new Exception(Devart.Dac.Units.DAConsts.SInvalidSharedObject);
    }

    public void AddRef()
    {
      FRefCount++;
    }

    /// <summary>
    /// Same as Free, so each AddRef needs a matching Release or Free.
    /// </summary>
    public void Release()
    {
      Free();
    }

    public virtual void Disconnect()
    {
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [TMethod((uint) 3 + 1)]
    public static string ClassName(TSharedObject.SharedObjectFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static bool ClassNameIs(TSharedObject.SharedObjectFactory Self, [In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod((uint) 3 + 1)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TSharedObject.SharedObjectFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static System.Type ClassInfo(TSharedObject.SharedObjectFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static bool InheritsFrom(TSharedObject.SharedObjectFactory Self, ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod((uint) 3 + 1)]
    public static System.Reflection.MemberInfo MethodAddress(TSharedObject.SharedObjectFactory Self, [In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod((uint) 3 + 1)]
    public static string MethodName(TSharedObject.SharedObjectFactory Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the MemData type's static constructor to run before this class is first used.
    /// </summary>
    static TSharedObject()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
    }
  }
}
