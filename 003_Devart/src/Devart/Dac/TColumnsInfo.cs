/*
 * Typed list of column entries built on TList: the indexer casts each stored item, and Clear frees
 * every item before emptying the base list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TColumnsInfo : TList
  {
    internal TColumnInfo GetItem(int Index)
    {
      // The as cast yields null for an item that is not a TColumnInfo.
      TColumnInfo Result = base[Index] as TColumnInfo;
      return Result;
    }
    public override void Clear()
    {
      for (int I = 0, stop = base.Count - 1; I <= stop; I++)
      {
        this[I].Free();
      }
      // The base list is emptied only after all items are freed.
      base.Clear();
    }
    [IndexerName("Items")]
    [Browsable(false)]
    new public TColumnInfo this[int Index]
    {
      get
      {
        TColumnInfo Result = GetItem(Index);
        return Result;
      }
    }
  }
}
