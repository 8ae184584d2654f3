/*
 * Script processor that parses scripts with the parser class reference
 * TLiteParser.LiteParserFactory.Instance in place of the base processor's choice.
 */
namespace Devart.SQLiteDac {
using Elrevia.Delphi;
using Devart.Dac;

using Devart.SQLiteDac.Units;

[TUnitName("Devart.SQLiteDac.LiteServicesUni")]
public partial class TLiteScriptProcessor : TDAScriptProcessor {
  protected internal override TSQLParser.SqlParserClass GetParserClass()  {
  
    TSQLParser.SqlParserClass Result;
    Result = TLiteParser.LiteParserFactory.Instance;
    return Result;
  }
public TLiteScriptProcessor(TDAScript Owner) : base(Owner) {
}

}
}
