/*
 * A singleton factory that builds TOCICommand objects and hands out the Oracle SQL-info and parser
 * singletons, linking to the base command factory as its parent.
 */
using System; using Elrevia.Delphi; using Elrevia.Vcl; using System.Runtime.InteropServices; using System.Threading;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Devart.Odac
{
  [TUnitNameAttribute("Devart.Odac.OraClassesUni")]
  public partial class TOCICommand : Devart.Dac.TCRCommand
  {

    [CLSCompliantAttribute(false)]
    [ComVisibleAttribute(false)]
    public partial class OciCommandClass : Devart.Dac.TCRCommand.CommandFactory
    {
      /// <summary>
      /// Hides the base factory's Instance. The static constructor sets it once.
      /// </summary>
      public static new OciCommandClass Instance;
      public OciCommandClass()
      {
        FInstanceTypeHandle = typeof(TOCICommand).TypeHandle;
        // Reads the base factory's static Instance, so the base class must be initialized before
        // any OciCommandClass is built.
        FClassParent = Devart.Dac.TCRCommand.CommandFactory.Instance;
      }

      static OciCommandClass()
      {
        Instance = new OciCommandClass();
        // Runs TOCICommand's static constructor right after Instance is assigned.
        RuntimeHelpers.RunClassConstructor(typeof(TOCICommand).TypeHandle);
      }

      public override object CreateInstance()
      {
        object Result = new TOCICommand();
        return Result;
      }

      public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
      {
        // Returns a shared singleton, not a new object for each call.
        Devart.Dac.TSQLInfo.SqlInfoClass Result = TOCISQLInfo.OCISQLInfoFactory.Instance;
        return Result;
      }

      public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
      {
        Devart.Dac.TSQLParser.SqlParserClass Result = TOraParser.OraParserFactory.Instance;
        return Result;
      }

    }

        }

    }
