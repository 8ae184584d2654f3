using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac
{
  /// <summary>
  /// Class-reference alias for TSQLParser; GetOriginalType reports the nested
  /// TSQLParser.SqlParserClass as its underlying type.
  /// </summary>
  [TClassRef(typeof(TSQLParser))]
  public class TSQLParserClass : TAliasTypeBase
  {
    public Type GetOriginalType()
    {
      Type Result;
      Result = typeof(TSQLParser.SqlParserClass);
      return Result;
    }
  }
}
