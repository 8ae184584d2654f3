/*
 * Holds one table entry (name, alias, view flag and position) that belongs to a TCRTablesInfo
 * collection. Setting the name or alias tells the owner, which rebuilds its sorted lookup list for
 * that key. Index starts at -1 and is assigned by the owner's InternalAdd. TableNameFull returns
 * the plain name by default, and its setter does nothing unless a subclass overrides it. The
 * class-info, Free and Dispatch members forward to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TCRTableInfo
  {
    /// <summary>
    /// May be null, and then name and alias changes notify no one.
    /// </summary>
    protected internal TCRTablesInfo FOwner;
    /// <summary>
    /// Position in the owner's FList, -1 until InternalAdd sets it; the owner's IndexByName and
    /// IndexByAlias return this value after a sorted-list hit.
    /// </summary>
    protected internal int FIndex;
    protected internal String FTableName;
    protected internal String FTableAlias;
    protected internal bool FIsView;
    protected internal void SetTableName([In] String Value)
    {
      // The value is stored before notifying, because the owner's rebuild reads TableName from
      // every entry, this one included.
      FTableName = Value;
      if (FOwner != null)
        FOwner.TableNameChanged();
    }
    protected internal void SetTableAlias([In] String Value)
    {
      // The same store-then-notify order as SetTableName, here feeding the owner's alias list.
      FTableAlias = Value;
      if (FOwner != null)
        FOwner.TableAliasChanged();
    }
    protected internal virtual String GetTableNameFull()
    {
      String Result;
      Result = FTableName;
      return Result;
    }
    /// <summary>
    /// Empty, so assigning TableNameFull has no effect unless a subclass overrides this.
    /// </summary>
    protected internal virtual void SetTableNameFull([In] String Value)
    {
    }
    public TCRTableInfo(TCRTablesInfo Owner) : base()
    {
      FOwner = Owner;
      // -1 marks an entry that is not yet placed in any list.
      FIndex = -1;
    }
    [Browsable(false)]
    public String TableName
    {
      get
      {
        String Result = FTableName;
        return Result;
      }
      [param: In]
      set
      {
        SetTableName(value);
      }
    }
    [Browsable(false)]
    public String TableAlias
    {
      get
      {
        String Result = FTableAlias;
        return Result;
      }
      [param: In]
      set
      {
        SetTableAlias(value);
      }
    }
    [Browsable(false)]
    public String TableNameFull
    {
      get
      {
        String Result = GetTableNameFull();
        return Result;
      }
      [param: In]
      set
      {
        SetTableNameFull(value);
      }
    }
    [Browsable(false)]
    public bool IsView
    {
      get
      {
        bool Result = FIsView;
        return Result;
      }
      set
      {
        FIsView = value;
      }
    }
    [Browsable(false)]
    public int Index
    {
      get
      {
        int Result = FIndex;
        return Result;
      }
      set
      {
        // The owner is not notified, so its sorted lookups go on returning whatever value is
        // stored here.
        FIndex = value;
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
    public static String ClassName(TCRTableInfo.TableInfoFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(TCRTableInfo.TableInfoFactory Self, [In] String Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TCRTableInfo.TableInfoFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(TCRTableInfo.TableInfoFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(TCRTableInfo.TableInfoFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TCRTableInfo.TableInfoFactory Self, [In] String AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static String MethodName(TCRTableInfo.TableInfoFactory Self, System.Reflection.MemberInfo ACode)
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
