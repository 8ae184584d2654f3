/*
 * Inserts rows into a table by building one parameterized INSERT statement and running it once per
 * row. DoPrepare writes "INSERT INTO table(col,...) VALUES (?,...)" from Columns and adds one
 * input parameter per column. PutColumnData stores values in those parameters. A value for a later
 * row first runs the pending one through DoLoadRow, and DoLoad runs the last row. Subclasses
 * supply FCommand through CreateCommand, which the constructor calls.
 */
namespace Devart.Dac {
using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;


using Devart.Dac.Units;

[TUnitName("Devart.Dac.CRAccess")]
public abstract partial class TCRSimpleLoader : TCRLoader {
  /// <summary>
  /// Assigned by the subclass's CreateCommand during construction and freed in Dispose, so every
  /// other member assumes it is non-null.
  /// </summary>
  protected internal TCRCommand FCommand;

  protected internal abstract void CreateCommand();
  protected internal virtual void DoLoadRow()  {
  
    FCommand.Execute(1);
    // Marks every row up to FLastRow as executed, so DoLoad finds nothing pending until a new row
    // arrives.
    FLoadedRows = FLastRow + 1;
  }

  protected internal override void DoPrepare()  {
  
    int I;
    TCRLoaderColumn LoaderColumn;
    TParamDesc ParamDesc;
    // The old statement is unprepared and the command rebound to the current connection before new
    // SQL is set.
    FCommand.Unprepare();
    FCommand.SetConnection(FConnection);
    System.Text.StringBuilder Buf = new StringBuilder(1024);
    try {
      // The table name and each column name pass through the command's NormalizeName before being
      // written into the statement.
      Buf.Append("INSERT INTO " + FCommand.SQLInfo.NormalizeName(FTableName, false, false) + "(");
      for (I = 0; I <= Columns.Count - 1; I++) {
        LoaderColumn = Columns[I];
        if (I > 0) Buf.Append(',');
        Buf.Append(FCommand.SQLInfo.NormalizeName(LoaderColumn.Name, false, false));
      }
      Buf.Append(") VALUES (");
      for (I = 0; I <= Columns.Count - 1; I++) {
        LoaderColumn = Columns[I];
        // A parameter is added only when fewer exist than columns, so parameters left from an
        // earlier prepare are reused; Reset clears them for a full rebuild.
        if (FCommand.Params.Count <= I) {
          ParamDesc = FCommand.GetParamDescType().CreateInstance() as TParamDesc;
          ParamDesc.SetDataType(LoaderColumn.DataType);
          ParamDesc.SetSize(LoaderColumn.Size);
          ParamDesc.SetParamType(TParamDirection.pdInput);
          FCommand.Params.Add(ParamDesc);
        }
        // With three columns this loop writes "?,?,?", one placeholder per parameter in column
        // order.
        if (I > 0) Buf.Append(",?"); else Buf.Append('?');
      }
      Buf.Append(')');
      FCommand.SetSQL(Buf.ToString());
    }
    finally {
      TObjectHelper.Free(Buf);
    }
    // Prepare runs after SetSQL, so it always compiles the statement just built.
    FCommand.Prepare();
  }

  protected internal override void DoPutColumnData(int Col, int Row, [System.Runtime.InteropServices.In()] [Elrevia.Vcl.Variant()] object Value)  {
  
    TParamDesc ParamDesc;
    // Col indexes the parameter list directly, so it must lie within 0..Columns.Count-1 after
    // DoPrepare.
    ParamDesc = FCommand.Params[Col];
    ParamDesc.SetValue(Value);
  }

  public TCRSimpleLoader() {
    CreateCommand();
    // CreateCommand must have assigned FCommand before this line, or this call fails on a null
    // reference.
    FCommand.SetProp(32, VariantHelper.op_Implicit(true));
  }

  public override void Dispose()  {
    
    if (! Disposed_) {
      FCommand.Free();
      base.Dispose();
      Disposed_ = true;
    }
  }

  public override void Reset()  {
  
    base.Reset();
    // Clearing the parameters lets the next DoPrepare recreate them from the current column types
    // and sizes.
    FCommand.Params.Clear();
  }

  public override void PutColumnData(int Col, int Row, [System.Runtime.InteropServices.In()] [Elrevia.Vcl.Variant()] object Value)  {
  
    // When FLastRow is -1 nothing is pending; otherwise, for example, FLastRow=2 with Row=4 runs
    // the pending row before its parameters are overwritten, while Row=3 does not.
    if (FLastRow != - 1 && Row > FLastRow + 1) DoLoadRow();
    base.PutColumnData(Col, Row, Value);
  }

  public override void DoLoad()  {
    
    // Runs the row that is still buffered only if it was not already executed by PutColumnData.
    if (FLastRow >= FLoadedRows) DoLoadRow();
  }

  public override void Finish()  {
    
    // The command is unprepared first, then Reset empties its parameters before the base Finish
    // runs.
    FCommand.Unprepare();
    Reset();
    base.Finish();
  }

}
}
