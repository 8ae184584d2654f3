/*
 * Runs ODBC catalog queries in place of SQL text. On execute, TODBCMetaDataCommand maps its
 * MetaDataKind to one catalog call on its statement handle and passes the names from MetaDataArgs
 * as zero-terminated text, with empty names turned into null. Preparation does nothing.
 * TODBCMetaDataRecordSet creates this command, so its rows come from that call. Each class has a
 * nested factory whose Instance links to the parent class's factory, and whose static constructor
 * runs the class's own static setup.
 */
using System;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.ODBCDac.Units;

namespace Devart.ODBCDac
{
  /// <summary>
  /// A command whose result set comes from an ODBC catalog function instead of SQL: MetaDataKind
  /// chooses the function, MetaDataArgs holds its arguments. Empty names are passed as no
  /// restriction.
  /// </summary>
  [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
  public class TODBCMetaDataCommand : TODBCCommand
  {
    /// <summary>
    /// Selects the catalog call in InternalExecute; any value other than the five named cases goes
    /// to SQLSpecialColumns.
    /// </summary>
    internal TODBCMetaDataKind FMetaDataKind;
    /// <summary>
    /// The constructor creates this object and Dispose frees it, so the command owns it;
    /// MetaDataArgs hands out this same object for callers to fill.
    /// </summary>
    internal TMetaDataArgs FMetaDataArgs;

    static TODBCMetaDataCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
    }

    public TODBCMetaDataCommand()
      : base()
    {
      FMetaDataArgs = new TMetaDataArgs();
    }

    public override void Dispose()
    {
      // The Disposed_ check keeps a second Dispose from freeing the arguments twice.
      if (!Disposed_)
      {
        FMetaDataArgs.Free();
        base.Dispose();
      }
    }

    /// <summary>
    /// Both null and "" become null, so the catalog call receives null for that argument; any other
    /// text, even a single space, is passed unchanged.
    /// </summary>
    internal static string Arg(string Value)
    {
      return string.IsNullOrEmpty(Value) ? null : Value;
    }

    /// <summary>
    /// A catalog function needs no prepared text.
    /// </summary>
    protected internal override void InternalPrepare()
    {
    }

    protected internal override void InternalExecute()
    {
      TMetaDataArgs A = FMetaDataArgs;
      // SQL_NTS is passed as each name's length, which tells the driver the text is
      // zero-terminated rather than giving a byte count.
      short NTS = ODBCCallUni.SQL_NTS;
      short Res;
      switch (FMetaDataKind)
      {
        case TODBCMetaDataKind.mkTables:
          Res = Cli().SQLTables(FStmt, Arg(A.CatalogName), NTS, Arg(A.SchemaName), NTS, Arg(A.ObjectName), NTS, Arg(A.ObjectType), NTS);
          break;
        case TODBCMetaDataKind.mkColumns:
          Res = Cli().SQLColumns(FStmt, Arg(A.CatalogName), NTS, Arg(A.SchemaName), NTS, Arg(A.ObjectName), NTS, Arg(A.ColumnName), NTS);
          break;
        case TODBCMetaDataKind.mkProcedures:
          Res = Cli().SQLProcedures(FStmt, Arg(A.CatalogName), NTS, Arg(A.SchemaName), NTS, Arg(A.ObjectName), NTS);
          break;
        case TODBCMetaDataKind.mkProcedureColumns:
          Res = Cli().SQLProcedureColumns(FStmt, Arg(A.CatalogName), NTS, Arg(A.SchemaName), NTS, Arg(A.ObjectName), NTS, Arg(A.ColumnName), NTS);
          break;
        case TODBCMetaDataKind.mkStatistics:
          // Param1: unique indexes only (0) or all (1); Param2: exact (1) or quick (0) statistics.
          Res = Cli().SQLStatistics(FStmt, Arg(A.CatalogName), NTS, Arg(A.SchemaName), NTS, Arg(A.ObjectName), NTS, (ushort)A.Param1, (ushort)A.Param2);
          break;
        default:
          // Param1: identifier type, Param2: scope, Param3: nullable columns too.
          Res = Cli().SQLSpecialColumns(FStmt, (ushort)A.Param1, Arg(A.CatalogName), NTS, Arg(A.SchemaName), NTS, Arg(A.ObjectName), NTS, (ushort)A.Param2, (ushort)A.Param3);
          break;
      }
      // Every branch, default included, assigns Res, so a failing code from any of the six calls
      // reaches Check.
      Check(Res);
      // A catalog call produces a result set instead of changing rows, so the affected-row count
      // is set to zero.
      FRowsAffected = 0;
    }

    public TODBCMetaDataKind MetaDataKind
    {
      get { return FMetaDataKind; }
      set { FMetaDataKind = value; }
    }

    public TMetaDataArgs MetaDataArgs
    {
      get { return FMetaDataArgs; }
    }

    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCMetaDataCommandFactory : TODBCCommand.IParserProvider
    {
      /// <summary>
      /// The static constructor sets this and then runs TODBCMetaDataCommand's static setup, which
      /// in turn runs ODBCClassesUni's; the instance constructor links FClassParent to the parent
      /// factory's Instance.
      /// </summary>
      public static new ODBCMetaDataCommandFactory Instance;
      public ODBCMetaDataCommandFactory()
      {
        FInstanceTypeHandle = typeof(TODBCMetaDataCommand).TypeHandle;
        FClassParent = TODBCCommand.IParserProvider.Instance;
      }
      static ODBCMetaDataCommandFactory()
      {
        Instance = new ODBCMetaDataCommandFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCMetaDataCommand).TypeHandle);
      }
      public override object CreateInstance() { return new TODBCMetaDataCommand(); }
    }
  }

  /// <summary>
  /// A record set over a TODBCMetaDataCommand.
  /// </summary>
  [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
  public class TODBCMetaDataRecordSet : TODBCRecordSet
  {
    static TODBCMetaDataRecordSet()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
    }

    /// <summary>
    /// With this override the record set runs a TODBCMetaDataCommand, so its rows come from the
    /// catalog call chosen by that command's MetaDataKind.
    /// </summary>
    protected internal override void CreateCommand()
    {
      SetCommand(new TODBCMetaDataCommand());
    }

    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCMetaDataRecordSetFactory : TODBCRecordSet.ODBCRecordSetFactory
    {
      public static new ODBCMetaDataRecordSetFactory Instance;
      public ODBCMetaDataRecordSetFactory()
      {
        FInstanceTypeHandle = typeof(TODBCMetaDataRecordSet).TypeHandle;
        FClassParent = TODBCRecordSet.ODBCRecordSetFactory.Instance;
      }
      static ODBCMetaDataRecordSetFactory()
      {
        Instance = new ODBCMetaDataRecordSetFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCMetaDataRecordSet).TypeHandle);
      }
      public override object CreateInstance() { return new TODBCMetaDataRecordSet(); }
    }
  }
}
