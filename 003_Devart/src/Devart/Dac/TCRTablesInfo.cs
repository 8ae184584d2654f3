/*
 * Keeps an ordered array of table entries plus two sorted string lists, one keyed by name and one
 * by alias, for lookups. Add builds an entry through the factory and InternalAdd appends it and
 * records its position. A name or alias change on an entry rebuilds the matching sorted list, but
 * not while FUpdateCount is above zero. During that time, IndexByName and IndexByAlias scan the
 * array directly, following the CaseSensitive rule. BeginUpdate and EndUpdate must be paired, and
 * only the outermost EndUpdate rebuilds. Dispose frees every entry and both lists.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TCRTablesInfo : System.IDisposable
  {
    /// <summary>
    /// Factory that Add uses to create each entry.
    /// </summary>
    protected internal TCRTableInfo.TableInfoFactory FTableInfoClass;
    protected internal bool FCaseSensitive;
    /// <summary>
    /// Null until the first add; GetCount treats null as zero entries.
    /// </summary>
    protected internal TCRTableInfo[] FList;
    /// <summary>
    /// Nesting depth of BeginUpdate calls; while it is nonzero, the sorted lists may be stale.
    /// </summary>
    protected internal int FUpdateCount;
    /// <summary>
    /// Holds each entry's TableName with the entry as its object, sorted and rebuilt in full by
    /// TableNameChanged.
    /// </summary>
    protected internal TStringList FTableNameList;
    protected internal TStringList FTableAliasList;
    protected internal bool Disposed_;
    internal TCRTableInfo GetItem(int Index)
    {
      TCRTableInfo Result;
      // Valid range is 0..Count-1; for example, with Count 3, Index 3 raises the list-index error.
      if (((Index < 0) || (Index >= Count)))
        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), new Object []{Index});
      Result = FList[Index];
      return Result;
    }
    internal void SetItem(int Index, [In]  TCRTableInfo Value)
    {
      // An out-of-range index or the same reference is ignored; the new entry's Index and the
      // sorted lists are left as they were.
      if ((((Index >= 0) && (Index < Count)) && (ReferenceEquals(Value, FList[Index]) == false)))
      {
        FList[Index] = Value;
      }
    }
    protected internal void InternalAdd(TCRTableInfo TableInfo)
    {
      int Idx;
      Idx = Count;
      // The array grows by exactly one: with Count 2 it is resized to length 3 and the entry goes
      // at index 2.
      Array.Resize(ref FList, (Idx + 1));
      FList[Idx] = TableInfo;
      // The sorted-list lookups return this stored position.
      TableInfo.Index = Idx;
    }
    protected internal void Changed()
    {
      TableNameChanged();
      TableAliasChanged();
    }
    protected internal void TableNameChanged()
    {
      // Skipped during an update, because EndUpdate calls Changed, which rebuilds once at the end.
      if (FUpdateCount == 0)
      {
        FTableNameList.Clear();
        for (int I = 0, stop = Count - 1; I <= stop; I++)
        {
          FTableNameList.AddObject(FList[I].TableName, FList[I]);
        }
        // Sorting after the fill lets IndexOf on the list find names.
        FTableNameList.Sort();
      }
    }
    protected internal void TableAliasChanged()
    {
      if (FUpdateCount == 0)
      {
        FTableAliasList.Clear();
        for (int I = 0, stop = Count - 1; I <= stop; I++)
        {
          FTableAliasList.AddObject(FList[I].TableAlias, FList[I]);
        }
        FTableAliasList.Sort();
      }
    }
    protected internal int GetCount()
    {
      int Result;
      Result = (FList != null) ? FList.Length : 0;
      return Result;
    }
    protected internal void SetCaseSensitive(bool Value)
    {
      FCaseSensitive = Value;
      // The sorted lists get the same setting, so fast lookups match the case rule of the linear
      // fallback.
      FTableNameList.CaseSensitive = Value;
      FTableAliasList.CaseSensitive = Value;
    }
    public TCRTablesInfo(TCRTableInfo.TableInfoFactory TableInfoClass) : base()
    {
      FTableInfoClass = TableInfoClass;
      FTableNameList = new TStringList();
      FTableAliasList = new TStringList();
      // Both lists start case-insensitive, which matches FCaseSensitive's default of false.
      FTableNameList.CaseSensitive = false;
      FTableAliasList.CaseSensitive = false;
      FUpdateCount = 0;
    }
    public virtual void Dispose()
    {
      // The flag makes repeated Dispose calls do nothing after the first.
      if (Disposed_ == false)
      {
        Clear();
        FTableNameList.Free();
        FTableAliasList.Free();
        Disposed_ = true;
      }
    }
    public TCRTableInfo Add()
    {
      TCRTableInfo Result;
      // The entry is appended without a rebuild; it enters the sorted lists once its name or alias
      // is set or Changed runs.
      Result = FTableInfoClass.CreateInstance(this) as TCRTableInfo;
      InternalAdd(Result);
      return Result;
    }
    public void Clear()
    {
      if (Count > 0)
      {
        for (int I = 0, stop = Count - 1; I <= stop; I++)
        {
          // Each entry is freed before the array is replaced, so the collection owns its entries.
          FList[I].Free();
        }
        FList = new TCRTableInfo[0];
        // Rebuilding with zero entries empties both sorted lists.
        Changed();
      }
    }
    public virtual void BeginUpdate()
    {
      FUpdateCount++;
    }
    public virtual void EndUpdate()
    {
      // Decrement happens first; Changed rebuilds only once the count is back to zero, so nested
      // pairs rebuild at the outermost EndUpdate.
      FUpdateCount--;
      Changed();
    }
    public TCRTableInfo FindByName(String TableName)
    {
      TCRTableInfo Result;
      int Idx;
      Idx = IndexByName(TableName);
      if (Idx == -1)
        Result = null;
      else
        Result = FList[Idx];
      return Result;
    }
    public int IndexOf(TCRTableInfo TableInfo)
    {
      int Result;
      // Compares references, not names; the loop stops with Result equal to Count when nothing
      // matches, which becomes -1.
      for (Result = 0; (Result < Count) && (ReferenceEquals(FList[Result], TableInfo) == false); Result++);
      if (Result == Count)
        Result = -1;
      return Result;
    }
    public int IndexByName(String TableName)
    {
      int Result;
      if (FUpdateCount == 0)
      {
        // This is a position in the sorted list, not in FList, and the entry's Index converts it:
        // entries Orders(0) and Emp(1) sort to [Emp, Orders], so "Orders" gives 1, then Index 0.
        Result = FTableNameList.IndexOf(TableName);
        if (Result != -1)
          Result = (FTableNameList.get_Objects(Result) as TCRTableInfo).Index;
      }
      else
      {
        Result = -1;
        for (int i = 0, stop = Count - 1; i <= stop; i++)
        {
          // An ordinal match when case-sensitive, CRFunctions._SameText otherwise; the first match
          // in array order wins.
          if ((FCaseSensitive && (String.CompareOrdinal(FList[i].TableName, TableName) == 0)) || ((! FCaseSensitive && CRFunctions._SameText(FList[i].TableName, TableName))))
          {
            Result = i;
            break;
          }
        }
      }
      return Result;
    }
    public int IndexByAlias(String TableAlias)
    {
      int Result;
      if (FUpdateCount == 0)
      {
        // Same sorted-position-to-Index conversion as IndexByName, using the alias list.
        Result = FTableAliasList.IndexOf(TableAlias);
        if (Result != -1)
          Result = (FTableAliasList.get_Objects(Result) as TCRTableInfo).Index;
      }
      else
      {
        Result = -1;
        for (int i = 0, stop = Count - 1; i <= stop; i++)
        {
          if ((FCaseSensitive && (String.CompareOrdinal(FList[i].TableAlias, TableAlias) == 0)) || ((! FCaseSensitive && CRFunctions._SameText(FList[i].TableAlias, TableAlias))))
          {
            Result = i;
            break;
          }
        }
      }
      return Result;
    }
    [IndexerName("Items")]
    [Browsable(false)]
    public TCRTableInfo this[int Index]
    {
      get
      {
        // Out-of-range reads raise in GetItem; writes go through SetItem, which ignores bad
        // indexes.
        TCRTableInfo Result = GetItem(Index);
        return Result;
      }
      [param: In]
      set
      {
        SetItem(Index, value);
      }
    }
    [Browsable(false)]
    public int Count
    {
      get
      {
        int Result = GetCount();
        return Result;
      }
    }
    [Browsable(false)]
    public TCRTableInfo.TableInfoFactory TableInfoClass
    {
      get
      {
        TCRTableInfo.TableInfoFactory Result = FTableInfoClass;
        return Result;
      }
    }
    [Browsable(false)]
    public bool CaseSensitive
    {
      get
      {
        bool Result = FCaseSensitive;
        return Result;
      }
      set
      {
        SetCaseSensitive(value);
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
    public static String ClassName(TCRTablesInfo.TablesInfoFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(TCRTablesInfo.TablesInfoFactory Self, [In] String Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TCRTablesInfo.TablesInfoFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(TCRTablesInfo.TablesInfoFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(TCRTablesInfo.TablesInfoFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TCRTablesInfo.TablesInfoFactory Self, [In] String AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static String MethodName(TCRTablesInfo.TablesInfoFactory Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public Object FieldAddress([In] String AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
