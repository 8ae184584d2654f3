/*
 * Plain record describing one column: its name, table name and table index, expression, alias, and
 * the Used, Described and Required flags. It has no constructor, so strings start null, TableIndex
 * starts at 0 and every flag starts false until a caller sets them. Free, the class-info methods
 * and Dispatch forward to TObjectHelper. TColumnsInfo.Clear calls Free on each column it holds.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TColumnInfo
  {
    public String Name;
    
    public String Table;
    
    /// <summary>
    /// Not tied to Table by any code here, so keeping the two consistent is up to the caller.
    /// </summary>
    public int TableIndex;
    
    public String Expr;
    
    public String Alias;
    
    public bool Used;
    
    public bool Described;
    
    public bool Required;
    
    /// <summary>
    /// TColumnsInfo.Clear calls this for every item before emptying its list.
    /// </summary>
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
    public static String ClassName(TColumnInfo.ColumnInfoFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(TColumnInfo.ColumnInfoFactory Self, [In] String Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TColumnInfo.ColumnInfoFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(TColumnInfo.ColumnInfoFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(TColumnInfo.ColumnInfoFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TColumnInfo.ColumnInfoFactory Self, [In] String AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static String MethodName(TColumnInfo.ColumnInfoFactory Self, System.Reflection.MemberInfo ACode)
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
