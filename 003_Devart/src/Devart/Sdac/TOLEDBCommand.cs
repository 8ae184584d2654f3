/*
 * Supplies a class-reference object for TOLEDBCommand: one shared prototype that creates command
 * instances and names the table-info, SQL-info and parser factories used with them. The static
 * constructor builds the prototype, then forces TOLEDBCommand's own static setup to run.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;

namespace Devart.Sdac {
  [Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
  public partial class TOLEDBCommand : Devart.Dac.TCRCommand
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class OLEDBCommandClassInfo : Devart.Dac.TCRCommand.CommandFactory 
    {
      public static new OLEDBCommandClassInfo prototype;
      public OLEDBCommandClassInfo() 
      {
        FInstanceTypeHandle = typeof(Devart.Sdac.TOLEDBCommand).TypeHandle;
        // Records the type this factory produces and chains to the base command factory's
        // prototype as its parent.
        FClassParent = Devart.Dac.TCRCommand.CommandFactory.prototype;
      }

      static OLEDBCommandClassInfo()
      {
        prototype = new Devart.Sdac.TOLEDBCommand.OLEDBCommandClassInfo();
        // Runs TOLEDBCommand's type initializer right after the prototype is assigned, so its
        // static setup is done before the factory is used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOLEDBCommand).TypeHandle);
      }

      public override object CreateInstance()
      {
        // Each call returns a new, default-constructed command.
        object result = new Devart.Sdac.TOLEDBCommand();
        return result;
      }

      public override Devart.Dac.TCRTableInfo.TableInfoFactory GetTableInfoClass()
      {
        // Returns the shared prototype rather than a new factory.
        Devart.Dac.TCRTableInfo.TableInfoFactory result = Devart.Sdac.TOLEDBTableInfo.OleDbTableInfoFactory.prototype;
        return result;
      }

      public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
      {
        Devart.Dac.TSQLInfo.SqlInfoClass result = Devart.Sdac.TOLEDBSQLInfo.OLEDBSQLInfoFactory.prototype;
        return result;
      }

      public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
      {
        Devart.Dac.TSQLParser.SqlParserClass result = Devart.Sdac.TMSParser.ParserFactory.prototype;
        return result;
      }
    }
  }
}
