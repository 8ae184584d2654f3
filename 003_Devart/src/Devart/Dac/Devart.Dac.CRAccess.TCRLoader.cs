/*
 * Base loader that learns the columns of a target table and tracks which row is being filled while
 * values arrive one column at a time. CreateColumns opens an empty query on the table through a
 * record set made by the loader's class factory, and turns each field description into a column,
 * skipping read-only ones by default. Prepare checks the table name, resets the row counters and
 * then calls the DoPrepare hook. PutColumnData checks the column and row numbers before passing
 * each value to DoPutColumnData. The hooks DoPrepare, DoPutColumnData, DoLoad and Finish are empty
 * here, and SetProp and GetProp fail an assertion.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using DelphiSystem = Elrevia.Delphi.Units.System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TCRLoader : IDisposable
  {
    protected internal TCRConnection FConnection;
    protected internal TCRTransaction FTransaction;
    protected internal string FTableName;
    protected internal TCRLoaderColumns FColumns;
    /// <summary>
    /// Zero-based index of the last row PutColumnData touched; -1 after Reset means no row has been
    /// started.
    /// </summary>
    protected internal int FLastRow;
    /// <summary>
    /// Count of rows already loaded. DiscardRow steps FLastRow back only while FLastRow is at or
    /// past this count. Reset sets it to 0.
    /// </summary>
    protected internal int FLoadedRows;
    /// <summary>
    /// When true, which is the constructor's default, CreateColumns leaves out read-only field
    /// descriptions.
    /// </summary>
    protected internal bool FSkipReadOnlyFieldDescs;
    /// <summary>
    /// Guards Dispose so the column list is freed only once.
    /// </summary>
    protected internal bool Disposed_;
    protected internal virtual void SetConnection(TCRConnection Value)
    {
      FConnection = Value;
    }

    protected internal virtual void SetTransaction(TCRTransaction Value)
    {
      FTransaction = Value;
    }

    protected internal void CheckTableName()
    {
      // The name is trimmed before the emptiness test, so a name of only whitespace counts as
      // missing. The message comes from a resource string.
      if (string.IsNullOrEmpty(SysUtils.Trim(FTableName)))
        throw new Exception(DelphiSystem.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:STableNameNotDefined"));
    }

    /// <summary>
    /// Copies the name and type from the field description. For the listed type codes the field's
    /// Length goes to Precision and its Scale goes to Scale. For any other type, Length becomes
    /// Size and Size becomes DataSize.
    /// </summary>
    protected internal virtual void FillColumn(TCRLoaderColumn Column, TFieldDesc FieldDesc)
    {
      Column.Name = FieldDesc.Name;
      Column.DataType = FieldDesc.DataType;
      switch (FieldDesc.DataType)
      {
        case 2:
        case 3:
        case 4:
        case 5:
        case 9:
        case 11:
        case 12:
        case 24:
        case 27:
        case 28:
          Column.Precision = FieldDesc.Length;
          Column.Scale = FieldDesc.Scale;
          break;
        default:
          Column.Size = FieldDesc.Length;
          Column.DataSize = FieldDesc.Size;
          break;
      }
    }

    protected internal virtual void DoPrepare()
    {
    }

    protected internal virtual void DoPutColumnData(int Col, int Row, [Variant] object Value)
    {
    }

    public TCRLoader()
    {
      FSkipReadOnlyFieldDescs = true;
      // Created here so that Columns returns a list straight after construction.
      FColumns = new TCRLoaderColumns();
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        TObjectHelper.Free(FColumns);
        Disposed_ = true;
      }
    }

    public virtual bool SetProp(int Prop, [Variant] object Value)
    {
      DelphiSystem.AssertFailed(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 4334);
      bool Result = false;
      return Result;
    }

    public virtual bool GetProp(int Prop, [Variant] ref object Value)
    {
      DelphiSystem.AssertFailed(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 4340);
      bool Result = false;
      return Result;
    }

    /// <summary>
    /// The table name is checked first. Counters are then reset, so the first PutColumnData must
    /// use row 1. The descendant hook runs last.
    /// </summary>
    public virtual void Prepare()
    {
      CheckTableName();
      Reset();
      DoPrepare();
    }

    public virtual void Reset()
    {
      // With FLastRow at -1, PutColumnData accepts only Row 1.
      FLastRow = -1;
      FLoadedRows = 0;
    }

    public virtual void DoLoad()
    {
    }

    public virtual void Finish()
    {
    }

    public virtual void PutColumnData(int Col, int Row, [Variant] object Value)
    {
      if (Col >= FColumns.Count)
        throw new Exception("Invalid column number");
      // Rows are 1-based and may only stay on the current row or move to the next one. After
      // Reset, FLastRow is -1, so Row must be at least 0, at least 1 and at most 1, which means
      // exactly 1. Once row 1 is written FLastRow is 0, so Row may be 1 or 2.
      if ((Row < FLastRow + 1) || (Row < 1) || (Row > FLastRow + 2))
        throw new Exception("Invalid row number");
      // Stores the 1-based Row as a zero-based index before the hook sees the value.
      FLastRow = Row - 1;
      DoPutColumnData(Col, Row, Value);
    }

    public void CreateColumns()
    {
      CheckTableName();
      // Clearing first means a second call rebuilds the list instead of adding duplicate columns.
      FColumns.Clear();
      // The record set class comes from the runtime class of this loader, so a descendant's
      // factory decides which concrete record set is used.
      TCRRecordSet DataSet = (ClassType() as LoaderClassFactory).GetRecordSetClass().CreateInstance() as TCRRecordSet;
      {
        DataSet.SetConnection(FConnection);
        DataSet.SetTransaction(FTransaction);
        DataSet.SetProp(22, true);
        // WHERE 1=0 matches no rows, so opening the query yields only the field descriptions.
        DataSet.SetSQL("SELECT * FROM " + FTableName + " WHERE 1=0");
        try
        {
          DataSet.Open();
          for (int i = 0, Last = DataSet.FieldCount - 1; i <= Last; ++i)
          {
            TFieldDesc FieldDesc = DataSet.Fields[i];
            // A read-only field is kept only when FSkipReadOnlyFieldDescs is false.
            if (!FieldDesc.ReadOnly || !FSkipReadOnlyFieldDescs)
            {
              // The column class also comes from the loader's own factory.
              TCRLoaderColumn Column = (ClassType() as LoaderClassFactory).GetColumnClass().CreateInstance() as TCRLoaderColumn;
              FillColumn(Column, FieldDesc);
              FColumns.Add(Column);
            }
          }
          DataSet.Close();
        }
        finally
        {
          // The record set is freed even if Open or column building throws; in that case Close is
          // skipped.
          DataSet.Free();
        }
      }
    }

    public void DiscardRow()
    {
      // Steps back one row only while FLastRow is at or past FLoadedRows, so rows already loaded
      // are not undone. With FLoadedRows 3, an FLastRow of 4 becomes 3, while an FLastRow of 2
      // stays 2.
      if (FLastRow >= FLoadedRows)
        FLastRow--;
    }

    [Browsable(false)]
		public TCRConnection Connection
    {
      get
      {
        TCRConnection Result = FConnection;
        return Result;
      }
      set
      {
        // Goes through the virtual setter so descendants can react to a new connection.
        SetConnection(value);
      }
    }

    [Browsable(false)]
		public TCRTransaction Transaction
    {
      get
      {
        TCRTransaction Result = FTransaction;
        return Result;
      }
      set
      {
        SetTransaction(value);
      }
    }

    [Browsable(false)]
		public string TableName
    {
      get
      {
        string Result = FTableName;
        return Result;
      }
      set
      {
        FTableName = value;
      }
    }

    [Browsable(false)]
		public TCRLoaderColumns Columns
    {
      get
      {
        TCRLoaderColumns Result = FColumns;
        return Result;
      }
    }

    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      // CreateColumns casts this class reference to LoaderClassFactory to reach the record set and
      // column classes.
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// The static class-level helpers take the factory as Self and forward to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TCRLoader.LoaderClassFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TCRLoader.LoaderClassFactory Self, string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TCRLoader.LoaderClassFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(TCRLoader.LoaderClassFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TCRLoader.LoaderClassFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TCRLoader.LoaderClassFactory Self, string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TCRLoader.LoaderClassFactory Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref Object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TCRLoader()
    {
      // Forces the static initialisation of the CRAccess unit type to run before this class is
      // used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
    }
  }
}
