/*
 * Class-reference alias for TDAScriptProcessor whose original type is its ScriptProcessorFactory.
 */
using System;
using Elrevia.Delphi;

namespace Devart.Dac
{
  [TClassRef(typeof(TDAScriptProcessor))]
  public class TDAScriptProcessorClass : TAliasTypeBase
  {
    public Type GetOriginalType()
    {
      return typeof(TDAScriptProcessor.ScriptProcessorFactory);
    }
  }
}
