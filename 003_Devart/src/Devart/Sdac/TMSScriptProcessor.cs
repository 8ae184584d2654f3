/*
 * Processes a SQL Server script, using TMSParser to read lexems and keeping the last three lexem
 * codes in FCodes. When the delimiter is ";", CheckLexem marks certain code patterns as statement
 * type 32768. CanOptimize then refuses that type. ExecuteNext clears the window before each
 * statement so codes do not carry over.
 */
namespace Devart.Sdac
{
public partial class TMSScriptProcessor : Devart.Dac.TDAScriptProcessor {
  internal int[] FCodes;
  protected internal override bool ExecuteNext() {
    for (int i = 0; i <= FCodes.Length - 1; i++)
      FCodes[i] = 0;
    bool result = base.ExecuteNext();
    return result;
  }
  protected internal override Devart.Dac.TSQLParser.SqlParserClass GetParserClass() {
    Devart.Dac.TSQLParser.SqlParserClass result = Devart.Sdac.TMSParser.ParserFactory.Instance;
    return result;
  }
  protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit) {
    if ((Code != -107) && (Code != -108)) {
      // Codes -107 and -108 are skipped. Any other code shifts the window left, and the newest
      // code goes into FCodes[2].
      for (int i = 0; i <= FCodes.Length - 1 - 1; i++)
        FCodes[i] = FCodes[i + 1];
      FCodes[2] = Code;
      if (FCurrDelimiter == ";") {
        if ((FCodes[2] == 103) || (FCodes[2] == 1004) || (((FCodes[2] == 1010) || (FCodes[2] == 1007) || (FCodes[2] == 1015)) && (((FCodes[1] == 1002) && (FCodes[0] == 0)) || ((FCodes[1] == 1000) && (FCodes[0] == 0)))))
          StatementType = 32768;
      }
    }
  }
  protected internal override bool GetReady(int Code) {
    // Only lexem code 1008 counts as ready.
    bool result = Code == 1008;
    return result;
  }
  protected internal override bool CanOptimize(string SQL, int StatementType) {
    bool result = ((StatementType == 32768) || !base.CanOptimize(SQL, StatementType)) ? false : true;
    return result;
  }
  public TMSScriptProcessor(Devart.Dac.TDAScript Owner) : base(Owner) {
    FCodes = new int[3];
  }
  public override void Dispose() {
    if (!Disposed_) {
      FCodes = new int[0];
      base.Dispose();
      Disposed_ = true;
    }
  }
}

} // Devart.Sdac
