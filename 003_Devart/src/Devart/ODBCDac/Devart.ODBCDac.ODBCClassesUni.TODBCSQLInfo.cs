/*
 * Describes SQL-handling rules for ODBC connections. A nested singleton factory creates instances
 * bound to a parser class, and the only rule overridden here is identifier case. FConnection
 * starts null, so IdentCase answers mixed case until code elsewhere in the assembly attaches a
 * connection. After that, the connection's FIdentCase value is returned as is. Static constructors
 * make the unit-level type initialise before either class is used.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Devart.Dac;

namespace Devart.ODBCDac
{
  [Elrevia.Delphi.TUnitName("Devart.ODBCDac.ODBCClassesUni")]
  public class TODBCSQLInfo : TSQLInfo
  {
    internal TODBCConnection FConnection;

    [ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class ODBCSQLInfoFactory : TSQLInfo.SqlInfoClass
    {
      /// <summary>
      /// Prototype is only an alias for the same singleton as Instance.
      /// </summary>
      public static ODBCSQLInfoFactory Prototype => Instance;
      public ODBCSQLInfoFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TODBCSQLInfo).TypeHandle; 
        // The base SQL-info factory singleton is recorded as this factory's parent class
        // reference.
        FClassParent = TSQLInfo.SqlInfoClass.Instance;
      }
      
      static public ODBCSQLInfoFactory Instance;
      static ODBCSQLInfoFactory()
      {
        Instance = new TODBCSQLInfo.ODBCSQLInfoFactory();
        // The product type's static constructor is forced to run right after the singleton exists.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCSQLInfo).TypeHandle);
      }

      public override System.Object CreateInstance(TSQLParser.SqlParserClass ParserClass)
      {
        System.Object Result;
        Result = new TODBCSQLInfo(ParserClass);
        return Result;
      }
    }

    public TODBCSQLInfo(TSQLParser.SqlParserClass ParserClass)
      : base(ParserClass)
    {
      FConnection = null;
    }

    public override TIdentCase IdentCase()
    {
      TIdentCase Result;
      if (FConnection != null)
        Result = FConnection.FIdentCase;
      else
        Result = TIdentCase.icMixed;
      return Result;
    }
    
    static TODBCSQLInfo()
    {
      // Runs the unit type's static initializer before this class is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
    }
  }
}
