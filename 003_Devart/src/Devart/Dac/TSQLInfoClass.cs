/*
 * Class-reference alias for TSQLInfo whose GetOriginalType reports the nested SqlInfoClass type.
 */
namespace Devart.Dac
{
  using System;

  using Elrevia.Delphi;
  using Elrevia.Vcl.Units;
  using Devart.Dac.Units;

  [TClassRef(typeof(TSQLInfo))]
  public class TSQLInfoClass : TAliasTypeBase
  {
    public System.Type GetOriginalType()
    {
      Type Result = typeof(TSQLInfo.SqlInfoClass);
      return Result;
    }

    public TSQLInfoClass() : base()
    {
    }
  }
}
