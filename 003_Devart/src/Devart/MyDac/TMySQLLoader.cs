/*
 * Bulk-loads rows into a MySQL table by building multi-row INSERT or REPLACE statements as text
 * and sending them through the connection's client API. Prepare builds the statement header from
 * the table name, the column names, the duplicate-key mode and the delayed flag. PutColumnData
 * stores values per column, and when data for a later row arrives it renders the pending values as
 * a parenthesized list appended to FBuffer. FBuffer is sent either every FRowsPerQuery rows or,
 * when that is not positive, before it would grow past 163840 characters. DoLoad appends the last
 * pending row and flushes, and Finish optionally runs a fixed statement and then resets.
 */
namespace Devart.MyDac
{
	using System;
	using System.Text;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using Devart.Dac;

	[Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLLoader  : Devart.Dac.TCRLoader
	{

		protected internal TMySQLConnection FConnection;
	  	/// <summary>
	  	/// An empty header means the loader is not prepared, and PutColumnData calls Prepare in
	  	/// that case. Flush and AppendRowBufferToBuffer compare the buffer length with the header
	  	/// length to tell whether any row has been added yet.
	  	/// </summary>
	  	protected internal string FInsHeader;
	  	protected internal StringBuilder FBuffer;
	  	protected internal StringBuilder FRowBuffer;
	  	/// <summary>
	  	/// Holds the values of the row being collected, one slot per column, indexed like Columns.
	  	/// </summary>
	  	protected internal Object[] FValues;
	  	protected internal Boolean FLock;
	  	protected internal Boolean FDelayed;
	  	/// <summary>
	  	/// When positive, the buffer is flushed by row count; otherwise it is flushed by size.
	  	/// </summary>
	  	protected internal Int32 FRowsPerQuery;
	  	protected internal Boolean FDebug;
	  	protected internal _TMyDuplicateKeys FDuplicateKeys;

	  protected internal void Clear()
	  {
	    FBuffer.Length = 0;
	    FBuffer.Append(Elrevia.Delphi.Units.System.AnsiToString(Elrevia.Delphi.Units.System.StringToAnsi(FInsHeader)));
	  }

	
	  protected internal void Flush()
	  {
	    { 
	      // A buffer holding only the header has no VALUES rows, so nothing is sent and the buffer
	      // is kept as is.
	      if (FBuffer.Length != 0 && FBuffer.Length != ((FInsHeader)?.Length ?? 0)) 
	      {
	        AnsiString SqlStr;
	        SqlStr.Data = Elrevia.Delphi.Units.System.StringToAnsi(FBuffer.ToString());
	        ExecSQL(SqlStr);
	        Clear();
	      } 
	    } 
	  }

	
	  protected internal void ExecSQL([System.Runtime.InteropServices.In] AnsiString SQL)
	  {
	    Object MySQLRes1;
	    Int32 Timeout;
	    { 
	      Object StackTemp1 = null;
	      // The timeout is read from the connection and applied before every query, so a change to
	      // it takes effect on the next batch.
	      FConnection.GetProp(1001, ref StackTemp1);
	      Timeout = Elrevia.Vcl.VariantHelper.op_Implicit(StackTemp1);
	      FConnection.MySQLAPI.SetTimeout(FConnection.MySQL, Timeout);
	      FConnection.Check(FConnection.MySQLAPI.mysql_real_query(FConnection.MySQL, SQL, (UInt32)((SQL.Data)?.Length ?? 0)), null);
	      // Any result set the statement produces is released before the next query is sent.
	      MySQLRes1 = FConnection.MySQLAPI.mysql_use_result(FConnection.MySQL);
	      if (MySQLRes1 != null) 
	        FConnection.MySQLAPI.mysql_free_result(MySQLRes1);
	    } 
	  }

	
	  protected internal void CalculateRowBuffer()
	  {
	    Boolean StringsQuoted;
	    Boolean DatetimePrecision;
	    Int32 Col;
	    { 
	      Object StackTemp1 = null;
	      FConnection.GetProp(1018, ref StackTemp1);
	      StringsQuoted = Elrevia.Vcl.VariantHelper.op_Implicit(StackTemp1);
	      FConnection.GetProp(1036, ref StackTemp1);
	      DatetimePrecision = Elrevia.Vcl.VariantHelper.op_Implicit(StackTemp1);
	      FRowBuffer.Length = 0;
	      // Columns are joined by ", ". A value counts as null when it is either Empty or Null.
	      for (Col = 0; Col <= ((FValues)?.Length ?? 0) - 1; ++Col) 
	      {
	        if (Col != 0) 
	        {
	          FRowBuffer.Append(", ");
	        }
	        
	        Devart.MyDac.Units.MyClassesUni.AppendValueToSQL(FRowBuffer, Columns[Col].DataType, FValues[Col], (Elrevia.Vcl.Units.Variants.VarIsEmpty(FValues[Col]) || Elrevia.Vcl.Units.Variants.VarIsNull(FValues[Col])), StringsQuoted, DatetimePrecision, FConnection.ServerPrimaryVer, FConnection.FCharset);
	        // Resetting each slot to Null makes a column that is not set in the next row render as
	        // null rather than repeat this row's value.
	        FValues[Col] = Elrevia.Vcl.Units.Variants.Null();
	      }
	    } 
	  }

	  protected internal void AppendRowBufferToBuffer()
	  {
	    // A separator is needed only when a row already follows the header, giving for example
	    // "INSERT INTO t (a, b) VALUES (1, 2), (3, 4)".
	    if (FBuffer.Length != ((FInsHeader)?.Length ?? 0)) 
	      FBuffer.Append(", ");
	    FBuffer.Append('(');
	    FBuffer.Append(FRowBuffer);
	    FBuffer.Append(')');
	    // DoLoad compares this count with FLastRow to decide whether a final row is still pending.
	    FLoadedRows++;
	  }

	  protected internal override void SetConnection(TCRConnection Value)
	  {
	    {
	      base.SetConnection(Value);
	      FConnection = (Value as TMySQLConnection);
	    } 
	  }

	  protected internal override void FillColumn(TCRLoaderColumn Column, TFieldDesc FieldDesc)
	  {
	    {
	      base.FillColumn(Column, FieldDesc);
	      if (FieldDesc.DataType == 10) 
	      {
	        Column.DataType = 4;
	      }
	    } 
	  }

	  public TMySQLLoader(): base()
	  {
	    {
	      // The initial capacity matches the 163840 size limit checked in PutColumnData.
	      FBuffer = new StringBuilder(163840);
	      FRowBuffer = new StringBuilder(1000);
	    }
	  }

	  public override void Dispose()
	  {
	    if (!Disposed_)
	    {
	      Elrevia.Delphi.TObjectHelper.Free(FRowBuffer);
	      Elrevia.Delphi.TObjectHelper.Free(FBuffer);
	      base.Dispose();
	      Disposed_ = true;
	    }
	  }

	  

	  public override bool SetProp(int Prop, [System.Runtime.InteropServices.In] [Variant] object Value)
	  {
	    Boolean RESULT;
	    {
	      RESULT = true;
	      // Unknown property numbers trigger an assertion carrying the number and return false.
	      // GetProp below handles the same four properties.
	      switch (Prop)
	      {
	        case (1037):
	          FLock = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
	          break;
	        case (1038):
	          FDelayed = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
	          break;
	        case (1039):
	          FRowsPerQuery = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
	          break;
	        case (1040):
	          FDuplicateKeys = ((_TMyDuplicateKeys)(Value));
	          break;
	        default:
	        {
	          Elrevia.Delphi.Units.System.Assert(Elrevia.Vcl.Units.SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 8199);
	          RESULT = false;
	        }
	        break;
	      }
	    } 
	    return RESULT;
	  }

	  
	  public override bool GetProp(int Prop, [Variant] ref object Value)
	  {
	    Boolean RESULT;
	    {
	      RESULT = true;
	      switch (Prop)
	      {
	        case (1037):
	          Value = Elrevia.Vcl.VariantHelper.op_Implicit(FLock);
	          break;
	        case (1038):
	          Value = Elrevia.Vcl.VariantHelper.op_Implicit(FDelayed);
	          break;
	        case (1039):
	          Value = Elrevia.Vcl.VariantHelper.op_Implicit(FRowsPerQuery);
	          break;
	        case (1040):
	          Value = FDuplicateKeys;
	          break;
	        default:
	        {
	          Elrevia.Delphi.Units.System.Assert(Elrevia.Vcl.Units.SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 8217);
          		RESULT = false;
        	}
        break;
      }
    } 
    return RESULT;
  }

  
  public override void Prepare()
  {
    base.Prepare();
    { 
      Int32 i;
      String FieldNames;
      { 
        FieldNames = "";
        // Builds a comma-separated list of column names, each quoted if needed.
        for (i = 0; i <= Columns.Count - 1; ++i) 
        {
          if (i ==  0) 
          {
            FieldNames = Devart.MyDac.Units.MyClassesUni.MySQLInfo.QuoteIfNeed(Columns[i].Name);
          }
          else 
          {
            FieldNames = (((FieldNames + ", ") + Devart.MyDac.Units.MyClassesUni.MySQLInfo.QuoteIfNeed(Columns[i].Name)));
          }
        }
      } 
      _TMyDuplicateKeys FStep1 = FDuplicateKeys;
      // Chooses the statement keyword. For example, _dkIgnore with FDelayed set yields "INSERT
      // DELAYED IGNORE INTO ".
      switch (FStep1)
      {
        case _TMyDuplicateKeys._dkNone:
        {
          if (FDelayed) 
          {
            FInsHeader = "INSERT DELAYED INTO ";
          }
          else 
          {
            FInsHeader = "INSERT INTO ";
          }
        }
        break;
        case _TMyDuplicateKeys._dkIgnore:
        {
          if (FDelayed) 
          {
            FInsHeader = "INSERT DELAYED IGNORE INTO ";
          }
          else 
          {
            FInsHeader = "INSERT IGNORE INTO ";
          }
        }
        break;
        case _TMyDuplicateKeys._dkReplace:
        {
          if (FDelayed) 
          {
            FInsHeader = "REPLACE DELAYED INTO ";
          }
          else 
          {
            FInsHeader = "REPLACE INTO ";
          }
        }
        break;
      }
      // With table t and columns a and b, the header becomes "INSERT INTO t (a, b) VALUES ".
      FInsHeader = (((FInsHeader + FTableName + " (" + FieldNames + ") VALUES ")));
      Clear();
      // Resizes the value array to the current column count and keeps existing values by index.
      Object[] NewValues = new Object[Math.Max(Columns.Count, 0)];
      if (FValues != null) 
        Array.Copy(FValues, NewValues, Math.Min(FValues.Length, NewValues.Length));
      FValues = NewValues;
      // The lock statement runs once per Prepare, before any rows are sent.
      if (FLock) 
      {
        AnsiString SQL1;
        SQL1.Data = Elrevia.Delphi.Units.System.StringToAnsi(("LOCK TABLES " + FTableName + " WRITE"));
        ExecSQL(SQL1);
      }
    } 
  }
  
  public override void Reset()
  {
    // Clearing the header makes the next PutColumnData call Prepare again.
    FInsHeader = "";
    Clear();
    base.Reset();
  }

  public override void PutColumnData(int Col, int Row, [System.Runtime.InteropServices.In] [Variant] object Value)
  {
    { 
      if (Elrevia.Delphi.Units.System.CompareStr(FInsHeader, "") == 0) 
        Prepare();
      // Data for a row exactly two past FLastRow causes the pending values to be rendered as a
      // row. A larger jump throws, and smaller row numbers only store the value.
      if ((FLastRow != -1) && (Row > FLastRow + 1)) 
      {
        if (Row != FLastRow + 2) 
        {
          throw new Exception("Invalid row number");
        } 
        else if (FRowsPerQuery > 0) 
        {
          CalculateRowBuffer();
          AppendRowBufferToBuffer();
          // With FRowsPerQuery 100, a flush happens when Row - 1 reaches 100, 200, and so on.
          if ((Row - 1) % FRowsPerQuery == 0)
            Flush();
        }
        else 
        {
          CalculateRowBuffer();
          // Flushing happens before appending when the new row plus 10 characters of slack would
          // exceed the limit. A buffer holding only the header is not flushed, so one oversized
          // row still goes out as its own statement.
          if ((FRowBuffer.Length + FBuffer.Length + 10 > 163840) && (FBuffer.Length != ((FInsHeader)?.Length ?? 0)))
            Flush();
          AppendRowBufferToBuffer();
        }
      }
      base.PutColumnData(Col, Row, Value);
      // The value is stored after the base call and is rendered when the row is completed or in
      // DoLoad.
      FValues[Col] = Value;
    } 
  }
  
  public override void DoLoad()
  {
    // Renders the last collected row if it has not yet been appended, then sends whatever remains.
    if (FLastRow >= FLoadedRows) 
    {
      CalculateRowBuffer();
      AppendRowBufferToBuffer();
    }
    Flush();
  }
  
  public override void Finish()
  {
    // When locking was enabled, a fixed statement is executed before the loader is reset.
    if (FLock) 
    {
      AnsiString SQL;
      SQL.Data = new Byte[]{85, 78, 76, 79, 67, 75, 32, 84, 65, 66, 76, 69, 83};
      ExecSQL(SQL);
    }
    Reset();
  }
}
}
