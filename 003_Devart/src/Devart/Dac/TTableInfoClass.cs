using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac
{
  /// <summary>
  /// Class-reference alias for TCRTableInfo; GetOriginalType reports TCRTableInfo.TableInfoFactory,
  /// the factory type that TCRTablesInfo takes.
  /// </summary>
  [TClassRef(typeof(TCRTableInfo))]
  public class TTableInfoClass : TAliasTypeBase
  {
    public Type GetOriginalType()
    {
      Type Result;
      Result = typeof(TCRTableInfo.TableInfoFactory);
      return Result;
    }
  }
}
