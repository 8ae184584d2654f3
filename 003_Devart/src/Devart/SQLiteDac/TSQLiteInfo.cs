/*
 * Adapts the shared SQL information object to SQLite. Identifier case is always reported as mixed
 * and parameter quoting is turned off. After the base parse of the tables in a statement, each
 * table's full name is set equal to its parsed name. A nested singleton factory creates instances
 * for a given parser class, and static constructors run the unit-level type's initializer first.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Devart.Dac;

namespace Devart.SQLiteDac
{
  [Elrevia.Delphi.TUnitName("Devart.SQLiteDac.LiteClassesUni")]
  public class TSQLiteInfo : TSQLInfo
  {
    [ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class SQLiteInfoFactory : TSQLInfo.SqlInfoClass
    {
      public SQLiteInfoFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TSQLiteInfo).TypeHandle; 
        // The base SQL-info factory singleton is recorded as this factory's parent class
        // reference.
        FClassParent = TSQLInfo.SqlInfoClass.Instance;
      }
      
      static public SQLiteInfoFactory Instance;
      static SQLiteInfoFactory()
      {
        Instance = new TSQLiteInfo.SQLiteInfoFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteInfo).TypeHandle);
      }

      public override System.Object CreateInstance(TSQLParser.SqlParserClass ParserClass)
      {
        System.Object Result;
        Result = new TSQLiteInfo(ParserClass);
        return Result;
      }
    }

    public TSQLiteInfo(TSQLParser.SqlParserClass ParserClass)
      : base(ParserClass)
    {
    }

    public override TIdentCase IdentCase()
    {
      TIdentCase Result;
      Result = TIdentCase.icMixed;
      return Result;
    }

    public override bool ParamQuoteAllowed()
    {
      bool Result;
      Result = false;
      return Result;
    }

    /// <summary>
    /// Lets the base parser fill TablesInfo, then copies TableName into TableNameFull for every
    /// entry. Each entry is expected to be a TSQLiteTableInfo. An empty list skips the loop.
    /// </summary>
    public override void ParseTablesInfo([In] string SQL, TCRTablesInfo TablesInfo)
    {
      base.ParseTablesInfo(SQL, TablesInfo);
      for (int i = 0; i < TablesInfo.Count; i++)
        (TablesInfo[i] as TSQLiteTableInfo).TableNameFull = TablesInfo[i].TableName;
    }
    
    static TSQLiteInfo()
    {
      // Runs the unit type's static initializer before this class is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteClassesUni).TypeHandle);
    }
  }
}
