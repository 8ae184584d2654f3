/*
 * Adapts the generic script processor to MySQL by supplying the MySQL parser and watching lexeme
 * codes to switch into delimiter state or mark certain statements. It tracks the previous and
 * current significant codes, which ExecuteNext clears per statement, and it allows optimized
 * execution only when both client and server report 4.1 support.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;

namespace Devart.MyDac
{

  [TUnitName("Devart.MyDac.MyScriptProcessorUni")]
  public partial class TMyScriptProcessor : TDAScriptProcessor
  {
    /// <summary>
    /// Codes -107 and -108 are never stored, so they can never become the previous code.
    /// </summary>
    internal int FPrevCode;
    internal int FCurrCode;
    
    protected internal override TSQLParser.SqlParserClass GetParserClass()
    {
      var result = TMyParser.ParserFactory.Prototype;
      return result;
    }

    protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit)
    {
      if ((Code != -107) && (Code != -108))
      {
        FPrevCode = FCurrCode;
        FCurrCode = Code;
        // Code 1004 switches to delimiter state with statement type 1. With a ";" delimiter, code
        // 1002 followed by 1013, 1009 or 1019 sets statement type 32768. Omit is never changed.
        if (FCurrCode == 1004)
        {
          FDelimiterState = TDelimiterState.dsDelimiter;
          StatementType = 1;
        };
        if (System.String.Equals(FCurrDelimiter, ";") && (FPrevCode == 1002))
        {
          if ((FCurrCode == 1013) || (FCurrCode == 1009) || (FCurrCode == 1019))
            StatementType = 32768;
        }
      }
    }

    protected internal override bool ExecuteNext()
    {
      // Clearing the code prevents the last lexeme of the previous statement from pairing with the
      // first lexeme of the next.
      FCurrCode = 0;
      bool result = base.ExecuteNext();
      return result;
    }
    
    protected internal override bool CanOptimize([In] string SQL, [In] int StatementType)
    {
      TMySQLConnection ICon = (TMySQLConnection)TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Prototype, UsedConnection());
      bool result = ((ICon.IsClient41 && ICon.IsServer41) && base.CanOptimize(SQL, StatementType));
      return result;
    }
    
    protected internal override bool IsBlankEndsDelimeter()
    {
      bool result = true;
      return result;
    }

    static TMyScriptProcessor()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyScriptProcessorUni).TypeHandle);
    }

    public TMyScriptProcessor(TDAScript Owner)
      : base(Owner)
    {
    }
  }
}
