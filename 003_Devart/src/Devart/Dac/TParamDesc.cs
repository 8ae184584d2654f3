/*
 * Describes one command parameter: its name, data and sub-data type, direction, size, value and
 * null, bound, national and end-of-line flags. The value is a variant that can also hold a
 * reference-counted TSharedObject. SetValue derives the null flag from the value, while SetNull
 * drives the value from the flag. GetObject insists that any non-empty value is a shared object.
 * Owning lists free descriptors through Free, which goes through a shared helper.
 */
namespace Devart.Dac
{
  using System;

  using Elrevia.Delphi;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Units;
  using Devart.Dac.Units;

  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TParamDesc : IDisposable
  {
    protected internal string FName = "";

    protected internal string Name
    {
      get
      {
        string Result = FName;
        return Result;
      }
      set
      {
        FName = value;
      }
    }

    protected internal ushort FDataType = (ushort) 0;

    protected internal ushort DataType
    {
      get
      {
        ushort Result = FDataType;
        return Result;
      }
      set
      {
        FDataType = value;
      }
    }

    protected internal ushort FSubDataType = (ushort) 0;

    protected internal ushort SubDataType
    {
      get
      {
        ushort Result = FSubDataType;
        return Result;
      }
      set
      {
        FSubDataType = value;
      }
    }

    protected internal TParamDirection FParamType = TParamDirection.pdInput;

    protected internal TParamDirection ParamType
    {
      get
      {
        TParamDirection Result = FParamType;
        return Result;
      }
      set
      {
        FParamType = value;
      }
    }

    protected internal int FSize = 0;

    protected internal int Size
    {
      get
      {
        int Result = FSize;
        return Result;
      }
      set
      {
        FSize = value;
      }
    }

    protected internal object FData = null;

    [Browsable(false)]
    public object Value
    {
      [return: Variant]
      get
      {
        object Result = FData;
        return Result;
      }
      [param: In]
      [param: Variant]
      set
      {
        SetValue(value);
      }
    }

    protected internal bool FIsNull = false;

    /// <summary>
    /// Starts true, both here and in the constructor.
    /// </summary>
    protected internal bool FIsBound = true;

    protected internal bool FConvertEOL = false;

    protected internal bool FNational = false;

    public TParamDesc() : base()
    {
      FDataType = (ushort) 0;
      FIsBound = true;
    }

    protected internal bool Disposed_ = false;

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Resets only the data type; name, value and flags are kept.
    /// </summary>
    public void Clear()
    {
      FDataType = (ushort) 0;
    }

    public string GetName()
    {
      string Result = FName;
      return Result;
    }

    public void SetName(string Value)
    {
      FName = Value;
    }

    public ushort GetDataType()
    {
      ushort Result = FDataType;
      return Result;
    }

    public virtual void SetDataType(ushort Value)
    {
      FDataType = Value;
    }

    public ushort GetSubDataType()
    {
      ushort Result = FSubDataType;
      return Result;
    }

    public virtual void SetSubDataType(ushort Value)
    {
      FSubDataType = Value;
    }

    public TParamDirection GetParamType()
    {
      TParamDirection Result = FParamType;
      return Result;
    }

    public virtual void SetParamType(TParamDirection Value)
    {
      FParamType = Value;
    }

    public int GetSize()
    {
      int Result = FSize;
      return Result;
    }

    public virtual void SetSize(int Value)
    {
      FSize = Value;
    }

    [return: Variant]
    public virtual object GetValue()
    {
      object Result = FData;
      return Result;
    }

    /// <summary>
    /// An empty or null variant marks the parameter null; any other value, including an empty
    /// string, clears the null flag.
    /// </summary>
    public virtual void SetValue([In] [Variant] object Value)
    {
      FData = Value;
      FIsNull = ! ! (Variants.VarIsEmpty(FData) || Variants.VarIsNull(FData));
    }

    /// <summary>
    /// Empty or null data gives null. Any other value that is not a TSharedObject throws through
    /// AssertFailed rather than returning null.
    /// </summary>
    public virtual TSharedObject GetObject()
    {
      TSharedObject Result = null;
      if (Variants.VarIsEmpty(FData) || Variants.VarIsNull(FData))
        Result = null;
      else
      {
        if (! (FData is TSharedObject))
          DelphiRtl.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3151);
        Result = FData as TSharedObject;
      }
      return Result;
    }

    /// <summary>
    /// Stores the object without touching FIsNull, so a parameter previously marked null stays
    /// null.
    /// </summary>
    public virtual void SetObject(TSharedObject Value)
    {
      FData = Value;
    }

    public virtual bool GetNull()
    {
      bool Result = FIsNull;
      return Result;
    }

    /// <summary>
    /// A held shared object survives. Any other value is replaced by Unassigned even when Value is
    /// false, so SetNull(false) still discards a plain value.
    /// </summary>
    public virtual void SetNull([In] bool Value)
    {
      FIsNull = Value;
      if (! (FData is TSharedObject))
        FData = Variants.Unassigned();
    }

    public bool GetIsBound()
    {
      bool Result = FIsBound;
      return Result;
    }

    public virtual void SetIsBound(bool Value)
    {
      FIsBound = Value;
    }

    public virtual bool GetNational()
    {
      bool Result = FNational;
      return Result;
    }

    public virtual void SetNational(bool Value)
    {
      FNational = Value;
    }

    public void SetConvertEOL([In] bool Value)
    {
      FConvertEOL = Value;
    }

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [TMethod((uint) 3 + 1)]
    public static string ClassName(TParamDesc.ParamDescFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static bool ClassNameIs(TParamDesc.ParamDescFactory Self, [In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod((uint) 3 + 1)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TParamDesc.ParamDescFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static System.Type ClassInfo(TParamDesc.ParamDescFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [TMethod((uint) 3 + 1)]
    public static bool InheritsFrom(TParamDesc.ParamDescFactory Self, ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod((uint) 3 + 1)]
    public static System.Reflection.MemberInfo MethodAddress(TParamDesc.ParamDescFactory Self, [In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod((uint) 3 + 1)]
    public static string MethodName(TParamDesc.ParamDescFactory Self, System.Reflection.MemberInfo ACode)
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
    /// Forces the CRAccess type's static constructor to run before this class is first used.
    /// </summary>
    static TParamDesc()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
    }
  }
}
