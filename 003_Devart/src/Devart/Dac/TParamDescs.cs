/*
 * A list of parameter descriptors that owns its items. Clear and Dispose free every descriptor,
 * and lookup by name returns the first match.
 */
namespace Devart.Dac
{
  using System;

  using Elrevia.Delphi;
  using System.Runtime.CompilerServices;
  using System.ComponentModel;
  using Devart.Dac.Units;

  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TParamDescs : TDAList
  {
    public override void Dispose()
    {
      if (!Disposed_)
      {
        Clear();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Frees each non-null descriptor before the base list drops the references.
    /// </summary>
    public override void Clear()
    {
      for (int I = 0; I <= Count - 1; I++)
      {
        if (this[I] != null)
          this[I].Free();
      }
      base.Clear();
    }

    /// <summary>
    /// Linear search using _SameText; returns the first match, or null when none matches.
    /// </summary>
    public TParamDesc FindParam(string Name)
    {
      TParamDesc Result = null;
      for (int I = 0; I <= Count - 1; I++)
      {
        if (this[I] != null && CRFunctions._SameText(this[I].FName, Name))
        {
          Result = this[I];
          break;
        }
      }
      return Result;
    }

    /// <summary>
    /// Unlike FindParam it never returns null; a missing name throws through AssertFailed.
    /// </summary>
    public TParamDesc ParamByName(string Name)
    {
      TParamDesc Result = FindParam(Name);
      if (Result == null)
        DelphiRtl.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 3246);
      return Result;
    }

    internal TParamDesc GetItems(int Index)
    {
      TParamDesc Result = (base[Index] as TParamDesc);
      return Result;
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public TParamDesc this[int Index]
    {
      get
      {
        TParamDesc Result = GetItems(Index);
        return Result;
      }
    }

    static TParamDescs()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
    }

    public TParamDescs() : base()
    {
    }
  }
}
